/*
 * Keeps one fieldbus network in two parallel forms: a NetworkData object that reads and writes the
 * network file, and an ArrayList of DataInfoElement nodes built from it for display and editing.
 * LoadNetwork or LoadNetworkEtherCAT fills both from a file. AddNode, DeleteNode, renaming and
 * master changes then update both sides, and SaveNetwork or SetNodeInformation push element state
 * back into the network data and save it. For CANopen nodes, UpdateCANopenConfigFile turns a
 * device configuration into network variables, PDO mappings, PDO communication parameters and
 * COB-IDs in the network data; EPL nodes go through EplFieldBus instead. Element events are
 * rewired into this class, which forwards display updates, together with the network ID, to its
 * own subscribers.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;

using Jalvolio.PowerMap.PMCData;
using Jalvolio.PowerMap.FieldBusProcessor.CANopen;
using Jalvolio.PowerMap.FieldBusProcessor.EPL;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    public class FieldBusNetwork : IFieldBus
    {
        /// <summary>
        /// Only two protocol kinds are told apart; CANopen is the first member, so a busProtocol
        /// field that was never assigned reads as CANopen.
        /// </summary>
        enum eProtocolType {CANopen, EPL};

        /// <summary>
        /// DeleteNetwork sets this to null and a whole-network ReloadConfiguration replaces it, so
        /// an object obtained earlier through PMCDatabase may no longer be the one in use.
        /// </summary>
        private NetworkData           pmcData;
        /// <summary>
        /// Holds one DataInfoElement per node, in load or add order. SaveNetwork's AddNode case and
        /// AnalyseCANopenConfigFile treat the last entry as the newest node, and the SaveAll case
        /// pairs entry i with node i of pmcData.
        /// </summary>
        ArrayList networkElements;

        string iecConfigFile = "";
        string sFileName = "";
        /// <summary>
        /// Stays -1 until a successful load or a SetNetworkID call; it is sent with every visible
        /// data update event.
        /// </summary>
        int networkID = -1;
        string workingPath = "";
        /// <summary>
        /// Starts at the CANopen limit and is switched to the EPL limit only by LoadNetwork;
        /// AddNode's node-number search stays below this value.
        /// </summary>
        int maxDevicesNumber = Defines.MAX_CANOPEN_DEVICES;

        /// <summary>
        /// Changed only when ChangeMaster is called with bMaster true, so it stays -1 until then.
        /// </summary>
        int masterNodeID = -1;

        ErrorMessageList errorMessages = null;
        bool isLinkedToActiveResource = false;

        string canOpenBaudrate = "500";
        string canOpenNetworkDescription = null;
        /// <summary>
        /// Null until LoadNetwork, a CANopen whole-network ReloadConfiguration or
        /// SetSynchronization assigns it. SaveNetwork's AddNode and SaveAll cases read entries 0 to
        /// 2, so by then it must hold at least three entries.
        /// </summary>
        string[] canOpenSynchronization = null;

        /// <summary>
        /// Set to EPL only in LoadNetwork; every other path, including AddNode on a network made
        /// with NewNetwork, works with the default CANopen value.
        /// </summary>
        eProtocolType busProtocol;
        /// <summary>
        /// Created only when LoadNetwork finds an EPL network. SetNodeInformation and
        /// ReloadConfiguration use this instance, while AddNode creates its own.
        /// </summary>
        EplFieldBus eplFieldBus;
       
        public FieldBusNetwork()
        {
            Initialize();
        }

        /// <summary>
        /// Replaces the network data and the element list with empty ones. The constructor calls
        /// it, and it is the way back to a usable object after DeleteNetwork has left pmcData null.
        /// </summary>
        public void Initialize()
        {
            pmcData = new NetworkData();
            networkElements = new ArrayList();
        }

        public string WorkingPath
        {
            get { return workingPath; }
            set { workingPath = value; }
        }

        public int MaxDevicesNumber
        {
            get { return maxDevicesNumber; }
        }

        public bool IsLinkedToActiveResource
        {
            get { return isLinkedToActiveResource; }
            set { isLinkedToActiveResource = value; }
        }

        #region Events
        public event updateVisibleData_delegate UpdateVisibleData_event;
        public event checkNetworkID_delegate IsNetworkIDAlreadyExist_event;
        public event emptyParameter_delegate NetworkIdHasChange_event;
        public event linkToActiveResource_delegate LinkToActiveResource_event;
        #endregion

        public ArrayList DataInfoElementList
        {
            get { return networkElements; }
        }
        public NetworkData PMCDatabase
        {
            get { return pmcData; }
        }

        /// <summary>
        /// Builds a single element named ProcessImage from an EtherCAT network file instead of one
        /// element per node, with internal index 0, level 1 and node ID 0. When the load returns
        /// error text, nothing is built and that text is returned unchanged; "" means success.
        /// Unlike LoadNetwork, no element events are wired and busProtocol stays as it was.
        /// </summary>
        public string LoadNetworkEtherCAT(string strFName)
        {
            sFileName = strFName;
            string ret = pmcData.LoadNetwork(sFileName);
            if (ret == "")
            {
                // Loading Process Image
                iecConfigFile = pmcData.GetPIVFile();
                networkID = pmcData.GetNetworkID();
                DataInfoElement deviceElem = new DataInfoElement(pmcData.GetNetworkType());           
                deviceElem.SetInternalIndex(0);
                deviceElem.SetLevel(1);
                deviceElem.SetConfigurationName("ProcessImage");              
                deviceElem.SetDeviceNodeID(0, false);                              
                // Data points get the internal IDs "0", "1", "2" and so on, in document order,
                // because the post-increment passes the current value and then counts up.
                int dpId = 0;
                foreach (XmlNode node in pmcData.GetNetworkEtherCATVariables())
                {
                    DataPointElement newDP = new DataPointElement();
                    newDP.SetAdress(node.SelectSingleNode("Name").InnerText);                                      
                    newDP.SetDatatype(node.SelectSingleNode("DataType").InnerText);
                    newDP.SetInternalID(dpId++.ToString());
                    // A variable counts as an input when its XML parent element is named Inputs;
                    // any other parent makes it an output.
                    newDP.IsInput = (node.ParentNode.Name == "Inputs" ? true : false);             
                    deviceElem.RegisterDataPoint(newDP, true);
                }                                        
                RegisterElement(deviceElem);
            }
            return ret;
        }

        // load field bus network file section
        public string LoadNetwork(string strFName)
        {             
            // Rebuilds the element list from a network file. Each node in the network data becomes
            // a DataInfoElement with its settings, COB-IDs, network variables and user-defined
            // object indices, and the element's events are routed into this class. The CANopen
            // preferences are read even when the load reports an error, so after a failed load
            // they hold whatever the network data returns then.
            sFileName = strFName;
            string ret = pmcData.LoadNetwork(sFileName);
            
            // can open preferences
            canOpenBaudrate = pmcData.GetBaudrate();
            canOpenNetworkDescription = pmcData.GetNetworkDescription();
            canOpenSynchronization = pmcData.GetSynchronization();

            if (ret == "") // return "" is the successful case, otherwise error
            {
                iecConfigFile = pmcData.GetPIVFile();
                networkID = pmcData.GetNetworkID();

                // Only the exact type name "EPL" switches the device limit, the protocol and the
                // helper; any other type keeps the CANopen path.
                if (GetBusProtocolName().Equals("EPL"))
                {
                    maxDevicesNumber = Defines.MAX_EPL_DEVICES;
                    busProtocol = eProtocolType.EPL;
                    eplFieldBus = new EplFieldBus(this);
                }

                int i;
                for (i = 0; i < pmcData.GetNodeCount(); i++)
                {
                    DataInfoElement dataInfo = new DataInfoElement(pmcData.GetNetworkType()); 
                    // These three handlers pass element events on, either to this class's
                    // subscribers or to the network data, so PDO removals and display refreshes
                    // made in a node reach the network data.
                    dataInfo.UpdateVisibleData_event += new dataPointElement_delegate(datainfo_onUpdateVisibleData_event);
                    dataInfo.RemovePDOObject_event += new tPDOObjectByID_delegate(datainfo_removePDOObject_event);
                    dataInfo.RemoveMappedObjectFromPDO_event += new tPDOObjectByID_delegate(datainfo_removeMappedObjectFromPDO_event);

                    // Each node's files live in a subfolder named "$<network name>$" below the
                    // working path; a rename must update this, see eSaveReason.RenameNode.
                    dataInfo.WorkingPath = WorkingPath + "$" + GetNetworkName() + "$\\";
                    // Elements are keyed by the internal index stored in the network data, not by
                    // loop position, and every later lookup in this loop goes through that index.
                    dataInfo.SetInternalIndex(pmcData.GetNodeIndex(i));
                    dataInfo.SetLevel(pmcData.GetNodeLevel(i));                    
                    dataInfo.SetConfigurationFile(pmcData.GetNodeConfigFile(i));
                    dataInfo.SetConfigurationName(pmcData.GetNodeNameByCount(i));                  
                    dataInfo.setMaster(pmcData.IsMaster(i));                    
                    dataInfo.SetDeviceNodeID(pmcData.GetNodeNumber(i), false);
                    dataInfo.SetDeviceDescription(pmcData.GetNodeDescription(i));
                    
                    // Each COB-ID entry is read as three strings: value, index and parameter name.
                    // They are passed on in that order, the same order UpdateCANopenConfigFile
                    // uses when it records COB-IDs.
                    foreach (string[] cobId in pmcData.GetCOBIds(dataInfo.GetInternalIndex()))
                        dataInfo.ChangePDOcobID(cobId[0], cobId[1], cobId[2]);

                    for (int j = 0; j < pmcData.GetNetworkVarCount(dataInfo.GetInternalIndex()); j++)
                    {
                        DataPointElement newDP = new DataPointElement();
                        newDP.SetName(pmcData.GetNodeNWName(dataInfo.GetInternalIndex(), j));
                        newDP.SetDatatype(pmcData.GetNodeNWType(dataInfo.GetInternalIndex(), j));
                        newDP.SetAdress(pmcData.GetNodeNWAdress(dataInfo.GetInternalIndex(), j));
                        newDP.SetInternalID(pmcData.GetNodeNWID(dataInfo.GetInternalIndex(), j));
                        newDP.SetAccessType(pmcData.GetNodeNWAccessType(dataInfo.GetInternalIndex(), j));
                        newDP.SetNWArrayStartIndex(pmcData.GetNodeNWArrayStartIndex(dataInfo.GetInternalIndex(), j));
                        newDP.IsInput = pmcData.IsNodeNWInput(dataInfo.GetInternalIndex(), j);
                        // Loaded data points are registered with true here; ReloadConfiguration
                        // and SetNodeInformation regenerate data points with false, and AddNode
                        // passes true.
                        dataInfo.RegisterDataPoint(newDP, true);
                    }
                    
                    // User-defined indices are fetched by position j within this node's list. The
                    // position comes first in the argument list and the node's internal index
                    // second.
                    for (int j = 0; j < pmcData.GetUserDefIndexCount(dataInfo.GetInternalIndex()); j++)
                        dataInfo.InsertUserDefObjects(pmcData.GetUserDefIndex(j, dataInfo.GetInternalIndex()));

                    RegisterElement(dataInfo);              
                }
            }
            return ret;
        }

        // Save Network and Node

        public bool SaveNetwork(Defines.eSaveReason reason)
        {
            // Applies the work the reason calls for, then always ends with one save of the network
            // data, whose result is returned. AddNode updates only the newest element. SaveAll
            // refreshes every element through SetNodeInformation and copies the CANopen
            // preferences into the network data. RenameNode recomputes the working path of every
            // element.
            switch (reason)
            {
                case Defines.eSaveReason.AddNode:
                    Trace.WriteLine("FieldbusProcessor:SaveNetwork (AddNode)");                    
                    // The node just added must be the last entry; on an empty list this index is
                    // -1 and ArrayList throws ArgumentOutOfRangeException.
                    DataInfoElement lastElem = (DataInfoElement)networkElements[networkElements.Count - 1];
                    if (lastElem != null)
                    {
                        // A non-empty first entry turns synchronisation on for the element, using
                        // all three entries; a null or empty first entry removes it.
                        if (canOpenSynchronization[0] != null && canOpenSynchronization[0].Length > 0)
                            lastElem.SetSynchronistion(canOpenSynchronization[0], canOpenSynchronization[1], canOpenSynchronization[2]); 
                        else
                            lastElem.RemoveSynchronistion();

                        // Hier: WriteConfiguratonFile EDS
                        if (lastElem.IsConfigurationModified())
                            lastElem.SaveConfiguration();
                    }
                    break;
                case Defines.eSaveReason.OnlyNetwork:
                    pmcData.SaveNetwork();
                    break;
                case Defines.eSaveReason.SaveAll:
                    Trace.WriteLine("FieldbusProcessor:SaveNetwork (SaveAll)");
                    for (int i = 0; i < networkElements.Count; i++)
                    {
                        DataInfoElement elem = (DataInfoElement)networkElements[i];
                        // Position i in the element list is matched to node i in the network data,
                        // so both must list the nodes in the same order.
                        elem.SetConfigurationFile(pmcData.GetNodeConfigFile(i));
                        // SetNodeInformation finds the element again by device node ID and may
                        // itself save the network data when it was modified, so SaveAll can write
                        // the network file once per node before the final save.
                        SetNodeInformation(elem.GetDeviceNodeID());

                        if (canOpenSynchronization[0] != null && canOpenSynchronization[0].Length > 0)
                            elem.SetSynchronistion(canOpenSynchronization[0], canOpenSynchronization[1], canOpenSynchronization[2]);
                        else
                            elem.RemoveSynchronistion();                       
                    }
                    // Copies the CANopen preferences held in this object into the network data so
                    // that the final save below includes them.
                    pmcData.SetBaudrate(canOpenBaudrate);
                    pmcData.SetDescription(canOpenNetworkDescription);
                    pmcData.SetSynchronization(canOpenSynchronization);
                    break;
                case Defines.eSaveReason.RenameNode:
                    // The folder is built from the current network name, so the name must already
                    // be changed when this case runs for the paths to follow it.
                    for (int i = 0; i < networkElements.Count; i++)
                    {
                        ((DataInfoElement)networkElements[i]).WorkingPath = workingPath + "$" + GetNetworkName() + "$\\";
                    }
                    break;
                
                default:
                    break;
            }

            // The network file is written on every call, including the OnlyNetwork case,
            // which therefore saves twice.
            return pmcData.SaveNetwork();
        }

        /// <summary>
        /// Pushes one node's element state into the network data and its configuration file. The
        /// node is found by device node ID rather than by internal index. Always returns true.
        /// </summary>
        public bool SetNodeInformation(int deviceNodeID)
        {
            Trace.WriteLine("FieldbusProcessor:SetNodeInformation (deviceNodeID: " + deviceNodeID + ")");

            DataInfoElement newElem = null;
            // The loop stops at the first element whose device node ID matches.
            for (int i = 0; i < networkElements.Count; i++)
            {
                newElem = (DataInfoElement)networkElements[i];
                if (newElem.GetDeviceNodeID() == deviceNodeID)
                    break;
            }

            // Visible data updates are switched off while the node is rebuilt and switched back on
            // at the end, so element handlers do not fire for every intermediate step.
            newElem.EnableUpdateVisibleData = false;

            // add user defined object dictionary
            newElem.AddAllDataPointToObjectDictionary();

            // update user defined object indices 
            ArrayList uIdx;
            uIdx = newElem.GetUserDefObjects();
            // User-defined object indices are written to the network data before the protocol step
            // regenerates network variables and PDOs.
            pmcData.UpdateObjectIndizes(newElem.GetInternalIndex(), uIdx);

            switch (busProtocol)
            {
                case eProtocolType.CANopen:
                    // initCall false means this update never makes the node master.
                    UpdateCANopenConfigFile(newElem, false);
                    
                    // Hier: WriteConfiguratonFile EDS
                    if (newElem.IsConfigurationModified())
                        newElem.SaveConfiguration();
                                       
                    // The syntax check runs last, after this node's network content has been
                    // regenerated and its configuration saved when modified.
                    CANopenSyntaxcheck checker = new CANopenSyntaxcheck(this, newElem.GetInternalIndex());
                    checker.CheckSyntax();
                    break;

                case eProtocolType.EPL:
                    eplFieldBus.UpdateEplConfigFile(newElem, false);
                   
                    // Hier: WriteConfiguratonFile EDS
                    if (newElem.IsConfigurationModified())
                        newElem.SaveConfiguration();
                    break;
            }
                        
            // The network file is written only when something marked the network data as modified,
            // so an unchanged node causes no write.
            if (pmcData.IsNetworkModified()) // save changes, which were triggered by node changes
                pmcData.SaveNetwork();

            newElem.EnableUpdateVisibleData = true;
            return true;
        }

        public string NewNetwork(string strFName, string strTyp)
        {
            return pmcData.NewNetwork(strFName, strTyp);
        }

        /// <summary>
        /// An internalNodeId of -1 reloads the whole network data from file. Any other value
        /// reloads only that node's configuration, regenerates its network content, notifies
        /// subscribers and saves the network data.
        /// </summary>
        public void ReloadConfiguration(int internalNodeId)
        {
            if (internalNodeId != -1)
            {
                DataInfoElement dataInfo = (DataInfoElement)GetFieldBusDataInfoAt(internalNodeId);
                dataInfo.ReloadConfiguration();
                // Network variables are cleared before the protocol update below rebuilds them
                // from the reloaded configuration; initCall false leaves the master flags
                // untouched.
                dataInfo.ClearAllNWVars(false);

                switch (busProtocol)
                {
                    case eProtocolType.CANopen:
                        UpdateCANopenConfigFile(dataInfo, false);
                        break;

                    case eProtocolType.EPL:
                        eplFieldBus.UpdateEplConfigFile(dataInfo, false);
                        break;
                }

                // Subscribers receive the network ID together with the reloaded node's internal
                // index.
                if (UpdateVisibleData_event != null)
                    this.UpdateVisibleData_event(networkID, internalNodeId); // update PowerMap data - no writing process
               
                pmcData.SaveNetwork();
            }
            else // whole network
            {
                // Only the network data object is replaced and reloaded from the last loaded or
                // renamed file; the element list is not rebuilt, and the load result is ignored.
                pmcData = null;                
                pmcData = new NetworkData();
                pmcData.LoadNetwork(sFileName);

                // Only a CANopen network re-reads its preferences; for EPL the earlier values
                // stay.
                switch (busProtocol)
                {
                    case eProtocolType.CANopen:
                        // can open preferences
                        canOpenBaudrate = pmcData.GetBaudrate();
                        canOpenNetworkDescription = pmcData.GetNetworkDescription();
                        canOpenSynchronization = pmcData.GetSynchronization();
                        break;
                }                                
            }
        }

        public string GetNetworkName()
        {
            return pmcData.GetNetworkName();
        }

        public void SetNetworkName(string name, bool isOpenPCS)
        { 
            // The network data returns the new file name, which becomes the file read by later
            // whole-network reloads and returned by GetNetworkFile.
            sFileName = pmcData.SetNetworkName(name, isOpenPCS);
        }

        public int GetNetworkID() { return networkID; }

        public void SetNetworkID(int networkID)
        {
            // The ID is stored here and in the network data before subscribers are told, so a
            // handler that calls GetNetworkID already sees the new value.
            this.networkID = networkID;
            pmcData.SetNetworkID(this.networkID);
            if (this.NetworkIdHasChange_event != null)
                this.NetworkIdHasChange_event();
        }

        public string GetBusProtocolName()
        {
            return pmcData.GetNetworkType();
        }

        public int GetDataInfoCount() { return networkElements.Count; }
       
        public bool IsNetworkModified() { return pmcData.IsNetworkModified(); }
       
        // get data info element by internal node index
        public IFieldBusDataInfo GetFieldBusDataInfoAt(int internIdx)
        {
            // Linear search on internal index: the first match wins, and null means no element has
            // that index.
            for (int i = 0; i < networkElements.Count; i++)
            {
                if (((IFieldBusDataInfo)networkElements[i]).GetInternalIndex() == internIdx)
                    return (IFieldBusDataInfo)(networkElements[i]);
            }
            return null;
        }

        // get data info element by array index 
        public IFieldBusDataInfo GetDataInfoAtByCountIdx(int countIndex)
        {
            // Positional access; an index outside 0 to Count - 1 makes ArrayList throw
            // ArgumentOutOfRangeException.
            return (IFieldBusDataInfo)networkElements[countIndex]; 
        }

        public string GetIECConfigurationFile()
        {
            return iecConfigFile;
        }

        public string GetNetworkFile()
        {
            return sFileName;
        }

        public object GetConfiguration(string confpath)
        {
            // Configuration file names are compared with exact, case-sensitive string equality.
            // The first matching element's configuration is loaded and returned, or null when no
            // element matches.
            for (int i = 0; i < networkElements.Count; i++)
            {
                if ((((networkElements[i] as IFieldBusDataInfo).GetConfigurationFile() == confpath)))
                    return (networkElements[i] as IFieldBusDataInfo).LoadConfiguration();
            }
            return null;
        }

        /// <summary>
        /// These setters only change this object's fields; the network data takes the values over
        /// in SaveNetwork's SaveAll case.
        /// </summary>
        public void SetSynchronization(string[] sync) { canOpenSynchronization = sync; }
        public void SetBaudrate(string rate) { canOpenBaudrate = rate; }
        public void SetDescription(string description) { canOpenNetworkDescription = description; }

        public void InsertUserDefiniedIndex(string index, int intIndex)
        {
            // Every exception is discarded, including the null reference raised when no element
            // has intIndex, so an unknown index is silently ignored.
            try { (GetFieldBusDataInfoAt(intIndex) as DataInfoElement).InsertUserDefObjects(index); }
            catch { }
        }

        public ArrayList GetUserDefiniedIndizes(int intIndex)
        {
            // Unlike InsertUserDefiniedIndex, an unknown index here lets the exception through.
            return (GetFieldBusDataInfoAt(intIndex) as DataInfoElement).GetUserDefObjects();
        }

        public void RemoveUserDefIndex(string userIndex, int elemID) 
        { 
            (GetFieldBusDataInfoAt(elemID) as DataInfoElement).RemoveUserDefObject(userIndex); 
        }

        public int GetIntIndexByPath(string confpath)
        {
            // Same lookup as GetConfiguration, but returns the internal index, or -1 when no
            // element uses confpath.
            for (int i = 0; i < networkElements.Count; i++)
            {
                if ((((networkElements[i] as IFieldBusDataInfo).GetConfigurationFile() == confpath)))
                    return (networkElements[i] as IFieldBusDataInfo).GetInternalIndex();
            }
            return -1;
        }

        public void ChangeMaster(int newMasterId, int oldMasterId, bool bMaster)
        {            
            // One pass clears the old master, unless oldMasterId is -1, and sets the new node to
            // bMaster, in both the element and the network data. ChangeMaster(4, 2, true) makes
            // node 4 master and sets masterNodeID to 4; ChangeMaster(4, -1, false) clears node 4
            // but leaves masterNodeID at 4.
            for (int i = 0; i < networkElements.Count; i++)
            {
                if (oldMasterId != -1)
                {
                    if ((networkElements[i] as IFieldBusDataInfo).GetInternalIndex() == oldMasterId)
                    {
                        (networkElements[i] as DataInfoElement).setMaster(false);
                        pmcData.UpdateMasterAttribute(oldMasterId, false);
                    }
                }
                if ((networkElements[i] as IFieldBusDataInfo).GetInternalIndex() == newMasterId)
                {
                    (networkElements[i] as DataInfoElement).setMaster(bMaster);
                    pmcData.UpdateMasterAttribute(newMasterId, bMaster);
                }
            }

            if (bMaster) masterNodeID = newMasterId; 
        }

        public int GetMasterNodeID() { return masterNodeID; }

        // Add a new node
        public int AddNode(string fileName, bool bSave)
        {
            // Creates an element for a device file, gives it the smallest free internal index and,
            // for .dcf and .eds files, a name and a node number. The element is then registered
            // and analysed for the protocol. Returns the internal index on success, or -1 when the
            // analysis fails.
            FileInfo file = new FileInfo(fileName);

            // next free node index in PowerMap
            int nIndex = GetNextFreeID(); 
            // The internal index is chosen before the element is registered, so the new element
            // does not count as taken.
            DataInfoElement elem = new DataInfoElement(GetBusProtocolName());
            elem.WorkingPath = WorkingPath + "$" + GetNetworkName() + "$\\";
            elem.SetInternalIndex(nIndex);
            // Lowercasing affects only the extension test and the path handed to the analysis;
            // file.Name keeps its case, so "Drive.EDS" passes the test and gives the name "Drive".
            fileName = fileName.ToLower();
            elem.SetLevel(1);
                                               
            if (fileName.EndsWith(".dcf") || fileName.EndsWith(".eds"))
            {               
                elem.SetConfigurationFile(file.Name);
                // Four characters are removed from the last dot onward, so "drive.eds" becomes
                // "drive".
                elem.SetConfigurationName(file.Name.Remove(file.Name.LastIndexOf("."), 4)); // ".dcf" and ".eds"                

                bool searchNodeId = true;
                // Only a CANopen network reads a suggested node ID from the configuration; for
                // other protocols NodeID stays -1 and the search further down runs.
                int NodeID = -1;

                // CanOpen
                if (GetBusProtocolName().Equals("CANopen"))
                    NodeID = (int)Defines.ConvertToDecimal((elem.LoadConfiguration() as ICANopenConfiguration).GetNodeID());
                
                // A suggested ID is used only when it is positive and no other element has it;
                // otherwise the first unused number from 1 up to maxDevicesNumber - 1 is taken.
                // With IDs 1, 2 and 5 in use and the file suggesting 2, the node gets 3.
                if (NodeID > 0)
                {
                    bool free = true;
                    foreach (DataInfoElement elem2 in networkElements)
                    {
                        if (elem2.GetDeviceNodeID() == NodeID)
                        {
                            free = false;
                            break;
                        }
                    }
                    if (free)
                    {
                        elem.SetDeviceNodeID(NodeID, true);
                        searchNodeId = false;
                    }
                }
                if (searchNodeId)
                {
                    for (int i = 1; i < maxDevicesNumber; i++)
                    {
                        bool free = true;
                        foreach (DataInfoElement elem2 in networkElements)
                        {
                            if (elem2.GetDeviceNodeID() == i)
                            {
                                free = false;
                                break;
                            }
                        }
                        if (free)
                        {
                            elem.SetDeviceNodeID(i, true);
                            break;
                        }
                    }
                }                
            }
            // These are the same three handlers LoadNetwork wires, so added nodes behave like
            // loaded ones.
            elem.UpdateVisibleData_event += new dataPointElement_delegate(datainfo_onUpdateVisibleData_event);
            elem.RemoveMappedObjectFromPDO_event += new tPDOObjectByID_delegate(datainfo_removeMappedObjectFromPDO_event);
            elem.RemovePDOObject_event += new tPDOObjectByID_delegate(datainfo_removePDOObject_event);
            
            // The element is registered before analysis because AnalyseCANopenConfigFile reads the
            // newest element from the end of the list, and removes it from there if the file is
            // rejected.
            RegisterElement(elem);

            bool analyseResult = false;
            switch (busProtocol)
            {
                case eProtocolType.CANopen:
                    analyseResult = AnalyseCANopenConfigFile(fileName, nIndex, elem, bSave);                    
                    break;

                case eProtocolType.EPL:
                    // A new EplFieldBus is used here instead of the eplFieldBus field, so this
                    // path does not depend on that field having been created.
                    EplFieldBus eplFB = new EplFieldBus(this);
                    analyseResult = eplFB.AnalyseEplConfigFile(fileName, nIndex, elem);
                    break;
            }           

            // Subscribers hear of the node only after a successful analysis.
            if (analyseResult)
            {                 
                FireUpdateVisibleData(networkID, elem.GetInternalIndex());
                return nIndex;
            }
            else
                return -1;
        }

        public void DeleteNode(int index)
        {
            // Removes the first element with a matching internal index and only then deletes that
            // node from the network data. An unknown index changes neither, and nothing is saved
            // here.
            for (int i = 0; i < networkElements.Count; i++)
            {
                if (((IFieldBusDataInfo)(networkElements[i])).GetInternalIndex() == index)
                {
                    networkElements.RemoveAt(i);
                    pmcData.DeleteNode(index);
                    break;
                }
            }
        }

        /// <summary>
        /// The network data is changed first, then the element; nothing is saved here.
        /// </summary>
        public void RenameNode(int index, string newName) 
        { 
            pmcData.RenameNode(index, newName);
            GetFieldBusDataInfoAt(index).SetConfigurationName(newName);
        }

        public void ChangeDeviceDescription(int index, string newDescription)
        {
            pmcData.ChangeNodeDescription(index, newDescription);
            GetFieldBusDataInfoAt(index).SetDeviceDescription(newDescription);
        }
        
        public void ChangeDeviceNumber(int index, int newNumber) 
        { 
            // Unlike renaming or changing the description, a node number change is saved at once.
            pmcData.ChangeNodeNumber(index, newNumber);
            GetFieldBusDataInfoAt(index).SetDeviceNodeID(newNumber, true);
            pmcData.SaveNetwork();
        }

        public void DeleteNetwork()
        {
            // Afterwards pmcData is null, so every member that reads it throws
            // NullReferenceException until Initialize creates a new one.
            pmcData.DeleteNetwork();
            networkElements.Clear();
            pmcData = null;
        }

        // PDO communication Code section

        public ArrayList GetPDOMapMainIndices(int internalID, bool bForRPDO) 
        { 
            // These PDO members pass straight through to the network data, keyed by a node's
            // internal index. Callers in this class pass false for transmit and true for receive
            // PDOs.
            return pmcData.GetPDOMapMainIndices(internalID, bForRPDO);
        }
        public string GetPDOMapParameter(int internalID, string sMappingIndex, string sAttribute) 
        {
            return pmcData.GetPDOMapParameter(internalID, sMappingIndex, sAttribute); 
        }
        
        public ArrayList GetPDOMapSubIndices(int internalID, string sPDO, bool bForRPDO)
        {
            return pmcData.GetPDOMapSubIndices(internalID, sPDO, bForRPDO);
        }
        
        public string GetPDOComParameter(int internalID, string sPDOIndex, string sName) 
        {
            return pmcData.GetPDOComParameter(internalID, sPDOIndex, sName); 
        }                  
        
        public void SetPDOMapObject(int internalID, string odIndex, string odSubIndex, string[] sValues, bool rPDO) 
        {
            pmcData.SetPDOMapObject(internalID, odIndex, odSubIndex, sValues, rPDO);
        }
        
        public void SetPDOComParameter(int internalID, string sODIndex, string[] slParamter)
        {
            pmcData.SetPDOComParameter(internalID, sODIndex, slParamter);
        }       

        public string[] GetTxPDOComParameterIndices(int internalID)
        {
            return pmcData.GetTxPDOComParameterIndices(internalID);
        }

        public void RemoveTxPDOComParameter(int internalID, string sODIndex)
        {
            pmcData.RemoveTxPDOComParameter(internalID, sODIndex);
        }

        public void RemoveTxPDO(int internalID, string sODIndex, bool rPDO)
        {
            pmcData.RemoveTxPDO(internalID, sODIndex, rPDO);
        }

        public string[] GetRxPDOComParameterIndices(int internalID)
        {
            return pmcData.GetRxPDOComParameterIndices(internalID);
        }

        public void RemoveMapping(int internalID) 
        {          
             pmcData.RemoveMapping(internalID);                
        }

        public void RemoveAllMapTxPDO(int internalID)
        {
            // Removes every mapped sub-index under each transmit mapping index of the node.
            foreach (string mapIndex in pmcData.GetPDOMapMainIndices(internalID, false))
                foreach (string mapSubIndex in pmcData.GetPDOMapSubIndices(internalID, mapIndex, false))
                    pmcData.RemoveMappingObjectFromPDO(internalID, mapSubIndex, false);
        }

        public void RemoveAllComParameter(int internalID)
        {
            // Removes the communication parameters listed under both the transmit and the receive
            // index lists of the node.
            foreach (string comIndex in pmcData.GetTxPDOComParameterIndices(internalID))
                pmcData.RemoveTxPDOComParameter(internalID, comIndex);
            foreach (string comIndex in pmcData.GetRxPDOComParameterIndices(internalID))
                pmcData.RemoveTxPDOComParameter(internalID, comIndex);
        }

        public void RemoveAllNetworkVariables(int internalID)
        {            
            pmcData.RemoveAllNetworkVariables(internalID);                       
        }

        public int GetDeviceIDByInternalID(int internalID) { return pmcData.GetDeviceIDByInternalID(internalID); }
        public int GetInternalIDByDeviceID(int deviceID) { return pmcData.GetInternalIDByDeviceID(deviceID); }

        public bool ExistConTxPDOToRxPDO(int ownInternalID, string rPDOComIndex) 
        {            
            return pmcData.ExistConTxPDOToRxPDO(ownInternalID, rPDOComIndex);
        }      
       
        public bool ExistConRxPDOToTxPDO(int ownInternalID, string tPDOComIndex) 
        {
            return pmcData.ExistConRxPDOToTxPDO(ownInternalID, tPDOComIndex);
        }

        public int GetConInternalNodeIdByPDO(int ownInternalID, string rPDOComIndex, bool rxPDO_ref) 
        {
            return pmcData.GetConInternalNodeIdByPDO(ownInternalID, rPDOComIndex, rxPDO_ref); 
        }

        public string GetConPDOMapIndexByPDO(int ownInternalID, string rPDOComIndex, bool rxPDO_ref) 
        {      
            return pmcData.GetConPDOMapIndexByPDO(ownInternalID, rPDOComIndex, rxPDO_ref);
        }

        public void SetConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int internalIDOfForeignNode, string tPDOMapIndexOfForeignNode)
        {
            pmcData.SetConRxPDOToTxPDOMapIndex(ownInternalID, rPDOComIndex, internalIDOfForeignNode, tPDOMapIndexOfForeignNode);
        }

        public void SetConTxPDOToRxPDOMapIndex(int ownInternalID, string tPDOComIndex, int internalIDOfForeignNode, string rPDOMapIndexOfForeignNode)
        {
            pmcData.SetConTxPDOToRxPDOMapIndex(ownInternalID, tPDOComIndex, internalIDOfForeignNode, rPDOMapIndexOfForeignNode);
        }

        public void DelConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int internalIDOfForeignNode, string tPDOMapIndexOfForeignNode)
        {
            pmcData.DelConRxPDOToTxPDOMapIndex(ownInternalID, rPDOComIndex, internalIDOfForeignNode, tPDOMapIndexOfForeignNode);
        }

        /// <summary>
        /// The error list is only stored and handed back here.
        /// </summary>
        public void SetErrorMessageList(ErrorMessageList errorMessages) { this.errorMessages = errorMessages; }
        public ErrorMessageList GetErrorMessageList() { return this.errorMessages; }

        public int ExistTxPDOCOBIdInNetwork(string sCobId) { return pmcData.ExistTxPDOCOBIdInNetwork(sCobId); }

        // delivers node and object information for (rx, tx or network object) and reference
        public ArrayList GetMappedIOInformation(int ownInternalID, string referenceIOName) { return pmcData.GetMappedIOInformation(ownInternalID, referenceIOName); }

        // CANopen only: collect all defined cobIds and store data in ArrayList as COBIdInformation objects
        public ArrayList GetAllUsedCobIds()
        {
            // Joins every element's COB-ID list into one list. Any exception, such as an entry
            // that is not a DataInfoElement, returns null instead of a partial list.
            try
            {
                ArrayList allCobIds = new ArrayList();
                for (int i = 0; i < networkElements.Count; i++)
                    allCobIds.AddRange((networkElements[i] as DataInfoElement).CobIdList);
                return allCobIds;
            }
            catch { return null; }
        }

        public IFieldBusDataInfo GetDataInfoElementToUniqueCOBId(string cobId)
        {
            // Only a result of exactly 1 leads to a lookup; any other result returns null.
            if (pmcData.ExistTxPDOCOBIdInNetwork(cobId) != 1)
                return null;

            int internId = pmcData.GetInternalIdFromUniqueCOBId(cobId);
            return GetFieldBusDataInfoAt(internId);
        }
        
        public string[] GetSynchronization() { return canOpenSynchronization; }
        public string GetBaudrate() { return canOpenBaudrate; }
        public string GetDescription() { return canOpenNetworkDescription; }      
        public bool ExistAMaster()
        {           
            // Returns true as soon as one element is master; an empty network has no master.
            for (int i = 0; i < networkElements.Count; i++)
                if ((networkElements[i] as DataInfoElement).IsMaster()) return true;
            
            return false;
        }

        /// <summary>
        /// The element's own ID is forwarded together with this network's ID.
        /// </summary>
        private void datainfo_onUpdateVisibleData_event(int nDataInfoElemID)
        {
            if (UpdateVisibleData_event != null)
                this.UpdateVisibleData_event(networkID, nDataInfoElemID); // update PowerMap data - no writing process
        }

        /// <summary>
        /// A PDO removed in an element is also removed from the network data through RemoveTxPDO,
        /// with the same receive or transmit flag.
        /// </summary>
        private void datainfo_removePDOObject_event(int nSenderId, string objectIndex, bool rPDO)
        {            
            RemoveTxPDO(nSenderId, objectIndex, rPDO);
        }

        private void datainfo_removeMappedObjectFromPDO_event(int nSenderId, string objectIndex, bool rPDO)
        {
            pmcData.RemoveMappingObjectFromPDO(nSenderId, objectIndex, rPDO);                                            
        }

        public void FireUpdateVisibleData(int networkID, int intID)
        {
            if (UpdateVisibleData_event != null)
                this.UpdateVisibleData_event(networkID, intID); // update PowerMap data - no writing process
        }

        /// <summary>
        /// Returns false when nobody subscribes; otherwise it returns the handler's answer, and
        /// with several handlers the delegate yields the last one's result.
        /// </summary>
        public bool IsNetworkIDAlreadyExist(int currentNetworkID, int newNetworkID)
        {
            return (this.IsNetworkIDAlreadyExist_event != null && this.IsNetworkIDAlreadyExist_event(currentNetworkID, newNetworkID));
        }

        #region Private methods section

        /// <summary>
        /// Searches one level down: for each element, its children by position. The first child
        /// whose internal index matches is returned, or null; the top-level elements themselves are
        /// never compared.
        /// </summary>
        IFieldBusDataInfo FindParentElement(int nParentIdx)
        {   
            for (int i = 0; i < networkElements.Count; i++)
            {              
                for (int j = 0; j < (networkElements[i] as IFieldBusDataInfo).GetDataInfoCount(); j++)
                {
                    if ((networkElements[i] as IFieldBusDataInfo).GetFieldBusDataInfoAt(j).GetInternalIndex() == nParentIdx)                    
                        return (networkElements[i] as IFieldBusDataInfo).GetFieldBusDataInfoAt(j);                   
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the smallest internal index from 1 to 127 that no element uses, or -1 when all
        /// are taken. With indices 1, 2 and 4 in use, the result is 3.
        /// </summary>
        private int GetNextFreeID()
        {
            for (int i = 1; i < 128; i++)
            {
                bool found = false;
                foreach (DataInfoElement elem2 in networkElements)
                {
                    if (i == elem2.GetInternalIndex())
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// For CANopen, an invalid EDS removes the newest element and returns false. Otherwise the
        /// node is appended to the network data under nIndex, given its node number and filled
        /// through UpdateCANopenConfigFile with initCall true; when bSave is set, the configuration
        /// and the network are then saved. For any other network type nothing happens and true is
        /// returned.
        /// </summary>
        private bool AnalyseCANopenConfigFile(string fileName, int nIndex, DataInfoElement elem, bool bSave)
        {
            // In AddNode's flow this is the element passed in as elem, registered just before the
            // call.
            DataInfoElement elemToAppend = (DataInfoElement)networkElements[networkElements.Count - 1];

            if (GetBusProtocolName().Equals("CANopen"))
            {
                if (!(elemToAppend.LoadConfiguration() as ICANopenConfiguration).IsValidEDS())
                {
                    networkElements.RemoveAt(networkElements.Count - 1);
                    return false;
                }

                FileInfo file = new FileInfo(elemToAppend.GetConfigurationFile());
                // Only the file name part of the configuration path is stored in the network data.
                pmcData.AppendNode(file.Name, nIndex);
                pmcData.ChangeNodeNumber(nIndex, elem.GetDeviceNodeID());
                                
                UpdateCANopenConfigFile(elemToAppend, true);
                
                if (bSave)
                {                    
                    elem.SaveConfiguration();
                    pmcData.SaveNetwork();
                }                
            }
            return true;
        }

        /// <summary>
        /// Regenerates one node's CANopen content in the network data from its configuration, in
        /// this order: network variables when the configuration is IEC-relevant, transmit mappings,
        /// transmit communication parameters, receive communication parameters, then receive
        /// mappings. After that, the element's COB-ID records are stored in the network data, and
        /// node number, name, baudrate, network ID, network name and master flag are written back
        /// into the device configuration. Earlier network variables, transmit mappings and
        /// communication parameters are removed first, so each run starts from an empty set.
        /// </summary>
        private void UpdateCANopenConfigFile(DataInfoElement elem, bool initCall)
        {
            ICANopenConfiguration config = elem.LoadConfiguration() as ICANopenConfiguration;
            // On the first call for a newly added node, that node becomes master when the network
            // has none yet; reloads and SetNodeInformation pass initCall false and never change
            // the master.
            if (config.IsIECRelevant())
            {
                if (initCall && !ExistAMaster())
                    ChangeMaster(elem.GetInternalIndex(), -1, true);
                
                RemoveAllNetworkVariables(elem.GetInternalIndex());
                int nCount = config.GetNetworkVarCount();
                string[] objs = config.GetNetworkVars();
                for (int i = 0; i < nCount; i++)
                {
                    DataPointElement newDP = new DataPointElement();
                    newDP.SetAdress(objs[i]);
                    newDP.SetName(config.GetAttributeValue(objs[i], "name"));
                    newDP.SetLevel("2");
                    // Internal IDs are the node's internal index followed by 100 plus the
                    // position: node 3 gives "3100", "3101" and so on.
                    int objNr = 100 + i;
                    newDP.SetInternalID(elem.GetInternalIndex().ToString() + objNr.ToString());
                    string accessType = config.GetAttributeValue(objs[i], "AccessType");
                    // Access types "ro" and "rwr" mark an input; any other value leaves IsInput at
                    // the data point's default.
                    if (accessType == "ro" || accessType == "rwr")
                        newDP.IsInput = true;
                   
                    newDP.SetDatatype(config.GetAttributeValue(objs[i], "dataType"));
                    newDP.SetAccessType(config.GetAttributeValue(objs[i], "AccessType"));
                    // Split cuts at each of the characters s, u and b, so "6000sub1" gives "6000"
                    // as its first part, which is used as the main index for the dynamic channel
                    // start.
                    string[] mainIdx = newDP.GetAddress().Split("sub".ToCharArray());
                    newDP.SetNWArrayStartIndex(config.GetDynChannelStartIndex(mainIdx[0]));
                    elem.RegisterDataPoint(newDP, initCall);
                    // The seven values reach the network data in this order: address, name,
                    // internal ID, data type, input flag as "True" or "False", access type and
                    // array start index.
                    string[] pmcNetworkVarValues = { newDP.GetAddress(), newDP.GetName(), newDP.GetInternalID(), newDP.GetDataType(), newDP.IsInput.ToString(), newDP.GetAccessType(), newDP.GetNWArrayStartIndex() };
                    pmcData.SetNetworkVar(elem.GetInternalIndex(), pmcNetworkVarValues);
                }
            }

            // Now TxPDO's Mapping are generated
            // Hint: Be Aware that the PDOs must be created in two steps
            // First all Mapping Objects
            RemoveAllMapTxPDO(elem.GetInternalIndex());
            RemoveAllComParameter(elem.GetInternalIndex());
            // For each transmit mapping index, every sub-index value is decoded into the object it
            // maps, and that object's attributes are stored as a mapping entry.
            ArrayList txPDOs = config.GetTxPDOMappingIndexList();

            // Generate Mapping Indices
            if (txPDOs != null)
            {
                for (int i = 0; i < txPDOs.Count; i++)
                {
                    IList objectList = config.GetSubIndexList(txPDOs[i].ToString());
                    foreach (string subIndex in objectList)
                    {
                        // The configured actual value is used first; an empty one falls back to
                        // the default value.
                        string value = config.GetAttributeValue(subIndex, "actualValue");
                        if (value.Equals(""))
                            value = config.GetAttributeValue(subIndex, "DefaultValue");
                        
                        // Parsing example: "0x60000108" splits at x into "0" and "60000108".
                        // Characters 4 and 5 give "01", which shortens to "1", and the first four
                        // give "6000", so the mapped object is "6000sub1". A sub-index of "00"
                        // becomes "0" and leaves the plain index "6000". Characters after the
                        // sixth are not read, and a value that converts to zero is skipped.
                        string[] vArr = value.Split(new char[] { 'x' });
                        long lessValue = Defines.ConvertToDecimal(vArr[vArr.Length - 1]);
                        if (lessValue != 0)
                        {
                            string s = vArr[vArr.Length - 1];
                            string subS = s.Substring(4, 2);
                            if (subS.StartsWith("0")) subS = s.Substring(5, 1);
                            string indexS = s.Substring(0, 4);
                            if (!subS.Equals("0"))
                                indexS = indexS + "sub" + subS;
                            
                            string name = config.GetAttributeValue(indexS, "name");
                            string accessType = config.GetAttributeValue(indexS, "AccessType");
                            string dataType = config.GetAttributeValue(indexS, "dataType");
                            string[] strValues = { indexS, name, accessType, dataType };
                            // Stored as a transmit mapping (false) under the mapping index and the
                            // configuration's sub-index, with the mapped object's index, name,
                            // access type and data type.
                            SetPDOMapObject(elem.GetInternalIndex(), txPDOs[i].ToString(), subIndex, strValues, false);
                        }
                    }
                }
            }

            // Generate Parameter
            string[] comIndecies = config.GetTxPDOComIndexList();
            if (comIndecies != null)
            {
                // The array is refilled for each communication index from sub-indices 1, 2, 3 and
                // 5, and each actual value falls back to the default value.
                string[] values = new string[4];
                for (int i = 0; i < comIndecies.Length; i++)
                {
                    string idxStr = comIndecies[i] + "sub";
                    values[0] = config.GetAttributeValue(idxStr + "1", "actualValue");
                    if (values[0].Equals("")) values[0] = config.GetAttributeValue(idxStr + "1", "DefaultValue");                  
                    string parName = config.GetAttributeValue(comIndecies[i], "ParameterName");
                    // The sub-index 1 value is recorded on the element as a COB-ID, with its
                    // location and parameter name; these records are written to the network data
                    // at the end of this method.
                    elem.ChangePDOcobID(values[0], idxStr + "1", parName);                  
                    values[1] = config.GetAttributeValue(idxStr + "2", "actualValue");
                    if (values[1].Equals("")) values[1] = config.GetAttributeValue(idxStr + "2", "DefaultValue");
                    values[2] = config.GetAttributeValue(idxStr + "3", "actualValue");
                    if (values[2].Equals("")) values[2] = config.GetAttributeValue(idxStr + "3", "DefaultValue");
                    values[3] = config.GetAttributeValue(idxStr + "5", "actualValue");
                    if (values[3].Equals("")) values[3] = config.GetAttributeValue(idxStr + "5", "DefaultValue");

                    SetPDOComParameter(elem.GetInternalIndex(), comIndecies[i], values);                  
                }
            }

            // Now RxPDO's Mapping are generated
            ArrayList rxPDOs = config.GetRxPDOComIndexList();

            // Generate Parameter
            string[] rx_values = new string[4];
            int counter = 0;
            // Receive communication parameters come before receive mappings, the reverse of the
            // transmit order. counter follows the foreach position, so rxPDOs[counter] is the same
            // entry as rxPDOComIDx.
            foreach (string rxPDOComIDx in rxPDOs)
            {
                rx_values[0] = config.GetAttributeValue(rxPDOComIDx + "sub1", "actualValue");
                if (rx_values[0].Equals("")) rx_values[0] = config.GetAttributeValue(rxPDOComIDx + "sub1", "DefaultValue");
                string parName = config.GetAttributeValue(rxPDOComIDx, "ParameterName");
                elem.ChangePDOcobID(rx_values[0], rxPDOComIDx + "sub1", parName);                
                rx_values[1] = config.GetAttributeValue(rxPDOComIDx + "sub2", "actualValue");
                if (rx_values[1].Equals("")) rx_values[1] = config.GetAttributeValue(rxPDOComIDx + "sub2", "DefaultValue");
                rx_values[2] = config.GetAttributeValue(rxPDOComIDx + "sub3", "actualValue");
                if (rx_values[2].Equals("")) rx_values[2] = config.GetAttributeValue(rxPDOComIDx + "sub3", "DefaultValue");
                rx_values[3] = config.GetAttributeValue(rxPDOComIDx + "sub5", "actualValue");
                if (rx_values[3].Equals("")) rx_values[3] = config.GetAttributeValue(rxPDOComIDx + "sub5", "DefaultValue");

                SetPDOComParameter(elem.GetInternalIndex(), (string)rxPDOs[counter], rx_values);
                counter++;
            }

            // Generate Mapping Indices
            ArrayList indexList = config.GetRxPDOMappingIndexList();
            if (indexList != null)
            {
                for (int i = 0; i < indexList.Count; i++)
                {
                    IList objectList = config.GetSubIndexList((string)indexList[i]);
                    foreach (string subIndex in objectList)
                    {
                        string value = config.GetAttributeValue(subIndex, "actualValue");
                        if (value.Equals(""))
                            value = config.GetAttributeValue(subIndex, "DefaultValue");

                        string[] vArr = value.Split(new char[] { 'x' });
                        long lessValue = Defines.ConvertToDecimal(vArr[vArr.Length - 1]);
                        if (lessValue != 0)
                        {
                            string s = vArr[vArr.Length - 1];
                            string subS = s.Substring(4, 2);
                            if (subS.StartsWith("0")) subS = s.Substring(5, 1);
                            string indexS = s.Substring(0, 4);
                            if (!subS.Equals("0"))
                                indexS = indexS + "sub" + subS;

                            string name = config.GetAttributeValue(indexS, "name");
                            string accessType = config.GetAttributeValue(indexS, "AccessType");
                            string dataType = config.GetAttributeValue(indexS, "dataType");

                            string[] strValues = { indexS, name, accessType, dataType };
                            // Same decoding as the transmit loop, but stored as a receive mapping
                            // (true).
                            SetPDOMapObject(elem.GetInternalIndex(), indexList[i].ToString(), subIndex, strValues, true);
                        }
                    }
                }
            }

            // store CobIds
            foreach (COBIdInformation tpl in elem.CobIdList)
                pmcData.SetCOBIds(elem.GetInternalIndex(), tpl.CobID, tpl.Index, tpl.ParameterName);
         
            // Set Commissioning entries from powerMap to device configuration
            config.SetDeviceCommisioning(elem.GetDeviceNodeID(), elem.GetConfigurationName(), canOpenBaudrate, networkID, GetNetworkName(), elem.IsMaster());            
        }
               
        /// <summary>
        /// Adding the same element instance again is ignored, because Contains finds it through
        /// Equals.
        /// </summary>
        private void RegisterElement(DataInfoElement elem)
        {
            if (!networkElements.Contains(elem))
                networkElements.Add(elem);
        }

        /// <summary>
        /// Removes the first entry that is the same reference and does nothing when it is absent;
        /// the network data is not touched.
        /// </summary>
        private void UnRegisterElement(DataInfoElement elem)
        {
            for (int i = 0; i < networkElements.Count; i++)
            {
                if (elem == networkElements[i])
                {
                    networkElements.RemoveAt(i);
                    break;
                }
            }
        }
        #endregion
    }
}
