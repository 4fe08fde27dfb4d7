/*
 * Contract for an online view of causes and effects, with one collection and one selected item for
 * each. The selections use the shared ICEObjectViewModel type, and ConnectToOpc and Disconnect
 * report success as a bool.
 */
using System.Collections.ObjectModel;

namespace jalvolio.Cec.CeContracts
{
    public interface IAllCeObjectsOnlineViewModel
    {
        #region -------------------- properties --------------------

        ObservableCollection<ICauseViewModel> AllCauses { get; }
        ObservableCollection<IEffectViewModel> AllEffects { get; set; }
        ICEObjectViewModel SelectedCause { get; set; }
        ICEObjectViewModel SelectedEffect { get; set; }

        #endregion

        #region -------------------- methods --------------------

        void ClearEvents();

        bool ConnectToOpc();

        bool Disconnect();

        #endregion
    }
}
