/*
 * Holds one intersection-value entry from the configuration XML, with an id, a value, a
 * description, a setting flag and CRC text, all assigned by ConfigImporter.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryIntersectionValue : IConfigEntryIntersectionValue
    {
        #region IID Members

        public string Id { get; set; }

        #endregion

        #region IConfigEntryIntersectionValue Members

        public string IntersectionValue { get; set; }

        public string Description { get; set; }

        public bool IsSetting { get; set; }
        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // Description is part of the joined string, and the flag comes last as True or False.
            // CRC is excluded.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}", Id, IntersectionValue, Description, IsSetting.ToString());
        }
    }
}
