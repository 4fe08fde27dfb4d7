namespace jalvolio.Cec.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Input;
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.Configuration;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.Helper;

    /// <summary>
    /// ViewModel of the OPC variables: the OPC path of each IEC variable is edited here, in the
    /// same way AllIecVariablesViewModel edits the mapping.
    /// </summary>
    public class AllOpcVariablesViewModel : ViewModelBase, IAllOpcVariablesViewModel
    {
        private Mediator myMediator;
        private DataGrid opcVarsDataGrid;
        private IRepository cecRepository;
        private bool isEdited;
        private IIecVariableViewModel selectedDataGridOpcVar;
        private ICommand changeOpcVarCommand;
        private ICommand acceptCommand;
        private ICommand cancelCommand;

        public AllOpcVariablesViewModel(IRepository repos, DataGrid myGrid, Mediator mediator)
        {
            this.myMediator = mediator;
            this.opcVarsDataGrid = myGrid;
            this.cecRepository = repos;
            this.AllOpcVars = new ObservableCollection<IIecVariableViewModel>();

            // On a WrongCrcException the mediator gets the exception and the constructor returns.
            // AllOpcVars is then empty and no IsEdited or CurrentOpcVar change is notified.
            List<IIecVariable> allIecVariables = null;
            try
            {
                allIecVariables = this.cecRepository.GetIecVariables();
            }
            catch (WrongCrcException e)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                return;
            }

            // The null variable has no OPC path.
            foreach (IecVariable iecVar in allIecVariables)
            {
                // Items must be IecVariable for the foreach cast. Every other variable gets one
                // view model, in repository order.
                if (iecVar.Id != ConfigImporter.StaticNullIecVariableId)
                {
                    this.AllOpcVars.Add(new IecVariableViewModel(iecVar, this.cecRepository));
                }
            }

            this.IsEdited = false;
            this.CurrentOpcVar = null;
        }

        public bool IsReadOnlyMode { get; set; }

        public bool IsEdited
        {
            get { return this.isEdited; }
            set
            {
                this.isEdited = value;
                this.OnPropertyChanged("IsEdited");
            }
        }

        public ObservableCollection<IIecVariableViewModel> AllOpcVars { get; private set; }

        public IIecVariableViewModel SelectedDataGridOpcVar
        {
            get { return this.selectedDataGridOpcVar; }
            set
            {
                if (this.selectedDataGridOpcVar == value) return;
                this.selectedDataGridOpcVar = value;
                this.OnPropertyChanged("SelectedDataGridOpcVar");
            }
        }

        /// <summary>
        /// Copy of the selected variable that is being edited.
        /// </summary>
        public IIecVariableViewModel CurrentOpcVar { get; set; }

        public void ClearEvents()
        {
            if (this.AllOpcVars != null)
            {
                this.AllOpcVars.Clear();
            }
            // AllOpcVars ends null, not empty, so code reading it after ClearEvents has to check
            // for null. A second call does no harm because of the check above.
            this.AllOpcVars = null;
        }

        public ICommand ChangeOpcVarCommand
        {
            get
            {
                if (this.changeOpcVarCommand == null)
                {
                    // Disabled while an edit is pending, so the copy in CurrentOpcVar cannot be
                    // replaced before Accept or Cancel.
                    this.changeOpcVarCommand = new RelayCommand(param => this.ChangeOpcVar(param), param => !this.IsEdited && !this.IsReadOnlyMode);
                }
                return this.changeOpcVarCommand;
            }
        }

        private void ChangeOpcVar(object o)
        {
            if (this.SelectedDataGridOpcVar != null)
            {
                // The cast to ICloneable throws if the row does not implement it. A clone that is
                // not an IecVariableViewModel leaves CurrentOpcVar null, and CanAccept then stays
                // false.
                this.CurrentOpcVar = ((ICloneable)this.SelectedDataGridOpcVar).Clone() as IecVariableViewModel;
                this.OnPropertyChanged("CurrentOpcVar");
            }
        }

        public ICommand AcceptCommand
        {
            get
            {
                if (this.acceptCommand == null)
                {
                    this.acceptCommand = new RelayCommand(param => this.Accept(param), param => this.CanAccept(param));
                }
                return this.acceptCommand;
            }
        }

        private bool CanAccept(object o)
        {
            // Runs on every command requery. The notification and grid lock happen once per edit,
            // because IsEdited then stays true until Accept or Cancel clears it.
            if (this.IsReadOnlyMode || this.CurrentOpcVar == null)
            {
                return false;
            }

            // As in the mapping view, a pending edit locks the grid and marks the chart changed.
            // The copy shares its variable with the grid row, so the edit shows in its IsEdited flag.
            if (this.CurrentOpcVar.IsEdited && !this.IsEdited)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.DataChanged, null);
                this.opcVarsDataGrid.IsEnabled = false;
                this.IsEdited = true;
            }
            return this.IsEdited;
        }

        private void Accept(object o)
        {
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // Edit state is cleared and the grid unlocked before the save. What gets written is
            // the copy's variable.
            this.IsEdited = false;
            this.opcVarsDataGrid.IsEnabled = true;
            this.cecRepository.SaveIecVariable(this.CurrentOpcVar.CurrentIecVariable);
            this.myMediator.NotifyColleagues(ViewModelMessages.OpcVarSaved, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(param => this.Cancel(param), param => !this.IsReadOnlyMode && this.IsEdited);
                }
                return this.cancelCommand;
            }
        }

        private void Cancel(object o)
        {
            // Nothing is written to the repository and CurrentOpcVar is left as it is; only the
            // lock and the flag are cleared.
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            this.IsEdited = false;
            this.opcVarsDataGrid.IsEnabled = true;
            this.myMediator.NotifyColleagues(ViewModelMessages.OpcVarCanceled, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }
    }
}
