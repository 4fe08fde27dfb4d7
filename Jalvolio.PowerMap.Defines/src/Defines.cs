/*
 * Supplies shared string constants for the element, attribute and value names of ISO 15745-style
 * CANopen device and communication-network profile XML, numeric limits for object dictionary
 * indexes and COB-IDs, and static conversion helpers. Many helpers are built on ConvertToDecimal,
 * which parses integer text in several radixes and returns 2^32 as an error value instead of
 * throwing on a bad digit. Callers either test for that value or let it fall outside the ranges
 * they accept. ConvertToHexadecimalString goes the other way for non-negative numbers, and the
 * pair is used to normalise type codes and to move between PDO communication and mapping indexes.
 * An object dictionary entry with a sub index is written as the index, the text "sub" and the sub
 * index, and a separate sealed singleton holds one shared set of printer and page settings.
 */
using System;
using System.Linq;

namespace Jalvolio.PowerMap
{
    /// <summary>
    /// Holds only constants, private enums and static members and keeps no instance state, so
    /// nothing in it needs an instance.
    /// </summary>
    public class Defines
    {
         #region enums 
            private enum eParameter
            {
                parameterName = 0,
                denotation = 1,
                defaultValue = 2,
                actualValue = 3,
                lowLimit = 4,
                highLimit = 5
            };

            public enum eSaveReason
            {
                AddNode = 0,
                SetMasterOrDescription = 1,
                DeleteNode = 2,
                SaveAll = 3,
                SyntaxCheck = 4,
                RenameNode = 5,
                NodeChanges = 6,
                OnlyNetwork = 7,
            }
             #endregion

        #region XML values
        /// <summary>
        /// The standard XML Schema instance namespace URI, kept next to the name of the profile
        /// container root element.
        /// </summary>
        public const string TXT_NAMESPACE = "http://www.w3.org/2001/XMLSchema-instance";
        public const string TXT_CONTAINER_NAME = "ISO15745ProfileContainer";

        public const string TXT_PROFILE = "ISO15745Profile";
        public const string TXT_PROFILE_HEADER = "ProfileHeader";
        public const string TXT_PROFILE_BODY = "ProfileBody";
        public const string TXT_FILEINFO = "FileInfo";
        public const string TXT_DEVICE_INFO = "DeviceInfo";
        public const string TXT_PROFILE_IDENTIFICATION = "ProfileIdentification";
        public const string TXT_PROFILE_REVISION = "ProfileRevision";
        public const string TXT_PROFILE_NAME = "ProfileName";
        public const string TXT_PROFILE_SOURCE = "ProfileSource";
        public const string TXT_PROFILE_CLASS_ID = "ProfileClassID";
        public const string TXT_REFERENCE = "ISO15745Reference";
        public const string TXT_PART = "ISO15745Part";
        public const string TXT_EDITION = "ISO15745Edition";
        public const string TXT_PROFILE_TECHNOLOGY = "ProfileTechnology";
       
        /* identification strings */
        public const string TXT_CAN_DEVICE_PROFILE_IDENTIFIKATION = "CAN device profile";
        public const string TXT_CAN_COMM_PROFILE_IDENTIFIKATION = "CAN comm net profile";
        public const string TXT_DEVICE_CLASS_ID = "Device";
        public const string TXT_COMM_CLASS_ID = "CommunicationNetwork";

        /* attribute names*/
        public const string TXT_UNIQUE_ID = "uniqueID";
        public const string TXT_ID = "ID";
        public const string TXT_ACCESS = "access";

        public const string TXT_APP_PROCESS = "ApplicationProcess";
        public const string TXT_PARAMETER_LIST = "parameterList";
        public const string TXT_PARAMETER = "parameter";

        public const string TXT_PHYSICAL_LAYER = "PhysicalLayer";
        public const string TXT_TRANSPORT_LAYERS = "TransportLayers";
        public const string TXT_APPLICATION_LAYERS = "ApplicationLayers";
        public const string TXT_NETWORK_MANAGEMENT = "NetworkManagement";
        public const string TXT_GENERAL_FEATURES = "CANopenGeneralFeatures";
        public const string TXT_MASTER_FEATURES = "CANopenMasterFeatures";
        public const string TXT_CANOPEN_OBJECT_LIST = "CANopenObjectList";

        
        public const string TXT_VALUE = "value";

        public const string TXT_SUPPORTED_BAUDRATE = "supportedBaudRate";

        public const string TXT_DEVICE_FUNCTION = "DeviceFunction";
        public const string TXT_DEVICE_IDENTIFICATION = "DeviceIdentity";

        /* FileInfo parameter*/
        public const string TXT_FILE_NAME = "fileName";
        public const string TXT_FILE_VERSION = "fileVersion";
        public const string TXT_FILE_REVISION = "fileRevision";
        public const string TXT_EDS_VERSION = "EDSVersion";
        public const string TXT_FILE_DESCRIPTION = "Description";
            public const string TXT_FILE_CREATION_TIME = "CreationTime";
            public const string TXT_FILE_CREATION_DATE = "CreationDate";
            public const string TXT_FILE_CREATOR = "Creator";
            public const string TXT_FILE_CREATED_BY = "CreatedBy";
            public const string TXT_FILE_MODIFICATION_TIME = "ModificationTime";
            public const string TXT_FILE_MODIFICATION_DATE = "ModificationDate";
            public const string TXT_FILE_MODIFIED_BY = "ModifiedBy";
            
            public const string TXT_FILE = "file";

        /* DeviceInfo parameter*/

        public const string TXT_VENDOR_NAME = "vendorName";
        public const string TXT_VENDOR_ID = "vendorID";
        public const string TXT_VENDOR_NUMBER = "vendorNumber";
        public const string TXT_PRODUCT_NAME = "productName";
        public const string TXT_PRODUCT_ID = "productID";
        public const string TXT_PRODUCT_NUMBER = "productNumber";
        public const string TXT_ORDER_NUMBER = "orderNumber";
        public const string TXT_ORDER_CODE = "orderCode";
        public const string TXT_SPECIFIC_REVISION = "specificationRevision";
        public const string TXT_REVISION_NUMBER = "RevisionNumber";
        public const string TXT_READONLY = "readOnly";
       
        /* capabilities */
        public const string TXT_DEVICE_CAPABILITIES = "capabilities";
        public const string TXT_CHARATERISTIC_LIST = "characteristicsList";
        public const string TXT_CHARATERISTIC = "characteristic";
        public const string TXT_CHARATERISTIC_NAME = "characteristicName";
        public const string TXT_CHARATERISTIC_CONTENT = "characteristicContent";
       
        /* labels */
        public const string TXT_GLABEL = "g_labels";
        public const string TXT_LABEL = "label";
        public const string TXT_LANGUAGE = "lang";
        public const string TXT_USEN_LANGUAGE = "us_en";

        /* object identification parameters */
        
        public const string TXT_MANDANTORY_OBJECTS = "MandatoryObjects";
        public const string TXT_SUPPORTED_OBJECTS = "SupportedObjects";
        public const string TXT_CANOPEN_OBJECT = "CANopenObject";
        public const string TXT_OPTIONAL_OBEJCTS = "OptionalObjects";
        public const string TXT_MANUFACTURER_OBJETCS = "ManufacturerObjects";
        public const string TXT_INDEX = "index";
        public const string TXT_SUBINDEX = "subIndex";
        public const string TXT_PARAMETER_NAME = "ParameterName";
        public const string TXT_PARAMETER_VALUE = "ParameterValue";
        /// <summary>
        /// Differs from TXT_PARAMETER_VALUE only by the space, so the two strings never compare
        /// equal.
        /// </summary>
        public const string TXT_PARAMETER_BLANK_VALUE = "Parameter Value";
        public const string TXT_ACTUAL_VALUE = "actualValue";
        public const string TXT_NAME = "name";

        public const string TXT_OBJECT_TYPE = "ObjectType";
        public const string TXT_DATA_TYPE = "dataType";
        public const string TXT_LOW_LIMIT = "LowLimit";
        public const string TXT_HIGH_LIMIT = "HighLimit";
        public const string TXT_ACCESS_TYPE = "AccessType";
        public const string TXT_DEFAULT_VALUE = "DefaultValue";
        public const string TXT_PDO_MAPPING = "PDOMapping";
		
        public const string TXT_OBJ_FLAG = "objFlags";

        /* sub object identification*/
            public const string TXT_SUB_NUMBER = "subNumber";
            public const string TXT_SUB_OBJECT = "CANopenSubObject";
            public const string TXT_DUMMY_USAGE = "dummyUsage";
            public const string TXT_DUMMY_000 = "Dummy000";
            public const string TXT_DUMMY = "Dummy";
            public const string TXT_ENTRY = "entry"; 

        /* General section */

            public const string TXT_DYNAMIC_CHANNEL_SUPPORT = "DynamicChannelsSupported";
            public const string TXT_GRANULARITY = "Granularity";
            public const string TXT_SELF_STARTING_DEVICE = "selfStartingDevice";
            public const string TXT_SDO_REQUESTING = "SDORequestingDevice";
            public const string TXT_NROF_RXPDO = "nrOfRxPDO";
            public const string TXT_NROF_TXPDO = "nrOfTxPDO";
            public const string TXT_BOOTUP_SLAVE = "bootUpSlave";
            public const string TXT_SIMPLE_BOOTPUP_SLAVE = "SimpleBootUpSlave";
            public const string TXT_LAYER_SERVICE_SLAVE = "layerSettingServiceSlave";
            public const string TXT_LSS_SUPPORTED = "LSS_Supported";

        /* Master section */

            public const string TXT_SIMPLE_BOOTPUP_MASTER = "SimpleBootUpMaster";
            public const string TXT_BOOTUP_MASTER = "bootUpMaster";
            public const string TXT_DYNAMIC_CHANNELS = "DynamicChannels";
            public const string TXT_DYNAMIC_CHANNEL = "DynamicChannel";
            public const string TXT_NET_VAR_ARRAY = "NetVarArray";
            public const string TXT_NROF_SEG = "NrOfSeg";
            public const string TXT_DIR = "Dir";
            public const string TXT_RANGE = "Range";
            public const string TXT_MAX_CNT = "MaxCnt";
            public const string TXT_PPOFFSET = "PPOffset";

            public const string TXT_START_INDEX = "startIndex";
            public const string TXT_END_INDEX = "endIndex";
            public const string TXT_MAX_NUMBER = "maxNumber";
            public const string TXT_OFFSET_ADDRESS = "addressOffset";
            /// <summary>
            /// Separator between index and sub index in the combined form, e.g. "6000sub1";
            /// GetIOSectionByDefaultValue builds this form and GetSubIndexFromODIndex splits it.
            /// </summary>
            public const string TXT_SUB = "sub";
            public const string TXT_DENOTATION = "denotation";
        
        /* Enumerations */
            public const string TXT_ALLOWED_VALUES = "allowedValues";
            public const string TXT_MIN_VALUE = "minValue";
            public const string TXT_MAX_VALUE = "maxValue";

        /* data types */

            public const string TXT_BOOLEAN = "Boolean";
            /// <summary>
            /// These readable names, together with "Boolean" above, are the exact keys
            /// ConvertReadableToCANopenDataType maps to hex type codes; ConvertDataTypeToReadable
            /// only ever returns the 8-, 16- and 32-bit ones.
            /// </summary>
            public const string TXT_INT8 = "Integer 8";
            public const string TXT_INT16 = "Integer 16";
            public const string TXT_INT24 = "Integer 24";
            public const string TXT_INT32 = "Integer 32";
            public const string TXT_INT40 = "Integer 40";
            public const string TXT_INT48 = "Integer 48";
            public const string TXT_INT56 = "Integer 56";
            public const string TXT_INT64 = "Integer 64";
            public const string TXT_UNSING8 = "Unsigned 8";
            public const string TXT_UNSING16 = "Unsigned 16";
            public const string TXT_UNSING24 = "Unsigned 24";
            public const string TXT_UNSING32 = "Unsigned 32";
            public const string TXT_UNSING40 = "Unsigned 40";
            public const string TXT_UNSING48 = "Unsigned 48";
            public const string TXT_UNSING56 = "Unsigned 56";
            public const string TXT_UNSING64 = "Unsigned 64";
            public const string TXT_FLOAT = "Float (32)";

        /* access type*/

            public const string TXT_RO = "ro";
            public const string TXT_WO = "wo";
            public const string TXT_RW = "rw";
            public const string TXT_RWR = "rwr";
            public const string TXT_RWW = "rww";
            public const string TXT_NOACCESS = "noAccess";
            public const string TXT_CONST = "const";
            /// <summary>
            /// Inputs recognised by ConvertParamAccess2ObjectAccessType; the switch there is
            /// case-sensitive, so "Write" must keep its capital W to match.
            /// </summary>
            public const string TXT_READ = "read";
            public const string TXT_READ_WRITE = "readWrite";
            public const string TXT_WRITE = "Write";
            /// <summary>
            /// Display labels that ConvertReadableToCANopenAccessType turns back into the short
            /// codes "ro" and "rww".
            /// </summary>
            public const string TXT_NW_RO = "RO (process input)";
            public const string TXT_NW_RWW = "RWW (process output)";

        /* file extension */
            public const string TXT_XML_EXTENTION = ".xdc";

        /* IEC types */
            public const string TXT_TYPE = "Type";
            public const string TXT_BAUD_RATE = "baudRate";
            public const string TXT_BAUD_RATE_10 = "BaudRate_10";
            public const string TXT_BAUD_RATE_20 = "BaudRate_20";
            public const string TXT_BAUD_RATE_50 = "BaudRate_50";
            public const string TXT_BAUD_RATE_125 = "BaudRate_125";
            public const string TXT_BAUD_RATE_250 = "BaudRate_250";
            public const string TXT_BAUD_RATE_500 = "BaudRate_500";
            public const string TXT_BAUD_RATE_800 = "BaudRate_800";
            public const string TXT_BAUD_RATE_1000 = "BaudRate_1000";
            public const string TXT_10_KBPS = "10 kbps";
            public const string TXT_20_KBPS = "20 kbps";
            public const string TXT_50_KBPS = "50 kbps";
            public const string TXT_100_KBPS = "100 kbps";
            public const string TXT_125_KBPS = "125 kbps";
            public const string TXT_250_KBPS = "250 kbps";
            public const string TXT_500_KBPS = "500 kbps";
            public const string TXT_800_KBPS = "800 kbps";
            public const string TXT_1000_KBPS = "1000 kbps";

            public const string TXT_GSIMPLE = "g_simple";
            /// <summary>
            /// IEC elementary type names that ConvertCANopenDataTypeToIECStringType produces and
            /// ConvertIECStringTypeToCANopenDataType reads; BYTE, WORD, DWORD and LWORD appear in
            /// neither switch.
            /// </summary>
            public const string TXT_BOOL = "BOOL";
            public const string TXT_SINT = "SINT";
            public const string TXT_INT = "INT";
            public const string TXT_DINT = "DINT";
            public const string TXT_LINT = "LINT";
            public const string TXT_UINT = "UINT";
            public const string TXT_USINT = "USINT";
            public const string TXT_UDINT = "UDINT";
            public const string TXT_ULINT = "ULINT";
            public const string TXT_REAL = "REAL";
            public const string TXT_BYTE = "BYTE";
            public const string TXT_WORD = "WORD";
            public const string TXT_DWORD = "DWORD";
            public const string TXT_LWORD = "LWORD";

        /* Device comissioning */
        public const string TXT_DEVICE_COMMISSIONING = "deviceCommissioning";
        public const string TXT_INI_DEVICE_COMMISSIONING = "DeviceComissioning";
        public const string TXT_NODEID = "nodeID";
        public const string TXT_NODE_NAME = "nodeName";
        public const string TXT_ACTUAL_BAUDRATE = "actualBaudRate";
        public const string TXT_NETWORK_NUMBER = "networkNumber";
        public const string TXT_NET_NUMBER = "netNumber";
        public const string TXT_NETWORK_NAME = "networkName";
        public const string TXT_CANOPEN_MANAGER = "CANopenManager";
        public const string TXT_COBID_SYNC = "COB-ID Sync message";
        public const string TXT_SYNC_WINDOW_LENGTH = "Snyc. Window Legth";
        public const string TXT_SNY_CYCLE_PERIODE = "Sync. Cycle periode";
        public const string TXT_EPL_GENERAL_FEATURES = "PowerlinkGeneralFeatures";

        /* communication network profile tags*/
        public const string TXT_ODINDEX = "odIndex";
        public const string TXT_COM_PARAMETER = "CommunicationParameter";
        public const string TXT_COBID = "COBID";
        public const string TXT_TRANS_TYPE = "TransmissionType";
        public const string TXT_INHIBIT_TIME = "InhibitTime";
        public const string TXT_EVENT_TIME = "eventTimer";
        public const string TXT_IO_ODINDEX = "IO_odIndex";
        public const string TXT_IO_NAME = "IO_Name";
        public const string TXT_IO_ACCESS = "IO_Access";
        public const string TXT_IO_DATATYPE = "IO_DataType";
        public const string TXT_PDO_COBID = "COB-ID used by PDO";
        public const string TXT_PDO_TRANSMISSIONTYPE = "transmission type";
        public const string TXT_PDO_INHIBITTIME = "inhibit time";
        public const string TXT_PDO_EVENTTIMER = "event timer";
        /* other strings */
        public const string TXT_APPLICATION = "Networks";
        public const string TXT_CANOPEN = "CANopen";
        public const string TXT_EPL = "EPL";
        public const string TXT_ETHERCAT = "EtherCAT";


            public const string TXT_JALVOLIO_NAME = "jalvolio Software GmbH";
            public const string TXT_JALVOLIO_POWERMAP = "PowerMap by jalvolio Software GmbH";
            public const string TXT_MODIFIED_BY_POWERMAP = "Modified by Tool PowerMap ";

        #endregion

        #region defines
        /// <summary>
        /// ConvertToDecimal checks each character against one of these sets with IndexOf, which is
        /// case-sensitive, so it upper-cases its input first to let "a".."f" match.
        /// </summary>
        public const string HexDigits = "0123456789ABCDEF";
        public const string DecDigits = "0123456789";
        public const string OctDigits = "01234567";
        public const string BinDigits = "01";

        /// <summary>
        /// ConvertToDecimal tests "0x" first, then "16#", then a bare leading "0" (octal), then
        /// "8#" and "2#"; anything else is decimal.
        /// </summary>
        public const string HexPrefix16 = "16#";
        public const string OctPrefix8 = "8#";
        public const string BinPrefix2 = "2#";
        public const string HexPrefix = "0x";


        /* some canobject dictionary defines according to Gateway profile specification
         * CiA 445, see CANopenIEC_GatewayProfile_CiA445_V11f.pdf */
        public const int TPDO_Comm_MinIndex_Dec = 0x1800;
        public const int TPDO_Comm_MaxIndex_Dec = 0x19FF;
        /// <summary>
        /// Each mapping range starts exactly 0x200 (512, OverallMaxNumberOfPDOs) above its
        /// communication range, e.g. 0x1800 + 0x200 = 0x1A00 and 0x1400 + 0x200 = 0x1600;
        /// CalculateMappIndexFromCommIndex and its inverse rely on this offset.
        /// </summary>
        public const int TPDO_Mapp_MinIndex_Dec = 0x1A00;
        public const int TPDO_Mapp_MaxIndex_Dec = 0x1BFF;
        public const int RPDO_Comm_MinIndex_Dec = 0x1400;
        public const int RPDO_Comm_MaxIndex_Dec = 0x15FF;
        public const int RPDO_Mapp_MinIndex_Dec = 0x1600;
        public const int RPDO_Mapp_MaxIndex_Dec = 0x17FF;
        public const int NW_MinIndex_Dec = 0xA000;
        public const int NW_MaxIndex_Dec = 0xAFFF;
       

        /// <summary>
        /// The first two hex digits of each range's start index above: 0x1800, 0x1400, 0x1A00 and
        /// 0x1600.
        /// </summary>
        public const string TPDO_Comm_Prefix = "18";
        public const string RPDO_Comm_Prefix = "14";
        public const string TPDO_MappPrefix = "1A";
        public const string RPDO_MappPrefix = "16";

        /// <summary>
        /// Equals both the number of indexes in each range above (0x19FF - 0x1800 + 1 = 512) and
        /// the offset between communication and mapping indexes.
        /// </summary>
        public const int    OverallMaxNumberOfPDOs = 512;
        public const int    MaxNumberOfBitsInPDOs = 64;
        public const int    MaxSubIndexInNetVarArray = 0xFE;

        /// <summary>
        /// Token that IsMacroFormula and EvaluateFormula look for after upper-casing and removing
        /// "$" and whitespace, so "$NODEID+0x180" matches.
        /// </summary>
        public const string MacroNodeID = "NODEID";

        /// <summary>
        /// In hex these bounds are 0x181 and 0x57F.
        /// </summary>
        public const int    FirstValidCobIdForPDOs = 385;
        public const int    LastValidCobIdForPDOs = 1407;

        public const int    MAX_CANOPEN_DEVICES = 128;
        public const int    MAX_EPL_DEVICES = 256;

        public const int    Max_User_Def_Index = 20;//lets start with 20
        #endregion
        
        #region converters
        // decimal converter 
        
        public static long ConvertToDecimal(string number)
        {
            // Converts text to a long in base 16, 8, 2 or 10 chosen from its prefix; a null
            // argument fails at the first ToUpper call.
            long y = 0;
            int num_len;
            int prefix =0;
            string digits;
            bool bMinus = false;

            // Upper-casing makes "0x" match HexPrefix.ToUpper() and lowercase hex digits match
            // HexDigits; spaces, tabs and newlines are dropped anywhere in the string, so "0x 1a"
            // reads as 26.
            number = number.ToUpper();
            number = number.Replace(" ", "");
            number = number.Replace("\t", "");
            number = number.Replace("\n", "");
            // Only one leading minus is taken; the sign is applied after all digits have been
            // summed.
            if (number.StartsWith("-"))
            {
                bMinus = true;
                number = number.Substring(1);
            }
            // The "0X" test has to come before the bare leading-zero test below, otherwise "0x1A"
            // would be taken as octal and fail on the "X".
            if (number.StartsWith(HexPrefix.ToUpper()))
            {
                number = number.Substring(2);
                prefix = 16;
                digits = HexDigits;
            }
            else if (number.StartsWith(HexPrefix16))
            {
                number = number.Substring(HexPrefix16.Length);
                prefix = 16;
                digits = HexDigits;
            }
            else if (number.StartsWith("0"))
            {
                // Any other leading zero means octal, so "010" is 8 and "017" is 15; a lone "0"
                // leaves an empty string, the loop does not run and the result is 0.
                number = number.Substring(1);
                prefix = 8;
                digits = OctDigits;
            }
            else if (number.StartsWith(OctPrefix8))
            {
                number = number.Substring(OctPrefix8.Length);
                prefix = 8;
                digits = OctDigits;
            }
            else if (number.StartsWith(BinPrefix2))
            {
                number = number.Substring(BinPrefix2.Length);
                prefix = 2;
                digits = BinDigits;
            }
            else
            {
                // Empty input (or input made only of whitespace) ends up here with no digits and
                // returns 0.
                prefix = 10;
                digits = DecDigits;
            }
            num_len = number.Length;
            // Digits are read right to left with weight prefix^(num_len - (i + 1)); for hex "1A"
            // the loop adds 10 * 1 for 'A', then 1 * 16 for '1', giving 26.
            for (int i = num_len - 1; i >= 0; i--)
            {
                char c = number[i];
                if (digits.IndexOf(c) == -1)
                {
                    // The error value 4294967296 is returned before the sign is applied, so
                    // "-0xZZ" still yields the positive error value rather than its negative.
                    return (long)Math.Pow(2, 32);
                }
                int val = c;
                // 'A' - 10 is 55, so 'A' becomes 10 and 'F' becomes 15; characters below 'A' are
                // decimal digits and have '0' subtracted.
                if (val >= 'A')
                {
                    val -= 'A' - 10;
                }
                else
                {
                    val -= '0';
                }
                long multipliant = (long)Math.Pow(prefix, num_len - (i + 1));
                
                y += val * multipliant;
            }

            // Because negation happens last, "-0x10" gives -16 and "-017" gives -15.
            if (bMinus)
            {
                y = -y;
            }

            return y;
        }

        // hex converter 
        public static string ConvertToHexadecimalString(long number)
        {
            // Produces uppercase hex with no prefix and no leading zeros; for zero or any negative
            // number both loops are skipped and the fallback below returns "0".
            string hexText = "";
            long lHelpNumb = 1;
            int iCntValue = 0;

            // Counts hex digits by multiplying a power of 16 while it stays at or below the
            // number; for 255 the values 1 and 16 pass and 256 stops, giving 2 digits.
            for (; (lHelpNumb <= number); lHelpNumb *= 16)
            {
                iCntValue++;
            }
            // Emits the most significant digit first, then subtracts its share: 255 / 16 = 15
            // gives 'F' and leaves 15, and 15 / 1 = 15 gives the second 'F', so "FF".
            for (int i = iCntValue - 1; i >= 0; i--)
            {
                long lHelp = (long)Math.Pow(16, i);

                long lHelp2 = number / lHelp;
                char c;
                if (lHelp2 < 10)
                {
                    c = (char)('0' + lHelp2);
                }
                else
                {
                    // '7' is 55 in character code, so 10 becomes 'A' and 15 becomes 'F'.
                    c = (char)('7' + lHelp2);
                }
                number -= lHelp * lHelp2;
                hexText += c;
            }

            // Covers 0 and negative input, for which no digits were produced.
            if (hexText.Length == 0)
            {
                hexText = "0";
            }

            return hexText;
        }

        #region epl access typy converter
        public static string ConvertReadableToCANopenAccessType(string readableAccessType)
        {
            // Any value other than the two display labels, including codes that are already short
            // such as "rw", is passed through unchanged.
            switch (readableAccessType)
            {
                case TXT_NW_RO:
                    return TXT_RO;

                case TXT_NW_RWW:
                    return TXT_RWW;

                default:
                    return readableAccessType;
            }
        }

        /// <summary>
        /// according to UNINT field in process data ch. 5 it is supposed to include unions or structs
        /// we extend it to all the data types defined by Ethernet Powerlink
        /// </summary>
        /// <param name="dataTypeString">the CANopen data type</param>
        /// <returns>length of data in Bit</returns>
        public static int GetDataSizeFromDataType(string dataTypeString)
        {
            int result;    // for the length of data in Bit

            // The type code goes through ConvertToDecimal, so "0x0007", "0x7" and "7" all select
            // the 32-bit case; the cast to int is applied before matching.
            switch ((int)ConvertToDecimal(dataTypeString))
            {
                case 0x0001:            // BOOLEAN
                    result = 1;
                    break;

                case 0x0002:            // INTEGER8
                    result = 8;
                    break;

                case 0x0003:            // INTEGER16
                    result = 16;
                    break;

                case 0x0004:            // INTEGER32
                    result = 32;
                    break;

                case 0x0005:            // UNSIGNED8
                    result = 8;
                    break;

                case 0x0006:            // UNSIGNED16
                    result = 16;
                    break;

                case 0x0007:            // UNSIGNED32
                    result = 32;
                    break;

                case 0x0008:            // REAL32
                    result = 32;
                    break;

                case 0x0015:            // Integer64
                    result = 64;
                    break;

                case 0x00A4:            // unionINTEGER8
                    result = 8;
                    break;

                case 0x00A5:            // unionINTEGER16
                    result = 16;
                    break;

                case 0x00A6:            // unionINTEGER32
                    result = 32;
                    break;

                case 0x00A7:            // unionUNSIGNED64
                    result = 64;
                    break;

                
                default:
                    result = -1;    // result is indefined 
                    break;
            }

            return result;

        }
        #endregion

        #region definition access type 
        public static string ConvertParamAccess2ObjectAccessType(string sAccess)
        {
            // Maps parameter access words to object access codes (read to ro, Write to wo,
            // readWrite to rw, noAccess to const); any other text is returned unchanged.
            switch (sAccess)
            {
                case Defines.TXT_READ:
                    return TXT_RO;

                case Defines.TXT_WRITE:
                    return TXT_WO;

                case Defines.TXT_READ_WRITE:
                    return TXT_RW;

                case Defines.TXT_NOACCESS:
                    return TXT_CONST;

                default:
                    return sAccess;
            }

        }
        #endregion definition access type

        
        public static string ConvertCANopenDataTypeToIECStringType(string sTypeNumber)
        {
            // Normalises the code by parsing it and printing it again as hex, so "0x0007", "0x07"
            // and "7" all become "7"; a two-digit code needs a hex prefix, since "10" without one
            // is decimal 10, prints as "A" and ends in "Unknown".
            switch (Defines.ConvertToHexadecimalString(Defines.ConvertToDecimal(sTypeNumber)))
            {
                case "1":
                    return TXT_BOOL;
                case "2":
                    return TXT_SINT;
                case "3":
                    return TXT_INT;
                case "4":
                case "10":
                    return TXT_DINT;
                case "5":
                    return TXT_USINT;
                case "6":
                    return TXT_UINT;
                case "7":
                case "1A":
                    return TXT_UDINT;
                case "8":
                    return TXT_REAL;
                case "12":
                case "13":
                case "15":
                    return TXT_LINT;
                case "14":
                    return TXT_ULINT;
                default:
                    return "Unknown";
            }
        }

        public static string ConvertIECStringTypeToCANopenDataType(string sIECType)
        {
            // Reverse of the mapping above for ten IEC names; any other name returns "1", which
            // ConvertToDecimal reads as the same value as "0x0001".
            switch (sIECType)
            {
                case TXT_BOOL:
                    return "0x0001";
                case TXT_SINT:
                    return "0x0002";
                case TXT_INT:
                    return "0x0003";
                case TXT_DINT:
                    return "0x0004";
                case TXT_USINT:
                    return "0x0005";
                case TXT_UINT:
                    return "0x0006";
                case TXT_UDINT:
                    return "0x0007";
                case TXT_REAL:
                    return "0x0008";
                case TXT_LINT:
                    return "0x0012";
                case TXT_ULINT:
                    return "0x0014";
                default:
                    return "1";
            }
        }
        #region data type 
        public static string ConvertDataTypeToReadable(string typNumber)
        {
            // Handles only codes 1 to 7; subtracting 1 turns them into switch cases 0 to 6.
            long lTypeNumber = ConvertToDecimal(typNumber);
            long lHelp = lTypeNumber - 1;

            // This guard runs before the cast to uint, so out-of-range codes and the parse error
            // value return the original text instead of wrapping into a large unsigned number.
            if (lHelp < 0 || lHelp > 6)
            {
                return typNumber;
            }
            switch ((uint)lHelp)
            {
                case 0:
                    return TXT_BOOL;
                case 1:
                    return TXT_INT8;
                case 2:
                    return TXT_INT16;
                case 3:
                    return TXT_INT32;
                case 4:
                    return TXT_UNSING8;
                case 5:
                    return TXT_UNSING16;
                case 6:
                    return TXT_UNSING32;
                default:
                    return typNumber;
            }

        }

        public static string ConvertReadableToCANopenDataType(string readableDataType)
        {
            // Needs an exact, case-sensitive match on the readable names declared above; anything
            // else returns "1".
            switch (readableDataType)
            {
                case TXT_BOOLEAN:
                    return "0x0001";

                case TXT_INT8:
                    return "0x0002";

                case TXT_INT16:
                    return "0x0003";

                case TXT_INT32:
                    return "0x0004";
                
                case TXT_UNSING8:
                    return "0x0005";

                case TXT_UNSING16:
                    return "0x0006";

                case TXT_UNSING32:
                    return "0x0007";

                case TXT_FLOAT:
                    return "0x0008";

                case TXT_INT24:
                    return "0x0010";

                case TXT_INT40:
                    return "0x0012";

                case TXT_INT48:
                    return "0x0013";

                case TXT_INT56:
                    return "0x0014";

                case TXT_INT64:
                    return "0x0015";

                case TXT_UNSING24:
                    return "0x0016";

                case TXT_UNSING40:
                    return "0x0018";
                
                case TXT_UNSING48:
                    return "0x0019";
                
                case TXT_UNSING56:
                    return "0x001A";
                
                case TXT_UNSING64:
                    return "0x001B";

                default:
                    return "1";
            }
        }
        #endregion

        #region some code for the epl and the modular profiles
        #region using number areas in comm index to get mapp index of get mapp index from comm index for EPL and modular profile
        public static string CalculateMappIndexFromCommIndex(string PDOCommIndex)
        {
            // Parses the index as hex and adds 512: "1800" gives 6144 + 512 = 6656, printed as
            // "1A00"; Convert.ToInt32 throws FormatException for non-hex text.
            return ConvertToHexadecimalString(System.Convert.ToInt32(PDOCommIndex, 16) + Defines.OverallMaxNumberOfPDOs);
        }

        public static string CalculateCommIndexFromMappIndex(string PDOMappIndex)
        {
            // Inverse of the method above: "1A00" gives 6656 - 512 = 6144, printed as "1800"; a
            // result below zero is printed as "0".
            return ConvertToHexadecimalString(System.Convert.ToInt32(PDOMappIndex, 16) - Defines.OverallMaxNumberOfPDOs);
        }
        #endregion
        #region macro node id calculation
        public static bool IsMacroFormula(string text)
        {
            // True only when the cleaned text contains both the node id token and a "+", in either
            // order, so "0x180+NODEID" qualifies and "NODEID" alone does not.
            text = text.ToUpper();
            string sRmfTxt = text.Replace("$", "").Replace(" ", "").Replace("\t", "").Replace("\n", "");
            string sNodeID = Defines.MacroNodeID.ToUpper();

            int iPosNodeID = sRmfTxt.IndexOf(sNodeID);
            int iPosPlus = sRmfTxt.IndexOf("+");

            return iPosNodeID == -1 ? false : iPosPlus == -1 ? false : true;

        }

        public static long EvaluateFormula(string cANIdFormula, int nodeID)
        {
            // Computes a value from either a plain number or a "NODEID + number" formula; -1
            // signals failure to the caller.
            long lReturn = 0;
            cANIdFormula = cANIdFormula.ToUpper();

            string dummy = cANIdFormula.Replace("$", "");
            // remove whitespaces to get only the numbers
            dummy = dummy.Replace(" ", "");
            // remove the tabs to get only the numbers
            dummy = dummy.Replace("\t", "");
            // remove the new lines to get only the numbers
            dummy = dummy.Replace("\n", "");

            string sNodeID = Defines.MacroNodeID.ToUpper();
            long ltmp;
            // check for addition
            int iPlus = dummy.IndexOf("+");
            // is there an addition existing?
            if (iPlus != -1)
            {
                // cut the string to get the two parts of the addition operation
                string cANIdFormula1 = dummy.Substring(0, iPlus);
                string cANIdFormula2 = dummy.Substring(iPlus + 1);
                string cleanedText;
                // if the first part of the addition contains the node id, its the second part of the addition operation which contains the value
                if (cANIdFormula1.IndexOf(sNodeID) != -1)
                {
                    cleanedText = cANIdFormula2;
                }
                // if the second part of the addition contains the node id, its the first part of the addition operation which contains the value
                else if (cANIdFormula2.IndexOf(sNodeID) != -1)
                {
                    cleanedText = cANIdFormula1;
                }
                // if no part of the addition contains the node id, the xdc file is corrupt
                else
                {
                    // Returns -1 when neither side of the first "+" contains the node id token.
                    return (-1);
                }
                // Only the first "+" splits the text, so for "NODEID+1+2" the remaining part "1+2"
                // holds a non-digit and returns the error value, which becomes -1.
                ltmp = Defines.ConvertToDecimal(cleanedText);
                // Worked case: "$NODEID+0x180" with node 5 becomes "NODEID+0X180", then 0X180 is
                // parsed as 384, and 384 + 5 = 389 is returned.
                if (ltmp == -1 || ltmp == ((long)Math.Pow(2, 32)))
                {
                    return (-1);
                }
                lReturn = ltmp + nodeID;
            }
            // no addition existing, so only extract the value
            else
            {
                // Without a "+", text such as "NODEID" alone is not a number and also ends as -1;
                // a literal "-1" yields -1 as well.
                lReturn = Defines.ConvertToDecimal(dummy);
                if (lReturn == ((long)Math.Pow(2, 32)))
                {
                    return (-1);
                }
            }


            return lReturn;
        }
        #endregion //macro node id calc
        #region get Sub index from obj index
        public static void GetSubIndexFromODIndex(string odIndex, ref string odIndexWithoutSub, ref string subIndex)
        {
            // Empty input leaves both ref arguments exactly as the caller passed them.
            if (odIndex.Length == 0)
                return;

            // A plain four-character index such as "1A00" clears the sub index; the split below
            // then gives a single part and changes nothing more.
            if (odIndex.Length == 4)
            {
                odIndexWithoutSub = odIndex;
                subIndex = "";
            }

            // Split treats "sub" as three separate separator characters, so "1A00sub3" splits into
            // "1A00", "", "" and "3", and the sub index is found at position 3.
            string[] split = odIndex.Split(Defines.TXT_SUB.ToCharArray());

            // Fewer than four parts means no sub index was found, and the ref values are left
            // unchanged.
            if (split.Length > 3)
            {
                odIndexWithoutSub = split[0];
                // A sub index of "0" leaves subIndex at the caller's value, while the index part
                // is still stored.
                if (!split[3].Equals("0"))
                {
                    subIndex = split[3];
                }
            }
        }
        #endregion
		
        #region get IO section by default value
        public static string GetIOSectionByDefaultValue(string defaultValue)
        {
            string returnIndex = "";
            // Takes a value of the form "0x" plus 4 index digits plus 2 sub-index digits; "0",
            // "0x0", the empty string and values without a lowercase "0x" all return "".
            if ((defaultValue.Length > 0) && (defaultValue.CompareTo("0") != 0) && defaultValue.CompareTo("0x0") != 0 && defaultValue.StartsWith(Defines.HexPrefix))
            {
                // Needs at least 8 characters once the checks pass, otherwise Substring throws
                // ArgumentOutOfRangeException.
                string odIndex = defaultValue.Substring(2, 4);
                string subIndex = defaultValue.Substring(6, 2);

                string result = "";
                if (subIndex.Equals("00"))
                {
                    result = odIndex;
                }
                else if (subIndex.StartsWith("0"))
                {
                    // One leading zero is dropped from the sub index, so "0x60000103" gives
                    // "6000sub1", "0x60000000" gives "6000" and "0x6000001A" gives "6000sub1A".
                    subIndex = subIndex.Substring(1, 1);
                    result = odIndex + Defines.TXT_SUB + subIndex;
                }
                else
                {
                    result = odIndex + Defines.TXT_SUB + subIndex;
                }
                returnIndex = result;
            }
            return returnIndex;
        }
        #endregion
        #region is cobId reserved
        public static bool IsCOBIdReserved(string cobId)
        {
            // Input that cannot be parsed gives the error value 2^32, which falls outside every
            // range below, so it is reported as not reserved.
            long lCobId = Defines.ConvertToDecimal(cobId);

            if (lCobId == 0 || lCobId == 1 || lCobId == 1760)
            {
                return true;
            }

            // In hex the ranges tested here and below are 0x101–0x180, 0x581–0x5FF, 0x601–0x67F,
            // 0x701–0x77F and 0x7E4–0x7FF, and the single value 1760 above is 0x6E0.
            if (lCobId >= 257 && lCobId <= 384)     //emergency
            {
                return true;
            }
            //phy send messages (= phy rec for device)
            //see also gateway profile
            //tpdo
            if (lCobId >= 1409 && lCobId <= 1535)
            {
                return true;
            }
            //rpdo
            if (lCobId >= 1537 && lCobId <= 1663)
            {
                return true;
            }

            //phy rec messages (=phy send for device)
            //tpdo
            if (lCobId >= 1793 && lCobId <= 1919)
            {
                return true;
            }
            //PDN default id assignments
            if (lCobId >= 2020 && lCobId <= 2047)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region is cobId active or not
        public static bool IsCOBIdActive(string sCOBid)
        {
            long lCOBid = Defines.ConvertToDecimal(sCOBid);

            // 2^31 is bit 31 of a 32-bit COB-ID; any value with that bit or a higher one set
            // counts as inactive.
            long mask = (long)(Math.Pow(2, 31));

            // For example "0x80000181" is 2147484033 and returns false, while "0x181" returns
            // true; the parse error value 2^32 also returns false.
            if (lCOBid >= mask)
            {
                return false;
            }
            return true;
        }

        public static bool ValidCOBIdRange(string sCobId)
        {
            // Accepts 0 up to and including 2^31; a negative number or the parse error value 2^32
            // is rejected.
            long mask = (long)(Math.Pow(2, 31));
            long cobid = Defines.ConvertToDecimal(sCobId);

            if (cobid < 0 || cobid > mask)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
    
    #endregion
    #region printing singleton 
    /// <summary>
    /// Process-wide singleton that holds one PrinterSettings and one PageSettings, so every caller
    /// reads and changes the same printer choice and page setup.
    /// </summary>
    public sealed class Printing
    {
        /// <summary>
        /// Both settings objects are created once, when the single instance is constructed, and are
        /// never replaced afterwards.
        /// </summary>
        System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
        System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings();

        private Printing()
        {
        }

        /// <summary>
        /// The private constructor leaves this static readonly field as the only instance; it is
        /// created by the type's static initialisation.
        /// </summary>
        public static readonly Printing Instance = new Printing();

        /// <summary>
        /// Returns the same object on every call, so callers change the settings in place rather
        /// than assigning a new object.
        /// </summary>
        public System.Drawing.Printing.PrinterSettings PrinterSettings
        {
            get
            {
                return printerSettings;
            }
        }

        public System.Drawing.Printing.PageSettings PageSettings
        {
            get
            {
                return pageSettings;
            }
        }


    }
    #endregion
}
