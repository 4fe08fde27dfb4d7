/*
 * Holds one activation-condition entry from the configuration XML: its id, value, short form,
 * group and CRC, all kept as text.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryActCond : IConfigEntryActCond
    {
        #region IID Members

        public string Id { get; set; }

        #endregion

        #region IConfigEntry Members

        public string ActCondValue { get; set; }

        public string ShortValue { get; set; }

        public string Group { get; set; }

        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // Joins Id, ActCondValue, ShortValue and Group with no separator, and CRC is left out.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}", Id, ActCondValue, ShortValue, Group);
        }

    }
}
