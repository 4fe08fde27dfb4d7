namespace jalvolio.Cec.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.Configuration;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.Helper;

    /// <summary>
    /// ViewModel of AllIecVariables.
    /// </summary>
    public class AllIecVariablesViewModel : ViewModelBase, IAllIecVariablesViewModel
    {
        /// <summary>
        /// The mediator to send messages to all other viewmodels.
        /// </summary>
        private Mediator myMediator;

        /// <summary>
        /// The dataGrid in AllIecVariablesViewpoint.
        /// </summary>
        private DataGrid iecVarsDataGrid;

        #region fields

        /// <summary>
        /// The CeRepository.
        /// </summary>
        private IRepository cecRepository;

        /// <summary>
        /// Indicates whether a Item is added.
        /// </summary>
        private bool isAdded;

        /// <summary>
        /// Indicates whether the object was edited.
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// The selected Variable of DataGridIecVar.
        /// </summary>
        private IIecVariableViewModel selectedDataGridIecVar;

        /// <summary>
        /// The current Variable of DataGridIecVar.
        /// </summary>
        private IIecVariableViewModel currentIecVar;

        /// <summary>
        /// The changeIecVarCommand.
        /// </summary>
        private ICommand changeIecVarCommand;

        /// <summary>
        /// The addVarCommand.
        /// </summary>
        private ICommand addVarCommand;

        /// <summary>
        /// The deleteVarCommand.
        /// </summary>
        private ICommand deleteVarCommand;

        /// <summary>
        /// The acceptCommand.
        /// </summary>
        private ICommand acceptCommand;

        /// <summary>
        /// The cancelCommand.
        /// </summary>
        private ICommand cancelCommand;
        #endregion

        #region constructors

        /// <summary>
        /// Gets or sets a value indicating whether the object is in read-only mode.
        /// </summary>
        public bool IsReadOnlyMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the object is edited.
        /// </summary>
        public bool IsEdited
        {
            get
            {
                return this.isEdited;
            }

            set
            {
                this.isEdited = value;
                this.OnPropertyChanged("IsEdited");
            }
        }

        /// <summary>
        /// Gets or sets the AllIecVars.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel> AllIecVars
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the AllCeObjectVars.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel> AllCeObjectVars
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the OldIecVars.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel> OldIecVars
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SelectedDataGridIecVar.
        /// </summary>
        public IIecVariableViewModel SelectedDataGridIecVar
        {
            get
            {
                return this.selectedDataGridIecVar;
            }

            set
            {
                if (this.selectedDataGridIecVar == value)
                {
                    return;
                }

                this.selectedDataGridIecVar = value;
                this.OnPropertyChanged("AllIecVars");
                this.OnPropertyChanged("SelectedDataGridIecVar");
            }
        }

        /// <summary>
        /// Gets or sets the CurrentIecVar.
        /// </summary>
        public IIecVariableViewModel CurrentIecVar
        {
            get
            {
                return this.currentIecVar;
            }

            set
            {
                if (this.currentIecVar == value)
                {
                    return;
                }

                this.currentIecVar = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScopeList.
        /// </summary>
        public ListCollectionView ScopeList { get; set; }

        /// <summary>
        /// Initializes a new instance of the AllIecVariablesViewModel class.
        /// </summary>
        /// <param name="myGrid">DataGrid of IecVars.</param>
        /// <param name="repos">Repository</param>
        /// <param name="mediator">Mediator for IecVarEdit</param>
        public AllIecVariablesViewModel(IRepository repos, DataGrid myGrid, Mediator mediator)
        {
            this.myMediator = mediator;

            // In a constructor these collections are still null, so these checks only matter if
            // this code is moved into a reload method.
            if (this.AllIecVars != null)
            {
                this.AllIecVars.Clear();
            }

            if (this.OldIecVars != null)
            {
                this.OldIecVars.Clear();
            }

            this.iecVarsDataGrid = myGrid;

            this.AllIecVars = new System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel>();
            this.OldIecVars = new System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel>();
            this.AllCeObjectVars = new System.Collections.ObjectModel.ObservableCollection<IIecVariableViewModel>();
            this.cecRepository = repos;

            List<IIecVariable> allIecVariables = null;

            try
            {
                allIecVariables = this.cecRepository.GetIecVariables();
            }
            catch (WrongCrcException e)
            {
                // On a checksum failure the rest of setup is skipped: AllIecVars stays empty and
                // DataTypeList and ScopeList stay null.
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                return;
            }

            foreach (IecVariable iecVar in allIecVariables)
            {
                // Variables flagged as CE objects are kept in a separate list and are not shown in
                // the editable grid.
                if (iecVar.IsCeObject == false)
                {
                    foreach (IRefTag reftag in (iecVar.RefList))
                    {
                        RefTag rt = (RefTag)reftag;

                        // A null CE object id is replaced by an empty string so the name lookups
                        // below receive a string.
                        if (rt.CeObjectId == null)
                        {
                            rt.CeObjectId = string.Empty;
                        }

                        // References from an input source resolve to cause names; every other
                        // source type is resolved as an effect.
                        if (rt.SourceType == ConfigImporter.StaticInputVarString)
                        {
                            rt.CeObjectName = this.cecRepository.GetCauseName(rt.CeObjectId);
                        }
                        else
                        {
                            rt.CeObjectName = this.cecRepository.GetEffectName(rt.CeObjectId);
                        }
                    }

                    // Two separate view models per variable: one is edited, the other keeps the
                    // state as loaded.
                    this.AllIecVars.Add(new IecVariableViewModel(iecVar, this.cecRepository));
                    this.OldIecVars.Add(new IecVariableViewModel(iecVar, this.cecRepository));
                }
                else
                {
                   this.AllCeObjectVars.Add(new IecVariableViewModel(iecVar, this.cecRepository));  
                }
            }

            this.isAdded = false;
            this.IsEdited = false;

            if (this.cecRepository.AllMatrixConfigEntries != null)
            {
                // With a config present but no data types, DataTypeList stays null; the hard-coded
                // list is used only when no config exists at all.
                if (this.cecRepository.AllMatrixConfigEntries.ConfigDataTypes.Count > 0)
                {
                    List<string> dataTypesForUser = new List<string>();
                    // The null placeholder is put first so users can choose "no value" at the top
                    // of the list.
                    dataTypesForUser.Add(this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                    foreach (IConfigEntryDataType configEntry in this.cecRepository.AllMatrixConfigEntries.ConfigDataTypes)
                    {
                        dataTypesForUser.Add(configEntry.DatatypeValue);
                    }

                    this.DataTypeList = new ListCollectionView(dataTypesForUser);
                }
            }
            else
            {
                this.DataTypeList = new ListCollectionView(new List<string> { "[null]", "BOOL", "SAFEBOOL", "REAL", "INT" });
            }

            if (this.cecRepository.AllMatrixConfigEntries != null)
            {
                // As with data types, an empty scope list in a present config leaves ScopeList
                // null.
                if (this.cecRepository.AllMatrixConfigEntries.ConfigScopes.Count > 0)
                {
                    List<string> scopeListForUser = new List<string>();
                    scopeListForUser.Add(this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                    foreach (IConfigEntryScope scope in this.cecRepository.AllMatrixConfigEntries.ConfigScopes)
                    {
                        scopeListForUser.Add(scope.ScopeValue);
                    }

                    this.ScopeList = new ListCollectionView(scopeListForUser);
                }
            }
            else
            {
                this.ScopeList = new ListCollectionView(new List<string> { "[null]", "GLOBAL", "LOCAL" });
            }

            this.CurrentIecVar = null;
            this.OnPropertyChanged("CurrentIecVar");
        }

        /// <summary>
        /// Gets or sets the DataTypeList of IecVar.
        /// </summary>
        public ListCollectionView DataTypeList
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Clears the collection of IecVariabels.
        /// </summary>
        public void ClearEvents()
        {
            if (this.cecRepository == null)
            {
                return;
            }

            if (this.AllIecVars != null)
            {
                this.AllIecVars.Clear();
            }

            // Setting the list to null means any later use of AllIecVars on this instance throws
            // until it is rebuilt.
            this.AllIecVars = null;
        }

        /// <summary>
        /// Gets the command to change a Variable.
        /// </summary>
        public ICommand ChangeIecVarCommand
        {
            get
            {
                if (this.changeIecVarCommand == null)
                {
                    this.changeIecVarCommand = new RelayCommand(
                        param => this.ChangeIecVar(param),
                        param => this.CanChangeIecVar(param));
                }

                return this.changeIecVarCommand;
            }
        }

        /// <summary>
        /// Determines whether a Variable can be changed.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        /// <returns>yes or no.</returns>
        private bool CanChangeIecVar(object o)
        {
            // Switching the edited variable is blocked while an edit is open or in read-only mode,
            // so unsaved changes are not lost.
            if (this.IsEdited || this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the currentVariable.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        private void ChangeIecVar(object o)
        {
            if (this.SelectedDataGridIecVar != null)
            {
                // The grid row is cloned so edits go to a copy; the grid entry changes only when
                // the edit is accepted and saved.
                this.CurrentIecVar = ((ICloneable)this.SelectedDataGridIecVar).Clone() as IecVariableViewModel;
                // The snapshot for change comparison is taken from the row's model at the moment
                // editing starts.
                this.CurrentIecVar.OldIecVariable = ((ICloneable)this.SelectedDataGridIecVar.CurrentIecVariable).Clone() as IecVariable;
                this.OnPropertyChanged("CurrentIecVar");
            }
        }

        /// <summary>
        /// Gets the command to add a Variable.
        /// </summary>
        public ICommand AddVarCommand
        {
            get
            {
                if (this.addVarCommand == null)
                {
                    this.addVarCommand = new RelayCommand(
                        param => this.AddVar(param),
                        param => this.CanAddVar(param));
                }

                return this.addVarCommand;
            }
        }

        /// <summary>
        /// Determines whether a Varible can be added.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        /// <returns>yes or no.</returns>
        private bool CanAddVar(object o)
        {
            if (this.IsEdited || this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a new Iecvariable.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        private void AddVar(object o)
        {
            // The repository creates the variable first; Cancel removes it again through isAdded
            // if the user abandons it.
            IecVariableViewModel newIecVar = new IecVariableViewModel(this.cecRepository.AddNewIecVariable() as IecVariable, this.cecRepository);

            this.AllIecVars.Add(newIecVar);
            this.SelectedDataGridIecVar = newIecVar;
            this.CurrentIecVar = newIecVar;
            this.OnPropertyChanged("CurrentIecVar");
            this.IsEdited = true;
            // isAdded tells Cancel that this record is new and must be deleted, not just reset.
            this.isAdded = true;

            this.myMediator.NotifyColleagues(ViewModelMessages.IecVarAdded, this);
        }

        /// <summary>
        /// Gets the command to remove a Variable.
        /// </summary>
        public ICommand DeleteVarCommand
        {
            get
            {
                if (this.deleteVarCommand == null)
                {
                    this.deleteVarCommand = new RelayCommand(
                        param => this.DeleteVar(param),
                        param => this.CanDeleteVar(param));
                }

                return this.deleteVarCommand;
            }
        }

        /// <summary>
        /// Determines whether a Variable can be removed.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        /// <returns>yes or no.</returns>
        private bool CanDeleteVar(object o)
        {
            if (this.SelectedDataGridIecVar == null || this.CurrentIecVar == null || this.IsEdited || this.IsReadOnlyMode)
            {
                return false;
            }

            // Variables still referenced by a cause or effect, and the built-in null variable,
            // cannot be deleted.
            if (this.CurrentIecVar.RefList.Count > 0 || this.CurrentIecVar.CurrentIecVariable.Id == ConfigImporter.StaticNullIecVariableId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the currentVariable.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        private void DeleteVar(object o)
        {
            // The grid row is removed only if the repository reports a successful delete, so list
            // and store stay in step.
            if (this.cecRepository.DeleteIecVariable(this.SelectedDataGridIecVar.CurrentIecVariable))
            {
                this.AllIecVars.Remove(this.SelectedDataGridIecVar);
            }
        }

        /// <summary>
        /// Gets the command to accept all changes (needs verification).
        /// </summary>
        public ICommand AcceptCommand
        {
            get
            {
                if (this.acceptCommand == null)
                {
                    this.acceptCommand = new RelayCommand(
                        param => this.Accept(param),
                        param => this.CanAccept(param));
                }

                return this.acceptCommand;
            }
        }

        /// <summary>
        /// Determines whether changes can be accepted.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        /// <returns>yes or no.</returns>
        private bool CanAccept(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            if (this.CurrentIecVar != null)
            {
                // A duplicated variable blocks Accept until the clash is resolved.
                if (this.CurrentIecVar.CurrentIecVariable.IsDuplicated)
                {
                    return false;
                }

                // This runs on every command requery: it locks the grid and raises DataChanged
                // each time while an edit is pending.
                if (this.CurrentIecVar.IsEdited || this.IsEdited)
                {
                    this.myMediator.NotifyColleagues(ViewModelMessages.DataChanged, null);
                    this.iecVarsDataGrid.IsEnabled = false;
                    this.IsEdited = true;
                }
            }

            // Accept is enabled only while something is edited; with no current variable it
            // mirrors this view model's own flag.
            return this.IsEdited;
        }

        /// <summary>
        /// Accepts all changes (needs verification).
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        private void Accept(object o)
        {
            // CommandStart and CommandEnd bracket the save so other view models see one complete
            // operation.
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);

            this.IsEdited = false;
            this.isAdded = false;

            this.CurrentIecVar.IsEdited = false;

            // Saved variables from this screen are always stored as non-CE-object variables so
            // they stay in the grid on reload.
            this.CurrentIecVar.CurrentIecVariable.IsCeObject = false;

            // A data type not found in config is treated as non-boolean.
            ConfigEntryDataType currentConfigEntryDataType = this.cecRepository.AllMatrixConfigEntries == null ? null : this.cecRepository.AllMatrixConfigEntries.ConfigDataTypes.Find(x => x.DatatypeValue.Equals(this.CurrentIecVar.CurrentIecVariable.DataType)) as ConfigEntryDataType;
            if (currentConfigEntryDataType != null)
            {
                 this.CurrentIecVar.CurrentIecVariable.IsBooleanDataType = currentConfigEntryDataType.IsBooleanDataType;
            }
            else
            {
                this.CurrentIecVar.CurrentIecVariable.IsBooleanDataType = false;
            }

            // The grid is unlocked before saving, undoing the lock set in CanAccept.
            this.iecVarsDataGrid.IsEnabled = true;
            this.cecRepository.SaveIecVariable(this.CurrentIecVar.CurrentIecVariable);

            this.myMediator.NotifyColleagues(ViewModelMessages.IecVarSaved, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        /// <summary>
        /// Gets the command to cancel all changes (needs verification).
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(
                        param => this.Cancel(param),
                        param => this.CanCancel(param));
                }

                return this.cancelCommand;
            }
        }

        /// <summary>
        /// Determines whether changes can be canceled.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        /// <returns>yes or no.</returns>
        private bool CanCancel(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            return this.IsEdited;
        }

        /// <summary>
        /// Cancels all changes.
        /// </summary>
        /// <param name="o">required by RelayCommand.</param>
        private void Cancel(object o)
        {
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);

            this.IsEdited = false;
            // CurrentIecVar must be set here; Cancel is enabled by IsEdited, which AddVar sets
            // together with CurrentIecVar.
            this.CurrentIecVar.IsEdited = false;
            this.iecVarsDataGrid.IsEnabled = true;

            if (this.isAdded)
            {
                this.isAdded = false;
                // A freshly added variable is deleted from the repository on cancel; an edited
                // existing one is simply left unsaved.
                if (this.cecRepository.DeleteIecVariable(this.CurrentIecVar.CurrentIecVariable))
                {
                    this.AllIecVars.Remove(this.CurrentIecVar);
                }
            }

            this.myMediator.NotifyColleagues(ViewModelMessages.IecVarCanceled, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }
    }
}
