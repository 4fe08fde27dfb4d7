/*
 * One data point of a device: name, data type, address, access type, internal ID, level, input
 * direction, and the start index of a network array.
 */
namespace Jalvolio.PowerMap.FieldBusProcessor
{
    /// <summary>
    /// Interface that prepares all data and methods to use fieldbus dependent datapoints.</summary>
    public interface IFieldBusDataPoint
    {
        bool IsInput { get; set; }

        string GetDataType();

        string GetName();

        string GetInternalID();

        void SetInternalID(string id);

        string GetLevel();

        void SetName(string name);

        string GetAddress();

        void SetAdress(string adr);

        void SetNWArrayStartIndex(string startIndex);

        string GetNWArrayStartIndex();

        void SetAccessType(string accessType);

        string GetAccessType();

        void SetDatatype(string dataType);
    }
}
