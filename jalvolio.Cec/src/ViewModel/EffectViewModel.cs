/*
 * Wraps one Effect for editing in a matrix row: it keeps a working copy and a baseline copy of the
 * effect, builds one VariableViewModel per entry of the effect's variable list, and offers the
 * time function names taken from the repository configuration. The displayed state and the PID,
 * tag name and activation condition texts are all worked out on each read, from the variable view
 * models and the working copy. Add, insert and delete are passed to the repository by view order.
 * Verify and cancel are announced to the mediator, each between a CommandStart and a CommandEnd
 * message. Save first writes the variable view models back into the working copy and then hands it
 * to the repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.ViewModel
{
    public class EffectViewModel : CEObjectViewModel, IEffectViewModel, ICloneable
    {
        /// <summary>
        /// Every verify, save and cancel notification goes through this mediator, and Clone passes
        /// it on unchanged.
        /// </summary>
        private Mediator myMediator;

        #region event

        /// <summary>
        /// This event is raised when the content of the effect was changed (editing).
        /// </summary>
        public event EventHandler<EffectEditedEventArgs> EffectChanged;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EffectViewModel" /> class.
        /// </summary>
        public EffectViewModel(IRepository repos, Mediator mediator)
            : this(new Effect(), false, repos, mediator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EffectViewModel" /> class.
        /// </summary>
        /// <param name="effect">The effect.</param>
        /// <param name="repos">The repos.</param>
        public EffectViewModel(Effect effect,bool isnew, IRepository repos, Mediator mediator)
        {
            // The argument is checked before any state is set, so a null effect leaves no partly
            // built view model behind.
            if (effect == null)
            {
                throw new ArgumentNullException("effect");
            }
            myMediator = mediator;
            CecRepository = repos;
            IsEdited = false;
            IsNew = isnew;
            // The working copy and the baseline each come from their own Clone call on the
            // argument, rather than sharing one object.
            CurrentCEObject = (Effect)effect.Clone();
            OldCEObject = (Effect)effect.Clone();

            // If there is no repository this stays null, and every VariableViewModel below is then
            // built with a null IEC list.
            List<IIecVariable> iecVariables = null;
            VarVmList = new ObservableCollection<IVariableViewModel>();
            if(CecRepository != null)
            {
                iecVariables = CecRepository.GetIecVariables();
            }
            // The loop walks the Varlist of the effect that was passed in, so VarVmList holds the
            // variables in the same order. EnabledTag01 to EnabledTag04 depend on that order,
            // since they index this list by position.
            foreach (Variable variable in effect.Varlist)
            {
                List<IIecVariable> iecVars = null;
                if (iecVariables != null)
                {
                    // Each variable view model gets its own list object, so adding to or removing
                    // from one list leaves the others unchanged. The IIecVariable elements
                    // themselves are still the same references.
                    iecVars = new List<IIecVariable>(iecVariables);
                }
              
                var vm = new VariableViewModel(variable, iecVars, CecRepository);
                VarVmList.Add(vm);
            }

            // When the configuration has no time function entries, the fixed list no, TON, TOF, TP
            // is used instead.
            if (CecRepository.AllMatrixConfigEntries.ConfigTimeFunctions == null)
            {
                TimeFunctionList = new List<string>{"no","TON","TOF","TP"};
            }
            else
            {
                var TFList = new List<string>();
                // The configured null constant always comes first, ahead of any configured time
                // function values.
                TFList.Add(CecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                foreach(var tf in CecRepository.AllMatrixConfigEntries.ConfigTimeFunctions)
                {
                    var tf2 = tf as ConfigEntryTimeFunction;
                    // Entries with IsSynchronize set are left out. For example, configured entries
                    // TON (IsSynchronize false) and a synchronised entry give the list [null
                    // constant, TON].
                    if(!tf2.IsSynchronize)
                    {
                        TFList.Add(tf2.TimeFunctionValue);
                    }
                }
                TimeFunctionList = TFList;
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // The clone starts from an empty Effect through the two-argument constructor, which
            // builds its own variable and time function lists. The lines below then overwrite its
            // flags, copies and variable list.
            var clone = new EffectViewModel(CecRepository, myMediator);

            clone.IsReadOnlyMode = IsReadOnlyMode;
            clone.IsEdited = IsEdited;
            clone.IsNew = IsNew;
            clone.IsSelected = IsSelected;

            clone.CurrentCEObject = (Effect)((ICloneable)CurrentCEObject).Clone();
            // The clone's baseline is taken from this instance's current object, not from its
            // OldCEObject, so the clone begins with no difference between current and baseline.
            clone.OldCEObject = (Effect)((ICloneable)CurrentCEObject).Clone();

            // This replaces the variable list the constructor built from the empty Effect.
            clone.VarVmList = new ObservableCollection<IVariableViewModel>();
            int vmcounter = 0;
            foreach (var vm in this.VarVmList)
            {              
                // vmcounter moves in step with the foreach over the same list, so
                // VarVmList[vmcounter++] is always vm itself. Each copy gets its own copy of that
                // view model's IEC list.
                var iecVars = new List<IIecVariable>(VarVmList[vmcounter++].IecVariables);         
                var testvm = new VariableViewModel((VariableViewModel)vm, iecVars, CecRepository);
                testvm.IsReadOnlyMode = ((VariableViewModel) vm).IsReadOnlyMode;
                clone.VarVmList.Add(testvm);
            }

            return clone;
        }

        /// <summary>
        /// Inits the iec vars.
        /// This should not be called when editor is in "locked" mode.
        /// </summary>
        public void InitIecVars()
        {
            // Existing variable view models are dropped and rebuilt from the working copy's
            // Varlist with a fresh repository IEC list. Unlike the constructor, the read-only mode
            // is passed on to each new view model.
            VarVmList.Clear();
            List<IIecVariable> iecVariables = null;
            if (CecRepository != null)
            {
                iecVariables = CecRepository.GetIecVariables();
            }
            foreach (Variable variable in CurrentCEObject.Varlist)
            {
                List<IIecVariable> iecVars = null;
                if (iecVariables != null)
                {
                    iecVars = new List<IIecVariable>(iecVariables);
                }
                                
                var vm = new VariableViewModel(variable, iecVars, CecRepository);
                vm.IsReadOnlyMode = IsReadOnlyMode;
                VarVmList.Add(vm);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting the same value raises no PropertyChanged event.
                if (value == isSelected)
                {
                    return;
                }
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private bool isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether [enabled tag01].
        /// </summary>
        /// <value><c>true</c> if [enabled tag01]; otherwise, <c>false</c>.</value>
        public bool EnabledTag01
        {
            // This reads VarVmList by position and needs at least one element; EnabledTag02 to
            // EnabledTag04 need two, three and four. An index past the end throws
            // ArgumentOutOfRangeException.
            get { return VarVmList[0].Enabled; }
            set
            {
                if (value == VarVmList[0].Enabled)
                {
                    return;
                }
                // Because the equality check above has already returned, the tag is enabled at
                // this point. When TagCount is 1 it is the only enabled tag, so the request to
                // disable it is ignored without a notification. With two enabled tags, one can be
                // turned off and the second then stays on.
                if (!value)
                {
                    if (TagCount <= 1)
                    {
                        return;
                    }
                }
                VarVmList[0].Enabled = value;
                OnPropertyChanged("EnabledTag01");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enabled tag02].
        /// </summary>
        /// <value><c>true</c> if [enabled tag02]; otherwise, <c>false</c>.</value>
        public bool EnabledTag02
        {
            get { return VarVmList[1].Enabled; }
            set
            {
                if (value == VarVmList[1].Enabled)
                {
                    return;
                }
                // The same guard as EnabledTag01: the last enabled variable cannot be disabled.
                if (!value)
                {
                    if (TagCount <= 1)
                    {
                        return;
                    }
                }
                VarVmList[1].Enabled = value;
                OnPropertyChanged("EnabledTag02");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enabled tag03].
        /// </summary>
        /// <value><c>true</c> if [enabled tag03]; otherwise, <c>false</c>.</value>
        public bool EnabledTag03
        {
            get { return VarVmList[2].Enabled; }
            set
            {
                if (value == VarVmList[2].Enabled)
                {
                    return;
                }
                // The same guard as EnabledTag01: the last enabled variable cannot be disabled.
                if (!value)
                {
                    if (TagCount <= 1)
                    {
                        return;
                    }
                }
                VarVmList[2].Enabled = value;
                OnPropertyChanged("EnabledTag03");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enabled tag04].
        /// </summary>
        /// <value><c>true</c> if [enabled tag04]; otherwise, <c>false</c>.</value>
        public bool EnabledTag04
        {
            get { return VarVmList[3].Enabled; }
            set
            {
                if (value == VarVmList[3].Enabled)
                {
                    return;
                }
                // The same guard as EnabledTag01: the last enabled variable cannot be disabled.
                if (!value)
                {
                    if (TagCount <= 1)
                    {
                        return;
                    }
                }
                VarVmList[3].Enabled = value;
                OnPropertyChanged("EnabledTag04");
            }
        }

        /// <summary>
        /// Gets the number of enabled variables.
        /// </summary>
        /// <value>The number of enabled variables.</value>
        public int TagCount
        {
            get
            {
                int result = 0;
                foreach (IVariableViewModel vm in VarVmList)
                {
                    // Each element is cast to VariableViewModel, so any other IIVariableViewModel
                    // implementation in the list would throw InvalidCastException.
                    if (((VariableViewModel) vm).Enabled)
                    {
                        result++;
                    }
                }
                return result;
            }
            private set { }
        }

        /// <summary>
        /// Gets or sets the ce state.
        /// </summary>
        /// <value>The ce state.</value>
        public CEObjectState CeState
        {
            get
            {
                // While the effect row is being edited it reports ST_UNDEFINED, hiding invalid or
                // changed states until the edit ends.
                if (IsEdited)
                {
                    return CEObjectState.ST_UNDEFINED;
                }

                // The cast is needed only for the IsValid check further down.
                var curEffect = CurrentCEObject as Effect;

                // Only enabled variables count. The checks run in this order: invalid variable,
                // edited variable, invalid effect, changed effect, verified. So an enabled edited
                // variable on an invalid effect reports ST_CHANGED, because the variable loops run
                // before the effect check.
                foreach (VariableViewModel vmivm in VarVmList)
                {
                    if (vmivm.IsValid == false)
                    {
                        if(vmivm.Enabled)
                        {
                            return CEObjectState.ST_INVALID;
                        }
                    }
                }
                foreach (VariableViewModel vmivm in VarVmList)
                {
                    if (vmivm.IsEdited)
                    {
                        if (vmivm.Enabled)
                        {
                            return CEObjectState.ST_CHANGED;
                        }
                    }
                }
                if (!curEffect.IsValid)
                {
                    return CEObjectState.ST_INVALID;
                }
                if (CurrentCEObject.IsChanged)
                {
                    return CEObjectState.ST_CHANGED;
                }

                if (CurrentCEObject.IsVerified)
                {
                    return CEObjectState.ST_VERIFIED;
                }
                return CEObjectState.ST_UNDEFINED;
            }
            private set
            {}
        }

        /// <summary>
        /// Gets or sets the time function list.
        /// </summary>
        /// <value>The time function list.</value>
        public List<string> TimeFunctionList { get; set; }

        /// <summary>
        /// Gets or sets the PID list.
        /// </summary>
        /// <value>The PID list.</value>
        public string PIDList 
        {
            get
            {
                var result = string.Empty;
               // The PIDs of enabled variables are joined in list order, each followed by CRLF, so
               // a non-empty result ends with a line break. For example, enabled PIDs A and B give
               // "A\r\nB\r\n", and no enabled variable gives an empty string.
               for(int idx = 0; idx < CurrentCEObject.Varlist.Count;idx++)
               {
                   if (CurrentCEObject.Varlist[idx].Enabled)
                   {
                       result += CurrentCEObject.Varlist[idx].PID + "\r\n";
                   }
               }
               return result;
            }
            private set
            {}
        }

        /// <summary>
        /// Gets or sets the tag name list.
        /// </summary>
        /// <value>The tag name list.</value>
        public string TagNameList 
        {
            get
            {
                var result = string.Empty;
                // The same join as PIDList, using variable names.
                for (int idx = 0; idx < CurrentCEObject.Varlist.Count; idx++)
                {
                    if (CurrentCEObject.Varlist[idx].Enabled)
                    {
                        result += CurrentCEObject.Varlist[idx].VariableName + "\r\n";
                    }
                }
                return result;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the activation condition list.
        /// </summary>
        /// <value>The AC list.</value>
        public string ACList 
        {
            get
            {
                var result = string.Empty;
                // The same join as PIDList, using activation conditions.
                for (int idx = 0; idx < CurrentCEObject.Varlist.Count; idx++)
                {
                    if (CurrentCEObject.Varlist[idx].Enabled)
                    {
                        result += CurrentCEObject.Varlist[idx].ActCondition + "\r\n";
                    }
                }
                return result;
            }
            private set
            {
            }
        }


        #endregion

        #region Command

        private ICommand addNewEffectCommand;

        /// <summary>
        /// Gets the add new effect command.
        /// </summary>
        /// <value>
        /// The add new effect command.
        /// </value>
        public ICommand AddNewEffectCommand
        {
            get
            {
                // The command is created on first access, and the same instance is returned
                // afterwards.
                if (addNewEffectCommand == null)
                {
                    addNewEffectCommand = new RelayCommand(AddNewEffect, CanAddNewEffect);
                }
                return addNewEffectCommand;
            }
        }

        private bool CanAddNewEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        private void AddNewEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return;
            }
            // The command parameter is not used; the repository decides where the new effect goes.
            CecRepository.AddNewEffect();
        }



        private ICommand deleteEffectCommand;

        /// <summary>
        /// Gets the delete effect command.
        /// </summary>
        /// <value>The delete effect command.</value>
        public ICommand DeleteEffectCommand
        {
            get
            {
                if (deleteEffectCommand == null)
                {
                    deleteEffectCommand = new RelayCommand(DeleteEffect, CanDeleteEffect);

                }
                return deleteEffectCommand;
            }
        }

        private bool CanDeleteEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        private void DeleteEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return;
            }
            // The effect removed is given by the command parameter's Vieworder, not this
            // instance's, so the parameter must be an EffectViewModel. Any other value gives null
            // here, and reading Vieworder then throws.
            var efVM = o as EffectViewModel;
            CecRepository.DeleteEffect(efVM.Vieworder);
        }


        private ICommand insertNewEffectCommand;
        /// <summary>
        /// Gets the insert new effect command.
        /// </summary>
        /// <value>The insert new effect command.</value>
        public ICommand InsertNewEffectCommand
        {
            get
            {
                if (insertNewEffectCommand == null)
                {
                    insertNewEffectCommand = new RelayCommand(InsertNewEffect, CanInsertNewEffect);
                }
                return insertNewEffectCommand;
            }
        }

        private bool CanInsertNewEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        private void InsertNewEffect(object o)
        {
            if (IsReadOnlyMode)
            {
                return;
            }
            var efVM = o as EffectViewModel;
            // The new effect is inserted at the view order of the EffectViewModel passed as the
            // parameter.
            CecRepository.InsertNewEffect(efVM.Vieworder);
        }


        private ICommand verifyCommand;
        /// <summary>
        /// Gets the verify command.
        /// </summary>
        /// <value>The verify command.</value>
        public ICommand VerifyCommand
        {
            get
            {
                if (verifyCommand == null)
                {
                    verifyCommand = new RelayCommand(Verify, CanVerify);
                }
                return verifyCommand;
            }
        }

        private bool CanVerify(object o)
        {
            if(IsReadOnlyMode)
            {
                return false;
            }

            // CeState already returns ST_UNDEFINED while IsEdited is true, so ST_CHANGED can only
            // be seen here once editing has ended.
            if (CeState == CEObjectState.ST_CHANGED && !IsEdited)
            {
                return true;
            }
            return false;
        }

        private void Verify(object o)
        {
            if (IsReadOnlyMode)
            {
                return;
            }
            
            // Passing this lets mediator colleagues act on this effect between the start and end
            // messages.
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart);
            myMediator.NotifyColleagues(ViewModelMessages.EffectDoVerify, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd);
        }

        private ICommand saveCommand;
        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>The save command.</value>
        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    saveCommand = new RelayCommand(Save, CanSave);
                }
                return saveCommand;
            }
        }

        private bool CanSave(object o)
        {
            if (IsReadOnlyMode)
            {
                return false;
            }

            //if any of the vm's variables was edited
            foreach (IVariableViewModel vm in VarVmList)
            {
                // Evaluating this predicate has a side effect: once any variable view model
                // reports an edit, IsEdited is set to true here, and this method never clears it.
                if (((VariableViewModel) vm).IsEdited)
                {
                    IsEdited = true;
                    break;
                }
            }

            if(IsEdited || IsNew)
            {
                // EffectChanged is raised with a new empty Effect each time the predicate runs
                // while the row is edited or new, so handlers can run many times.
                var handler = EffectChanged;
                if (handler != null)
                {
                    handler(this, new EffectEditedEventArgs(new Effect()));
                }
            }
            
            //Check for duplicates
            if (CurrentCEObject.IsDuplicated || CurrentCEObject.Name == String.Empty)
            {
                // A duplicated name or an empty name blocks saving even for a new effect. A null
                // Name is not equal to String.Empty and does not block.
                return false;
            }
            if (IsNew)
            {
                // A new effect can be saved without any edit.
                return true;
            }
            return IsEdited;
        }

        private void Save(object o)
        {
            if (IsReadOnlyMode)
            {
                return;
            }
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart);
            // Varlist is rebuilt from the variable view models in their order, with each entry
            // made through the Variable copy constructor. This way the saved effect carries the
            // edits made in the variable view models.
            CurrentCEObject.Varlist.Clear();
            foreach(VariableViewModel vm in VarVmList)
            {
                CurrentCEObject.Varlist.Add(new Variable(vm.CurrentVariable as Variable));
            }

            try
            {
                CecRepository.SaveEffect(CurrentCEObject as Effect);
            }
            catch (WrongCrcException ex)
            {
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, ex);
                // On a checksum mismatch the method returns here: edit and new flags stay set and
                // the command is ended before returning.
                myMediator.NotifyColleagues(ViewModelMessages.CommandEnd);
                return;
            }

            // Only after a successful save are the edit flags on the effect and its variables
            // cleared. The working copy's IsNew is set to match the view model's.
            IsEdited = false;
            foreach (IVariableViewModel ivm in VarVmList)
            {
                ((VariableViewModel)ivm).IsEdited = false;
            }
            IsNew = false;
            CurrentCEObject.IsNew = IsNew;
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd);
        }


        private ICommand cancelCommand;
        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(Cancel, CanCancel);

                }
                return cancelCommand;
            }
        }

        private bool CanCancel(object o)
        {
            if (IsReadOnlyMode)
            {
                return false;
            }

            // A new effect can be cancelled even when it has no edits.
            if (IsNew)
            {
                return true;
            }
            return IsEdited;
        }

        private void Cancel(object o)
        {
            // IsReadOnlyMode is checked only in CanCancel, not in this method.
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart);
            // The variable edit flags are cleared along with the effect's, so the side effect in
            // CanSave does not set IsEdited again.
            foreach (IVariableViewModel vm in VarVmList)
            {
                ((VariableViewModel)vm).IsEdited = false;
            }
            IsEdited = false;
            if(IsNew)
            {
                // A new effect that was never saved is removed from the repository by this
                // instance's own view order.
                CecRepository.DeleteEffect(Vieworder);
            }
            // The message carries this instance so colleagues can act on the cancelled effect.
            myMediator.NotifyColleagues(ViewModelMessages.EffectCanceled, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd);
        }


        #endregion
    }
}
