/*
 * Reads a CANopen device description in INI form through IniFile and builds an ISO 15745-style
 * XmlDocument holding two profiles, a device profile and a communication-network profile, then
 * saves it beside the source file. The constructor does all the work: Convert first builds the
 * empty template, then each later step finds its target element by XPath (//ProfileBody,
 * //DeviceFunction, //CANopenObjectList, //ApplicationLayers, //NetworkManagement, //baudRate), so
 * the template must exist before any fill step runs. The steps share xmlDoc, iniFile and the
 * isValidEDS flag, which is cleared when an object or a dynamic channel can't be read.
 * CreateAttributeWithINIValue is the common helper; it returns null for an empty INI value so that
 * callers leave the attribute out. Callers read the result through Get and IsValidEDS after
 * construction.
 */
using System;
using System.Xml;
using System.IO;


/*
 * idx#ParameterName = "pappel"; 
 * idx#ObjectType    = "7"; 
 * idx#DataType      = "0009"; 
 * idx#LowLimit      = "1.0"; 
 * idx#HighLimit     = "10.0"; 
 * idx#AccessType    = "rw"; 
 * idx#DefaultValue  = "1.0"; 
 * idx#PDOMapping    = "0"; 
 * idx#ObjFlags      = "1"; 
 * idx#ParameterValue= "5"; 
 */

namespace Jalvolio.PowerMap.Device
{
    public class ConvertINI2XML
    {
        /// <summary>
        /// Built in CreateXmlTemplate during Convert, so it is only populated once the constructor
        /// has finished.
        /// </summary>
        XmlDocument xmlDoc;
        /// <summary>
        /// Opened on sFileName at the start of Convert; every later step reads its values from
        /// here.
        /// </summary>
        IniFile iniFile;
        String sFileName="";
        /// <summary>
        /// Starts true and is only ever set to false: when a listed object has no ParameterName,
        /// when the sub-object scan reaches the 256 bound, or when a dynamic-channel segment
        /// throws. Nothing sets it back to true.
        /// </summary>
        bool isValidEDS = true;

        /// <summary>
        /// The whole conversion and the file write happen synchronously in the constructor, and
        /// exceptions from Convert or Save reach the caller. The output path is the input path with
        /// ".xdc" appended, so "node.eds" becomes "node.eds.xdc".
        /// </summary>
        public ConvertINI2XML(String filename)
        {
            sFileName = filename;
            System.Diagnostics.Trace.WriteLine("Starttime INI->XML: " + System.DateTime.Now.ToString());

            

            // Save must come after Convert because xmlDoc is only created inside it.
            Convert();
            xmlDoc.Save(sFileName + ".xdc");
            System.Diagnostics.Trace.WriteLine("Endtime INI->XML: " + System.DateTime.Now.ToString());
        }

        /// <summary>
        /// Returns the document that was just saved; changes made to it afterwards are not written
        /// back to disk.
        /// </summary>
        public XmlDocument Get()
        {
            return xmlDoc;
        }

        /// <summary>
        /// Returns false if EDS file is not valid
        /// </summary>
        /// <returns></returns>
        public bool IsValidEDS()
        {
            // Reflects only the checks made during conversion; true means no step flagged a
            // failure, not that every INI entry was validated.
            return isValidEDS;
        }


        #region converter

        /// <summary>
        /// Converts the CANopen Daemon Ini file into an XML-File 
        /// </summary>
        private void Convert()
        {
            // The order is needed. CreateXmlTemplate already reads RevisionNumber and Description,
            // so iniFile must be open first. ConvertDeviceCommissioning appends under the
            // NetworkManagement element that FillCommunicationBody may create.
            // AnalyseMaxPDONumbers needs both CANopenGeneralFeatures and object 1004. When
            // NetworkManagement is missing, the last two steps swallow the resulting exception and
            // add nothing.
            iniFile = new IniFile(sFileName);

            CreateXmlTemplate();
            AddFileInfoMembers();
            FillProfileBody();
            FillCommunicationBody();
            ConvertDeviceCommissioning();
            AnalyseMaxPDONumbers();
        }

        /// <summary>
        /// Creates the XML-Template for the Footprint file
        /// </summary>
        private void CreateXmlTemplate()
        {
            xmlDoc = new XmlDocument();

            if (xmlDoc != null)
            {
                //create profile container
                XmlNode profileContainer = xmlDoc.CreateElement("ISO15745ProfileContainer");


                //create profile
                XmlNode iso15745Profile = xmlDoc.CreateElement("ISO15745Profile");


                //fill profile container
                iso15745Profile.AppendChild(xmlDoc.CreateElement("ProfileHeader"));
                // The header children are addressed by position further down: 0
                // ProfileIdentification, 1 ProfileRevision, 2 ProfileName, 3 ProfileSource, 4
                // ProfileClassID, 5 ISO15745Reference. Reordering these appends would make the
                // later index-based writes land on the wrong elements.
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ProfileIdentification"));
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ProfileRevision"));
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ProfileName"));
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ProfileSource"));
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ProfileClassID"));
                iso15745Profile.ChildNodes[0].AppendChild(xmlDoc.CreateElement("ISO15745Reference"));
                // Count is 6 at this point, so index 5 (ISO15745Reference) receives the part,
                // edition and technology children.
                int IISO15745ReferenceIndex = iso15745Profile.ChildNodes[0].ChildNodes.Count;
                iso15745Profile.ChildNodes[0].ChildNodes[IISO15745ReferenceIndex - 1].AppendChild(xmlDoc.CreateElement("ISO15745Part"));
                iso15745Profile.ChildNodes[0].ChildNodes[IISO15745ReferenceIndex - 1].AppendChild(xmlDoc.CreateElement("ISO15745Edition"));
                iso15745Profile.ChildNodes[0].ChildNodes[IISO15745ReferenceIndex - 1].AppendChild(xmlDoc.CreateElement("ProfileTechnology"));

                // Revision and name are written before the clone below, so both profiles carry the
                // same values.
                iso15745Profile.ChildNodes[0].ChildNodes[1].InnerText = iniFile.GetIniValue("DeviceInfo", "RevisionNumber");
                iso15745Profile.ChildNodes[0].ChildNodes[2].InnerText = iniFile.GetIniValue("FileInfo", "Description");
                //device bodies
                XmlNode CommunicationNetProfile = iso15745Profile.Clone();

                // XmlNode.Clone is a deep copy, so the communication profile already has its own
                // header with revision and name. Only the values set from here on differ between
                // the two profiles.
                iso15745Profile.ChildNodes[0].ChildNodes[0].InnerText = "CAN device profile";
                iso15745Profile.ChildNodes[0].ChildNodes[4].InnerText = "Device";

                //CommunicationNet bodies
                CommunicationNetProfile.ChildNodes[0].ChildNodes[0].InnerText = "CAN comm net profile";
                // ProfileClassID is what tells the two profiles apart: "Device" here and
                // "CommunicationNetwork" in the clone.
                CommunicationNetProfile.ChildNodes[0].ChildNodes[4].InnerText = "CommunicationNetwork";

                // Each ProfileBody is appended after the header and becomes the profile's second
                // child. The device body holds DeviceFunction and the communication body holds
                // ApplicationLayers, and later steps rely on these element names being unique in
                // the document.
                iso15745Profile.AppendChild(CreateDeviceBodyTemplate(xmlDoc.CreateElement("ProfileBody")));
                CommunicationNetProfile.AppendChild(CreateCommunicationBodyTemplate(xmlDoc.CreateElement("ProfileBody")));

                profileContainer.AppendChild(iso15745Profile);
                profileContainer.AppendChild(CommunicationNetProfile);
                // Declares the XML Schema instance prefix on the root element.
                XmlAttribute att = xmlDoc.CreateAttribute("xmlns:xsi");

                att.Value = "http://www.w3.org/2001/XMLSchema-instance";
                profileContainer.Attributes.Append(att);


                xmlDoc.AppendChild(profileContainer);



                //Insert standalone="yes" tag in the node <?xml version="1.0" standalone="yes" ?>
                XmlDeclaration xmldecl;
                // The declaration is inserted ahead of the root after the root has been appended,
                // so it ends up as the document's first node, with version 1.0, utf-8 and
                // standalone="yes".
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                xmlDoc.InsertBefore(xmldecl, profileContainer);
            }
        }

        /// <summary>
        /// Creates the Communication body template for the Footprint file
        /// </summary>
        /// <param name="bodyNode"></param>
        /// <returns></returns>
        private XmlNode CreateCommunicationBodyTemplate(XmlNode bodyNode)
        {

            // Layout used by later XPath lookups: ChildNodes[0] is ApplicationLayers with
            // CANopenObjectList inside it, and ChildNodes[1] is TransportLayers with PhysicalLayer
            // and then baudRate inside it.
            bodyNode.AppendChild(xmlDoc.CreateElement("ApplicationLayers"));
            //create xml object list node and append it to application node
            bodyNode.ChildNodes[0].AppendChild(xmlDoc.CreateElement("CANopenObjectList"));
            //create transportlayer node; append children physicallayer and interfaceslist to it
            bodyNode.AppendChild(xmlDoc.CreateElement("TransportLayers"));
            bodyNode.ChildNodes[1].AppendChild(xmlDoc.CreateElement("PhysicalLayer"));
            bodyNode.ChildNodes[1].ChildNodes[0].AppendChild(xmlDoc.CreateElement("baudRate"));


            return bodyNode;
        }

        /// <summary>
        /// Creates the device body template for the Footprint file
        /// </summary>
        /// <param name="bodyNode"></param>
        /// <returns></returns>
        private XmlNode CreateDeviceBodyTemplate(XmlNode bodyNode)
        {
            // Builds DeviceFunction > capabilities > characteristicsList > characteristic, holding
            // characteristicName and characteristicContent. Each of these has a g_labels/label
            // with lang="us_en" and no text.
            XmlAttribute att = null;
            //create capabilities node and characteristicsList list node and append it to application node
            XmlNode newNode = xmlDoc.CreateElement("capabilities");

            newNode.AppendChild(xmlDoc.CreateElement("characteristicsList"));
            newNode.ChildNodes[0].AppendChild(xmlDoc.CreateElement("characteristic"));

            //characteristicName and characteristicContent
            XmlNode characteristicName = xmlDoc.CreateElement("characteristicName");
            XmlNode characteristicContent = xmlDoc.CreateElement("characteristicContent");

            XmlNode g_labels = xmlDoc.CreateElement("g_labels");
            g_labels.AppendChild(xmlDoc.CreateElement("label"));
            att = xmlDoc.CreateAttribute("lang");
            att.Value = "us_en";
            g_labels.ChildNodes[0].Attributes.Append(att);
            characteristicName.AppendChild(g_labels);
            // A clone is appended rather than the same g_labels node, because appending one node
            // to a second parent would move it out of characteristicName.
            characteristicContent.AppendChild(g_labels.Clone());

            newNode.ChildNodes[0].ChildNodes[0].AppendChild(characteristicName);
            newNode.ChildNodes[0].ChildNodes[0].AppendChild(characteristicContent);

            bodyNode.AppendChild(xmlDoc.CreateElement("DeviceFunction"));
            bodyNode.ChildNodes[0].AppendChild(newNode);

            return bodyNode;
        }

        /// <summary>
        /// Adds fileInfo attributes to profile body
        /// </summary>
        private void AddFileInfoMembers()
        {
            // Matches both the device and the communication ProfileBody, so both receive the same
            // file attributes.
            string profilebodyNodePath = "//ProfileBody";

            //each File supported by XDC-Runtime has its own profile body
            foreach (XmlNode profilebodyNode in xmlDoc.SelectNodes(profilebodyNodePath))
            {

                // When the INI value is empty the helper returns null. The try/catch blocks here
                // and the null checks below both leave that attribute out, and any exception from
                // appending is discarded.
                try
                {
                    profilebodyNode.Attributes.Append(CreateAttributeWithINIValue("FileInfo", "fileName", "fileName"));
                }
                catch { }
                try
                {
                    profilebodyNode.Attributes.Append(CreateAttributeWithINIValue("FileInfo", "fileVersion", "fileVersion"));
                }
                catch { }

                try
                {
                    // INI key and XML attribute names differ here, for example CreatedBy becomes
                    // fileCreator.
                    profilebodyNode.Attributes.Append(CreateAttributeWithINIValue("FileInfo", "CreatedBy", "fileCreator"));
                }
                catch { }
                try
                {
                    profilebodyNode.Attributes.Append(CreateAttributeWithINIValue("FileInfo", "CreationDate", "fileCreationDate"));
                }
                catch { }
                XmlAttribute tmp = CreateAttributeWithINIValue("FileInfo", "CreationTime", "fileCreationTime");
                if (tmp != null)
                {
                    profilebodyNode.Attributes.Append(tmp);
                }

                tmp = CreateAttributeWithINIValue("FileInfo", "ModificationDate", "fileModificationDate");
                if (tmp != null)
                {
                    profilebodyNode.Attributes.Append(tmp);
                }

                tmp = CreateAttributeWithINIValue("FileInfo", "ModificationTime", "fileModificationTime");
                if (tmp != null)
                {
                    profilebodyNode.Attributes.Append(tmp);
                }

                // fileModifiedBy gets a fixed text regardless of what the INI file contains.
                tmp = xmlDoc.CreateAttribute("fileModifiedBy");
                tmp.Value = "PowerMap by Jalvolio Software GmbH";
                profilebodyNode.Attributes.Append(tmp);

                if (tmp != null)
                {
                    profilebodyNode.Attributes.Append(tmp);
                }
            }
        }

        /// <summary>
        /// Fills the Device body with node vendor data
        /// </summary>
        private void FillProfileBody()
        {
            XmlNode deviceIdentity = null;
            // DeviceFunction only exists in the device profile, so its parent is the device
            // ProfileBody.
            XmlNode DeviceProfileBody = xmlDoc.SelectSingleNode("//DeviceFunction").ParentNode; 

            String vName = iniFile.GetIniValue("DeviceInfo", "vendorName");
            // vendorName is required. When it is empty, no DeviceIdentity is written at all, even
            // if the other vendor keys are present.
            if (vName != "")
            {
                deviceIdentity = xmlDoc.CreateElement("DeviceIdentity");
                XmlNode deviceName = xmlDoc.CreateElement("vendorName");
                deviceName.InnerText = vName;
                deviceIdentity.AppendChild(deviceName);
            }
            else
            {
                return;
            }

            // The arguments are (INI key, XML element name), for example vendorNumber becomes
            // vendorID. Each element is written with readOnly="true" and is skipped when its INI
            // value is empty.
            AddVendorElement(deviceIdentity, "vendorNumber", "vendorID");
            AddVendorElement(deviceIdentity, "productName", "productName");
            AddVendorElement(deviceIdentity, "productNumber", "productID");
            AddVendorElement(deviceIdentity, "orderCode", "orderNumber");
            AddVendorElement(deviceIdentity, "RevisionNumber", "specificationRevision");

            DeviceProfileBody.AppendChild(deviceIdentity);
        }

        /// <summary>
        /// Fills the Communication body with Ini file data
        /// </summary>
        private void FillCommunicationBody()
        {
            String sTmp = "";
            String tmpString;
            string objectListXPath = "//CANopenObjectList";

            XmlAttribute attr = null;
            XmlNode communicationNode = xmlDoc.SelectSingleNode(objectListXPath);
            XmlNode canopenObjectNode = null;
            int supportedObjects = 0;  //there are mandatory, optional and manufacturer objects


            #region Communication Objects
            //parse the ini-file for "MandatoryObjects",...Values are: 0000, 1000,etc
            supportedObjects = System.Convert.ToInt16(iniFile.GetIniValue("MandatoryObjects", "SupportedObjects"));
            // Convert.ToInt16 throws on text that isn't a decimal integer, and nothing here
            // catches it, so a malformed count aborts the whole constructor. The parsed count is
            // also stored as an attribute on CANopenObjectList.
            attr = xmlDoc.CreateAttribute("MandatoryObjects");
            attr.Value = supportedObjects.ToString();
            communicationNode.Attributes.Append(attr);

            // Objects are listed under the keys 1..N of the section, hence i + 1. The node is
            // appended even when CreateObject fails, in which case it carries only its index
            // attribute.
            for (int i = 0; i < supportedObjects; i++)
            {
                attr = null;
                canopenObjectNode = xmlDoc.CreateElement("CANopenObject");
                if (!CreateObject(canopenObjectNode, "MandatoryObjects", i + 1, false))
                {
                    isValidEDS = false;
                }
                communicationNode.AppendChild(canopenObjectNode);
                canopenObjectNode = null;
            }

            //parse the ini-file for "OptionalObjects",...Values are: 0000, 1000,etc
            supportedObjects = System.Convert.ToInt16(iniFile.GetIniValue("OptionalObjects", "SupportedObjects"));
            // Same handling as the mandatory objects, for the OptionalObjects section.
            attr = xmlDoc.CreateAttribute("OptionalObjects");
            attr.Value = supportedObjects.ToString();
            communicationNode.Attributes.Append(attr);

            for (int i = 0; i < supportedObjects; i++)
            {
                attr = null;
                canopenObjectNode = xmlDoc.CreateElement("CANopenObject");
                if (!CreateObject(canopenObjectNode, "OptionalObjects", i + 1, false))
                {
                    isValidEDS = false;
                }
                communicationNode.AppendChild(canopenObjectNode);
                canopenObjectNode = null;
            }

            //parse the ini-file for "ManufacturerObjects",...Values are: 0000, 1000,etc
            supportedObjects = System.Convert.ToInt16(iniFile.GetIniValue("ManufacturerObjects", "SupportedObjects"));
            // Same handling again, for the ManufacturerObjects section.
            attr = xmlDoc.CreateAttribute("ManufacturerObjects");
            attr.Value = supportedObjects.ToString();
            communicationNode.Attributes.Append(attr);

            for (int i = 0; i < supportedObjects; i++)
            {
                attr = null;
                canopenObjectNode = xmlDoc.CreateElement("CANopenObject");
                if (!CreateObject(canopenObjectNode, "ManufacturerObjects", i + 1, false))
                {
                    isValidEDS = false;
                }
                communicationNode.AppendChild(canopenObjectNode);
                canopenObjectNode = null;
            }
            #endregion
            #region CANopen GeneralFeatures
            XmlNode xmlNetworkManagementNode = null;

            sTmp = iniFile.GetIniValue("DeviceInfo", "DynamicChannelsSupported");
            tmpString = iniFile.GetIniValue("DeviceInfo", "Granularity");
            // NetworkManagement is built only when both DynamicChannelsSupported and Granularity
            // are non-empty. Without it there are no general or master features,
            // ConvertDeviceCommissioning adds nothing and AnalyseMaxPDONumbers changes nothing.
            if (sTmp != "" && tmpString != "")
            {
                xmlNetworkManagementNode = xmlDoc.CreateElement("NetworkManagement");
                xmlNetworkManagementNode.AppendChild(xmlDoc.CreateElement("CANopenGeneralFeatures"));

                //First Dynamic Channels
                string[] xmlAttributeNames = { "DynamicChannels",
                                               "selfStartingDevice",
                                               "SDORequestingDevice",
                                               "Granularity",
                                               "nrOfRxPDO",
                                               "nrOfTxPDO",
                                               "bootUpSlave",
                                               "layerSettingServiceSlave"
                                             };

                // Paired by position with xmlAttributeNames, so both arrays must keep the same
                // length and order. For example, INI SimpleBootUpSlave becomes bootUpSlave and
                // LSS_Supported becomes layerSettingServiceSlave.
                string[] iniAttributeNames = { "DynamicChannelsSupported",
                                               "selfStartingDevice",
                                               "SDORequestingDevice",
                                               "Granularity",
                                               "nrOfRxPDO",
                                               "nrOfTxPDO",
                                               "SimpleBootUpSlave",
                                               "LSS_Supported"
                                             };

                for (int i = 0; i < iniAttributeNames.Length; i++)
                {
                    try
                    {
                        attr = xmlDoc.CreateAttribute(xmlAttributeNames[i]);
                        attr.Value = iniFile.GetIniValue("DeviceInfo", iniAttributeNames[i]);
                        // The last child is the CANopenGeneralFeatures just added. Empty INI
                        // values are still written as empty attributes, and AnalyseMaxPDONumbers
                        // relies on this when it checks nrOfTxPDO for "".
                        xmlNetworkManagementNode.ChildNodes[xmlNetworkManagementNode.ChildNodes.Count - 1].Attributes.Append(attr);
                    }
                    catch { }
                }

                //create DynamicChannels
                if (sTmp != "0")
                {
                    // A DynamicChannelsSupported value of "0" means no dynamic channels; any other
                    // non-empty text builds them.
                    CreateDynamicChannels();
                }

                // ApplicationLayers' parent is the communication ProfileBody, so NetworkManagement
                // becomes a sibling of ApplicationLayers and TransportLayers.
                xmlDoc.SelectSingleNode("//ApplicationLayers").ParentNode.AppendChild(xmlNetworkManagementNode);
                #endregion
                #region CANopen MasterFeatures
                sTmp = iniFile.GetIniValue("DeviceInfo", "SimpleBootUpMaster");
                if (xmlNetworkManagementNode != null && sTmp != "")
                {
                    xmlNetworkManagementNode.AppendChild(xmlDoc.CreateElement("CANopenMasterFeatures"));
                    //bootupmaster
                    attr = xmlDoc.CreateAttribute("bootUpMaster");
                    attr.Value = sTmp;
                    // The last child is now CANopenMasterFeatures, which sits after
                    // CANopenGeneralFeatures.
                    xmlNetworkManagementNode.ChildNodes[xmlNetworkManagementNode.ChildNodes.Count - 1].Attributes.Append(attr);
                }
                #endregion
            }
            #region Dummy
            tmpString = "Dummy0001";
            // Only Dummy0001 is probed to decide whether the dummyUsage element is built. When it
            // is empty, no dummyUsage element appears even if other Dummy keys exist.
            sTmp = iniFile.GetIniValue("dummyUsage", tmpString);
            XmlNode dummyNode = xmlDoc.CreateElement("dummyUsage");
            if (sTmp != "")
            {
                //Support up to 7 Dummys
                for (int i = 1; i < 8; i++)
                {
                    // i is always a single digit (1 to 7), so "000" + i always yields four digits,
                    // from Dummy0001 to Dummy0007.
                    tmpString = "Dummy000" + i.ToString();
                    attr = CreateAttributeWithINIValue("dummyUsage", tmpString, "entry");
                    if (attr != null)
                    {
                        dummyNode.AppendChild(xmlDoc.CreateElement("Dummy"));
                        //append Dummy like DummyXXXX=XX
                        attr.Value = tmpString + "=" + attr.Value;
                        dummyNode.ChildNodes[dummyNode.ChildNodes.Count - 1].Attributes.Append(attr);
                    }

                }
                xmlDoc.SelectSingleNode("//ApplicationLayers").AppendChild(dummyNode);
            }
            #endregion
            #region Phys Layer
            XmlNode basenode = xmlDoc.SelectSingleNode("//baudRate");
            // Paired by position with entryBaudr: the INI key at index i is written out as the
            // label at the same index.
            string[] supportedBaudr = {"10 kbps","20 kbps", "50 kbps","125 kbps",
                            "250 kbps","500 kbps","800 kbps", "1000 kbps"
                        };
            string[] entryBaudr = {"BaudRate_10","BaudRate_20", "BaudRate_50","BaudRate_125",
                            "BaudRate_250","BaudRate_500","BaudRate_800", "BaudRate_1000"
                        };
            // DefaultValue is set to the fixed text "250 kbps" whenever BaudRate_250 has any
            // non-empty value, including "0".
            attr = CreateAttributeWithINIValue("DeviceInfo", "BaudRate_250", "DefaultValue");
            if (attr != null)
            {
                attr.Value = "250 kbps";
                basenode.Attributes.Append(attr);
            }
            //create supportedbaudrate node
            for (int i = 0; i < entryBaudr.Length; i++)
            {
                attr = CreateAttributeWithINIValue("DeviceInfo", entryBaudr[i], "value");
                // Rates whose key is missing or set to "0" are skipped. For example,
                // BaudRate_500=1 yields a supportedBaudRate element with value="500 kbps", and the
                // INI value is replaced by the label.
                if (attr != null && attr.Value != "0")
                {
                    //if "entry" is available, create baudrate subnode ,overloads are not allowed
                    basenode.AppendChild(xmlDoc.CreateElement("supportedBaudRate"));
                    attr.Value = supportedBaudr[i];
                    basenode.ChildNodes[basenode.ChildNodes.Count - 1].Attributes.Append(attr);
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates a CANopen Object like SDO,PDO, etc
        /// </summary>
        /// <param name="objectNode"></param>
        /// <param name="IniSection"></param>
        /// <param name="objectCount"></param>
        /// <param name="bSubObject"></param>
        /// <returns></returns>
        private bool CreateObject(XmlNode objectNode, string IniSection, int objectCount, bool bSubObject)
        {
            XmlAttribute attr = null;
            string CurrSection = "";
            //subobject had a number as name last item, like idx3, where idx is IniSection
            //the object index hat another name as ini-section, for example: 1006 instead of idx0
            //last index is for the value
            string[] xmlAttributeNames;

            // There are two modes. For a sub-object, the section is the parent section plus "sub"
            // plus Defines.ConvertToHexadecimalString of the subindex. For a listed object, the
            // INI value under key objectCount names the section: "0x1000" gives start=1 and
            // Substring(2, 4), which is "1000". Text with no 'x' gives start=-1 and is kept whole.
            // Only the index attribute is uppercased, and CurrSection keeps its case for the
            // lookups.
            if (bSubObject)
            {
                string subindex = Defines.ConvertToHexadecimalString(objectCount);
                //Section name for subobject	
                CurrSection = IniSection + "sub" + subindex;
                attr = xmlDoc.CreateAttribute("subIndex");
                attr.Value = Defines.ConvertToHexadecimalString(objectCount);
                objectNode.Attributes.Append(attr);
            }
            else
            {
                CurrSection = iniFile.GetIniValue(IniSection, objectCount.ToString());
                int start = CurrSection.IndexOf('x');
                CurrSection = CurrSection.Substring(start + 1, CurrSection.Length - (start + 1));
                attr = xmlDoc.CreateAttribute("index");
                attr.Value = CurrSection.ToUpper();
                objectNode.Attributes.Append(attr);
            }


            attr = CreateAttributeWithINIValue(CurrSection, "ParameterName", "name");
            // A missing ParameterName fails a listed object, and the caller then clears
            // isValidEDS. A sub-object without a name is still built, just without the name
            // attribute.
            if (attr == null && !bSubObject)
            {
                return false;
            }
            else if (attr != null)
            {
                objectNode.Attributes.Append(attr);
            }

            attr = CreateAttributeWithINIValue(CurrSection, "ObjectType", "ObjectType");
            if (attr != null)
            {
                objectNode.Attributes.Append(attr);
            }
            xmlAttributeNames = new string[] {"dataType",
                                          "LowLimit",
                                          "HighLimit",
                                          "DefaultValue",
                                          "AccessType",
                                          "PDOMapping",
                                          "objFlags",
                                          "ParameterValue"
                                           };

            // Each INI key is copied under the same attribute name, except the last one,
            // ParameterValue, which becomes actualValue. The special case is tied to the last
            // position, so any new key must go before ParameterValue.
            for (int i = 0; i < xmlAttributeNames.Length; i++)
            {
                if (i != xmlAttributeNames.Length - 1)
                {
                    attr = CreateAttributeWithINIValue(CurrSection, xmlAttributeNames[i], xmlAttributeNames[i]);
                }
                else
                {
                    attr = CreateAttributeWithINIValue(CurrSection, xmlAttributeNames[i], "actualValue");
                }
                if (attr != null)
                {
                    objectNode.Attributes.Append(attr);
                }
            }

            // Writable objects (rw, rww, wo) that have no ParameterValue take actualValue from
            // DefaultValue, or get an empty actualValue when that is missing too. Read-only
            // objects get no actualValue. The case-sensitive comparison works because the helper
            // lowercases AccessType.
            if (objectNode.Attributes["AccessType"] != null && objectNode.Attributes["actualValue"] == null)
            {
                string acctype = objectNode.Attributes["AccessType"].Value;
                if (acctype.Equals("rw") || acctype.Equals("rww") || acctype.Equals("wo"))
                {
                    attr = CreateAttributeWithINIValue(CurrSection, "DefaultValue", "actualValue");
                    if (attr == null)
                    {
                        attr = xmlDoc.CreateAttribute("actualValue");
                        attr.Value = "";
                    }
                    if (attr != null)
                    {
                        objectNode.Attributes.Append(attr);
                    }
                }
            }

            // Only listed objects look for sub-objects; the recursive call passes bSubObject=true,
            // so nesting never goes deeper than one level.
            if (!bSubObject)
            {
                //need information about subobjects with 1000 which are added together, has no genuine node
                // so have to look into nr of subobjects: NrOfEntries in first subobject 
                attr = CreateAttributeWithINIValue(CurrSection, "subNumber", "subNumber");

                if (attr != null)
                {
                    // subNumber is normalised through Defines.ConvertToDecimal and then used as
                    // the number of existing sub-sections to collect.
                    attr.Value = Defines.ConvertToDecimal(attr.Value).ToString();
                    int supportednr = System.Convert.ToInt16(attr.Value);
                    string subIndexCountText = iniFile.GetIniValue(CurrSection + "sub0", "ParameterValue");
                    if (subIndexCountText == null || subIndexCountText == "")
                    {
                        subIndexCountText = iniFile.GetIniValue(CurrSection + "sub0", "DefaultValue");
                    }
                    if (subIndexCountText != null)
                    {
                        int countnrOfEntries = System.Convert.ToInt32(Defines.ConvertToDecimal(subIndexCountText));
                    }

                    XmlNode canopenSubObjectNode = null;
                    // The scan starts at subindex 0. Each missing sub-section raises the bound by
                    // one, so gaps don't reduce the number of sub-objects found. Once the bound
                    // reaches 256, the scan stops and the file is flagged invalid. Example:
                    // subNumber 3 with sections sub0, sub1 and sub3 means i=2 is missing, the
                    // bound becomes 4, i=3 is found, and three sub-objects result.
                    for (int i = 0; i < supportednr; i++)
                    {
                        string subindex = Defines.ConvertToHexadecimalString(i);
                        if (!iniFile.isSectionAvailable(CurrSection + "sub" + subindex))
                        {
                            if (supportednr < 256)
                            {
                                supportednr++;
                                continue;
                            }
                            else
                            {
                                isValidEDS = false;
                                break;
                            }
                        }
                        string nameTmp = iniFile.GetIniValue(CurrSection + "sub" + subindex, "ParameterName");
                        canopenSubObjectNode = xmlDoc.CreateElement("CANopenSubObject");

                        // Recurses with the parent's section name as the base and i as the
                        // subindex.
                        if (!CreateObject(canopenSubObjectNode, CurrSection, i, true))
                        {
                            isValidEDS = false;
                        }
                        if (canopenSubObjectNode != null)
                        {
                            objectNode.AppendChild(canopenSubObjectNode);
                        }
                    }
                    // subNumber is rewritten to the number of CANopenSubObject children actually
                    // created, which can differ from the INI value.
                    attr.Value = (objectNode.ChildNodes.Count).ToString();
                    objectNode.Attributes.Append(attr);
                }

            }
            return true;
        }

        /// <summary>
        /// Adds a DynamicChannels element under ApplicationLayers with one DynamicChannel per
        /// segment 1..NrOfSeg, read from the keys Dir{i}, Range{i}, MaxCnt{i}, PPOffset{i} and
        /// Type{i} of the DynamicChannels section.
        /// </summary>
        private void CreateDynamicChannels()
        {
            XmlAttribute attrib = null;
            //create dynamicChannel node
            XmlNode CommunicationNode = xmlDoc.SelectSingleNode("//ApplicationLayers");
            CommunicationNode.AppendChild(xmlDoc.CreateElement("DynamicChannels"));

            // This parse is outside the try block, so a non-numeric NrOfSeg propagates out of the
            // constructor.
            int segments = System.Convert.ToInt32(iniFile.GetIniValue("DynamicChannels", "NrOfSeg"));
            //segments
            for (int i = 1; i <= segments; i++)
            {
                try
                {
                    XmlNode dynamicChannel = xmlDoc.CreateElement("DynamicChannel");

                    attrib = xmlDoc.CreateAttribute("AccessType");
                    attrib.Value = iniFile.GetIniValue("DynamicChannels", "Dir" + i.ToString());
                    dynamicChannel.Attributes.Append(attrib);

                    string sTmp = iniFile.GetIniValue("DynamicChannels", "Range" + i.ToString());

                    // Range is expected as "start-end". Text without '-' makes tmp[1] throw, which
                    // the catch below turns into an invalid flag.
                    string[] tmp = sTmp.Split('-');

                    attrib = xmlDoc.CreateAttribute("startIndex");
                    attrib.Value = tmp[0];
                    dynamicChannel.Attributes.Append(attrib);

                    attrib = xmlDoc.CreateAttribute("endIndex");
                    attrib.Value = tmp[1];
                    dynamicChannel.Attributes.Append(attrib);

                    attrib = xmlDoc.CreateAttribute("maxNumber");
                    attrib.Value = iniFile.GetIniValue("DynamicChannels", "MaxCnt" + i.ToString());
                    dynamicChannel.Attributes.Append(attrib);

                    attrib = xmlDoc.CreateAttribute("addressOffset");
                    attrib.Value = iniFile.GetIniValue("DynamicChannels", "PPOffset" + i.ToString());
                    dynamicChannel.Attributes.Append(attrib);

                    sTmp = iniFile.GetIniValue("DynamicChannels", "Type" + i.ToString());
                    dynamicChannel.AppendChild(GenerateGSimpleNodeByCANopenType(sTmp));
                    // The last child of ApplicationLayers is the DynamicChannels element appended
                    // above. The channel is attached only after all its parts succeed, so a
                    // failing segment adds nothing.
                    CommunicationNode.ChildNodes[CommunicationNode.ChildNodes.Count - 1].AppendChild(dynamicChannel);
                }
                catch
                {
                    // The break also drops every later segment, even ones that would have parsed.
                    isValidEDS = false;
                    break;
                }
            }
        }
        #endregion
        #region Help functions
        /// <summary>
        /// The element name comes from Defines.ConvertCANopenDataTypeToIECStringType. If it isn't a
        /// valid XML name, CreateElement throws, which in CreateDynamicChannels flags the file
        /// invalid.
        /// </summary>
        private XmlNode GenerateGSimpleNodeByCANopenType(string sType)
        {
            XmlElement simpleType = xmlDoc.CreateElement("g_simple");
            string sTmp = Defines.ConvertCANopenDataTypeToIECStringType(sType);

            simpleType.AppendChild(xmlDoc.CreateElement(sTmp));
            return simpleType;
        }

        /// <summary>
        /// The parameters are (INI key, XML element name) from the DeviceInfo section. The readOnly
        /// attribute is created on every call but attached only when the value is non-empty.
        /// </summary>
        private void AddVendorElement(XmlNode parent, String IniKey, String XmlKey)
        {
            XmlNode newNode = null;
            XmlAttribute attribute = null;

            //add required attribute for identification
            attribute = xmlDoc.CreateAttribute("readOnly");
            attribute.Value = "true";

            String data = iniFile.GetIniValue("DeviceInfo", IniKey);
            if (data != "")
            {
                newNode = xmlDoc.CreateElement(XmlKey);
                newNode.InnerText = data;
                newNode.Attributes.Append(attribute);
                parent.AppendChild(newNode);
            }
        }
        /// <summary>
        /// Creates an unattached attribute named XmlKey from the INI value. AccessType is
        /// lowercased so the checks in CreateObject match regardless of case. An empty value yields
        /// null, which every caller checks for before appending.
        /// </summary>
        private XmlAttribute CreateAttributeWithINIValue(String IniSection, String IniKey, String XmlKey)
        {
            XmlAttribute xmlAttribute = xmlDoc.CreateAttribute(XmlKey);
            String Value = iniFile.GetIniValue(IniSection, IniKey);

            if (IniKey.CompareTo("AccessType") == 0)
            {
                if (Value != null)
                {
                    xmlAttribute.Value = Value.ToLower();
                }
                else
                {
                    xmlAttribute.Value = "";
                }
            }
            else
            {
                xmlAttribute.Value = Value;
            }

            // For example, AccessType "RW" comes back as "rw", while an empty ParameterName comes
            // back as null.
            if (xmlAttribute.Value == "")
            {
                return null;
            }
            else
            {
                return xmlAttribute;
            }
        }

        /// <summary>
        /// Fills the PDO counts only when nrOfTxPDO is empty, using DefaultValue of sub-index 0 of
        /// object 1004. The last four characters are taken as the Rx count, and the text between
        /// 'x' and those four as the Tx count: "0x00020003" gives Rx from "0003" and Tx from
        /// "0002", each passed through Defines.ConvertToDecimal. Any failure, such as a missing
        /// node, attribute or 'x', or a string that is too short, is swallowed and leaves the
        /// values untouched.
        /// </summary>
        private void AnalyseMaxPDONumbers()
        {
            try
            {
                string networkManagement = "//CANopenGeneralFeatures";
                XmlNode generalfeatureBody = xmlDoc.SelectSingleNode(networkManagement);

                if ("".Equals(generalfeatureBody.Attributes["nrOfTxPDO"].Value))
                {
                    //manager parameter
                    string objectListPath = "//CANopenObject[@index='1004']/CANopenSubObject[@subIndex='0']";
                    string data = xmlDoc.SelectSingleNode(objectListPath).Attributes["DefaultValue"].Value;

                    int numberOfRxPDO = (int)Defines.ConvertToDecimal(data.Substring(data.Length - 4));
                    string[] dataSplit = data.Split('x');
                    int numberOfTxPDO = (int)Defines.ConvertToDecimal(dataSplit[1].Substring(0, dataSplit[1].Length - 4));

                    generalfeatureBody.Attributes["nrOfRxPDO"].Value = numberOfRxPDO.ToString();
                    generalfeatureBody.Attributes["nrOfTxPDO"].Value = numberOfTxPDO.ToString();
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies six keys of the DeviceComissioning section into a deviceCommissioning element,
        /// writing even empty values. The element goes under NetworkManagement; when that element
        /// doesn't exist, the resulting exception is swallowed and nothing is added.
        /// </summary>
        private void ConvertDeviceCommissioning()
        {
            try
            {
                XmlAttribute attr = null;

                XmlNode commissioningNode = xmlDoc.CreateElement("deviceCommissioning");
                attr = xmlDoc.CreateAttribute("nodeID");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "NodeID");
                commissioningNode.Attributes.Append(attr);

                attr = xmlDoc.CreateAttribute("nodeName");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "nodeName");
                commissioningNode.Attributes.Append(attr);

                attr = xmlDoc.CreateAttribute("actualBaudRate");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "baudRate");
                commissioningNode.Attributes.Append(attr);

                attr = xmlDoc.CreateAttribute("networkNumber");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "netNumber");
                commissioningNode.Attributes.Append(attr);

                attr = xmlDoc.CreateAttribute("networkName");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "networkName");
                commissioningNode.Attributes.Append(attr);

                attr = xmlDoc.CreateAttribute("CANopenManager");
                attr.Value = iniFile.GetIniValue("DeviceComissioning", "CANopenManager");
                commissioningNode.Attributes.Append(attr);

                xmlDoc.SelectSingleNode("//NetworkManagement").AppendChild(commissioningNode);
            }
            catch { }
        }
        #endregion
    }
}
