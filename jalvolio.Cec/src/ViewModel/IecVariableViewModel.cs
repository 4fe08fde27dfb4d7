/*
 * Wraps one IEC variable for WPF binding and keeps two clones of it. CurrentIecVariable receives
 * the edits, and OldIecVariable holds the baseline that the Old* properties expose and the
 * *Changed flags compare against. Most editable setters ignore an unchanged value and ignore the
 * variable whose Id equals ConfigImporter.StaticNullIecVariableId. Otherwise they write the
 * current copy, set IsEdited and raise PropertyChanged for the value and, for most fields, its Old
 * counterpart and Changed flag. The CecName and IecName setters also ask the repository for
 * another variable with the same name, and validation errors come from the wrapped variable
 * through IDataErrorInfo.
 */
using jalvolio.Cec.CeContracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;


namespace jalvolio.Cec.ViewModel
{
    /// <summary>
    /// OnPropertyChanged is inherited from ViewModelBase, and every notification below passes the
    /// property name as a literal string, so renaming a property means updating its string too.
    /// </summary>
    public class IecVariableViewModel : ViewModelBase, IDataErrorInfo, System.ICloneable, IIecVariableViewModel
    {
        /// <summary>
        /// True only when the view model's own RefList exists and holds at least one entry; a null
        /// list counts as unreferenced. The empty setter drops any assignment.
        /// </summary>
        public bool IsReferenzed
        {
            get
            {
                bool isRef = false;
                if (this.RefList != null)
                {
                    if (RefList.Count > 0)
                    {
                        isRef = true;
                    }
                }

                return isRef;
            }
            private set { }
        }

        /// <summary>
        /// Backing field for the edit marker; nothing in this class resets it to false, so clearing
        /// it is left to callers of the public setter.
        /// </summary>
        private bool isEdited;
        public bool IsEdited
        {
            get
            {
                return isEdited;
            }
            set
            {               
                isEdited = value;
                OnPropertyChanged("IsEdited");
            }
        }        
        /// <summary>
        /// Passes through the current copy's validity, which CeState turns into ST_INVALID when it
        /// is false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.CurrentIecVariable.IsValid; 
            }
            private set { }
        }

        /// <summary>
        /// The setter writes through to the current copy and raises notification for IsChanged
        /// only.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this.CurrentIecVariable.IsChanged;
            }
            set
            {
                this.CurrentIecVariable.IsChanged = value;
                OnPropertyChanged("IsChanged");
            }
        }        
        /// <summary>
        /// The empty setter silently discards assignments, so this always mirrors the current copy.
        /// </summary>
        public bool IsConflict
        {
            get
            {
                return this.CurrentIecVariable.IsConflict;
            }
            set { }
        }

        public bool IsVerified
        {
            get
            {
                return this.CurrentIecVariable.IsVerified;
            }
            set
            {
                this.CurrentIecVariable.IsVerified = value;
                OnPropertyChanged("IsVerified");
            }
        }

        /// <summary>
        /// Affects only the *Changed properties, which all report false while this is true; it does
        /// not block any setter, and it raises no notification.
        /// </summary>
        public bool IsReadOnlyMode
        {
            get; set;
        }
       

        /// <summary>
        /// Working copy that every editable property reads and writes.
        /// </summary>
        public IIecVariable CurrentIecVariable
        {
            get;
            set;
        }
        /// <summary>
        /// Baseline copy that the Old* properties read and write and that the *Changed flags
        /// compare against.
        /// </summary>
        public IIecVariable OldIecVariable
        {
            get;
            set;
        }

        private IRepository cecRepository;
        /// <summary>
        /// Must be non-null before CecName or IecName receives a new value, because those setters
        /// query it for duplicates.
        /// </summary>
        public IRepository CecRepository
        {
            get { return cecRepository; }
            set { cecRepository = value; }
        }


        /// <summary>
        /// Throws ArgumentNullException named "IecVariable" on null. The working copy and the
        /// baseline come from two separate Clone calls, and the caller's object itself is not
        /// stored.
        /// </summary>
        public IecVariableViewModel(DataModel.IecVariable variable, IRepository repos)
        {
            if(variable == null)
            {
                throw new ArgumentNullException("IecVariable");
            }

            this.CurrentIecVariable = variable.Clone() as DataModel.IecVariable;
            this.OldIecVariable = variable.Clone() as DataModel.IecVariable;

            // A new list holding the same IRefTag references, so adding or removing entries here
            // leaves variable.RefList unchanged while the tags themselves are shared.
            this.RefList = new List<IRefTag>();
            if(variable.RefList != null)
            {
                this.RefList.AddRange(variable.RefList);
            }
            this.CecRepository = repos;
        }

        /// <summary>
        /// Builds a blank variable with the given Id and an empty RefList and hands it to the main
        /// constructor.
        /// </summary>
        public IecVariableViewModel(string id, IRepository repos) : this(new DataModel.IecVariable()
        {
            Id = id,
            RefList = new List<IRefTag>(),
        }, repos)
        {

        }

        /// <summary>
        /// The returned copy comes from MemberwiseClone, so it shares CurrentIecVariable,
        /// OldIecVariable and the repository with this instance, and edits through either view
        /// model change the same variable objects; only RefList is given a list of its own.
        /// </summary>
        public object Clone()
        {
            IecVariableViewModel newClone = new IecVariableViewModel(this.Id, this.cecRepository);

            newClone = this.MemberwiseClone() as IecVariableViewModel;
            newClone.RefList = new List<IRefTag>();
            if (this.RefList != null)
            {
                newClone.RefList.AddRange(this.RefList);
            }

            return newClone;            
        }

    #region ViewModel

        public jalvolio.Cec.CeContracts.CEObjectState CeState
        {
            get
            {
                // An edit in progress hides every other state, so validity is checked only once
                // IsEdited is false. After that the order gives the priority: ST_INVALID before
                // ST_CHANGED before ST_VERIFIED, and ST_UNDEFINED when none of them applies.
                if (this.IsEdited == true)
                {
                    return CEObjectState.ST_UNDEFINED;
                }
                else
                {
                    // Example: with IsEdited false, IsValid true, IsChanged false and IsVerified
                    // true the result is ST_VERIFIED; setting IsChanged true as well yields
                    // ST_CHANGED.
                    if (IsValid == false)
                    {
                        return CEObjectState.ST_INVALID;
                    }
                    if (this.IsChanged == true)
                    {
                        return CEObjectState.ST_CHANGED;
                    }
                    if (this.IsVerified == true)
                    {
                        return CEObjectState.ST_VERIFIED;
                    }

                    return CEObjectState.ST_UNDEFINED;
                }                
            }
            private set { }
        }

        /// <summary>
        /// Passes through the current copy's flag; the empty setter drops assignments.
        /// </summary>
        public bool IsCeObject
        {
            get
            {
                return this.CurrentIecVariable.IsCeObject;
            }
            private set { }
        }


        /// <summary>
        /// Unlike the field setters, this sets no IsEdited and has no baseline. The name setters
        /// use Id both for the null-variable guard and to tell a real duplicate from the variable
        /// itself.
        /// </summary>
        public string Id
        {
            get
            {
                return this.CurrentIecVariable.Id;
            }
            set
            {
                if (value != CurrentIecVariable.Id)
                {
                    this.CurrentIecVariable.Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public bool CecNameIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.CecNameIsReadOnly;
            }
            private set { }
        }
        public string CecName
        {
            get
            {
                return this.CurrentIecVariable.CecName;
            }
            set
            {
                // Edits to the variable whose Id is StaticNullIecVariableId are dropped without an
                // exception or notification; the same guard recurs in the other field setters.
                if (value != CurrentIecVariable.CecName && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    // The flag is reset before each lookup and is shared with the IecName setter,
                    // so it reflects only the most recent CecName or IecName edit.
                    this.CurrentIecVariable.IsDuplicated = false;
                    // Find returns the first repository entry whose CecName equals the new value
                    // by case-sensitive string Equals, or null when none matches.
                    DataModel.IecVariable dublicate = this.cecRepository.GetIecVariables().Find(x => x.CecName.Equals(value)) as DataModel.IecVariable;
                    // Example: if variable "V2" is already named "Pump1" and "V1" is set to
                    // "Pump1", IsDuplicated becomes true; if the match found is "V1" itself, it
                    // stays false.
                    if(dublicate != null && this.Id != dublicate.Id)
                    {
                        this.CurrentIecVariable.IsDuplicated = true;
                    }
                    
                    this.CurrentIecVariable.CecName = value;
                    // Marking the view model as edited makes CeState report ST_UNDEFINED until IsEdited
                    // is cleared, whatever the stored validity, change or verification flags say.
                    this.IsEdited = true;
                    OnPropertyChanged("CecName");
                    // Raising OldCecName and CecNameChanged too lets bound views refresh the
                    // changed marker, even though the baseline value did not move.
                    OnPropertyChanged("OldCecName");
                    OnPropertyChanged("CecNameChanged");
                }
            }
        }
        /// <summary>
        /// Compares with string inequality, so null against an empty string counts as a change.
        /// Returns false in read-only mode whatever the values are.
        /// </summary>
        public bool CecNameChanged
        {
            get
            {
                if (this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.CecName != this.OldIecVariable.CecName)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline directly without setting IsEdited or raising PropertyChanged; after
        /// copying the current name in, CecNameChanged reads false.
        /// </summary>
        public string OldCecName
        {
            get
            {
                return this.OldIecVariable.CecName;
            }
            set
            {
                this.OldIecVariable.CecName = value;
            }
        }


        public bool PIDIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.PIdIsReadOnly;
            }
            private set { }
        }
        /// <summary>
        /// Follows the same guard, IsEdited and three-notification pattern as CecName, but runs no
        /// duplicate lookup.
        /// </summary>
        public string PID
        {
            get
            {
                return this.CurrentIecVariable.PId;
            }
            set
            {
                if (value != this.CurrentIecVariable.PId && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.PId = value;
                    this.IsEdited = true;
                    OnPropertyChanged("PID");
                    OnPropertyChanged("OldPID");
                    OnPropertyChanged("PIDChanged");
                }
            }
        }
        /// <summary>
        /// Returns false in read-only mode; otherwise it compares the current PId with the baseline
        /// PId.
        /// </summary>
        public bool PIDChanged
        {
            get
            {
                if (this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.PId != this.OldIecVariable.PId)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline PId with no notification.
        /// </summary>
        public string OldPID
        {
            get
            {
                return this.OldIecVariable.PId;
            }
            set
            {
                this.OldIecVariable.PId = value;
            }
        }

        public bool IecNameIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.IecNameIsReadOnly;
            }
            private set { }
        }
        /// <summary>
        /// Runs the same duplicate check as CecName, but on IecName and against the same
        /// IsDuplicated flag.
        /// </summary>
        public string IecName
        {
            get
            {
                return this.CurrentIecVariable.IecName;
            }
            set
            {
                if (value != this.CurrentIecVariable.IecName && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.IsDuplicated = false;
                    // Returns the first repository entry with an equal IecName, or null when none
                    // matches; a match carrying this view model's own Id is not a duplicate.
                    DataModel.IecVariable dublicate = this.cecRepository.GetIecVariables().Find(x => x.IecName.Equals(value)) as DataModel.IecVariable;
                    if (dublicate != null && this.Id != dublicate.Id)
                    {
                        this.CurrentIecVariable.IsDuplicated = true;
                    }

                    this.CurrentIecVariable.IecName = value;
                    this.IsEdited = true;
                    OnPropertyChanged("IecName");
                    OnPropertyChanged("OldIecName");
                    OnPropertyChanged("IecNameChanged");
                }
            }
        }
        /// <summary>
        /// Returns false in read-only mode; otherwise it compares the current IecName with the
        /// baseline IecName.
        /// </summary>
        public bool IecNameChanged
        {
            get
            {
                if (this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.IecName != this.OldIecVariable.IecName)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline IecName with no notification.
        /// </summary>
        public string OldIecName
        {
            get
            {
                return this.OldIecVariable.IecName;
            }
            set
            {
                this.OldIecVariable.IecName = value;
            }
        }

        public bool DataTypeIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.DataTypeIsReadOnly; 
            }
            private set { }
        }
        /// <summary>
        /// Follows the guarded pattern with no duplicate check.
        /// </summary>
        public string DataType
        {
            get
            {
                return this.CurrentIecVariable.DataType;
            }
            set
            {
                if (value != this.CurrentIecVariable.DataType && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.DataType = value;
                    this.IsEdited = true;
                    OnPropertyChanged("DataType");
                    OnPropertyChanged("OldDataType");
                    OnPropertyChanged("DataTypeChanged");
                }
            }
        }
        /// <summary>
        /// Returns false in read-only mode; otherwise it compares the current and baseline
        /// DataType.
        /// </summary>
        public bool DataTypeChanged
        {
            get
            {
                if (this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.DataType != this.OldIecVariable.DataType)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline DataType with no notification.
        /// </summary>
        public string OldDataType
        {
            get
            {
                return this.OldIecVariable.DataType;
            }
            set
            {
                this.OldIecVariable.DataType = value;
            }
        }

        public bool ScopeIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.ScopeIsReadOnly; 
            }
            private set { }
        }
        /// <summary>
        /// Follows the guarded pattern with no duplicate check.
        /// </summary>
        public string Scope
        {
            get
            {
                return this.CurrentIecVariable.Scope;
            }
            set
            {
                if (value != this.CurrentIecVariable.Scope && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.Scope = value;
                    this.IsEdited = true;
                    OnPropertyChanged("Scope");
                    OnPropertyChanged("OldScope");
                    OnPropertyChanged("ScopeChanged");
                }
            }
        }
        /// <summary>
        /// Returns false in read-only mode; otherwise it compares the current and baseline Scope.
        /// </summary>
        public bool ScopeChanged
        {
            get
            {
                if (this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.Scope != this.OldIecVariable.Scope)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline Scope with no notification.
        /// </summary>
        public string OldScope
        {
            get
            {
                return this.OldIecVariable.Scope;
            }
            set
            {
                this.OldIecVariable.Scope = value;
            }
        }

        /// <summary>
        /// Unlike the other setters, this has no null-variable guard, does not set IsEdited and has
        /// no Old or Changed pair, so changing it leaves CeState as it was.
        /// </summary>
        public string FetchIecName
        {
            get
            {
                return this.CurrentIecVariable.FetchIecName; 
            }
            set
            {
                if (value != this.CurrentIecVariable.FetchIecName)
                {
                    this.CurrentIecVariable.FetchIecName = value;
                    OnPropertyChanged("FetchIecName");
                }
            }
        }
        public bool OpcPathNameIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.OpcPathNameIsReadOnly; 
            }
            private set { }
        }
        /// <summary>
        /// Sets IsEdited but has no baseline property or Changed flag, so it raises only its own
        /// notification.
        /// </summary>
        public string OpcPathName
        {
            get
            {
                return this.CurrentIecVariable.OpcPathName;
            }
            set
            {
                if (value != this.CurrentIecVariable.OpcPathName && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.OpcPathName = value;
                    this.IsEdited = true;
                    OnPropertyChanged("OpcPathName");
                }
            }
        }

        public bool DescriptionIsReadOnly
        {
            get
            {
                return this.CurrentIecVariable.DescriptionIsReadOnly; 
            }
            private set { }
        }
        /// <summary>
        /// Follows the guarded pattern, with baseline and Changed notifications.
        /// </summary>
        public string Description
        {
            get
            {
                return this.CurrentIecVariable.Description;
            }
            set
            {
                if (value != this.CurrentIecVariable.Description && this.Id != Configuration.ConfigImporter.StaticNullIecVariableId)
                {
                    this.CurrentIecVariable.Description = value;
                    this.IsEdited = true;
                    OnPropertyChanged("Description");
                    OnPropertyChanged("OldDescription");
                    OnPropertyChanged("DescriptionChanged");
                }
            }
        }

        /// <summary>
        /// Returns false in read-only mode; otherwise it compares the current and baseline
        /// Description.
        /// </summary>
        public bool DescriptionChanged
        {
            get
            {
                if(this.IsReadOnlyMode == true)
                {
                    return false;
                }
                else
                {
                    if (this.CurrentIecVariable.Description != this.OldIecVariable.Description)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            private set { }
        }

        /// <summary>
        /// Writes the baseline Description with no notification.
        /// </summary>
        public string OldDescription
        {
            get
            {
                return this.OldIecVariable.Description;
            }
            set
            {
                this.OldIecVariable.Description = value;
            }
        }

        private List<IRefTag> refList;
        /// <summary>
        /// The setter replaces the list only when a different reference is given, and it raises no
        /// PropertyChanged for RefList or IsReferenzed.
        /// </summary>
        public List<IRefTag> RefList
        {
            get
            {
                return this.refList;
            }
            set
            {
                if (value != this.refList)
                {
                    this.refList = value;
                }
            }
        }
        /// <summary>
        /// Counts the wrapped variable's RefList, not this view model's separate RefList, so the
        /// two can disagree once either list is edited. Returns "0" for a null list, and always
        /// returns a string for display.
        /// </summary>
        public string CountRefList
        {
            get 
            {
                if(this.CurrentIecVariable.RefList != null)
                {                    
                    return this.CurrentIecVariable.RefList.Count.ToString();
                }
                else
                {
                    return "0";
                }
            }
            private set { }
        }
    #endregion    

        #region IDataErrorInfo
        /// <summary>
        /// Delegates the object-level error text to the current copy through its IDataErrorInfo
        /// implementation.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                return (this.CurrentIecVariable as IDataErrorInfo).Error;
            }
        }

        /// <summary>
        /// Returns the current copy's error for the named property, which WPF binding validation
        /// queries per bound property.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                string error = (this.CurrentIecVariable as IDataErrorInfo)[propertyName];                

                // Makes WPF's CommandManager re-run CanExecute on bound commands, so command
                // enablement follows each validation query.
                CommandManager.InvalidateRequerySuggested();

                return error;
            }
        }
        #endregion
    }
}
