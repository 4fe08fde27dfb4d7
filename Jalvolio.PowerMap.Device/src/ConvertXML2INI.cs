using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;

namespace Jalvolio.PowerMap.Device
{
    /// <summary>
    /// This Class converts an XMLDocument to an INI-File.
    /// </summary>
    public class ConvertXML2INI
    {
        #region private member declarations
        private XmlDocument m_XmlDoc;           //Referenz to the given XML-Document.
        private IniFile m_IniFile;              //Instacne of .ini-Fileformat.
        private string m_strFileName = "";      // Name of the output File
        private StreamWriter m_BufferStream;    //Stream Instiance to the temporary File.
        #endregion

        /// <summary>
        /// COnstructor to define the outout file path as well as the given XMl-Document inclunding all required information to generate an .ini-File.
        /// </summary>
        /// <param name="filename">File name of .ini-File which will be created.</param>
        /// <param name="XmlDoc">Reference to a given XML-Document.</param>
        public ConvertXML2INI(string filename,XmlDocument XmlDoc)
        {
            // set parameters
            m_strFileName=filename;
            m_XmlDoc = XmlDoc;

            //Generate .ini-File instance. This file is a temporary file. 
            //(Workaround, since some sections may be added in unsorted order)
            m_IniFile = new IniFile(m_strFileName + "0");
            // Raw lines from WriteSection and WriteIniValue go in call order to this second file,
            // which is truncated here. Keyed values written through m_IniFile go to the "0" file,
            // and MergeTemporityFiles puts the "0" content first.
            m_BufferStream = new StreamWriter(m_strFileName + "1",false,Encoding.ASCII);
        }

        /// <summary>
        /// This method triggers several functions in order to generate the required information provided by the XML-document and convert them into an .ini-File.
        /// </summary>
        private void Convert()
        {
            //Beginning of file generation.
            Trace.WriteLine("Starttime XML->INI: " + DateTime.Now.ToString());
            if (m_IniFile != null)
            {
                WriteFileInfo();
                WriteDeviceInfo();
                WriteDummyUsage();
                WriteFeatures();
                WriteDeviceCommisioning();
                WriteObjects();
            }

            //At this point the complete ini-Information are stored in a temporary File. By calling this funtion
            //the file will then be generated und touched.
            m_IniFile.WriteBufferedIniFile();
            // Closing flushes the ASCII buffer, so every line written to the "1" file is on disk
            // before anything reads it.
            m_BufferStream.Close();

            //End of file generation.
            Trace.WriteLine("Endtime XML->INI: " + DateTime.Now.ToString());
        }

        /// <summary>
        /// Searches within the XML-Document for the [FileInfo]-Section.
        /// If Found this information will be copied to the .ini-File.
        /// </summary>
        private void WriteFileInfo()
        {
            XmlNode functionNode = m_XmlDoc.SelectSingleNode("//DeviceFunction");
            // The file attributes sit on the parent of the DeviceFunction element, not on
            // DeviceFunction itself.
            XmlNode node = functionNode != null ? functionNode.ParentNode : null; // Select parent node of section "DeviceFunction" that contains the FileInfo section in its attributes
            if (node != null)
            {
                try
                {
                    // This is the output path as passed to the constructor, not a value from the
                    // XML.
                    m_IniFile.WriteIniValue("FileInfo", "fileName", m_strFileName);
                }
                catch
                {
                }

                // copy values from xml node
                try
                {
                    // A missing attribute makes .Value throw, and the catch leaves this key out.
                    m_IniFile.WriteIniValue("FileInfo", "fileVersion", node.Attributes["fileVersion"].Value);
                }
                catch
                {
                }

                try
                {
                    XmlAttribute creator = node.Attributes["fileCreator"];

                    // An absent fileCreator writes no CreatedBy key. The other attributes rely on
                    // the catch instead.
                    if (creator != null)
                    {
                        m_IniFile.WriteIniValue("FileInfo", "CreatedBy", creator.Value);
                    }
                }
                catch
                {
                }

                try
                {
                    m_IniFile.WriteIniValue("FileInfo", "CreationDate", node.Attributes["fileCreationDate"].Value);
                }
                catch
                {
                }

                try
                {
                    m_IniFile.WriteIniValue("FileInfo", "ModifiedBy", "Modified by Tool PowerMap ");
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }

                try
                {
                    m_IniFile.WriteIniValue("FileInfo", "CreationTime", node.Attributes["fileCreationTime"].Value);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }

                try
                {
                    m_IniFile.WriteIniValue("FileInfo", "ModificationDate", node.Attributes["fileModificationDate"].Value);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }

                try
                {
                    m_IniFile.WriteIniValue("FileInfo", "ModificationTime", node.Attributes["fileModificationTime"].Value);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Searches within the XML-Document for the [WriteDeviceInfo]-Section.
        /// If Found this information will be copied to the .ini-File.
        /// </summary>
        private void WriteDeviceInfo()
        {
            #region VariableInitialization
            string[] XMLNames =
                {
                    "vendorName",
                    "vendorID",
                    "productName",
                    "productID", 
                    "orderNumber",
                    "specificationRevision"
                };
            string[] ININames =
                {
                    "vendorName", 
                    "vendorNumber",
                    "productName",
                    "productNumber",
                    "orderCode",
                    "RevisionNumber"
                };
            
            XmlNode node = m_XmlDoc.SelectSingleNode("//DeviceIdentity");
            #endregion

            if (node != null)
            {
                for (int i = 0; i < XMLNames.Length; i++)
                {
                    // The search covers the whole document, not only DeviceIdentity, and takes the
                    // first match. XMLNames and ININames must keep the same length and order.
                    node = m_XmlDoc.SelectSingleNode("//" + XMLNames[i]);
                    if (node != null)
                    {
                        m_IniFile.WriteIniValue("DeviceInfo", ININames[i], node.InnerText );
                    }
                }
            }

            string[] xmlBaudRateValues = new string[]{"10 kbps" , "20 kbps" , "50 kbps" , "125 kbps" , "250 kbps" , "500 kbps" , "800 kbps" , "1000 kbps"};
            // The two arrays are parallel, so "250 kbps" being present gives BaudRate_250=1.
            string[] iniBaudRateKeys = new string[]{"BaudRate_10","BaudRate_20","BaudRate_50","BaudRate_125","BaudRate_250","BaudRate_500","BaudRate_800","BaudRate_1000"};
            string baudRate = "0";
            //Set every Baudrate either to 1 or 0 depending on the available transmission rate.
            for (int i = 0; i < xmlBaudRateValues.Length; i++)
            {
                string XPathQuery = "//supportedBaudRate[@value='" + xmlBaudRateValues[i] +"']";
                if ( m_XmlDoc.SelectSingleNode(XPathQuery) != null)
                {
                    baudRate = "1";
                }
                m_IniFile.WriteIniValue("DeviceInfo", iniBaudRateKeys[i], baudRate);
                // Reset so the next rate starts at 0. All eight keys are always written, even when
                // DeviceIdentity is absent.
                baudRate = "0";
            }
        }

        /// <summary>
        /// Searches within the XML-Document for the [SpecialFeatures]-Section.
        /// If Found this information will be copied to the .ini-File.
        /// </summary>
        private void WriteDummyUsage()
        {
            // copy data to .ini-Document
            XmlNodeList nodeList = m_XmlDoc.SelectNodes("//Dummy");
            foreach (XmlNode node in nodeList)
            {
                try
                {
                    // An entry such as "Dummy0001=1" gives key Dummy0001 and value 1. Without '=',
                    // the index [1] throws and the entry is skipped. Text after a second '=' is
                    // dropped.
                    string[] sDummy = node.Attributes["entry"].Value.Split('=');
                    m_IniFile.WriteIniValue("dummyUsage", sDummy[0], sDummy[1]);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Searches within the XML-Document for the [Features]-Section, or any Subsections that describes provided Features.
        /// If Found this information will be copied to the .ini-File.
        /// </summary>
        private void WriteFeatures()
        {
            #region subsection generalFeatures
            XmlNode node = null;
            
            node = m_XmlDoc.SelectSingleNode("//CANopenGeneralFeatures");
            if (node != null) 
            {
                string[] XMLAttributes = {"DynamicChannels","selfStartingDevice","SDORequestingDevice","Granularity","nrOfRxPDO","nrOfTxPDO","bootUpSlave","layerSettingServiceSlave" };
                // These are parallel to XMLAttributes and rename some keys, for example
                // bootUpSlave to SimpleBootUpSlave. A missing attribute skips only its own key.
                string[] INIAttributes = {"DynamicChannelsSupported","selfStartingDevice","SDORequestingDevice","Granularity","nrOfRxPDO","nrOfTxPDO","SimpleBootUpSlave","LSS_Supported" };
                
                for(int i = 0; i < INIAttributes.Length; i++)
                {
                    try
                    {
                        string sFeature = node.Attributes[XMLAttributes[i]].Value;
                        m_IniFile.WriteIniValue("DeviceInfo", INIAttributes[i], sFeature);
                    }
                    catch
                    {
                    }
                }
            }
            node = m_XmlDoc.SelectSingleNode("//CANopenMasterFeatures");

            if (node != null)
            {
                
                try
                {
                    string sFeature = node.Attributes["bootUpMaster"].Value;
                    m_IniFile.WriteIniValue("DeviceInfo", "SimpleBootUpMaster", sFeature);
                }
                catch
                {
                }
            }

            #endregion

            #region subsection DynamicChannels
            
            XmlNodeList nodeList = m_XmlDoc.SelectNodes("//DynamicChannel");
            
            if (nodeList != null)
            {
                WriteSection("DynamicChannels");
                // The section and NrOfSeg are written even when there are no channels, in which
                // case NrOfSeg=0.
                WriteIniValue("NrOfSeg", nodeList.Count.ToString());
            }

            // Channel keys are numbered from 1: Type1, Dir1 and so on.
            int i2 = 1;
            foreach (XmlNode node2 in nodeList)
            {
                string sValue = "";

                // find segment Information node
                XmlNode nSegment = node2.ChildNodes[0];
                try
                {
                    // The type is the name of the first child of the first child, converted from
                    // an IEC type name. If it is missing, only the Type key is left out.
                    sValue = nSegment.ChildNodes[0].Name;
                    sValue = Defines.ConvertIECStringTypeToCANopenDataType(sValue);
                    WriteIniValue("Type" + i2.ToString(), sValue);
                }
                catch
                { }

                // These attributes are not guarded, so a missing one throws out of WriteFeatures
                // and out of Convert.
                sValue = node2.Attributes["AccessType"].Value;
                WriteIniValue("Dir" + i2.ToString(), sValue);
                sValue = node2.Attributes["startIndex"].Value + "-" + node2.Attributes["endIndex"].Value;
                WriteIniValue("Range" + i2.ToString(), sValue);
                sValue = node2.Attributes["maxNumber"].Value;
                WriteIniValue("MaxCnt" + i2.ToString(), sValue);
                sValue = node2.Attributes["addressOffset"].Value;
                WriteIniValue("PPOffset" + i2.ToString(), sValue);
                // A blank line separates the blocks of the individual channels.
                m_BufferStream.WriteLine("");
                i2++;
            }

            #endregion
        }


        /// <summary>
        /// Searches within the XML-Document for the [WriteDeviceCommisioning]-Section.
        /// If Found this information will be copied to the .ini-File.
        /// </summary>
        private void WriteDeviceCommisioning()
        {
            string XPath = "//deviceCommissioning";
            try
            {
                
                XmlNode node = m_XmlDoc.SelectSingleNode(XPath);
                if (node == null)
                {
                    return;
                }

                WriteSection("deviceCommissioning");
                // A missing attribute ends the section at that key. Keys already written stay, and
                // later ones are dropped.
                WriteIniValue("nodeID", node.Attributes["nodeID"].Value);
                WriteIniValue("nodeName", node.Attributes["nodeName"].Value);
                
                // Only the number before the first space is kept, so "250 kbps" gives
                // baudRate=250.
                string[] pieces = node.Attributes["actualBaudRate"].Value.Split(' ');
                WriteIniValue("baudRate", pieces[0]);
                WriteIniValue("netNumber", node.Attributes["networkNumber"].Value);
                WriteIniValue("networkName", node.Attributes["networkName"].Value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches within the XML-Document for the [MandatoryObjects]-Section.
        /// If Found this information will be copied to the .ini-File.
        /// Moreover information about the [ManufacturerObjects]- und [OptionalObjects]-Section will be copied.
        /// </summary>
        private void WriteObjects()
        {
            int nMandatoryConter = 0;
            int nManufacturerCounter = 0;
            int nOptionalCounter = 0;

            foreach(XmlNode node in m_XmlDoc.SelectNodes("//CANopenObject"))
            {
                string sTmp = node.Attributes["index"].Value;
                // The character code of the first index digit decides the section: 50 to 53 are
                // '2' to '5', so an index such as "2000" or "5FFF" counts as a manufacturer
                // object.
                Int32 firstIndexDigitCode = System.Convert.ToInt32(node.Attributes["index"].Value[0]);
                if(firstIndexDigitCode >= 50 && firstIndexDigitCode <= 53)
                {
                    nManufacturerCounter++;
                    // The index is stored without a prefix, so "0x" is added here. Each section
                    // counts from 1.
                    m_IniFile.WriteIniValue("ManufacturerObjects",nManufacturerCounter.ToString(),"0x"+node.Attributes["index"].Value); 
                }
                else if ((node.Attributes["index"].Value == "1000") ||
                        (node.Attributes["index"].Value == "1001") ||
                        (node.Attributes["index"].Value == "1018"))
                {
                    nMandatoryConter++;
                    m_IniFile.WriteIniValue("MandatoryObjects",nMandatoryConter.ToString(),"0x"+node.Attributes["index"].Value);
                }
                else
                {
                    nOptionalCounter++;
                    m_IniFile.WriteIniValue("OptionalObjects",nOptionalCounter.ToString(),"0x"+node.Attributes["index"].Value);
                }

                AddIndexSection(node, "");
            }

            //At the End of the sections write the number of each section.
            // WriteManufacturerObjects Section
            m_IniFile.WriteIniValue("ManufacturerObjects","SupportedObjects",nManufacturerCounter.ToString());
            // After the numbered entries, each section gets its total and a ";" key with an empty
            // value.
            m_IniFile.WriteIniValue("ManufacturerObjects", ";", "");
            // WriteMandatory Section
            m_IniFile.WriteIniValue("MandatoryObjects","SupportedObjects",nMandatoryConter.ToString());
            m_IniFile.WriteIniValue("MandatoryObjects", ";", "");
            // WriteOptional Section
            m_IniFile.WriteIniValue("OptionalObjects","SupportedObjects",nOptionalCounter.ToString());
            m_IniFile.WriteIniValue("OptionalObjects", ";", "");
        }

        /// <summary>
        /// This methods is responsible for transforming all entities from the <paramref name="node" />
        /// regarding the CANOpenObject. This code is required for transforming
        /// all entities while using recursive methods.
        /// </summary>
        /// <param name="node">This node contains all XmlNodes of the CANOpenObject.</param>
        /// <param name="strParentIndex">If contained, this information describes the hierarchy of a parent index.</param>
        private void AddIndexSection(XmlNode node, string strParentIndex)
        {
            // A blank line is written before every object and sub-index section.
            m_BufferStream.WriteLine("");
            string section = "";
            if (strParentIndex != "")
            {
                // The parent's section name is extended, so index "1018" with subIndex "1" gives
                // section "1018sub1".
                section = strParentIndex + "sub" + node.Attributes["subIndex"].Value;
            }
            else
            {
                section = node.Attributes["index"].Value;
            }
            // Add *.ini-Section
            WriteSection(section);

            try
            {
                WriteIniValue("ParameterName", node.Attributes["name"].Value);
            }
            catch
            {
            }

            string[] INIAttributes = 
                {
                    "ObjectType",
                    "dataType",
                    "LowLimit",
                    "HighLimit",
                    "AccessType",
                    "DefaultValue",
                    "PDOMapping",
                    "objFlags",
                    "actualValue"
                };

            for (int i = 0; i < INIAttributes.Length; i++)
            {
                try
                {
                    // The last entry, actualValue, is written under the key ParameterValue. The
                    // other attributes keep their names and are skipped when empty.
                    if (i != INIAttributes.Length - 1)
                    {
                        if (!node.Attributes[INIAttributes[i]].Value.Equals(""))
                        {
                            WriteIniValue(INIAttributes[i], node.Attributes[INIAttributes[i]].Value);
                        }
                    }
                    else
                    {
                        if (node.Attributes["actualValue"] != null && !node.Attributes["actualValue"].Value.Equals(""))
                        {
                            WriteIniValue("ParameterValue", node.Attributes["actualValue"].Value);
                        }
                    }
                }
                catch //Node does not contain the available Attributes
                { }
            }

            if (node.Attributes["uniqueID"] != null)
            {
                XmlNode paramNode;
                // The uniqueID is placed inside single quotes in the XPath, so it must not contain
                // one.
                string XPath = "//parameter[@uniqueID='" + node.Attributes["uniqueID"].Value + "']";
                paramNode = m_XmlDoc.SelectSingleNode(XPath);
                if (paramNode != null)
                {
                    if (paramNode.Attributes["access"] != null)
                    {
                        string sAccess = Defines.ConvertParamAccess2ObjectAccessType(paramNode.Attributes["access"].Value);
                        // Values from the referenced parameter are written after those taken from
                        // the object's attributes. The same key can therefore appear twice in one
                        // section.
                        WriteIniValue("AccessType", sAccess);
                    }

                    foreach (XmlNode node2 in paramNode.ChildNodes)
                    {
                        if (node2.Name == "actualValue")
                        {
                            WriteIniValue("ParameterValue", node2.Attributes["value"].Value);
                        }
                        if (node2.Name == "DefaultValue")
                        {
                            WriteIniValue("DefaultValue", node2.Attributes["value"].Value);
                        }
                        if (node2.Name == "allowedValues")
                        {
                            try
                            {
                                // "//" after the parameter path matches the first minValue at any
                                // depth below it. Both limits share one try: a missing minValue
                                // skips both, while a missing maxValue keeps LowLimit.
                                XmlNode currNode = m_XmlDoc.SelectSingleNode(XPath + "//minValue");
                                WriteIniValue("LowLimit", currNode.Attributes["value"].Value); 
                                currNode = m_XmlDoc.SelectSingleNode(XPath + "//maxValue");
                                WriteIniValue("HighLimit", currNode.Attributes["value"].Value); 
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            
            if (node.HasChildNodes)
            {
                // Every child node counts as a sub-index and is recursed into. Its sections follow
                // the parent's keys after a blank line.
                WriteIniValue("subNumber", "0x" + Defines.ConvertToHexadecimalString(node.ChildNodes.Count));
                m_BufferStream.WriteLine("");
                // iterate subIndizes
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    AddIndexSection(node2, section);
                }
            }
        }

        /// <summary>
        /// Writes a given section inn an .ini-File.
        /// </summary>
        /// <param name="section">Section Name</param>
        private void WriteSection(string section)
        {
            string sValue = "[" + section + "]";
            m_BufferStream.WriteLine(sValue);
        }

        /// <summary>
        /// Writes a given section, key and value in an .ini-File.
        /// </summary>
        /// <param name="key">Key name</param>
        /// <param name="sValue">value name</param>
        private void WriteIniValue(string key, string sValue)
        {
            // A null key or value writes nothing, so no line with a missing half is produced.
            if ((key != null) && (sValue != null))
            {
                string sUValue = key + "=" + sValue;
                m_BufferStream.WriteLine(sUValue);
            }
        }

        /// <summary>
        /// This memthods merges all previously stored temporary files.
        /// This ensures correctness because during the serialization of the binaries.
        /// The sections need to be in ascending order.
        /// </summary>
        private void MergeTemporityFiles()
        {
            // Both temporary files are opened before the backup, so they must exist even when the
            // output does not.
            System.IO.StreamReader reader1 = new System.IO.StreamReader(m_strFileName + "0", Encoding.ASCII);
            System.IO.StreamReader reader2 = new System.IO.StreamReader(m_strFileName + "1", Encoding.ASCII);

            if (File.Exists(m_strFileName))
            {
                try
                {
                    // The previous output is kept as .bak and overwritten each time. A copy
                    // failure is only traced, and the merge still goes ahead.
                    File.Copy(m_strFileName , m_strFileName + ".bak", true);
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex.Message + ex.StackTrace);
                }
            }

            try
            {
                System.IO.StreamWriter Writer = new System.IO.StreamWriter(m_strFileName,false,Encoding.ASCII);
                Writer.Write(reader1.ReadToEnd());
                Writer.Write(reader2.ReadToEnd());

                Writer.Close();
                reader1.Close();
                reader2.Close();
                // The temporary files are deleted only after the merged file has been written and
                // all streams are closed.
                File.Delete(m_strFileName + "0");
                File.Delete(m_strFileName + "1");
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message + ex.StackTrace);
            }
        }  
    }
}
