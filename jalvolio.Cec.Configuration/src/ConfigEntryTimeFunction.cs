/*
 * Holds one time-function entry that ConfigImporter reads: an id, the time-function text, a
 * synchronize flag and CRC text. It has the same shape as ConfigEntryFunction.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryTimeFunction : IConfigEntryTimeFunction
    {
        #region IID Members
        public string Id { get; set; }
        #endregion

        #region IConfigEntryTimeFunction Members

        public string TimeFunctionValue { get; set; }

        public bool IsSynchronize { get; set; }
        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // Joins Id, TimeFunctionValue and the flag as True or False, and CRC stays out.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}", Id, TimeFunctionValue, IsSynchronize.ToString());
        }
    }
}
