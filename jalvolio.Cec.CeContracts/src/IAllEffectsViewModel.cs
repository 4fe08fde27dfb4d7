/*
 * Effect counterpart of the causes view model: an observable collection of effects, a selected
 * effect, add and insert commands and ClearEvents. Unlike the causes list, AllEffects has a
 * setter, so bindings must follow a replaced collection.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllEffectsViewModel
    {
        #region -------------------- commands --------------------

        ICommand AddNewEffectCommand { get; }
        ICommand InsertNewEffectCommand { get; }

        #endregion

        #region -------------------- properties --------------------

        ObservableCollection<IEffectViewModel> AllEffects { get; set; }
        IEffectViewModel SelectedEffect { get; set; }

        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        #endregion
    }
}
