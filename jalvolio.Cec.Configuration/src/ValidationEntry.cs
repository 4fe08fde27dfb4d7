/*
 * Holds one validation rule read by ConfigImporter.InitValidationEntries: the target id it applies
 * to, whether an empty value is allowed, a regular expression, a message reference, a description
 * and CRC.
 */
using System;
using System.Globalization;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Configuration
{
    public class ValidationEntry : IValidationEntry
    {
        public string ValidationId { get; set; }

        public string TargetId { get; set; }

        public bool CanEmpty { get; set; }

        /// <summary>
        /// Kept as plain text, and nothing in this class compiles or applies the pattern.
        /// </summary>
        public string RegularExpression { get; set; }

        public string MessageRefId { get; set; }

        public string Description { get; set; }

        public string CRC { get; set; }

        public override string ToString()
        {
            string _result = String.Empty;
            // Fields are joined unseparated; CRC and Description are omitted.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}", 
                ValidationId, TargetId, CanEmpty.ToString(), RegularExpression, MessageRefId);
        }
    }
}
