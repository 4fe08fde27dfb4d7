/*
 * Object-dictionary access for a non-CANopen device configuration, shaped like
 * ICANopenConfiguration: indices, sub-objects and attributes can be read, objects appended, edited
 * and removed, and PDO index lists queried. It differs in returning every PDO index list and the
 * network variables as ArrayList. It also takes commissioning data without a baud rate, exposes
 * the node ID as a set-only property, and declares no update event.
 */
using System.Collections;

namespace Jalvolio.PowerMap.FieldBusProcessor
{
    public interface IEplConfiguration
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

        bool ExistIndex(string index);

        void AppendObject(string[] values);

        void RemoveObject(string strIndex);

        void RemoveSubObject(string objIndex, string subIndex);

        string GetSubObjectAttributeValue(string objIndex, string subIndex, string attributeName);

        bool AppendSubObject(string[] strValues);

        void EditObject(string index, string subIndex, string newName, string newValue);

        void SetDescription(string index, string subIndex, string parameter, string description);

        string GetDescription(string sUniqueID);

        bool IsIECRelevant();

        int GetNetworkVarCount();

        ArrayList GetNetworkVars();

        string GetAttributeValue(string index, string xmlAttrName);

        void SetDeviceCommisioning(int nodeID, string nodeName, int networkNumber, string sNetworkName, bool isManager);

        int DeviceNodeID { set; }

        bool IsModified();

        ArrayList GetSubObjectIndecesWithoutSub0(string mainIndexHex);

        bool IsValidEDS();

        ArrayList GetTxPDOMappingObjectIndices();

        ArrayList GetTxPDOCommunicationObjectIndices();

        ArrayList GetRxPDOMappingObjectIndices();

        ArrayList GetRxPDOCommunicationObjectIndices();

    }
}
