using System;
using System.IO;

namespace Jalvolio.PowerMap.Device
{
    public class IniFileSection
    {
        private string m_sSectionName;

        public IniFileSection(string SectionName)
        {
            m_sSectionName = SectionName;
        }

        //returns the name of this section
        public string getSectionName()
        {
            return m_sSectionName;
        }

        /*converts a string into key-value-pairs. 
         the string must be separated with "\n".
         lines starting with ";" are comments and are ignored*/
        public bool ParseSectionContent(string SectionContent)
        {
            try
            {
                StringReader inString = new StringReader(SectionContent);
                while (inString.Peek() >= 0)
                {
                    String line = inString.ReadLine();
                    // Only a ";" in the first column marks a comment; leading spaces make the line
                    // a normal entry.
                    if (!line.StartsWith(";"))
                    {
                        // Only continue with lines that are not comments
                        string[] KeyValues = line.Split(new char[] { '=' }, 2);
                        if (KeyValues.Length == 2)
                        {
                            // 修正共用庫存在空白問題
                            if (KeyValues[0].EndsWith(" "))
                            {
                                // Only spaces next to "=" are trimmed; leading spaces of the key
                                // and trailing spaces of the value are kept.
                                KeyValues[0] = KeyValues[0].TrimEnd();
                            }
                            if (KeyValues[1].StartsWith(" "))
                            {
                                KeyValues[1] = KeyValues[1].TrimStart();
                            }
                            // A key repeated in the section keeps its last value.
                            m_SectionContentDictionary[KeyValues[0]] = KeyValues[1];
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Any failure returns false, and the pairs parsed before it stay in the
                // dictionary.
                return false;
            }
        }
        //returns the value for the given key
        public String GetValue(string Key)
        {
            // Returns null for an unknown key.
            return m_SectionContentDictionary[Key.ToUpper()];
        }
        //stores the value with the given key in this section
        public void WriteValue(string key, string value)
        {
            m_SectionContentDictionary[key] = value;
        }
        //writes the whole section to a streamwriter
        public void WriteSection2Stream(System.IO.StreamWriter stm)
        {
            string SectionName = getSectionName();
            stm.Write("\r\n[" + SectionName + "]\r\n");
            foreach (string key in m_SectionContentDictionary.Keys)
            {
                // Lines are written in hash order, so the file order and any comment lines are not
                // preserved.
                stm.Write(key + "=" + m_SectionContentDictionary[key] + "\r\n");
            }
        }
        private IniStringDictionary m_SectionContentDictionary = new IniStringDictionary();
    }
}
