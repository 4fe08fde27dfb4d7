/*
 * Per-device view inside a network: description, node ID, configuration name and file, data
 * points, synchronisation, and the device's COB-ID entries. LoadConfiguration returns an untyped
 * object that callers cast to the protocol's configuration interface, as the CANopen checks do
 * with ICANopenConfiguration.
 */
using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    /// <summary>
    /// Interface that determines all data and methods of a fieldbus device configuration.</summary>
    public interface IFieldBusDataInfo
    {
        string GetDeviceDescription();

        void SetDeviceDescription(string description);

        int GetDeviceNodeID();

        void SetDeviceNodeID(int number, bool bDoSave);

        bool IsConfigurationModified();

        object LoadConfiguration();

        void ReloadConfiguration();

        void SaveConfiguration();

        string GetConfigurationName();

        void SetConfigurationName(string name);

        string GetConfigurationFile();

        void SetConfigurationFile(string filename);

        bool IsMaster();

        int GetDataPointCount();

        IFieldBusDataPoint GetDataPointAt(int internIdx);

        IFieldBusDataPoint GetDataPointAtCount(int nCount);

        IFieldBusDataInfo GetDataInfoAtByCountIdx(int countIndex);

        int GetDataInfoCount();

        IFieldBusDataInfo GetFieldBusDataInfoAt(int Idx);

        /// <summary>
        /// Distinguishes devices: the syntax check treats equal values as entries of the same node.
        /// </summary>
        int GetInternalIndex();
        
        void RemoveUserDefObject(string userIndex);

        void SetSynchronistion(string sWindowLength, string sCyclePeriode, string sSyncManager);

        void RemoveSynchronistion();

        void ClearAllNWVars(bool removeFromOD);

        void SetDataPointElement(IFieldBusDataPoint dataPoint, bool bWriteODEntry);

        /// <summary>
        /// Entries are read as COBIdInformation, with CobID, Index and DataInfoElement naming the
        /// owning device.
        /// </summary>
        ArrayList CobIdList { get; }

        void ChangePDOcobID(string cobPDO, string index, string parameterName);

        bool IsOpenInEditor { get; set; }

        bool EnableUpdateVisibleData { get; set; }

        void AddAllDataPointToObjectDictionary();

        IFieldBusDataPoint GetDataPointByAdress(string adressIndex);

        bool ExistNetworkVariableWithName(string nwName);

        void SyncDeviceDataWithDcfFile();

        void RemoveDataPointElement(IFieldBusDataPoint dataPoint);

        string GetOrderCode();

        string GetBusProtocolName();
    }
}
