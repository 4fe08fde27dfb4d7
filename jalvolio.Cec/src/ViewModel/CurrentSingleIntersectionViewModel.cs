using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Helper;

namespace jalvolio.Cec.ViewModel
{
    public class CurrentSingleIntersectionViewModel : ViewModelBase, IDataErrorInfo,  ICloneable, ICurrentSingleIntersectionViewModel
    {
        private readonly Mediator myMediator;
        private readonly IRepository cecRepository;
        private ISingleIntersection currentSingleIntersection;
        private ISingleIntersection oldSingleIntersection;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only mode. If set to "true" data can not be changed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnlyMode { get; set; }

        /// <summary>
        /// Gets or sets the intersection value list.
        /// Used to transfer the values from the configuration file to the FE.
        /// </summary>
        /// <value>The intersection value list.</value>
        public List<string> IntersectionValueList { get; set; }

        /// <summary>
        /// This event is raised when the content of the intersection was changed (editing).
        /// </summary>
        public event EventHandler<IntersectionEditedEventArgs> IntersectionChanged;

        public Dictionary<string, string> InterList { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentSingleIntersectionViewModel" /> class.
        /// </summary>
        /// <param name="currentintersection">The current Intersection.</param>
        /// <param name="cecrepository">The CEC repository.</param>
        /// <param name="isEdited">if set to <c>true</c> than the intersection has been edited.</param>
        public CurrentSingleIntersectionViewModel(SingleIntersection currentintersection, IRepository cecrepository, bool isEdited, int colidx, int rowidx, Mediator mediator)
        {
            if (currentintersection == null)
            {
                // Only the intersection is checked; a null repository or mediator is accepted here
                // and fails later when used.
                throw new ArgumentNullException("currentintersection");
            }

            myMediator = mediator;
            CurrentColIdx = colidx;
            CurrentRowIdx = rowidx;
            cecRepository = cecrepository;
            // The view model works on its own copy, and OldSingleIntersection is a second copy
            // taken before any edit, so the *Changed properties compare against the state at
            // construction. IsEdited is set last, as it marks the copy just made.
            CurrentSingleIntersection = new SingleIntersection(currentintersection);
            OldSingleIntersection = ((ICloneable)CurrentSingleIntersection).Clone() as SingleIntersection;
            IsEdited = isEdited;
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentSingleIntersectionViewModel" /> class.
        /// </summary>
        /// <param name="currentintersection">The current intersection.</param>
        /// <param name="cecrepository">The CEC repository.</param>
        public CurrentSingleIntersectionViewModel(SingleIntersection currentintersection, IRepository cecrepository, Mediator mediator)
            : this(currentintersection, cecrepository, false, 0, 0, mediator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentSingleIntersectionViewModel" /> class.
        /// </summary>
        /// <param name="civm">The civm.</param>
        /// <param name="cecrepository">The CEC repository.</param>
        public CurrentSingleIntersectionViewModel(CurrentSingleIntersectionViewModel civm, IRepository cecrepository, Mediator mediator)
            : this(civm.currentSingleIntersection as SingleIntersection, cecrepository, civm.IsEdited, civm.CurrentColIdx, civm.CurrentRowIdx, mediator)
        {
            IsReadOnlyMode = civm.IsReadOnlyMode;
            // Value lists are built only in this copy constructor; the other constructors leave
            // IntersectionValueList and InterList null, which disables the description lookup in
            // IntersectionValue.
            if (cecRepository.AllMatrixConfigEntries != null)
            {
                // With config entries present but no intersection values, both lists stay null and
                // no fallback list is used.
                if (cecRepository.AllMatrixConfigEntries.ConfigIntersectionValues.Count > 0)
                {
                    var InterStringList = new List<string>();
                    InterList = new Dictionary<string, string>();
                  
                    // The configured null string is always the first choice and maps to an empty
                    // description. Duplicate config values make Dictionary.Add throw
                    // ArgumentException.
                    InterStringList.Add(cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString);
                    InterList.Add(cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString,string.Empty);
                    foreach (var cev in cecRepository.AllMatrixConfigEntries.ConfigIntersectionValues)
                    {
                        InterStringList.Add(cev.IntersectionValue);
                        InterList.Add(cev.IntersectionValue,cev.Description);
                    }
                    IntersectionValueList = InterStringList;
                }
            }
            else
            {
                // Fallback choices when no matrix configuration is loaded; InterList stays null,
                // so no descriptions are shown.
                IntersectionValueList = new List<string> { string.Empty, "R", "S", "N" };
            }
            
        }

        public object Clone()
        {
            // The copy constructor already copies IsReadOnlyMode; the initializer sets it again.
            // The clone gets fresh copies of the intersections, so its old state is the current
            // state of this instance.
            var clone = new CurrentSingleIntersectionViewModel(this, cecRepository, myMediator) { IsReadOnlyMode = IsReadOnlyMode };
            return clone;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Color for red coloring of checkboxes in DataGridTemplate, coded in #ARGB.
        /// </summary>
        /// <value>The color red.</value>
        public Color ColorRed 
        { 
            get
            {
                Color val = Colors.Red;
                try
                {
                    // The color comes from the configuration dictionary on every read; a missing
                    // key or an unparsable string falls back to plain red.
                    val = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00001"].Trim());
                }
                catch (Exception)
                {
                    val = Colors.Red;
                }

                return val; 
            } 
            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the Color for green coloring of checkboxes in DataGridTemplate, coded in #ARGB.
        /// </summary>
        /// <value>The color green.</value>
        public Color ColorGreen 
        {
            get
            {
                Color val = Colors.Green;
                try
                {
                    // Same lookup as ColorRed, falling back to plain green.
                    val = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00002"].Trim());
                }
                catch (Exception)
                {
                    val = Colors.Green;
                }

                return val;
            } 
            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the Color for yellow coloring of checkboxes in DataGridTemplate, coded in #ARGB.
        /// </summary>
        /// <value>The color yellow.</value>
        public Color ColorYellow
        {
            get
            {
                Color val = Colors.Yellow;
                try
                {
                    // Same lookup as ColorRed, falling back to plain yellow.
                    val = (Color)ColorConverter.ConvertFromString(DictionaryImporter.ConfigDictionary["dgrcol00003"].Trim());
                }
                catch (Exception)
                {
                    val = Colors.Yellow;
                }

                return val;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the ce state.
        /// </summary>
        /// <value>The ce state.</value>
        public CEObjectState CeState
        {
            get
            {
                if (!CurrentSingleIntersection.IsValid)
                {
                    return CEObjectState.ST_INVALID;
                }
                if (CurrentSingleIntersection.IsChanged)
                {
                    return CEObjectState.ST_CHANGED;
                }
                // Verified wins over empty only when a value is set; a verified but empty cell
                // falls through and reports ST_VERIFIED_EMPTY. Validity and change are checked
                // first, so an invalid or changed cell never shows as verified.
                if (CurrentSingleIntersection.IsVerified && CurrentSingleIntersection.IntersectionValue != string.Empty)
                {
                    return CEObjectState.ST_VERIFIED;
                }
                if (CurrentSingleIntersection.IntersectionValue == string.Empty )
                {
                    return CEObjectState.ST_VERIFIED_EMPTY;
                }
                return CEObjectState.ST_UNDEFINED;
            }

            private set
            {
            }
        }
        /// <summary>
        /// Gets or sets the index of the current row.
        /// </summary>
        /// <value>
        /// The index of the current row.
        /// </value>
        public int CurrentRowIdx { get; set; }

        /// <summary>
        /// Gets or sets the index of the current column.
        /// </summary>
        /// <value>
        /// The index of the current column.
        /// </value>
        public int CurrentColIdx { get; set; }

        /// <summary>
        /// Gets or sets the vieworder.
        /// </summary>
        /// <value>The vieworder.</value>
        public int Vieworder { get; set; }

        /// <summary>
        /// Gets or sets the old SingleIntersection.
        /// </summary>
        /// <value>The old SingleIntersection.</value>
        public ISingleIntersection OldSingleIntersection
        {
            get { return oldSingleIntersection; }
            set
            {
                oldSingleIntersection = value;
                OnPropertyChanged("OldSingleIntersection");
            }
        }

        /// <summary>
        /// Gets or sets the current SingleIntersection.
        /// </summary>
        /// <value>The current SingleIntersection.</value>
        public ISingleIntersection CurrentSingleIntersection
        {
            get { return currentSingleIntersection; }
            set
            {
                currentSingleIntersection = value;
                OnPropertyChanged("CurrentSingleIntersection");
            }
        }

        private bool isEdited;
        /// <summary>
        /// Gets or sets whether the intersection has been edited or not.
        /// </summary>
        /// <value><c>true</c> if this instance is edited; otherwise, <c>false</c>.</value>
        public bool IsEdited 
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                // Only setting true touches the model; setting false leaves IsChanged and
                // IsVerified as they are, so a saved cell keeps its ST_CHANGED state until it is
                // verified.
                if (value)
                {
                    currentSingleIntersection.IsChanged = true;
                    currentSingleIntersection.IsVerified = false;
                }
                OnPropertyChanged("IsEdited");
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public string Id
        {
            get { return CurrentSingleIntersection.Id; }
            set
            {
                if (value == CurrentSingleIntersection.Id)
                {
                    return;
                }

                CurrentSingleIntersection.Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets a value indicating whether intersection value has been changed.
        /// </summary>
        /// <value><c>true</c> if [intersection value changed]; otherwise, <c>false</c>.</value>
        public bool IntersectionValueChanged
        {
            get
            {
                // Compares against the copy taken at construction, so reverting to the original
                // value reports no change.
                if (CurrentSingleIntersection.IntersectionValue != OldSingleIntersection.IntersectionValue)
                {
                    return true;
                }
                return false;
            }
            private set { }
        }

        /// <summary>
        /// Gets the intersection value. 
        /// </summary>
        /// <value>The old intersection value.</value>
        public string OldIntersectionValue
        {
            get { return OldSingleIntersection.IntersectionValue; }
            private set {}
        }

        /// <summary>
        /// Gets or sets the intersection value.
        /// </summary>
        /// <value>The intersection value.</value>
        public string IntersectionValue
        {
            get
            {
                if (CurrentSingleIntersection.IntersectionValue != string.Empty)
                {
                    if (InterList != null)
                    {
                        // The getter refreshes IntersectionContent as a side effect. A non-empty
                        // value that is not a key of InterList makes the indexer throw
                        // KeyNotFoundException.
                        IntersectionContent = InterList[CurrentSingleIntersection.IntersectionValue];
                        OnPropertyChanged("IntersectionContent");        
                    }
                }
                return CurrentSingleIntersection.IntersectionValue;
            }
            set
            {
                if (value == CurrentSingleIntersection.IntersectionValue)
                {
                    return;
                }
                if (InterList != null)
                {
                    // The new value must be a key of InterList, otherwise the indexer throws
                    // before the intersection is changed.
                    IntersectionContent = InterList[value];    
                }

                CurrentSingleIntersection.IntersectionValue = value;
                
                // Setting IsEdited to true also marks the wrapped intersection as changed and not
                // verified.
                IsEdited = true;

                OnPropertyChanged("IntersectionValue");
                OnPropertyChanged("IntersectionValueChanged");
                OnPropertyChanged("IntersectionContent");
            }
        }

        /// <summary>
        /// Gets or sets the intersection value enumerated.
        /// </summary>
        /// <value>The intersection value enumerated.</value>
        public string IntersectionValueView
        {
            get
            {
                var val = string.Empty;
                // Only S, R and N have a display text; any other value, including the empty one,
                // shows as an empty string.
                if (CurrentSingleIntersection.IntersectionValue == "S")
                {
                    val = CurrentSingleIntersection.IntersectionValue + " - Set";
                }
                if (CurrentSingleIntersection.IntersectionValue == "R")
                {
                    val = CurrentSingleIntersection.IntersectionValue + " - Reset";
                }
                if (CurrentSingleIntersection.IntersectionValue == "N")
                {
                    val = CurrentSingleIntersection.IntersectionValue + " - Not Stored";
                }
                return val;
            }
            set
            {
                if (value == IntersectionValueView)
                {
                    return;
                }
                var val = value;
                // Only the first letter of the chosen display text is used, so "S - Set" and "S"
                // both select S; anything else clears the value.
                if (val.StartsWith("S"))
                {
                    IntersectionValue = "S";
                }
                else if (val.StartsWith("R"))
                {
                    IntersectionValue = "R";
                }
                else if (val.StartsWith("N"))
                {
                    IntersectionValue = "N";
                }
                else
                {
                    IntersectionValue = string.Empty;
                }
                // Redundant when IntersectionValue already set the flag, but it also marks an edit
                // when the value did not change.
                IsEdited = true;
            }
        }

        private string intersectionContent;
        /// <summary>
        /// Gets or sets the icontent.
        /// </summary>
        /// <value>
        /// The icontent.
        /// </value>
        public string IntersectionContent
        {
            get { return intersectionContent; }
            set
            {
                if (value == intersectionContent)
                {
                    return;
                }
                intersectionContent = value;
                OnPropertyChanged("IntersectionContent");
            }
        }

        /// <summary>
        /// Gets a value indicating whether description has been changed.
        /// </summary>
        /// <value><c>true</c> if description changed; otherwise, <c>false</c>.</value>
        public bool DescriptionChanged
        {
            get
            {
                // Compares against the copy taken at construction; the empty setter ignores
                // assigned values.
                if (CurrentSingleIntersection.Description != OldSingleIntersection.Description)
                {
                    return true;
                }
                return false;
            }
            set { }
        }

        /// <summary>
        /// Gets the description. 
        /// </summary>
        /// <value>The old description.</value>
        public string OldDescription
        {
            get { return OldSingleIntersection.Description; }
            private set { }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return CurrentSingleIntersection.Description;
            }
            set
            {
                if (value == CurrentSingleIntersection.Description)
                {
                    return;
                }
                CurrentSingleIntersection.Description = value;
                IsEdited = true;
                OnPropertyChanged("Description");
                OnPropertyChanged("DescriptionChanged");
            }
        }


        /// <summary>
        /// Gets the cause ref name.
        /// </summary>
        /// <value>The cause ref name.</value>
        public string CauseNameRef
        {
            get { return currentSingleIntersection.CauseNameRef; }
        }
        /// <summary>
        /// Gets the effect ref name.
        /// </summary>
        /// <value>The effect ref name.</value>
        public string EffectNameRef
        {
            get { return currentSingleIntersection.EffectNameRef; }
        }


        #endregion

        #region commands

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

            // Verification is offered only for a cell that is marked changed but no longer being
            // edited, that is after a save has cleared IsEdited while IsChanged stayed true.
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
           
            // Start and end messages bracket the request so colleagues can treat the verification
            // as one command.
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart);
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionDoVerify, this);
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
            if(IsReadOnlyMode)
            {
                return false;
            }

            if(IsEdited)
            {
                // CanSave is called by WPF on each command requery, so while IsEdited is true this
                // event fires repeatedly, each time with a fresh empty SingleIntersection rather
                // than the edited one.
                var handler = IntersectionChanged;
                if (handler != null)
                {
                    handler(this, new IntersectionEditedEventArgs(new SingleIntersection()));
                }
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
            // The edit flag is cleared before saving and is not restored on a checksum mismatch,
            // so a failed save still leaves Save and Cancel disabled.
            IsEdited = false;
            try
            {
                cecRepository.SaveIntersection(CurrentSingleIntersection as SingleIntersection);
            }
            catch (WrongCrcException ex)
            {
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, ex);
            }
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
            if(IsReadOnlyMode)
            {
                return false;
            }

            return IsEdited;
        }

        private void Cancel(object o)
        {
            // Cancel does not check read-only mode itself and relies on CanCancel to keep it
            // disabled.
            myMediator.NotifyColleagues(ViewModelMessages.CommandStart);
            // This view model does not restore the old intersection itself; colleagues receive it
            // with the cancel message.
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionCanceled, this);
            myMediator.NotifyColleagues(ViewModelMessages.CommandEnd);
        }


        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message indicating what is wrong with this intersection.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return ((IDataErrorInfo)currentSingleIntersection).Error; }
        }

        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified property name.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Each validation lookup asks WPF to requery all commands, so CanVerify, CanSave
                // and CanCancel are re-evaluated after every validated binding.
                string error = ((IDataErrorInfo)currentSingleIntersection)[propertyName];
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        #endregion
    }
}
