namespace jalvolio.Cec.ViewModel
{
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.Helper;
    using System;
    using System.ComponentModel;
    using System.Windows.Media;

    /// <summary>
    /// ViewModel of a CEObject.
    /// </summary>
    public abstract class CEObjectViewModel : ViewModelBase, IDataErrorInfo, ICEObjectViewModel, ICloneable
    {
        #region fields

        /// <summary>
        /// The CeRepository.
        /// </summary>
        private IRepository cecRepository;

        /// <summary>
        /// Indicates whether the object was edited.
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// Indicates whether the object is new.
        /// </summary>
        private bool isNew;

        /// <summary>
        /// The old CEObject.
        /// </summary>
        private ICEObject oldCEObject;

        /// <summary>
        /// The current CEObject.
        /// </summary>
        private ICEObject currentCEObject;

        /// <summary>
        /// Actual State.
        /// </summary>
        private bool cevalue;

        /// <summary>
        /// Indicates whether the object should be synchronised with actual matrix.
        /// </summary>
        private bool isFunctionSyncAvailible;

        /// <summary>
        /// Indicates whether the object should be synchronised with actual matrix.
        /// </summary>
        private bool isTimeFunctionSyncAvailible;

        /// <summary>
        /// Variable of liste of the Ce-Object.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<IVariableViewModel> varVmList;

        #endregion

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>The copy.</returns>
        public abstract object Clone();

        #region constructors

        /// <summary>
        /// Gets or sets the CeRepository.
        /// </summary>
        public IRepository CecRepository
        {
            get { return this.cecRepository; }
            set
            {
                this.cecRepository = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the CEObjectViewModel class.
        /// </summary>
        protected CEObjectViewModel()
        {
            this.varVmList = new System.Collections.ObjectModel.ObservableCollection<IVariableViewModel>();
        }

        #endregion

        #region properties

        /// <summary>
        /// The Color of red.
        /// </summary>
        public Color ColorRed
        {
            get
            {
                Color color = Colors.Red;
                try
                {
                    // A missing key, an unparsable value or an empty dictionary entry all land in
                    // the catch below, so the getter falls back to the built-in red and never
                    // throws to the binding.
                    color = (Color)ColorConverter.ConvertFromString(Configuration.DictionaryImporter.ConfigDictionary["dgrcol00001"].Trim());
                }
                catch (Exception)
                {
                    color = Colors.Red;
                }

                return color;
            }

            // The empty setter exists only so bindings that expect a writable property do not
            // fail; assigned values are discarded.
            private set
            {
            }
        }

        /// <summary>
        /// The Color of green.
        /// </summary>
        public Color ColorGreen
        {
            get
            {
                Color color = Colors.Green;
                try
                {
                    // Same fallback rule as ColorRed: any failure reading or parsing the
                    // configured value yields the built-in green.
                    color = (Color)ColorConverter.ConvertFromString(Configuration.DictionaryImporter.ConfigDictionary["dgrcol00002"].Trim());
                }
                catch (Exception)
                {
                    color = Colors.Green;
                }

                return color;
            }

            private set
            {
            }
        }

        /// <summary>
        /// The Color of yellow.
        /// </summary>
        public Color ColorYellow
        {
            get
            {
                Color color = Colors.Yellow;
                try
                {
                    // Same fallback rule as ColorRed: any failure reading or parsing the
                    // configured value yields the built-in yellow.
                    color = (Color)ColorConverter.ConvertFromString(Configuration.DictionaryImporter.ConfigDictionary["dgrcol00003"].Trim());
                }
                catch (Exception)
                {
                    color = Colors.Yellow;
                }

                return color;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the IsChanged.
        /// </summary>
        public bool IsChanged
        {

            get
            {
                // Reads through to the current object, so CurrentCEObject must be set before any
                // binding evaluates this property.
                return this.CurrentCEObject.IsChanged;
            }

            set
            {
                this.CurrentCEObject.IsChanged = value;
                this.OnPropertyChanged("IsChanged");
            }
        }

        /// <summary>
        /// Gets or sets the IsVerified.
        /// </summary>
        public bool IsVerified
        {

            get
            {
                return this.CurrentCEObject.IsVerified;
            }

            set
            {
                this.CurrentCEObject.IsVerified = value;
                this.OnPropertyChanged("IsVerified");
            }
        }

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
                // Only a transition to edited touches the markers; setting false leaves IsChanged
                // and IsVerified as they are, so an edit cannot be undone into a verified state
                // here.
                if (value)
                {
                    this.IsChanged = true;
                    this.IsVerified = false;
                }

                // CeState is raised because its value depends on the edit flag; keep this
                // notification if the flag's meaning changes.
                this.OnPropertyChanged("CeState");
                this.OnPropertyChanged("IsEdited");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the object is new.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.isNew;
            }

            set
            {
                this.isNew = value;
                this.OnPropertyChanged("IsNew");
            }
        }

        /// <summary>
        /// Gets or sets the old CEObject.
        /// </summary>
        public ICEObject OldCEObject
        {
            get
            {
                return this.oldCEObject;
            }

            set
            {
                // A null assignment is ignored rather than clearing the reference, so the Old*
                // getters below never see a null they did not already have.
                if (value == null)
                {
                    return;
                }

                this.oldCEObject = value;
                this.OnPropertyChanged("OldCEObject");
            }
        }

        /// <summary>
        /// Gets or sets the CurrentCEObject.
        /// </summary>
        public ICEObject CurrentCEObject
        {
            get
            {
                return this.currentCEObject;
            }

            set
            {
                // Null is ignored for the same reason as OldCEObject: the many pass-through
                // properties dereference this object without checks.
                if (value == null)
                {
                    return;
                }

                this.currentCEObject = value;
                this.OnPropertyChanged("CurrentCEObject");
            }
        }

        /// <summary>
        /// Gets or sets the actual State of the object.
        /// </summary>
        public bool CeValue
        {
            get { return this.cevalue; }
            set
            {
                this.cevalue = value;
                this.OnPropertyChanged("CeValue");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Function should be synchronised with the actual matrix.
        /// </summary>
        public bool IsFunctionSyncAvailible
        {
            get { return this.isFunctionSyncAvailible; }
            set
            {
                this.isFunctionSyncAvailible = value;
                this.OnPropertyChanged("IsFunctionSyncAvailible");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Function should be synchronised with the actual matrix.
        /// </summary>
        public bool IsTimeFunctionSyncAvailible
        {
            get { return this.isTimeFunctionSyncAvailible; }
            set
            {
                this.isTimeFunctionSyncAvailible = value;
                this.OnPropertyChanged("IsTimeFunctionSyncAvailible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether XOoM has changed.
        /// </summary>
        public bool XooMChanged
        {
            get
            {
                // An empty old value means there was nothing to compare against, so a newly filled
                // XooM is not reported as a change.
                if (this.OldCEObject.XooM == string.Empty)
                {
                    return false;
                }

                if (this.OldCEObject.XooM != this.CurrentCEObject.XooM)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets old XOoM.
        /// </summary>
        public string OldXooM
        {
            get
            {
                return this.OldCEObject.XooM;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets the count of assigned values in RowIntersectionList.
        /// </summary>
        public int CountValues
        {
            get
            {
                // Vieworder is used as the column index into every row's intersection list, so
                // each row must hold at least Vieworder + 1 entries or the indexer throws.
                int viewOrderIndex = this.Vieworder;
                int counter = 0;
                foreach (RowIntersection row in this.CecRepository.GetIntersections())
                {
                    // Only the values "N" and "S" count as assigned; for example three rows
                    // holding "N", "S" and "" give a count of 2.
                    if (row.CurrentIntersectionList[viewOrderIndex].IntersectionValue == "N" ||
                        row.CurrentIntersectionList[viewOrderIndex].IntersectionValue == "S")
                    {
                        counter++;
                    }
                }

                // Reading this property also writes the count back onto the model, so a binding
                // refresh keeps the stored count current.
                this.CurrentCEObject.CountValues = counter;
                return counter;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the XOoM of the current CEObject.
        /// </summary>
        public string XooM
        {
            get
            {
                return this.CurrentCEObject.XooM;
            }

            set
            {
                if (value == this.CurrentCEObject.XooM)
                {
                    return;
                }

                this.CurrentCEObject.XooM = value;
                this.IsEdited = true;
                this.OnPropertyChanged("XooM");
                this.OnPropertyChanged("XooMChanged");
            }
        }

        /// <summary>
        /// Gets or sets the Vieworder of the current CEObject.
        /// </summary>
        public int Vieworder
        {
            get
            {
                return this.currentCEObject.Vieworder;
            }

            set
            {
                if (value == this.currentCEObject.Vieworder)
                {
                    return;
                }

                this.currentCEObject.Vieworder = value;
                this.OnPropertyChanged("Vieworder");
            }
        }

        /// <summary>
        /// Gets or sets the Id of the current CEObject.
        /// </summary>
        public string Id
        {
            get
            {
                return this.currentCEObject.Id;
            }

            set
            {
                if (value == this.currentCEObject.Id)
                {
                    return;
                }

                this.currentCEObject.Id = value;
                this.OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the name of the current CEObject.
        /// </summary>
        public string Name
        {
            get
            {
                return this.currentCEObject.Name;
            }

            set
            {
                if (value == this.currentCEObject.Name)
                {
                    return;
                }

                // The flag is reset first and then set again by either lookup, so a name that now
                // clashes with neither a cause nor an effect clears a previous duplicate mark.
                this.currentCEObject.IsDuplicated = false;
                try
                {
                    // Names are compared case-sensitively across causes and effects alike; a match
                    // with this object's own Id is not a duplicate.
                    CEObject causeWithSameName = this.cecRepository.GetCauses().Find(x => x.Name.Equals(value)) as CEObject;
                    if (causeWithSameName != null && this.Id != causeWithSameName.Id)
                    {
                        this.currentCEObject.IsDuplicated = true;
                    }

                    CEObject effectWithSameName = this.cecRepository.GetEffects().Find(x => x.Name.Equals(value)) as CEObject;
                    if (effectWithSameName != null && this.Id != effectWithSameName.Id)
                    {
                        this.currentCEObject.IsDuplicated = true;
                    }

                    // The name is stored even when it is marked duplicated; the flag is what keeps
                    // the value from being accepted elsewhere.
                    this.CurrentCEObject.Name = value;
                    this.IsEdited = true;
                    this.OnPropertyChanged("Name");
                    this.OnPropertyChanged("NameChanged");
                }
                catch (WrongCrcException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether object name has changed.
        /// </summary>
        public bool NameChanged
        {
            get
            {
                // New objects have no meaningful old name, and read-only views must not show
                // change markers, so both report no change.
                if (this.IsNew || this.IsReadOnlyMode)
                {
                    return false;
                }

                if (this.CurrentCEObject.Name != this.OldCEObject.Name)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old object name.
        /// </summary>
        public string OldName
        {
            get
            {
                return this.OldCEObject.Name;
            }

            set
            {
                this.OldCEObject.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the Description of the current CEObject.
        /// </summary>
        public string Description
        {
            get
            {
                return this.CurrentCEObject.Description;
            }

            set
            {
                if (value == this.CurrentCEObject.Description)
                {
                    return;
                }

                this.CurrentCEObject.Description = value;
                this.IsEdited = true;
                // IsEdited already clears IsVerified; this repeat keeps Description unverified
                // even if that rule in IsEdited is changed.
                this.IsVerified = false;
                this.OnPropertyChanged("Description");
                this.OnPropertyChanged("DescriptionChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the description has changed.
        /// </summary>
        public bool DescriptionChanged
        {
            get
            {
                if (this.IsNew)
                {
                    return false;
                }

                if (this.CurrentCEObject.Description != this.OldCEObject.Description)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old object Description.
        /// </summary>
        public string OldDescription
        {
            get
            {
                return this.OldCEObject.Description;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the Function of the current CEObject.
        /// </summary>
        public string Function
        {
            get
            {
                // An empty function has no config entry to look up, so sync is switched off
                // without searching.
                if (this.CurrentCEObject.Function == string.Empty)
                {
                    this.IsFunctionSyncAvailible = false;
                    this.OnPropertyChanged("IsFunctionSyncAvailible");
                    return this.CurrentCEObject.Function;
                }

                // The current function must exist in ConfigFunctions; if no entry matches, the
                // cast result is null and this line throws.
                if ((this.cecRepository.AllMatrixConfigEntries.ConfigFunctions.Find(v => v.FunctionValue.Equals(this.CurrentCEObject.Function)) as Configuration.ConfigEntryFunction).IsSynchronize)
                {
                    this.IsFunctionSyncAvailible = true;
                }
                else
                {
                    this.IsFunctionSyncAvailible = false;
                }

                this.OnPropertyChanged("IsFunctionSyncAvailible");
                return this.CurrentCEObject.Function;
            }

            set
            {
                if (value == this.CurrentCEObject.Function)
                {
                    return;
                }

                // The configured null placeholder chosen in the UI is stored as an empty string,
                // so the model never holds the placeholder itself.
                if (value == this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString)
                {
                    value = string.Empty;
                    this.IsFunctionSyncAvailible = false;
                }
                else if ((this.cecRepository.AllMatrixConfigEntries.ConfigFunctions.Find(v => v.FunctionValue.Equals(value)) as Configuration.ConfigEntryFunction).IsSynchronize)
                {
                    this.IsFunctionSyncAvailible = true;
                }
                else
                {
                    this.IsFunctionSyncAvailible = false;
                }

                this.CurrentCEObject.Function = value;
                this.IsEdited = true;
                this.OnPropertyChanged("Function");
                this.OnPropertyChanged("IsFunctionSyncAvailible");
                // SynchroFunctionTime is raised because its visibility or meaning depends on
                // whether the new function allows sync.
                this.OnPropertyChanged("SynchroFunctionTime");
                this.OnPropertyChanged("FunctionChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether Function has changed.
        /// </summary>
        public bool FunctionChanged
        {
            get
            {
                // Normalises a placeholder that reached the model by another path to empty before
                // comparing, so both forms count as the same old value.
                if (this.CurrentCEObject.Function == this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString)
                {
                    this.CurrentCEObject.Function = string.Empty;
                }

                if (this.CurrentCEObject.Function != this.OldCEObject.Function)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old object Function.
        /// </summary>
        public string OldFunction
        {
            get
            {
                // Maps an empty old function back to the null placeholder so the display shows the
                // same text the selection list offers.
                if (this.OldCEObject.Function != string.Empty)
                {
                    return this.OldCEObject.Function;
                }
                else
                {
                    return this.CecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString;
                }
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the SynchroFunctionTime of the current CEObject.
        /// </summary>
        public string SynchroFunctionTime
        {
            get
            {
                return this.CurrentCEObject.SynchroFunctionTime;
            }

            set
            {
                if (value == this.CurrentCEObject.SynchroFunctionTime)
                {
                    return;
                }

                this.CurrentCEObject.SynchroFunctionTime = value;
                this.IsEdited = true;
                this.OnPropertyChanged("SynchroFunctionTime");
                this.OnPropertyChanged("SynchroFunctionTimeChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether synchro time flow has changed.
        /// </summary>
        public bool SynchroFunctionTimeChanged
        {
            get
            {
                if (this.CurrentCEObject.SynchroFunctionTime != this.OldCEObject.SynchroFunctionTime)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old Synchro Time Flow.
        /// </summary>
        public string OldSynchroFunctionTime
        {
            get
            {
                return this.OldCEObject.SynchroFunctionTime;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the TimeFunction of the current CEObject.
        /// </summary>
        public string TimeFunction
        {
            get
            {
                if (this.CurrentCEObject.TimeFunction == string.Empty)
                {
                    this.IsTimeFunctionSyncAvailible = false;
                    this.OnPropertyChanged("IsTimeFunctionSyncAvailible");
                    return this.CurrentCEObject.TimeFunction;
                }

                // The current time function must exist in ConfigTimeFunctions; an unknown value
                // yields null from the cast and throws here.
                if ((this.cecRepository.AllMatrixConfigEntries.ConfigTimeFunctions.Find(v => v.TimeFunctionValue.Equals(this.CurrentCEObject.TimeFunction)) as Configuration.ConfigEntryTimeFunction).IsSynchronize)
                {
                    this.IsTimeFunctionSyncAvailible = true;
                }
                else
                {
                    this.IsTimeFunctionSyncAvailible = false;
                }

                this.OnPropertyChanged("IsTimeFunctionSyncAvailible");
                return this.CurrentCEObject.TimeFunction;
            }

            set
            {
                if (value == this.CurrentCEObject.TimeFunction)
                {
                    return;
                }

                // As with Function, the null placeholder becomes an empty string and turns sync
                // off.
                if (value == this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString)
                {
                    value = string.Empty;
                    this.IsTimeFunctionSyncAvailible = false;
                }
                else if ((this.cecRepository.AllMatrixConfigEntries.ConfigTimeFunctions.Find(v => v.TimeFunctionValue.Equals(value)) as Configuration.ConfigEntryTimeFunction).IsSynchronize)
                {
                    this.IsTimeFunctionSyncAvailible = true;
                }
                else
                {
                    this.IsTimeFunctionSyncAvailible = false;
                }

                this.IsEdited = true;
                this.CurrentCEObject.TimeFunction = value;
                this.OnPropertyChanged("IsTimeFunctionSyncAvailible");
                this.OnPropertyChanged("Timing");
                this.OnPropertyChanged("TimeFunction");
                this.OnPropertyChanged("SynchroTimeFunctionTime");
                this.OnPropertyChanged("TimeFunctionChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether TimeFunction has changed.
        /// </summary>
        public bool TimeFunctionChanged
        {
            get
            {
                // An empty old time function means nothing to compare with, so filling it in is
                // not flagged as a change.
                if (this.OldCEObject.TimeFunction == string.Empty)
                {
                    return false;
                }

                if (this.CurrentCEObject.TimeFunction != this.OldCEObject.TimeFunction)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old object Time Function.
        /// </summary>
        public string OldTimeFunction
        {
            get
            {
                return this.OldCEObject.TimeFunction;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the SynchroTimeFunctionTime of the current CEObject.
        /// </summary>
        public string SynchroTimeFunctionTime
        {
            get
            {
                return this.CurrentCEObject.SynchroTimeFunctionTime;
            }

            set
            {
                if (value == this.CurrentCEObject.SynchroTimeFunctionTime)
                {
                    return;
                }

                this.CurrentCEObject.SynchroTimeFunctionTime = value;
                this.IsEdited = true;
                this.OnPropertyChanged("SynchroTimeFunctionTime");
                this.OnPropertyChanged("SynchroTimeFunctionTimeChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether synchro timeFunction time has changed.
        /// </summary>
        public bool SynchroTimeFunctionTimeChanged
        {
            get
            {
                if (this.CurrentCEObject.SynchroTimeFunctionTime != this.OldCEObject.SynchroTimeFunctionTime)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets old Synchro Time Flow.
        /// </summary>
        public string OldSynchroTimeFunctionTime
        {
            get
            {
                return this.OldCEObject.SynchroTimeFunctionTime;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the Timing of the current CEObject.
        /// </summary>
        public string Timing
        {
            get
            {
                return this.CurrentCEObject.Timing;
            }

            set
            {
                if (value == this.CurrentCEObject.Timing)
                {
                    return;
                }

                this.CurrentCEObject.Timing = value;
                this.IsEdited = true;
                this.OnPropertyChanged("Timing");
                this.OnPropertyChanged("TimingChanged");
            }
        }

        /// <summary>
        /// Gets a value indicating whether object Timing has changed.
        /// </summary>
        public bool TimingChanged
        {
            get
            {
                // An empty old timing is not reported as changed, matching the rule used for XooM
                // and TimeFunction.
                if (this.OldCEObject.Timing == string.Empty)
                {
                    return false;
                }

                if (this.CurrentCEObject.Timing != this.OldCEObject.Timing)
                {
                    return true;
                }

                return false;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets old Timing.
        /// </summary>
        public string OldTiming
        {
            get
            {
                return this.OldCEObject.Timing;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets the Timing of the current CEObject.
        /// </summary>
        public string TimingView
        {
            get
            {
                // With no time function the view shows the timing alone; otherwise both joined,
                // e.g. "TF1" and "5s" give "TF1/5s".
                if (this.CurrentCEObject.TimeFunction.Trim() == string.Empty)
                {
                    return this.CurrentCEObject.Timing;
                }

                return this.CurrentCEObject.TimeFunction + "/" + this.CurrentCEObject.Timing;
            }

            private set
            {
            }
        }

        /// <summary>
        /// Gets or sets the VarVmList.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IVariableViewModel> VarVmList
        {
            get
            {
                return this.varVmList;
            }

            set
            {
                if (value == this.varVmList)
                {
                    return;
                }

                // No change notification is raised, so a binding to VarVmList only sees the new
                // collection when it re-reads the property.
                this.varVmList = value;
            }
        }
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                // The current object must implement IDataErrorInfo; otherwise the cast gives null
                // and this throws.
                return (this.currentCEObject as IDataErrorInfo).Error;
            }
        }

        /// <summary>
        /// Returns the error message for the property with the given name.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Validation is delegated to the model; the requery below makes Accept and similar
                // commands re-check after every validated edit.
                string TheError = (this.currentCEObject as IDataErrorInfo)[propertyName];

                // Determine whether the command associated
                // with this view model is still valid..
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();

                return TheError;
            }
        }
        #endregion
    }
}
