/*
 * Holds one cause record and checks its fields for a data-bound editor through IDataErrorInfo. The
 * constructors and Clone share the same steps: copy the scalar fields, then build Varlist, either
 * by copying the supplied variables with renumbered ids or by creating six default variables. The
 * editor calls the indexer, and GetValidationError sends each property name to a Validate method.
 * Each Validate method starts from a default pattern and default messages, and replaces them with
 * the validation entry and dictionary texts that ConfigImporter and DictionaryImporter have
 * loaded. IsValid combines the field checks with the validity of the enabled variables.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// A cause with a name, a description, a function, timing values and a list of variables whose
    /// ids come from the cause id.
    /// </summary>
    public class Cause : CEObject, IDataErrorInfo
    {
        #region Constructors
        /// <summary>
        /// Empty cause with id "", so its six default variables get the ids "t01" to "t06".
        /// </summary>
        public Cause()
            : this(string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, null)
        {
        }

        /// <summary>
        /// Cause with only an id and a view order; it gets the default variables named after that
        /// id.
        /// </summary>
        public Cause(string causid, int vieworder)
            : this(string.Empty, causid, vieworder, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, null)
        {
        }

        public Cause(Cause cau)
            :
            this(cau.CRC, cau.Id, cau.Vieworder, cau.Name, cau.Description, cau.Function, cau.Timing, cau.TimeFunction, cau.SynchroFunctionTime, cau.SynchroTimeFunctionTime, cau.IsChanged, cau.IsVerified, cau.Varlist)
        {
            // IsNew is not a parameter of the main constructor, so it is copied here after the
            // chained call.
            IsNew = cau.IsNew;
        }

        /// <summary>
        /// Every other constructor ends up here, and an empty or populated Varlist is built on
        /// every path.
        /// </summary>
        public Cause(string crc, string id, int vieworder, string name, string desc,
            string function, string timing, string timeFunction,
            string synchrofunctiontime, string synchrotimefunctiontime,
            bool ischanged, bool isverified,
            System.Collections.Generic.List<IVariable> varlist)
        {
            XooM = string.Empty;

            CRC = crc;
            Id = id;
            Vieworder = vieworder;
            Name = name;
            Description = desc;
            Function = function;
            Timing = timing;
            TimeFunction = timeFunction;
            IsChanged = ischanged;
            IsVerified = isverified;
            SynchroFunctionTime = synchrofunctiontime;
            SynchroTimeFunctionTime = synchrotimefunctiontime;

            // Prefix for variable ids: cause id "C1" gives "tC1", so the variables become "tC101",
            // "tC102" and so on.
            string s = "t" + Id;

            if (varlist != null)
            {
                int x = 1;
                Varlist = new System.Collections.Generic.List<IVariable>();

                // Each incoming Variable has its Id changed in place before it is copied, so the
                // caller's list is renumbered too. Numbering starts at 1 and "D2" pads it to two
                // digits (3 gives "03"); at 100 or more the suffix has three digits.
                foreach (Variable var in varlist)
                {
                    var.Id = s + x.ToString("D2", new CultureInfo("de-DE"));
                    Varlist.Add(new Variable(var));
                    x++;
                }
            }
            else
            {
                // With no list given, six defaults are built. 01 is enabled; 02 to 04 are
                // disabled; 05 is disabled and forced; 06 is disabled and bypassed.
                Varlist = new System.Collections.Generic.List<IVariable>();
                Variable lokvar = new Variable();

                lokvar.Enabled = true;
                lokvar.Id = s + "01";
                // The single lokvar is changed between adds, so each entry must be a clone;
                // otherwise all six entries would be the same object with the last settings.
                Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Enabled = false;
                lokvar.Id = s + "02";
                Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Id = s + "03";
                Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Id = s + "04";
                Varlist.Add(lokvar.Clone() as Variable);

                // Forced and Bypassed are set as opposites, because the same lokvar still carries
                // the values from the previous step.
                lokvar.Forced = true;
                lokvar.Bypassed = false;
                lokvar.Id = s + "05";
                Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Forced = false;
                lokvar.Bypassed = true;
                lokvar.Id = s + "06";
                Varlist.Add(lokvar.Clone() as Variable);
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Builds the copy with the parameterless constructor, which already creates six default
        /// variables under prefix "t"; Varlist is then replaced below.
        /// </summary>
        public override object Clone()
        {
            Cause cause = new Cause();
            cause.CRC = this.CRC;
            cause.Id = this.Id;
            cause.Vieworder = this.Vieworder;
            cause.Name = this.Name;
            cause.Description = this.Description;
            cause.Function = this.Function;
            cause.Timing = this.Timing;
            cause.TimeFunction = this.TimeFunction;
            cause.IsChanged = this.IsChanged;
            cause.IsVerified = this.IsVerified;
            cause.IsNew = this.IsNew;
            cause.SynchroFunctionTime = this.SynchroFunctionTime;
            cause.SynchroTimeFunctionTime = this.SynchroTimeFunctionTime;

            // Uses this object's Id, so the copied variables are numbered from the source cause's
            // id.
            string s = "t" + Id;

            if (this.Varlist != null)
            {
                int x = 1;
                cause.Varlist = new System.Collections.Generic.List<IVariable>();

                // Like the constructor, this renames this cause's own variables before copying
                // them, so cloning also renumbers the original list.
                foreach (Variable var in this.Varlist)
                {
                    var.Id = s + x.ToString("D2", new CultureInfo("de-DE"));
                    cause.Varlist.Add(new Variable(var));
                    x++;
                }
            }
            else
            {
                cause.Varlist = new System.Collections.Generic.List<IVariable>();
                Variable lokvar = new Variable();

                lokvar.Enabled = true;
                lokvar.Id = s + "01";
                cause.Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Enabled = false;
                lokvar.Id = s + "02";
                cause.Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Id = s + "03";
                cause.Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Id = s + "04";
                cause.Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Forced = true;
                lokvar.Bypassed = false;
                lokvar.Id = s + "05";
                cause.Varlist.Add(lokvar.Clone() as Variable);

                lokvar.Forced = false;
                lokvar.Bypassed = true;
                lokvar.Id = s + "06";
                cause.Varlist.Add(lokvar.Clone() as Variable);
            }

            return cause;
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// No object-level error is reported; errors are given only per property through the
        /// indexer.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Binding calls this with a property name; names outside ValidatedProperties give null.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Returns true if this object has no validation errors.
        /// </summary>
        public bool IsValid
        {
            // Stops at the first failing field. Disabled variables are skipped, so an invalid
            // variable only counts while it is Enabled.
            get
            {
                bool isvalid = true;

                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                    {
                        isvalid = false;
                        break;
                    }
                }
                foreach (Variable var in Varlist)
                {
                    if (var.IsValid == false && var.Enabled)
                    {
                        isvalid = false;
                        break;
                    }
                }

                return isvalid;
            }
        }
        /// <summary>
        /// The only property names GetValidationError checks; IsValid goes through them in this
        /// order.
        /// </summary>
        static readonly string[] ValidatedProperties =
        {
            "Name",
            "Description",
            "Function",
            "Timing",
            "SynchroFunctionTime",
            "SynchroTimeFunctionTime"
        };

        #endregion

        string GetValidationError(string propertyName)
        {
            // Returns early for unlisted names, so the switch below only ever sees listed names.
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
            {
                return null;
            }
            string errMsg = null;

            switch (propertyName)
            {
                case "Name":
                    errMsg = ValidateName();
                    break;

                case "Description":
                    errMsg = ValidateDescription();
                    break;

                case "Function":
                    errMsg = ValidateFunction();
                    break;

                case "Timing":
                    errMsg = ValidateTiming();
                    break;

                case "SynchroFunctionTime":
                    errMsg = ValidateSynchroFunctionTime();
                    break;

                case "SynchroTimeFunctionTime":
                    errMsg = ValidateSynchroTimeFunctionTime();
                    break;
            }
            return errMsg;
        }

        /// <summary>
        /// Check order: missing, then duplicate, then full pattern match. An empty name that the
        /// entry allows still has to pass the pattern, so it gets errMsg unless the pattern matches
        /// "".
        /// </summary>
        string ValidateName()
        {
            ValidationEntry valEntry = null;
            string missingStr = Properties.Settings.Default.StringIsMissing;
            string duplValMsg = "Error: name existing!";
            string errMsg = Properties.Settings.Default.Count3Character;
            bool canISempty = false;
            // Default pattern: an uppercase letter followed by 6 to 20 letters or digits.
            // "Pump1234" passes; "Pump1" has only 4 after "P" and fails.
            string regExp = @"[A-Z][0-9A-Za-z]{6,20}";

            if (ConfigImporter.ValidationEntries.Count > 0)
            {
                // The entry found for target "causeNameTxt" supplies the pattern, whether empty is
                // allowed, and the key of its message in the dictionary.
                valEntry = ConfigImporter.ValidationEntries.Find(myv => myv.TargetId.Equals("causeNameTxt")) as ValidationEntry;
            }
            if (valEntry != null)
            {
                regExp = valEntry.RegularExpression;
                canISempty = valEntry.CanEmpty;
                if (DictionaryImporter.ConfigDictionary.Count > 0)
                {
                    errMsg = DictionaryImporter.ConfigDictionary[valEntry.MessageRefId];
                }
            }

            Regex regex = new Regex(regExp);

            // The dictionary texts replace the settings defaults for the missing and duplicate
            // messages once the dictionary has entries.
            if (DictionaryImporter.ConfigDictionary.Count > 0)
            {
                missingStr = DictionaryImporter.ConfigDictionary["tbxval00002"];
                duplValMsg = DictionaryImporter.ConfigDictionary["tbxval00003"];
            }

            if (IsStringMissing(Name) && (canISempty == false))
            {
                return missingStr;
            }

            if (IsDuplicated)
            {
                return duplValMsg;
            }

            // Match finds the first hit anywhere, so comparing Value with Name makes the pattern
            // cover the whole string: "xPump1234" matches "Pump1234", which is not equal, so it
            // fails.
            if (regex.Match(Name).Success && regex.Match(Name).Value == Name)
            {
                return null;
            }

            return errMsg;
        }

        /// <summary>
        /// Same steps as ValidateName without the duplicate check. Here an empty description that
        /// the entry allows returns null straight away.
        /// </summary>
        string ValidateDescription()
        {
            ValidationEntry valEntry = null;
            string missingStr = Properties.Settings.Default.StringIsMissing;
            string errMsg = Properties.Settings.Default.ValueInvalid;
            bool canISempty = false;
            // The default pattern matches exactly one word character and one whitespace, so with
            // the full-string check only two-character values like "a " pass.
            string regExp = @"\w\s";

            if (ConfigImporter.ValidationEntries.Count > 0)
            {
                valEntry = ConfigImporter.ValidationEntries.Find(myv => myv.TargetId.Equals("causeDescriptionTxt")) as ValidationEntry;
            }
            if (valEntry != null)
            {
                regExp = valEntry.RegularExpression;
                canISempty = valEntry.CanEmpty;
                if (DictionaryImporter.ConfigDictionary.Count > 0)
                {
                    errMsg = DictionaryImporter.ConfigDictionary[valEntry.MessageRefId];
                }
            }

            Regex regex = new Regex(regExp);

            if (DictionaryImporter.ConfigDictionary.Count > 0)
            {
                missingStr = DictionaryImporter.ConfigDictionary["tbxval00002"];
            }

            if (IsStringMissing(Description) && canISempty == true)
            {
                return null;
            }

            if (IsStringMissing(Description) && canISempty == false)
            {
                return missingStr;
            }

            if (regex.Match(Description).Success && regex.Match(Description).Value == Description)
            {
                return null;
            }

            return errMsg;
        }

        /// <summary>
        /// Function is required only when more than one variable is enabled. The default list
        /// enables one variable, so a new cause passes this check.
        /// </summary>
        string ValidateFunction()
        {
            string nul = ConfigImporter.ConfigStaticConstants.CeNULLString;
            int cntEnVar = 0;

            foreach (Variable var in Varlist)
            {
                if (var.Enabled)
                {
                    cntEnVar++;
                }
            }

            if (cntEnVar > 1)
            {
                // The configured CeNULLString counts as empty here, the same as "".
                if (Function == string.Empty || Function == nul)
                {
                    // The message comes from the loaded dictionary, with the settings string as
                    // fallback when the dictionary is not loaded.
                    return DictionaryImporter.ConfigDictionary.Count > 0 ? DictionaryImporter.ConfigDictionary["tbxval00002"] : Properties.Settings.Default.StringIsMissing;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// A timing such as "T#500ms" or "t#2 s" matches the default pattern. If the timing does
        /// not match, it is reported only while a time function is set.
        /// </summary>
        string ValidateTiming()
        {
            ValidationEntry valEntry = null;
            string RegExp = @"(T|t)#[0-9]{0,8}\s*(ms|s)";
            string errMsg = Properties.Settings.Default.ValueInvalid;
            string missingStr = Properties.Settings.Default.StringIsMissing;
            bool canISempty = false;

            if (ConfigImporter.ValidationEntries.Count > 0)
            {
                valEntry = ConfigImporter.ValidationEntries.Find(myv => myv.TargetId.Equals("causeTimingTxt")) as ValidationEntry;
            }
            if (valEntry != null)
            {
                RegExp = valEntry.RegularExpression;
                canISempty = valEntry.CanEmpty;
                if (DictionaryImporter.ConfigDictionary.Count > 0)
                {
                    missingStr = DictionaryImporter.ConfigDictionary["tbxval00002"];
                    errMsg = DictionaryImporter.ConfigDictionary[valEntry.MessageRefId];
                }
            }

            // Unlike Description, an allowed empty Timing is not accepted here; it goes on to the
            // pattern and time-function checks.
            if (IsStringMissing(Timing) && canISempty == false)
            {
                return missingStr;
            }

            Regex regex = new Regex(RegExp);

            if (regex.Match(Timing).Success && regex.Match(Timing).Value == Timing)
            {
                return null;
            }

            // With no time function (empty or CeNULLString) a non-matching timing is not an error.
            if (TimeFunction == ConfigImporter.ConfigStaticConstants.CeNULLString || TimeFunction == string.Empty)
            {
                return null;
            }

            return errMsg;
        }

        /// <summary>
        /// Uses the same "causeTimingTxt" entry and pattern as ValidateTiming. A non-matching value
        /// is an error only if the current Function is a configured function marked IsSynchronize.
        /// </summary>
        string ValidateSynchroFunctionTime()
        {
            ValidationEntry valEntry = null;
            string RegExp = @"(T|t)#[0-9]{0,8}\s*(ms|s)";
            string errMsg = Properties.Settings.Default.ValueInvalid;
            string missingStr = Properties.Settings.Default.StringIsMissing;
            bool canISempty = false;

            if (ConfigImporter.ValidationEntries.Count > 0)
            {
                valEntry = ConfigImporter.ValidationEntries.Find(myv => myv.TargetId.Equals("causeTimingTxt")) as ValidationEntry;
            }
            if (valEntry != null)
            {
                RegExp = valEntry.RegularExpression;
                canISempty = valEntry.CanEmpty;
                if (DictionaryImporter.ConfigDictionary.Count > 0)
                {
                    missingStr = DictionaryImporter.ConfigDictionary["tbxval00002"];
                    errMsg = DictionaryImporter.ConfigDictionary[valEntry.MessageRefId];
                }
            }

            if (IsStringMissing(SynchroFunctionTime) && canISempty == false)
            {
                return missingStr;
            }

            Regex regex = new Regex(RegExp);

            if (regex.Match(SynchroFunctionTime).Success && regex.Match(SynchroFunctionTime).Value == SynchroFunctionTime)
            {
                return null;
            }
            // isSyncronize
            {
                // Function is copied into a local, which the lambda below captures for the search.
                string tmpFunc = Function;
                ConfigEntryFunction cef = ConfigImporter.ConfigFunctions.Find(x => x.FunctionValue.Equals(tmpFunc)) as ConfigEntryFunction;
                // If no configured function has this FunctionValue, the value is not checked
                // further and no error is reported.
                if (cef is ConfigEntryFunction == false)
                {
                    return null;
                }
                if (cef.IsSynchronize == false)
                {
                    return null;
                }
            }
            return errMsg;
        }

        /// <summary>
        /// Mirrors ValidateSynchroFunctionTime, but the synchronize flag is taken from the
        /// configured time function that matches TimeFunction.
        /// </summary>
        string ValidateSynchroTimeFunctionTime()
        {
            ValidationEntry valEntry = null;
            string RegExp = @"(T|t)#[0-9]{0,8}\s*(ms|s)";
            string errMsg = Properties.Settings.Default.ValueInvalid;
            string missingStr = Properties.Settings.Default.StringIsMissing;
            bool canISempty = false;

            if (ConfigImporter.ValidationEntries.Count > 0)
            {
                valEntry = ConfigImporter.ValidationEntries.Find(myv => myv.TargetId.Equals("causeTimingTxt")) as ValidationEntry;
            }
            if (valEntry != null)
            {
                RegExp = valEntry.RegularExpression;
                canISempty = valEntry.CanEmpty;
                if (DictionaryImporter.ConfigDictionary.Count > 0)
                {
                    missingStr = DictionaryImporter.ConfigDictionary["tbxval00002"];
                    errMsg = DictionaryImporter.ConfigDictionary[valEntry.MessageRefId];
                }
            }

            if (IsStringMissing(SynchroTimeFunctionTime) && canISempty == false)
            {
                return missingStr;
            }

            Regex regex = new Regex(RegExp);

            if (regex.Match(SynchroTimeFunctionTime).Success && regex.Match(SynchroTimeFunctionTime).Value == SynchroTimeFunctionTime)
            {
                return null;
            }
            // isSyncronize
            {
                string tmpTimeFunc = TimeFunction;
                // Searches ConfigTimeFunctions by TimeFunctionValue; if nothing is found or it is
                // not synchronizing, the method returns null below.
                ConfigEntryTimeFunction cef = ConfigImporter.ConfigTimeFunctions.Find(x => x.TimeFunctionValue.Equals(tmpTimeFunc)) as ConfigEntryTimeFunction;
                if (cef is ConfigEntryTimeFunction == false)
                {
                    return null;
                }
                if (cef.IsSynchronize == false)
                {
                    return null;
                }
            }
            return errMsg;
        }

        /// <summary>
        /// Null, "" and whitespace-only strings such as "   " all count as missing.
        /// </summary>
        private bool IsStringMissing(string value)
        {
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
    }
}
