/*
 * Holds the forced, bypassed and null markers, each as a display string plus an id, together with
 * one CRC for the whole group. ConfigImporter fills it from a single static-constants element
 * rather than from a list.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryStaticConstants : IConfigEntryStaticConstants
    {
        #region IConfigEntryStaticConstants Members

        public string CeForcedString { get; set; }

        public string CeBypassedString { get; set; }

        public string CeNULLString { get; set; }

        public string CeForcedId { get; set; }

        public string CeBypassedId { get; set; }

        public string CeNULLId { get; set; }
        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // The three strings come first and then the three ids, with no separators and without
            // CRC.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}{5}",
                CeForcedString, CeBypassedString, CeNULLString,
                CeForcedId, CeBypassedId, CeNULLId);
        }
    }
}
