using System;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Collections;
using System.Resources;

namespace Jalvolio.PowerMap.Device
{
	/// <summary>
	/// "Datenbank" für ein CANopen-Gerät.
	/// Lesen und Schreiben von Werten der EDS-Datei.
	/// </summary>
	public class CANopenDeviceData
	{
		#region Declarations

		/// <summary>
		/// Das Dokument, das alle Parameter des Gerätes enthält.
		/// </summary>
		private XmlDocument deviceXmlDoc;
		private string sFileName = "";
		private string sCurIndex = "";
		
		ConvertINI2XML  convertINI2XML;
		ConvertXML2INI  convertXML2INI;


		/// <summary>Event triggered if COB ID of an object was corrected</summary>
		public event changeCobId_delegate changeCobIDValue_event;
		/// <summary>Event triggered if COB ID of an object was corrected</summary>
		public delegate void changeCobId_delegate(string newCobID, string index, string parametername);

		#endregion

		#region Constructors

		/// <summary>
		/// Initialisierung des Objekts.
		/// </summary>
		public CANopenDeviceData()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Einlesen der XML-Datei.
		/// </summary>
		/// <param name="filename">Dateiname der XML-Datei. Die Datei muss die Extension 'xdc' besitzen.</param>
		public void LoadConfiguration(string filename)
		{
			// A fresh document is created on every load, so nothing from an earlier load survives.
			deviceXmlDoc = new XmlDocument();
			sFileName    = filename;
			try  
			{
				// A sibling "<name>.xdc" takes precedence. Only when it is absent is the name
				// itself loaded as XML.
				if (File.Exists(filename + ".xdc"))			// nach XDC-File suchen
				    deviceXmlDoc.Load(filename + ".xdc");
				else
					deviceXmlDoc.Load(filename);
			}
			catch(Exception ex)	// wenn nicht vorhanden, dann aus dcf-Datei erzeugen
			{
				// Any load failure, whether the file is missing or not valid XML, falls through to
				// building the document from the INI description under the same file name.
				Trace.WriteLine(ex.Message);
				deviceXmlDoc = null;
				convertINI2XML = new ConvertINI2XML(sFileName);
				deviceXmlDoc   = convertINI2XML.Get();
			}
		}
		


		/// <summary>
		/// Save content of XdcDoc in File 'filename.xdc'
		/// </summary>
		public void SaveConfiguration()
		{
			// The document is written only when the file name contains a '$'. Any other name
			// returns without saving anything, including the backup.
			if (sFileName.IndexOf("$") == -1)
			{
				return;
			}
			// The XDC is always written to "<name>.xdc". The backup below copies the file at the
			// bare name, not the XDC just written.
			deviceXmlDoc.Save(sFileName + ".xdc");
			FileInfo fileInfo = new FileInfo(sFileName);
			if (fileInfo.Exists)
			{
				try
				{
					// The read-only flag is cleared on the source file before copying. A failure
					// to change it is ignored, and the copy still goes ahead.
					fileInfo.Attributes &= ~FileAttributes.ReadOnly;
				}
				catch { }
				// The second CopyTo argument is true, so an existing .bak file is overwritten on
				// every save.
				fileInfo.CopyTo(sFileName + ".bak" , true);			// create backup file '*.bak'
			}
		}

		/// <summary>
		/// Sync xdc-file with dcf file
		/// </summary>
		public void SyncDeviceDataWithDcfFile()
		{
			deviceXmlDoc = null;
			// Discards every in-memory edit and rebuilds the document from the INI description.
			// Call SaveConfiguration afterwards to persist the result.
			convertINI2XML = new ConvertINI2XML(sFileName);
			deviceXmlDoc   = convertINI2XML.Get();
		}


		/// <summary>
		/// Gibt True wenn es sich um eine gültige XDC-Datei handelt.
		/// </summary>
		/// <returns>True wenn Device-Data gefüllt ist</returns>
		public bool IsValidEDS()
		{
			return deviceXmlDoc != null && (convertINI2XML == null || convertINI2XML.IsValidEDS());
		}

		/// <summary>
		/// Gibt True wenn der Index in der XDC vorhanden ist.
		/// </summary>
		/// <param name="index">Index der Variable/Parameter (z.B. 1000, 1001, ...)</param>
		/// <returns></returns>
		public bool ExistIndex(string index)
		{
			// Splitting on the characters 's', 'u' and 'b' rather than on the string "sub" turns
			// "1000sub1" into {"1000", "", "", "1"}. The sub-index is therefore split[3], and it
			// exists only when "sub" is present. The object part must not contain a lowercase 's',
			// 'u' or 'b', or the pieces shift.
			string[] split = index.Split("sub".ToCharArray());

			// Anzahl der Unterindexs ermitteln:
			string path = "//CANopenObject[@index='" + split[0].ToUpper() + "']";
			// Without "sub" the array has a single element, so only the object itself is looked
			// up.
			if (split.Length > 3)
				path = path + "/CANopenSubObject[@subIndex='" + split[3] + "']";

			XmlNode node = deviceXmlDoc.SelectSingleNode(path);
			if (node != null)
				return true;
			return false;
		}


		/// <summary>
		/// Diese Methode sucht die Netzwerkvariable mit dem uebergebenen Namen und
		/// gibt True wenn der Name vorhanden ist.
		/// </summary>
		/// <param name="nwName">Name der Netzwerkvariable</param>
		/// <returns></returns>
		public bool ExistNetworkVariableWithName(string nwName)
		{
			// Network variables are the objects whose index starts with 'A'. A match on the name
			// of any of their sub-objects counts.
			string path = "//CANopenObject[substring(@index,1,1) = 'A']/CANopenSubObject[@name='" + nwName + "']";
			XmlNode subNode = deviceXmlDoc.SelectSingleNode(path);
			if(subNode == null) {
				return false;
			}
			else {
				return true;
			}
		}

		/// <summary>
		/// Gibt True wenn IEC-Verriegelungen relevant sind, d.h. 
		/// Anzahl dynamischer IEC-Kanäle ungleich 0.
		/// </summary>
		/// <returns></returns>
		public bool IsIECRelevant()
		{
			// Allgemeine Feature für IEC-Kanäle einlesen. In XDC Kanalanzahl für Pressure 
			// (DynamicChannels='3') einlesen
			string path = "//CANopenGeneralFeatures";
			try
			{
				XmlNode nodeGeneralFeatures = deviceXmlDoc.SelectSingleNode(path);
				// Only the exact string "3" counts as relevant. A missing node or attribute raises
				// an exception, which is treated as not relevant.
				if (nodeGeneralFeatures.Attributes["DynamicChannels"].Value == "3")
					return true;
    		}
			catch
			{
				return false;
			}
			return false;
		}


		/// <summary>
		/// Diese Methode gibt True bzw. False, wenn der Dynamische IEC-Kanal
		/// mit dem übergebenen startIndex (0x)ffc9 vorhanden ist.
		/// </summary>
		/// <param name="startIndex">ff00hex bis ffffhex</param>
		/// <returns></returns>
		public bool ExistDynamicChannel(string startIndex)
		{
			try
			{
				// startIndex is passed without prefix, while the stored attribute carries "0x".
				// For example, "FFC9" matches startIndex="0xFFC9".
				string path = "//DynamicChannel[@startIndex='0x" + startIndex + "']";
				XmlNode node = deviceXmlDoc.SelectSingleNode(path);
				if (node != null)
					return true;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message + ex.StackTrace);
			}
			return false;
		}


		/// <summary>
		/// Diese Methode ermittelt zu einem übergebenen Index (hexidesimal),
		/// den Start-Index der zugehörigen dynamischen Kanäle.
		/// </summary>
		/// <param name="mainIndex">hexadecimal-Str</param>
		/// <returns>x_yIndex</returns>
		public string GetDynChannelStartIndex (string mainIndex)
		{
			try
			{
				string ergDynChannelIndex = "";
				// Every boundary is compared as a number, so mixed letter case or different widths
				// in the hex strings do not affect the result.
				long lDec = Defines.ConvertToDecimal("0x" + mainIndex);
				ArrayList sortDynChannelList = GetSortedDynamicChannelIndices();
				
				// Übergebenen Index in sortierter Liste suchen und Datenkanalindex, der im 
				// sortierten Array davor steht zurückgeben
				for (int i = 0; i < sortDynChannelList.Count-1; i++)
				{
					long lDynIndex1 = Defines.ConvertToDecimal("0x" + (string)sortDynChannelList[i]);
					long lDynIndex2 = Defines.ConvertToDecimal("0x" + (string)sortDynChannelList[i+1]);
					// The channel whose range contains the index is chosen, each range running
					// from its own start up to the next start. For example, with sorted starts
					// FF00, FF20 and FF40, index FF25 gives FF20.
					if (lDynIndex1 <= lDec && lDynIndex2 > lDec)
						ergDynChannelIndex = (string)sortDynChannelList[i];
				}
				// kein Match Success:
				if (ergDynChannelIndex.Equals(""))
					ergDynChannelIndex = (string)sortDynChannelList[sortDynChannelList.Count-1];

				return ergDynChannelIndex;
			}
			catch
			{
				// An empty or null channel list lands here, so callers receive "" rather than an
				// exception.
				return "";
			}
		}


		/// <summary>
		/// Diese Methode stellt eine sortierte Liste mit Start-Indexez der 
		/// dynamischen Kanäle zurück. Sortierung nach Start-Index
		/// </summary>
		/// <returns>sortierte Liste mit StartIndex (hexadecimal)-Strings</returns>
		public ArrayList GetSortedDynamicChannelIndices()
		{
			try
			{
				ArrayList dynamicChannelIndices = new ArrayList();
				string path = "//DynamicChannel";
				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{
					string dynIndex = node.Attributes["startIndex"].Value;
					// Start indices are sorted as numbers, not as strings, and only then converted
					// back to hex text. A DynamicChannel without a startIndex aborts the whole
					// list with null.
					dynamicChannelIndices.Add(Defines.ConvertToDecimal(dynIndex));
				}
				dynamicChannelIndices.Sort();

				// jeden Eintrag im Array in Hexadecimale Zahl konvertieren
				ArrayList sortDynChannelIndices = new ArrayList();
				foreach (long index in dynamicChannelIndices)
				{
					sortDynChannelIndices.Add(Defines.ConvertToHexadecimalString(index));
				}
				return sortDynChannelIndices;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message + ex.StackTrace);
				return null;
			}
		}


		/// <summary>
		/// Diese Methode gibt bei übergebenem startIndex den Wert des Attributes des
		/// Knotens DynamicChannel.
		/// </summary>
		/// <param name="startIndex">StartIndex des dynamischen Kanals in hex</param>
		/// <param name="xmlAttrName">Name des Attributes auf den es zugegriffen werden soll</param>
		/// <returns></returns>
		public string GetDynChannelAttributeValue(string startIndex, string xmlAttrName)
		{
			string attrValue  = "";

			try
			{
				string path = "//DynamicChannel[@startIndex='0x" + startIndex + "']";
				XmlNode nodeDynChannel = deviceXmlDoc.SelectSingleNode(path);
				if(nodeDynChannel != null)
					attrValue = nodeDynChannel.Attributes[xmlAttrName].Value;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message + ex.StackTrace);
			}
			return attrValue;
		}


		/// <summary>
		/// Gibt die Anzahl der Indizes zurück.
		/// </summary>
		/// <returns>IndexCount</returns>
		public int GetIndexCount()
		{
			// Counts every child of CANopenObjectList, whatever its element name, while GetIndex
			// counts only CANopenObject elements. The two agree only when the list holds nothing
			// else.
			string path = "//ApplicationLayers/CANopenObjectList/*";
			XmlNodeList objectNodes = deviceXmlDoc.SelectNodes(path);
			return objectNodes.Count;
		}


		/// <summary>
		/// Gibt den Index-Wert (hexadezimal-Wert) anhand des Index-Zählers.
		/// </summary>
		/// <param name="indexCount">aktuelle Position (integer-Wert)</param>
		/// <returns>int</returns>
		/// <see cref="GetIndexCount"/>
		public string GetIndex(int indexCount)
		{
			string path = "//ApplicationLayers/CANopenObjectList/CANopenObject";
			XmlNodeList indexValueList = deviceXmlDoc.SelectNodes(path);
			if (indexValueList != null)
				return indexValueList[indexCount].Attributes["index"].Value;
			else
				return "";
		}


		/// <summary>
		/// Gibt die Anzahl der subIndex bei einem bestimmten Index.
		/// </summary>
		/// <param name="index">Index: z.B '0' (0x1000), ... '5' (0x1005), ...</param>
		/// <returns>int = Anzahl der subIndexe bei einem bestimmten Index</returns>
		/// <see cref="GetIndexCount"/>
		public int GetSubIndexCount(int index)
		{
			string path = "//ApplicationLayers/CANopenObjectList/*";
			XmlNodeList list = deviceXmlDoc.SelectNodes(path);
			// The int is a position in document order, not a CANopenObject index value. The count
			// includes sub-index 0 and any non-element children.
			return list[index].ChildNodes.Count;

		}


		/// <summary>
		/// Gibt die Anzahl der subIndex bei einem bestimmten Index zurück.
		/// Also z.B. bei einer Textvariable: c700 (bei index=c700)
		/// </summary>
		/// <param name="index">Index: z.B 'c700', '1000', '5000', ...</param>
		/// <returns>int = Anzahl der subIndexe bei einem bestimmten Index</returns>
		public int GetSubObjectCountByIndex(string index)
		{
			string path = "//CANopenObject[@index='" + index + "']";
			try
			{
				// An unknown index makes SelectSingleNode return null, and the resulting exception
				// is turned into 0.
				return(deviceXmlDoc.SelectSingleNode(path)).ChildNodes.Count;
			}
			catch{}
			return 0;

		}

		
		/// <summary>
		/// Gibt den subIndex-Wert (hexadezimal-Wert) bei einem bestimmten Index anhand 
		/// des subIndex-Zählers (subIdx) zurück.
		/// </summary>
		/// <param name="indexValue">c7sub0, c7sub1, c7sub2, ...</param>
		/// <param name="subIdx">z.B. c7sub5, ... => 5</param>
		/// <returns>string = hexadezimal-Wert</returns>
		public string GetSubIndex(string indexValue, int subIdx)
		{
			// Wenn es sich um ein Textbaustein handelt, dann ganz anderer Aufbau des XDC-Files:
			// @index=c700sub1 => @index=c700, xdd:subIndex=1
			string path = "//ApplicationLayers/CANopenObjectList/CANopenObject[@index='"  + indexValue + "']/CANopenSubObject";
			try 
			{
				XmlNodeList list = deviceXmlDoc.SelectNodes(path);
				// subIdx is a position among the sub-objects, not a sub-index value. Out-of-range
				// positions return "".
				if (subIdx < list.Count)
					return list[subIdx].Attributes["subIndex"].Value;
			}
			catch { }
			return "";
		}


		/// <summary>
		/// Gibt einen bestimmten Wert des subIndex anhand eines Index zurück.
		/// </summary>
		/// <param name="objIndex">6 - stellige hex. Variable Indexnummer</param>
		/// <param name="subIndex">subIndex-Wert</param>
		/// <param name="attributeName">Attribut Name</param>
		/// <returns>string</returns>
		public string GetSubObjectAttributeValue(string objIndex, string subIndex, string attributeName)
		{
			string attributeValue = "";
			string path = "//CANopenObject[@index='" + objIndex + "']//CANopenSubObject" + 
				"[@subIndex='" + subIndex + "']";
			try 
			{
				// The descendant axis '//' also finds matching sub-objects nested deeper than one
				// level. A missing node or attribute gives "".
				attributeValue = (deviceXmlDoc.SelectSingleNode(path)).Attributes[attributeName].Value;
			}
			catch {}
			return attributeValue;
		}

		
		public int GetAttributeCount(string index, bool isSubIndex)
		{
			int attributeCounter = 0;
			string path = "";
			if (!isSubIndex)
			{
				path = "//*[@index='" + index + "']";
				// Remembers the object so that a following call with isSubIndex true resolves the
				// sub-index under it. Sub-index calls must therefore come after an object call.
				sCurIndex = index;
			}
			else
				path = "//*/CANopenObject[@index='" + sCurIndex + "']/*[@subIndex='" + index + "']";

			XmlNode node = deviceXmlDoc.SelectSingleNode(path);
			if (node != null)
				attributeCounter = node.Attributes.Count;

			// evt. denotations pruefen...
			try
			{
				// Attributes stored on the linked parameter node count as well, so the total
				// matches the positions GetAttribute can serve.
				if (node.Attributes["uniqueID"] != null)
				{
					path = "//parameter[@uniqueID='" + node.Attributes["uniqueID"].Value + "']";
					attributeCounter = attributeCounter + deviceXmlDoc.SelectSingleNode(path).Attributes.Count;
				}
			}
			catch{}
			return attributeCounter;
		}

		/// <summary>
		/// Diese Methode gibt ein String-Array mit den Attributen des mit indexValue
		/// uebergebenen Index- (wenn isSubIndex == false) bzw. subIndex-Objekts 
		/// (wenn isSubIndex == true) zurueck.
		/// </summary>
		/// <param name="indexValue">z.B.: 1000 (wenn isSubIndex = false), 
		/// 1000sub1 (wenn isSubIndex = true)</param>
		/// <param name="countNumber">Attribut-Count-Zahl</param>
		/// <param name="isSubIndex">true = subIndex-Objekt</param>
		/// <returns>string[]</returns>
		public string[] GetAttribute(string indexValue, int countNumber, bool isSubIndex)
		{
			// string[0] = Name, string[1] = Wert, string[2] = Beschreibung
			string   path = "";
			// Layout of the result: [0] is the attribute name, [1] its value, [2] a description.
			// All three stay null when nothing is found.
			string[] attribute = new string[3];
			XmlNode  xmlNode = null;

			if (!isSubIndex)
			{
				// normaler Index:
				sCurIndex = indexValue;
				path = "//*[@index='" + indexValue + "']";
			}
			else 
				// subIndex, aber nur wenn sCurIndex gefüllt ist
				path = "//*/CANopenObject[@index='" + sCurIndex + "']/*[@subIndex='" + indexValue + "']";

			xmlNode = deviceXmlDoc.SelectSingleNode(path);
			if ((xmlNode != null) && (countNumber < xmlNode.Attributes.Count))
			{
				attribute[0] = xmlNode.Attributes[countNumber].Name;
				attribute[1] = xmlNode.Attributes[countNumber].Value;
				attribute[2] = "";
				if ((attribute[0] == "name") && (xmlNode.Attributes["uniqueID"] != null))
				{
					// Description aus deviceXmlDoc holen:
					string[] denotation = GetParameterDenotation(xmlNode.Attributes["uniqueID"].Value);
					// The description is shown only when it differs from the name value, so a
					// denotation that merely repeats the name is suppressed.
					if (denotation[2] != attribute[1])
						attribute[2] = denotation[2];
				}
			}
			else
			{
				try
				{
					// evt. Description aus Denotations prüfen
					string path1 = "//parameter[@uniqueID='" + xmlNode.Attributes["uniqueID"].Value + "']";
					int totalCount = (deviceXmlDoc.SelectSingleNode(path1)).Attributes.Count + xmlNode.Attributes.Count;
					// Positions beyond the node's own attributes are served from the parameter
					// node, counting backwards. Example: the object has 4 attributes and the
					// parameter 2, so totalCount is 6. countNumber 4 reads parameter attribute 1,
					// and countNumber 5 reads attribute 0.
					string attrName = (deviceXmlDoc.SelectSingleNode(path1)).Attributes[totalCount - countNumber - 1].Name;
					attribute[0] = attrName;
					attribute[1] = (deviceXmlDoc.SelectSingleNode(path1)).Attributes[totalCount - countNumber - 1].Value;
					attribute[2] = "";

					// access bei denotations-attributes => read, write, readWrite
					if(attrName.ToLower() == "access".ToLower())
					{
						attribute[0] = "AccessType";
						attribute[1] = Defines.ConvertParamAccess2ObjectAccessType(attribute[1]);
					}
				}
				catch{}
			}
			return attribute;
		}

		
		/// <summary>
		/// Diese Methode stellt den Wert eines über index und xmlAttrName definierten
		/// Attribut in einem xml-Dokument zur Verfügung.
		/// </summary>
		/// <param name="index">1000, c7sub5, ...</param>
		/// <param name="xmlAttrName">z.B. 'AccessType'...</param>
		/// <returns></returns>
		public string GetAttributeValue(string index, string xmlAttrName)
		{
			try
			{
				string attributeValue = "";
                // The UI names ParameterValue and ParameterName are aliases for the stored
                // attributes actualValue and name. SetAttributeValue uses the same mapping.
                if (xmlAttrName.Equals("ParameterValue"))
                    xmlAttrName = "actualValue";
                if (xmlAttrName.Equals("ParameterName"))
                    xmlAttrName = "name";

				// Same character split as in ExistIndex: split[Length-1] is the sub-index when
				// "sub" is present.
				string[] split = index.Split("sub".ToCharArray());
				string path    = "//CANopenObject[@index='" + index.ToUpper() + "']";
				if (index.IndexOf("sub") != -1)
					path = "//CANopenObject[@index='" + split[0].ToUpper() + "']" + 
							"//CANopenSubObject[@subIndex='" + split[split.Length-1].ToUpper() + "']";
				XmlNode attrNode = deviceXmlDoc.SelectSingleNode(path);
				// Once a node carries a uniqueID, its DefaultValue, AccessType and limits have
				// been moved to the parameter node by CreateParameterNode, so they must be read
				// there; AccessType is the parameter's access attribute.
				if (attrNode.Attributes["uniqueID"] != null)
				{
					string uniqueID = attrNode.Attributes["uniqueID"].Value;
					if (xmlAttrName.Equals("AccessType"))
					{
						path = "//parameter[@uniqueID='" + uniqueID + "']";
						attrNode = deviceXmlDoc.SelectSingleNode(path);
						attributeValue = Defines.ConvertParamAccess2ObjectAccessType(
							attrNode.Attributes["access"].Value);
					}
					else if (xmlAttrName.Equals("actualValue"))
						attributeValue = GetParameterActualValue(uniqueID)[1];
					else if (xmlAttrName.Equals("DefaultValue"))
						attributeValue = GetParameterDefaultValue(uniqueID)[1];
					else if (xmlAttrName.Equals("LowLimit"))
						attributeValue = GetParameterRangeValues(uniqueID)[1];
					else if (xmlAttrName.Equals("HighLimit"))
						attributeValue = GetParameterRangeValues(uniqueID)[4];
					else
						attributeValue = attrNode.Attributes[xmlAttrName].Value;
				}
				else
					attributeValue = attrNode.Attributes[xmlAttrName].Value;

				return attributeValue;
			}
			catch
			{
				return "";
			}
		}


		/// <summary>
		/// Diese Methode stzt den uebergebenen Wert mit dem angegebenen Parametername.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="xmlAttrName">Name des Attributes auf den es zugegriffen werden soll</param>
		/// <param name="value">Wert, der dem Attribut zugewiesen werden soll</param>
		/// <returns></returns>
		public bool SetAttributeValue(string index, string xmlAttrName, string value)
		{
			try
			{
				XmlNode attrNode = null;
                if (xmlAttrName.Equals("ParameterValue"))
                    xmlAttrName = "actualValue";
                if (xmlAttrName.Equals("ParameterName"))
                    xmlAttrName = "name";

				string path    = "//CANopenObject[@index='" + index.ToUpper() + "']";
				string[] split = index.Split("sub".ToCharArray());
				
				// subindex...
				if (index.IndexOf("sub") != -1)
					path = "//CANopenObject[@index='" + split[0].ToUpper() + "']" + 
							"//CANopenSubObject[@subIndex='" + split[split.Length-1].ToUpper() + "']";
				attrNode = deviceXmlDoc.SelectSingleNode(path);
				// Objects linked to a parameter node keep only some values locally. Writes to
				// values that have moved go to the parameter node instead.
				if (attrNode.Attributes["uniqueID"] != null)
				{
					string uniqueID = attrNode.Attributes["uniqueID"].Value;

					if (xmlAttrName.Equals("AccessType"))
					{
						// Stored as given in the parameter's access attribute; readers convert
						// read/Write/readWrite/noAccess and pass object codes such as rwr through.
						path = "//parameter[@uniqueID='" + uniqueID + "']";
						attrNode = deviceXmlDoc.SelectSingleNode(path);
						attrNode.Attributes["access"].Value = value;
					}
					else
					{
						string path1 = "//parameter[@uniqueID='" + uniqueID + "']/";

						if (xmlAttrName.Equals("actualValue"))
						{
							path1 = path1 + "actualValue";
							attrNode = deviceXmlDoc.SelectSingleNode(path1);
							// Changes only the parameter child. The actualValue copy left on the
							// object node is not touched here.
							attrNode.Attributes["value"].Value = value;
						}
						else if (xmlAttrName.Equals("DefaultValue"))
						{
							path1 = path1 + "DefaultValue";
							attrNode = deviceXmlDoc.SelectSingleNode(path1);
							attrNode.Attributes["value"].Value = value;
						}
						else if (xmlAttrName.Equals("LowLimit"))
						{
							path1 = "//parameter[@uniqueID='" + uniqueID + "']/*/Range";
							path1 = path1 + "/minValue";
							attrNode = deviceXmlDoc.SelectSingleNode(path1);
							attrNode.Attributes["value"].Value = value;
						}
						else if (xmlAttrName.Equals("HighLimit"))
						{
							path1 = "//parameter[@uniqueID='" + uniqueID + "']/*/Range";
							path1 = path1 + "/maxValue";
							attrNode = deviceXmlDoc.SelectSingleNode(path1);
							attrNode.Attributes["value"].Value = value;
						}
						else
							attrNode.Attributes[xmlAttrName].Value = value;
					}
				}
				else
				{
					// Only existing attributes can be set. A missing one throws, and the method
					// returns false.
					attrNode.Attributes[xmlAttrName].Value = value;
				}

				return true;
			}
			catch 
			{
				return false;
			}
		}


		/// <summary>
		/// Diese Methode liefert ein string[] aller Attribute zu dem
		/// <parameter> Knoten eines CANopenObjects.
		/// Attribute bei einem CANopenObject:
		///		- name
		///		- unname
		///		- value
		/// Index 0 = Name-Attribute
		/// Index 1 = Value-Attribut 
		/// Index 2 = Denotation des Attribut Namens 
		///		- z.B.: Name: objFlags
		///				Value: 0x0
		///				Denotation: Bit-Assignemnt for objFlags. Flags not mentioned are reserved
		/// </summary>
		/// <param name="uniqueID">uniqueID des 'parameter'-Knoten aus dem XDC-File</param>
		/// <returns>string[3]</returns>
		public string[] GetParameterActualValue(string uniqueID)
		{
			string[] attribute = new string[3];

			// actualValue einlesen:
			string path = "//parameter[@uniqueID='" + uniqueID + "']/actualValue";
			try
			{
				XmlNode xmlNode    = deviceXmlDoc.SelectSingleNode(path);
				attribute[0] = "actualValue";
				attribute[1] = xmlNode.Attributes["value"].Value;
				// Layout: [0] "actualValue", [1] its value, [2] the g_labels description. On
				// failure, entries not yet set stay null.
				attribute[2] = GetElementDescription(xmlNode);
			}
			catch {}
			return attribute;
		}


		/// <summary>
		/// Diese Methode liefert die Beschreibung zu einem Parameter aus dem XDC-File zurück.
		/// </summary>
		/// <param name="strUniqueID">UniqueID aus dem XDC-File wo die 'Beschreibungen' für
		/// die einzelnen Parameter abgelegt ist</param>
		/// <returns>string[3]: [0] = 'denotation', [2] = Beschreibung</returns>
		public string[] GetParameterDenotation(string strUniqueID)
		{
			string[] attribute		 = new string[3];
			string path			     = "//parameter[@uniqueID='" + strUniqueID + "']/denotation";
			try
			{
				XmlNode xmlNode     = deviceXmlDoc.SelectSingleNode(path);
				attribute[0]  = "denotation";
				attribute[1]  = "";
				// [1] is always "" here. Only the description text is of interest.
				attribute[2]  = GetElementDescription(xmlNode);	
			}
			catch {}
			return attribute;

		}

		/// <summary>
		/// Diese Methode liefert ein string[] des DefaultWertes eines <parameter> Knotens
		/// des XDC-Files.
		/// </summary>
		/// <param name="strUniqueID">uniqueID des 'parameter'-Knoten aus dem XDC-File</param>
		/// <returns>string[3]</returns>
		public string[] GetParameterDefaultValue(string strUniqueID)
		{
			string[] attribute		 = new string[3];
			string path			     = "//parameter[@uniqueID='" + strUniqueID + "']/DefaultValue";
			try
			{
				XmlNode xmlNode     = deviceXmlDoc.SelectSingleNode(path);
				attribute[0]  = "DefaultValue";
				attribute[1]  = xmlNode.Attributes["value"].Value;
				attribute[2]  = GetElementDescription(xmlNode);	
			}
			catch {}
			return attribute;
		}


		/// <summary>
		/// Diese Methode liefert ein string[] mit Attribut-Namen, -Werten und evt. -Beschreibung
		/// zu dem Knoten die sich im Pfad <string>/Range/... befinden.
		/// Index 0 = LowLimit, 1 = minValue, 2 = Beschreibung
		/// Index 3 = HighLimit, 4 = maxValue, 5 = Beschreibung
		/// </summary>
		/// <param name="strUniqueID">uniqueID des 'parameter'-Knoten aus dem XDC-File</param>
		/// <returns>string[6]</returns>
		public string[] GetParameterRangeValues(string strUniqueID)
		{
			// Filled in order, so when maxValue is missing, the LowLimit entries are still set and
			// the HighLimit entries stay null.
			string[] attribute = new string[6];
			string path        = "//parameter[@uniqueID='" + strUniqueID + "']/*/Range";
			
			try
			{
				XmlNode xmlNode = deviceXmlDoc.SelectSingleNode(path + "/minValue");
				attribute[0]    = "LowLimit";
				attribute[1]    = xmlNode.Attributes["value"].Value;
				attribute[2]    = GetElementDescription(xmlNode);
			
				xmlNode         = deviceXmlDoc.SelectSingleNode(path + "/maxValue");
				attribute[3]    = "HighLimit";
				attribute[4]    = xmlNode.Attributes["value"].Value;
				attribute[5]    = GetElementDescription(xmlNode);	
			}
			catch {}
			return attribute;
		}


		/// <summary>
		/// Diese Methode liefert die Beschreibung aus dem XDC-File eines <Parameter>-Knoten
		/// </summary>
		/// <param name="node">`parameter`-Knoten aus dem XDC-File.</param>
		/// <returns>string, Parameter-Beschreibung</returns>
		private string GetElementDescription(XmlNode node)
		{
			for (int i = 0; i < node.ChildNodes.Count; i++)
			{
				if (node.ChildNodes[i].Name == "g_labels")
				{
					// Reads the first child of the first g_labels found, regardless of its
					// language attribute.
					return node.ChildNodes[i].ChildNodes[0].InnerText;
				}
			}
			return "";
		}



		/// <summary>
		/// Gibt die Anzahl der Datei-Attribute im XDC-File zurück.
		/// IndexNodes noch über GetIndexCount() auslesen.
		/// </summary>
		/// <returns>int = Anzahl der Datei-Attribute</returns>
		public int GetFileAttributeCount()
		{
			string  path     = "//ProfileBody";
			
			XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
			if (nodeList != null)
				return nodeList[nodeList.Count - 1].Attributes.Count;
			else
				return 0;
		}


		/// <summary>
		/// Gibt den Namen vom angegebenen Attribut im XDC-File zurück.
		/// </summary>
		/// <param name="index">Index-Wert: 0 - 23</param>
		/// <returns>string = Attribut Name</returns>
		public string GetFileAttributeName(int index)
		{
			string path = "//ProfileBody";

			XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
			if (nodeList != null)
				return nodeList[nodeList.Count - 1].Attributes[index].Name;
			else
				return "";
		}


		/// <summary>
		/// Gibt den Wert des angegebenen File-Attributs zurück
		/// </summary>
		/// <param name="index">Index-Wert: 0 - 23</param>
		/// <returns></returns>
		public string GetFileAttributeValue(int index)
		{
			string path = "//ProfileBody";

			XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
			if (nodeList != null)
				return nodeList[nodeList.Count - 1].Attributes[index].Value;
			else
				return "";
		}


		/// <summary>
		/// Gibt die Anzahl der Knoten 'CANopenGeneralFeatures' zurück. Die
		/// allgemeine Daten zu den CANopen-Schnittstelle eines Device.
		/// </summary>
		/// <returns>int = Anzahl der 'CANopenGeneralFeatures'-Knoten</returns>
		public int GetGeneralFeaturesCount()
		{
			string path = "//CANopenGeneralFeatures";
			XmlNode generalFeatureNode = deviceXmlDoc.SelectSingleNode(path);
			if (generalFeatureNode != null)
				return generalFeatureNode.Attributes.Count;
			else
				return 0;
		}


		/// <summary>
		/// Diese Methode liefert des Attribut-Name des Knoten 'CANopenGeneralFeatures'
		/// bei entsprechenden index.
		/// </summary>
		/// <param name="index">zwischen 0 und Anzahl der Attr. des Knotens</param>
		/// <returns>string = Attribut Name beim index</returns>
		public string GetGeneralFeaturesName(int index)
		{
			string path = "//CANopenGeneralFeatures";
			XmlNode generalFeatureNode = deviceXmlDoc.SelectSingleNode(path);
			if (generalFeatureNode != null)
				return generalFeatureNode.Attributes[index].Name;
			else
				return "";
		}


		/// <summary>
		/// Diese Methode liefert den Attribut-Wert des Knoten 'CANopenGeneralFeatures'
		/// bei entsprechenden index.
		/// </summary>
		/// <param name="index">zwischen 0 und Anzahl der Attr. des Knotens</param>
		/// <returns>string = Attribut Wert beim index</returns>
		public string GetGeneralFeaturesValue(int index)
		{
			string path = "//CANopenGeneralFeatures";
			XmlNode generalFeatureNode = deviceXmlDoc.SelectSingleNode(path);
			if (generalFeatureNode != null)
				return generalFeatureNode.Attributes[index].Value;
			else
				return "";
		}

		/// <summary>
		/// Diese Methode retourniert die Beschreibung (Description)
		/// text eines attributes im XDC bei gegebener UniqueID.
		/// </summary>
		/// <param name="sUniqueID">ID-String Referenz</param>
		/// <returns>string als Ergebnis</returns>
		public string GetDescription(string sUniqueID)
		{
			try
			{
				string path = "//parameter[@uniqueID='" + sUniqueID + "']/g_labels/Description";
				return deviceXmlDoc.SelectSingleNode(path).InnerText;
			}
			catch { }
			return "";
		}


		/// <summary>
		/// Diese Methode liefert die Anzahl aller Knoten der Netzwerkvariablen (1Axxsub)
		/// zurueck.
		/// </summary>
		/// <returns>Anzahl der Netzwerkvariablen</returns>
		public int GetNetworkVarCount()
		{
			try
			{
				string path = "//CANopenObject[substring(@index,1,1) = 'A']";
				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				int Count = 0;

				for (int i=0; i<nodeList.Count; i++)
				{
					Count = Count + nodeList[i].ChildNodes.Count;
					// Sub-index 0 only holds the entry count and is not itself a variable. The
					// check assumes it is the first child when present.
					if (nodeList[i].ChildNodes[0].Attributes["subIndex"].Value == "0")
						Count--;
				}
				return Count;
			}
			catch 
			{
				return 0;
			}
		}


		/// <summary>
		/// Diese Methode liefert ein String-Array aller Netzwerkvariablen (1Axxsub, wobei xx = z.b. 00-FE)
		/// zurueck.
		/// </summary>
		/// <returns>Liste der Netzwerkvariablen</returns>
		public string[] GetNetworkVars()
		{
			try
			{
				string path			 = "//CANopenObject[substring(@index,1,1) = 'A']";
				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				int Count			 = 0;

				for (int i=0; i<nodeList.Count; i++)
				{
					Count = Count + nodeList[i].ChildNodes.Count;
					if (nodeList[i].ChildNodes[0].Attributes["subIndex"].Value == "0")
						Count--;
				}
				// The array size is computed exactly as in GetNetworkVarCount, so each name found
				// below has a slot.
				string[] sVars = new string[Count];
				int i1		   = 0;
				for (int i=0; i<nodeList.Count; i++)
				{
					for (int i2=0; i2<nodeList[i].ChildNodes.Count; i2++)
					{
						if (nodeList[i].ChildNodes[i2].Attributes["subIndex"].Value != "0" &&
							nodeList[i].ChildNodes[i2] != null && Count >= i1)
						{
							// Names take the form "<index>sub<subIndex>", for example "A000sub3",
							// matching the format the index/sub-index parser expects.
							sVars[i1++] = nodeList[i].Attributes["index"].Value + "sub" +
								nodeList[i].ChildNodes[i2].Attributes["subIndex"].Value;
						}
					}
				}
				return sVars;
			}
			catch 
			{
				return null;
			}
		}


		/// <summary>
		/// Diese Methode liefert ein String-Array aller Indizes der PDO-Mapping-Parameter. 
		/// Die Parameter, Parameter Groups müssen bereits initialisiert sein.
		/// </summary>
		/// <returns>indexListe des ObjectList</returns>
		public ArrayList GetTxPDOMappingIndexList()
		{
			try
			{
				ArrayList txIndexList = new ArrayList();
				// Transmit mapping objects are 1Axx and 1Bxx. The 1A entries come first, each
				// group in document order.
				string path = "//CANopenObject[substring(@index,1,2) = '1A']";
				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{
					txIndexList.Add(node.Attributes["index"].Value);
				}

				path = "//CANopenObject[substring(@index,1,2) = '1B']";
				nodeList = deviceXmlDoc.SelectNodes(path);

				foreach (XmlNode node in nodeList)
				{
					txIndexList.Add(node.Attributes["index"].Value);
				}
				return txIndexList;
			}
			catch 
			{
				return null;
			}
		}

		
		/// <summary>
		/// Diese Methode liefert ein String-Array aller Indizes der PDO-Communication-Parameter. 
		/// Die Parameter, Parameter Groups müssen bereits initialisiert sein.
		/// </summary>
		/// <returns>Liste der PDO-Commu-Parameter</returns>
		public string[] GetTxPDOComIndexList()
		{
			try
			{
				ArrayList txIndexList = new ArrayList();
				// Transmit communication objects are 18xx and 19xx.
				string path = "//CANopenObject[substring(@index,1,2) = '18']";
				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{
					txIndexList.Add(node.Attributes["index"].Value);
				}

				path = "//CANopenObject[substring(@index,1,2) = '19']";
				nodeList = deviceXmlDoc.SelectNodes(path);

				foreach (XmlNode node in nodeList)
				{
					txIndexList.Add(node.Attributes["index"].Value);
				}

				txIndexList.GetType();
				int Count = txIndexList.Count;
				string[] txComIndex = new string[Count];
				for (int i=0; i<Count; i++)
				{
					txComIndex[i] = (string)txIndexList[i]; 
				}

				return txComIndex;
			}
			catch 
			{
				return null;
			}
		}



		/// <summary>
		/// Diese Methode liefert ein String-Array mit Subindexes abhängig von übergebenem Index.
		/// Bsp.: übergebener Index: '1000' => es wird ein Array geliefert, welches dann so 
		/// aussieht: '1000sub1', '1000sub2', ...
		/// </summary>
		/// <param name="hexIndex">übergebener Index</param>
		/// <returns></returns>
		public string[] GetSubIndexList(string hexIndex)
		{
			try
			{
				ArrayList indexList = new ArrayList();
				string path = "//CANopenObject[@index='" + hexIndex + "']/*";

				XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{
					string subIndex = hexIndex + "sub";
					subIndex += node.Attributes["subIndex"].Value;
					// Sub-index 0 is left out, since it only holds the entry count.
					if (!"0".Equals(node.Attributes["subIndex"].Value))
						indexList.Add(subIndex);
				}

				string[] result = new string[indexList.Count];
				for (int i=0; i<indexList.Count; i++)
				{
					result[i] = (string)indexList[i]; 
				}
				return result;
			}
			catch {}
			return null;
		}


		/// <summary>
		/// Diese Methode liefert die max. Anzahl der TPDO's aus dem
		/// Knoten 'CANopenGeneralFeatures' der xdc-File.
		/// </summary>
		/// <returns></returns>
		public int GetMaxTxPDO()
		{
			try
			{
				string path = "//CANopenGeneralFeatures";
				XmlNode generalFeaturesNode = deviceXmlDoc.SelectSingleNode(path);
				// A missing node, a missing attribute or a non-decimal value gives 0.
				return Convert.ToInt32(generalFeaturesNode.Attributes["nrOfTxPDO"].Value);
			}
			catch{ return 0;}
		}


		/// <summary>
		/// Diese Methode retourniert die Anzahl an RPDO's - Parameter.
		/// </summary>
		/// <returns>int als Anzahl der RPDO's</returns>
		public int GetMaxRxPDO()
		{
			try
			{
				string path = "//CANopenGeneralFeatures";
				XmlNode generalFeaturesNode = deviceXmlDoc.SelectSingleNode(path);
				return Convert.ToInt32(generalFeaturesNode.Attributes["nrOfRxPDO"].Value);
			}
			catch{ return 0; }
		}


		/// <summary>
		/// Diese Methode liefert ein String-Array aller Indizes der PDO-Communication-Parameter. 
		/// Die Parameter, Parameter Groups müssen bereits initialisiert sein.
		/// </summary>
		/// <returns>Liste der PDO-Commu-Parameter</returns>
		public ArrayList GetRxPDOComIndexList()
		{
			try
			{
				ArrayList rxIndexList = new ArrayList();
				// Receive communication objects are 14xx and 15xx.
				string path			  = "//CANopenObject[substring(@index,1,2) = '14']";
				XmlNodeList nodeList  = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{ 
					rxIndexList.Add(node.Attributes["index"].Value);
				}

				path		= "//CANopenObject[substring(@index,1,2) = '15']";
				nodeList	= deviceXmlDoc.SelectNodes(path);

				foreach (XmlNode node in nodeList)
				{
					rxIndexList.Add(node.Attributes["index"].Value);
				}
				return rxIndexList;	
			}
			catch 
			{
				return null;
			}
		}


		/// <summary>
		/// Diese Methode liefert ein String-Array aller Indizes der PDO-Mapping-Parameter. 
		/// Die Parameter, Parameter Groups müssen bereits initialisiert sein.
		/// </summary>
		/// <returns>indexListe des ObjectList</returns>
		public ArrayList GetRxPDOMappingIndexList()
		{
			try
			{
				ArrayList rxIndexList = new ArrayList();
				// Receive mapping objects are 16xx and 17xx.
				string path			  = "//CANopenObject[substring(@index,1,2) = '16']";
				XmlNodeList nodeList  = deviceXmlDoc.SelectNodes(path);

				foreach (XmlNode node in nodeList)
				{
					rxIndexList.Add(node.Attributes["index"].Value);
				}

				path	 = "//CANopenObject[substring(@index,1,2) = '17']";
				nodeList = deviceXmlDoc.SelectNodes(path);
				foreach (XmlNode node in nodeList)
				{
					rxIndexList.Add(node.Attributes["index"].Value);
				}
				return rxIndexList;
			}
			catch 
			{
				return null;
			}
		}


		/// <summary>
		/// Holt alle unterstuetzen Dummy entries.
		/// </summary>
		/// <returns></returns>
		public string[] GetSuppDummyEntries()
		{
			ArrayList  supDummyEntry = new ArrayList();
			// Only entries whose text after '=' is exactly "1" are supported. Example:
			// "Dummy0002=1" is kept, while "Dummy0003=0" is not.
			string     path          = "//ApplicationLayers/dummyUsage/Dummy[substring-after(@entry,'=') = '1']";
			XmlNodeList nodeList     = deviceXmlDoc.SelectNodes(path);
			
			foreach (XmlNode node in nodeList)
			{ 
				supDummyEntry.Add(node.Attributes["entry"].Value);
			}

			string[] result = new string[supDummyEntry.Count];
			for (int i=0; i<supDummyEntry.Count; i++)
			{
				result[i] = (string)supDummyEntry[i]; 
			}
			return result;
		}


		/// <summary>
		/// Diese Methode retourniert alle erlaubten Baudrates aus der 
		/// xdc-Datei, die gemäß CiA-418-Profil spezifiziert sind.
		/// </summary>
		/// <returns>Liste der BaudRates als ArrayList</returns>
		public ArrayList GetSupportedBautrate()
		{
			try
			{
				ArrayList baudrates = new ArrayList();
				string path = "//supportedBaudRate";
				XmlNodeList baudrateList = deviceXmlDoc.SelectNodes(path);
				foreach(XmlNode node in baudrateList)
				{
					// Keeps only the number before the first space, dropping any unit that
					// follows.
					string[] baudrateValueUnits = node.Attributes["value"].Value.Split(' ');
					baudrates.Add(baudrateValueUnits[0]);
				}
				return baudrates;
			}
			catch
			{
				return null;
			}
		}


		/// <summary>
		/// Diese Methode liefert die aktuelle NodeID in hexadezimal
		/// aus xdc-Datei als string.
		/// </summary>
		/// <returns>string NODEID</returns>
		public string GetNodeID()
		{
			string path =  "//deviceCommissioning";
			XmlNode node = deviceXmlDoc.SelectSingleNode(path);

			try
			{
				// The node ID is returned exactly as stored. SetDeviceCommisioning stores it in
				// decimal form.
				return node.Attributes["nodeID"].Value;
			}
			catch
			{
				return "";
			}
		}

		
		/// <summary>
		/// Diese Methode liefert die OrderCode oder Firmware-Name
		/// aus xdc-Datei als string.
		/// </summary>
		/// <returns>string OrderCode</returns>
		public string GetOrderCode()
		{
			string path =  "//orderNumber";
			XmlNode node = deviceXmlDoc.SelectSingleNode(path);

			try
			{
				return node.InnerText;
			}
			catch
			{
				return "";
			}
		}

		#endregion


		#region write-functions for the generation of a new xdc

		/// <summary>
		/// Diese Methode fügt einen Index in den Knoten 'CANopenObjectList'
		/// mit allen Attribute und Attribut-Wert, die in den Values-Array
		/// gespeichert sind. ***Verändert vorhandenen XDC!!***
		/// </summary>
		/// <param name="values">STRING-ARRAY aus allen Attribut-Werten</param>
		/// <returns>bool</returns>
		public bool AppendCANopenObject(string[] values)
		{
			try
			{
				// index-Wert muss immer GROSS sein!
				values[0] = values[0].ToUpper();
				// values are positional against these names, and empty strings are skipped. More
				// than 11 values cause an out-of-range exception and a false result.
				string[] attrb = new string[] {"index", "name", "DefaultValue", "dataType", 
												  "ObjectType", "AccessType", "LowLimit",
												  "HighLimit", "objFlags", "PDOMapping",
												  "actualValue"};
				XmlAttribute xmlAttrb = null;
				XmlNode newObject = deviceXmlDoc.CreateElement("CANopenObject");
				for (int i=0; i<values.Length; i++)
				{
					if (values[i] != "")
					{
						xmlAttrb = deviceXmlDoc.CreateAttribute(attrb[i]);
						xmlAttrb.Value = values[i];
						newObject.Attributes.Append(xmlAttrb);
					}
				}

				XmlNode node = deviceXmlDoc.SelectSingleNode("//CANopenObjectList");
				// The object is appended before the counter is updated, so a missing or
				// non-numeric OptionalObjects attribute still leaves the new object in place while
				// returning false.
				node.AppendChild(newObject);

				// OptionalObjects is kept equal to the number of objects added minus those
				// removed. RemoveObject decrements it in the same way.
				int optObjCount = Convert.ToInt16(node.Attributes["OptionalObjects"].Value);
				optObjCount++;
				node.Attributes["OptionalObjects"].Value = optObjCount.ToString();
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode löscht einen Index aus eines xdc-nodes, wobei die Methode aus einem 
		/// string strIndex den Node im xdc sucht (xpath) und diesen dann löscht.
		/// Hier, also im DeviceData, wird das Document verändert.
		/// </summary>
		/// <param name="strIndex">Index-String, z.B.: "1000" oder "6000"</param>
		/// <returns>boolean-Wert</returns>
		public bool RemoveObject(string strIndex)
		{
			try
			{
				// Objekt suchen, welches gelöscht werden soll und wenn vorhanden aus
				// objectList entfernen:
				string path = "//CANopenObject[@index='" + strIndex + "']";
				XmlNode toRemoveNode = deviceXmlDoc.SelectSingleNode(path);
				XmlNode node = deviceXmlDoc.SelectSingleNode("//CANopenObjectList");
				// An unknown index passes null to RemoveChild, which throws, and the method
				// returns false without touching the counter.
				node.RemoveChild(toRemoveNode);

				int optObjCount = Convert.ToInt16(node.Attributes["OptionalObjects"].Value);
				optObjCount--;
				node.Attributes["OptionalObjects"].Value = optObjCount.ToString();
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode entfernt ein CANopenSubObject bei einem bestimmten 
		/// CANopenObject. Also aus CANopenObject/CANopenSubObject jenes CANopenObject,
		/// welches einen bestimmten Index="xxxx" hat, wird ein 
		/// CANopenSubObject-Node entfernt, welches einen bestimmten
		/// Sub-Index="xx" hat.
		/// </summary>
		/// <param name="objIndex">Index eines CANopenObject, welches gefunden werden sollte</param>
		/// <param name="subIndex">subIndex eines CANopenSubObject, welches gefunden werden sollte,
		/// um es entfernt werden kann</param>
		/// <returns>bool-Wert, ob es geklappt hat oder nicht</returns>
		public bool RemoveSubObject(string objIndex, string subIndex)
		{
			try
			{
				// index vorhanden?
				string path = "//CANopenObject[@index='" + objIndex + "']";
				XmlNode objIndexNode = deviceXmlDoc.SelectSingleNode(path);

				// subIndex vorhanden?
				path = "//CANopenObject[@index='" + objIndex + "']" + 
					"//CANopenSubObject[@subIndex='" + subIndex + "']";
				XmlNode subIndexNode = deviceXmlDoc.SelectSingleNode(path);

				// jetzt subIndex von Index entfernen:
				objIndexNode.RemoveChild(subIndexNode);

				// When only sub-index 0 remains, it is dropped as well, except for PDO mapping
				// objects (16xx, 17xx, 1Axx, 1Bxx), which keep their empty count entry.
				if(objIndexNode.ChildNodes.Count == 1)
				{
					string idx = objIndex.Substring(0,2).ToUpper();
					if(!idx.Equals("1A") && !idx.Equals("1B") && !idx.Equals("16") && !idx.Equals("17"))
					{
						objIndexNode.RemoveChild(objIndexNode.FirstChild);
					}
				}
				else
				{
					path = "//CANopenObject[@index='" + objIndex + 
						  "']//CANopenSubObject[@subIndex='0']";
					subIndexNode = deviceXmlDoc.SelectSingleNode(path);

					XmlNodeList objNodeList = objIndexNode.ChildNodes;
					int maxSubIdx    = 0;
					foreach (XmlNode childObjNode in objNodeList)
					{
						if (childObjNode.Attributes["subIndex"] != null)
						{
							long curSubIdx   = Defines.ConvertToDecimal("0x" + childObjNode.Attributes["subIndex"].Value);
							if (curSubIdx > maxSubIdx)
								maxSubIdx = (int)curSubIdx;
						}
					}
					// Sub-index 0 receives the highest remaining sub-index in decimal form,
					// without "0x". Example: remaining 0, 1 and 3 give "3".
					subIndexNode.Attributes["actualValue"].Value = maxSubIdx.ToString();
				}

				// evt. Anzahl des subNumber anpassen
				if (objIndexNode.ChildNodes.Count > 0)
					objIndexNode.Attributes["subNumber"].Value = "0x" + 
						Defines.ConvertToHexadecimalString(objIndexNode.ChildNodes.Count);
				else
					objIndexNode.Attributes.RemoveNamedItem("subNumber");

			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode fuegt ein subIndex-Objekt zu einem bestimmten Index 
		/// (z.b.: 1000, 6000, ...) zu.
		/// </summary>
		/// <param name="values">String-Array values[0] muss index-Wert übernehmen</param>
		/// <returns>bool</returns>
		public bool AppendCANopenSubObject(string[] values)
		{
			bool bRedrawUnsavedChanges = true;
			string[] attrb= new string[] {"index", "subIndex", "name", "DefaultValue", "dataType", 
											 "ObjectType", "AccessType", "PDOMapping", "actualValue"};
										   
			string path = "//CANopenObject[@index='" + values[0] + "']";
			XmlNode node = deviceXmlDoc.SelectSingleNode(path);

			bool bSaveFile = false;
			// values[6] is the AccessType position in attrb. Sub-index 0 of an existing object is
			// created first with actualValue set to the sub-index being inserted.
			bSaveFile |= node != null && CheckSubIndex0(node, values[0], values[6], values[1]);
			if (node != null)
			{
				// CANopenSubObject an CANopenObject anhängen.

				XmlAttribute xmlAttrb = null;
				XmlNode newObject = deviceXmlDoc.CreateElement("CANopenSubObject");
				// values[0] only identifies the parent object and is not copied onto the
				// sub-object.
				for (int i=1; i<values.Length; i++)
				{
					xmlAttrb = deviceXmlDoc.CreateAttribute(attrb[i]);
					xmlAttrb.Value = values[i];
					newObject.Attributes.Append(xmlAttrb);
				}

				// wenn angegebener Knoten noch nicht vorhanden, dann anlegen
				path += "/CANopenSubObject[@subIndex='" + values[1] + "']";
				// An existing sub-index is left untouched, and the new element is discarded.
				if(deviceXmlDoc.SelectSingleNode(path) == null)
				{
					node.AppendChild(newObject);
					// evt. subNumber anpassen 
					if (node.Attributes["subNumber"] == null)
					{
						xmlAttrb = deviceXmlDoc.CreateAttribute("subNumber");	
						// "2" stands for the new entry plus the sub-index 0 created just before
						// it.
						xmlAttrb.Value = "2";
						node.Attributes.Append(xmlAttrb);
					}
					else
					{
						node.Attributes["subNumber"].Value = "0x" + 
							Defines.ConvertToHexadecimalString(node.ChildNodes.Count);
						// Runs again after the append so that sub-index 0 reflects the new highest
						// sub-index.
						CheckSubIndex0(node, values[0], values[6], values[1]);
					}
					bSaveFile |= bRedrawUnsavedChanges;
				}
			}
			// True when sub-index 0 was created or a new sub-object was appended, meaning the
			// document changed.
			return bSaveFile;
		}

		
		/// <summary>
		/// Methode prüft, ob bei einem Array der Subindex 0 für die Anzahl der vorhandenen 
		/// Subindizes vorhanden.
		/// Anhand des Parameters parentNode und des Indexes (index) kann geprüft werden,
		/// Wenn der Knoten <xdd:CANopenSubObject subIndex="0"> vorhanden
		/// dann wird der Default-Wert nachgeführt.
		/// 
		/// Ist der Node nicht vorhanden, + dann ist das vorhandene Objekt ein Array, so muss
		/// folgender Node angelegt werden:
		/// 
		/// <xdd:CANopenSubObject xdd:name="number of entries" xdd:subIndex="0"
		/// xdd:DefaultValue="0x0" 	xdd:PDOMapping="0x0" xdd:ObjectType="0x07"
		/// xdd:AccessType="const" xdd:dataType="0x05" />
		/// </summary>
		/// <param name="parentNode">Elternknoten - muss <xdd:CANopenObject> sein</param>
		/// <param name="index">Eltern-Index</param>
		/// <param name="accessType">AccessType einlesen!</param>
		/// <returns>true, wenn attribut zwingt!</returns>
		private bool CheckSubIndex0(XmlNode parentNode, string index, string accessType, 
			string insertedSubIndex)
		{
			bool retSave = false;
			string path  = "//CANopenObject[@index='" + index + "']" + 
				"/CANopenSubObject[@subIndex='0']";
			XmlNode subIndexNode = deviceXmlDoc.SelectSingleNode(path);
			
			// Created only when missing. Its actualValue starts as the inserted sub-index, and
			// later calls recompute it.
			if (subIndexNode == null)
			{
				XmlAttribute xmlAttrb = null;
				XmlNode newSubObject = deviceXmlDoc.CreateElement("CANopenSubObject");
				xmlAttrb = deviceXmlDoc.CreateAttribute("subIndex");	
				xmlAttrb.Value = "0";
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("name");
				xmlAttrb.Value = "number of entries";
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("DefaultValue");
				xmlAttrb.Value = "0x0";
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("actualValue");
				xmlAttrb.Value = insertedSubIndex;
				newSubObject.Attributes.Append(xmlAttrb);
				
				xmlAttrb = deviceXmlDoc.CreateAttribute("ObjectType");
				xmlAttrb.Value = "0x07";
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("dataType");
				xmlAttrb.Value = "0x05";
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("AccessType");
				xmlAttrb.Value = accessType;
				newSubObject.Attributes.Append(xmlAttrb);

				xmlAttrb = deviceXmlDoc.CreateAttribute("PDOMapping");
				xmlAttrb.Value = "0x0";
				newSubObject.Attributes.Append(xmlAttrb);
				retSave   = true;

				parentNode.AppendChild(newSubObject);
			}
			else if (subIndexNode != null && subIndexNode.Attributes["actualValue"] != null)
			{
				long lMaxSubIndex = 0;
				foreach (XmlNode node in parentNode.ChildNodes)
				{
					// Every child must carry a subIndex attribute. Example: children 0, 1 and A
					// give actualValue "0x" followed by the hex form of 10.
					long lCurSubIndex = Defines.ConvertToDecimal("0x" + node.Attributes["subIndex"].Value);
					if (lCurSubIndex > lMaxSubIndex)
						lMaxSubIndex = lCurSubIndex;
				}
				subIndexNode.Attributes["actualValue"].Value = 
					"0x" + Defines.ConvertToHexadecimalString(lMaxSubIndex);
			}
			return retSave;
		}


		/// <summary>
		/// Diese Methode editiert einen Kn. in CANopenObjectList
		/// </summary>
		/// <param name="index">Index-String</param>
		/// <param name="subIndex">subIndex-String</param>
		/// <param name="newValue">Neuer actValue-Wert</param>
		/// <param name="newName">Neuer Name</param>
		/// <returns>bool-Wert, ob es geklappt hat oder nicht</returns>
		public bool EditCANOpenObject(string index, string subIndex, 
			string newName, string newValue)
		{
			try
			{
				string path;
				// An empty subIndex selects the object itself. A non-empty one requires the full
				// path under CANopenObjectList.
				if (subIndex != "")
					path = "//ApplicationLayers/CANopenObjectList/CANopenObject" + 
						"[@index='" + index + "']/CANopenSubObject" + 
						"[@subIndex='" + subIndex + "']";
				else
					path = "//CANopenObject[@index='" + index + "']";

				XmlNode node = deviceXmlDoc.SelectSingleNode(path);
				if (newName != null)
					node.Attributes.GetNamedItem("name").Value = newName;

				if (newValue != null)
				{
					XmlAttribute attrNode = node.Attributes["actualValue"];
					// actualValue is added when absent, so the first edit of a value creates it.
					if (attrNode == null)
					{
						attrNode = deviceXmlDoc.CreateAttribute("actualValue");	
						node.Attributes.Append(attrNode);
					}
					attrNode.Value = newValue;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode editiert einen Kn. in CANopenObjectList
		/// </summary>
		/// <param name="index">Index-String</param>
		/// <param name="subIndex">subIndex-String</param>
		/// <param name="newName">Neuer Name</param>
		/// <param name="newSubIndex">Neuer SubIndex</param>
		/// <returns>bool-Wert, ob es geklappt hat oder nicht</returns>
		public bool EditCANOpenObjectSubIndex(string index, string subIndex, 
			string newName, string newSubIndex)
		{
			try
			{
				string path;
				if (subIndex != "")
					path = "//ApplicationLayers/CANopenObjectList/CANopenObject" + 
						"[@index='" + index + "']/CANopenSubObject" + 
						"[@subIndex='" + subIndex + "']";
				else
					path = "//CANopenObject[@index='" + index + "']";

				XmlNode node = deviceXmlDoc.SelectSingleNode(path);
				if (newName != null)
					node.Attributes.GetNamedItem("name").Value = newName;
				
				if (newSubIndex != null)
					node.Attributes["subIndex"].Value = newSubIndex;
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// Diese Methode fügt das 'parameter'-Element (Beschreibung) für ein bestimmtes 
		/// Element/SubElement ein bzw. editiert es.
		/// </summary>
		/// <param name="index">Index-String Referenz</param>
		/// <param name="subIndex">subIndex-String Referenz</param>
		/// <param name="sDescription">Beschreibung des Parameters/Attributes</param>
		/// <param name="sParam">Parameter/Attribut; default = ""</param>
		/// <returns>bool-Wert, ob es geklappt hat oder nicht</returns>
		public bool SetDescription(string index, string subIndex, 
									string sParam, string sDescription)
		{
			try
			{
				bool bAddProcessList = false;

				// erstmal index + subIndex holen:
				string path = "//CANopenObject[@index='" + index + "']";
				if (subIndex != "")
					path = path + "/*[@subIndex='" + subIndex + "']";

				XmlNode parentNode = deviceXmlDoc.SelectSingleNode(path);
				
				// ApplicationProcess + parameterList frisch anlegen, wenn nicht vorhanden:
				XmlNode paramListNode = deviceXmlDoc.SelectSingleNode("//ApplicationProcess");
				// Built detached and attached under the parent of DeviceFunction only after the
				// parameter has been added, so a failure before that leaves the document
				// unchanged.
				if (paramListNode == null)
				{
					paramListNode = deviceXmlDoc.CreateElement("ApplicationProcess");
					paramListNode.AppendChild(deviceXmlDoc.CreateElement("parameterList"));
					bAddProcessList = true;
				}

				// ist kein 'uniqueID'-attribut vorhanden => parameter-Knoten führt keine 
				// Beschreibungstexte, dann 'parameter' neu einfügen
				if (parentNode.Attributes["uniqueID"] == null)
					paramListNode.ChildNodes[0].AppendChild(
						CreateParameterNode(parentNode, sDescription, sParam));
				else
				{
					// editieren:
					XmlAttribute xmlAttrb = parentNode.Attributes["uniqueID"];
					UpdateParameterNode(xmlAttrb.Value.ToString(), sDescription, sParam);
				}
				if (bAddProcessList)
					(deviceXmlDoc.SelectSingleNode("//DeviceFunction")).ParentNode.AppendChild(
						paramListNode);
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode setzt den 'CANopenDevice/deviceCommissioning'-Knoten im
		/// xdc-document. Die Parameter entsprechen den verwendeten Attributen des
		/// Knotens.
		/// </summary>
		/// <param name="nodeID"> - integer</param>
		/// <param name="nodeName"> - sring</param>
		/// <param name="sBaudRate"> - string</param>
		/// <param name="networkNumber"> - int</param>
		/// <param name="sNetworkName"> - string</param>
		/// <param name="isManager"> - Bool</param>
		/// <returns>true, wenn das Dokument verändert wurde</returns>
		public bool SetDeviceCommisioning(int nodeID, string nodeName, string sBaudRate,
			int networkNumber, string sNetworkName, bool isManager)
		{
			string path	  = "//deviceCommissioning";
			XmlNode node  = deviceXmlDoc.SelectSingleNode(path);
			bool    bSaveFile = false;
			
			try
			{
				// wenn nicht vorhanden, wird der Knoten angelegt:
				if (node != null)
				{
					// Each attribute is compared and written only when it differs, so the return
					// value reports a real change. A missing attribute throws, and the method
					// returns false even if earlier attributes were already written.
					if (!node.Attributes["nodeID"].Value.Equals(nodeID.ToString()))
					{
						node.Attributes["nodeID"].Value = nodeID.ToString();
						bSaveFile = true;
					}
					if (!node.Attributes["nodeName"].Value.Equals(nodeName))
					{
						node.Attributes["nodeName"].Value = nodeName;
						bSaveFile = true;
					}
					if (!node.Attributes["actualBaudRate"].Value.Equals(sBaudRate))
					{
						node.Attributes["actualBaudRate"].Value = sBaudRate;
						bSaveFile = true;
					}
					if (!node.Attributes["networkNumber"].Value.Equals(networkNumber.ToString()))
					{
						node.Attributes["networkNumber"].Value = networkNumber.ToString();
						bSaveFile = true;
					}
					if (!node.Attributes["networkName"].Value.Equals(sNetworkName))
					{
						node.Attributes["networkName"].Value = sNetworkName;
						bSaveFile = true;
					}
					if (!node.Attributes["CANopenManager"].Value.Equals(isManager.ToString()))
					{
						node.Attributes["CANopenManager"].Value = isManager.ToString();
						bSaveFile = true;
					}
				}
				else
				{
					XmlAttribute xmlAttrNodeID		      = null;
					XmlAttribute xmlAttrsNodeName	      = null;
					XmlAttribute xmlAttrBaudRate	      = null;
					XmlAttribute xmlAttrNetworkNumber     = null;
					XmlAttribute xmlAttrNetworkName	      = null;
					XmlAttribute xmlAttrIsManager		  = null;

					node = deviceXmlDoc.CreateElement("deviceCommissioning");
					
					// NodeID-Attribut:
					xmlAttrNodeID = deviceXmlDoc.CreateAttribute("nodeID");	
					xmlAttrNodeID.Value = nodeID.ToString(); 
					node.Attributes.Append(xmlAttrNodeID);
				
					// nodeName-Attribut:
					xmlAttrsNodeName = deviceXmlDoc.CreateAttribute("nodeName");	
					xmlAttrsNodeName.Value = nodeName;
					node.Attributes.Append(xmlAttrsNodeName);

					// BaudRate-Attribut
					xmlAttrBaudRate = deviceXmlDoc.CreateAttribute("actualBaudRate");
					xmlAttrBaudRate.Value = sBaudRate;
					node.Attributes.Append(xmlAttrBaudRate);

					// Network-Number
					xmlAttrNetworkNumber = deviceXmlDoc.CreateAttribute("networkNumber");
					xmlAttrNetworkNumber.Value = networkNumber.ToString();
					node.Attributes.Append(xmlAttrNetworkNumber);

					// Netwoek-Name
					xmlAttrNetworkName = deviceXmlDoc.CreateAttribute("networkName");
					xmlAttrNetworkName.Value = sNetworkName;
					node.Attributes.Append(xmlAttrNetworkName);

					// CANopen-Manager?
					xmlAttrIsManager = deviceXmlDoc.CreateAttribute("CANopenManager");
					xmlAttrIsManager.Value = isManager.ToString();
					node.Attributes.Append(xmlAttrIsManager);


					path = "//NetworkManagement";
					XmlNode netMgmt = deviceXmlDoc.SelectSingleNode(path);
					// The new node goes under NetworkManagement. When that element is absent,
					// AppendChild on null throws, and the method returns false.
					netMgmt.AppendChild(node);
					bSaveFile = true;
				}
				
				// NODEID-dependent values are recomputed on every call, even when the node ID has
				// not changed, and any change counts as a document change.
				bSaveFile |= AdaptObjectsWithNODEID(nodeID);
			}
			catch
			{
				return false;
			}
			return bSaveFile;
		}

		/// <summary>
		/// Diese Methode setzt den NODE-ID im cRefDevice.
		/// </summary>
		/// <param name="nodeID">proj-file bzw. Default-Wert 0</param>
		public bool SetNodeID(int nodeID)
		{
			string path =  "//deviceCommissioning";
			XmlNode node = deviceXmlDoc.SelectSingleNode(path);
			
			try
			{
				node.Attributes["nodeID"].Value = nodeID.ToString();
				// Unlike SetDeviceCommisioning, the document is saved immediately, subject to the
				// '$' rule in SaveConfiguration.
				AdaptObjectsWithNODEID(nodeID);
				SaveConfiguration();
			}
			catch
			{
				return false;
			}
			return true;
		}
		

		/// <summary>
		/// Diese Methode setztn den Node-Name im CANopenDevice.
		/// </summary>
		/// <param name="sNodeName">Name aus projekt-file bzw. Default-Wert</param>
		/// <returns>Status</returns>
		public bool SetNodeName(string sNodeName)
		{
			string path =  "//deviceCommissioning";
			XmlNode node = deviceXmlDoc.SelectSingleNode(path);
			
			try
			{
				string testNodeName = node.Attributes["nodeName"].Value;
				// Returns false when the name is unchanged, so true means the document was
				// modified.
				if (sNodeName.Equals(testNodeName))
					return false;
				else
					node.Attributes["nodeName"].Value = sNodeName;
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode legt die Sync.-Objekte 1005 - 1007 an bzw. aktualisiert sie.
		/// </summary>
		/// <param name="sWindowLength">Wert für 1007</param>
		/// <param name="sCyclePeriode">Wert für 1006</param>
		/// <param name="sSyncManager">Wert für 1005</param>
		public bool SetSynchronisationObject(string sWindowLength, string sCyclePeriode, 
			string sSyncManager)
		{
			try
			{
				string path = "//CANopenObject[@index=";
				// The unquoted number makes XPath compare @index numerically. This matches "1005"
				// as stored, but not a zero-padded form such as "01005".
				XmlNode node = deviceXmlDoc.SelectSingleNode(path + "1005]");
				if (node == null)
					AddSyncObject("1005", sSyncManager);
				else
					UpdateSyncObject(node, sSyncManager);

				node = deviceXmlDoc.SelectSingleNode(path + "1006]");
				if (node == null)
					AddSyncObject("1006", sCyclePeriode);
				else
					UpdateSyncObject(node, sCyclePeriode);

				node = deviceXmlDoc.SelectSingleNode(path + "1007]");
				if (node == null)
					AddSyncObject("1007", sWindowLength);
				else
					UpdateSyncObject(node, sWindowLength);
			}
			catch
			{
				return false;
			}
			return true;
		}

		
		/// <summary>
		/// Diese Methode entfernt die Sync.-Verbindung aus diesem Gerät, verbunden
		/// damit entfernt diese Methode auch die Knoten 1005, 1006 und 1007.
		/// </summary>
		public bool RemoveSynchronisationObject()
		{
			// Each RemoveObject result is ignored, so true is returned even when some of the
			// objects did not exist.
			RemoveObject("1005");
			RemoveObject("1006");
			RemoveObject("1007");
			return true;
		}


		/// <summary>
		/// Diese Methode entfernt alle Netzwerkvariablen aus diesem Device.
		/// </summary>
		/// <returns>true bei Erfolg</returns>
		public bool ClearAllNWVars()
		{
			try
			{
				XmlNode objList	= deviceXmlDoc.SelectSingleNode("//CANopenObjectList");
				string path         = "//CANopenObject[substring(@index,1,1) = 'A']";
				XmlNodeList nodeList	= deviceXmlDoc.SelectNodes(path);

				// SelectNodes returned a snapshot, so removing the nodes while iterating does not
				// skip entries. The OptionalObjects counter is not changed here.
				foreach(XmlNode node in nodeList)
					objList.RemoveChild(node);
			}
			catch
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Diese Methode setzt neuen namen und pfad ein.
		/// </summary>
		/// <param name="fileName">new path with filename</param>
		public void SetNewFileName(string fileName)
		{
			sFileName = fileName;
		}

		#endregion


		#region Helfermethoden...

		/// <summary>
		/// Diese Methode erstellt einen parameter-Knoten in Abhängigkeit von
		/// einem übergebenen CANopenObject-Knoten aus der XDC erstellt.
		/// </summary>
		/// <param name="objectNode">CANopenObject-Knoten</param>
		/// <returns>xml-Element-node 'parameter'</returns>
		private XmlNode CreateParameterNode(XmlNode objectNode, string sDescription, string sParam)
		{
			XmlAttribute xmlAttrb = null;
			XmlNode paramNode     = deviceXmlDoc.CreateElement("parameter");
			
			// beim allererten Durchlauf bzw. Beschreibung des Parameters im 
			// "g_labels"-Knoten legen wir hier dne Knoten auch an:
			if (sParam == "")
				SetGLabelDescription(paramNode, sDescription, "us_en");

			xmlAttrb = deviceXmlDoc.CreateAttribute("uniqueID");		
			try
			{
				// Objects give "ID" plus their index, for example "ID1800". Sub-objects have no
				// index attribute, which throws, and they fall back to the parent index plus
				// sub-index, for example "ID18001".
				xmlAttrb.Value = "ID" + objectNode.Attributes["index"].Value;
			}
			catch
			{
				// Sub-Objekt: Index des Eltern-Knotens + subIndex
				xmlAttrb.Value = "ID" + objectNode.ParentNode.Attributes["index"].Value + 
					objectNode.Attributes["subIndex"].Value; 
			}

			objectNode.Attributes.Append(xmlAttrb);
			// The object and the parameter each get their own attribute with the same value. This
			// shared value is the only link between them.
			paramNode.Attributes.Append((XmlAttribute)xmlAttrb.Clone());	// Kopie einfügen, Verknüpfung
			
			// actualValue reinfrickeln:
			XmlElement child = null;
			// actualValue is copied but stays on the object, while DefaultValue, AccessType and
			// the limits are moved off it below.
			if (objectNode.Attributes["actualValue"] != null)
			{
				child = deviceXmlDoc.CreateElement("actualValue");	
				xmlAttrb = deviceXmlDoc.CreateAttribute("value");
				xmlAttrb.Value = objectNode.Attributes["actualValue"].Value; 
				child.Attributes.Append(xmlAttrb);
				if (sParam == "actualValue")
					SetGLabelDescription(child, sDescription, "us_en");
				paramNode.AppendChild(child);
			}

			// DefaultValue reinfrickeln:
			if (objectNode.Attributes["DefaultValue"] != null)
			{
				child = deviceXmlDoc.CreateElement("DefaultValue");	
				xmlAttrb = deviceXmlDoc.CreateAttribute("value");
				xmlAttrb.Value = objectNode.Attributes["DefaultValue"].Value; 
				child.Attributes.Append(xmlAttrb);
				if (sParam == "DefaultValue")
					SetGLabelDescription(child, sDescription, "us_en");
				paramNode.AppendChild(child);
				// After this move, reads of DefaultValue on the object return nothing, and
				// GetAttributeValue fetches it through the uniqueID branch.
				objectNode.Attributes.Remove(objectNode.Attributes["DefaultValue"]);
			}

			// AccessType reinfrickeln (aus ObjektAttribute["AccessType"]...):
			if (objectNode.Attributes["AccessType"] != null)
			{
				xmlAttrb = deviceXmlDoc.CreateAttribute("access");
				// Must be read before the AccessType attribute is removed on the next line.
				xmlAttrb.Value = GetParameterAccessType(objectNode);
				paramNode.Attributes.Append(xmlAttrb);
				objectNode.Attributes.Remove(objectNode.Attributes["AccessType"]);
			}
			
			// Bezeichnung/Denotation des Parameter(name) - bei CANopenObject = name:
			if (objectNode.Attributes["name"] != null)
			{
				XmlNode denoNode = deviceXmlDoc.CreateElement("denotation");
				if (sParam == "name")
					SetGLabelDescription(denoNode, sDescription, "us_en");
				paramNode.AppendChild(denoNode);
			}
			
			// LowLimit/HighLimit => InRange:
			// <allowedValues>
			//	    <Range>
			//			<minValue value="0" /> 
			//			<maxValue value="255"/> 
			//		</Range>
			// </allowedValues>
			if (objectNode.Attributes["LowLimit"] != null && objectNode.Attributes["HighLimit"] != null)
			{
				// allowedValues/Range/min/maxValue
				XmlNode allowValNode = deviceXmlDoc.CreateElement("allowedValues");
				XmlNode RangeNode	 = deviceXmlDoc.CreateElement("Range");
				RangeNode.AppendChild(deviceXmlDoc.CreateElement("minValue"));
				xmlAttrb = deviceXmlDoc.CreateAttribute("value");
				xmlAttrb.Value = objectNode.Attributes["LowLimit"].Value;
				if (sParam == "LowLimit")
					SetGLabelDescription(RangeNode.ChildNodes[0], sDescription, "us_en");
				RangeNode.ChildNodes[0].Attributes.Append(xmlAttrb);
				RangeNode.AppendChild(deviceXmlDoc.CreateElement("maxValue"));
				xmlAttrb= deviceXmlDoc.CreateAttribute("value");
				xmlAttrb.Value = objectNode.Attributes["HighLimit"].Value;
				if (sParam == "HighLimit")
					SetGLabelDescription(RangeNode.ChildNodes[1], sDescription, "us_en");
				RangeNode.ChildNodes[1].Attributes.Append(xmlAttrb);
				allowValNode.AppendChild(RangeNode);
				objectNode.Attributes.Remove(objectNode.Attributes["LowLimit"]);
				objectNode.Attributes.Remove(objectNode.Attributes["HighLimit"]);

				// in den Parameterknoten reinfrickeln:
				paramNode.AppendChild(allowValNode);
			}

			return paramNode;
		}


		/// <summary>
		/// Diese Methode editiert einen Knoten in der xdc-Datei.
		/// </summary>
		/// <param name="sUniqueID">uniqueID-Attribut des betroffenen Knoten</param>
		/// <param name="sDescription">Beschreibung des Parameters</param>
		/// <param name="sParam">Parameter/Attribut</param>
		private void UpdateParameterNode(string sUniqueID, string sDescription, string sParam)
		{
			string path = "//parameter[@uniqueID='" + sUniqueID + "']";
			XmlNode paramNode = deviceXmlDoc.SelectSingleNode(path);

			// An empty sParam sets the description of the parameter as a whole. Otherwise it
			// targets the child that holds that attribute.
			if (sParam == "")
				SetGLabelDescription(paramNode, sDescription, "us_en");
			else
			{
				XmlNode dummyNode = deviceXmlDoc.SelectSingleNode(path + "/" + sParam);

				if (sParam == "name")	// hier denotation/g_labels
					dummyNode = deviceXmlDoc.SelectSingleNode(path + "/denotation");
				else if (sParam == "LowLimit")	// hier allowedValues/Range/minValue/g_labels
					dummyNode = deviceXmlDoc.SelectSingleNode(path + "/*/minValue");
				else if (sParam == "HighLimit") // hier allowedValues/Range/maxValue/g_labels
					dummyNode = deviceXmlDoc.SelectSingleNode(path + "/*/maxValue");

				SetGLabelDescription(dummyNode, sDescription, "us_en");
			}
		}

		/// <summary>
		/// Diese Methode setzt den Beschreibungstext im g_label/Description-Attribut.
		/// Sollte der Beschreibungstext bereits vorhanden sein, so wird der text editiert,
		/// diese Methode muss darum wissen. Die Methode verändert der xdc-Knoten!
		/// </summary>
		/// <param name="parent">Eltern-Knoten, in dem das sub-Node <g_label> eingefügt werden soll</param>
		/// <param name="description">Beschreibungstext</param>
		/// <param name="language">Sprache (de_DE oder us_en)</param>
		private void SetGLabelDescription(XmlNode parent, string description, string language)
		{
			XmlNode glabelChild = null;
			foreach (XmlNode child in parent.ChildNodes)
			{
				// prüfen, ob sub-Knoten <g_labels> schon vorhanden
				if (child.Name == "g_labels")
				{
					// Replaces the text of the first child and leaves its lang attribute as it
					// was.
					child.ChildNodes[0].InnerText = description;
					glabelChild = child;
					break;
				}
			}

			// neuen text einfügen, wenn <g_labels> noch nicht vorhanden
			if (glabelChild == null)
			{
				glabelChild = deviceXmlDoc.CreateElement("g_labels");
				glabelChild.AppendChild(deviceXmlDoc.CreateElement("Description"));
			
				XmlAttribute myAttr = deviceXmlDoc.CreateAttribute("lang");
				myAttr.Value = language;
				glabelChild.ChildNodes[0].Attributes.Append(myAttr);

				glabelChild.ChildNodes[0].InnerText = description;
				parent.AppendChild(glabelChild);

			}
		}


		/// <summary>
		/// Diese Methode liefert die AccessType des Node dahingehend richtig, so dass 
		/// die Werte read, Write und readWrite möglich machen muss.
		/// Die Werte const, ro, wo, rw, rwr, rww nach den Werten read, Write, readWrite 
		/// konvertieren.
		/// </summary>
		/// <param name="node"><parameter>-Knoten</param>
		/// <returns>string = accessType</returns>
		private string GetParameterAccessType(XmlNode node)
		{
			string accessType;
			try
			{
				accessType = node.Attributes["AccessType"].Value;
				// Maps object access codes to parameter access: ro becomes read, wo becomes Write,
				// rw/rwr/rww become readWrite and const becomes noAccess. Unknown codes pass
				// through unchanged.
				switch(accessType)
				{
					case "ro":
						accessType = "read";
						break;
					case "wo":
						accessType = "Write";						
						break;
					case "rw":
					case "rwr":
					case "rww":
						accessType = "readWrite";
						break;
					case "const":
						accessType = "noAccess";
						break;
					default:
						accessType = node.Attributes["AccessType"].Value;
						break;
				}
			}
				// wenn node = null ist:
			catch
			{
				// A null node or a missing AccessType defaults to read.
				accessType = "read";
			}
			return accessType;
		}

		/// <summary>
		/// Methode fügt einen Sync.-Index (1005 - 1007) ein.
		/// </summary>
		/// <param name="sIndex">Falls vorhanden, dann muss der Index-Wert 
		/// entsprechend geändert werden und daher diese Methode aufgerufen werden</param>
		/// <param name="paramValue">neuen Sync.-Wert</param>
		private void AddSyncObject(string sIndex, string paramValue)
		{
			// Positions follow the attrb order in AppendCANopenObject: index, name, DefaultValue,
			// dataType, ObjectType, AccessType, LowLimit, HighLimit, objFlags, PDOMapping.
			string[] values = new string[] {sIndex, "COB-ID Sync message", paramValue, "0x0007", 
											   "0x0007", "rw", "",
											   "", "", "0x0"};

			// Index-Name holen
			if (sIndex.Equals("1007"))
				values[1] = "Snyc. Window Legth"; 
			if (sIndex.Equals("1006"))
				values[1] = "Sync. Cycle periode";

			AppendCANopenObject(values);
		}


		/// <summary>
		/// Methode aktualisiert einen Sync.-Index (1005 - 1007).
		/// </summary>
		/// <param name="node">übergebeben xdc-Node</param>
		/// <param name="paramValue">neuen Sync.-Wert</param>
		private void UpdateSyncObject(XmlNode node, string paramValue)
		{
			// "-1" resets the value to the object's DefaultValue, or to 0x0 when it has none.
			if ("-1".Equals(paramValue))
			{
				paramValue = "0x0";
				if (node.Attributes["DefaultValue"] != null)
					paramValue = node.Attributes["DefaultValue"].Value;
			}

			if (node.Attributes["ParameterValue"] != null)
				node.Attributes["actualValue"].Value = paramValue;
			else
			{
				XmlAttribute xmlAttrb	= deviceXmlDoc.CreateAttribute("actualValue");	
				xmlAttrb.Value = paramValue;
				node.Attributes.Append(xmlAttrb);
			}
		}


		/// <summary>
		/// Diese Methode passt alle Indizes, in denen schreibzugriffe von 
		/// Objektverzeichniseinträgen auf m_bNodeID erfordert, an. Ggf.
		/// müssen PDO-COBIDs evt. angepasst werden.
		/// Achtung - die XDC-Datei wird hier verändert ***!!!***
		/// </summary>
		/// <param name="nodeID">nodeID</param>
		/// <returns></returns>
		private bool AdaptObjectsWithNODEID(int nodeID)
		{
			bool isSet=false;
			
			// erst alle DefaultValue-Attributes werden nach Texyt 'NODEID' abgesucht:
			string path = "//*[(self::CANopenObject or self::CANopenSubObject) and contains(translate(@DefaultValue, " + 
				"'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ'), 'NODEID')]";
			XmlNodeList nodeList = deviceXmlDoc.SelectNodes(path);
			if (nodeList != null)
				isSet |= CalculateNodeIDValue(nodeID, nodeList);

			return isSet;
		}


		/// <summary>
		/// Diese Methode admininstiert die default-werte von Indizes. Wenn die Defaultwerte
		/// NODEID enthalten, z.B.: 80000000 + (NODEID + 0x40000000 oder NODEID )
		/// Wird die KnotenID am Projektserver generiert, d.h. weicht diese von der KnotenID
		/// vom Generierungsprogramm ab, dann muss in der XDC-Datei der defaultwert korrigiert
		/// werden, weil die Geräte mit unterschiedlichen Knotenid's hochkommen könnten.
		/// Setzen der Korrekten NODEID im XDC-File!
		/// </summary>
		/// <param name="nodeID">generierte NodeID</param>
		private bool AdaptObjectsWithNODEID_old(int nodeID)
		{
			try
			{
				bool isSet      = false;
				// erst alle DefaultValue-Attributes werden nach Texyt 'NODEID' abgesucht:
				string path     = "//CANopenObject[contains(translate(@DefaultValue, " + 
								"'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ'), 'NODEID')]";
				XmlNodeList nodeList  = deviceXmlDoc.SelectNodes(path);
				if (nodeList != null)
					isSet |= CalculateNodeIDValue(nodeID, nodeList);


				path     = "//CANopenSubObject[contains(translate(@DefaultValue, " + 
					"'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ'), 'NODEID')]";
				nodeList = deviceXmlDoc.SelectNodes(path);
				if (nodeList != null)
					isSet |= CalculateNodeIDValue(nodeID, nodeList);

				// danach alle actValue-Attributes, die PDO-Werte enthalten DIE ja von DefaultValue 
				// aus ausgelesen werden:
				path     = "//CANopenObject[contains(translate(@actualValue, " + 
					"'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ'), 'NODEID')]";
				nodeList = deviceXmlDoc.SelectNodes(path);
				if (nodeList != null)
					isSet |= CalculateNodeIDValue(nodeID, nodeList);

				path     = "//CANopenSubObject[contains(translate(@actualValue, " + 
					"'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ'), 'NODEID')]";
				nodeList = deviceXmlDoc.SelectNodes(path);
				if (nodeList != null)
					isSet |= CalculateNodeIDValue(nodeID, nodeList);

				return isSet;
			}
			catch
			{
				return false;
			}
		}

		
		/// <summary>
		/// Methode:
		/// - Idx-Attribut-Wert auslesen
		/// - neuen Wert aus DefaultValue-Formel mit der nodeID berechnen
		/// - actualValue anlegen bzw. aktualisieren; bei COB-IDs (18xx, 14xx) 
		///   das Anpassen abhängig vom aktuellen Wert
		/// - bei Änderung das Event changeCobIDValue_event auslösen
		/// </summary>
		/// <param name="nodeID"></param>
		/// <param name="nodes"></param>
		/// <returns></returns>
		private bool CalculateNodeIDValue(int nodeID, XmlNodeList nodes)
		{
			bool isSet = false;

			// alle gefundenen Nodes prüfen....einfach der reihe nach....
			foreach(XmlNode node in nodes)
			{
				string calcIndex = "";
				bool nodeSet = false;

				//5800subx; 5801subx...
				if (node.Attributes["subIndex"] != null)
				{
					// Builds "<index>sub<subIndex>", for example "1800sub1". The first two
					// characters then identify the object range.
					calcIndex = node.ParentNode.Attributes["index"].Value;
					calcIndex = calcIndex + "sub" + node.Attributes["subIndex"].Value;
				}
				else
					calcIndex = node.Attributes["index"].Value;

				// Neuen Value-Wert holen:
				long longValue  = Defines.EvaluateFormula(node.Attributes["DefaultValue"].Value, nodeID); 
				string hexValue = "0x" + Defines.ConvertToHexadecimalString(longValue);
				string actValue, upperValue, name;


				// actValue vorhanden?
				if (node.Attributes["actualValue"] == null)
				{
					XmlAttribute xmlAttrb = null;
					xmlAttrb = deviceXmlDoc.CreateAttribute("actualValue");	
					xmlAttrb.Value = hexValue; 
					node.Attributes.Append(xmlAttrb);
					isSet = nodeSet = true;
				}
				else
				{
					actValue  = node.Attributes["actualValue"].Value;
					upperValue = node.Attributes["actualValue"].Value.ToUpper();

					// Attribut muss geupdatet werden:
					if (upperValue.IndexOf("NODEID", 0) != -1)
					{
						node.Attributes["actualValue"].Value = hexValue;  
						isSet = nodeSet = true;
					}

					// The old and new values must both count as active COB IDs before the PDO
					// rules below apply.
					if (!Defines.IsCOBIdActive(upperValue))
						continue;

					// bei COB-IDs muss aber evt. noch das RTR-Bit und der Standard-Frame-Bit
					// abgetestet werden:
					string idx = calcIndex.Substring(0,2).ToUpper();

					if (!Defines.IsCOBIdActive(hexValue))
						continue;

					// Base 16 parsing accepts an optional "0x" prefix, for example "0x185" gives
					// 389.
					int id = Convert.ToInt32(actValue, 16); 
					// TPDO:
					if (idx.Equals("18"))
					{
						// For 18xx, a current value whose low byte lies between 1 and 127 is kept,
						// since it already carries a node ID. Example: 0x205 has low byte 5 and
						// stays, while 0x200 has low byte 0 and is replaced.
						if ((id % 256 > 0) && (id % 256 < 128))
							continue;
						node.Attributes["actualValue"].Value = hexValue; 
						isSet = nodeSet = true;
					}

					// RPDO:
					if (idx.Equals("14"))
					{
						if (id % 256 > 128)
							continue;
						node.Attributes["actualValue"].Value = hexValue; 
						isSet = nodeSet = true;
					}
				}

				name = "";
				if (node.Attributes["name"] != null)
					name = node.Attributes["name"].Value;

				// The event fires for a node that changed here; isSet tells the caller whether any
				// node changed.
				if (nodeSet && changeCobIDValue_event != null)
					changeCobIDValue_event(hexValue, calcIndex, name);
			}
			return isSet;
		}

		#endregion
	}
}
