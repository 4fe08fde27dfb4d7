/*
 * Contract for a view model that holds all causes in an observable collection, which notifies
 * bindings of additions and removals. It also has a settable selected cause, add and insert
 * commands, and a ClearEvents method.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;


namespace jalvolio.Cec.CeContracts
{
    public interface IAllCausesViewModel
    {
        #region -------------------- commands --------------------

        ICommand AddNewCauseCommand { get; }
        ICommand InsertNewCauseCommand { get; }

        #endregion

        #region -------------------- properties --------------------

        ObservableCollection<ICauseViewModel> AllCauses { get; }
        ICauseViewModel SelectedCause { get; set; }

        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        #endregion
    }
}
