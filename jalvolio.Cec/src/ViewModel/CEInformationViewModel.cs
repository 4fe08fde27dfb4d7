/*
 * Binds a view to one CE information record by keeping a working copy and a baseline copy, and
 * exposes each text field alongside its baseline value and a flag telling whether the two differ.
 * Edits through the field setters mark the model as edited. The save, verify, cancel and help
 * commands then pass the work to the repository or broadcast messages through the shared mediator,
 * mostly bracketed by CommandStart and CommandEnd. Repository callbacks reload the working copy
 * and announce a freshly built model carrying the new and old records. Read-only mode disables
 * every command except help and suppresses all difference flags.
 */
#region Using
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.Helper;
#endregion
namespace jalvolio.Cec.ViewModel
{
    /// <summary>
    /// CEInformationViewModel.
    /// </summary>
    public class CEInformationViewModel : ViewModelBase, IDataErrorInfo, ICEInformationViewModel, ICloneable
    {
        #region Private fields
        /// <summary>
        /// Shared message channel; every command and repository callback reports through it instead
        /// of calling other view models directly.
        /// </summary>
        private Mediator myMediator;
        private IRepository cecRepository;
        /// <summary>
        /// Working copy that the field setters write into and that Save hands to the repository.
        /// </summary>
        private ICEInformation currentInformation;
        /// <summary>
        /// Baseline that the ...Changed flags compare against; the field setters never write to it,
        /// only the Old... properties, the constructors and Clone do.
        /// </summary>
        private ICEInformation oldInformation;
        /// <summary>
        /// True from the first real field change until the next save or cancel; while true, CeState
        /// reports ST_UNDEFINED and only save and cancel can be enabled.
        /// </summary>
        private bool isEdited;
        #region command fields
        /// <summary>
        /// Created lazily by their getters, one instance per command.
        /// </summary>
        private ICommand verifyCommand;
        private ICommand saveCommand;
        private ICommand cancelCommand;
        private ICommand helpCommand;
        #endregion
        #endregion
        #region events
        
        /// <summary>
        /// Raised from CanSave, not from the field setters, so it fires whenever save availability
        /// is checked while edits are pending.
        /// </summary>
        public event EventHandler<ObjectEditedEventArgs> CEInformationChanged;
        #endregion
        #region ICEInformationViewModel Members
        public IRepository CecRepository
        {
            get { return cecRepository; }
            // Plain assignment with no change notification; the repository is read at call time by
            // the constructor, Save and the repository callbacks.
            set
            {
                cecRepository = value;
            }
        }
        #endregion
        #region Konstruktors
        /// <summary>
        /// Passing null makes the main constructor load both records from the repository.
        /// </summary>
        public CEInformationViewModel(IRepository repos, Mediator mediator):
            this(null, repos, mediator)
        {
        }
        public CEInformationViewModel(ICEInformation currentInformation, IRepository repos, Mediator mediator)
        {
            IsEdited = false;
            CecRepository = repos;
            myMediator = mediator;
            // Null means no record was supplied, so both the working and the baseline record come
            // from the repository, one call each.
            if (null == currentInformation)
            {
                try
                {
                    // If the first call throws WrongCrcException, both records stay null; if only
                    // the second throws, CurrentInformation is set and OldInformation stays null.
                    // In both cases the exception is only reported as a WrongCRC message.
                    this.CurrentInformation = CecRepository.GetCEInformation();
                    this.OldInformation = CecRepository.GetCEInformation();
                }
                catch (WrongCrcException e)
                {
                    myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                }
            }
            else 
            {
                // Each property gets its own clone of the supplied record, so later edits reach
                // neither the caller's instance nor the other property. The as cast yields null if
                // the clone is not a CEInformation.
                CurrentInformation = ((ICloneable)currentInformation).Clone() as CEInformation;
                OldInformation = ((ICloneable)currentInformation).Clone() as CEInformation;
            }
        }
        #region ICloneable
        public object Clone()
        {
            // This constructor loads records from the repository; they are replaced below only
            // when both source records exist, so a source missing either record yields a copy
            // holding repository data.
            CEInformationViewModel model
                = new CEInformationViewModel(this.CecRepository, myMediator);
            model.CecRepository = this.CecRepository;
            if (this.CurrentInformation != null && this.OldInformation != null)
            {
                model.CurrentInformation = ((ICloneable)this.CurrentInformation).Clone() as CEInformation;
                model.OldInformation = ((ICloneable)this.OldInformation).Clone() as CEInformation;
            }
            // The copy always starts unedited, even if this instance has pending edits.
            model.IsEdited = false;
            model.IsReadOnlyMode = this.IsReadOnlyMode;
            return model;
        }
        #endregion
        #region Nachrichten Behandlung
        public void OnCEInfoVerifiedInRepository(object sender, CEInformationVerifiedEventArgs e)
        {
            // Only the working copy is replaced with the repository's record; the baseline is
            // kept, so the ...Changed flags still compare against it.
            this.CurrentInformation = CecRepository.GetCEInformation();
            // The message carries no payload.
            myMediator.NotifyColleagues(ViewModelMessages.CEInformationVerified, null);
        }
        public void OnCEInformationSavedInRepository(object sender, CEInformationSavedEventArgs e)
        {
            // Reloads the working copy first, then builds a separate model for listeners.
            this.CurrentInformation = cecRepository.GetCEInformation();
            // The constructor clones NewInformation into both records; the next line replaces the
            // baseline with a clone of the pre-save record, so the announced model holds both the
            // saved and the previous values.
            CEInformationViewModel model = new CEInformationViewModel(e.NewInformation, CecRepository, myMediator);
            model.OldInformation = ((ICloneable)e.OldInformation).Clone() as CEInformation;
            // Undo and redo saves go out under their own message, so listeners can tell them from
            // ordinary saves.
            if (e.IsUndRedo)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.CEInformationSavedUndoRedo, model);
            }
            else
            {
                myMediator.NotifyColleagues(ViewModelMessages.CEInformationSaved, model);
            }
        }
        #endregion
        #endregion

        #region Properties        
        /// <summary>
        /// Disables verify, save and cancel, and forces every ...Changed flag to false; the field
        /// setters still accept edits.
        /// </summary>
        public bool IsReadOnlyMode { get; set; }
        public Color ColorRed
        {
            get
            {
                // Read from configuration on every get. The configured text is trimmed and parsed,
                // so " #FFFF0000 " becomes opaque red. A missing key, a null entry or unparsable
                // text throws, and the catch falls back to the named color. Green and yellow below
                // follow the same pattern with their own keys.
                Color result = Colors.Red;
                try
                {
                    result = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00001"].Trim());
                }
                catch (Exception)
                {
                    result = Colors.Red;
                }
                return result;
            }
            // Empty setter; nothing is stored.
            private set
            {
            }
        }
        public Color ColorGreen
        {
            get
            {
                Color result = Colors.Green;
                try
                {
                    result = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00002"].Trim());
                }
                catch (Exception)
                {
                    result = Colors.Green;
                }
                return result;
            }
            private set
            {
            }
        }
        public Color ColorYellow
        {
            get
            {
                Color result = Colors.Yellow;
                try
                {
                    result = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00003"].Trim());
                }
                catch (Exception)
                {
                    result = Colors.Yellow;
                }
                return result;
            }
            private set
            {
            }
        }
        public CEObjectState CeState
        {
            get
            {
                // Pending edits hide the stored state, so the state reads undefined until the edit
                // is saved or cancelled.
                if (IsEdited || null == CurrentInformation)
                    return CEObjectState.ST_UNDEFINED;
                CEInformation model = CurrentInformation as CEInformation;
                // Checks run in priority order: invalid beats changed, which beats verified. A
                // record that is valid, changed and verified reports ST_CHANGED; one that is
                // valid, unchanged and unverified reports ST_UNDEFINED.
                if (!model.IsValid)
                    return CEObjectState.ST_INVALID;
                else if (model.IsChanged)
                    return CEObjectState.ST_CHANGED;
                else if (model.IsVerified)
                    return CEObjectState.ST_VERIFIED;
                else
                    return CEObjectState.ST_UNDEFINED;
            }
            private set
            {
            }
        }
        public ICEInformation OldInformation
        {
            get { return oldInformation; }
            set
            {
                oldInformation = value;
                // Whole-record swaps announce only the record's own name; the per-field properties
                // are not re-announced.
                OnPropertyChanged("OldInformation");
            }
        }        
        public ICEInformation CurrentInformation
        {
            get { return currentInformation; }
            set
            {
                currentInformation = value;
                OnPropertyChanged("CurrentInformation");
            }
        }
        public bool IsEdited
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                OnPropertyChanged("IsEdited");
            }
        }
        public string ProjectId
        {
            // Both getter and setter dereference CurrentInformation, so a null record throws here;
            // every other field property shares this.
            get { return CurrentInformation.ProjectId; }
            set
            {
                // Assigning the value already held does nothing, so rebinding identical text does
                // not mark the model as edited.
                if (value == CurrentInformation.ProjectId)
                    return;
                CurrentInformation.ProjectId = value;
                // The edit is marked before notifying, so handlers of the notifications below
                // already see IsEdited true.
                IsEdited = true;
                OnPropertyChanged("ProjectId");
                // The field, its baseline and its difference flag are announced together, so all
                // three bindings refresh from one edit. The other field setters repeat this
                // pattern under their own names.
                OnPropertyChanged("OldProjectId");
                OnPropertyChanged("ProjectIdChanged");
                
            }
        }
        public bool ProjectIdChanged
        {
            get
            {
                // In read-only mode no difference is reported, whatever the two records hold.
                if (IsReadOnlyMode)
                    return false;
                // Strings are compared by value, so null and an empty string count as different.
                if (CurrentInformation.ProjectId != OldInformation.ProjectId)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldProjectId
        {
            get { return OldInformation.ProjectId; }
            set
            {
                // Writes the baseline directly, with no notification and without touching
                // IsEdited.
                OldInformation.ProjectId = value;
            }
        }
        public string ProjectName
        {
            get { return CurrentInformation.ProjectName; }
            set
            {
                if (value == CurrentInformation.ProjectName)
                    return;
                CurrentInformation.ProjectName = value;
                IsEdited = true;
                OnPropertyChanged("ProjectName");
                OnPropertyChanged("OldProjectName");
                OnPropertyChanged("ProjectNameChanged");
                
            }
        }
        public bool ProjectNameChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.ProjectName != OldInformation.ProjectName)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldProjectName
        {
            get { return OldInformation.ProjectName; }
            set
            {
                OldInformation.ProjectName = value;
            }
        }
        public string ProjectVersion
        {
            get { return CurrentInformation.ProjectVersion; }
            set
            {
                if (value == CurrentInformation.ProjectVersion)
                    return;
                CurrentInformation.ProjectVersion = value;
                IsEdited = true;
                OnPropertyChanged("ProjectVersion");
                OnPropertyChanged("OldProjectVersion");
                OnPropertyChanged("ProjectVersionChanged");
                
            }
        }
        public bool ProjectVersionChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.ProjectVersion != OldInformation.ProjectVersion)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldProjectVersion
        {
            get { return OldInformation.ProjectVersion; }
            set
            {
                OldInformation.ProjectVersion = value;
            }
        }
        public string PreparedName
        {
            get { return CurrentInformation.PreparedName; }
            set
            {
                if (value == CurrentInformation.PreparedName)
                    return;
                CurrentInformation.PreparedName = value;
                IsEdited = true;
                OnPropertyChanged("PreparedName");
                OnPropertyChanged("OldPreparedName");
                OnPropertyChanged("PreparedNameChanged");
                
            }
        }
        public bool PreparedNameChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.PreparedName != OldInformation.PreparedName)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldPreparedName
        {
            get { return OldInformation.PreparedName; }
            set
            {
                OldInformation.PreparedName = value;
            }
        }
        public string PreparedDate
        {
            get { return CurrentInformation.PreparedDate; }
            set
            {
                // Dates are held as plain strings and compared as text, so two spellings of the
                // same date count as a change and set IsEdited.
                if (value == CurrentInformation.PreparedDate)
                    return;
                CurrentInformation.PreparedDate = value;
                IsEdited = true;
                OnPropertyChanged("PreparedDate");
                OnPropertyChanged("OldPreparedDate");
                OnPropertyChanged("PreparedDateChanged");
                
            }
        }
        public bool PreparedDateChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.PreparedDate != OldInformation.PreparedDate)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldPreparedDate
        {
            get { return OldInformation.PreparedDate; }
            set
            {
                OldInformation.PreparedDate = value;
            }
        }
        public string CheckedName
        {
            get { return CurrentInformation.CheckedName; }
            set
            {
                if (value == CurrentInformation.CheckedName)
                    return;
                CurrentInformation.CheckedName = value;
                IsEdited = true;
                OnPropertyChanged("CheckedName");
                OnPropertyChanged("OldCheckedName");
                OnPropertyChanged("CheckedNameChanged");
                
            }
        }
        public bool CheckedNameChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.CheckedName != OldInformation.CheckedName)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldCheckedName
        {
            get { return OldInformation.CheckedName; }
            set
            {
                OldInformation.CheckedName = value;
            }
        }
        public string CheckedDate
        {
            get { return CurrentInformation.CheckedDate; }
            set
            {
                if (value == CurrentInformation.CheckedDate)
                    return;
                CurrentInformation.CheckedDate = value;
                IsEdited = true;
                OnPropertyChanged("CheckedDate");
                OnPropertyChanged("OldCheckedDate");
                OnPropertyChanged("CheckedDateChanged");
                
            }
        }
        public bool CheckedDateChanged
        {
            get
            {
                if (IsReadOnlyMode)
                    return false;
                if (CurrentInformation.CheckedDate != OldInformation.CheckedDate)
                    return true;
                return false;
            }
            private set
            {
            }
        }
        public string OldCheckedDate
        {
            get { return OldInformation.CheckedDate; }
            set
            {
                OldInformation.CheckedDate = value;
            }
        }
        public bool IsChanged
        {
            get { return CurrentInformation.IsChanged; }
            set
            {
                // Writes the record's flag directly; unlike the text fields, it neither skips
                // unchanged values nor sets IsEdited, and CeState is not re-announced.
                CurrentInformation.IsChanged = value;
                OnPropertyChanged("IsChanged");
            }
        }
        public bool IsVerified
        {
            get { return CurrentInformation.IsVerified; }
            set
            {
                // Same as IsChanged: a direct write and one notification, with IsEdited untouched.
                CurrentInformation.IsVerified = value;
                OnPropertyChanged("IsVerified");
            }
        }
        #endregion

        #region Command processing
        #region VerifyCommand
        /// <summary>
        /// Per RelayCommand in Helper kapselt.
        /// Verifiziert die Datenhaltung.
        /// </summary>
        public ICommand VerifyCommand
        {
            get
            {
                if (verifyCommand == null)
                {
                    // Created on first access and reused afterwards, so bindings always see the
                    // same command instance; the other commands follow this pattern.
                    verifyCommand = new RelayCommand(Verify, CanVerify);
                }
                return verifyCommand;
            }
        }
        /// <summary>
        /// Prüft Access für den VerifyBefehl.
        /// </summary>
        private bool CanVerify(object o)
        {
            if (IsReadOnlyMode)
                return false;
            // Verify is offered only for saved but unverified changes: pending edits make CeState
            // ST_UNDEFINED, so this returns false until they are saved.
            if (CeState == CEObjectState.ST_CHANGED && !IsEdited)
                return true;
            return false;
        }
        /// <summary>
        /// Ausführung des Verify-Befehls.
        /// </summary>
        private void Verify(object o)
        {
            if (IsReadOnlyMode)
                return;
            // The request is bracketed by CommandStart and CommandEnd, and DataChanged goes out
            // before CEInformationDoVerify, which passes this model to its receivers. No
            // verification happens in this class.
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            myMediator.NotifyColleagues(ViewModelMessages.DataChanged, null);
            this.myMediator.NotifyColleagues(ViewModelMessages.CEInformationDoVerify, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
            
        }
        #endregion

        #region SaveCommand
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
                return false;
            // Each check while edits are pending raises CEInformationChanged before answering.
            if (IsEdited)
            {
                EventHandler<ObjectEditedEventArgs> handler = CEInformationChanged;
                if (null != handler)
                {
                    handler(this, new ObjectEditedEventArgs());
                }
            }
                
            // Save is available exactly when edits are pending and the model is not read-only.
            return IsEdited;
        }
        private void Save(object o)
        {
            if (IsReadOnlyMode)
                return;
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // The flag is cleared before the repository call, so it stays false even when the save
            // fails with a CRC error.
            IsEdited = false;
            try
            {
                this.cecRepository.SaveCEInformation(this.CurrentInformation as CEInformation);
            }
            catch (WrongCrcException e)
            {
                // A CRC failure is reported as a message, and CommandEnd still follows.
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
            }
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }
        #endregion
        #region CancelCommand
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
                return false;
            // Cancel is available under the same condition as save.
            return IsEdited;
        }
        private void Cancel(object o)
        {
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            // Only the flag is cleared here; this method does not restore the edited values.
            // CEInformationCanceled carries this model to its receivers.
            IsEdited = false;
            myMediator.NotifyColleagues(ViewModelMessages.CEInformationCanceled, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }
        #endregion
        #region HelpCommand
        public ICommand HelpCommand
        {
            get
            {
                if (helpCommand == null)
                {
                    helpCommand = new RelayCommand(Help, CanHelp);
                }
                return helpCommand;
            }
        }
        private bool CanHelp(object o)
        {
            // Help is always available, read-only mode included.
            return true;
        }
        private void Help(object o)
        {
            HelpObject hmodel = new HelpObject();
            // The context identifies the requesting screen to the help receiver; the message is a
            // fixed text.
            hmodel.Context = HelpContext.CEInfo;
            hmodel.Message = "InformationViewModel...";
            myMediator.NotifyColleagues(ViewModelMessages.HelpCalled, hmodel);
            // help aufrufen
        }
        #endregion
        #endregion
        
        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            // Validation comes entirely from the working record; this view model adds no rules of
            // its own.
            get { return (CurrentInformation as IDataErrorInfo).Error; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Every per-property validation lookup also makes WPF re-query command
                // availability, so save, cancel and verify refresh as fields are validated.
                // Through CanSave, this can in turn raise CEInformationChanged while edits are
                // pending.
                string result = (CurrentInformation as IDataErrorInfo)[propertyName];
                CommandManager.InvalidateRequerySuggested();
                return result;
            }
        }
        #endregion
    }
}
