/*
 * Object-dictionary access for a CANopen device configuration: indices, sub-objects and attributes
 * can be counted, read, edited and removed, commissioning data set, and PDO index lists queried.
 * CANopenSyntaxcheck obtains it by casting the object returned from
 * IFieldBusDataInfo.LoadConfiguration. It reads COB-IDs through GetAttributeValue with keys such
 * as an index plus "sub1", and walks GetTxPDOComIndexList, GetRxPDOComIndexList, GetSubIndexList
 * and GetSupportedBautrate.
 */
using System;
using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    [Serializable]
    public delegate void UpdateView_delegate(string objectIndex);

    public interface ICANopenConfiguration
    {

        string GetName();

        int GetIndexCount();

        string GetIndexValue(int internIdx);

        int GetSubObjectCount(int internIndex);

        int GetSubObjectCount(string index);
        
        string GetSubIndexValue(string indexValue, int subIdx);

        int GetAttribCount(string index, bool isSubIndex);

        string[] GetAttribute(string index, int countNumber, bool isSubIndex);

        string[] GetParameterActualValue(string uniqueID);

        string[] GetParameterDenotation(string strUniqueID);

        string[] GetParameterDefaultValue(string strUniqueID);

        string[] GetParameterRangeValues(string strUniqueID);

        int GetFileAttributeCount();

        string GetFileAttributeName(int index);

        string GetFileAttributeValue(int index);

        int GetGeneralFeaturesCount();

        string GetGeneralFeatureName(int index);

        string GetGeneralFeatureValue(int index);

        string GetNodeID();

        bool ExistIndex(string index);

        void AppendCANopenObject(string[] values);

        void RemoveObject(string strIndex);

        void RemoveSubObject(string objIndex, string subIndex);

        string GetSubObjectAttributeValue(string objIndex, string subIndex, string attributeName);

        bool AppendCANopenSubObject(string[] strValues);

        void EditCANOpenObject(string index, string subIndex, string newName, string newValue);

        void EditCANOpenObjectSubIndex(string index, string subIndex, string newName, string newSubIndex);

        void SetDescription(string index, string subIndex, string parameter, string description);

        string GetDescription(string sUniqueID);

        bool IsIECRelevant();

        int GetNetworkVarCount();

        string[] GetNetworkVars();

        /// <summary>
        /// The syntax check treats an empty result as unset and then reads "DefaultValue" for the
        /// same key.
        /// </summary>
        string GetAttributeValue(string index, string xmlAttrName);

        bool SetAttributeValue(string index, string xmlAttrName, string value);
        void SetDeviceCommisioning(int nodeID, string nodeName, string sBaudRate, int networkNumber, string sNetworkName, bool isManager);

        bool IsModified();

        void SetSynchronisationObject(string sWindowLength, string sCyclePeriode, string sSyncManager);

        void RemoveSynchronisationObject();

        /// <summary>
        /// The syntax check indexes two devices' results in parallel, so their order must match
        /// mapping positions.
        /// </summary>
        string[] GetSubIndexList(string hexIndex);

        bool IsValidEDS();

        string[] GetSuppDummyEntries();

        bool ExistDynamicChannel(string startIndex);

        ArrayList GetSortedDynamicChannelIndices();
        
        string GetDynChannelAttributeValue(string index, string xmlAttrName);

        string GetDynChannelStartIndex(string mainIndex);

        ArrayList GetSupportedBautrate();

        ArrayList GetTxPDOMappingIndexList();

        /// <summary>
        /// Returns a string array, while the RxPDO list below is an ArrayList; callers iterate both
        /// as strings.
        /// </summary>
        string[] GetTxPDOComIndexList();

        int GetMaxTxPDO();

        int GetMaxRxPDO();

        ArrayList GetRxPDOComIndexList();

        ArrayList GetRxPDOMappingIndexList();

        void SyncDeviceDataWithDcfFile();

        /// <summary>
        /// Subscribers receive an object index string.
        /// </summary>
        event UpdateView_delegate updateView_event;
    }
}
