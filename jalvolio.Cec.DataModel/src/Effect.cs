using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// Effect entry with timing, time function, XooM and its output variables; validation is
    /// exposed through IDataErrorInfo and IsValid.
    /// </summary>
    public class Effect : CEObject, IDataErrorInfo
    {
        #region Constructors
        public Effect()
            : this(string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, null)
        {
        }

        public Effect(string effectid, int vieworder)
            : this(string.Empty, effectid, vieworder, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, null)
        {
        }

        /// <summary>
        /// Copy constructor; IsNew is copied separately as in Cause.
        /// </summary>
        public Effect(Effect eff)
            : this(eff.CRC, eff.Id, eff.Vieworder, eff.Name, eff.Description, eff.Timing, eff.TimeFunction, eff.XooM, eff.IsChanged, eff.IsVerified, eff.Varlist)
        {
            Function = eff.Function;
            IsNew = eff.IsNew;
        }

        public Effect(string crc, string id, int vieworder, string name, string desc,
            string timing, string timeFunction, string xoom,
            bool ischanged, bool isverified,
            List<IVariable> varlist)
        {
            CRC = crc;
            Id = id;
            Vieworder = vieworder;
            Name = name;
            Description = desc;
            Function = string.Empty;
            Timing = timing;
            TimeFunction = timeFunction;
            XooM = xoom;
            IsChanged = ischanged;
            IsVerified = isverified;
            SynchroFunctionTime = string.Empty;
            SynchroTimeFunctionTime = string.Empty;

            Varlist = CopyVarlist("t" + Id, varlist);
        }
        #endregion

        /// <summary>
        /// Copies and renumbers the given variables ("t" + Id + two digits), or builds the default
        /// four output variables, the first one enabled.
        /// </summary>
        private static List<IVariable> CopyVarlist(string s, List<IVariable> varlist)
        {
            List<IVariable> result = new List<IVariable>();
            if (varlist != null)
            {
                int x = 1;
                foreach (Variable var in varlist)
                {
                    var.Id = s + x.ToString("D2", new CultureInfo("de-DE"));
                    result.Add(new Variable(var));
                    x++;
                }
            }
            else
            {
                for (int x = 1; x <= 4; x++)
                {
                    result.Add(new Variable { Enabled = (x == 1), Id = s + x.ToString("D2", new CultureInfo("de-DE")) });
                }
            }
            return result;
        }

        public override object Clone()
        {
            return new Effect(this);
        }

        #region IDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Invalid if any validated property has an error or any enabled variable is invalid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }
                foreach (Variable var in Varlist)
                {
                    if (var.IsValid == false && var.Enabled)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        static readonly string[] ValidatedProperties =
        {
            "Name",
            "Description",
            "Timing",
            "XooM"
        };
        #endregion

        string GetValidationError(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    return ValidateText(Name, "effectNameTxt", @"[A-Za-z][0-9A-Za-z_]{5,60}", IsDuplicated);
                case "Description":
                    return ValidateText(Description, "effectDescriptionTxt", @"\w+[\w\s._<>:-]*", false);
                case "Timing":
                    // A timing only matters when a time function is selected.
                    if (String.IsNullOrEmpty(TimeFunction) || (Configuration.ConfigImporter.ConfigStaticConstants != null && TimeFunction == Configuration.ConfigImporter.ConfigStaticConstants.CeNULLString))
                    {
                        return null;
                    }
                    return ValidateText(Timing, "effectTimingTxt", @"(T|t)#[0-9]{0,8}\s*(ms|s|m)", false);
                case "XooM":
                    return ValidateText(XooM, "effectXoomTxt", @"[0-9]{1,3}", false);
            }
            return null;
        }
    }
}
