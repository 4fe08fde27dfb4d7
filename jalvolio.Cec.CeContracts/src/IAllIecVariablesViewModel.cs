/*
 * Contract for a view model that lists variables as IIecVariableViewModel items, with a read-only
 * mode flag and ClearEvents. The collection has only a getter, so it cannot be replaced.
 */
using System.Collections.ObjectModel;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllIecVariablesViewModel
    {
        #region -------------------- properties --------------------

        bool IsReadOnlyMode { get; set; }

        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        #endregion

        #region -------------------- properties --------------------

        ObservableCollection<IIecVariableViewModel> AllIecVars { get; }

        #endregion
    }
}
