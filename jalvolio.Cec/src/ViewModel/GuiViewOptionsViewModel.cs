namespace jalvolio.Cec.ViewModel
{
    using System;
    using System.Windows.Input;
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.Helper;

    /// <summary>
    /// ViewModel of the OptionView: the chart's column options, saved through the repository.
    /// </summary>
    public class GuiViewOptionsViewModel : ViewModelBase, IGuiViewOptionsViewModel
    {
        private Mediator myMediator;
        private IRepository cecRepository;
        private bool isEdited;
        private ICommand acceptCommand;
        private ICommand cancelCommand;

        public GuiViewOptionsViewModel(IRepository repos, Mediator mediator)
        {
            this.myMediator = mediator;
            this.cecRepository = repos;
            // Read twice, so current and old are separate copies.
            this.CurrentViewOptions = repos.GetGuiViewOptions();
            this.OldViewOptions = repos.GetGuiViewOptions();
        }

        public event EventHandler<ObjectEditedEventArgs> OptionChanged;

        public IGuiViewOptions CurrentViewOptions { get; set; }

        public IGuiViewOptions OldViewOptions { get; set; }

        public bool IsReadOnlyMode { get; set; }

        public bool ShowEffectPid
        {
            get { return this.CurrentViewOptions.ShowEffectPid; }
            // Setting any option marks the view edited, even when the value is unchanged, and
            // raises no PropertyChanged. The flag is picked up when CanAccept is polled.
            set { this.CurrentViewOptions.ShowEffectPid = value; this.isEdited = true; }
        }

        public bool ShowCausePid
        {
            get { return this.CurrentViewOptions.ShowCausePid; }
            set { this.CurrentViewOptions.ShowCausePid = value; this.isEdited = true; }
        }

        public bool ShowEffectDescription
        {
            get { return this.CurrentViewOptions.ShowEffectDescription; }
            set { this.CurrentViewOptions.ShowEffectDescription = value; this.isEdited = true; }
        }

        public bool ShowCauseDescription
        {
            get { return this.CurrentViewOptions.ShowCauseDescription; }
            set { this.CurrentViewOptions.ShowCauseDescription = value; this.isEdited = true; }
        }

        public ICommand AcceptCommand
        {
            get
            {
                if (this.acceptCommand == null)
                {
                    this.acceptCommand = new RelayCommand(this.Accept, this.CanAccept);
                }

                return this.acceptCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(this.Cancel, this.CanCancel);
                }

                return this.cancelCommand;
            }
        }

        public object Clone()
        {
            // The constructor reads both option sets from the repository, and they are then
            // replaced by copies of this instance's. isEdited and the OptionChanged handlers are
            // not carried over, so the clone starts unedited.
            GuiViewOptionsViewModel model = new GuiViewOptionsViewModel(this.cecRepository, this.myMediator);
            model.CurrentViewOptions = this.CurrentViewOptions.Clone() as IGuiViewOptions;
            model.OldViewOptions = this.OldViewOptions.Clone() as IGuiViewOptions;
            model.IsReadOnlyMode = this.IsReadOnlyMode;
            return model;
        }

        /// <summary>
        /// Polled by the command requery like the other views' CanAccept, so OptionChanged is
        /// raised on every poll while an edit is pending.
        /// </summary>
        private bool CanAccept(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            if (this.isEdited && this.OptionChanged != null)
            {
                this.OptionChanged(this, new ObjectEditedEventArgs());
            }

            return this.isEdited;
        }

        private void Accept(object o)
        {
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // The flag is cleared before the save. OldViewOptions is not updated here.
            this.isEdited = false;
            this.cecRepository.SaveGuiViewOptions(this.CurrentViewOptions);
            this.myMediator.NotifyColleagues(ViewModelMessages.GuiViewOptionsSaved, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        private bool CanCancel(object o)
        {
            return !this.IsReadOnlyMode && this.isEdited;
        }

        private void Cancel(object o)
        {
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // CurrentViewOptions is not reset to OldViewOptions here. Only the flag is cleared,
            // and GuiViewOptionsCanceled is sent with this view model.
            this.isEdited = false;
            this.myMediator.NotifyColleagues(ViewModelMessages.GuiViewOptionsCanceled, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }
    }
}
