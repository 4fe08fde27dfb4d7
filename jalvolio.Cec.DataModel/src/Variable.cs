using System;
using System.ComponentModel;
using System.Globalization;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.DataModel
{
    /// <summary>
    /// One input (cause) or output (effect) tag of a chart object. Limit and hysteresis are
    /// validated only for enabled tags of a non-boolean data type.
    /// </summary>
    public class Variable : IVariable, IDataErrorInfo, ICloneable
    {
        #region Constructors
        /// <summary>
        /// All fields are empty and the tag is disabled, so a new instance is valid.
        /// </summary>
        public Variable()
            : this(false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false)
        {
        }

        public Variable(Variable var)
            : this(var.Enabled, var.Id, var.VariableName, var.MappingId, var.PID, var.VarType, var.ActCondition, var.Limit, var.Hysterese, var.Datatype, var.VarValue, var.Forced, var.Bypassed)
        {
            // IsReferenced is not a constructor parameter, so it is copied here. CurrentVariable
            // is not copied, so the copy starts with null.
            IsReferenced = var.IsReferenced;
        }

        public Variable(bool enabled, string id, string name, string mappingid, string pid, string type,
            string actcondition, string limit, string hysterese, string datatype, string value,
            bool forced, bool bypassed)
        {
            Enabled = enabled;
            Id = id;
            VariableName = name;
            MappingId = mappingid;
            PID = pid;
            VarType = type;
            ActCondition = actcondition;
            Limit = limit;
            Hysterese = hysterese;
            Datatype = datatype;
            VarValue = value;
            Forced = forced;
            Bypassed = bypassed;
        }
        #endregion

        #region IVariable Members
        public bool IsReferenced { get; set; }
        public string ActCondition { get; set; }
        public bool Bypassed { get; set; }
        public IVariable CurrentVariable { get; set; }
        public string Datatype { get; set; }
        public bool Enabled { get; set; }
        public bool Forced { get; set; }
        public string Hysterese { get; set; }
        public string Id { get; set; }
        public string Limit { get; set; }
        public string MappingId { get; set; }
        public string PID { get; set; }
        public string VariableName { get; set; }
        public string VarType { get; set; }
        public string VarValue { get; set; }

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
                return true;
            }
        }
        #endregion

        public Object Clone()
        {
            return new Variable(this);
        }

        /// <summary>
        /// -used for CRC (part of the owning cause's or effect's text)
        /// </summary>
        public override string ToString()
        {
            // Fields are joined with no separator and in a fixed order, so reordering or adding a
            // field changes every checksum. Values can also run together: Id "1" with VariableName
            // "23" gives the same text as Id "12" with "3". The fixed culture keeps the text
            // independent of the machine's culture.
            return string.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}",
                Id, Enabled, VariableName, MappingId, PID, VarType, ActCondition, Limit, Hysterese, Datatype, VarValue, Forced, Bypassed);
        }

        #region IDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            // Only per-property errors are reported; there is no object-level error.
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// These strings must match the property names exactly, because the lookup uses them as
        /// given.
        /// </summary>
        static readonly string[] ValidatedProperties =
        {
            "Limit",
            "Hysterese"
        };
        #endregion

        string GetValidationError(string propertyName)
        {
            // Properties outside the list and disabled tags never report an error, so IsValid is
            // true for them.
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0 || Enabled == false)
            {
                return null;
            }
            // Boolean tags (and tags without a known data type) carry no limit or hysteresis.
            IConfigEntryDataType dt = ConfigImporter.ConfigDataTypes == null ? null : ConfigImporter.ConfigDataTypes.Find(x => x.DatatypeValue == Datatype);
            if (dt == null || dt.IsBooleanDataType)
            {
                return null;
            }
            if (propertyName == "Limit")
            {
                // The pattern needs at least one leading digit and allows one optional dot. "12",
                // "12." and "12.5" pass; ".5", "-1" and "1,5" fail.
                return CEObject.ValidateText(Limit, "varLimitTxt", @"^[0-9]+\.{0,1}[0-9]*$", false);
            }
            return CEObject.ValidateText(Hysterese, "varHystereseTxt", @"^[0-9]+\.{0,1}[0-9]*$", false);
        }
    }
}
