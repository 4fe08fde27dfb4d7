/*
 * Network-level contract: loading, creating and saving network files, network identity, baud rate
 * and synchronisation, node management, PDO mapping and communication parameters, and links
 * between one node's RxPDOs and another's TxPDOs. Devices are reached either by internal index
 * (GetFieldBusDataInfoAt) or by position 0 to GetDataInfoCount() - 1 (GetDataInfoAtByCountIdx).
 * The ErrorMessageList set here is the shared sink for the syntax check's messages.
 */
using System;
using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    [Serializable]
    public delegate void updateVisibleData_delegate(int networkID, int internalID);

    [Serializable]
    public delegate bool checkNetworkID_delegate(int currentNetworkID, int newNetworkID);

    [Serializable]
    public delegate void dataPointElement_delegate(int infoElemID);

    [Serializable]
    public delegate void newErrorMessageInList_delegate();

    [Serializable]
    public delegate void emptyParameter_delegate();

    [Serializable]
    public delegate void linkToActiveResource_delegate(string msg, bool fLink);

    [Serializable]
    public delegate void networkVariable_delegate(string nvIndex);

    [Serializable]
    public delegate void tPDOObject_delegate(string objectIndex, bool rPDO);

    [Serializable]
    public delegate void tPDOObjectByID_delegate(int SenderId, string objectIndex, bool rPDO);

    public interface IFieldBus
    {
        bool IsNetworkModified();

        string LoadNetworkEtherCAT(string strFName);

        string LoadNetwork(string strFName);

        string NewNetwork(string strFName, string strTyp);

        void ReloadConfiguration(int internalNodeId);

        bool SaveNetwork(Defines.eSaveReason reason);

        string GetNetworkName();

        int GetNetworkID();

        string GetNetworkFile();

        void SetNetworkID(int networkID);

        void SetNetworkName(string name, bool isOpenPCS);

        string GetBusProtocolName();

        void InsertUserDefiniedIndex(string index, int intIndex);

        ArrayList GetUserDefiniedIndizes(int intIndex);

        void RemoveUserDefIndex(string userIndex, int intIndex);

        void DeleteNetwork();

        void SetBaudrate(string sBaudRate);

        void SetDescription(string sDescription);

        void SetSynchronization(string[] sync);

        string[] GetSynchronization();

        string GetDescription();

        string GetBaudrate();

        /// <summary>
        /// The syntax check iterates the result as COBIdInformation entries and compares every
        /// pair.
        /// </summary>
        ArrayList GetAllUsedCobIds();

        int GetDataInfoCount();

        /// <summary>
        /// Takes a device's internal index, the value that IFieldBusDataInfo.GetInternalIndex
        /// returns.
        /// </summary>
        IFieldBusDataInfo GetFieldBusDataInfoAt(int internIdx);

        /// <summary>
        /// Takes a position from 0 to GetDataInfoCount() - 1, independent of internal indices.
        /// </summary>
        IFieldBusDataInfo GetDataInfoAtByCountIdx(int countIndex);

        int AddNode(string fileName, bool save);

        void DeleteNode(int index);

        void RenameNode(int index, string newName);

        bool SetNodeInformation(int deviceNodeID);

        string GetIECConfigurationFile();

        object GetConfiguration(string confpath);

        int GetIntIndexByPath(string confpath);

        void ChangeMaster(int newMasterId, int oldMasterId, bool bMaster);

        int GetMasterNodeID();

        void ChangeDeviceDescription(int index, string newDescription);

        void ChangeDeviceNumber(int index, int newNodeID);

        int GetDeviceIDByInternalID(int internalID);

        int GetInternalIDByDeviceID(int deviceID);

        /// <summary>
        /// The syntax check calls this only after ExistTxPDOCOBIdInNetwork has returned exactly 1.
        /// </summary>
        IFieldBusDataInfo GetDataInfoElementToUniqueCOBId(string cobId);

        void SetPDOMapObject(int internalID, string odIndex, string odSubIndex, string[] sValues, bool rPDO);

        void SetPDOComParameter(int internalID, string sTxPDO, string[] slParamter);

        ArrayList GetPDOMapMainIndices(int internalID, bool rPDO);

        string GetPDOMapParameter(int internalID, string sMappingIndex, string sAttribute);

        ArrayList GetPDOMapSubIndices(int internalID, string sTxPDO, bool bForRPDO);

        string GetPDOComParameter(int internalID, string sPDOIndex, string sName);

        string[] GetTxPDOComParameterIndices(int internalID);

        void RemoveTxPDOComParameter(int internalID, string sODIndex);

        void RemoveTxPDO(int internalID, string sODIndex, bool rPDO);

        string[] GetRxPDOComParameterIndices(int internalID);

        void RemoveMapping(int internalID);

        void RemoveAllMapTxPDO(int internalID);

        void RemoveAllComParameter(int internalID);

        void RemoveAllNetworkVariables(int internalID);

        /// <summary>
        /// Returns a count: the syntax check treats 0 as no producer, 1 as unique and more as a
        /// clash.
        /// </summary>
        int ExistTxPDOCOBIdInNetwork(string sCobId);

        ArrayList GetMappedIOInformation(int ownInternalID, string referenceIOName);

        bool ExistConTxPDOToRxPDO(int ownInternalID, string rPDOComIndex);

        bool ExistConRxPDOToTxPDO(int ownInternalID, string tPDOComIndex);

        /// <summary>
        /// ValidateRxPDO passes false for rxPDO_ref and uses the result as an internal index.
        /// </summary>
        int GetConInternalNodeIdByPDO(int ownInternalID, string rPDOComIndex, bool rxPDO_ref);

        string GetConPDOMapIndexByPDO(int ownInternalID, string rPDOComIndex, bool rxPDO_ref);

        void SetConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int internalIDOfForeignNode, string tPDOMapIndexOfForeignNode);

        void SetConTxPDOToRxPDOMapIndex(int ownInternalID, string tPDOComIndex, int internalIDOfForeignNode, string rPDOMapIndexOfForeignNode);

        void DelConRxPDOToTxPDOMapIndex(int ownInternalID, string rPDOComIndex, int internalIDOfForeignNode, string tPDOMapIndexOfForeignNode);

        void FireUpdateVisibleData(int networkID, int internalNodeID);

        event updateVisibleData_delegate UpdateVisibleData_event;

        event checkNetworkID_delegate IsNetworkIDAlreadyExist_event;

        event emptyParameter_delegate NetworkIdHasChange_event;

        /// <summary>
        /// Has the same signature as checkNetworkID_delegate, so it can serve as a handler for
        /// IsNetworkIDAlreadyExist_event.
        /// </summary>
        bool IsNetworkIDAlreadyExist(int currentNetworkID, int newNetworkID);

        string WorkingPath { get; set; }

        int MaxDevicesNumber { get; }

        void SetErrorMessageList(ErrorMessageList errorMessages);

        ErrorMessageList GetErrorMessageList();

        bool IsLinkedToActiveResource { get; set; }
    }
}
