/*
 * Wraps a Cause for a WPF editor, holding a working copy and a snapshot of it, one
 * VariableViewModel per variable, and the logic and time function names offered for choice. The
 * constructor and InitIecVars build the variable view models, giving each its own list copy of the
 * repository's IEC variables. Per-slot enabled flags, TagCount and a derived CeState feed the
 * view, and joined text lists show the enabled variables. Commands send add, insert, delete and
 * save to the repository, and send verify, cancel and help messages through the mediator. Edits
 * flow upward: CanSave marks the cause edited when any variable view model is edited, and Save
 * writes the variables back into the cause before calling the repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Helper;
using jalvolio.Cec.Configuration;

namespace jalvolio.Cec.ViewModel {
    /// <summary>
    /// Builds on CEObjectViewModel, whose CurrentCEObject, OldCEObject, IsEdited, IsNew,
    /// IsReadOnlyMode and Vieworder it reads and sets.
    /// </summary>
    public class CauseViewModel : CEObjectViewModel, ICauseViewModel {
        /// <summary>
        /// Receives the messages sent by Verify, Save, Cancel and Help; Clone hands the same
        /// mediator to the copy.
        /// </summary>
        Mediator myMediator;
        #region Member
        private bool isSelected;
	    #endregion

        #region Events
        /// <summary>
        /// Raised from CanSave while the cause is edited or new; the args carry a freshly created
        /// Cause, not the current one.
        /// </summary>
        public event EventHandler<CauseEditedEventArgs> CauseChanged;
        #endregion

        #region Properties
        public bool IsSelected {
            get { return isSelected; }
            set {
                // Returning early on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (value == isSelected) return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Chains with a new Cause and isnew false; Clone uses this constructor and then overwrites
        /// the state.
        /// </summary>
        public CauseViewModel(IRepository repos, Mediator mediator)
            : this(new Cause(), false, repos, mediator) { }

        public CauseViewModel(Cause cause, bool isnew, IRepository repos, Mediator mediator) {

            // Only the cause is checked for null; repos and mediator are stored as given.
            if (cause == null) throw new ArgumentNullException("cause");
            myMediator = mediator;
            CecRepository = repos;

            IsEdited = false;
            IsNew = isnew;
            IsSelected = false;

            // Working copy and snapshot each come from their own Clone call of the passed cause
            // rather than the passed reference.
            CurrentCEObject = cause.Clone() as Cause;
            OldCEObject = cause.Clone() as Cause;

            // Both flags start false and become true only when a configured entry has
            // IsSynchronize set.
            IsFunctionSyncAvailible = false;
            IsTimeFunctionSyncAvailible = false;

            // Stays null without a repository, and each VariableViewModel then receives null
            // instead of a list.
            List<IIecVariable> ieclist = null;

            VarVmList = new ObservableCollection<IVariableViewModel>();

            if (CecRepository != null) {
                ieclist = CecRepository.GetIecVariables();
            }
            // One view model per variable, in Varlist order; ACList relies on VarVmList and
            // CurrentCEObject.Varlist sharing the same indices.
            foreach (Variable var in cause.Varlist) {
                List<IIecVariable> iecvars = null;
                if(ieclist != null)
                    iecvars = new List<IIecVariable>(ieclist);

                var temp = new VariableViewModel(var, iecvars, CecRepository);
                VarVmList.Add(temp);
            }
            // With no configured functions a fixed list is used: "[null]", OR, AND, XOR.
            if (CecRepository.AllMatrixConfigEntries.ConfigFunctions == null) {
                FunctionList = new List<string> { "[null]", "OR", "AND", "XOR" };
            }
            else {
                var funclist = new List<string>();
                // The configured null string goes first, so index 0 is the no-function choice in
                // both branches.
                funclist.Add(CecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                foreach (var configFunctions in CecRepository.AllMatrixConfigEntries.ConfigFunctions) {
                    // Every entry must be a ConfigEntryFunction, otherwise the cast throws
                    // InvalidCastException.
                    var function = (ConfigEntryFunction)configFunctions;
                    funclist.Add(function.FunctionValue);
                    if (function.IsSynchronize) {
                        IsFunctionSyncAvailible = true;
                    }
                }
                FunctionList = funclist;
            }
            // Same pattern for time functions, with the fallback "[null]", TON, TOF, TP.
            if (CecRepository.AllMatrixConfigEntries.ConfigTimeFunctions == null) {
                TimeFunctionList = new List<string> { "[null]", "TON", "TOF", "TP" };
            }
            else {
                var timefunclist = new List<string>();
                timefunclist.Add(CecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                foreach (var timefunctions in CecRepository.AllMatrixConfigEntries.ConfigTimeFunctions) {
                    var function = (ConfigEntryTimeFunction)timefunctions;
                    timefunclist.Add(function.TimeFunctionValue);
                    if (function.IsSynchronize) {
                        IsTimeFunctionSyncAvailible = true;
                    }

                }
                TimeFunctionList = timefunclist;
            }
        }

        /// <summary>
        /// Rebuilds VarVmList from the working copy's Varlist instead of the constructor's source
        /// cause, fetching the IEC variables again; the old view models are dropped. Unlike the
        /// constructor, it copies this object's IsReadOnlyMode into each new view model.
        /// </summary>
        public void InitIecVars() {
            VarVmList.Clear();

            List<IIecVariable> ieclist = null;

            if (CecRepository != null) {
                ieclist = CecRepository.GetIecVariables();
            }
            foreach (Variable var in CurrentCEObject.Varlist) {
                List<IIecVariable> iecvars=null;
                if (ieclist != null)
                    iecvars = new List<IIecVariable>(ieclist);

                var temp = new VariableViewModel(var, iecvars, CecRepository);
                temp.IsReadOnlyMode = this.IsReadOnlyMode;
                VarVmList.Add(temp);
            }
        }

        /// <summary>
        /// Starts from the short constructor, so the copy first gets a new empty Cause and function
        /// lists read from the repository, then receives this object's flags and objects.
        /// </summary>
        public override object Clone() {
            var ret = new CauseViewModel(CecRepository, myMediator);
            ret.IsReadOnlyMode = IsReadOnlyMode;
            ret.IsEdited = this.IsEdited;
            ret.IsNew = this.IsNew;
            ret.IsSelected = this.IsSelected;
            ret.CurrentCEObject = (Cause)this.CurrentCEObject.Clone();
            // The copy's snapshot is cloned from this CurrentCEObject, so in the copy OldCEObject
            // starts equal to its working state.
            ret.OldCEObject = (Cause)this.CurrentCEObject.Clone();
            // Replaces the list the constructor built from the empty Cause.
            ret.VarVmList = new ObservableCollection<IVariableViewModel>();

            ret.Vieworder = this.Vieworder;

            int index = 0;
            foreach (VariableViewModel var in VarVmList) {

                // index advances in step with the foreach, so VarVmList[index++] is the same item
                // as var; its IEC list is put into a new List.
                var vars = new List<IIecVariable>(VarVmList[index++].IecVariables);
                
                // Uses the overload taking an existing view model rather than a Variable.
                var newVarViewModel = new VariableViewModel(var, vars, CecRepository);
                newVarViewModel.IsReadOnlyMode = var.IsReadOnlyMode;
                ret.VarVmList.Add(newVarViewModel);
            }
            return ret;
        }
        #endregion

        #region Intern Properties
        /// <summary>
        /// Slots 0 to 3 of VarVmList are bound by fixed index, so fewer entries throw
        /// ArgumentOutOfRangeException. Disabling is ignored while TagCount is 1 or less: with
        /// slots 0 and 2 enabled, clearing slot 0 drops TagCount to 1, and then clearing slot 2
        /// returns without change.
        /// </summary>
        public bool EnabledTag01 {
            get { return this.VarVmList[0].Enabled; }
            set {
                if (value == this.VarVmList[0].Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[0].Enabled = value;
                OnPropertyChanged("EnabledTag01");
            }
        }

        public bool EnabledTag02 {
            get { return this.VarVmList[1].Enabled; }
            set {
                if (value == this.VarVmList[1].Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[1].Enabled = value;
                OnPropertyChanged("EnabledTag02");
            }
        }

        public bool EnabledTag03 {
            get { return this.VarVmList[2].Enabled; }
            set {
                if (value == this.VarVmList[2].Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[2].Enabled = value;
                OnPropertyChanged("EnabledTag03");
            }
        }

        public bool EnabledTag04 {
            get { return this.VarVmList[3].Enabled; }
            set {
                if (value == this.VarVmList[3].Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[3].Enabled = value;
                OnPropertyChanged("EnabledTag04");
            }
        }

        /// <summary>
        /// Slot 4: the getter reads the variable's own Enabled, and the setter sets the view
        /// model's Enabled and the variable's Forced flag together.
        /// </summary>
        public bool EnabledTagForced {
            get { return this.VarVmList[4].CurrentVariable.Enabled; }
            set {
                if (value == this.VarVmList[4].CurrentVariable.Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[4].Enabled = value;
                this.VarVmList[4].CurrentVariable.Forced = value;
                OnPropertyChanged("EnabledTagForced");
            }
        }

        /// <summary>
        /// Slot 5 works like slot 4 but sets the Bypassed flag.
        /// </summary>
        public bool EnabledTagBypassed {
            get { return this.VarVmList[5].CurrentVariable.Enabled; }
            set {
                if (value == this.VarVmList[5].CurrentVariable.Enabled) return;
                if (!value && this.TagCount <= 1) return;
                this.VarVmList[5].Enabled = value;
                this.VarVmList[5].CurrentVariable.Bypassed = value;
                OnPropertyChanged("EnabledTagBypassed");
            }
        }

        /// <summary>
        /// Counts enabled entries; every item is cast to VariableViewModel. The setter does
        /// nothing.
        /// </summary>
        public int TagCount {
            get {
                var ret = 0;
                foreach (var var in this.VarVmList) {
                    if (((VariableViewModel)var).Enabled) ret++;
                }
                return ret;
            }
            private set { }
        }

        /// <summary>
        /// Checked in order: edited gives ST_UNDEFINED; any enabled invalid variable or an empty
        /// list gives ST_INVALID; any enabled edited variable gives ST_CHANGED; then the cause's
        /// IsValid, IsChanged and IsVerified. An enabled invalid variable wins over another edited
        /// one, and disabled variables are ignored.
        /// </summary>
        public CEObjectState CeState {
            get {
                if (this.IsEdited) return CEObjectState.ST_UNDEFINED;

                var cause = CurrentCEObject as Cause;
                
                int c = 0;

                foreach (VariableViewModel variableViewModel in this.VarVmList) {
                    c++;
                    if (!variableViewModel.IsValid && variableViewModel.Enabled) {
                        return CEObjectState.ST_INVALID;
                    }
                }
                // c counts disabled entries as well, so it is zero only when the list is empty.
                if (c == 0) return CEObjectState.ST_INVALID;

                foreach (VariableViewModel variableViewModel in this.VarVmList) {
                    if (variableViewModel.IsEdited && variableViewModel.Enabled) {
                        return CEObjectState.ST_CHANGED;
                    }
                }

                if (!cause.IsValid) return CEObjectState.ST_INVALID;
                if (cause.IsChanged) return CEObjectState.ST_CHANGED;
                if (cause.IsVerified) return CEObjectState.ST_VERIFIED;

                return CEObjectState.ST_UNDEFINED;
            }
            private set { }
        }

        /// <summary>
        /// Each enabled PID is followed by CR LF, so a non-empty result ends in a line break; with
        /// nothing enabled it is empty. Reads the model's Varlist, which Save rebuilds from the
        /// view models.
        /// </summary>
        public string PIDList {
            get {
                string ret = string.Empty;
                for (int i = 0; i < CurrentCEObject.Varlist.Count; i++) {
                    if (CurrentCEObject.Varlist[i].Enabled == true) {

                        ret += CurrentCEObject.Varlist[i].PID + "\r\n" ;
                    }
                }
                return ret;
            }
            private set {}
        }

        /// <summary>
        /// Same pattern as PIDList, using variable names.
        /// </summary>
        public string TagNameList {
            get {
                string ret = string.Empty;
                for (int i = 0; i < CurrentCEObject.Varlist.Count; i++) {
                    if (CurrentCEObject.Varlist[i].Enabled == true) {
                        ret += CurrentCEObject.Varlist[i].VariableName + "\r\n";
                    }
                }
                return ret;
            }
            private set { }
        }

        /// <summary>
        /// Enabled is tested on CurrentCEObject.Varlist[i] but the text comes from VarVmList[i], so
        /// both lists need the same length and order.
        /// </summary>
        public string ACList {
            get {
                string ret = string.Empty;
                for (int i = 0; i < CurrentCEObject.Varlist.Count; i++) {
                    if (CurrentCEObject.Varlist[i].Enabled == true) {
                        ret += VarVmList[i].ActConditionView + "\r\n";
                    }
                }
                return ret;
            }
            private set { }
        }

        /// <summary>
        /// Filled in the constructor; the first entry stands for no function.
        /// </summary>
        public List<string> FunctionList { get; set; }
        public List<string> TimeFunctionList { get; set; }

        #endregion

        #region ICommand Properties
        /// <summary>
        /// Each command is created on first read and then reused.
        /// </summary>
        ICommand addNewCauseCommand;
        public ICommand AddNewCauseCommand {
            get {
                if (addNewCauseCommand == null) {
                    addNewCauseCommand = new RelayCommand(AddNewCause, CanAddNewCause);
                }
                return addNewCauseCommand;
            }
        }

        private bool CanAddNewCause(object o) {
            if (IsReadOnlyMode)
                return false;
            else
                return true;
        }

        private void AddNewCause(object o) {
            // Checked again here as well as in CanAddNewCause.
            if (IsReadOnlyMode)
                return;
            CecRepository.AddNewCause();
        }

        ICommand insertNewCauseCommand;
        public ICommand InsertNewCauseCommand {
            get {
                if (insertNewCauseCommand == null) {
                    insertNewCauseCommand = new RelayCommand(InsertNewCause, CanInsertNewCause);
                }
                return insertNewCauseCommand;
            }
        }

        private bool CanInsertNewCause(object o) {
            if (IsReadOnlyMode)
                return false;
            else
                return true;
        }

        private void InsertNewCause(object o) {
            if (IsReadOnlyMode)
                return;
            // The parameter must be a CauseViewModel; the repository inserts relative to its
            // Vieworder, and any other parameter gives a null reference.
            var itemToInsertAfter = o as CauseViewModel;
            CecRepository.InsertNewCause(itemToInsertAfter.Vieworder);
        }

        ICommand deleteCauseCommand;
        public ICommand DeleteCauseCommand {
            get {
                if (deleteCauseCommand == null) {
                    deleteCauseCommand = new RelayCommand(DeleteCause, CanDeleteCause);
                }
                return deleteCauseCommand;
            }
        }

        private bool CanDeleteCause(object o) {
            if (IsReadOnlyMode)
                return false;
            else
                return true;
        }

        private void DeleteCause(object o) {
            if (IsReadOnlyMode)
                return;
            var causeToDelete = o as CauseViewModel;
            // Deletes by the parameter's Vieworder, which need not be this instance.
            CecRepository.DeleteCause(causeToDelete.Vieworder);
        }

        ICommand verifyCommand;
        public ICommand VerifyCommand {
            get {
                if (verifyCommand == null) {
                    verifyCommand = new RelayCommand(Verify,CanVerify);
                }
                return verifyCommand;
            }
        }

        private bool CanVerify(object o) {
            if (IsReadOnlyMode)
                return false;
            else {
                // Offers verify only when CeState is ST_CHANGED and the cause is not being edited.
                if (this.CeState == CEObjectState.ST_CHANGED && !IsEdited)
                    return true;
                else
                    return false;
            }
        }

        private void Verify(object o) {
            if (IsReadOnlyMode)
                return;
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // No verifying is done here; CauseDoVerify with this is sent between CommandStart and
            // CommandEnd.
            myMediator.NotifyColleagues(ViewModelMessages.CauseDoVerify, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        ICommand saveCommand;
        public ICommand SaveCommand {
            get {
                if (saveCommand == null) {
                    saveCommand = new RelayCommand(Save, CanSave);
                }
                return saveCommand;
            }
        }

        /// <summary>
        /// Also has side effects each time it is queried: it sets IsEdited when any variable is
        /// edited, never clears it, and raises CauseChanged while edited or new. A duplicated or
        /// empty name blocks saving; otherwise a new cause can be saved, and an existing one only
        /// when edited.
        /// </summary>
        private bool CanSave(object o) {

            if (IsReadOnlyMode)
                return false;

            foreach (var v in VarVmList) {
                var vm = (VariableViewModel)v;
                if (vm.IsEdited) {
                    IsEdited = true;
                    break;
                }
            }
            
            if (IsEdited || IsNew) {
                var t = CauseChanged;
                if (t != null) {
                    t(this, new CauseEditedEventArgs(new Cause()));
                }
            }

            if (CurrentCEObject.IsDuplicated || CurrentCEObject.Name == String.Empty) {
                return false;
            }
            if (IsNew)
                return true;
            return IsEdited;
        }

        private void Save(object o) {
            if (IsReadOnlyMode)
                return;
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // Varlist is rebuilt from the view models, each wrapped in a new Variable made from
            // CurrentVariable, which must be a Variable.
            CurrentCEObject.Varlist.Clear();
            
            foreach (VariableViewModel var in this.VarVmList) {
                CurrentCEObject.Varlist.Add(new Variable(var.CurrentVariable as Variable));
            }

            // Edit flags are cleared before the repository call, so they are already false if
            // SaveCause throws.
            IsEdited = false;
            foreach (VariableViewModel var in this.VarVmList) {
                var.IsEdited = false;
            }

            try {
                CecRepository.SaveCause((CurrentCEObject as Cause));
            }
            catch (WrongCrcException ex) {
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, ex);
            }

            IsNew = false;
            // Keeps the model's IsNew in line with the view model.
            CurrentCEObject.IsNew = IsNew;
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        
        ICommand cancelCommand;
        public ICommand CancelCommand {
            get {
                if (cancelCommand == null) {
                    cancelCommand = new RelayCommand(Cancel, CanCancel);
                }
                return cancelCommand;
            }
        }

        private bool CanCancel(object o) {
            if (IsReadOnlyMode)
                return false;
            // A new cause can always be cancelled; an existing one only when edited.
            if (IsNew)
                return true;
            return  IsEdited;
        }

        /// <summary>
        /// Clears the edit flags, removes a new cause from the repository by Vieworder, and sends
        /// CauseCanceled with this; the working copy is not reset from OldCEObject here.
        /// </summary>
        private void Cancel(object o) {
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            foreach (VariableViewModel var in this.VarVmList) {
                var.IsEdited = false;
            }
            IsEdited = false;
            if (IsNew) {
                CecRepository.DeleteCause(this.Vieworder);
            }
            myMediator.NotifyColleagues(ViewModelMessages.CauseCanceled, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        ICommand helpCommand;
        public ICommand HelpCommand {
            get {
                if (helpCommand == null) {
                    helpCommand = new RelayCommand(Help, CanHelp);
                }
                return helpCommand;
            }
        }

        private bool CanHelp(object o) {
            // Help stays available in read-only mode.
            return true;
        }

        private void Help(object o) {
            // The context tells the help handler that the request comes from the cause editor.
            var helpObj = new HelpObject() { Context = HelpContext.CauseEditor, Message = "CauseViewModel..." };
            myMediator.NotifyColleagues(ViewModelMessages.HelpCalled, helpObj);
        }
      #endregion
    }
}
