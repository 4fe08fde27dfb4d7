/*
 * Loads an INI file into memory as case-insensitive sections, lets callers read and change values
 * by section and key, and writes everything back on request. The constructor finds each bracketed
 * header and hands the lines up to the next header to IniFileSection for key/value parsing.
 * Changes stay in memory until WriteBufferedIniFile rewrites the whole file.
 */
using System;
using System.IO;

namespace Jalvolio.PowerMap.Device
{
    /// <summary>
    /// 用來操作Windows的INI檔
    /// </summary>
    public class IniFile
    {
        private IniFileSection CurrentSection;
        private IniSectionDictionary SectionDict = new IniSectionDictionary();
        private String filename = "";

        //constructor
        public IniFile(string FilePath)
        {
            string Content;
            filename = FilePath;

            if (!File.Exists(FilePath))
            {
                // A missing file is created empty and the object starts with no sections.
                File.Create(FilePath).Close();
                return;
            }
            StreamReader stm = new StreamReader(FilePath);
            while (stm.Peek() >= 0)
            {
                string line = stm.ReadLine();
                // Lines before the first header are skipped, and only a line that both starts with
                // '[' and ends with ']' opens a section.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    line = line.Substring(1, line.Length - 2);
                    // Get new Inisection and store current one in hashmap
                    CurrentSection = new IniFileSection(line);
                    Content = "";

                    // 91 is the character code of '[', so reading stops at the next header line or
                    // at end of file.
                    while (stm.Peek() != 91 && stm.Peek() >= 0)
                    {
                        Content = Content + stm.ReadLine() + "\n";
                    }

                    CurrentSection.ParseSectionContent(Content);

                    // The section is stored under its uppercased name so lookups ignore case,
                    // while the section itself keeps its original name for writing.
                    SectionDict.Add(line.ToUpper(), CurrentSection);
                }
            }
            stm.Close();
        }
        //returns the content for the given section and key
        public String GetIniValue(String section, String key)
        {
            IniFileSection IniFileSection = SectionDict[section.ToUpper()];
            if (IniFileSection == null)
                return null;

            return IniFileSection.GetValue (key);
        }
        public bool WriteIniValue ( String section, String key, String value)
		{
			// Because the name is uppercased here, a section created by this method is written
			// back with an uppercase name.
			section = section.ToUpper ();

			IniFileSection IniFileSection;
			if(!SectionDict.Contains (section.ToUpper()))
			{
				//create a new Section
				IniFileSection = new IniFileSection (section);
				SectionDict [section.ToUpper()] = IniFileSection;
			}
			else
			{
				//is already a Section
				IniFileSection = SectionDict [section.ToUpper()];
			}
			IniFileSection.WriteValue (key, value);
			return true;
		}
        //writes all sections into the file
        public bool WriteBufferedIniFile()
        {
            if (filename == "")
                return false;

            // Overwrites the file in ASCII; lines starting with ';' were dropped during parsing,
            // so they are not written back.
            StreamWriter stm = new System.IO.StreamWriter(filename, false, System.Text.Encoding.ASCII);
            foreach (IniFileSection iniSect in SectionDict.Values)
            {
                iniSect.WriteSection2Stream(stm);
            }
            stm.Close();

            return true;
        }

        public bool isSectionAvailable(String Section)
        {
            if (SectionDict[Section.ToUpper()] == null)
                return false;
            
            return true;
        }
    }
}
