/*
 * Holds one data-type entry that ConfigImporter builds from a data-type element: an id, the value
 * text, a group, CRC text and a boolean flag.
 */
using System;
using jalvolio.Cec.CeContracts;
using System.Globalization;

namespace jalvolio.Cec.Configuration
{
    public class ConfigEntryDataType : IConfigEntryDataType
    {
        #region IID Members

        public string Id { get; set; }

        #endregion

        #region IConfigEntryDataType Members

        public string DatatypeValue { get; set; }

        public bool IsBooleanDataType { get; set; }

        public string Group { get; set; }
        public string CRC { get; set; }

        #endregion

        public override string ToString()
        {
            string _result = String.Empty;
            // The flag prints as True or False, so Id "d1", value "BOOL", true and group "g" give
            // "d1BOOLTrueg", and CRC is not included.
            return String.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}", Id, DatatypeValue, IsBooleanDataType.ToString(), Group);
        }
    }
}
