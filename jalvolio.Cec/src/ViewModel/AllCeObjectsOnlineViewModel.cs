namespace jalvolio.Cec.ViewModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.Helper;

    /// <summary>
    /// Read-only view of all causes and effects in online mode. The host feeds the online states
    /// into CeValue of these view models (UpdateOnlineValues of the editor control).
    /// </summary>
    public class AllCeObjectsOnlineViewModel : ViewModelBase, IAllCeObjectsOnlineViewModel
    {
        private readonly Mediator myMediator;
        private IRepository cecRepository;

        /// <summary>
        /// Both collections exist before the repository is read, so a WrongCrcException leaves them
        /// empty, not null. The mediator gets the exception and the constructor stops.
        /// </summary>
        public AllCeObjectsOnlineViewModel(IRepository repos, Mediator mediator)
        {
            this.myMediator = mediator;
            this.cecRepository = repos;
            this.AllCauses = new ObservableCollection<ICauseViewModel>();
            this.AllEffects = new ObservableCollection<IEffectViewModel>();

            List<ICEObject> causes;
            List<ICEObject> effects;
            try
            {
                causes = this.cecRepository.GetCauses();
                effects = this.cecRepository.GetEffects();
            }
            catch (WrongCrcException e)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                return;
            }

            // Every item must be a Cause here, and an Effect below, or the foreach cast throws
            // InvalidCastException. Each view model is built with false and set read-only.
            foreach (Cause cause in causes)
            {
                this.AllCauses.Add(new CauseViewModel(cause, false, this.cecRepository, this.myMediator) { IsReadOnlyMode = true });
            }
            foreach (Effect effect in effects)
            {
                this.AllEffects.Add(new EffectViewModel(effect, false, this.cecRepository, this.myMediator) { IsReadOnlyMode = true });
            }
        }

        public ObservableCollection<ICauseViewModel> AllCauses { get; private set; }

        public ObservableCollection<IEffectViewModel> AllEffects { get; set; }

        public ICEObjectViewModel SelectedCause { get; set; }

        public ICEObjectViewModel SelectedEffect { get; set; }

        public void ClearEvents()
        {
            this.AllCauses.Clear();
            this.AllEffects.Clear();
        }

        public bool ConnectToOpc()
        {
            // No connection is opened here; the result only says whether a repository was given.
            return this.cecRepository != null;
        }

        /// <summary>
        /// Leaves online mode: the online states are reset.
        /// </summary>
        public bool Disconnect()
        {
            // Each item must be a CEObjectViewModel for the cast. The method always returns true.
            foreach (CEObjectViewModel vm in this.AllCauses)
            {
                vm.CeValue = false;
            }
            foreach (CEObjectViewModel vm in this.AllEffects)
            {
                vm.CeValue = false;
            }
            return true;
        }
    }
}
