/*
 * Contract for a view model that lists OPC variables, with a read-only flag and ClearEvents. Its
 * items have the same IIecVariableViewModel type that the IEC variable list uses.
 */
using System.Collections.ObjectModel;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllOpcVariablesViewModel
    {
        #region -------------------- properties --------------------

        bool IsReadOnlyMode { get; set; }

        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        #endregion

        #region --------------- properties ---------------

        ObservableCollection<IIecVariableViewModel> AllOpcVars { get; }

        #endregion
    }
}
