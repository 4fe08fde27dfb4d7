/*
 * Wraps one Variable for editing in a WPF form. The constructor copies the incoming variable into
 * CurrentVariable, the working copy, and OldVariable, the baseline, then builds the combo-box
 * lists from the repository configuration and the IEC variable list. Each editable setter writes
 * to CurrentVariable, sets IsEdited and raises change notifications for itself and for dependent
 * properties, while the matching ...Changed properties compare CurrentVariable with OldVariable.
 * Setting VariableName pulls Datatype and PID from a matching IEC variable, and setting Datatype
 * clears the action condition, limit and hysteresis depending on whether the type is boolean.
 * Validation is passed to CurrentVariable through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using IecVariable = jalvolio.Cec.DataModel.IecVariable;

namespace jalvolio.Cec.ViewModel
{
    public class VariableViewModel : ViewModelBase, IDataErrorInfo, ICloneable, IVariableViewModel
    {
        /// <summary>
        /// Both start false and only become true when BypassActCond or ForceActCond is read;
        /// nothing resets them. While either is true, switching Datatype to a boolean type keeps
        /// the current action condition instead of clearing it.
        /// </summary>
        private bool isBypass;
        private bool isForce;
        /// <summary>
        /// The parameterless constructor passes null here; the constructor and the first branch of
        /// GenerateLists check for null before reading the configuration.
        /// </summary>
        private IRepository cecRepository;
        private bool isReadOnlyMode;

        /// <summary>
        /// The constructor sets this to false, and nothing else in this class changes it.
        /// </summary>
        public bool IsAddedVariable { get; set; }

        /// <summary>
        /// Unlike most setters here, this one raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool IsReadOnlyMode
        {
            get { return isReadOnlyMode; }
            set
            {
                isReadOnlyMode = value;
                this.OnPropertyChanged("IsReadOnlyMode");
            }
        }
        /// <summary>
        /// CurrentVariable is read and written by all editable properties. OldVariable keeps the
        /// state from construction, or the empty state after Enabled is set to false, and is the
        /// baseline for the Old... and ...Changed properties.
        /// </summary>
        public IVariable CurrentVariable { get; set; }        
        public IVariable OldVariable { get; set; }


        /// <summary>
        /// These are default display strings; the constructor replaces all three with configuration
        /// constants when a repository with configuration entries is given. nullstring marks an
        /// unset variable name or data type.
        /// </summary>
        private string bypassactcondstring = "Bypass";
        private string forceactcondstring = "Force";
        private string nullstring = "[null]";

        public VariableViewModel(
            Variable variable, List<IIecVariable> iecvars, IRepository repos)
        {
            // A null variable throws, a null iecvars becomes an empty list, and a null repos keeps
            // the default strings and lists.
            if (variable == null)
            {
                throw new ArgumentNullException("variable");
            }

            cecRepository = repos;

            if (cecRepository != null && cecRepository.AllMatrixConfigEntries != null)
            {
                nullstring = cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString;
                bypassactcondstring = cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeBypassedString;
                forceactcondstring = cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeForcedString;
            }

            //to indetify which actcondition
            isBypass = false;
            isForce = false;

            // Both are created with new Variable(variable), so CurrentVariable and OldVariable are
            // separate objects from each other and from the argument.
            this.CurrentVariable = new Variable(variable);
            this.OldVariable = new Variable(variable);

            //Erweiterte Saveregelung: IsEdited ist false nach Instanziierung
            this.IsEdited = false;
            this.Enabled = variable.Enabled;

            //IEC Variable 
            this.IecVariables = new List<IIecVariable>(iecvars ?? new List<IIecVariable>());

            this.IsAddedVariable = false;

            // GenerateLists enumerates IecVariables, so it must run after the assignment above.
            this.GenerateLists();

            // When both name and data type are set, the fields stay editable unless a matching IEC
            // variable supplies them. For example, a name that matches an IEC variable with a
            // non-empty DataType and an empty PId takes that DataType and locks it, while PID
            // stays editable. If either field is empty, both are set to nullstring.
            if (CurrentVariable.VariableName != string.Empty && CurrentVariable.Datatype != string.Empty)
            {
                this.IsDatatypeReadOnly = false;
                this.IsPIDReadOnly = false;

                // The match on CecName uses exact, case-sensitive Equals. A match that is not an
                // IecVariable becomes null after the cast and is treated as no match.
                var iecvar = IecVariables.Find(v => v.CecName.Equals(CurrentVariable.VariableName)) as IecVariable;
                
                if (iecvar != null)
                {
                    if (iecvar.DataType != string.Empty)
                    {
                        CurrentVariable.Datatype = iecvar.DataType;
                        this.IsDatatypeReadOnly = true;
                    }

                    if (iecvar.PId != string.Empty)
                    {
                        CurrentVariable.PID = iecvar.PId;
                        this.IsPIDReadOnly = true;
                    }
                }
            }
            else
            {
                // In this branch the data type is locked and the PID is left editable, even if
                // only one of name and data type was empty.
                this.IsDatatypeReadOnly = true;
                this.IsPIDReadOnly = false;

                CurrentVariable.Datatype = nullstring;
                CurrentVariable.VariableName = nullstring;
            }
        }

        /// <summary>
        /// This gives an empty Variable, no IEC variables and no repository, so the default strings
        /// and the fixed action-condition lists apply.
        /// </summary>
        public VariableViewModel() : this(new Variable(), null, null)
        { }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="variablevm"></param>
        public VariableViewModel(VariableViewModel variablevm, List<IIecVariable> iecvars, IRepository repos)
            : this(variablevm.CurrentVariable as Variable, iecvars, repos)
        { }

        /// <summary>
        /// The clone starts from the parameterless constructor, so it has no repository, no IEC
        /// variables and the fixed lists. Only the two Variable copies and three flags carry over.
        /// Initializers run in order, so Enabled is compared with the already copied
        /// CurrentVariable; if it differs, the setter can change IsEdited after it was assigned.
        /// </summary>
        public object Clone()
        {
            return new VariableViewModel()
            { 
                CurrentVariable = new Variable(this.CurrentVariable as Variable),
                OldVariable = new Variable(this.OldVariable as Variable),
                IsEdited = this.IsEdited,
                Enabled = this.Enabled,
                IsReadOnlyMode = this.IsReadOnlyMode
            };
        }

        /// <summary>
        /// generiert die ComboBox-Listen und legt diese fest
        /// </summary>
        private void GenerateLists()
        { 
            //generiert die ComboBoxListen
            if (this.cecRepository != null && this.cecRepository.AllMatrixConfigEntries != null)
            {
                // Both lists are only rebuilt when at least one action condition is configured.
                // With a configuration that has none, RealActCondList and BoolActCondList stay
                // null.
                if (cecRepository.AllMatrixConfigEntries.ConfigActConds.Count > 0)
                {
                    var boolConds = new List<string>();
                    var anaConds = new List<string>();

                    // Each list begins with an empty entry, so the combo box can also show no
                    // action condition.
                    anaConds.Add(string.Empty);
                    boolConds.Add(string.Empty);

                    foreach (IConfigEntryActCond actcond in cecRepository.AllMatrixConfigEntries.ConfigActConds)
                    {
                        // Entries are sorted by exact, case-sensitive Group: "bool" goes to
                        // BoolActCondList and "ana" to RealActCondList, and any other group goes
                        // to neither.
                        if (actcond.Group == "bool")
                        {
                            boolConds.Add(actcond.ActCondValue);
                        }

                        if (actcond.Group == "ana")
                        {
                            anaConds.Add(actcond.ActCondValue);
                        }
                    }
                    this.RealActCondList = anaConds;
                    this.BoolActCondList = boolConds;
                }
            }
            else
            {
                // These fixed lists are used only when there is no repository or no configuration.
                RealActCondList = new List<string> {
                    string.Empty, 
                    "High Level",
                    "Low Level"};

                BoolActCondList = new List<string> {
                    string.Empty,
                    "ETT",
                    "DTT"};
            }

            //Variablenname List und Effektvariablenname List
            var variablenames = new List<string>();

            // An IEC variable enters VariableNameList when it is not a CE object, is valid, is not
            // in conflict and its scope is not configured as internal. A scope with no matching
            // ScopeValue counts as not internal. The typed foreach casts each element to
            // IecVariable, so an element of another IIecVariable type throws InvalidCastException.
            foreach (IecVariable var in IecVariables)
            {
                bool isInternal = false;                

                var configScopeEntry = cecRepository.AllMatrixConfigEntries.ConfigScopes.Find(
                    delegate(IConfigEntryScope x)
                    {
                        return x.ScopeValue.Equals(var.Scope);
                    }) as ConfigEntryScope;

                if (configScopeEntry != null)
                {
                    isInternal = configScopeEntry.IsInternal;
                }

                if (!var.IsCeObject && var.IsValid && !var.IsConflict && !isInternal)
                {
                    variablenames.Add(var.CecName);
                }
            }

            this.VariableNameList = variablenames;

            var effvariablenames = new List<string>();

            // The same filter as above is applied, and the name is kept only if the data type is
            // boolean or equals nullstring. For example, a valid boolean variable appears in both
            // lists, while a valid non-boolean one appears only in VariableNameList.
            foreach (IecVariable var in IecVariables)
            {
                bool isInternal = false;

                var configScopeEntry = cecRepository.AllMatrixConfigEntries.ConfigScopes.Find(
                    delegate(IConfigEntryScope x)
                    {
                        return x.ScopeValue.Equals(var.Scope);
                    }) as ConfigEntryScope;

                if (configScopeEntry != null)
                {
                    isInternal = configScopeEntry.IsInternal;
                }

                if (!var.IsCeObject && var.IsValid && !var.IsConflict && !isInternal)
                {
                    if (var.IsBooleanDataType || var.DataType == nullstring)
                    {
                        effvariablenames.Add(var.CecName);
                    }

                }
            }

            this.EffectVariableNameList = effvariablenames;
        }

        #region VariableProperties

        /// <summary>
        /// List of IEC variables
        /// </summary>
        public List<IIecVariable> IecVariables { get; set; }

        /// <summary>
        /// List of Variablename Value
        /// </summary>
        public List<string> VariableNameList { get; set; }

        /// <summary>
        /// List of Effectvariablename Value
        /// </summary>
        public List<string> EffectVariableNameList { get; set; }

        /// <summary>
        /// List of Bool Actioncondition Value
        /// </summary>
        public List<string> BoolActCondList { get; set; }

        /// <summary>
        /// List of Real Actioncondition Value
        /// </summary>
        public List<string> RealActCondList { get; set; }

        #endregion

        /// <summary>
        /// This raises notifications for each value property and its ...Changed flag. Enabled calls
        /// it after replacing both variables, so bound controls show the emptied fields.
        /// </summary>
        private void NotifyAll()
        { 
            OnPropertyChanged("VariableName");
            OnPropertyChanged("Datatype");
            OnPropertyChanged("ActCondition");
            OnPropertyChanged("Limit");
            OnPropertyChanged("Hysterese");
            OnPropertyChanged("PID");

            this.OnPropertyChanged("VariableNameChanged");
            this.OnPropertyChanged("DatatypeChanged");
            this.OnPropertyChanged("ActConditionChanged");
            this.OnPropertyChanged("LimitChanged");
            this.OnPropertyChanged("HystereseChanged");
            this.OnPropertyChanged("PIDChanged");
        }

        #region Other
        /// <summary>
        /// enabled/disabled gesamte Cause/Effect
        /// </summary>
        public bool Enabled
        {
            get { return this.CurrentVariable.Enabled; }
            set
            {
                if (value == this.CurrentVariable.Enabled)
                {
                    return;
                }

                // Disabling throws away every field value except Id in both CurrentVariable and
                // OldVariable. Enabling again only sets the flag and does not bring the old values
                // back.
                if (!value)
                {
                    var id = this.CurrentVariable.Id;
                    this.CurrentVariable = new Variable();
                    this.CurrentVariable.Id = id;
                    this.OldVariable = new Variable();
                    this.OldVariable.Id = id;
                    this.NotifyAll();
                }

                this.CurrentVariable.Enabled = value;
                this.IsEdited = true;
                this.OnPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Erweiterte Saveregelung
        /// </summary>
        public bool IsEdited { get; set; }

        /// <summary>
        /// Liefert <code>true</code> wenn alle Eigenschaften den Validierungstest
        /// bestehen.
        /// </summary>
        public bool IsValid
        {
            // This is computed entirely by CurrentVariable, and the private setter ignores
            // assignments.
            get { return this.CurrentVariable.IsValid; }
            private set { }
        }
        private bool isDatatypeReadOnly;
        /// <summary>
        /// This setter raises no notification; the VariableName setter raises "IsDatatypeReadOnly"
        /// itself after changing it.
        /// </summary>
        public bool IsDatatypeReadOnly
        {
            get { return this.isDatatypeReadOnly; }
            set
            {
                this.isDatatypeReadOnly = value;
            }
        }

        private bool isPIDReadOnly;
        public bool IsPIDReadOnly
        {
            get { return this.isPIDReadOnly; }
            set
            {
                this.isPIDReadOnly = value;
            }
        }

        private bool isBoolDatatype;
        public bool IsBoolDatatype
        {
            get { return this.isBoolDatatype; }
            set
            {
                this.isBoolDatatype = value;
            }
        }

        /// <summary>
        /// This looks up the current action condition in the configuration. A "bool" entry shows
        /// its ShortValue; an "ana" entry shows ShortValue, a slash and the Limit. For example,
        /// ShortValue "H" with Limit "10" gives "H/10". A matching entry of another group shows an
        /// empty string, and no match shows the raw ActCondition.
        /// </summary>
        public string ActConditionView
        {
            get 
            {
                var actcond = cecRepository.AllMatrixConfigEntries.ConfigActConds.Find(
                    delegate(IConfigEntryActCond c)
                    {
                        return c.ActCondValue.Equals(this.CurrentVariable.ActCondition);
                    }) as ConfigEntryActCond;

                if (actcond != null)
                {
                    if (actcond.Group == "bool")
                    {
                        return actcond.ShortValue;
                    }

                    if (actcond.Group == "ana")
                    {
                        return actcond.ShortValue + "/" + CurrentVariable.Limit;
                    }

                    return string.Empty;
                }

                return this.CurrentVariable.ActCondition;
            }
            private set { }
        }

        #endregion

        #region Variable

        /// <summary>
        /// Changing the Id does not set IsEdited.
        /// </summary>
        public string Id
        {
            get { return this.CurrentVariable.Id; }
            set
            {
                if (value == this.CurrentVariable.Id)
                {
                    return;
                }

                this.CurrentVariable.Id = value;
                this.OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// An empty baseline always counts as unchanged. For example, old "" and current "T1" gives
        /// false, while old "T1" and current "T2" gives true. The other ...Changed properties
        /// follow the same rule.
        /// </summary>
        public bool VariableNameChanged
        {
            get
            {
                if (this.OldVariable.VariableName == string.Empty)
                {
                    return false;
                }

                if (this.OldVariable.VariableName != this.CurrentVariable.VariableName)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        /// <summary>
        /// This exposes the baseline value for display, and its setter ignores assignments, as do
        /// the other Old... properties.
        /// </summary>
        public string OldVariableName
        {
            get
            {
                return this.OldVariable.VariableName;
            }
            private set {}
        }

        public string VariableName
        {
            get { return this.CurrentVariable.VariableName; }
            set
            {
                if (value == this.CurrentVariable.VariableName)
                {
                    return;
                }

                // A match with a non-empty DataType goes through the Datatype and PID setters, so
                // their clearing rules and IsEdited apply; the PID is copied even when it is
                // empty. Any match marks the variable as referenced. No match unlocks the data
                // type but leaves Datatype and PID unchanged.
                var iecvar = IecVariables.Find(v => v.CecName.Equals(value)) as IecVariable;
                
                if (iecvar != null)
                {
                    if (iecvar.DataType != string.Empty)
                    {
                        this.Datatype = iecvar.DataType;
                        this.PID = iecvar.PId;
                        this.IsDatatypeReadOnly = true;
                    }
                    
                    this.CurrentVariable.IsReferenced = true;
                }
                else 
                {
                    this.IsDatatypeReadOnly = false;
                    this.CurrentVariable.IsReferenced = false;
                }
                this.IsEdited = true;
                // The new name is written only after Datatype and PID have been updated.
                // IsPIDReadOnly is notified here, but this setter does not change it.
                this.CurrentVariable.VariableName = value;
                this.OnPropertyChanged("VariableName");
                this.OnPropertyChanged("Datatype");
                this.OnPropertyChanged("ActCondition");
                this.OnPropertyChanged("ActConditionView");
                this.OnPropertyChanged("PID");
                this.OnPropertyChanged("IsDatatypeReadOnly");
                this.OnPropertyChanged("IsPIDReadOnly");
                this.OnPropertyChanged("VariableNameChanged");
            }
        }

        public bool DatatypeChanged
        {
            get
            {
                if (this.OldVariable.Datatype == string.Empty)
                {
                    return false;
                }
                if (this.OldVariable.Datatype != this.CurrentVariable.Datatype)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        public string OldDatatype
        {
            get
            {
                return this.OldVariable.Datatype;
            }
            private set { }
        }

        public string Datatype
        {
            get 
            {
                // A data type that is not in the configuration, such as nullstring, reads as an
                // empty string even though CurrentVariable keeps the value. Reading has side
                // effects: it sets IsBoolDatatype, and for a boolean type it clears Limit and
                // Hysterese through their setters, which sets IsEdited if they held a value.
                var datatype = this.cecRepository.AllMatrixConfigEntries.ConfigDataTypes.Find(
                    delegate(IConfigEntryDataType c)
                    {
                        return c.DatatypeValue.Equals(this.CurrentVariable.Datatype);
                    }) as ConfigEntryDataType;
                
                if (datatype == null)
                {
                    return string.Empty;
                }

                if (!datatype.IsBooleanDataType)
                {
                    this.IsBoolDatatype = false;
                    this.OnPropertyChanged("ActCondition");
                    this.OnPropertyChanged("IsBoolDatatype");
                }

                if (datatype.IsBooleanDataType)
                {
                    this.IsBoolDatatype = true;
                    

                    this.Limit = string.Empty;
                    this.Hysterese = string.Empty;
                    this.OnPropertyChanged("ActCondition");
                    this.OnPropertyChanged("IsBoolDatatype");
                }

                return this.CurrentVariable.Datatype;
                
            }
            set
            {
                // A null value or an unchanged value is ignored without any notification.
                if (value == this.CurrentVariable.Datatype ||
                    value == null)
                {
                    return;
                }
                
                var datatype = this.cecRepository.AllMatrixConfigEntries.ConfigDataTypes.Find(
                    delegate(IConfigEntryDataType c)
                    {
                        return c.DatatypeValue.Equals(value);
                    }) as ConfigEntryDataType;

                // Among unknown types, only the configured null string is accepted; it clears
                // action condition, limit and hysteresis. Any other unknown value is discarded
                // without a change. IsEdited changes in this path only if one of the cleared
                // setters actually changed a value.
                if (datatype == null)
                {
                    if (this.cecRepository.AllMatrixConfigEntries.ConfigStaticConstants.CeNULLString ==
                        value)
                    {
                        //hier muss nochmals abgefangen werden, um bei der Eingabe von der Datatype [null] hat das auswirkungen auf die Liste
                        this.ActCondition = string.Empty;
                        this.Limit = string.Empty;
                        this.Hysterese = string.Empty;
                        this.CurrentVariable.Datatype = value;
                        this.OnPropertyChanged("Datatype");
                        this.OnPropertyChanged("ActCondition");
                        this.OnPropertyChanged("ActConditionView");
                        this.OnPropertyChanged("Limit");
                        this.OnPropertyChanged("Hysterese");
                        this.OnPropertyChanged("DatatypeChanged");
                    }

                    return;
                }

                // A non-boolean type always clears ActCondition but keeps Limit and Hysterese. A
                // boolean type clears Limit and Hysterese, and also ActCondition unless Bypass or
                // Force has been read.
                if (!datatype.IsBooleanDataType )
                {
                    this.IsBoolDatatype = false;

                    this.ActCondition = string.Empty;
                    this.OnPropertyChanged("IsBoolDatatype");
                }

                if (datatype.IsBooleanDataType )
                {
                    this.IsBoolDatatype = true;

                    if (!this.isBypass && !this.isForce)
                    {
                        this.ActCondition = string.Empty;
                    }

                    this.Limit = string.Empty;
                    this.Hysterese = string.Empty;
                    this.OnPropertyChanged("IsBoolDatatype");
                }

                // The new type is written last, after the dependent fields have been cleared.
                this.IsEdited = true;
                this.CurrentVariable.Datatype = value;
                this.OnPropertyChanged("Datatype");
                this.OnPropertyChanged("ActCondition");
                this.OnPropertyChanged("ActConditionView");
                this.OnPropertyChanged("Limit");
                this.OnPropertyChanged("Hysterese");
                this.OnPropertyChanged("DatatypeChanged");
            }
        }

        public bool ActConditionChanged
        {
            get
            {
                if (this.OldVariable.ActCondition == string.Empty)
                {
                    return false;
                }
                if (this.OldVariable.ActCondition != this.CurrentVariable.ActCondition)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        public string OldActCondition
        {
            get
            {
                return this.OldVariable.ActCondition;
            }
            private set { }
        }

        public string ActCondition
        {
            get {
                return this.CurrentVariable.ActCondition;
            }
            set
            {
                // The setter also notifies Limit and Hysterese, because ActConditionView and the
                // bound fields depend on the condition.
                if (value == this.CurrentVariable.ActCondition ||
                    value == null)
                {
                    return;
                }

                
                this.IsEdited = true;
                this.CurrentVariable.ActCondition = value;
                this.OnPropertyChanged("ActConditionChanged");
                this.OnPropertyChanged("ActCondition");
                this.OnPropertyChanged("ActConditionView");
                this.OnPropertyChanged("Limit");
                this.OnPropertyChanged("Hysterese");
            }
        }

        /// <summary>
        /// Reading this property, for example through a binding, writes the bypass string into
        /// CurrentVariable.ActCondition and sets isBypass. It raises no notification and does not
        /// set IsEdited, and the setter ignores assignments. ForceActCond works the same way with
        /// the force string.
        /// </summary>
        public string BypassActCond
        {
            get
            {
                this.isBypass = true;
                this.CurrentVariable.ActCondition = this.bypassactcondstring;
                return bypassactcondstring;
            }
            set { }
        }

        public string ForceActCond
        {
            get
            {
                this.isForce = true;
                this.CurrentVariable.ActCondition = this.forceactcondstring;
                return forceactcondstring;
            }
            set { }
        }

        public bool LimitChanged
        {
            get
            {
                if (this.OldVariable.Limit == string.Empty)
                {
                    return false;
                }

                if (this.OldVariable.Limit != this.CurrentVariable.Limit)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        public string OldLimit
        {
            get
            {
                return this.OldVariable.Limit;
            }
            private set { }
        }

        public string Limit
        {
            get { return this.CurrentVariable.Limit; }
            set
            {
                // Unlike Datatype and ActCondition, a null value is not rejected here; it is
                // stored whenever it differs. Hysterese and PID behave the same way.
                if (value == this.CurrentVariable.Limit)
                {
                    return;
                }

                this.IsEdited = true;
                this.CurrentVariable.Limit = value;
                this.OnPropertyChanged("Limit");
                this.OnPropertyChanged("LimitChanged");
            }
        }

        public bool HystereseChanged
        {
            get
            {
                if (this.OldVariable.Hysterese == string.Empty)
                {
                    return false;
                }

                if (this.OldVariable.Hysterese != this.CurrentVariable.Hysterese)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        public string OldHysterese
        {
            get
            {
                return this.OldVariable.Hysterese;
            }
            private set { }
        }

        public string Hysterese
        {
            get { return this.CurrentVariable.Hysterese; }
            set
            {
                if (value == this.CurrentVariable.Hysterese)
                {
                    return;
                }

                this.IsEdited = true;
                this.CurrentVariable.Hysterese = value;
                this.OnPropertyChanged("Hysterese");
                this.OnPropertyChanged("HystereseChanged");
            }
        }

        public bool PIDChanged
        {
            get
            {
                if (this.OldVariable.PID == string.Empty)
                {
                    return false;
                }

                if (this.OldVariable.PID != this.CurrentVariable.PID)
                {
                    return true;
                }

                return false;
            }
            private set { }
        }

        public string OldPID
        {
            get
            {
                return this.OldVariable.PID;
            }
            private set { }
        }

        public string PID
        {
            get { return this.CurrentVariable.PID; }
            set
            {
                if (value == this.CurrentVariable.PID)
                {
                    return;
                }

                this.IsEdited = true;
                this.CurrentVariable.PID = value;
                this.OnPropertyChanged("PID");
                this.OnPropertyChanged("PIDChanged");
            }
        }
        #endregion

        #region Validation fuer XAML
        /// <summary>
        /// Liefert je nach verbleibender Anzahl Fehler entweder null oder eine
        /// Textmeldung.
        /// 
        /// </summary>
        string IDataErrorInfo.Error
        {
            // The explicit interface cast requires CurrentVariable to implement IDataErrorInfo;
            // otherwise an InvalidCastException is thrown.
            get { return ((IDataErrorInfo)this.CurrentVariable).Error; }
        }

        /// <summary>
        /// Indexer zur Validierung einer bestimmten Property. 
        /// Wird von der Presentation verwendet, sowohl nach jedem Zeichen welches 
        /// im Gui eingegeben wird, als auch nachdem ein Control seinen Fokus verliert.
        /// <seealso cref="http://msdn.microsoft.com/de-de/library/system.componentmodel.idataerrorinfo.aspx"/>
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        string IDataErrorInfo.this[string propertyName]
        {            
            get
            {
                // The per-property error text comes entirely from CurrentVariable, and this method
                // adds no checks of its own.
                string returnvalue = ((IDataErrorInfo)this.CurrentVariable)[propertyName];

                // Causes the WPF command manager to update the state of itself; it 
                //  will cause the Save button to become enabled as soon as all errors
                //  are resolved, and it will disable the button when there are errors.
                CommandManager.InvalidateRequerySuggested();

                return returnvalue;
            }
        }        
        #endregion
    }
}
