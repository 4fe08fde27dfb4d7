// ***************************************** CANopenSyntaxcheck.cs *****************************************
using System;
using System.Collections;
using System.Resources;
using System.Reflection;
using System.Diagnostics;

using Jalvolio.PowerMap.FieldBusProcessor;

namespace Jalvolio.PowerMap.FieldBusProcessor.CANopen
{
    /// <summary>
    /// Checks a CANopen network configuration for COB-ID clashes, COB-ID ranges, PDO mapping
    /// mismatches and unsupported baud rates. Each finding is reported as a formatted error or
    /// warning in the network's ErrorMessageList, not only through return values.
    /// </summary>
    public class CANopenSyntaxcheck
    {
        
        /// <summary>
        /// Network under check; every lookup goes through it, and every message is written to its
        /// ErrorMessageList.
        /// </summary>
        private IFieldBus network;
        /// <summary>
        /// Message templates are looked up by key and filled with string.Format, so each template's
        /// placeholders must match the arguments passed here, e.g. three for
        /// ERR_COBID_ALREADY_IN_NETWORK.
        /// </summary>
        private ResourceManager stringTable;

        /// <summary>
        /// -1 means no device is selected: CheckSyntax then skips the per-device checks and runs
        /// only the network-wide ones.
        /// </summary>
        private int internalNodeId = -1;

        public CANopenSyntaxcheck(IFieldBus network_i, int internalNodeID)
        {
            this.network = network_i;
            this.internalNodeId = internalNodeID;
            stringTable = new ResourceManager("Jalvolio.PowerMap.FieldBusProcessor.Stringtable", Assembly.GetExecutingAssembly());
        }


        /// <summary>
        /// Runs the checks in a fixed order: selected device, network-wide TxPDO clashes, baud
        /// rates, then a closing summary. The counters are reset before any check and read only
        /// after all of them, so the summary counts the messages of this run.
        /// </summary>
        public void CheckSyntax(){
            string sErrorMsg = "";
            network.GetErrorMessageList().ResetAllMessageCounter();
            if (internalNodeId != -1)
            {
                IFieldBusDataInfo dataInfo = network.GetFieldBusDataInfoAt(internalNodeId);
                ValidateDeviceCOBIds(dataInfo);
            }

            //check for CobID duplicates
            ArrayList usedCOBIDs = network.GetAllUsedCobIds();

            // Every ordered pair is visited, so a clash between devices A and B is reported twice,
            // once as (A, B) and once as (B, A).
            foreach (COBIdInformation firstNodeElem in usedCOBIDs)
            {
                //first check if Cob Id is active
                if (IsCOBIdActive(firstNodeElem.CobID))
                {
                    string sFirstNodeName = firstNodeElem.DataInfoElement.GetConfigurationName();
                    foreach (COBIdInformation secNodeElem in usedCOBIDs)
                    {
                        // The internal index identifies the owning device, so equal values mean
                        // both entries come from one node; such pairs are left to
                        // ValidateDeviceCOBIds.
                        int countInternIndexFirst = firstNodeElem.DataInfoElement.GetInternalIndex();
                        int countInternIndexSec = secNodeElem.DataInfoElement.GetInternalIndex();
                        if (countInternIndexFirst != countInternIndexSec &&
                            secNodeElem.CobID.Equals(firstNodeElem.CobID))
                        {
                            //check if both indices are TxPDO communication parameters: two producers clash,
                            //while any number of RxPDOs may consume one producer's COB-ID
                            if (IsIndexATxPDOcomParameter(secNodeElem.Index) && IsIndexATxPDOcomParameter(firstNodeElem.Index))
                            {
                                string sSecNodeName = secNodeElem.DataInfoElement.GetConfigurationName();
                                // Arguments are the first device's name, the shared COB-ID and the
                                // second device's name.
                                sErrorMsg = string.Format(stringTable.GetString("ERR_COBID_ALREADY_IN_NETWORK"), sFirstNodeName,
                                                          firstNodeElem.CobID, sSecNodeName);
                                network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                            }
                        }
                    }
                }
            }
            //Check Baudrate for all Devices of the network
            CheckBaudrateByAllNodes();
            // The summary is itself added as a warning after the counts were read, so it is not
            // included in its own numbers.
            sErrorMsg = string.Format(stringTable.GetString("COUNT_MESSAGES"), network.GetErrorMessageList().ErrorMessageCount, network.GetErrorMessageList().WarningMessageCount);
            network.GetErrorMessageList().AddWarningMessage(sErrorMsg);
        }

        /*
         * Validate the RxPDO mapping of the own node against the connected TxPDO node
         **/
        public bool ValidateRxPDO(string rPDOMappingIndex, string rxPDOcobID)
        {
            // The peer is the node connected to this RxPDO index (rxPDO_ref false). An exception
            // from the lookups or casts returns false with no message, while a mapping mismatch
            // returns false and also logs an error.
            try
            {
                IFieldBusDataInfo dataInfo = network.GetFieldBusDataInfoAt(internalNodeId);
                int external_NodeID = network.GetConInternalNodeIdByPDO(internalNodeId, rPDOMappingIndex, false);
                IFieldBusDataInfo subDataInfo = network.GetFieldBusDataInfoAt(external_NodeID);

                return ValidateRxPDOMapping(rPDOMappingIndex, rxPDOcobID, dataInfo, subDataInfo);
            }
            catch
            {
                return false;
            }
        }

        // validate TxPDO
        public bool ValidateTxPDO(string tPDOMappingIndex, int internalIDExtNode)
        {
            // The own node is passed in the RxPDO role, with tPDOMappingIndex treated as its
            // communication index. Its mapping is compared with the peer's entry that holds the
            // same COB-ID.
            try
            {
                IFieldBusDataInfo dataInfo = network.GetFieldBusDataInfoAt(internalNodeId);
                ICANopenConfiguration dataConf = (ICANopenConfiguration)dataInfo.LoadConfiguration();
                IFieldBusDataInfo subDataInfo = network.GetFieldBusDataInfoAt(internalIDExtNode);
                // Only actualValue is read here, with no DefaultValue fallback.
                string sCOBId = dataConf.GetAttributeValue(tPDOMappingIndex + "sub1", "actualValue");

                return ValidateRxPDOMapping(tPDOMappingIndex, sCOBId, dataInfo, subDataInfo);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs this device's TxPDO and RxPDO checks first, then reports duplicates and reserved
        /// values among its own active COB-IDs.
        /// </summary>
        private void ValidateDeviceCOBIds(IFieldBusDataInfo data)
        {
            CheckTxPDOCobIds(data);
            CheckRxPDO(data);
            string sErrorMsg = "";
            foreach (COBIdInformation firstElem in data.CobIdList)
            {
                if (IsCOBIdActive(firstElem.CobID))
                {
                    string sFirstName = firstElem.DataInfoElement.GetConfigurationName();
                    foreach (COBIdInformation secElem in data.CobIdList)
                    {
                        // The inner loop stops at the entry itself, so it compares only against
                        // entries that come before it.
                        if (firstElem == secElem)
                        {
                            break;
                        }

                        // Example: three entries sharing one COB-ID yield three messages, the
                        // second against the first and the third against the first and second. The
                        // message names the device, the COB-ID and the earlier entry's index.
                        if (secElem.CobID.Equals(firstElem.CobID))
                        {
                            string sSecName = firstElem.DataInfoElement.GetConfigurationName();
                            sErrorMsg = string.Format(stringTable.GetString("ERR_COBID_ALREADY_IN_DEVICE"), sFirstName,
                                                      firstElem.CobID, secElem.Index);
                            network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                        }
                    }
                    // A reserved COB-ID is reported once for each entry.
                    if (Defines.IsCOBIdReserved(firstElem.CobID))
                    {
                        sErrorMsg = string.Format(stringTable.GetString("ERR_COBID_ALREADY_IN_DEVICE"), sFirstName,
                                                  firstElem.CobID, firstElem.Index);
                        network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                    }
                }
            }
        }

        /// <summary>
        /// For each TxPDO communication index, sub1 holds the COB-ID, and an empty actualValue
        /// falls back to DefaultValue. Active COB-IDs get the range check; inactive ones get the
        /// mapped-objects warning.
        /// </summary>
        private void CheckTxPDOCobIds(IFieldBusDataInfo data){
            ICANopenConfiguration dataConf = (ICANopenConfiguration) data.LoadConfiguration();
            string[] TPDOIndices = dataConf.GetTxPDOComIndexList();
            string deviceName = data.GetConfigurationName();
            foreach (string sPDOIndex in TPDOIndices)
            {
                string sCobId = dataConf.GetAttributeValue(sPDOIndex + "sub1", "actualValue");
                if (sCobId.Equals("")){
                    sCobId = dataConf.GetAttributeValue(sPDOIndex + "sub1", "DefaultValue");
                }
                if (IsCOBIdActive(sCobId))
                {
                    ValidCOBIdRange(sCobId, sPDOIndex, deviceName);
                }
                else{
                    InactivePDOwithMappedObjects(sPDOIndex, deviceName, sCobId, dataConf);
                }
            }
        }

        /// <summary>
        /// For each RxPDO communication index, the COB-ID is read from sub1 (actualValue, else
        /// DefaultValue). An active COB-ID is matched against the TxPDOs of the whole network.
        /// </summary>
        private void CheckRxPDO(IFieldBusDataInfo rPDOdata){
            ICANopenConfiguration dataConf = (ICANopenConfiguration) rPDOdata.LoadConfiguration();
            ArrayList RPDOIndices = dataConf.GetRxPDOComIndexList();
            string sErrorMsg;
            string deviceName = rPDOdata.GetConfigurationName();
            foreach (string sRPDOIndex in RPDOIndices)
            {
                string sCobId = dataConf.GetAttributeValue(sRPDOIndex + "sub1", "actualValue");
                if (sCobId.Equals(""))
                {
                    sCobId = dataConf.GetAttributeValue(sRPDOIndex + "sub1", "DefaultValue");
                }
                if (IsCOBIdActive(sCobId))
                {
                    // Zero producers gives a warning, and exactly one producer has its mapping
                    // compared with this one. More than one producer is an error, and a negative
                    // count falls to default and adds nothing.
                    int pdoCountByCobId = network.ExistTxPDOCOBIdInNetwork(sCobId);
                    switch (pdoCountByCobId)
                    {
                        case 0:
                            sErrorMsg = string.Format(stringTable.GetString("WAR_RXPDO_NO_REFERENCE"),
                                                      deviceName, sCobId);
                            network.GetErrorMessageList().AddWarningMessage(sErrorMsg);
                            break;
                        case 1:
                            IFieldBusDataInfo subData = network.GetDataInfoElementToUniqueCOBId(sCobId);
                            // ValidateRxPDOMapping logs its own errors for a mismatch.
                            ValidateRxPDOMapping(sRPDOIndex, sCobId, rPDOdata, subData);
                            // Collects the indices of this device's entries that use the same
                            // COB-ID. Example: indices A and B join to "A,B"; Count > 1 guarantees
                            // a trailing comma to remove.
                            ArrayList mappingIndices = new ArrayList();
                            foreach (COBIdInformation cobIdInfo in rPDOdata.CobIdList)
                            {
                                if (cobIdInfo.CobID.Equals(sCobId))
                                {
                                    mappingIndices.Add(cobIdInfo.Index);
                                }
                            }
                            if (mappingIndices.Count > 1)
                            {
                                string sIndices = "";
                                foreach (string mapIndex in mappingIndices)
                                {
                                    sIndices += mapIndex + ",";
                                }
                                sIndices = sIndices.Remove(sIndices.Length - 1, 1);
                                sErrorMsg = string.Format(stringTable.GetString("WAR_MULTIBLE_RXPDO_COBID"),
                                                          deviceName, sCobId, sIndices);
                                network.GetErrorMessageList().AddWarningMessage(sErrorMsg);
                            }
                            break;
                        default:
                            if (pdoCountByCobId > 1)
                            { //ERROR
                                sErrorMsg = string.Format(stringTable.GetString("ERR_MULTIBLE_RXPDO_COBID_TXPDO"),
                                                          deviceName, sCobId, sRPDOIndex);
                                network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                            }
                            break;
                    }
                    // The range check runs for every active COB-ID, whatever the producer count.
                    ValidCOBIdRange(sCobId, sRPDOIndex, deviceName);
                }
                else
                {
                    InactivePDOwithMappedObjects(sRPDOIndex, deviceName, sCobId, dataConf);
                }
            }
        }

        /// <summary>
        /// The network baud rate must equal one of each device's supported strings exactly
        /// (ordinal, case-sensitive). A device with an empty supported list is always reported.
        /// </summary>
        private void CheckBaudrateByAllNodes(){
            string sActualBaudrate = network.GetBaudrate();
            string sErrorMsg;
            //loop over all devices in network
            for (int countIdx = 0; countIdx < network.GetDataInfoCount(); countIdx++)
            {
                // Devices are walked by count index 0 to GetDataInfoCount() - 1, not by internal
                // index.
                IFieldBusDataInfo dataElem = network.GetDataInfoAtByCountIdx(countIdx);
                ArrayList supportedBaudrate = ((ICANopenConfiguration)dataElem.LoadConfiguration()).GetSupportedBautrate();
                bool bSupported = false;
                foreach (string actualBaudrate in supportedBaudrate)
                {
                    if (actualBaudrate.Equals(sActualBaudrate))
                    {
                        bSupported = true;
                    }
                }
                if (!bSupported)
                {
                    string sDeviceName = dataElem.GetConfigurationName();
                    sErrorMsg = string.Format(stringTable.GetString("ERR_BAUDRATE_NOT_SUPPORTED"), sDeviceName, sActualBaudrate);
                    network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                }
            }
        }

        /* Is Cob-Id valid?
        * bit 31 must be set to 0 for a given node (valid PDO)
        * bit 31 must be set to 1 for a not given node (not valid PDO)
        **/
        private bool IsCOBIdActive(string sCOBid)
        {
            // Example: a converted 385 is active, while 2147484033 (2^31 + 385) is inactive. 2^31
            // is exact as a double and fits in a long.
            long upperRange = (long)(Math.Pow(2, 31));
            if (Defines.ConvertToDecimal(sCOBid) >= upperRange)
            {
                return false;
            }
            return true;
        }

        private bool ValidCOBIdRange(string sCobId, string pdoIndex, string deviceName){
            // Accepts 0 to 2^31 inclusive. Callers pass only active COB-IDs, already below 2^31,
            // so only a negative converted value can fail here.
            long upperRange = (long) (Math.Pow(2, 31));
            long rangeVal = Defines.ConvertToDecimal(sCobId);
            if (rangeVal < 0 || rangeVal > upperRange)
            {
                string sErrorMsg = string.Format(stringTable.GetString("ERR_INVALID_COBID_RANGE"), deviceName,sCobId, pdoIndex);
                network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                return false;
            }
            return true;
        }

        private bool InactivePDOwithMappedObjects(string pdoIndex, string deviceName, string sCobId, ICANopenConfiguration device){
            // Stops at the first mapped entry whose value converts to nonzero, so a PDO gets at
            // most one warning. Returns false when every entry is zero or the list is empty.
            string mappingIndex = Defines.CalculateMappIndexFromCommIndex(pdoIndex);
            foreach (string sObjIndex in device.GetSubIndexList(mappingIndex))
            {
                // Mapping sub-entries are keyed with "subIndex" here, while COB-ID lookups use
                // "sub1".
                string sTemp = device.GetAttributeValue(mappingIndex + "subIndex" + sObjIndex, "actualValue");
                if (sTemp.Equals("")){
                    sTemp = device.GetAttributeValue(mappingIndex + "subIndex" + sObjIndex, "DefaultValue");
                }
                // Splitting on 'x' keeps the text after the last 'x', or the whole string if it
                // has none.
                string[] sRef = sTemp.Split('x');
                long lMappedObjValue = Defines.ConvertToDecimal(sRef[sRef.Length - 1]);
                if(lMappedObjValue != 0){
                    string sErrorMsg = string.Format(stringTable.GetString("WAR_INACTIVE_PDO_WITH_OBJECTS"), deviceName, sCobId, pdoIndex);
                    network.GetErrorMessageList().AddWarningMessage(sErrorMsg);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares an RxPDO mapping with the mapping of the TxPDO that produces its COB-ID. Both
        /// object counts (subNumber) must match, and then each mapped object's bit length, position
        /// by position. The first mismatch logs one error and returns false.
        /// </summary>
        private bool ValidateRxPDOMapping(string rPDOindex, string rxPDOcobID, IFieldBusDataInfo rPDOdata, IFieldBusDataInfo tPDOdata)
        {
            string sTxPDOIndex = "", sErrorMsg;
            string sTempSubIndex2 = "";
            string sDeviceName_1 = rPDOdata.GetConfigurationName();
            string rPDOMappingIdx = Defines.CalculateMappIndexFromCommIndex(rPDOindex);

            ICANopenConfiguration first_data_conf = (ICANopenConfiguration)rPDOdata.LoadConfiguration();
            ICANopenConfiguration sec_data_conf = (ICANopenConfiguration)tPDOdata.LoadConfiguration();

            //TxPDO index for the found CobID
            foreach (COBIdInformation info in tPDOdata.CobIdList)
            {
                // Only the first producer entry with this COB-ID is used. If none matches,
                // sTxPDOIndex stays empty and is passed on as such.
                if (info.CobID.Equals(rxPDOcobID))
                {
                    // Splits the entry's index into object index and sub index; only the object
                    // index is used below.
                    Defines.GetSubIndexFromODIndex(info.Index, ref sTxPDOIndex, ref sTempSubIndex2);
                    break;
                }
            }

            try
            {
                string sFoundIndex = Defines.CalculateMappIndexFromCommIndex(sTxPDOIndex);
                long lRpdoMapSizeByData_1 = Defines.ConvertToDecimal(first_data_conf.GetAttributeValue(rPDOMappingIdx, "subNumber"));
                long lTpdoMapSieByData_2 = Defines.ConvertToDecimal(sec_data_conf.GetAttributeValue(sFoundIndex, "subNumber"));
                if (lRpdoMapSizeByData_1 == lTpdoMapSieByData_2)
                {
                    string[] rpdoSubIndices = first_data_conf.GetSubIndexList(rPDOMappingIdx);
                    string[] tpdoSubIndices = sec_data_conf.GetSubIndexList(sFoundIndex);
                    // Objects are paired by position. A TxPDO list shorter than the RxPDO list
                    // throws IndexOutOfRangeException, which is caught below and returns false
                    // with no message.
                    for (int i = 0; i < rpdoSubIndices.Length; i++)
                    {
                        int rpdoObjBitLength = GetObjectsBitLengthFromMappedObject(rpdoSubIndices[i], first_data_conf);
                        int tpdoObjBitLength = GetObjectsBitLengthFromMappedObject(tpdoSubIndices[i], sec_data_conf);
                        if (rpdoObjBitLength != tpdoObjBitLength)
                        {
                            // The reported position is 1-based: a mismatch at i = 0 is object 1.
                            sErrorMsg = string.Format(stringTable.GetString("ERR_INVALID_RPDO_MAPPING_OBJECT"), sDeviceName_1, rPDOindex, i + 1);
                            network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                            return false;
                        }
                    }
                }
                else
                {
                    sErrorMsg = string.Format(stringTable.GetString("ERR_INVALID_RPDO_MAPPING"), sDeviceName_1, rPDOindex, sTxPDOIndex);
                    network.GetErrorMessageList().AddErrorMessage(sErrorMsg);
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are only traced and add no message to the list.
                Trace.WriteLine(exc.Message + exc.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the mapping entry (actualValue, else DefaultValue) and keeps the text after the
        /// last 'x'. A nonzero value is read as 4 characters of index, 2 of sub index and 2 of
        /// size. A zero value returns 0, so two empty slots compare equal. Text shorter than 8
        /// characters throws from Substring.
        /// </summary>
        private int GetObjectsBitLengthFromMappedObject(string sObjIndex, ICANopenConfiguration device)
        {
            string sTemp = device.GetAttributeValue(sObjIndex, "actualValue");
            if (sTemp.Equals(""))
            {
                sTemp = device.GetAttributeValue(sObjIndex, "DefaultValue");
            }
            string[] sRef = sTemp.Split('x');
            long Check = Defines.ConvertToDecimal(sRef[sRef.Length - 1]);
            if (Check != 0)
            {
                string sObjRef = sRef[sRef.Length - 1];
                // Example: "60000108" gives index "6000", sub index "01" shortened to "1", and
                // size "08".
                string sObjSubIndex = sObjRef.Substring(4, 2);
                if (sObjSubIndex.StartsWith("0"))
                {
                    sObjSubIndex = sObjRef.Substring(5, 1);
                }
                string sObjSize = sObjRef.Substring(6, 2);
                string sObjIndex2 = sObjRef.Substring(0, 4);
                if (!sObjSubIndex.Equals("0"))
                {
                    sObjIndex2 = sObjIndex2 + "sub" + sObjSubIndex;
                }
                // Convert.ToInt32(string) parses the two size characters as decimal, so "08" gives
                // 8 and "20" gives 20.
                return Convert.ToInt32(sObjSize);
            }
            return 0;
        }

        private bool IsIndexATxPDOcomParameter(string index)
        {
            // Example: "1800sub1" gives "18", true, and "1400sub1" gives "14", false; CANopen
            // TxPDO communication parameters occupy 1800 to 19FF. An index shorter than two
            // characters throws.
            string sTempIndex = index.Substring(0, 2).ToUpper();
            if (sTempIndex.Equals("18") || sTempIndex.Equals("19")) return true;
            return false;
        }
    }
}
