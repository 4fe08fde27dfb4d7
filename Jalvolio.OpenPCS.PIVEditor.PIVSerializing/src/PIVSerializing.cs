/*
 * Wraps one loaded PIV XML document and answers queries on it through XPath, where file elements
 * take the piv prefix and PowerPMAC paths are absolute and unprefixed. LoadFile must run first,
 * because it creates the document and the namespace manager that most other members read. Many
 * readers catch failures and answer "", 0 or false, while the editing members change the document
 * in memory. Save writes the document and records duplicate NewTool names for GetMessageCount and
 * GetErrorMessage. PowerPMAC browsing keeps a current node list that LoadChildren narrows one
 * level at a time, so those calls depend on their order.
 */
using System;
using System.Collections;
using System.Xml;
using System.Diagnostics;

namespace Jalvolio.OpenPCS.PIVEditor.PIVSerializing
{
	/// <summary>
	/// Several members return records packed into one string, split by '|' (variable and OpenPCS
	/// records) or by '#' (type and bus lists).
	/// </summary>
	public interface IPIVSerialize
	{
		void LoadFile(string fName);
		bool Validate();

		// general
		string GetOpenPCSByName	( int nVar_i);
		string GetVarByName		( string strElemName_i, string strAttrName_i, int nVar_i);
		string GetElementByName	( string strElemName_i, string strAttrName_i);
		int GetVariablesCount	();

		//New Tools
		int GetToolCols				();
		string GetToolNames				(int nToolVar_o);
		string GetToolDisplaydColsName	(int nToolVar_io);
		string GetToolDisplaydColsDisplay(int nToolVar_io);
		string GetToolDisplaydColsRW	(int nToolVar_io);
		string GetToolDisplaydColsType	(int nToolVar_io);
		string GetToolDisplaydColsCellType(int nToolVar_io);
		
		// Network
		string GetNetworkTypeValue	();
		void DeleteAllVariables();
		string GetAdressByOpenPCSName(string szName_i);
		string GetParsDLLName();

		bool ExistIECVariableInFile(string szIECName_i);
		string GetBusTypeOfVariable(string szIECName_i);

		int GetSupportedBusCount();
		string GetSupportedBusTypeAt(int countNumber);

		bool ExistVariableByName(string varName);
		void Save(string filename);
		/// <summary>
		/// sCurLine must hold at least four '|'-separated fields: name, type, read/write and
		/// comment.
		/// </summary>
		void AddVariable(string sCurLine, string sID);
		void AddToolVariable(string sToolName, string sColumns, string sID);
		void AddServerInfo(string sValueMagic_i, string pstrValueOPCServer_i, string pstrValueServer_o);

		bool SupportedDifferenceBusType();
		string GetSupportedBusType();
		int GetColumnWidth(int nCol);
		string GetDataTypAtrBusType(string sCurCtlText);
		/// <summary>
		/// Must be called before AddVariable and AddToolVariable when the file declares bus
		/// support, since both then build their queries from the stored value.
		/// </summary>
		void SetBusTypeForNextVariable(string busType);
		string GetBusTypeForVariable(int nVar_i);
		bool IsNetworkBusTypeSupportedFromFile(string busType);
		string GetFirstPossibleIECType(string sBusT,string sTagtype);
		
		int GetMessageCount();
		string GetErrorMessage(int nMessageCount);

		bool IsDatatypeSpecifiedInPivFile(string sBusT,string sTagtype);

		// PowerPMAC
		int GetLevel0DataStructs();
		int GetLevel0UserVars();
		string GetLevel0CommandAt(int iIndex);
		string GetLevel0UserVarAt(int iIndex);
		int LoadChildren(string strCommand);
		string GetCommandAt(int iIndex);
		string GetAliasName(string sCommand);
		string GetReadOnlyFor(string strEntry);
		string GetDatatypeFor(string strEntry);
		string GetIndexRangeFor(string strEntry, int minmax);
	}

	/// <summary>
	/// One instance holds one file at a time; a second LoadFile replaces both the document and the
	/// namespace manager.
	/// </summary>
	public class PIVSerialize : IPIVSerialize
	{
		#region private var field
		// XML-file
		private string			filename = "";
		/// <summary>
		/// Null until LoadFile succeeds; methods with a catch then answer their default, and those
		/// without one throw to the caller.
		/// </summary>
		private XmlDocument		pivXmlDoc;
		/// <summary>
		/// Maps the prefix piv to the file's namespace; every piv: query needs it, while the
		/// PowerPMAC paths pass no manager.
		/// </summary>
		private XmlNamespaceManager nsManager;

		// Strings
		private readonly string XML_NAMESPACE			= "http://www.plcopen.org/xml/Modale.xsd";
	/// <summary>
	/// Element and attribute names the queries are built from; XPath name tests and attribute
	/// lookups are case-sensitive, so each value must match the file's spelling exactly.
	/// </summary>
	private readonly string XML_WHOLE_INFO			= "The_Whole_Info";
		private readonly string XML_INFO_VARIABLES		= "Info_Variables";
		private readonly string XML_OPC					= "OPC";
		/// <summary>
		/// Type and Name are also read from Bus entries, Datatypes, IECType and BusSupport
		/// children, not only from NewTool.
		/// </summary>
		private readonly string XML_TOOL_TYPE			= "Type";
		private readonly string XML_TOOL_NAME			= "Name";
		private readonly string XML_VARIABLE_NAME		= "OPC_Name";
		private readonly string XML_VARIABLE_TYPE		= "OPC_Type";
		private readonly string XML_VARIABLE_RW			= "OPC_RW";
		private readonly string XML_VARIABLE_COMMENT	= "OPC_Comment";

		private readonly string NEWTOOLS_COLUMN_T		= "Column";
		private readonly string XML_VARIABLES			= "Variable";
		private readonly string XML_NETWORK_TYPE		= "networkType";
	
		private readonly string XML_PARS_DLL			="parserFileName";
		private readonly string XML_NEWTOOLS_NAME		= "name";
		private readonly string XML_NEWTOOLS_WRITE		= "Write";
		private readonly string XML_NEWTOOLS_DISPLAY	= "Display";
		private readonly string XML_NEWTOOLS_TYPES		= "Types";
		private readonly string XML_ID					= "id";
		private readonly string XML_TOOL				= "Tool";
	private readonly string XML_NEW_TOOL			= "NewTool";
		private readonly string XML_OPENPCS				= "OpenPCS";

		private readonly string XML_INFO_SERVER		    = "Info_Server";
		private readonly string XML_NAME_OPCSERVER		= "Name_OPCServer";
		private readonly string XML_NAME_SERVER			= "Name_Server";
		private readonly string XML_INFO_MAGIC			= "Magic";
		private readonly string XML_NAME_MAGIC			= "Name_Magic";
		private readonly string XML_INFO_OPCSERVER		= "OPC_Server";
		private readonly string XML_INFO_SERVERTYP		= "Server";
		private readonly string SUPPORTED_BUS_TYPE	    = "BusSupport";
		private readonly string XML_BUS				    = "Bus";

		private readonly string XML_NEWTOOLS_CELLTYPE	= "CellType";
		private readonly string XML_DATA_TYPES			= "Datatypes";
		private readonly string XML_ID_REF				= "ID_ref";
		private readonly string XML_IEC_TYPE			= "IECType";

		
 		/// <summary>
 		/// These names are used without the piv prefix, so they match only elements that are in no
 		/// namespace.
 		/// </summary>
 		private readonly string XML_PPMAC_POWERPMAC			= "POWERPMAC";
 		private readonly string XML_PPMAC_DATASTRUCTURES	= "DataStructures";
 		private readonly string XML_PPMAC_USERVARIABLE		= "Uservariable";
 		private readonly string XML_PPMAC_LEVEL0			= "Level0";
 		private readonly string XML_PPMAC_COMMAND			= "Command";
 		private readonly string XML_PPMAC_NAME				= "name";
 		private readonly string XML_PPMAC_DATATYPE			= "datatype";
  		private readonly string XML_PPMAC_MIN				= "min";
   		private readonly string XML_PPMAC_MAX				= "max";
		private readonly string XML_PPMAC_ALIAS				= "Alias";
		private readonly string XML_PPMAC_READONLY			= "ReadOnly";
		

		/// <summary>
		/// Element name used for a variable's child when the file declares bus support; it is empty
		/// until SetBusTypeForNextVariable runs and stays set for every later call.
		/// </summary>
		private string			busTypeForNextVariable = "";

		// error messages to return
		private ArrayList		errorMessageList	= new ArrayList();

		// PowerPMAC
		private XmlNodeList m_ppmacLevel0Nodes;
		/// <summary>
		/// Level0 nodes under Uservariable, filled by GetLevel0UserVars and searched by name as the
		/// fallback for read-only, datatype and range lookups.
		/// </summary>
		private XmlNodeList m_ppmacLevel0NodesUserVar;
		/// <summary>
		/// The list that command lookups walk: GetLevel0DataStructs sets it to the DataStructures
		/// Level0 nodes and LoadChildren replaces it with a matched node's children, so it follows
		/// how deep the caller has browsed.
		/// </summary>
		private XmlNodeList m_currLevelNodes;
		/// <summary>
		/// Set by GetLevel0UserVars and cleared by LoadChildren; while it is set, the Get...For
		/// lookups fall back to the user-variable list when the current list yields "".
		/// </summary>
		private bool m_UserVarsSelected;
		#endregion
	
		/// <summary>
		/// Leaves the document unset, so LoadFile must follow before any query.
		/// </summary>
		public PIVSerialize()
		{
		}

		public void LoadFile(string fName)
		{
			// The path is stored before loading, so Validate opens it by name even if the load
			// below throws.
			filename = fName;
			try
			{
				pivXmlDoc = new XmlDocument();
				// With no resolver, external resources that the file references, such as a DTD,
				// are not fetched while loading.
				pivXmlDoc.XmlResolver = null;
				pivXmlDoc.Load(filename);

				// Built from this document's name table, so it is recreated together with each new
				// document.
				nsManager = new XmlNamespaceManager(pivXmlDoc.NameTable);
				nsManager.AddNamespace("piv", XML_NAMESPACE);
			}
			catch (Exception)
			{
				// A missing or malformed file is passed on to the caller, not hidden behind
				// queries that answer "" or 0.
				throw;
			}
		}

		/// <summary>
		/// Builds a validating reader on the stored path and closes it without reading a node, then
		/// returns true; an exception from building the readers reaches the caller.
		/// </summary>
		public bool Validate()
		{
			XmlValidatingReader  reader = new XmlValidatingReader( new XmlTextReader(filename) );
			reader.Close();
			return true;
		}

		/// <summary>
		/// Finds NewTool elements whose Tool is OpenPCS anywhere below the Variable whose id equals
		/// nVar_i, and answers from the first; name Motor1 with type BOOL gives "Motor1|BOOL|".
		/// </summary>
		public string GetOpenPCSByName( int nVar_i)
		{
			string		strXPathQuery;
			XmlNodeList	xnodes;
			string		pstrElemName_o = "";
			string		pstrType_o     = "";
		
			
			try
			{
				// see if there is a node
				strXPathQuery = "//piv:"
					+ XML_VARIABLES + "[@" + XML_ID + "='" + nVar_i.ToString()
					+ "']//piv:" + XML_NEW_TOOL + "[@" + XML_TOOL + "='" + XML_OPENPCS + "']";

				xnodes = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
				for (int n= 0; n < xnodes.Count; ++n)
				{
					// Returns the OpenPCS NewTool under the Variable with the given id. It returns
					// "" when there is none or when both its name and type are empty.
					pstrType_o    = xnodes[n].Attributes[XML_TOOL_TYPE].Value;
					pstrElemName_o = xnodes[n].Attributes[XML_TOOL_NAME].Value;
					if (""==pstrElemName_o && ""==pstrType_o)
					{
						return "";
					}
					return pstrElemName_o + "|" + pstrType_o + "|";
				}
			}
			catch(Exception)
			{
				// A matched NewTool without a Name or Type attribute throws on .Value and ends
				// here.
				return "";
			}
			return "";
		}

		/// <summary>
		/// Picks the nVar_i-th match of the element name in document order, counted from 1 rather
		/// than by id, and reads four attributes of its first child; strAttrName_i is not used. For
		/// example, nVar_i 2 with Variable reads the second Variable and returns
		/// "name|type|rw|comment|".
		/// </summary>
		public string GetVarByName( string strElemName_i, string strAttrName_i, int nVar_i)
		{
			string		strXPathQuery;
			string		szName, szType, szRW, szComment;
			try
			{
				// see if there is a node
				strXPathQuery = "//piv:" + strElemName_i;
				// An index of 0 or past the end gives a null node, so the dereference below throws
				// into the empty catch and the result is "".
				XmlNode xn =  pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nVar_i-1];
				// ChildNodes[0] is taken to be the data element, so any other node placed first,
				// such as a comment, makes these lookups throw.
				szName = xn.ChildNodes[0].Attributes[XML_VARIABLE_NAME].Value;
				szType = xn.ChildNodes[0].Attributes[XML_VARIABLE_TYPE].Value;
				szRW = xn.ChildNodes[0].Attributes[XML_VARIABLE_RW].Value;
				szComment = xn.ChildNodes[0].Attributes[XML_VARIABLE_COMMENT].Value;
					
				return szName + "|" + szType + "|" + szRW + "|" + szComment  + "|";
			}
			catch(Exception)
			{
			}
			return "";
		}
		/// <summary>
		/// Unlike GetVarByName, this selects the Variable by its id attribute and returns the
		/// element name of its first child, which is OPC or the bus-type element that AddVariable
		/// created.
		/// </summary>
		public string GetBusTypeForVariable(int nVar_i)
		{
			try
			{
				string		strXPathQuery;
				// see if there is a node
				strXPathQuery = "//piv:" + XML_VARIABLES + "[@" + XML_ID + "='" + nVar_i.ToString() + "']" ;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).ChildNodes[0].Name;
			}
			catch(Exception)
			{
			}
			return "";
		}

		// highest parent node
		public string GetElementByName( string strElemName_i, string strAttrName_i)
		{
			string		strXPathQuery;
			XmlNodeList	xnodes;
			// see if there is a node
			strXPathQuery = "//piv:" + strElemName_i;
			xnodes = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
			// Answers only when exactly one element matches, so zero or several matches give "".
			// There is no catch: a missing attribute or an unloaded document throws to the caller.
			if (1 == xnodes.Count)
			{
				return xnodes[0].Attributes[strAttrName_i].Value;
			}
			return "";
		}

		public int GetVariablesCount()
		{
			// see if there is a node
			string strXPathQuery = "//piv:" + XML_VARIABLES;
			// Counts Variable elements anywhere without looking at their ids, so the count need
			// not equal the highest id. There is no catch here.
			return pivXmlDoc.SelectNodes(strXPathQuery, nsManager).Count;
		}

		#region NEW TOOLS
		/// <summary>
		/// The index taken by the GetToolDisplaydCols... methods and GetToolNames is a 0-based
		/// position in this same document-order list of Column elements.
		/// </summary>
		public int GetToolCols()
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager).Count;
			}
			catch
			{
				return 0;
			}
		}

		public string GetToolDisplaydColsName(int nToolVar_io)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_io].Attributes[XML_NEWTOOLS_NAME].Value;
			}
			catch
			{
				return "";
			}
		}

		public string GetToolDisplaydColsDisplay(int nToolVar_io)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_io].Attributes[XML_NEWTOOLS_DISPLAY].Value;
			}
			catch
			{
				return "";
			}
		}

		public string GetToolDisplaydColsRW(int nToolVar_io)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_io].Attributes[XML_NEWTOOLS_WRITE].Value;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Without bus support the raw Types attribute is returned as written. With bus support the
		/// attribute names an element: the literal Selected_Bus_Name gathers the Type of every
		/// child of the Bus named OPC, and any other value gathers the Name of every element with
		/// that name. For example, two matches named INT and BOOL give "INT#BOOL".
		/// </summary>
		public string GetToolDisplaydColsType(int nToolVar_io)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			string szTypeList;
			try
			{
				szTypeList = pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_io].Attributes[XML_NEWTOOLS_TYPES].Value;
				if (szTypeList.Equals("")) 
					return "";

				if (!this.SupportedDifferenceBusType())
					return szTypeList;

				else
				{
					if(! szTypeList.Equals("Selected_Bus_Name"))
					{
						strXPathQuery = "//piv:" + szTypeList;
						XmlNodeList tmpNodeList = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
						szTypeList = "";
						foreach(XmlNode myNode in tmpNodeList)
						{
							szTypeList += myNode.Attributes[this.XML_TOOL_NAME].Value + "#";
						}
					}
					else
					{
						strXPathQuery = "//piv:"+this.XML_BUS +"[@Name='OPC']/*";
						XmlNodeList tmpNodeList = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
						szTypeList = "";
						foreach(XmlNode myNode in tmpNodeList)
						{
							szTypeList += myNode.Attributes[this.XML_TOOL_TYPE].Value + "#";
						}
					}
				}
				// Drops the trailing '#'; when nothing matched, the list is empty, Remove(-1,1)
				// throws and the catch returns "".
				return szTypeList.Remove(szTypeList.Length-1,1);
			}
			catch
			{
				return "";
			}
		}

		public string GetToolDisplaydColsCellType(int nToolVar_io)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_io].Attributes[XML_NEWTOOLS_CELLTYPE].Value;
			}
			catch
			{
				return "";
			}
		}
		#endregion

		#region NETWORK

		/// <summary>
		/// Reads networkType from the first The_Whole_Info element; a missing element or attribute
		/// gives "".
		/// </summary>
		public string GetNetworkTypeValue()
		{
			try
			{
				// see if there is a node
				string strXPathQuery = "//piv:" + XML_WHOLE_INFO;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).Attributes[XML_NETWORK_TYPE].Value;
			}
			catch
			{
			}
			return "";
		}
		/// <summary>
		/// Finds an OpenPCS NewTool by Name, ignoring case, and returns the OPC_Name of its parent,
		/// the OPC or bus element that holds it. No match gives "", but a failure gives the error
		/// text below instead.
		/// </summary>
		public string GetAdressByOpenPCSName(string szName_i)
		{
			try
			{
				// see if there is a node
				string strXPathQuery = "//piv:" + XML_NEW_TOOL + "[@" + XML_TOOL +"='" + XML_OPENPCS + "']";
				XmlNodeList xnodes = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
				foreach (XmlNode xNode in xnodes) 
				{
					if (xNode.Attributes[XML_TOOL_NAME].Value.ToUpper() == szName_i.ToUpper())
					{
						return xNode.ParentNode.Attributes[XML_VARIABLE_NAME].Value;
					}
				}

			}
			catch
			{
				return("Error: Could not found element");
			}
			return "";
		}
		public string GetParsDLLName()
		{
			try
			{
				string strXPathQuery = "//piv:" + XML_WHOLE_INFO;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).Attributes[XML_PARS_DLL].Value;
			}
			catch
			{
			}
			return "";
		}
		/// <summary>
		/// Uses the same case-insensitive Name match as GetAdressByOpenPCSName but only checks for
		/// existence. It looks only at OpenPCS tools, whereas ExistVariableByName checks NewTool
		/// entries of every tool.
		/// </summary>
		public bool ExistIECVariableInFile(string szIECName_i)
		{
			try
			{
				string strXPathQuery = "//piv:" + XML_NEW_TOOL + "[@" + XML_TOOL +"='" + XML_OPENPCS + "']";
				foreach (XmlNode xNode in pivXmlDoc.SelectNodes(strXPathQuery, nsManager)) 
				{
					if (xNode.Attributes[XML_TOOL_NAME].Value.ToUpper()==szIECName_i.ToUpper())
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// The parent's element name is OPC or the bus type that was set with
		/// SetBusTypeForNextVariable when the variable was added.
		/// </summary>
		public string GetBusTypeOfVariable(string szIECName_i)
		{
			try
			{
				string strXPathQuery = "//piv:" + XML_NEW_TOOL + "[@" + XML_TOOL +"='" + XML_OPENPCS + "']";
				foreach (XmlNode xNode in pivXmlDoc.SelectNodes(strXPathQuery, nsManager)) 
				{
					if (xNode.Attributes[XML_TOOL_NAME].Value.ToUpper() == szIECName_i.ToUpper())
					{
						return xNode.ParentNode.Name;	
					}
				}
			}
			catch
			{
				return "";
			}
			return "";
		}

		/// <summary>
		/// Reads the same name attribute as GetToolDisplaydColsName for the same index.
		/// </summary>
		public string GetToolNames(int nToolVar_o)
		{
			string strXPathQuery = "//piv:" + NEWTOOLS_COLUMN_T;
			try
			{
				return pivXmlDoc.SelectNodes(strXPathQuery, nsManager)[nToolVar_o].Attributes[XML_NEWTOOLS_NAME].Value;
			}
			catch
			{
				return "";
			}
		}

		#endregion

		#region 1.1 new piv-features

		/// <summary>
		/// Bus-specific mode is on only when the first BusSupport element exists and has at least
		/// one child; a missing element throws into the catch and gives false. AddVariable,
		/// AddToolVariable and GetToolDisplaydColsType branch on this result.
		/// </summary>
		public bool SupportedDifferenceBusType()
		{
			try
			{
				string strXPathQuery = "//piv:" + SUPPORTED_BUS_TYPE;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).HasChildNodes;	
				
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Joins the Name of every BusSupport child with '#'; with no children Remove throws and ""
		/// is returned.
		/// </summary>
		public string GetSupportedBusType()
		{
			try
			{
				string strXPathQuery = "//piv:" + SUPPORTED_BUS_TYPE;
				string allSupportedBusTypes = "";
				foreach(XmlNode tmpNode in pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).ChildNodes)
				{
					allSupportedBusTypes += tmpNode.Attributes[XML_TOOL_NAME].Value + "#";				
				}
				return allSupportedBusTypes.Remove(allSupportedBusTypes.Length-1,1);
			}
			catch
			{
				return  "";
			}
		}
		public int GetSupportedBusCount()
		{
			try
			{
				string strXPathQuery = "//piv:" + SUPPORTED_BUS_TYPE;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).ChildNodes.Count;
			}
			catch
			{
				return(0);
			}
		}
		/// <summary>
		/// countNumber is a 0-based position among BusSupport's children, bounded by
		/// GetSupportedBusCount.
		/// </summary>
		public string GetSupportedBusTypeAt(int countNumber)
		{
			try
			{
				string strXPathQuery = "//piv:" + SUPPORTED_BUS_TYPE;
				return pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).ChildNodes[countNumber].Attributes[XML_TOOL_NAME].Value;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Unlike the other column readers, this finds the Column by its id attribute, not by
		/// position. A missing column, a non-number or a width outside -32768..32767 for
		/// Convert.ToInt16 all give 0.
		/// </summary>
		public int GetColumnWidth(int nCol)
		{
			int width = 0;
			try
			{
				string strXpathQuery = "//piv:" + NEWTOOLS_COLUMN_T + "[@id=\'" + nCol.ToString()+ "\']";
				width =  System.Convert.ToInt16(pivXmlDoc.SelectSingleNode(strXpathQuery, nsManager).Attributes["width"].Value);
				return width;
			}
			catch
			{
				return(width);
			}
		}
		/// <summary>
		/// Collects the Type of every child of the Bus whose Name equals the argument, joined with
		/// '#', so children typed INT and REAL give "INT#REAL". With no match Remove throws and ""
		/// comes back. A child without Type makes the catch return the types gathered so far,
		/// trailing '#' included.
		/// </summary>
		public string GetDataTypAtrBusType(string sCurSelectedBus)
		{
			string szTypeList  = "";
			try
			{
				// see if there is a node
				string strXPathQuery = "//piv:" + this.XML_BUS +"[@Name='" + sCurSelectedBus +"']/*";
				
				XmlNodeList tmpNodeList = pivXmlDoc.SelectNodes(strXPathQuery, nsManager);
				foreach(XmlNode myNode in tmpNodeList)
				{
					szTypeList += myNode.Attributes[this.XML_TOOL_TYPE].Value + "#";
				}
				return szTypeList.Remove(szTypeList.Length-1,1);
			}
			catch
			{
				return szTypeList;
			}
		}

		/// <summary>
		/// True when any Bus element has a Name equal to busType; the comparison is exact, not
		/// case-insensitive.
		/// </summary>
		public bool IsNetworkBusTypeSupportedFromFile(string busType)
		{
			try
			{
				string strXPathQuery = "//piv:" +this.XML_BUS +"[@"+this.XML_TOOL_NAME+"='"+busType+"']";
				XmlNode tmpNode = pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager);
				if(tmpNode != null)
					return true;
				else
					return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Two-step lookup: the first child of the Datatypes with Type sTagtype under the named Bus
		/// supplies an ID_ref, and the IECType whose id equals it supplies the returned Name. For
		/// example, a first child with ID_ref 3 leads to the IECType with id 3. With no such child,
		/// index 0 gives null, the dereference throws, and "" is returned.
		/// </summary>
		public string GetFirstPossibleIECType(string busType,string sTagtype)
		{
			try
			{
				string strXpathQuery = "//piv:"+this.XML_BUS +"[@"+this.XML_TOOL_NAME+"='"+
					busType+"']//piv:" + this.XML_DATA_TYPES+"[@"+this.XML_TOOL_TYPE+"='"+
					sTagtype+"']/*";
				
				XmlNodeList openPCSTypesOfNetworkType = pivXmlDoc.SelectNodes(strXpathQuery, nsManager);
				if (openPCSTypesOfNetworkType !=null)
				{
					string id = openPCSTypesOfNetworkType[0].Attributes[this.XML_ID_REF].Value;
					strXpathQuery = "//piv:"+this.XML_IEC_TYPE+"[@"+this.XML_ID+"='"+id+"']";
					return pivXmlDoc.SelectSingleNode(strXpathQuery, nsManager).Attributes[this.XML_TOOL_NAME].Value;
				}
				else
					return "";
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Follows the same two-step lookup as GetFirstPossibleIECType but only reports whether the
		/// referenced IECType exists; a missing first child or ID_ref ends in the catch as false.
		/// </summary>
		public bool IsDatatypeSpecifiedInPivFile(string busType,string sTagtype)
		{
			try
			{
				string strXpathQuery = "//piv:"+this.XML_BUS +"[@"+this.XML_TOOL_NAME+"='"
					+busType+"']//piv:" + this.XML_DATA_TYPES+"[@"+this.XML_TOOL_TYPE+"='"
					+sTagtype+"']/*";
				
				XmlNodeList openPCSTypesOfNetworkType = pivXmlDoc.SelectNodes(strXpathQuery, nsManager);
				if (openPCSTypesOfNetworkType !=null)
				{
					string id = openPCSTypesOfNetworkType[0].Attributes[this.XML_ID_REF].Value;
					
					strXpathQuery = "//piv:"+this.XML_IEC_TYPE+"[@"+this.XML_ID+"='"+id+"']";
					if( pivXmlDoc.SelectSingleNode(strXpathQuery, nsManager) != null)
						return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Matches Name against NewTool entries of every tool, ignoring case. There is no catch: a
		/// NewTool without Name, or a call before LoadFile, throws to the caller.
		/// </summary>
		public bool ExistVariableByName(string varName)
		{
			string		strXPathQuery = "//piv:" + XML_NEW_TOOL;
			foreach (XmlNode xNode in pivXmlDoc.SelectNodes(strXPathQuery, nsManager)) 
			{
				if (xNode.Attributes[XML_TOOL_NAME].Value.ToUpper().Equals(varName.ToUpper()))
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		// ADD elements
		public void Save(string sFilename_i)
		{
			try
			{
				// Old messages are cleared first, and the scan after the write rebuilds the list;
				// the scan runs only when the write succeeds.
				errorMessageList.Clear();
				pivXmlDoc.Save(sFilename_i);
				
				AnalyseMultiDeclaredVar();
			}
			catch
			{
				// A failed write is passed on to the caller, so it is not taken for a save.
				throw;
			}
		}

		public int GetMessageCount()
		{
			// The scan runs again here but the list is not cleared, so a message for a name
			// renamed since then remains until the next Save. Messages already listed are not
			// added twice.
			AnalyseMultiDeclaredVar();
			return errorMessageList.Count;
		}

		public string GetErrorMessage(int nMessageCount)
		{
			// nMessageCount is a 0-based index below GetMessageCount(); an index out of range
			// makes ArrayList throw. A newline is appended to each message.
			return (string)errorMessageList[nMessageCount] + "\n";
		}

		/// <summary>
		/// Updates the OPC element, or the current bus-type element, whose OPC_Name matches the
		/// first field. Otherwise it appends a new Variable with id sID holding such an element
		/// under the first Info_Variables. A line with fewer than four fields throws into the
		/// silent catch, and in the update branch the fields before the missing one are already
		/// written.
		/// </summary>
		public void AddVariable(string sCurLine,string sID)
		{
			var		strXPathQuery	= "//piv:" + XML_INFO_VARIABLES;
			try
			{
				var		szSegment		= sCurLine.Split("|".ToCharArray());
				// Matching is by exact OPC_Name anywhere in the document, not by sID, so an
				// existing element keeps its Variable and that Variable's id.
				var		strCompareQuery	= "//piv:" + XML_OPC + "[@" + XML_VARIABLE_NAME + "='" + szSegment[0] + "']";
				if(this.SupportedDifferenceBusType())
				{
					strCompareQuery	= "//piv:" + busTypeForNextVariable + "[@" + XML_VARIABLE_NAME + "='" + szSegment[0] + "']";
				}
				var xnData			= pivXmlDoc.SelectSingleNode(strCompareQuery, nsManager);
				if (null != xnData)
				{
					// already exists
					xnData.Attributes[XML_VARIABLE_NAME].Value		= szSegment[0];
					xnData.Attributes[XML_VARIABLE_TYPE].Value		= szSegment[1];
					xnData.Attributes[XML_VARIABLE_RW].Value		= szSegment[2];
					xnData.Attributes[XML_VARIABLE_COMMENT].Value	= szSegment[3];
				}
				else
				{
					// append element
					var		nd		= pivXmlDoc.CreateElement(XML_VARIABLES, XML_NAMESPACE);
					var		at		= pivXmlDoc.CreateAttribute(XML_ID);
					at.Value		= sID;
					nd.Attributes.Append(at);

					XmlNode xn;
					if(!this.SupportedDifferenceBusType())
					{
						xn = pivXmlDoc.CreateElement(XML_OPC, XML_NAMESPACE);
					}
					else
					{
						xn = pivXmlDoc.CreateElement(busTypeForNextVariable, XML_NAMESPACE);
					}
					at				= pivXmlDoc.CreateAttribute(XML_VARIABLE_NAME);
					at.Value		= szSegment[0];
					xn.Attributes.Append(at);

					at				= pivXmlDoc.CreateAttribute(XML_VARIABLE_TYPE);
					at.Value		= szSegment[1];
					xn.Attributes.Append(at);

					at				= pivXmlDoc.CreateAttribute(XML_VARIABLE_RW);
					at.Value		= szSegment[2];
					xn.Attributes.Append(at);

					at				= pivXmlDoc.CreateAttribute(XML_VARIABLE_COMMENT);
					at.Value		= szSegment[3];
					xn.Attributes.Append(at);

					nd.AppendChild(xn);
					// Without an Info_Variables element this throws, the catch swallows it, and
					// the new Variable is not added.
					pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).AppendChild(nd);
				}
			}
			catch
			{
				// Warning: invalid Workspace file
			}
		}

		/// <summary>
		/// Finds the OPC or bus-type element under the Variable with id sID, then updates or adds
		/// the NewTool for sToolName there; sColumns carries its Name and Type separated by '|'.
		/// The Variable must already exist with that child, as AddVariable creates it, and the same
		/// bus type must still be set.
		/// </summary>
		public void AddToolVariable(string sToolName, string sColumns, string sID)
		{
			var		strXPathQuery	= "//piv:" + XML_VARIABLES + "[@" + XML_ID + "='" + sID + "']/piv:" + XML_OPC;
			if(SupportedDifferenceBusType())
			{
				strXPathQuery = "//piv:" + XML_VARIABLES + "[@" + XML_ID + "='" + sID + "']/piv:" + busTypeForNextVariable;
			}
			// This lookup is outside the try, so an invalid expression, such as one built from an
			// empty bus type, throws to the caller. A null result only fails at AppendChild,
			// inside the try, and the document then stays unchanged.
			XmlNode xn			= pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager);
			try
			{
				var szSegment		= sColumns.Split("|".ToCharArray());

				// The tool check is relative to that element, so the same tool name can exist
				// under different variables.
				var strCompareQuery	= strXPathQuery + "/piv:" + XML_NEW_TOOL + "[@" + XML_TOOL + "='" + sToolName + "']";
				var xnNewTool		= pivXmlDoc.SelectSingleNode(strCompareQuery, nsManager);
				if (null != xnNewTool)
				{
					// already exists
					xnNewTool.Attributes[XML_TOOL_NAME].Value = szSegment[0];
					xnNewTool.Attributes[XML_TOOL_TYPE].Value = szSegment[1];
				}
				else
				{
					// append element
					XmlNode xnNew	= pivXmlDoc.CreateElement(XML_NEW_TOOL, XML_NAMESPACE);
					XmlAttribute at		= pivXmlDoc.CreateAttribute(XML_TOOL);
					at.Value				= sToolName;
					xnNew.Attributes.Append(at);

					at				= pivXmlDoc.CreateAttribute(XML_TOOL_NAME);
					at.Value			= szSegment[0];
					xnNew.Attributes.Append(at);

					at				= pivXmlDoc.CreateAttribute(XML_TOOL_TYPE);
					at.Value			= szSegment[1];
					xnNew.Attributes.Append(at);
					xn.AppendChild(xnNew);
				}
			}
			catch
			{
				// Invalid workspace file
			}
		}

		/// <summary>
		/// RemoveAll on the first Info_Variables drops both its children and its attributes;
		/// failures such as a missing element are only written to trace listeners.
		/// </summary>
		public void DeleteAllVariables()
		{
			try
			{
				var		strXPathQuery	= "//piv:" + XML_INFO_VARIABLES;
				pivXmlDoc.SelectSingleNode(strXPathQuery, nsManager).RemoveAll();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Each of the three Info_Server children is updated only if present. A present child
		/// without its attribute throws, the updates after it are skipped, and the failure goes
		/// only to trace listeners.
		/// </summary>
		public void AddServerInfo(string sValueMagic_i, string sValueOPCServer_i, string pstrValueServer_o)
		{
			try
			{
				var		strXPathQuery	= "//piv:" + XML_INFO_SERVER;
				var xnInfo			= pivXmlDoc.SelectSingleNode(strXPathQuery + "/piv:" + XML_INFO_MAGIC, nsManager);
				if (null != xnInfo)
				{
					xnInfo.Attributes[XML_NAME_MAGIC].Value		= sValueMagic_i;
				}

				xnInfo = pivXmlDoc.SelectSingleNode(strXPathQuery + "/piv:" + XML_INFO_OPCSERVER, nsManager);
				if (null != xnInfo)
				{
					xnInfo.Attributes[XML_NAME_OPCSERVER].Value	= sValueOPCServer_i;
				}

				xnInfo = pivXmlDoc.SelectSingleNode(strXPathQuery + "/piv:" + XML_INFO_SERVERTYP, nsManager);
				if (null != xnInfo)
				{
					xnInfo.Attributes[XML_NAME_SERVER].Value	= pstrValueServer_o;
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message + ex.StackTrace);
			}
		}
		/// <summary>
		/// The value becomes an XPath name test and an element name as given, so AddVariable can
		/// only create the element when it is a valid XML name.
		/// </summary>
		public void SetBusTypeForNextVariable(string busType)
		{
			busTypeForNextVariable = busType;
		}

		#region PRIVATE METHODS AND FUNCTIONS
		/// <summary>
		/// Adds a message for each NewTool Name that occurs more than once, ignoring case. Motor
		/// and MOTOR count as one duplicate yet give two messages, one per spelling, while a
		/// further Motor adds nothing new. A NewTool lacking Name throws; when called from Save,
		/// that exception reaches the caller after the file is already written.
		/// </summary>
		private void AnalyseMultiDeclaredVar()
		{
			string strXPathQuery1	= "//piv:" + XML_NEW_TOOL;
			
			XmlNodeList currNodeList = pivXmlDoc.SelectNodes(strXPathQuery1, nsManager);
		
			for (int var=0; var<currNodeList.Count; var++)
			{
				// Each name is compared case-insensitively against every NewTool, including
				// itself, so a count of 1 means unique. The work grows with the square of the
				// count: 500 tools make 250,000 comparisons.
				string elementName = currNodeList[var].Attributes[this.XML_TOOL_NAME].Value;

				string strXPathQuery2	= "//piv:" + XML_NEW_TOOL;
				int	countXNodes = 0;
				foreach (XmlNode xNode in pivXmlDoc.SelectNodes(strXPathQuery2, nsManager)) 
				{
					string xNodeValue = xNode.Attributes[this.XML_TOOL_NAME].Value;
					if( elementName.ToUpper().Equals(xNodeValue.ToUpper()) )
					{
						countXNodes++;
					}
				}
				if(countXNodes > 1 )
				{
					string multiError = "Variable \'" + elementName + "\' is multiple defined.";
					if(!errorMessageList.Contains(multiError))
						errorMessageList.Add(multiError);
				}
			}
		}
		#endregion

		#region PowerPMAC
		/// <summary>
		/// Gets Datastruct childrens and remeber nodelist.
		/// </summary>
		/// <returns>Number of children in Datasturcts.Level0</returns>
		public int GetLevel0DataStructs()
		{
			try
			{
				// This matches only when POWERPMAC is the root element in no namespace. On success
				// the list also becomes the current level, so later LoadChildren calls start again
				// from the top.
				string strXPathQuery = "/"+XML_PPMAC_POWERPMAC
					+ "/"+XML_PPMAC_DATASTRUCTURES+"/"+XML_PPMAC_LEVEL0;
				m_ppmacLevel0Nodes = pivXmlDoc.SelectNodes(strXPathQuery);
			}
			catch
			{
				return 0;
			}
			m_currLevelNodes = m_ppmacLevel0Nodes;
			return m_ppmacLevel0Nodes.Count;
		}

		/// <summary>
		/// Gets Userval childrens and remeber nodelist.
		/// </summary>
		/// <returns>Number of children of Uservar</returns>
		public int GetLevel0UserVars()
		{
			try
			{
				string strXPathQuery = "/"+XML_PPMAC_POWERPMAC+"/"+XML_PPMAC_USERVARIABLE+"/"+XML_PPMAC_LEVEL0;
				m_ppmacLevel0NodesUserVar = pivXmlDoc.SelectNodes(strXPathQuery);
			}
			catch
			{
				return 0;
			}
			// Leaves the current level list alone; it only fills the user-variable list and turns
			// the fallback on.
			m_UserVarsSelected = true;
			return m_ppmacLevel0NodesUserVar.Count;
		}

		/// <summary>
		/// Reads the list stored by GetLevel0DataStructs, which must run first or the field is null
		/// and this throws. An index past the end, or a node without Command, gives "".
		/// </summary>
		public string GetLevel0CommandAt(int iIndex)
		{
			if (m_ppmacLevel0Nodes.Count > iIndex && m_ppmacLevel0Nodes[iIndex].Attributes[XML_PPMAC_COMMAND]!=null)
			{
				return m_ppmacLevel0Nodes[iIndex].Attributes[XML_PPMAC_COMMAND].Value;
			}
			return "";
		}

		/// <summary>
		/// Needs GetLevel0UserVars to have run first, and returns the entry's name attribute.
		/// </summary>
		public string GetLevel0UserVarAt(int iIndex)
		{
			if (m_ppmacLevel0NodesUserVar.Count > iIndex && m_ppmacLevel0NodesUserVar[iIndex].Attributes[XML_PPMAC_NAME]!=null)
			{
				return m_ppmacLevel0NodesUserVar[iIndex].Attributes[XML_PPMAC_NAME].Value;
			}
			return "";
		}

		/// <summary>
		/// Descends one level: the entry in the current list whose Command matches, ignoring case,
		/// supplies its children as the new current list, and their count is returned. Without a
		/// match the list stays as it was and 0 is returned, the same as for a match with no
		/// children. For example, GetLevel0DataStructs, then LoadChildren("A"), then
		/// LoadChildren("B") walks two levels down; going back up needs GetLevel0DataStructs again.
		/// </summary>
		public int LoadChildren(string strCommand)
		{
			// Cleared before the search, so even a call that matches nothing turns off the
			// user-variable fallback.
			m_UserVarsSelected = false;
			try
			{
				foreach (XmlNode xNode in m_currLevelNodes) 
				{
					if (xNode.Attributes[XML_PPMAC_COMMAND]!=null
						&& strCommand.ToUpper().Equals( xNode.Attributes[XML_PPMAC_COMMAND].Value.ToUpper() ) )
					{
						m_currLevelNodes = xNode.ChildNodes;
						return m_currLevelNodes.Count;
					}
				}
			}
			catch
			{
				return 0;
			}
			return 0;
		}

		/// <summary>
		/// iIndex is a 0-based position in the list set by GetLevel0DataStructs or LoadChildren.
		/// </summary>
		public string GetCommandAt(int iIndex)
		{
			if (m_currLevelNodes.Count > iIndex && m_currLevelNodes[iIndex].Attributes[XML_PPMAC_COMMAND]!=null)
			{
				return m_currLevelNodes[iIndex].Attributes[XML_PPMAC_COMMAND].Value;
			}
			return "";
		}

		/// <summary>
		/// Searches only the current level, matching by Command.
		/// </summary>
		public string GetAliasName(string sCommand)
		{
			return GetPPMACAttribute(sCommand, XML_PPMAC_COMMAND, XML_PPMAC_ALIAS, m_currLevelNodes);
		}

		/// <summary>
		/// Searches the current level by Command first. Only when that yields "" and user variables
		/// are selected does it search the user-variable list by name.
		/// </summary>
		public string GetReadOnlyFor(string strEntry)
		{
			string readOnly = GetPPMACAttribute(strEntry, XML_PPMAC_COMMAND, XML_PPMAC_READONLY, m_currLevelNodes);
			if (this.m_UserVarsSelected && readOnly.CompareTo("") == 0)
			{
				readOnly = GetPPMACAttribute(strEntry, XML_PPMAC_NAME, XML_PPMAC_READONLY, m_ppmacLevel0NodesUserVar);
			}
			return readOnly;
		}

		/// <summary>
		/// Uses the same two-step search as GetReadOnlyFor, for the datatype attribute.
		/// </summary>
		public string GetDatatypeFor(string strEntry)
		{
			string datatype = GetPPMACAttribute(strEntry, XML_PPMAC_COMMAND, XML_PPMAC_DATATYPE, m_currLevelNodes);
			if (this.m_UserVarsSelected && datatype.CompareTo("") == 0)
			{
				datatype = GetPPMACAttribute(strEntry, XML_PPMAC_NAME, XML_PPMAC_DATATYPE, m_ppmacLevel0NodesUserVar);
			}
			return datatype;
		}

		/// <summary>
		/// minmax 1 selects max, and any other value selects min, so 0 and 2 both read min. The
		/// user-variable fallback follows the same choice.
		/// </summary>
		public string GetIndexRangeFor(string strEntry, int minmax)
		{
			string indexRange;
			if (minmax == 1)
			{
				indexRange = GetPPMACAttribute(strEntry, XML_PPMAC_COMMAND, XML_PPMAC_MAX, m_currLevelNodes);
			}
			else
			{
				indexRange = GetPPMACAttribute(strEntry, XML_PPMAC_COMMAND, XML_PPMAC_MIN, m_currLevelNodes);
			}
			if (this.m_UserVarsSelected && indexRange.CompareTo("") == 0)
			{
				if (minmax == 1)
				{
					indexRange = GetPPMACAttribute(strEntry, XML_PPMAC_NAME, XML_PPMAC_MAX, m_ppmacLevel0NodesUserVar);
				}
				else
				{
					indexRange = GetPPMACAttribute(strEntry, XML_PPMAC_NAME, XML_PPMAC_MIN, m_ppmacLevel0NodesUserVar);
				}
			}
			return indexRange;
		}

		/// <summary>
		/// Returns the named attribute of the first node whose compare attribute equals sEntry,
		/// ignoring case, and "" when nothing matches or the attribute is absent. There is no
		/// catch: a node lacking the compare attribute, met before a match, or a null list throws
		/// to the caller.
		/// </summary>
		protected string	GetPPMACAttribute(string sEntry, string sCompareAttribute, string sAttributeName, XmlNodeList pNodeList)
		{
			foreach (XmlNode xNode in pNodeList) 
			{
				if (xNode.Attributes[sCompareAttribute].Value.ToUpper() == sEntry.ToUpper())
				{
					if(xNode.Attributes[sAttributeName] == null)
						return "";
					else
						return xNode.Attributes[sAttributeName].Value;
				}
			}
			return "";
		}
		#endregion

		/// <summary>
		/// Returns the first node whose Command equals command exactly, case-sensitive unlike
		/// LoadChildren, or null when none does; nodes without Command are skipped.
		/// </summary>
		protected XmlNode GetNodeForCommand(string command, XmlNodeList currNodeList)
		{
			foreach (XmlNode xNode in currNodeList)
			{
				if(xNode.Attributes[this.XML_PPMAC_COMMAND]!=null && xNode.Attributes[this.XML_PPMAC_COMMAND].Value==command)
				{
					return xNode;
				}
			}
			return null;
		}
	}
}
