/*
 * Wraps one XDC device description held in an XmlDocument. LoadConfiguration must run first to
 * fill the document. After that, the getters find CANopenObject and CANopenSubObject elements by
 * building XPath strings from index and subIndex text, and the editors add, change or remove those
 * elements in memory until SaveConfiguration writes the whole document back to the name given to
 * LoadConfiguration. Once SetDescription links an object to a parameter element through a uniqueID
 * attribute, DefaultValue, AccessType and the limits live in that parameter, and
 * GetAttributeValue, GetAttributeCount and GetAttribute follow the uniqueID to read them there.
 * GetAttributeCount and GetAttribute share sCurIndex, so a call for an object must come before
 * calls for its subobjects. Many public methods catch their own exceptions and answer with an
 * empty string, 0, null or false instead of throwing.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Jalvolio.PowerMap.Device
{    
	// This class represents an EPL XDC file with all the content.
	public class EplDeviceData
	{        
        // This is the XmlDocument that represents an EPL xdc file with all information about the device.
        private XmlDocument deviceXmlDoc;
        // This index-counter is for the attributes of an object, so a reference to the parent object is needed
        private string sFileName = "";
        /// <summary>
        /// Holds the object index from the last GetAttributeCount or GetAttribute call made with
        /// isSubIndex false. Their subindex branches build the parent part of their path from it,
        /// so a subindex query made before any object query searches for index '' and finds
        /// nothing.
        /// </summary>
        private string sCurIndex = "";

		public EplDeviceData()
		{
		}

        // Load the XML File with the device information from the CU
        // and saves them in the local XmlDocument.
        public void LoadConfiguration(string filename)
        {
            // A fresh document replaces any earlier one, so nothing from a previous load or from
            // unsaved edits survives a reload.
            deviceXmlDoc = new XmlDocument();

            // The name is kept as passed, without the .xdc suffix that may be used for reading
            // below, and SaveConfiguration later backs up and writes exactly this name.
            sFileName = filename;
            // A sibling file with .xdc appended takes precedence. For "node1", "node1.xdc" is read
            // if it exists, otherwise "node1" itself.
            try
            {
                // check whether file is already a configuration file
                if (System.IO.File.Exists(filename + ".xdc"))
                    deviceXmlDoc.Load(filename + ".xdc");
                else
                    deviceXmlDoc.Load(filename);
            }
            catch (System.Exception)
            {
                // A missing or malformed file is swallowed here with no signal to the caller, and
                // later queries simply run against whatever the document holds.
                ;
            }
        }

        // Save the xdc stuff to the external storage
        public void SaveConfiguration()
        {
            // There is no catch in this method, so a missing source file makes CopyTo throw to the
            // caller before anything is written.
            System.IO.FileInfo file = new System.IO.FileInfo(sFileName);
            // Overwrite is true, so each save replaces the previous .bak and only the state just
            // before this save is kept as backup.
            file.CopyTo(sFileName + ".bak", true);          // backup existing file
            SetModifiedValues();
            // The entire in-memory document, including all edits made since loading, replaces the
            // file content.
            deviceXmlDoc.Save(sFileName);
        }

        // Test if index value is in xdc file.
        public Boolean ExistIndex(string index)
        {
            // The match is an exact string comparison on the index attribute anywhere in the
            // document, so "1a00" and "1A00" are different indexes here.
            string sSubpath = "//CANopenObject[@index='" + index + "']";
            if (this.deviceXmlDoc.SelectSingleNode(sSubpath) != null)
                return true;
            return false;
        }

        // test if device is IEC relevant
        public bool IsIECRelevant()
        {
            // Returns true only when the first PowerlinkGeneralFeatures element has
            // DynamicChannels equal to exactly "3".
            string sPath = "//PowerlinkGeneralFeatures";
            XmlNode generalFeaturs;
            try
            {
                generalFeaturs = this.deviceXmlDoc.SelectSingleNode(sPath);
                // A missing element or missing DynamicChannels attribute raises a null reference,
                // which the catch turns into false.
                if (generalFeaturs.Attributes["DynamicChannels"].Value == "3")
                    return true;
            }
            catch
            {
                return false;
            }
            return false;        
        }

        // get number of objects for this node.
        public int GetIndexCount()
        {
            string sSubpath = "//ApplicationLayers/CANopenObjectList/*";
            XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sSubpath);
            return indexList.Count;
        }

        // Get the value of the next CommunicationProfileObject
        public string GetIndex(int indexCount)
        {
            // indexCount is a zero-based position in document order, not an index value. A
            // position past the end makes the list indexer yield null, and the attribute access
            // then throws to the caller, since there is no catch.
            string sSubpath = "//ApplicationLayers/CANopenObjectList/CANopenObject";
            XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sSubpath);
            if (indexList != null)
                return indexList[indexCount].Attributes["index"].Value;
            return "";
        }

        // get number of subobject for an index
        public int GetSubIndexCount(int index)
        {
            string sSubpath = "//ApplicationLayers/CANopenObjectList/*";
            XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sSubpath);
            return indexList[index].ChildNodes.Count;
        }

        // For a certain index get the count of subobjects
        public int GetSubObjectCountByIndex(string index)
        {
            // Looks the object up by its index text rather than by position. The count includes
            // sub 0 when the file has one.
            string sSubpath = "//CANopenObject[@index='" + index + "']";
            try
            {
                // An unknown index gives a null node, and the resulting exception falls through to
                // the 0 returned below.
                return this.deviceXmlDoc.SelectSingleNode(sSubpath).ChildNodes.Count;
            }
            catch
            {
                ;
            }
            return 0;
        }

        // Get the value of the next subobject
        public string GetSubIndex(string indexValue, int subIdx)
        {
            // subIdx is a position among the object's CANopenSubObject children, not a subIndex
            // value. With subobjects 0, 1 and 3, subIdx 2 returns "3".
            string sSubpath = "//ApplicationLayers/CANopenObjectList/CANopenObject[@index='" + indexValue + "']/CANopenSubObject";
            try
            {
                XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sSubpath);
                // A negative subIdx passes this check, but the list indexer then yields null and
                // the exception ends in the empty string below.
                if (subIdx < indexList.Count)
                    return indexList[subIdx].Attributes["subIndex"].Value;
            }
            catch
            {
                ;
            }
            return "";
        }

        /// <summary>
        /// Reads a raw attribute straight from the CANopenSubObject element, found at any depth
        /// under the object. Attributes that CreateParameterNode moved into a parameter element
        /// (DefaultValue, AccessType, LowLimit, HighLimit) come back as "" here, because this
        /// method does not follow uniqueID.
        /// </summary>
        public string GetSubObjectAttributeValue(string objIndex, string subIndex, string attributeName)
        {
            string sAttributeValue = "";
            string sSubpath        = "//CANopenObject[@index='" + objIndex + "']//CANopenSubObject[@subIndex='" + subIndex + "']";
            try
            {
                // A missing object, subobject or attribute throws inside the try, so
                // sAttributeValue keeps its "" start value.
                sAttributeValue = this.deviceXmlDoc.SelectSingleNode(sSubpath).Attributes[attributeName].Value;
            }
            catch { ; }

            return sAttributeValue;
        }

        // ReturnValue:1  Index
        //             2  SubIndex
        // GetAttributeCount is only available for DefaultValue,AccessType,ActualValue,LowLimit,HighLimit
        // the other cases return 0
        // Get the number of attributes of a single subindex
        public int GetAttributeCount(string index, bool isSubIndex)
        {
            // The result is the number of positions GetAttribute accepts for the same index. The
            // object's own attributes come first, then those of a linked parameter element.
            int iAnzAttrib = 0;
            string sPath = "";
            if (!isSubIndex)
            {
                // Matches the first element of any name carrying this index, and records the index
                // so that following subindex calls know their parent.
                sPath = "//*[@index='" + index + "']";
                sCurIndex = index;
            }
            else
                sPath = "//*/CANopenObject[@index='" + sCurIndex + "']/*[@subIndex='" + index + "']";

            XmlNode attributes = deviceXmlDoc.SelectSingleNode(sPath);
            if (attributes != null)
            {
                iAnzAttrib = attributes.Attributes.Count;
            }
            try
            {
                // When no node was found, attributes is null and this line throws into the catch,
                // so the method returns 0.
                if (attributes.Attributes["uniqueID"] != null)
                {
                    string sUniqueID = "//parameter[@uniqueID='" + attributes.Attributes["uniqueID"].Value + "']";
                    // Adds the linked parameter's attribute count, uniqueID included on both
                    // sides. An object with index, name, dataType and uniqueID (4) linked to a
                    // parameter with uniqueID and access (2) gives 6.
                    iAnzAttrib += deviceXmlDoc.SelectSingleNode(sUniqueID).Attributes.Count;
                }
            }
            catch
            {
                ;
            }
            return iAnzAttrib;
        }

        // ReturnValue:0  AttributeName
        //             1  AttributeValue
        //             2  Language
        // Get the attributes of a single subindex
        // These are for example DefaultValue, AccessType, ActualValue
        public string[] GetAttribute(string indexValue, int countNumber, bool isSubIndex)
        {
            // countNumber walks 0 to GetAttributeCount minus one. The result is always a
            // three-slot array: name, value and a description text in the third slot.
            string sPath = "";
            string[] attributes = new string[3];
            XmlNode attributeNode = null;
            // Path building and the sCurIndex handling match GetAttributeCount, so both methods
            // see the same node for the same arguments.
            if (!isSubIndex)
            {
                sCurIndex = indexValue;
                sPath = "//*[@index='" + indexValue + "']";
            }
            else
                sPath = "//*/CANopenObject[@index='" + sCurIndex + "']/*[@subIndex='" + indexValue + "']";

            attributeNode = this.deviceXmlDoc.SelectSingleNode(sPath);

            // Positions below the node's own attribute count return that attribute in document
            // order. Higher positions, or a missing node, go to the parameter branch below.
            if (attributeNode != null && countNumber < attributeNode.Attributes.Count)
            {
                if (attributeNode != null)           // is index or subindex attributes over?
                {
                    attributes[0] = attributeNode.Attributes[countNumber].Name;
                    attributes[1] = attributeNode.Attributes[countNumber].Value;
                    attributes[2] = "";
                    // For the name attribute, the third slot receives the denotation description
                    // of the linked parameter when it differs from the name. For name "Speed" with
                    // description "Motor speed" the result is name, Speed, Motor speed; if the
                    // description equals the name, the slot stays "".
                    if (attributes[0] == "name")
                    {
                        try
                        {
                            if (attributeNode.Attributes["uniqueID"] != null)
                            {
                                // When the parameter has no denotation element, the returned
                                // description slot is null, which differs from the name, so the
                                // third slot ends up null.
                                string[] denotationValues = GetParameterDenotation(attributeNode.Attributes["uniqueID"].Value);

                                if (denotationValues[2] != attributes[1])
                                    attributes[2] = denotationValues[2];
                            }
                        }
                        catch
                        {
                            ;
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // Positions past the object's own attributes map onto the parameter's
                    // attributes from last to first. With 4 own and 2 parameter attributes (anz
                    // 6), countNumber 4 reads parameter attribute 1 and countNumber 5 reads
                    // attribute 0.
                    string sUniqueID = "//parameter[@uniqueID='" + attributeNode.Attributes["uniqueID"].Value + "']";
                    int anz = this.deviceXmlDoc.SelectSingleNode(sUniqueID).Attributes.Count + attributeNode.Attributes.Count;
                    string sAttributeName = this.deviceXmlDoc.SelectSingleNode(sUniqueID).Attributes[anz - countNumber - 1].Name;
                    attributes[0] = sAttributeName;
                    attributes[1] = this.deviceXmlDoc.SelectSingleNode(sUniqueID).Attributes[anz - countNumber - 1].Value;
                    attributes[2] = "";

                    // The parameter's access attribute is presented under the object-side name
                    // AccessType, with its value passed through
                    // Defines.ConvertParamAccess2ObjectAccessType, as GetAttributeValue does.
                    if (sAttributeName.ToLower() == ("access").ToLower())
                    {
                        attributes[0] = "AccessType";

                        attributes[1] = Defines.ConvertParamAccess2ObjectAccessType(attributes[1]);
                    }
                }
                catch
                {
                    // A position beyond the combined count, a missing node or a missing parameter
                    // ends here, and the array comes back with null entries.
                    ;
                }
            }
            return attributes;
        }

        // get the Attribute Value of the xml file
		public string GetAttributeValue(string index, string xmlAttrName)
		{
            // Reads one attribute for an object or a subobject. For objects that carry a uniqueID,
            // the value is taken from the linked parameter element where CreateParameterNode moved
            // it.
            try
            {
                // ParameterValue and ParameterName are accepted as aliases for the XML names
                // actualValue and name.
                if (xmlAttrName.Equals("ParameterValue"))
                    xmlAttrName = "actualValue";
                if (xmlAttrName.Equals("ParameterName"))
                    xmlAttrName = "name";
                // Splitting on the characters s, u and b (not on the word "sub") turns "1A00sub3"
                // into "1A00", "", "" and "3". The first part is the object index and the last
                // part is the subindex.
                string[] parts = index.Split("sub".ToCharArray());
                // Both parts are upper-cased, so the file must store indexes in upper case for a
                // lower-case argument to match.
                string xpath = "//CANopenObject[@index='" + index.ToUpper() + "']";

                if (-1 != index.IndexOf("sub"))
                    xpath = "//CANopenObject[@index='" + parts[0].ToUpper() + "']//CANopenSubObject[@subIndex='" + parts[parts.Length - 1].ToUpper() + "']";

                XmlNode Node = deviceXmlDoc.SelectSingleNode(xpath);

                // Without uniqueID, every attribute is read directly from the node. A null node or
                // missing attribute throws and yields "".
                if (Node.Attributes["uniqueID"] == null)
                {
                    return Node.Attributes[xmlAttrName].Value;              
                }
                else
                {
                    // From here the object is linked to a parameter element, and moved values are
                    // read there by uniqueID.
                    string uniqueID = Node.Attributes["uniqueID"].Value;
                    // get the access type
                    if (xmlAttrName.Equals("AccessType"))
                    {
                        // CreateParameterNode moved it into the parameter's access attribute.
                        xpath = "//parameter[@uniqueID='" + uniqueID + "']";
                        Node = deviceXmlDoc.SelectSingleNode(xpath);
                        // The parameter stores access in its own form, and
                        // Defines.ConvertParamAccess2ObjectAccessType turns it back for the
                        // caller.
                        return Defines.ConvertParamAccess2ObjectAccessType(Node.Attributes["access"].Value);
                    }
                    // search unique id for actual value
                    if (xmlAttrName.Equals("actualValue"))
                        return GetParameterActualValue(uniqueID)[1];

                    // search unique id for default value
                    if (xmlAttrName.Equals("DefaultValue"))
                        return GetParameterDefaultValue(uniqueID)[1];

                    // search unique id for low limit
                    if (xmlAttrName.Equals("LowLimit")) 
                        return GetParameterRangeValues(uniqueID)[1];

                    // search unique id for high limit
                    if (xmlAttrName.Equals("HighLimit"))
                        return GetParameterRangeValues(uniqueID)[4];

                    // name, dataType and the other attributes stay on the object node
                    return Node.Attributes[xmlAttrName].Value;
                }
            }
            catch
            {
                // Any failure, including an unknown index or a missing attribute, is reported as
                // an empty string.
                return "";
            }
            return "";
		}

        // search unique id for value node to get the current parameter value
        public string[] GetParameterActualValue(string uniqueID)
        {
            // Slots are kind, value and description. If the actualValue element is missing, slot 0
            // is already set when the exception hits, and slots 1 and 2 stay null.
            string[] ret = new string[3];
            string xPath = "//parameter[@uniqueID='" + uniqueID + "']/actualValue";
            try
            {
                XmlNode Node = deviceXmlDoc.SelectSingleNode(xPath);
                ret[0] = "actualValue";
                ret[1] = Node.Attributes["value"].Value;
                // The description is the text of the element's own g_labels child, as written by
                // SetGLabelDescription, or "" when there is none.
                ret[2] = GetElementDescription(Node);
            }
            catch
            {
                ;
            }
            return ret;
        }

        // search unique id for denotation node to get the current parameter name
        public string[] GetParameterDenotation(string strUniqueID)
        {
            // Same three-slot layout as GetParameterActualValue, but slot 1 is always "" because
            // the denotation element carries no value attribute. Only the description in slot 2 is
            // meaningful.
            string[] ret = new string[3];
            string xPath = "//parameter[@uniqueID='" + strUniqueID + "']/denotation";
            try
            {
                XmlNode Node = this.deviceXmlDoc.SelectSingleNode(xPath);
                ret[0] = "denotation";
                ret[1] = "";
                ret[2] = GetElementDescription(Node);
            }
            catch
            {
                ;
            }
            return ret;
        }

        // search unique id for default value node to get the current default value
        public string[] GetParameterDefaultValue(string strUniqueID)
        {
            // Same layout and failure behaviour as GetParameterActualValue, reading the
            // DefaultValue child that CreateParameterNode builds from the object's DefaultValue
            // attribute.
            string[] ret = new string[3];
            string xPath = "//parameter[@uniqueID='" + strUniqueID + "']/DefaultValue";
            try
            {
                XmlNode Node = deviceXmlDoc.SelectSingleNode(xPath);
                ret[0] = "DefaultValue";
                ret[1] = Node.Attributes["value"].Value;
                ret[2] = GetElementDescription(Node);
            }
            catch
            {
                ;
            }
            return ret;
        }

        // search unique id for range value node to get the current high and low limit
        public string[] GetParameterRangeValues(string strUniqueID)
        {
            // Six slots: LowLimit, value, description from minValue in 0 to 2, then HighLimit,
            // value, description from maxValue in 3 to 5. GetAttributeValue reads slots 1 and 4.
            string[] ret = new string[6];
            string xPath = "//parameter[@uniqueID='" + strUniqueID + "']/*/Range";
            try
            {
                XmlNode Node = this.deviceXmlDoc.SelectSingleNode(xPath + "/minValue");
                ret[0] = "LowLimit";
                ret[1] = Node.Attributes["value"].Value;
                ret[2] = GetElementDescription(Node);

                // If minValue is missing, the exception stops everything after slot 0. If only
                // maxValue is missing, slots 0 to 2 are filled and slot 3 onward stays null.
                Node = this.deviceXmlDoc.SelectSingleNode(xPath + "/maxValue");
                ret[3] = "HighLimit";
                ret[4] = Node.Attributes["value"].Value;
                ret[5] = GetElementDescription(Node);
            }
            catch
            {
                ;
            }
            return ret;
        }

        // get the Description value of the description for the corresponding node
        private string GetElementDescription(XmlNode node)
        {
            // A null node throws to the caller, which every caller in this class catches. A node
            // without g_labels yields "".
            for (int j = 0; j < node.ChildNodes.Count; j++)
            {
                if (node.ChildNodes[j].Name == "g_labels")
                {
                    // Returns the text of the first child of the first g_labels, which is the
                    // Description element SetGLabelDescription creates. A g_labels without
                    // children throws.
                    return node.ChildNodes[j].ChildNodes[0].InnerText;
                }
            }
            return "";
        }

        // Get the number of Attributes of the file 
        // elements of the xdc document section ProfileBody and the document root element
        public int GetFileAttributeCount()
        {
            // Uses the last ProfileBody in document order. With none, the position Count - 1 is
            // -1, the indexer yields null and the call throws to the caller.
            string sPath = "//ProfileBody";
            XmlNodeList childBodyNode = this.deviceXmlDoc.SelectNodes(sPath);
            if (childBodyNode != null)
                return childBodyNode[childBodyNode.Count - 1].Attributes.Count;
            return 0;          
        }

        // Get the name of a specific file attribute
        public string GetFileAttributeName(int index)
        {
            // Same last-ProfileBody node as GetFileAttributeCount, so index runs 0 to that count
            // minus one; an index outside that range is not guarded here.
            string sPath = "//ProfileBody";
            XmlNodeList childBodyNode = this.deviceXmlDoc.SelectNodes(sPath);
            if (childBodyNode != null)            
                return childBodyNode[childBodyNode.Count - 1].Attributes[index].Name;
            return "";
        }

        // Get the value of a specific file attribute.
        public string GetFileAttributeValue(int index)
        {
            // Pairs with GetFileAttributeName at the same index to give one name and value of the
            // ProfileBody attributes.
            string sPath = "//ProfileBody";
            XmlNodeList childBodyNode = this.deviceXmlDoc.SelectNodes(sPath);
            if (childBodyNode != null)            
                return childBodyNode[childBodyNode.Count - 1].Attributes[index].Value;  
            return "";
        }

        // get the number of features that this device contains
        public int GetGeneralFeaturesCount()
        {
            // Counts the attributes of the first PowerlinkGeneralFeatures element, or 0 when it is
            // absent; GetGeneralFeaturesName and Value take positions below this count.
            string sPath = "//PowerlinkGeneralFeatures";
            XmlNode generalNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            if (generalNode != null)            
                return generalNode.Attributes.Count;                        
            return 0;
        }

        // get the names of the features that this device contains
        public string GetGeneralFeaturesName(int index)
        {
            string sPath = "//PowerlinkGeneralFeatures";
            XmlNode generalNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            // A missing element gives ""; an index at or beyond the attribute count is not checked
            // and fails in the collection indexer.
            if (generalNode != null)
                return generalNode.Attributes[index].Name;
            return "";
        }

        // Get the name for the general feature that was passed in index
        public string GetGeneralFeaturesValue(int index)
        {
            string sPath = "//PowerlinkGeneralFeatures";
            XmlNode generalNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            // Returns the value at the same position as GetGeneralFeaturesName, so both are read
            // with one loop over GetGeneralFeaturesCount.
            if (generalNode != null)
                return generalNode.Attributes[index].Value;            
            return "";
        }

        // Get the description for the selected element
        public string GetDescription(string sUniqueID)
        {
            try
            {
                // Reads the Description directly under the parameter's g_labels, the place where a
                // description lands when SetDescription is called with sParam "". Descriptions on
                // child elements are not seen here.
                string sPath = "//parameter[@uniqueID='" + sUniqueID + "']/g_labels/Description";
                return this.deviceXmlDoc.SelectSingleNode(sPath).InnerText;
            }
            catch
            {
                ;
            }
            return "";
        }

        // find all objects in the default value configuration of the devices' xdc file that are named ad..nn where nn represents a hexadecimal number between 00 and 599
        public int GetNetworkVarCount()
        {
            // The substring test is case-sensitive, so only indexes beginning with a lower-case
            // 'a' are counted.
            try
            {
                // get all CANopenObject 
                string sPath = "//CANopenObject[substring(@index,1,1) = 'a']";

                XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sPath);
                int pos = 0;
                // calculate the number of elements to return as 0 index must not be taken
                for (int i = 0; i < indexList.Count; i++)
                {
                    // Every child of each object is counted, then one is taken back when the first
                    // child is sub 0. For a000 with subs 0, 1, 2 and a001 with subs 1, 2, the
                    // result is 3 - 1 + 2 = 4.
                    pos += indexList[i].ChildNodes.Count;
                    // An object without children makes ChildNodes[0] null, and the exception turns
                    // the whole count into 0.
                    if ("0" == indexList[i].ChildNodes[0].Attributes["subIndex"].Value)
                        pos--;
                }

                return pos;
            }
            catch
            {
                return 0;
            }
        }

        // find all objects in the default value configuration of the devices' xdc file that are named ad..nn where nn represents a hexadecimal number between 00 and 599
        public ArrayList GetNetworkVars()
        {
            // Returns one "indexsubSubIndex" string per non-zero subobject of every object whose
            // index starts with lower-case 'a', in document order.
            try
            {
                // get all CANopenObject 
                string sPath = "//CANopenObject[substring(@index,1,1) = 'a']";
                XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sPath);
                int pos = 0;
                // calculate the number of elements to return as 0 index must not be taken
                for (int i = 0; i < indexList.Count; i++)
                {
                    pos += indexList[i].ChildNodes.Count;
                    if ("0" == indexList[i].ChildNodes[0].Attributes["subIndex"].Value)
                        pos--;
                }

                ArrayList retur = new ArrayList();
                int j = 0;
                for (int i = 0; i < indexList.Count; i++)
                {
                    // show all subindices
                    for (int nodeCount = 0; nodeCount < indexList[i].ChildNodes.Count; nodeCount++)
                    {
                        if ("0" != indexList[i].ChildNodes[nodeCount].Attributes["subIndex"].Value &&
                            indexList[i].ChildNodes[nodeCount] != null && pos >= j)
                        {
                            // Builds names in the form GetAttributeValue accepts; object a000 with
                            // subIndex 1 gives "a000sub1".
                            retur.Add(indexList[i].Attributes["index"].Value + "sub" + indexList[i].ChildNodes[nodeCount].Attributes["subIndex"].Value);
                        }
                    }
                }
                return retur;
            }
            catch
            {
                // Any failure returns null rather than an empty list, so callers must test for
                // null.
                return null;
            }
        }

        // just search for subobjects for a certain mainobject that match [a-F][0-9]sub[01-99]
        public ArrayList GetSubObjectIndecesWithoutSub0(string mainIndexHex)
        {
            // Names every child of the object as mainIndexHex + "sub" + subIndex, skipping the
            // child whose subIndex is exactly "0". An unknown index gives an empty list; a child
            // without subIndex makes the method return null.
            try
            {
                ArrayList subObjIndices = new ArrayList();

                // get all CANopenObject 
                string sPath = "//CANopenObject[@index='" + mainIndexHex + "']/*";
                XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(sPath);
                foreach (XmlNode node in indexList)
                {
                    String subObj = mainIndexHex + "sub";
                    subObj += node.Attributes["subIndex"].Value;
                    // The comparison is on the text, so a subIndex written "00" is not treated as
                    // sub 0.
                    if (!(@"0" == node.Attributes["subIndex"].Value))
                        subObjIndices.Add(subObj);
                }
                return subObjIndices;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Collects object indexes whose first two characters are "1A" or "1B". The comparison is
        /// case-sensitive, so "1a00" is not included.
        /// </summary>
        public ArrayList GetTxPDOMappingObjectIndices()
        {
            try
            {
                string sPath = "//CANopenObject";
                ArrayList defChars = new ArrayList();
                defChars.Add("1A");
                defChars.Add("1B");
                return GetIndexListWithDefines2FirstChar(defChars, sPath);               
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup with prefixes "18" and "19"; the results are grouped by prefix, all "18"
        /// entries before all "19" entries.
        /// </summary>
        public ArrayList GetTxPDOCommunicationObjectIndices()
        {
            try
            {
                string sPath = "//CANopenObject";
                ArrayList defChars = new ArrayList();
                defChars.Add("18");
                defChars.Add("19");
                return GetIndexListWithDefines2FirstChar(defChars, sPath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup with prefixes "16" and "17", returning index strings exactly as stored in
        /// the file.
        /// </summary>
        public ArrayList GetRxPDOMappingObjectIndices()
        {
            try
            {
                string sPath = "//CANopenObject";
                ArrayList defChars = new ArrayList();
                defChars.Add("16");
                defChars.Add("17");
                return GetIndexListWithDefines2FirstChar(defChars, sPath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup with prefixes "14" and "15"; null is returned only when the lookup throws.
        /// </summary>
        public ArrayList GetRxPDOCommunicationObjectIndices()
        {
            try
            {
                string sPath = "//CANopenObject";
                ArrayList defChars = new ArrayList();
                defChars.Add("14");
                defChars.Add("15");
                return GetIndexListWithDefines2FirstChar(defChars, sPath);
            }
            catch
            {
                return null;
            }
        }


        // Append a (CANOpen)Object to the communication part of the xdc-file of the device
        public bool AppendCANopenObject(string[] values)
        {
            try
            {
                // values is positional against these names: values[0] is the index, values[1] the
                // name, and so on up to values[9] for PDOMapping. More than ten values makes
                // aIndex[i] throw, and the method returns false before anything is appended.
                string[] aIndex = {"index", "name", "DefaultValue", "dataType", "ObjectType", "AccessType", "LowLimit", "HighLimit", "objFlags", "PDOMapping"};
                XmlAttribute att = null;
                XmlNode newNode =  this.deviceXmlDoc.CreateElement("CANopenObject");
                
                for (int i = 0; i < values.Length; i++)
                {
                    // Empty strings produce no attribute at all, so a caller can skip a field by
                    // passing "".
                    if (values[i] != "")
                    {
                        att            = this.deviceXmlDoc.CreateAttribute(aIndex[i]);
                        att.Value      = values[i];
                        newNode.Attributes.Append(att);
                    }
                }
                // The object goes into the first CANopenObjectList in the document, after its
                // existing children.
                XmlNode objross = this.deviceXmlDoc.SelectSingleNode("//CANopenObjectList");
                objross.AppendChild(newNode);
                // OptionalObjects is parsed as a 16-bit number and raised by one. The node is
                // appended first, so a missing or non-numeric counter returns false with the
                // object already in the list.
                int objCount = Convert.ToInt16(objross.Attributes["OptionalObjects"].Value) + 1;
                objross.Attributes["OptionalObjects"].Value = objCount.ToString();
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool RemoveObject(string strIndex)
        {
            try
            {
                // Removes the first object with this index and lowers OptionalObjects by one. Any
                // linked parameter element is left in place.
                string sSubpath = "//CANopenObject[@index='" + strIndex + "']";
                XmlNode xmlNodeIndex = this.deviceXmlDoc.SelectSingleNode(sSubpath);

                XmlNode objross = this.deviceXmlDoc.SelectSingleNode("//CANopenObjectList");                

                // RemoveChild throws when the object is missing or is not a direct child of the
                // list, which ends in false.
                objross.RemoveChild(xmlNodeIndex);

                int objCount = Convert.ToInt16(objross.Attributes["OptionalObjects"].Value) - 1;
                objross.Attributes["OptionalObjects"].Value = objCount.ToString();                
            }
            catch
            {                
                return false;
            }
            return true;
        }

        public bool RemoveSubObject(string objIndex, string subIndex)
        {
            try
            {
                string sSubpath = "//CANopenObject[@index='" + objIndex + "']";
                XmlNode xmlNodeIndex = this.deviceXmlDoc.SelectSingleNode(sSubpath);

                sSubpath = "//CANopenObject[@index='" + objIndex + "']//CANopenSubObject[@subIndex='" + subIndex + "']";
                XmlNode xmlNodeSubIndex = this.deviceXmlDoc.SelectSingleNode(sSubpath);

                // The subobject is removed before the scan, so the scan sees only the remaining
                // children.
                xmlNodeIndex.RemoveChild(xmlNodeSubIndex);

                XmlNodeList listNodes = xmlNodeIndex.ChildNodes;
                int maxValue = 0;
                for (int i = 0; i < listNodes.Count; i++)
                {
                    // Each remaining child's first attribute is parsed as a decimal number,
                    // relying on subIndex being written first, as AppendCANopenSubObject and
                    // CheckSubIndex0 do. With subs 0 to 3, removing sub 3 gives subNumber "2"; a
                    // value such as "0A" throws and the method returns false.
                    int tmpValue = Convert.ToInt32(listNodes[i].Attributes[0].Value);
                    if (tmpValue > maxValue)
                        maxValue = tmpValue;
                }
                xmlNodeIndex.Attributes["subNumber"].Value = maxValue.ToString();

                // if there is 0 objects left remove subIndex
                if (xmlNodeIndex.ChildNodes.Count == 1)
                {
                    // When a single child is left, it is removed as well, so the object ends with
                    // no subobjects while subNumber keeps the value just computed.
                    xmlNodeIndex.RemoveChild(xmlNodeIndex.FirstChild);
                }
                else
                {                    
                    // decrease the number of objects by one because an element was removed
                    sSubpath = "//CANopenObject[@index='" + objIndex + "']//CANopenSubObject[@subIndex='0']";
                    xmlNodeSubIndex = this.deviceXmlDoc.SelectSingleNode(sSubpath);
                    // Sub 0's actualValue becomes "0x" plus the hexadecimal form of the remaining
                    // count without sub 0. With four children left, that is the form of 3.
                    xmlNodeSubIndex.Attributes["actualValue"].Value = "0x" + Defines.ConvertToHexadecimalString(xmlNodeIndex.ChildNodes.Count - 1);
                }

            }
            catch
            {                
                return false;
            }
            return true;
        }

        // Append a (CANOpen)SubObject to the communication part of the xdc-file of the device
        public bool AppendCANopenSubObject(string[] values)
        {
            // retValue is never changed, so a successful append always counts as a change.
            bool retValue = true;

            // First check if this subindex already exist
            string[] aIndex = { "index", "subIndex", "name", "DefaultValue", "dataType", "ObjectType", "AccessType", "PDOMapping" };
            
            // values[0] is used only to find the parent object. values[1] onward become the
            // attributes subIndex, name, DefaultValue, dataType, ObjectType, AccessType and
            // PDOMapping, including empty strings.
            string sXPath = "//CANopenObject[@index='" + values[0] + "']";
            XmlNode parentNode = deviceXmlDoc.SelectSingleNode(sXPath);          
            bool bChanged = false;

            // Sub 0 is checked only when the index is found; otherwise nothing is appended.
            bChanged |= parentNode != null && this.CheckSubIndex0(parentNode, values[0]);            

            // With no matching object nothing is created and false is returned. More than eight
            // values throw from aIndex to the caller, since this method has no catch.
            if (parentNode != null)
            {
                XmlAttribute attObj = null;
                XmlNode newNode = deviceXmlDoc.CreateElement("CANopenSubObject");
                for (int i = 1; i < values.Length; i++)
                {
                    attObj = deviceXmlDoc.CreateAttribute(aIndex[i]);
                    attObj.Value = values[i];
                    newNode.Attributes.Append(attObj);
                }
                // An existing subobject with the same subIndex is left untouched and no new one is
                // added. The result is then true only if sub 0 was just created.
                if (deviceXmlDoc.SelectSingleNode(sXPath + "/CANopenSubObject[@subIndex='" + values[1] + "']") == null)
                {
                    parentNode.AppendChild(newNode);
                    if (parentNode.Attributes["subNumber"] == null)
                    {
                        attObj = deviceXmlDoc.CreateAttribute("subNumber");
                        // Without subNumber, the value is copied from the first attribute of the
                        // second child, which is the new subobject when the object had no children
                        // before this call.
                        attObj.Value = parentNode.ChildNodes[1].Attributes[0].Value;
                        parentNode.Attributes.Append(attObj);
                    }
                    else
                    {
                        XmlNodeList listNodes = parentNode.ChildNodes;
                        int maxValue = 0;
                        for (int i = 0; i < listNodes.Count; i++)
                        {
                            // Same decimal scan of first attributes as RemoveSubObject, so
                            // subNumber ends as the highest subIndex present. A non-decimal
                            // subIndex throws to the caller.
                            int tmpValue = Convert.ToInt32(listNodes[i].Attributes[0].Value);
                            if (tmpValue > maxValue)
                                maxValue = tmpValue;
                        }
                        parentNode.Attributes["subNumber"].Value = maxValue.ToString();                        
                    }

                    // The result is true when a subobject was appended or sub 0 was created, and
                    // false when the parent is missing or the subIndex already existed with sub 0
                    // in place.
                    bChanged |= retValue;
                }
            }
            return bChanged;           
        }

        // Edits an CANopenObject with the given values in the xmlDocument
        // string index     the main index that needs to be changed
        // string subIndex     the subindex that needs to be changed or null when just the main index should be edited
        // string newName   the new name for this object, if null it will not be changed
        // string newValue  the new value for this object, if null it will not be changed
        // returns false if any i/o error occurs
        public bool EditCANOpenObject(string index, string subIndex, string newName, string newValue)
        {
            try
            {
                string xPath;
                // Subobjects are searched only inside ApplicationLayers/CANopenObjectList, while
                // the object path matches the first element of any name with that index.
                if (subIndex != null)                    
                    xPath = "//ApplicationLayers/CANopenObjectList/CANopenObject[@index='" + index + "']/CANopenSubObject[@subIndex='" + subIndex + "']";                    
                else
                    xPath = "//*[@index='" + index + "']";

                XmlNode obj = deviceXmlDoc.SelectSingleNode(xPath);
                // A missing node, or a node without a name attribute, throws and returns false.
                // Only the attribute changes; a denotation in a linked parameter is left as it is.
                if (newName != null)                
                    obj.Attributes.GetNamedItem("name").Value = newName;
                   
                if (newValue != null)
                {
                    // This writes only the node's own actualValue. For nodes with a uniqueID,
                    // GetAttributeValue reads actualValue from the linked parameter element
                    // instead.
                    XmlAttribute attr = obj.Attributes["actualValue"];

                    if (attr == null)
                    {
                        attr = deviceXmlDoc.CreateAttribute("actualValue");
                        obj.Attributes.Append(attr);
                    }
                    attr.Value = newValue;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // For an object in the devices xdcfile set a certain description
        public bool SetDescription(string index, string subIndex, string sParam, string sDescription)
        {
            try
            {
                bool bInsert = false;
                string sPath = "//CANopenObject[@index='" + index + "']";
                // An empty subIndex targets the object itself; otherwise any child of the object
                // with that subIndex is targeted.
                if (subIndex != "")
                    sPath += "/*[@subIndex='" + subIndex + "']";

                XmlNode targetNode = deviceXmlDoc.SelectSingleNode(sPath);
                XmlNode appProc = deviceXmlDoc.SelectSingleNode("//ApplicationProcess");
                // Without an ApplicationProcess element, one is built with an empty parameterList
                // and inserted only after the parameter has been added below.
                if (appProc == null)
                {
                    appProc = deviceXmlDoc.CreateElement("ApplicationProcess");
                    appProc.AppendChild(deviceXmlDoc.CreateElement("parameterList"));
                    bInsert = true;
                }
                // The first description for a node creates its parameter element, which also moves
                // DefaultValue, AccessType and the limits off the node. Later calls update that
                // parameter by uniqueID.
                if (targetNode.Attributes["uniqueID"] == null)
                {
                    // ChildNodes[0] is taken as the parameterList, which holds for the element
                    // built above.
                    appProc.ChildNodes[0].AppendChild(CreateParameterNode(targetNode, sDescription, sParam));
                }
                else
                {
                    XmlAttribute uniqueID = targetNode.Attributes["uniqueID"];
                    UpdateParameterNode(uniqueID.Value.ToString(), sDescription, sParam);
                }
                if (bInsert)
                {
                    // The new ApplicationProcess becomes the last child of DeviceFunction's
                    // parent. Without DeviceFunction this throws and returns false after the node
                    // has already been changed.
                    deviceXmlDoc.SelectSingleNode("//DeviceFunction").ParentNode.AppendChild(appProc);
                }
            }

            catch
            {
                return false;
            }
            return true;
        }

        // Write the changed device configuration commissioning to the device's xdc file
        public bool SetDeviceCommisioning(int nodeID, string nodeName, int networkNumber, string sNetworkName, bool isManager)
        {
            // Updates the first deviceCommissioning element if there is one, otherwise creates it
            // with all five attributes.
            string sPath = "//deviceCommissioning";
            XmlNode deviceCommNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            try
            {
                if (deviceCommNode != null)
                {
                    // On an existing element each attribute must already exist. A missing one
                    // throws and returns false, leaving the attributes set before it changed.
                    deviceCommNode.Attributes["nodeID"].Value = nodeID.ToString();
                    deviceCommNode.Attributes["nodeName"].Value = nodeName;
                    deviceCommNode.Attributes["networkNumber"].Value = networkNumber.ToString();
                    deviceCommNode.Attributes["networkName"].Value = sNetworkName;
                    // bool.ToString writes "True" or "False".
                    deviceCommNode.Attributes["CANopenManager"].Value = isManager.ToString();
                }
                else
                {
                    XmlAttribute xmlAtt = null;
                    deviceCommNode = deviceXmlDoc.CreateElement("deviceCommissioning");
                    // Create attribute node for nodeID
                    xmlAtt = deviceXmlDoc.CreateAttribute("nodeID");
                    xmlAtt.Value = nodeID.ToString();
                    deviceCommNode.Attributes.Append(xmlAtt);
                    // Create attribute node for nodeName
                    xmlAtt = deviceXmlDoc.CreateAttribute("nodeName");
                    xmlAtt.Value = nodeName;
                    deviceCommNode.Attributes.Append(xmlAtt);
                    // Create attribute node for networkNumber
                    xmlAtt = deviceXmlDoc.CreateAttribute("networkNumber");
                    xmlAtt.Value = networkNumber.ToString();
                    deviceCommNode.Attributes.Append(xmlAtt);
                    // Create attribute node for networkName
                    xmlAtt = deviceXmlDoc.CreateAttribute("networkName");
                    xmlAtt.Value = sNetworkName;
                    deviceCommNode.Attributes.Append(xmlAtt);
                    // Create attribute node for managertype (true means this device is the master on the network)
                    xmlAtt = deviceXmlDoc.CreateAttribute("CANopenManager");
                    xmlAtt.Value = isManager.ToString();
                    deviceCommNode.Attributes.Append(xmlAtt);

                    // The new element is added to the first NetworkManagement element. Without one
                    // the call throws and returns false, and the built element is not attached.
                    this.deviceXmlDoc.SelectSingleNode("//NetworkManagement").AppendChild(deviceCommNode);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // For an object in the devices xdcfile set a certain node id
        public bool SetNodeID(int nodeID)
        {
            string sPath = "//deviceCommissioning";
            XmlNode deviceCommNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            try
            {
                // Only changes an existing deviceCommissioning element. Without one, false is
                // returned and nothing is created; SetDeviceCommisioning creates it.
                deviceCommNode.Attributes["nodeID"].Value = nodeID.ToString();
            }
            catch
            {
                return false;
            }
            return true;
        }

        // For an object in the devices xdcfile set a certain node name
        public bool SetNodeName(string sNodeName)
        {
            string sPath = "//deviceCommissioning";
            XmlNode deviceCommNode = this.deviceXmlDoc.SelectSingleNode(sPath);
            try
            {
                // Same rule as SetNodeID: the element and its nodeName attribute must already
                // exist, otherwise the result is false.
                deviceCommNode.Attributes["nodeName"].Value = sNodeName;
            }
            catch
            {
                return false;
            }
            return true;   
        }

        // Create all parameter nodes for uniqueID
        private XmlNode CreateParameterNode(XmlNode objectNode, string sDescription, string sParam)
        {
            // Builds the parameter element for an object or subobject and links the two through a
            // shared uniqueID. sParam chooses where the description goes: "" puts it on the
            // parameter itself; "actualValue", "DefaultValue", "name", "LowLimit" or "HighLimit"
            // put it on the matching child. A value whose source attribute is missing puts it
            // nowhere.
            XmlAttribute att = null;
            XmlNode newNode = this.deviceXmlDoc.CreateElement("parameter");
            if (sParam == "")
                SetGLabelDescription(newNode, sDescription, "us_en");

            att = deviceXmlDoc.CreateAttribute("uniqueID");
            try
            {
                // An object gets "ID" plus its index, for example "ID2000". A subobject has no
                // index attribute, so the lookup throws and the catch uses the parent's index plus
                // the subIndex: sub 3 of 2000 gives "ID20003".
                att.Value = "ID" + objectNode.Attributes["index"].Value;
            }
            catch
            {
                att.Value = "ID" + objectNode.ParentNode.Attributes["index"].Value + objectNode.Attributes["subIndex"].Value;
            }
            objectNode.Attributes.Append(att);

            // An attribute can belong to one element only, so the parameter gets a clone of the
            // one attached to the object.
            newNode.Attributes.Append((XmlAttribute)att.Clone());
            XmlElement valueNode = null;

            if (objectNode.Attributes["actualValue"] != null)
            {
                valueNode = this.deviceXmlDoc.CreateElement("actualValue");
                att = deviceXmlDoc.CreateAttribute("value");
                // actualValue is copied into the parameter but also stays on the object, unlike
                // the values moved below.
                att.Value = objectNode.Attributes["actualValue"].Value;
                valueNode.Attributes.Append(att);
                if (sParam == "actualValue")
                    SetGLabelDescription(valueNode, sDescription, "us_en");

                newNode.AppendChild(valueNode);                
            }

            if (objectNode.Attributes["DefaultValue"] != null)
            {
                valueNode = deviceXmlDoc.CreateElement("DefaultValue");
                att       = deviceXmlDoc.CreateAttribute("value");
                att.Value = objectNode.Attributes["DefaultValue"].Value;
                valueNode.Attributes.Append(att);
                if (sParam == "DefaultValue")
                    SetGLabelDescription(valueNode, sDescription, "us_en");

                newNode.AppendChild(valueNode);
                // DefaultValue now exists only in the parameter, which is why GetAttributeValue
                // reads it through the uniqueID afterwards.
                objectNode.Attributes.Remove(objectNode.Attributes["DefaultValue"]);
            }

            if (objectNode.Attributes["AccessType"] != null)
            {
                att = deviceXmlDoc.CreateAttribute("access");
                // The object's access code is translated by GetParameterAccessType before the
                // AccessType attribute is removed from the object.
                att.Value = GetParameterAccessType(objectNode);
                newNode.Attributes.Append(att);
                objectNode.Attributes.Remove(objectNode.Attributes["AccessType"]);
            }

            if (objectNode.Attributes["name"] != null)
            {                
                // The denotation starts without a value; the object keeps its name attribute, and
                // the denotation only carries a description.
                XmlNode deNode = deviceXmlDoc.CreateElement("denotation");
                if (sParam == "name")
                    SetGLabelDescription(deNode, sDescription, "us_en");

                newNode.AppendChild(deNode);
            }

            // Limits are moved only as a pair; with just one of them present, both stay on the
            // object and no allowedValues element is built.
            if (objectNode.Attributes["LowLimit"] != null && objectNode.Attributes["HighLimit"] != null)
            {
                XmlNode xmlAllowedValues = this.deviceXmlDoc.CreateElement("allowedValues");
                XmlNode xmlRange = this.deviceXmlDoc.CreateElement("Range");
                // create lowLimit tag for node parameter
                xmlRange.AppendChild(this.deviceXmlDoc.CreateElement("minValue"));
                att = deviceXmlDoc.CreateAttribute("value");
                att.Value = objectNode.Attributes["LowLimit"].Value;
                if (sParam == "LowLimit")
                    SetGLabelDescription(xmlRange.ChildNodes[0], sDescription, "us_en");

                xmlRange.ChildNodes[0].Attributes.Append(att);

                // create highLimit tag for node parameter
                xmlRange.AppendChild(this.deviceXmlDoc.CreateElement("maxValue"));
                att = deviceXmlDoc.CreateAttribute("value");
                att.Value = objectNode.Attributes["HighLimit"].Value;
                if (sParam == "HighLimit")
                    SetGLabelDescription(xmlRange.ChildNodes[1], sDescription, "us_en");

                xmlRange.ChildNodes[1].Attributes.Append(att);

                xmlAllowedValues.AppendChild(xmlRange);
                objectNode.Attributes.Remove(objectNode.Attributes["LowLimit"]);
                objectNode.Attributes.Remove(objectNode.Attributes["HighLimit"]);
                newNode.AppendChild(xmlAllowedValues);
            }

            return newNode;
        }

        // Update an existing paramater description
        private void UpdateParameterNode(string sUniqueID, string sDescription, string sParam)
        {
            // Finds the parameter by uniqueID and places the description on the element that
            // sParam names. "name", "LowLimit" and "HighLimit" map to denotation, minValue and
            // maxValue; other values are looked up as child element names.
            string sSubpath = "//parameter[@uniqueID='" + sUniqueID + "']";
            XmlNode parameter = deviceXmlDoc.SelectSingleNode(sSubpath);

            if (sParam == "")
            {
                SetGLabelDescription(parameter, sDescription, "us_en");
            }
            else
            {
                XmlNode target = deviceXmlDoc.SelectSingleNode(sSubpath + "/" + sParam);                
                if (sParam == "name")
                    target = deviceXmlDoc.SelectSingleNode(sSubpath + "/denotation");
                else if (sParam == "LowLimit")
                    target = deviceXmlDoc.SelectSingleNode(sSubpath + "/*/minValue");
                else if (sParam == "HighLimit")
                    target = deviceXmlDoc.SelectSingleNode(sSubpath + "/*/maxValue");
                // A missing target leaves null here, SetGLabelDescription then throws, and
                // SetDescription reports false.
                SetGLabelDescription(target, sDescription, "us_en");
            }
        }

        // Edit an already existing Description or create a new one
        private void SetGLabelDescription(XmlNode parent, string description, string language)
        {
            // An existing g_labels gets its first child's text replaced, and its language
            // attribute is left as it was. Only when there is none is a new g_labels/Description
            // with the given lang built.
            XmlNode gLabels = null;
            foreach (XmlNode binding in parent.ChildNodes)
            {
                if (binding.Name == "g_labels")
                {
                    binding.ChildNodes[0].InnerText = description;
                    gLabels = binding;
                    break;
                }
            }
			if (gLabels == null) 
			{
				gLabels = this.deviceXmlDoc.CreateElement("g_labels");
				gLabels.AppendChild(this.deviceXmlDoc.CreateElement("Description"));
				XmlAttribute nodeLanguage = this.deviceXmlDoc.CreateAttribute("lang");
				nodeLanguage.Value = language;
				gLabels.ChildNodes[0].Attributes.Append(nodeLanguage);
				gLabels.ChildNodes[0].InnerText = description;
				parent.AppendChild(gLabels);
			}
        }

        // Returns the XML schema type access value of the access attribute of the passed XmlNode
        private string GetParameterAccessType(XmlNode node)
        {
            // Maps the object access codes onto parameter access words: "ro" gives "read", "wo"
            // gives "Write", "rw", "rwr" and "rww" give "readWrite", and "const" gives "noAccess".
            // Other codes pass through unchanged.
            string ret;
            try
            {
                ret = node.Attributes["AccessType"].Value;
                switch (ret)
                {
                    case "ro":
                        ret = "read";
                        break;
                    case "wo":
                        ret = "Write";
                        break;
                    case "rw":
                    case "rwr":
                    case "rww":
                        ret = "readWrite";
                        break;
                    case "const":
                        ret = "noAccess";
                        break;
                    default: ret = node.Attributes["AccessType"].Value;
                        break;
                }
            }
            catch
            {
                // A node without AccessType is treated as "read".
                ret = "read";
            }
            return ret;
        }

        /// <summary>
        /// Makes sure the object has a sub 0 entry and returns true only when it had to create one.
        /// </summary>
        private bool CheckSubIndex0(XmlNode parentNode, string index)
        {
            bool bRet = false;
            string sXPath = "//CANopenObject[@index='" + index + "']/CANopenSubObject[@subIndex='0']";
            XmlNode zeroNode = this.deviceXmlDoc.SelectSingleNode(sXPath);            
            if (zeroNode == null)
            {                
                XmlAttribute attObj = null;
                XmlNode newNode = deviceXmlDoc.CreateElement("CANopenSubObject");
                // subIndex is written as the first attribute because the subNumber scans in
                // AppendCANopenSubObject and RemoveSubObject read each child's first attribute as
                // the subIndex.
                attObj = deviceXmlDoc.CreateAttribute("subIndex");
                attObj.Value = "0";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("name");
                attObj.Value = "number of entries";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("DefaultValue");
                attObj.Value = "0x0";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("actualValue");
                attObj.Value = "0x1";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("ObjectType");
                attObj.Value = "0x07";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("dataType");
                attObj.Value = "0x05";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("AccessType");
                attObj.Value = "ro";
                newNode.Attributes.Append(attObj);
                attObj = deviceXmlDoc.CreateAttribute("PDOMapping");
                attObj.Value = "0x0";
                newNode.Attributes.Append(attObj);
                
                bRet = true;
                // The new sub 0 is appended after any existing children, not placed at the front.
                parentNode.AppendChild(newNode);
            }
            else
            {
                // With children 0 and 1 the count 2 is written before AppendCANopenSubObject adds
                // sub 2, so the value then equals the number of non-zero subobjects. A sub 0
                // without actualValue throws to the caller.
                zeroNode.Attributes["actualValue"].Value = "0x" + Defines.ConvertToHexadecimalString(parentNode.ChildNodes.Count);
            }
            return bRet;
        }

        private void SetModifiedValues()
        {
        }

        /// <summary>
        /// Runs one query per prefix, so results are grouped by prefix in list order and in
        /// document order within each group. The comparison on the first two characters of index is
        /// case-sensitive.
        /// </summary>
        private ArrayList GetIndexListWithDefines2FirstChar(ArrayList defineChars, string mainPartPath)
        {
            ArrayList retList = new ArrayList();
            foreach (string firstCharIndex in defineChars)
            {
                string partPath = mainPartPath + "[substring(@index,1,2) = '" + firstCharIndex + "']";
                XmlNodeList indexList = this.deviceXmlDoc.SelectNodes(partPath);

                foreach (XmlNode node in indexList)
                {
                    retList.Add(node.Attributes["index"].Value);
                }
            }
            return retList;
        }

	}
}
