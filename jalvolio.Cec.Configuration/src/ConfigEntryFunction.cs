/*
 * Holds one function entry that ConfigImporter reads from the function list: an id, the function
 * text, a synchronize flag and CRC text.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryFunction : IConfigEntryFunction
    {
        #region IID Members

        public string Id { get; set; }

        #endregion

        #region IConfigEntryFunction Members

        public string FunctionValue { get; set; }

        public bool IsSynchronize { get; set; }
        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // Concatenates Id, FunctionValue and the flag as True or False, and CRC is not part of
            // the result.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}", Id, FunctionValue, IsSynchronize.ToString());
        }
    }
}
