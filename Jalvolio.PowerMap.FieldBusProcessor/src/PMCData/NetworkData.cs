using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace Jalvolio.PowerMap.PMCData
{
    /// <summary>
    /// The store of one network file (*.pmc): an XML document with the network settings and, per
    /// node, its file, number, network variables, user defined objects, COB-IDs, PDO mapping and
    /// communication entries and PDO connections. Nodes are addressed by their internal index or,
    /// where the name says "ByCount" or the parameter is a position, by their order in the file.
    /// An EtherCAT network information file (ENI) is loaded through the same class; its process
    /// image variables are read from it as they are.
    /// </summary>
    /// <example>
    /// &lt;Network Name="Net1" ID="1" Type="CANopen" PIVFile="" Baudrate="500" Description=""&gt;
    ///   &lt;Synchronization WindowLength="" CyclePeriod="" SyncManager="" /&gt;
    ///   &lt;Node Index="1" Name="Pump" ConfigFile="Pump.eds" Level="1" Master="False" Number="5" Description=""&gt;
    ///     &lt;NetworkVar Address="A000sub1" Name="" ID="1100" DataType="" IsInput="True" AccessType="ro" ArrayStartIndex="" /&gt;
    ///     &lt;UserDefIndex Index="2000" /&gt;
    ///     &lt;COBId Index="1800sub1" CobID="0x185" ParameterName="" /&gt;
    ///     &lt;PDOMap Index="1A00" SubIndex="1A00sub1" Rx="False" IO_odIndex="6000sub1" IO_Name="" IO_Access="" IO_DataType="" /&gt;
    ///     &lt;PDOCom Index="1800" sub1="0x185" sub2="255" sub3="0" sub5="0" /&gt;
    ///     &lt;Connection PDO="1800" Rx="False" Node="2" MapIndex="1600" /&gt;
    ///   &lt;/Node&gt;
    /// &lt;/Network&gt;
    /// </example>
    public class NetworkData
    {
        #region Declarations

        private const string TXT_NETWORK = "Network";
        private const string TXT_NODE = "Node";
        private const string TXT_ETHERCAT_ROOT = "EtherCATConfig";

        /// <summary>
        /// The four values of a PDO communication entry are subindices 1, 2, 3 and 5.
        /// </summary>
        private static readonly string[] comParameterNames = { "sub1", "sub2", "sub3", "sub5" };

        private XmlDocument networkXmlDoc;
        private string sFileName = "";
        private bool isModified = false;

        #endregion

        #region Network file

        /// <summary>
        /// Loads a network file. Returns "" on success, otherwise the error text.
        /// </summary>
        public string LoadNetwork(string fileName)
        {
            sFileName = fileName;
            networkXmlDoc = null;
            isModified = false;
            try
            {
                if (!File.Exists(fileName))
                    return "File not found: " + fileName;

                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);
                if (doc.DocumentElement == null || (doc.DocumentElement.Name != TXT_NETWORK && doc.DocumentElement.Name != TXT_ETHERCAT_ROOT))
                    return "No network file: " + fileName;

                networkXmlDoc = doc;
                return "";
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }

        /// <summary>
        /// Creates and writes a new, empty network file of the given bus type ("CANopen", "EPL").
        /// The network is named after the file. Returns "" on success, otherwise the error text.
        /// </summary>
        public string NewNetwork(string fileName, string type)
        {
            sFileName = fileName;
            networkXmlDoc = new XmlDocument();
            networkXmlDoc.AppendChild(networkXmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = networkXmlDoc.CreateElement(TXT_NETWORK);
            networkXmlDoc.AppendChild(root);
            root.SetAttribute("Name", Path.GetFileNameWithoutExtension(fileName));
            root.SetAttribute("ID", "-1");
            root.SetAttribute("Type", type);
            root.SetAttribute("PIVFile", "");
            root.SetAttribute("Baudrate", "500");
            root.SetAttribute("Description", "");
            isModified = true;
            try
            {
                networkXmlDoc.Save(fileName);
                isModified = false;
                return "";
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }

        /// <summary>
        /// Writes the network file. False when nothing is loaded or the file cannot be written.
        /// </summary>
        public bool SaveNetwork()
        {
            if (networkXmlDoc == null || sFileName == "")
                return false;
            try
            {
                networkXmlDoc.Save(sFileName);
                isModified = false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the network file; the device files in the "$name$" folder stay.
        /// </summary>
        public void DeleteNetwork()
        {
            if (File.Exists(sFileName))
                File.Delete(sFileName);
            networkXmlDoc = null;
            isModified = false;
        }

        public bool IsNetworkModified()
        {
            return isModified;
        }

        #endregion

        #region Network settings

        public string GetNetworkName()
        {
            if (IsEtherCAT())
                return Path.GetFileNameWithoutExtension(sFileName);
            return GetRootAttribute("Name", "");
        }

        /// <summary>
        /// Renames the network. The network file and the "$name$" folder of its device files
        /// follow the new name; returns the new file name.
        /// </summary>
        public string SetNetworkName(string name, bool isOpenPCS)
        {
            string oldName = GetNetworkName();
            SetRootAttribute("Name", name);
            if (sFileName == "" || oldName == name)
                return sFileName;

            string dir = Path.GetDirectoryName(sFileName);
            string newFileName = Path.Combine(dir, name + Path.GetExtension(sFileName));
            if (File.Exists(sFileName) && !File.Exists(newFileName))
                File.Move(sFileName, newFileName);
            string oldFolder = Path.Combine(dir, "$" + oldName + "$");
            string newFolder = Path.Combine(dir, "$" + name + "$");
            if (Directory.Exists(oldFolder) && !Directory.Exists(newFolder))
                Directory.Move(oldFolder, newFolder);
            sFileName = newFileName;
            return sFileName;
        }

        public int GetNetworkID()
        {
            return ToInt(GetRootAttribute("ID", "-1"), -1);
        }

        public void SetNetworkID(int networkID)
        {
            SetRootAttribute("ID", networkID.ToString());
        }

        /// <summary>
        /// "CANopen", "EPL", ... as written by NewNetwork; "EtherCAT" for an ENI file.
        /// </summary>
        public string GetNetworkType()
        {
            if (IsEtherCAT())
                return "EtherCAT";
            return GetRootAttribute("Type", "");
        }

        public string GetPIVFile()
        {
            return GetRootAttribute("PIVFile", "");
        }

        public string GetBaudrate()
        {
            return GetRootAttribute("Baudrate", "500");
        }

        public void SetBaudrate(string baudrate)
        {
            SetRootAttribute("Baudrate", baudrate);
        }

        public string GetNetworkDescription()
        {
            return GetRootAttribute("Description", "");
        }

        public void SetDescription(string description)
        {
            SetRootAttribute("Description", description);
        }

        /// <summary>
        /// Window length, cycle period and sync manager; three empty strings when the network has
        /// no synchronization.
        /// </summary>
        public string[] GetSynchronization()
        {
            string[] sync = { "", "", "" };
            XmlElement syncElem = GetRootChild("Synchronization");
            if (syncElem != null)
            {
                sync[0] = syncElem.GetAttribute("WindowLength");
                sync[1] = syncElem.GetAttribute("CyclePeriod");
                sync[2] = syncElem.GetAttribute("SyncManager");
            }
            return sync;
        }

        /// <summary>
        /// A null array or one with an empty first value removes the synchronization.
        /// </summary>
        public void SetSynchronization(string[] sync)
        {
            if (networkXmlDoc == null)
                return;
            XmlElement syncElem = GetRootChild("Synchronization");
            if (sync == null || sync.Length < 3 || sync[0] == null || sync[0].Length == 0)
            {
                if (syncElem != null)
                {
                    networkXmlDoc.DocumentElement.RemoveChild(syncElem);
                    isModified = true;
                }
                return;
            }
            if (syncElem == null)
            {
                syncElem = networkXmlDoc.CreateElement("Synchronization");
                networkXmlDoc.DocumentElement.PrependChild(syncElem);
            }
            SetAttribute(syncElem, "WindowLength", sync[0]);
            SetAttribute(syncElem, "CyclePeriod", sync[1]);
            SetAttribute(syncElem, "SyncManager", sync[2]);
        }

        /// <summary>
        /// The process image variables of an ENI file; each has "Name" and "DataType" children and
        /// sits under "Inputs" or "Outputs".
        /// </summary>
        public XmlNodeList GetNetworkEtherCATVariables()
        {
            return networkXmlDoc.SelectNodes("//ProcessImage/Inputs/Variable | //ProcessImage/Outputs/Variable");
        }

        #endregion

        #region Nodes

        public int GetNodeCount()
        {
            return GetNodes().Count;
        }

        public int GetNodeIndex(int count)
        {
            return ToInt(GetNodeByCount(count).GetAttribute("Index"), -1);
        }

        public int GetNodeLevel(int count)
        {
            return ToInt(GetNodeByCount(count).GetAttribute("Level"), 1);
        }

        public string GetNodeConfigFile(int count)
        {
            return GetNodeByCount(count).GetAttribute("ConfigFile");
        }

        public string GetNodeNameByCount(int count)
        {
            return GetNodeByCount(count).GetAttribute("Name");
        }

        public bool IsMaster(int count)
        {
            return GetNodeByCount(count).GetAttribute("Master") == bool.TrueString;
        }

        public int GetNodeNumber(int count)
        {
            return ToInt(GetNodeByCount(count).GetAttribute("Number"), -1);
        }

        public string GetNodeDescription(int count)
        {
            return GetNodeByCount(count).GetAttribute("Description");
        }

        /// <summary>
        /// Appends a node for the device file (name without folder) under the internal index; the
        /// node is named after the file.
        /// </summary>
        public void AppendNode(string fileName, int internalID)
        {
            XmlElement node = networkXmlDoc.CreateElement(TXT_NODE);
            node.SetAttribute("Index", internalID.ToString());
            node.SetAttribute("Name", Path.GetFileNameWithoutExtension(fileName));
            node.SetAttribute("ConfigFile", fileName);
            node.SetAttribute("Level", "1");
            node.SetAttribute("Master", bool.FalseString);
            node.SetAttribute("Number", "-1");
            node.SetAttribute("Description", "");
            networkXmlDoc.DocumentElement.AppendChild(node);
            isModified = true;
        }

        /// <summary>
        /// Removes the node and every connection of other nodes to it.
        /// </summary>
        public void DeleteNode(int internalID)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            node.ParentNode.RemoveChild(node);
            foreach (XmlElement con in SelectElements(networkXmlDoc.DocumentElement, TXT_NODE + "/Connection[@Node='" + internalID + "']"))
                con.ParentNode.RemoveChild(con);
            isModified = true;
        }

        /// <summary>
        /// Renames the node; its device file keeps the extension and takes the new name.
        /// </summary>
        public void RenameNode(int internalID, string newName)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            SetAttribute(node, "Name", newName);
            SetAttribute(node, "ConfigFile", newName + Path.GetExtension(node.GetAttribute("ConfigFile")));
        }

        public void ChangeNodeNumber(int internalID, int number)
        {
            XmlElement node = GetNode(internalID);
            if (node != null)
                SetAttribute(node, "Number", number.ToString());
        }

        public void ChangeNodeDescription(int internalID, string description)
        {
            XmlElement node = GetNode(internalID);
            if (node != null)
                SetAttribute(node, "Description", description);
        }

        public void UpdateMasterAttribute(int internalID, bool isMaster)
        {
            XmlElement node = GetNode(internalID);
            if (node != null)
                SetAttribute(node, "Master", isMaster.ToString());
        }

        /// <summary>
        /// The node number (bus address) of a node, -1 for an unknown node.
        /// </summary>
        public int GetDeviceIDByInternalID(int internalID)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return -1;
            return ToInt(node.GetAttribute("Number"), -1);
        }

        /// <summary>
        /// The internal index of the node with this node number, -1 when there is none.
        /// </summary>
        public int GetInternalIDByDeviceID(int deviceID)
        {
            foreach (XmlElement node in GetNodes())
            {
                if (ToInt(node.GetAttribute("Number"), -1) == deviceID)
                    return ToInt(node.GetAttribute("Index"), -1);
            }
            return -1;
        }

        #endregion

        #region COB-IDs

        /// <summary>
        /// Each entry holds the COB-ID, the object key ("1800sub1") and the parameter name.
        /// </summary>
        public ArrayList GetCOBIds(int internalID)
        {
            ArrayList cobIds = new ArrayList();
            XmlElement node = GetNode(internalID);
            if (node != null)
            {
                foreach (XmlElement cob in SelectElements(node, "COBId"))
                    cobIds.Add(new string[] { cob.GetAttribute("CobID"), cob.GetAttribute("Index"), cob.GetAttribute("ParameterName") });
            }
            return cobIds;
        }

        /// <summary>
        /// Sets the COB-ID of one object key of a node, adding the entry when it is new.
        /// </summary>
        public void SetCOBIds(int internalID, string cobId, string index, string parameterName)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            XmlElement cob = GetOrAddChild(node, "COBId", "Index", index);
            SetAttribute(cob, "CobID", cobId);
            SetAttribute(cob, "ParameterName", parameterName);
        }

        /// <summary>
        /// Counts the TxPDOs (communication index 18xx or 19xx) in the network that send with
        /// this COB-ID.
        /// </summary>
        public int ExistTxPDOCOBIdInNetwork(string cobId)
        {
            return GetTxPDOCOBIdNodes(cobId).Count;
        }

        /// <summary>
        /// The internal index of the first node whose TxPDO sends with this COB-ID, -1 for none.
        /// </summary>
        public int GetInternalIdFromUniqueCOBId(string cobId)
        {
            ArrayList nodes = GetTxPDOCOBIdNodes(cobId);
            if (nodes.Count == 0)
                return -1;
            return ToInt(((XmlElement)nodes[0]).GetAttribute("Index"), -1);
        }

        #endregion

        #region Network variables and user defined objects

        public int GetNetworkVarCount(int internalID)
        {
            return GetNetworkVars(internalID).Count;
        }

        public string GetNodeNWName(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "Name");
        }

        public string GetNodeNWType(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "DataType");
        }

        public string GetNodeNWAdress(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "Address");
        }

        public string GetNodeNWID(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "ID");
        }

        public string GetNodeNWAccessType(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "AccessType");
        }

        public string GetNodeNWArrayStartIndex(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "ArrayStartIndex");
        }

        public bool IsNodeNWInput(int internalID, int count)
        {
            return GetNetworkVar(internalID, count, "IsInput") == bool.TrueString;
        }

        /// <summary>
        /// Values: address, name, internal ID, data type, input flag, access type, array start
        /// index. A variable with the same address is overwritten.
        /// </summary>
        public void SetNetworkVar(int internalID, string[] values)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            XmlElement nv = GetOrAddChild(node, "NetworkVar", "Address", values[0]);
            string[] names = { "Address", "Name", "ID", "DataType", "IsInput", "AccessType", "ArrayStartIndex" };
            for (int i = 1; i < names.Length && i < values.Length; i++)
                SetAttribute(nv, names[i], values[i]);
        }

        public void RemoveAllNetworkVariables(int internalID)
        {
            RemoveChildren(internalID, "NetworkVar");
        }

        public int GetUserDefIndexCount(int internalID)
        {
            return SelectElements(GetNode(internalID), "UserDefIndex").Count;
        }

        public string GetUserDefIndex(int count, int internalID)
        {
            return ((XmlElement)SelectElements(GetNode(internalID), "UserDefIndex")[count]).GetAttribute("Index");
        }

        /// <summary>
        /// Replaces the user defined object indices of a node.
        /// </summary>
        public void UpdateObjectIndizes(int internalID, ArrayList indices)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            ArrayList old = new ArrayList();
            foreach (XmlElement idx in SelectElements(node, "UserDefIndex"))
                old.Add(idx.GetAttribute("Index"));
            if (old.Count == indices.Count)
            {
                bool same = true;
                for (int i = 0; i < old.Count; i++)
                    same &= old[i].Equals(indices[i]);
                if (same)
                    return;
            }
            RemoveChildren(internalID, "UserDefIndex");
            foreach (string index in indices)
                ((XmlElement)node.AppendChild(networkXmlDoc.CreateElement("UserDefIndex"))).SetAttribute("Index", index);
            isModified = true;
        }

        #endregion

        #region PDO mapping and communication

        /// <summary>
        /// The mapping indices (1Axx for TxPDOs, 16xx for RxPDOs) of a node, each once.
        /// </summary>
        public ArrayList GetPDOMapMainIndices(int internalID, bool rPDO)
        {
            ArrayList indices = new ArrayList();
            foreach (XmlElement map in GetPDOMaps(internalID, rPDO))
            {
                if (!indices.Contains(map.GetAttribute("Index")))
                    indices.Add(map.GetAttribute("Index"));
            }
            return indices;
        }

        /// <summary>
        /// The mapping entries ("1A00sub1", ...) of one mapping index.
        /// </summary>
        public ArrayList GetPDOMapSubIndices(int internalID, string mapIndex, bool rPDO)
        {
            ArrayList subIndices = new ArrayList();
            foreach (XmlElement map in GetPDOMaps(internalID, rPDO))
            {
                if (map.GetAttribute("Index") == mapIndex)
                    subIndices.Add(map.GetAttribute("SubIndex"));
            }
            return subIndices;
        }

        /// <summary>
        /// An attribute (IO_odIndex, IO_Name, IO_Access, IO_DataType) of one mapping entry; ""
        /// when there is no such entry.
        /// </summary>
        public string GetPDOMapParameter(int internalID, string mapSubIndex, string attribute)
        {
            XmlElement map = GetPDOMap(internalID, mapSubIndex);
            return map == null ? "" : map.GetAttribute(attribute);
        }

        /// <summary>
        /// Sets one mapping entry: values are the mapped object, its name, access type and data
        /// type.
        /// </summary>
        public void SetPDOMapObject(int internalID, string mapIndex, string mapSubIndex, string[] values, bool rPDO)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            XmlElement map = GetOrAddChild(node, "PDOMap", "SubIndex", mapSubIndex);
            SetAttribute(map, "Index", mapIndex);
            SetAttribute(map, "Rx", rPDO.ToString());
            string[] names = { "IO_odIndex", "IO_Name", "IO_Access", "IO_DataType" };
            for (int i = 0; i < names.Length && i < values.Length; i++)
                SetAttribute(map, names[i], values[i]);
        }

        /// <summary>
        /// A value of a communication entry, named by its subindex ("sub1" COB-ID, "sub2"
        /// transmission type, "sub3" inhibit time, "sub5" event timer); "" when there is none.
        /// </summary>
        public string GetPDOComParameter(int internalID, string comIndex, string name)
        {
            XmlElement com = GetChild(GetNode(internalID), "PDOCom", "Index", comIndex);
            return com == null ? "" : com.GetAttribute(name);
        }

        /// <summary>
        /// Sets the communication entry of a PDO from the values of subindices 1, 2, 3 and 5.
        /// </summary>
        public void SetPDOComParameter(int internalID, string comIndex, string[] values)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            XmlElement com = GetOrAddChild(node, "PDOCom", "Index", comIndex);
            for (int i = 0; i < comParameterNames.Length && i < values.Length; i++)
                SetAttribute(com, comParameterNames[i], values[i]);
        }

        public string[] GetTxPDOComParameterIndices(int internalID)
        {
            return GetComParameterIndices(internalID, false);
        }

        public string[] GetRxPDOComParameterIndices(int internalID)
        {
            return GetComParameterIndices(internalID, true);
        }

        /// <summary>
        /// Removes the TxPDO or RxPDO communication entry with that index.
        /// </summary>
        public void RemoveTxPDOComParameter(int internalID, string comIndex)
        {
            XmlElement com = GetChild(GetNode(internalID), "PDOCom", "Index", comIndex);
            if (com != null)
            {
                com.ParentNode.RemoveChild(com);
                isModified = true;
            }
        }

        /// <summary>
        /// Removes a whole PDO, given by its communication or mapping index: its mapping entries,
        /// communication entry, COB-ID and connections.
        /// </summary>
        public void RemoveTxPDO(int internalID, string pdoIndex, bool rPDO)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            string comIndex = pdoIndex;
            string mapIndex = pdoIndex;
            if (IsMappingIndex(pdoIndex))
                comIndex = Defines.CalculateCommIndexFromMappIndex(pdoIndex);
            else
                mapIndex = Defines.CalculateMappIndexFromCommIndex(pdoIndex);

            foreach (XmlElement map in GetPDOMaps(internalID, rPDO))
            {
                if (map.GetAttribute("Index").ToUpper() == mapIndex.ToUpper())
                    node.RemoveChild(map);
            }
            RemoveTxPDOComParameter(internalID, comIndex);
            XmlElement cob = GetChild(node, "COBId", "Index", comIndex + "sub1");
            if (cob != null)
                node.RemoveChild(cob);
            XmlElement con = GetConnection(internalID, comIndex, rPDO);
            if (con != null)
                RemoveConnection(internalID, comIndex, rPDO, ToInt(con.GetAttribute("Node"), -1), con.GetAttribute("MapIndex"));
            isModified = true;
        }

        /// <summary>
        /// Removes all mapping entries, Tx and Rx, of a node.
        /// </summary>
        public void RemoveMapping(int internalID)
        {
            RemoveChildren(internalID, "PDOMap");
        }

        /// <summary>
        /// Removes one mapping entry ("1A00sub1") from its PDO.
        /// </summary>
        public void RemoveMappingObjectFromPDO(int internalID, string mapSubIndex, bool rPDO)
        {
            XmlElement map = GetPDOMap(internalID, mapSubIndex);
            if (map != null)
            {
                map.ParentNode.RemoveChild(map);
                isModified = true;
            }
        }

        #endregion

        #region PDO connections

        /// <summary>
        /// True when the RxPDO (communication index) of the node receives from a TxPDO of another
        /// node.
        /// </summary>
        public bool ExistConTxPDOToRxPDO(int ownInternalID, string rPDOComIndex)
        {
            return GetConnection(ownInternalID, rPDOComIndex, true) != null;
        }

        /// <summary>
        /// True when the TxPDO (communication index) of the node sends to an RxPDO of another
        /// node.
        /// </summary>
        public bool ExistConRxPDOToTxPDO(int ownInternalID, string tPDOComIndex)
        {
            return GetConnection(ownInternalID, tPDOComIndex, false) != null;
        }

        /// <summary>
        /// The internal index of the node connected to a PDO of this node: with rxPDO_ref the PDO is
        /// a TxPDO and the receiving node is returned, otherwise the PDO is an RxPDO and the
        /// sending node is returned. -1 when the PDO is not connected.
        /// </summary>
        public int GetConInternalNodeIdByPDO(int ownInternalID, string comIndex, bool rxPDO_ref)
        {
            XmlElement con = GetConnection(ownInternalID, comIndex, !rxPDO_ref);
            return con == null ? -1 : ToInt(con.GetAttribute("Node"), -1);
        }

        /// <summary>
        /// The mapping index of the connected PDO of the other node (see GetConInternalNodeIdByPDO);
        /// "" when the PDO is not connected.
        /// </summary>
        public string GetConPDOMapIndexByPDO(int ownInternalID, string comIndex, bool rxPDO_ref)
        {
            XmlElement con = GetConnection(ownInternalID, comIndex, !rxPDO_ref);
            return con == null ? "" : con.GetAttribute("MapIndex");
        }

        /// <summary>
        /// Connects the RxPDO of this node to the TxPDO of another node; the TxPDO side records
        /// the connection as well.
        /// </summary>
        public void SetConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int foreignInternalID, string tPDOMapIndexOfForeignNode)
        {
            SetConnection(ownInternalID, rPDOComIndex, true, foreignInternalID, tPDOMapIndexOfForeignNode);
            SetConnection(foreignInternalID, Defines.CalculateCommIndexFromMappIndex(tPDOMapIndexOfForeignNode), false,
                          ownInternalID, Defines.CalculateMappIndexFromCommIndex(rPDOComIndex));
        }

        /// <summary>
        /// Connects the TxPDO of this node to the RxPDO of another node; the RxPDO side records
        /// the connection as well.
        /// </summary>
        public void SetConTxPDOToRxPDOMapIndex(int ownInternalID, string tPDOComIndex, int foreignInternalID, string rPDOMapIndexOfForeignNode)
        {
            SetConnection(ownInternalID, tPDOComIndex, false, foreignInternalID, rPDOMapIndexOfForeignNode);
            SetConnection(foreignInternalID, Defines.CalculateCommIndexFromMappIndex(rPDOMapIndexOfForeignNode), true,
                          ownInternalID, Defines.CalculateMappIndexFromCommIndex(tPDOComIndex));
        }

        /// <summary>
        /// Removes the connection of the RxPDO of this node to the TxPDO of another node, on both
        /// sides.
        /// </summary>
        public void DelConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int foreignInternalID, string tPDOMapIndexOfForeignNode)
        {
            RemoveConnection(ownInternalID, rPDOComIndex, true, foreignInternalID, tPDOMapIndexOfForeignNode);
        }

        /// <summary>
        /// Follows a mapped object of a node (given by its name, the IO_Name of a mapping entry)
        /// through the PDO connection to the entry at the same place in the connected PDO of the
        /// other node. Returns the name and the object index there (a network variable when the
        /// other node is the controller); an empty list when the PDO is not connected.
        /// </summary>
        public ArrayList GetMappedIOInformation(int ownInternalID, string referenceIOName)
        {
            ArrayList info = new ArrayList();
            foreach (bool rPDO in new bool[] { false, true })
            {
                foreach (XmlElement map in GetPDOMaps(ownInternalID, rPDO))
                {
                    if (map.GetAttribute("IO_Name") != referenceIOName)
                        continue;
                    string mapIndex = map.GetAttribute("Index");
                    XmlElement con = GetConnection(ownInternalID, Defines.CalculateCommIndexFromMappIndex(mapIndex), rPDO);
                    if (con == null)
                        continue;
                    int position = GetPDOMapSubIndices(ownInternalID, mapIndex, rPDO).IndexOf(map.GetAttribute("SubIndex"));
                    int foreignID = ToInt(con.GetAttribute("Node"), -1);
                    ArrayList foreignSubIndices = GetPDOMapSubIndices(foreignID, con.GetAttribute("MapIndex"), !rPDO);
                    if (position < 0 || position >= foreignSubIndices.Count)
                        continue;
                    XmlElement foreignMap = GetPDOMap(foreignID, (string)foreignSubIndices[position]);
                    string objIndex = foreignMap.GetAttribute("IO_odIndex");
                    string name = foreignMap.GetAttribute("IO_Name");
                    XmlElement nv = GetChild(GetNode(foreignID), "NetworkVar", "Address", objIndex);
                    if (nv != null)
                        name = nv.GetAttribute("Name");
                    info.Add(name);
                    info.Add(objIndex);
                    return info;
                }
            }
            return info;
        }

        #endregion

        #region Private methods

        private bool IsEtherCAT()
        {
            return networkXmlDoc != null && networkXmlDoc.DocumentElement.Name == TXT_ETHERCAT_ROOT;
        }

        private string GetRootAttribute(string name, string defaultValue)
        {
            if (networkXmlDoc == null || !networkXmlDoc.DocumentElement.HasAttribute(name))
                return defaultValue;
            return networkXmlDoc.DocumentElement.GetAttribute(name);
        }

        private void SetRootAttribute(string name, string value)
        {
            if (networkXmlDoc != null)
                SetAttribute(networkXmlDoc.DocumentElement, name, value);
        }

        /// <summary>
        /// Sets an attribute and marks the network modified when the value changes; null is
        /// stored as "".
        /// </summary>
        private void SetAttribute(XmlElement elem, string name, string value)
        {
            if (value == null)
                value = "";
            if (elem.HasAttribute(name) && elem.GetAttribute(name) == value)
                return;
            elem.SetAttribute(name, value);
            isModified = true;
        }

        private XmlElement GetRootChild(string name)
        {
            if (networkXmlDoc == null)
                return null;
            return networkXmlDoc.DocumentElement[name];
        }

        /// <summary>
        /// The elements the XPath selects below parent, as a list that stays valid while they are
        /// removed.
        /// </summary>
        private ArrayList SelectElements(XmlElement parent, string xpath)
        {
            ArrayList list = new ArrayList();
            if (parent != null)
            {
                foreach (XmlNode node in parent.SelectNodes(xpath))
                    list.Add(node);
            }
            return list;
        }

        private ArrayList GetNodes()
        {
            if (networkXmlDoc == null)
                return new ArrayList();
            return SelectElements(networkXmlDoc.DocumentElement, TXT_NODE);
        }

        private XmlElement GetNodeByCount(int count)
        {
            return (XmlElement)GetNodes()[count];
        }

        private XmlElement GetNode(int internalID)
        {
            foreach (XmlElement node in GetNodes())
            {
                if (ToInt(node.GetAttribute("Index"), -1) == internalID)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// The child of that name whose key attribute equals the value, compared without case.
        /// </summary>
        private XmlElement GetChild(XmlElement parent, string name, string keyAttribute, string keyValue)
        {
            foreach (XmlElement child in SelectElements(parent, name))
            {
                if (string.Compare(child.GetAttribute(keyAttribute), keyValue, true) == 0)
                    return child;
            }
            return null;
        }

        private XmlElement GetOrAddChild(XmlElement parent, string name, string keyAttribute, string keyValue)
        {
            XmlElement child = GetChild(parent, name, keyAttribute, keyValue);
            if (child == null)
            {
                child = networkXmlDoc.CreateElement(name);
                child.SetAttribute(keyAttribute, keyValue);
                parent.AppendChild(child);
                isModified = true;
            }
            return child;
        }

        private void RemoveChildren(int internalID, string name)
        {
            XmlElement node = GetNode(internalID);
            foreach (XmlElement child in SelectElements(node, name))
            {
                node.RemoveChild(child);
                isModified = true;
            }
        }

        private string GetNetworkVar(int internalID, int count, string attribute)
        {
            return ((XmlElement)GetNetworkVars(internalID)[count]).GetAttribute(attribute);
        }

        private ArrayList GetNetworkVars(int internalID)
        {
            return SelectElements(GetNode(internalID), "NetworkVar");
        }

        private ArrayList GetPDOMaps(int internalID, bool rPDO)
        {
            ArrayList maps = new ArrayList();
            foreach (XmlElement map in SelectElements(GetNode(internalID), "PDOMap"))
            {
                if (map.GetAttribute("Rx") == rPDO.ToString())
                    maps.Add(map);
            }
            return maps;
        }

        private XmlElement GetPDOMap(int internalID, string mapSubIndex)
        {
            return GetChild(GetNode(internalID), "PDOMap", "SubIndex", mapSubIndex);
        }

        /// <summary>
        /// Communication indices 14xx to 17xx count as RxPDOs, all others (18xx and 19xx) as
        /// TxPDOs.
        /// </summary>
        private string[] GetComParameterIndices(int internalID, bool rPDO)
        {
            ArrayList indices = new ArrayList();
            foreach (XmlElement com in SelectElements(GetNode(internalID), "PDOCom"))
            {
                string index = com.GetAttribute("Index");
                if (IsRxIndex(index) == rPDO)
                    indices.Add(index);
            }
            return (string[])indices.ToArray(typeof(string));
        }

        private static bool IsRxIndex(string index)
        {
            string prefix = index.Length < 2 ? "" : index.Substring(0, 2).ToUpper();
            return prefix == "14" || prefix == "15" || prefix == "16" || prefix == "17";
        }

        private static bool IsMappingIndex(string index)
        {
            string prefix = index.Length < 2 ? "" : index.Substring(0, 2).ToUpper();
            return prefix == "16" || prefix == "17" || prefix == "1A" || prefix == "1B";
        }

        /// <summary>
        /// The nodes that hold a TxPDO (18xx, 19xx) COB-ID equal to the given one; numbers are compared by
        /// value, so "0x185" equals "389".
        /// </summary>
        private ArrayList GetTxPDOCOBIdNodes(string cobId)
        {
            ArrayList nodes = new ArrayList();
            long failure = (long)Math.Pow(2, 32);
            long value = Defines.ConvertToDecimal(cobId);
            foreach (XmlElement node in GetNodes())
            {
                foreach (XmlElement cob in SelectElements(node, "COBId"))
                {
                    string index = cob.GetAttribute("Index").ToUpper();
                    if (!index.StartsWith("18") && !index.StartsWith("19"))
                        continue;
                    string other = cob.GetAttribute("CobID");
                    long otherValue = Defines.ConvertToDecimal(other);
                    if (value == failure || otherValue == failure ? other == cobId : otherValue == value)
                        nodes.Add(node);
                }
            }
            return nodes;
        }

        private XmlElement GetConnection(int internalID, string comIndex, bool rPDO)
        {
            foreach (XmlElement con in SelectElements(GetNode(internalID), "Connection"))
            {
                if (string.Compare(con.GetAttribute("PDO"), comIndex, true) == 0 && con.GetAttribute("Rx") == rPDO.ToString())
                    return con;
            }
            return null;
        }

        private void SetConnection(int internalID, string comIndex, bool rPDO, int foreignInternalID, string foreignMapIndex)
        {
            XmlElement node = GetNode(internalID);
            if (node == null)
                return;
            XmlElement con = GetConnection(internalID, comIndex, rPDO);
            if (con == null)
            {
                con = networkXmlDoc.CreateElement("Connection");
                con.SetAttribute("PDO", comIndex);
                con.SetAttribute("Rx", rPDO.ToString());
                node.AppendChild(con);
                isModified = true;
            }
            SetAttribute(con, "Node", foreignInternalID.ToString());
            SetAttribute(con, "MapIndex", foreignMapIndex);
        }

        /// <summary>
        /// Removes the connection of a PDO and its record on the other node.
        /// </summary>
        private void RemoveConnection(int internalID, string comIndex, bool rPDO, int foreignInternalID, string foreignMapIndex)
        {
            XmlElement con = GetConnection(internalID, comIndex, rPDO);
            if (con != null)
            {
                con.ParentNode.RemoveChild(con);
                isModified = true;
            }
            if (foreignMapIndex == null || foreignMapIndex == "")
                return;
            XmlElement foreignCon = GetConnection(foreignInternalID, Defines.CalculateCommIndexFromMappIndex(foreignMapIndex), !rPDO);
            if (foreignCon != null && ToInt(foreignCon.GetAttribute("Node"), -1) == internalID)
            {
                foreignCon.ParentNode.RemoveChild(foreignCon);
                isModified = true;
            }
        }

        private static int ToInt(string value, int defaultValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        #endregion
    }
}
