/*
 * Holds one scope entry read by ConfigImporter: an id, the scope text, an internal flag and CRC
 * text.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryScope : IConfigEntryScope
    {
        #region IID Members
        public string Id { get; set; }
        #endregion

        #region IConfigEntryScope Members
        public string ScopeValue { get; set; }

        public bool IsInternal { get; set; }
        public string CRC { get; set; }
        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // For Id "s1", value "Local" and IsInternal false this returns "s1LocalFalse", and CRC
            // is not part of it.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}", Id, ScopeValue, IsInternal.ToString());
        }
    }
}
