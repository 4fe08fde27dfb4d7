using System;
using System.Collections.Generic;
using System.Text;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// CRC checks of chart objects and configuration entries. A CRC is the CheckCRC32 of the
    /// object's ToString() text (ASCII), written as "XX-XX-XX-XX".
    /// </summary>
    public static class IntegrityChecker
    {
        public static string GetCrcFromString(string text)
        {
            return BitConverter.ToString(new CheckCRC32().ComputeHash(Encoding.ASCII.GetBytes(text ?? string.Empty)));
        }

        private static bool Check(string crc, object item)
        {
            return item != null && GetCrcFromString(item.ToString()) == crc;
        }

        public static bool CheckCeObject(CEObject ceObject)
        {
            return Check(ceObject?.CRC, ceObject);
        }

        public static bool CheckIecVariable(IecVariable iecVariable)
        {
            return Check(iecVariable?.CRC, iecVariable);
        }

        public static bool CheckIntersection(SingleIntersection intersection)
        {
            return Check(intersection?.CRC, intersection);
        }

        public static bool CheckCeInformation(CEInformation information)
        {
            return Check(information?.CRC, information);
        }

        /// <summary>
        /// True when every entry of every list (and the static constants) carries the CRC of its
        /// text; lists that are not set are skipped.
        /// </summary>
        public static bool CheckCeConfigEntries(IAllConfigEntries entries)
        {
            if (entries == null)
            {
                return false;
            }
            foreach (KeyValuePair<string, object> entry in GetEntries(entries))
            {
                if (!Check(entry.Key, entry.Value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when both configurations hold the same entries (same text and CRC) in the same
        /// order.
        /// </summary>
        public static bool CompareCeConfigEntries(IAllConfigEntries first, IAllConfigEntries second)
        {
            if (first == null || second == null)
            {
                return false;
            }
            List<KeyValuePair<string, object>> a = GetEntries(first);
            List<KeyValuePair<string, object>> b = GetEntries(second);
            if (a.Count != b.Count)
            {
                return false;
            }
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i].Key != b[i].Key || a[i].Value.ToString() != b[i].Value.ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// All configuration entries as (stored CRC, entry) pairs, list by list.
        /// </summary>
        private static List<KeyValuePair<string, object>> GetEntries(IAllConfigEntries entries)
        {
            List<KeyValuePair<string, object>> result = new List<KeyValuePair<string, object>>();
            if (entries.ConfigDataTypes != null)
                entries.ConfigDataTypes.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigActConds != null)
                entries.ConfigActConds.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigScopes != null)
                entries.ConfigScopes.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigFunctions != null)
                entries.ConfigFunctions.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigTimeFunctions != null)
                entries.ConfigTimeFunctions.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigIntersectionValues != null)
                entries.ConfigIntersectionValues.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            if (entries.ConfigStaticConstants != null)
                result.Add(new KeyValuePair<string, object>(entries.ConfigStaticConstants.CRC, entries.ConfigStaticConstants));
            if (entries.ValidationEntries != null)
                entries.ValidationEntries.ForEach(e => result.Add(new KeyValuePair<string, object>(e.CRC, e)));
            return result;
        }
    }
}
