/*
 * Holds one I/Q data point as plain strings plus an input flag; no setter checks its value.
 * DataInfoElement.onNewDataPoint fills an instance from CANopen attributes, and RegisterDataPoint
 * uses the address to either add it or overwrite an existing entry.
 */
namespace Jalvolio.PowerMap.FieldBusProcessor {
    /// <summary>
    /// DataPointElement holds all necessary informations which are needed by an I or Q
    /// datapoint Element (ie. Input pin) which provides a defined datatype.
    /// </summary>
    public class DataPointElement : IFieldBusDataPoint {
        /// <summary>
        /// Set true by onNewDataPoint when the access type is "ro" or "rwr"; otherwise it stays
        /// false.
        /// </summary>
        private bool isInput;
        private string name = "";
        /// <summary>
        /// Address such as "1009sub0002"; lookups, updates and removals match it by plain string
        /// equality.
        /// </summary>
        private string adress = "";
        /// <summary>
        /// GetFreeDataPointId builds it from the owner's internal index and a counter from 100,
        /// e.g. owner 3 gives "3100"; GetDataPointAt compares it to its int argument as text.
        /// </summary>
        private string internalIndex = "";
        private string level = "";
        private string dataType = "";
        private string accessType = "";
        private string correspondingStartIndexNWArray = "";

        public DataPointElement() {
        }

        public bool IsInput {
            get { return isInput; }
            set { isInput = value; }
        }

        public string GetDataType() {
            return dataType;
        }

        public string GetName() {            
            return name;
        }

        public string GetInternalID() {
            return internalIndex;
        }
        
        public string GetLevel() {
            return level;
        }

        public string GetAddress() {
            return adress;
        }        

        public string GetNWArrayStartIndex() {
            return correspondingStartIndexNWArray;
        }

        public string GetAccessType() {
            return accessType;
        }
       
        public void SetName(string sName) {
            name = sName;
        }

        public void SetAdress(string adr) {
            adress = adr;
        }

        public void SetInternalID(string id) {
            internalIndex = id;
        }

        public void SetLevel(string level) {
            this.level = level;
        }

        public void SetDatatype(string sFieldbusDataType) {
            dataType = sFieldbusDataType;
        }
        
        public void SetAccessType(string aT) {
            accessType = aT;
        }

        public void SetNWArrayStartIndex(string startIndex) {
            this.correspondingStartIndexNWArray = startIndex;
        }
    }
}
