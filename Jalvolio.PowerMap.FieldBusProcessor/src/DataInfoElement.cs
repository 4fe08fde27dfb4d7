using Jalvolio.PowerMap.FieldBusProcessor.CANopen;
using Jalvolio.PowerMap.FieldBusProcessor.EPL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvolio.PowerMap.FieldBusProcessor {
    /// <summary>
    /// This is a FieldBusDataInfo : A DataInfoElement. It holds a device description 
    /// (ie. its DCF-Filename). Also it holds as a list the related channels 
    /// (ie. I(input) and Q (output) channels).
    /// </summary>
    public class DataInfoElement : IFieldBusDataInfo {

        public event dataPointElement_delegate UpdateVisibleData_event;
        public event tPDOObjectByID_delegate RemovePDOObject_event;
        public event tPDOObjectByID_delegate RemoveMappedObjectFromPDO_event;

        /// <summary>
        /// Public get for the protected variable usedCobIdList.
        /// </summary>
        public ArrayList CobIdList { get { return usedCobIdList; } }

        private int nInternIndex = -1;
        private int nDeviceNodeID = -1;
        private int nLevel;
        private bool isOpenInEditor = false;
        private bool isMaster = false;
        private bool enableUpdateVisibleData = true;

        private string configurationFile = "";
        private string workingPath = "";
        private string sBusProtocol = "";
        private string sName = "";
        private string sDeviceDescription = "";

        private DataInfoElementList childElements;
        private ArrayList dataPointElements;
        private ArrayList alUserDefObjects;
        private ArrayList usedCobIdList;
        private object configurationData; 

        /// <summary>
        /// Constructor with param "busProocol". The busProtocol is the subdirectory name
        /// for the stored configuration files. ie. CANopen, EPL, DP
        /// </summary>
        /// <param name="busProocol"></param>
        public DataInfoElement(string busProocol) {
            sBusProtocol = busProocol;
            childElements = new DataInfoElementList();
            dataPointElements = new ArrayList();
            alUserDefObjects = new ArrayList();
            usedCobIdList = new ArrayList();
        }

        /// <summary>
        /// Is the device file open in the device editor. This state is used,
        /// to suggest to open the device file, when the user clicks on the
        /// resource view.
        /// </summary>
        public bool IsOpenInEditor { 
            get { return isOpenInEditor; } 
            set { isOpenInEditor = value; } 
        }
        
        /// <summary>
        /// The current working path. Used to find the device file.
        /// </summary>
        public string WorkingPath { 
            get { return workingPath; } 
            set { workingPath = value; }
        }
      
        /// <summary>
        /// If this is false, no messagebox will shows to the user, 
        /// when a data point is selected.
        /// </summary>
        public bool EnableUpdateVisibleData {
            get { return enableUpdateVisibleData; }
            set { enableUpdateVisibleData = value; }
        }      

        /// <summary>
        /// Load the configuration data of the current DataInfoElement.
        /// This function uses the "configurationFile" filename and the fieldbus protocol type.
        /// </summary>
        public object LoadConfiguration() {
             // Loading is lazy: the configuration object is built once and cached until
             // ReloadConfiguration clears it, so later calls return the same instance and its
             // event subscriptions are not repeated.
             if (configurationData == null) {                
                // Protocol names are compared case-sensitively; any protocol other than "CANopen"
                // or "EPL" leaves configurationData null, and callers that cast the result then
                // work with null.
                if (sBusProtocol.Equals("CANopen")) {
                    if (configurationData == null) {                                                
                        CANopenConfiguration canConfig = new CANopenConfiguration();
                        // Handlers are attached before LoadConfiguration so that data points and
                        // COB IDs raised while the file is read are already captured in this
                        // element's lists.
                        canConfig.createNetworkVariable_event  += onNewDataPoint;
                        canConfig.removeNetworkVariable_event  += onRemoveDataPoint;
                        canConfig.updateNetworkVariable_event  += onUpdateDataPoint;
                        canConfig.removePDOObject_event        += onRemovePDOObject;
                        canConfig.changeCobIDValue_event       += onCanConfig_changeCobIDValue;
                        canConfig.removeMapPDoObject_event     += onRemoveMappedObjectFromPDO;                        
                        // WorkingPath and configurationFile are concatenated without a separator,
                        // so WorkingPath is expected to end with a path separator.
                        canConfig.LoadConfiguration(WorkingPath + configurationFile);           
                        configurationData = canConfig;  
                    }
                }
                if (sBusProtocol.Equals("EPL")) {                    
                    EplConfiguration eplConfig = new EplConfiguration();
                    // Only the new-data-point event is wired for EPL, and its handler ignores it;
                    // new data points, removal, update and COB ID changes are tracked for CANopen
                    // alone.
                    eplConfig.createNetworkVaraiable_event += onNewDataPoint;
                    eplConfig.LoadConfiguration(WorkingPath + configurationFile);
                    configurationData = eplConfig;
                }                               
            }
            return configurationData;  
        }

        /// <summary>
        /// Reload the used configuration data file. 
        /// Possible, that the file was modified outside the DeviceEditor.
        /// </summary>
        public void ReloadConfiguration() {
            // Only the cache is dropped; the file is read again on the next LoadConfiguration.
            // Data points and COB IDs already registered stay, and a reload raises events that
            // update them by address or index.
            configurationData = null;
        }

        /// <summary>
        /// Save the configuration data to the filedirectory.
        /// </summary>
        public void SaveConfiguration() {            
            switch (sBusProtocol) {
                case "CANopen":
                    Trace.WriteLine("DataInfoElement:SaveConfiguration (device: " + configurationFile + ")");
                    CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;                    
                    // A CANopen device is written only when its configuration reports changes; an
                    // EPL device is always written.
                    if (canConfig.IsModified()) {     // Append filepath to stored filename                   
                        // The full path is set again before saving because SetConfigurationName
                        // stores the bare file name without WorkingPath.
                        canConfig.SetNewFileName(WorkingPath + configurationFile);
                        canConfig.SaveConfiguration();                                          
                    }
                    break;
                case "EPL":                    
                    EplConfiguration eplConfig = LoadConfiguration() as EplConfiguration;                
                    eplConfig.SaveConfiguration();
                    break;
            } 
        }

        /// <summary>
        /// Returs if the device is the master node or not.
        /// </summary>
        /// <returns></returns>
        public bool IsMaster() {
            return isMaster;        
        }

        /// <summary>
        /// Returs if the configuration is modified or not.
        /// </summary>
        /// <returns></returns>
        public bool IsConfigurationModified() {
            // Any exception, including a failed cast when the loaded object has another type, is
            // swallowed and reported as not modified.
            try {
                if (sBusProtocol.Equals("CANopen")) {                    
                    return ((CANopenConfiguration)LoadConfiguration()).IsModified();
                } if (sBusProtocol.Equals("EPL")) {
                    return ((EplConfiguration)LoadConfiguration()).IsModified();
                }
            } catch {}
            return false;       
        }   

        /// <summary>
        /// Change the PDO cob id, but not a overwrite of value is enabled.
        /// </summary>
        /// <param name="cobPDO"></param>
        /// <param name="index"></param>
        /// <param name="parameterName"></param>
        public void ChangePDOcobID(string cobPDO, string index, string parameterName) {
            onCanConfig_changeCobIDValue(cobPDO, index, parameterName);
        }    

        /// <summary>
        /// Returns the device description.
        /// </summary>
        /// <returns></returns>
        public string GetDeviceDescription() {
            return sDeviceDescription;
        }

        /// <summary>
        /// Returns the node if fo the device. This is only important, if
        /// the device is a fieldbus device. 
        /// </summary>
        /// <returns></returns>
        public int GetDeviceNodeID() {
            return nDeviceNodeID;
        }

        /// <summary>
        /// Returns the name of the DataInfoElement.
        /// </summary>
        /// <returns></returns>
        public string GetConfigurationName() {
            return sName;
        }

        /// <summary>
        /// Returns the known of device file including the file path.
        /// </summary>
        /// <returns></returns>
        public string GetConfigurationFile() {
            return WorkingPath + configurationFile;
        }

        /// <summary>
        /// Returns the count of all attached DataPoints.
        /// </summary>
        /// <returns></returns>
        public int GetDataPointCount() {
            return dataPointElements.Count;
        }

        /// <summary>
        /// Returns the data point with the internal index "countIdx".
        /// This internal index is not the same as the count of the data point container list.
        /// </summary>
        /// <param name="countIdx">internal index of the DataPoint</param>
        /// <returns></returns>
        public IFieldBusDataPoint GetDataPointAt(int countIdx) {
            // Data points are matched by their internal ID string, not by list position; that ID
            // is this element's internal index followed by a number from 100 up.
            if (dataPointElements.Count == 0) {
                return null;
            }
            foreach (DataPointElement dataPoint in dataPointElements) {
                if (dataPoint.GetInternalID().Equals(countIdx.ToString())) {
                    return dataPoint;
                }
            }
            return null;
        }
                
        /// <summary>
        /// Returns the data point at the list position with the matching container count nCount.
        /// </summary>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public IFieldBusDataPoint GetDataPointAtCount(int nCount) {
            if (dataPointElements.Count == 0) {
                return null;
            }
            // nCount is a list position and is not range-checked; a value outside the list throws.
            return (IFieldBusDataPoint)dataPointElements[nCount];            
        }

        /// <summary>
        /// Returns the count of all known I/O interfaces.
        /// </summary>
        /// <returns></returns>
        public int GetDataInfoCount() {
            int retValue = 0;
            if (childElements != null) {
                retValue = childElements.Count;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the FieldBusDataInfo with the internal index "internIdx".
        /// This internal index is not the same as the count of the list.
        /// </summary>
        /// <param name="internIdx"></param>
        /// <returns></returns>
        public IFieldBusDataInfo GetFieldBusDataInfoAt(int internIdx) {
            for (int i = 0; i < childElements.Count; i++) {
                if (childElements[i].GetInternalIndex() == internIdx) {
                    return childElements[i] as IFieldBusDataInfo;
                }
            }
            return null;
        }
     
        /// <summary>
        /// Returns the interface with the matching container list position.
        /// </summary>
        /// <param name="countIndex"></param>
        /// <returns></returns>
        public IFieldBusDataInfo GetDataInfoAtByCountIdx(int countIndex) {
            if (childElements.Count == 0) {
                return null;
            }
            // countIndex is a list position and is not range-checked; a value outside the list
            // throws.
            return childElements[countIndex] as IFieldBusDataInfo;
        }

        /// <summary>
        /// Returns the internal index of this DataInfoElement instance.
        /// </summary>
        /// <returns></returns>
        public int GetInternalIndex() {
            return nInternIndex;
        }

        /// <summary>
        /// Returns the level of the DataInfoElement in the data base tree.
        /// This level shows the depth level in the hirarchy tree for the instance.
        /// </summary>
        /// <returns></returns>
        public int GetLevel() {
            return nLevel;
        }

        /// <summary>
        /// Returns the list with all user defined objects.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetUserDefObjects() {
            return alUserDefObjects;
        }

        /// <summary>
        /// Returns the DataPoint with the assigned "adressIndex"-Index.
        /// </summary>
        /// <param name="adressIndex"></param>
        /// <returns></returns>
        public IFieldBusDataPoint GetDataPointByAdress(string adressIndex) {
            // The first data point with an equal address string wins; the comparison is exact and
            // case-sensitive.
            foreach (IFieldBusDataPoint dataPoint in dataPointElements) {                
                if (dataPoint.GetAddress().Equals(adressIndex)) {
                    return dataPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Proof if a datapoint with the name "nwName" is exist.
        /// </summary>
        /// <param name="nwName"></param>
        /// <returns></returns>
        public bool ExistNetworkVariableWithName(string nwName) {
            foreach (IFieldBusDataPoint networkVariable in dataPointElements) {
                if (networkVariable.GetName().Equals(nwName)) {
                    return true;                
                }
            }            
            return false;
        }

        /// <summary>
        /// Synchronize only for CANoen: The data between the dcf file and the CANopenConfiguration object.
        /// </summary>
        public void SyncDeviceDataWithDcfFile() {
            if (sBusProtocol.Equals("CANopen")) {
                CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                canConfig.SyncDeviceDataWithDcfFile();
            }    
        }
        
        /// <summary>
        /// Returns the order code if the dataInfoElement has the "CANopen" protocol type.
        /// This call will return a empty string if thei is not a "CANopen" device.
        /// </summary>
        /// <returns></returns>
        public string GetOrderCode() {
            if (sBusProtocol.Equals("CANopen")) {                
                CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                return canConfig.GetOrderCode();
            }            
            return "";
        }

        /// <summary>
        /// Sets the name for the configuration file.
        /// </summary>
        /// <param name="name"></param>
        public void SetConfigurationName(string name) {    
            bool isModified = false;
            switch (sBusProtocol) {
            case "CANopen":
                CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                canConfig.SetNodeName(name);
                // The bare file name, without WorkingPath, is set here; SaveConfiguration sets the
                // full path again before writing.
                canConfig.SetNewFileName(configurationFile);
                isModified |= canConfig.IsModified();
                if (isModified) {
                    SaveConfiguration();
                }
                break;
            case "EPL":
                EplConfiguration eplConfig = LoadConfiguration() as EplConfiguration;
                // For EPL the modified state is read before the name is set, so renaming alone
                // does not trigger a save; for CANopen it is read afterwards.
                isModified |= eplConfig.IsModified();
                eplConfig.SetNodeName(name);
                if (isModified) {
                    SaveConfiguration();
                }
                break;
            default:
                break;
            }            
            // The cached name is updated even when the protocol is unknown and no configuration
            // was touched.
            sName = name;
        }

        /// <summary>
        /// Sets the path and the filename of the known device file.
        /// </summary>
        /// <param name="filename"></param>
        public void SetConfigurationFile(string filename) {
            configurationFile = filename;
        }

        /// <summary>
        /// Sets, that the current device is the master node in the network.
        /// </summary>
        /// <param name="master"></param>
        public void setMaster(bool master) {
            isMaster = master;
        }    

        /// <summary>
        /// Add a child DataInfoElement to the container list (childElements). 
        /// Will use in DataBaseHandler.
        /// </summary>
        /// <param name="elem"></param>
        public void RegisterChildElement(DataInfoElement elem) {
            // A child is added at most once; Contains uses the list's equality check, so
            // registering it again is a no-op.
            if (!childElements.Contains(elem)) {
                childElements.Add(elem);
            }                
        }

        /// <summary>
        /// Removes the child DataInfo Element.
        /// Will use in DataBaseHandler.
        /// </summary>
        /// <param name="elem"></param>
        public void UnRegisterChildElement(DataInfoElement elem) {
            for (int i = 0; i < childElements.Count; i++) {
                if (elem == childElements[i]) {
                    childElements.RemoveAt(i);
                    break;
                }
            }                      
        }

        /// <summary>
        /// Adds a new DataPoint to the list. bInitialize will set it to TRUE, 
        /// when the GUI resource view attached.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="bInitialize"></param>
        public void RegisterDataPoint(IFieldBusDataPoint elem, bool bInitialize) {            
            bool addNew = true;
            if (dataPointElements.Count == 0) {
                addNew = true;
            } else {
                // Every stored data point with the same address is overwritten, not only the
                // first; the incoming element itself is then dropped, so references to it do not
                // stay in the list.
                foreach (DataPointElement tmpDataPoint in dataPointElements) {                    
                    if (tmpDataPoint.GetAddress().Equals(elem.GetAddress())) {                        
                        tmpDataPoint.SetName(elem.GetName());
                        tmpDataPoint.SetAdress(elem.GetAddress());
                        tmpDataPoint.SetDatatype(elem.GetDataType());                       
                        tmpDataPoint.SetAccessType(elem.GetAccessType());
                        addNew = false;
                    }                    
                }                  
            }
            if (addNew) {
                dataPointElements.Add(elem);
                // The user interface is notified only for new data points, and not during
                // initialisation, where bInitialize is true.
                if (UpdateVisibleData_event != null && !bInitialize && enableUpdateVisibleData == true) {
                    UpdateVisibleData_event(nInternIndex);
                }
            }
        }

        /// <summary>
        /// Removes a DataPoint from the list.
        /// </summary>
        /// <param name="dataPoint"></param>
        public void UnRegisterDataPointAt(IFieldBusDataPoint dataPoint) {            
            // Remove on an ArrayList is a no-op when the element is absent, but the update event
            // is still raised.
            dataPointElements.Remove(dataPoint);
            
            if (UpdateVisibleData_event != null && enableUpdateVisibleData == true) {
                UpdateVisibleData_event(nInternIndex);
            }
        }

        /// <summary>
        /// Adds a new user defined object entry to the list holding the userdefined entities.
        /// </summary>
        /// <param name="index"></param>
        public void InsertUserDefObjects(String index) {
            // Duplicates are not checked; Remove deletes only the first matching entry.
            alUserDefObjects.Add(index);
        }

        /// <summary>
        /// Removes an User Defined Object from the list.
        /// </summary>
        /// <param name="userIndex"></param>
        public void RemoveUserDefObject(string userIndex) {
            alUserDefObjects.Remove(userIndex);
        }

        /// <summary>
        /// Set the internal index.
        /// </summary>
        /// <param name="internalID"></param>
        public void SetInternalIndex(int internalID) {
            nInternIndex = internalID;
        }

        /// <summary>
        /// Set the level of the element in the database tree.
        /// </summary>
        /// <param name="level"></param>
        public void SetLevel(int level) {
            nLevel = level;
        }
       
        /// <summary>
        /// Sets the device description.
        /// </summary>
        /// <param name="description"></param>
        public void SetDeviceDescription(String description) {
            sDeviceDescription = description;
        }

        /// <summary>
        /// Sets the fieldbus node ID. This is only a used paramter, when the device
        /// is a fieldbus device.
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="bDoSave"></param>
        public void SetDeviceNodeID(int nodeID, bool bDoSave) {
            
            // Without a loaded configuration only the cached node ID changes; the file is not
            // loaded or written.
            if (configurationData != null) {
                switch (sBusProtocol) {
                    case "CANopen":
                        CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                        // The caller's bDoSave is always replaced: a save happens only when the
                        // configuration had no pending changes before the node ID was set.
                        bDoSave = (canConfig.IsModified() ? false : true);
                        canConfig.SetNodeID(nodeID);
                        break;

                    case "EPL":  
                        IEplConfiguration eplConfig = LoadConfiguration() as IEplConfiguration;
                        bDoSave = (eplConfig.IsModified() ? false : true);
                        eplConfig.DeviceNodeID = nodeID;
                        break;

                    default:
                        break;
                }
                if (bDoSave) {
                    SaveConfiguration();
                }
            }  
            nDeviceNodeID = nodeID;        
        }

        /// <summary>
        /// Sets the synchronistion information for the device: SYNC, SYNC_WINDOW_LENGTH and CYCLE_PERIOD.
        /// </summary>
        /// <param name="sWindowLength"></param>
        /// <param name="sCyclePeriode"></param>
        /// <param name="sSyncManager"></param>
        public void SetSynchronistion(String sWindowLength, String sCyclePeriode, String sSyncManager) {
            // For EPL and unknown protocols bDoSave stays true, so SaveConfiguration is still
            // called; it does nothing for unknown protocols.
            bool bDoSave = true;
            object fbdtConfig = LoadConfiguration();
            switch (sBusProtocol) {
                case "CANopen":
                    CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                    canConfig.SetSynchronisationObject(sWindowLength, sCyclePeriode, sSyncManager);
                    bDoSave = canConfig.IsModified();
                    break;
                case "EPL":                    
                    break;
                default:                    
                    break;
            }
            if (bDoSave) {
                SaveConfiguration();
            }            
        }

        /// <summary>
        /// Removes the synchronization configuration for the device: SYNC_WINDOW_LENGTH and CYCLE_PERIOD.
        /// </summary>
        public void RemoveSynchronistion() {
            bool bDoSave = true;
            object fbdtConfig = LoadConfiguration();
            switch (sBusProtocol) {
                case "CANopen":
                    CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                    canConfig.RemoveSynchronisationObject();
                    bDoSave = canConfig.IsModified();
                    break;
                case "EPL":
                    break;
                default:
                    break;
            }
            if (bDoSave) {
                SaveConfiguration();
            }
        }

        /// <summary>
        /// Remove all DataPoints from the list.
        /// Used by the ResourceView.
        /// </summary>
        /// <param name="removeFromOD"></param>
        public void ClearAllNWVars(bool removeFromOD) {            
            if (sBusProtocol.Equals("CANopen")) {
                CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                if (removeFromOD) {                    
                    // The local list is cleared only if the object dictionary reported success,
                    // which keeps both sides in step.
                    if (canConfig.ClearAllNWVars()) {
                        dataPointElements.Clear();
                    }                    
                } else {                    
                    // Without removeFromOD the object dictionary keeps its entries; only the local
                    // list is replaced.
                    dataPointElements.Clear();
                    dataPointElements = null;
                    dataPointElements = new ArrayList();
                }
            }  
        }

        /// <summary>
        /// Set the data point element for this DataInfoElement.
        /// </summary>
        /// <param name="dataPoint"></param>
        /// <param name="bWriteODEntry"></param>
        public void SetDataPointElement(IFieldBusDataPoint dataPoint, bool bWriteODEntry) {
            if (dataPoint != null) {
                dataPoint.SetInternalID(GetFreeDataPointId());
                RegisterDataPoint(dataPoint, true);      
            }            
        }

        /// <summary>
        /// Remove the data point element from the list of this DataInfoElement.
        /// </summary>
        /// <param name="dataPoint"></param>
        public void RemoveDataPointElement(IFieldBusDataPoint dataPoint) {            
            if (dataPoint != null) {                
                UnRegisterDataPointAt(dataPoint);                    
            }            
        }
       
        /// <summary>
        /// Adds all DataPoints to the dataBase from one device.
        /// </summary>
        public void AddAllDataPointToObjectDictionary() {
            for (int counter = 0; counter < dataPointElements.Count; counter++) {
                IFieldBusDataPoint tmpDataPoint = (IFieldBusDataPoint)dataPointElements[counter];
                switch (sBusProtocol) {
                    case "CANopen":
                        CANopenConfiguration canConfig = LoadConfiguration() as CANopenConfiguration;
                        // Split treats "sub" as the separate characters 's', 'u' and 'b', so
                        // "1009sub0002" gives ["1009", "", "", "0002"]; the subindex is therefore
                        // taken from the last part.
                        string[] adressParts = tmpDataPoint.GetAddress().Split("sub".ToCharArray());     // 1009sub0002 --> [1009] [] [] [0002]
                        // The array object is created only when its index is missing, so an
                        // existing definition is kept.
                        if (!canConfig.ExistIndex(adressParts[0])) {                                        // If the index is already exist, than don´t create a default one. CR051
                            string[] arrParams = new string[] {
                                adressParts[0],
                                "NetVarArray",
                                "",                                                                         // Parameter Name
                                tmpDataPoint.GetDataType(),                                                 // Data type of PowerMap
                                "0x8",                                                                      // Object type
                                tmpDataPoint.GetAccessType(),                                               // AccessType
                                "",
                                "",
                                "",
                                "",
                            };
                            canConfig.AppendCANopenObject(arrParams);
                        }

                        string[] subArrParams = new string[] {
                            adressParts[0],                 // Index
                            adressParts[adressParts.Length-1],  // Subindex
                            tmpDataPoint.GetName(),                                               
                            "",                                 // Parameter Name
                            tmpDataPoint.GetDataType(),         // Datatype
                            "0x7",                              // ObjectType
                            tmpDataPoint.GetAccessType(),       // Access Type
                            "0x1",                              // DefaultValue
                            "",
                        };
                        canConfig.AppendCANopenSubObject(subArrParams);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calculates a free data point internal ID.
        /// </summary>
        /// <returns></returns>
        private string GetFreeDataPointId() {
            int startID = 100;
            int freeIDCount = 0;
            // The ID is the internal index followed by a number, e.g. index 3 and first candidate
            // 100 give "3100".
            string freeIndex = GetInternalIndex().ToString() + Convert.ToString(startID + freeIDCount);
            // Each pass over the list advances the candidate once for every match, so a free
            // number is usually found within a few passes; after 1000 steps a value past the last
            // one tried is returned without a check.
            while (freeIDCount < 1000) {
                bool bFoundID = false;
                foreach (DataPointElement obj in dataPointElements) {
                    freeIndex = GetInternalIndex().ToString() + Convert.ToString(startID + freeIDCount);
                    // IDs are compared as strings, so index 3 with 1100 and index 31 with 100 both
                    // give "31100" and can collide.
                    if (freeIndex.Equals(obj.GetInternalID())) {
                        bFoundID = true;
                        freeIDCount++;
                    }
                }
                if (bFoundID == false) {
                    return freeIndex;
                }
            }
            return GetInternalIndex().ToString() + Convert.ToString((startID + freeIDCount + 1));
        }
       
        /// <summary>
        /// CANopen specific function : Triggered by the CANopenConfiguration class.
        /// New data point will created, if a network variable was created in a DCF file.
        /// </summary>
        /// <param name="index"></param>
        private void onNewDataPoint(String index) {
            // EplConfiguration raises the same event; an EPL element returns here, since
            // EplFieldBus.UpdateEplConfigFile registers its network variables.
            CANopenConfiguration localCanConfig = LoadConfiguration() as CANopenConfiguration;
            if (localCanConfig == null) return;
            DataPointElement dataPoint = new DataPointElement();
            dataPoint.SetAdress(index);
            dataPoint.SetName(localCanConfig.GetAttributeValue(index, "name"));
            dataPoint.SetLevel("2");
            dataPoint.SetInternalID(GetFreeDataPointId());
            string accessType = localCanConfig.GetAttributeValue(index, "AccessType");
            // "ro" and "rwr" access types mark the data point as an input; all other types leave
            // IsInput false.
            if (accessType.Equals("ro") || accessType.Equals("rwr")) {
                dataPoint.IsInput = true;
            }
            dataPoint.SetAccessType(accessType);
            // The array start index is looked up by the main index, the part before "sub".
            string[] adressParts = dataPoint.GetAddress().Split("sub".ToCharArray());            
            dataPoint.SetNWArrayStartIndex(localCanConfig.GetDynChannelStartIndex(adressParts[0]));
            string s = localCanConfig.GetAttributeValue(index, "dataType");
            dataPoint.SetDatatype(s);                        
            // bInitialize is false, so the user interface is notified when this creates a new data
            // point.
            RegisterDataPoint(dataPoint, false);
        }

        /// <summary>
        /// CANopen specific function : Triggered by the CANopenConfiguration class.
        /// It will remove a registered DataPoint if a NetworkVariabel is removed 
        /// in the Object Dictionary
        /// </summary>
        /// <param name="subIndex"></param>
        private void onRemoveDataPoint(String subIndex) {
            // Search the removed sub object in own list.
            foreach (DataPointElement element in dataPointElements) {
                if (element.GetAddress().Equals(subIndex)) {
                    UnRegisterDataPointAt(element);                    
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the data point element, if the stored sub object in the object directory was modified.
        /// </summary>
        /// <param name="index"></param>
        private void onUpdateDataPoint(String index) {
            foreach (DataPointElement tmpNWVariable in dataPointElements) {
                if (tmpNWVariable.GetAddress().Equals(index)) {
                    CANopenConfiguration localCanConfig = LoadConfiguration() as CANopenConfiguration;
                    tmpNWVariable.SetName(localCanConfig.GetAttributeValue(index, "name"));
                    if (UpdateVisibleData_event != null && enableUpdateVisibleData) {
                        UpdateVisibleData_event(nInternIndex);
                    }
                    // Only the name is refreshed; data type and access type keep their earlier
                    // values.
                    return;
                }
            }
        }

        /// <summary>
        /// Triggered by the CANopenConfiguration class.
        /// This will trigger a event to remove PDO object.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="rPDO"></param>
        private void onRemovePDOObject(String index, bool rPDO) {
            if (RemovePDOObject_event != null) {
                RemovePDOObject_event(this.GetInternalIndex(), index, rPDO);
            }
        }

        /// <summary>
        /// Triggered by the CANopenConfiguration class.
        /// This will trigger a event to remove the PDO mapping object.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="rPDO"></param>
        private void onRemoveMappedObjectFromPDO(String index, bool rPDO) {
            if (RemoveMappedObjectFromPDO_event != null) {
                RemoveMappedObjectFromPDO_event(this.GetInternalIndex(), index, rPDO);
            }
        }

        /// <summary>
        /// CANopen specific function : Triggered by the CANopenConfiguration class.
        /// Setting or resetting a PDO Cob ID value by the event handler.
        /// </summary>
        /// <param name="cobId"></param>
        /// <param name="index"></param>
        /// <param name="parameterName"></param>
        private void onCanConfig_changeCobIDValue(String cobId, String index, string parameterName) {
            bool bExist = false;
            // Every entry with the same index is updated, so the list holds at most one entry per
            // index when it is only filled here.
            for (int i = 0; i < usedCobIdList.Count; i++) {
                COBIdInformation cobIdInfo = (COBIdInformation)usedCobIdList[i];
                if (index.Equals(cobIdInfo.Index)) { 
                    if (!cobId.Equals(cobIdInfo.CobID)) {
                        cobIdInfo.CobID = cobId;
                    }
                    if (!parameterName.Equals(cobIdInfo.ParameterName)) {
                        cobIdInfo.ParameterName = parameterName;
                    }
                    bExist = true;    
                }
            }
            if (!bExist) {
                // The new entry keeps a reference to this element.
                COBIdInformation cobIdInfo = new COBIdInformation(cobId, index, this);
                cobIdInfo.ParameterName = parameterName;
                usedCobIdList.Add(cobIdInfo);
            }
        }
        
        /// <summary>
        /// Returns the attached fieldbus type. This can be "CANopen", "EPL" or fieldbus name.
        /// </summary>
        /// <returns></returns>
        public string GetBusProtocolName() {
            return sBusProtocol;
        }
    }
}
