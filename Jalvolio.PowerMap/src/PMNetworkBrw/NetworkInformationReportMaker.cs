/*
 * Builds a printable network report in two phases. The constructor queries the IFieldBus once and
 * copies what it needs into private structs and ArrayLists: overview values, a device list for the
 * topology, node rows, PDO connections per device, PLC variable mappings and COB-IDs. MakeDocument
 * later turns only those copies into ReportBuilder output, section by section, with captions from
 * the string table, so the report shows the bus state at construction time. Each section adds a
 * table or text to the builder first and then sets its columns, pens and margins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Reflection;

using Jalvolio.PowerMap.FieldBusProcessor;
using Jalvolio.PowerMap.ReportPrinting;

namespace Jalvolio.PowerMap.PMNetworkBrw
{
    public class NetworkInformationReportMaker : IReportMaker
    {
        /// <summary>
        /// Base font size applied to TextStyle.Normal at the start of MakeDocument; the topology
        /// style derives from Normal and uses REL_FONT_SIZE_TOPOLOGY_SCALE as its SizeDelta.
        /// </summary>
        private const float FONT_SIZE_NORMAL = 9f;
        /// <summary>
        /// Passed as the width argument of AddTable for the overview, node list, PLC and COB-ID
        /// tables; the per-device communication tables are added without it.
        /// </summary>
        private const float FULLWIDTH = 100f;
        private const float REL_FONT_SIZE_TOPOLOGY_SCALE = -1f;
        /// <summary>
        /// Width arguments for AddColumn, grouped by the table that uses them; the overview table
        /// pairs 1 for its field column with 4 for its value column, and several tables reuse
        /// RELATIVE_WIDTH_NAME_COLUMN or the communication widths.
        /// </summary>
        private const float RELATIVE_WIDTH_TITLE_COLUMN = 1f;
        private const float RELATIVE_WIDTH_VALUE_COLUMN = 4f;
        private const float RELATIVE_WIDTH_COMMUNICATION_COLUMN_1 = 1f;
        private const float RELATIVE_WIDTH_COMMUNICATION_COLUMN_NODEID = 2f;
        private const float RELATIVE_WIDTH_COMMUNICATION_COLUMN_NAMES = 2f;
        private const float RELATIVE_WIDTH_COMM_COLUMN_LARGE = 1.5f;
        private const float RELATIVE_WIDTH_COMM_COLUMN_SMALL = 0.7f;
        private const float RELATIVE_WIDTH_COMM_COLUMN_DEVICE = 1.5f;
        private const float RELATIVE_WIDTH_NAME_COLUMN = 2f;
        private const float RELATIVE_WIDTH_IOTYPE_COLUMN = 0.5f;
        private const float RELATIVE_WIDTH_DATATYPE_COLUMN = 1f;
        private const float RELATIVE_WIDTH_VARIABLE_COLUMN = 2f;
        private const float RELATIVE_WIDTH_COBID_COLUMN = 1f;
        private const float RELATIVE_WIDTH_COBID_INDEX = 1f;
        private const float RELATIVE_WIDTH_COBID_DEVICE = 1.5f;

        /// <summary>
        /// Queried only during construction; MakeDocument never touches it, so the bus must be
        /// fully set up before this object is created.
        /// </summary>
        private IFieldBus iFieldBus;
        /// <summary>
        /// Read through GetString; ResourceManager.GetString returns null for a missing name, which
        /// string concatenation then prints as nothing.
        /// </summary>
        private ResourceManager stringTable;

        public NetworkInformationReportMaker(IFieldBus iFieldBus)
        {
            this.iFieldBus = iFieldBus;

            // The base name must match a resource embedded in this assembly, otherwise every
            // lookup throws MissingManifestResourceException.
            stringTable = new ResourceManager("Jalvolio.PowerMap.PMNetworkBrw.Stringtable",
                Assembly.GetExecutingAssembly());

            // Each Gather step fills only its own fields and reads none of the others; the
            // ArrayLists they append to come from field initializers, which run before this
            // constructor body.
            GatherOverviewInformation();
            GatherNetworkTopologyInformation();
            GatherNodeListInformation();
            GatherCommunicationSettingsInformation();
            GatherPLCReferenceListInformation();
            GatherCOBIDListInformation();
        }

        /// <summary>
        /// Overview texts; they start empty and stay empty for unset synchronization values, which
        /// MakeDocument tests by length.
        /// </summary>
        private string networkBusProtocol = "";
        private string networkWorkingPath = "";
        private string networkNumber = "";
        private string networkBaudrate = "";
        private string networkSynchronizationSyncWindow = "";
        private string networkSynchronizationCyclePeriod = "";
        private string networkSynchronizationSyncManager = "";
        private string networkDescription = "";

        private void GatherOverviewInformation()
        {
            networkBusProtocol = iFieldBus.GetBusProtocolName();
            // Joins the working path with the network name wrapped in dollar signs and a trailing
            // backslash, e.g. path "Proj\" and name "Net1" give "Proj\$Net1$\".
            networkWorkingPath = iFieldBus.WorkingPath + "$" + iFieldBus.GetNetworkName() + "$\\";
            networkNumber = iFieldBus.GetNetworkID().ToString();
            networkBaudrate = iFieldBus.GetBaudrate();
            // GetSynchronization is read by position: element 2 becomes the sync window, 1 the
            // cycle period and 0 the sync manager's node ID. An empty string or "-1" means not set
            // and leaves the field empty; otherwise a value such as "1000" becomes "1000 µs".
            if (iFieldBus.GetSynchronization()[2].Length == 0 || iFieldBus.GetSynchronization()[2].Equals("-1"))
            {
                networkSynchronizationSyncWindow = "";
            }
            else
            {
                networkSynchronizationSyncWindow = iFieldBus.GetSynchronization()[2] + " µs";
            }
            if (iFieldBus.GetSynchronization()[1].Length == 0 || iFieldBus.GetSynchronization()[1].Equals("-1"))
            {
                networkSynchronizationCyclePeriod = "";
            }
            else
            {
                networkSynchronizationCyclePeriod = iFieldBus.GetSynchronization()[1] + " µs";
            }
            if (iFieldBus.GetSynchronization()[0].Length == 0 || iFieldBus.GetSynchronization()[0].Equals("-1"))
            {
                networkSynchronizationSyncManager = "";
            }
            else
            {
                // Element 0 is a device node ID, so it is mapped to the internal ID before the
                // device is fetched; with node ID 5 the text reads the configuration name followed
                // by " (5)". Non-numeric text makes Convert.ToInt32 throw FormatException.
                networkSynchronizationSyncManager = iFieldBus.GetFieldBusDataInfoAt(iFieldBus.GetInternalIDByDeviceID(
                    Convert.ToInt32(iFieldBus.GetSynchronization()[0]))).GetConfigurationName() + " (" + iFieldBus.GetSynchronization()[0] + ")";
            }
            networkDescription = iFieldBus.GetDescription();

        }

        /// <summary>
        /// Snapshot of the network name and one DeviceStruct per device in GetDataInfoAtByCountIdx
        /// order, later drawn as a text tree.
        /// </summary>
        private struct NetworkTopologyStruct
        {
            public string NetworkName;
            public ArrayList Devices;

            public struct DeviceStruct
            {
                public string DeviceName;
                public string DeviceNodeID;
            }
        }

        private NetworkTopologyStruct networkTopology;

        private void GatherNetworkTopologyInformation()
        {
            networkTopology = new NetworkTopologyStruct();

            networkTopology.NetworkName = iFieldBus.GetNetworkName();
            networkTopology.Devices = new ArrayList();

            for (int i = 0; i < iFieldBus.GetDataInfoCount(); ++i)
            {
                IFieldBusDataInfo dataInfo = iFieldBus.GetDataInfoAtByCountIdx(i);
                // Declared without new, so both fields must be assigned before the struct is boxed
                // into the ArrayList.
                NetworkTopologyStruct.DeviceStruct device;
                device.DeviceName = dataInfo.GetConfigurationName();
                device.DeviceNodeID = dataInfo.GetDeviceNodeID().ToString();
                networkTopology.Devices.Add(device);
            }
        }

        private struct NodeListElementStruct
        {
            public bool Master;
            public string NodeID;
            public string NodeName;
            public string DCFFile;
            public string Description;
            public string OrderNumber;
        }

        /// <summary>
        /// Boxed NodeListElementStruct values, one per device in count-index order, master
        /// included.
        /// </summary>
        private ArrayList nodeList = new ArrayList();

        private void GatherNodeListInformation()
        {
            for (int i = 0; i < iFieldBus.GetDataInfoCount(); ++i)
            {
                IFieldBusDataInfo dataInfo = iFieldBus.GetDataInfoAtByCountIdx(i);
                NodeListElementStruct node;
                if (dataInfo.IsMaster())
                {
                    node.Master = true;
                }
                else
                {
                    node.Master = false;
                }
                node.NodeID = dataInfo.GetDeviceNodeID().ToString();
                node.NodeName = dataInfo.GetConfigurationName();
                // Keeps only the file name behind a "...\" prefix, e.g. a configuration file
                // "dir\dev.dcf" is listed as "...\dev.dcf".
                node.DCFFile = "...\\" + System.IO.Path.GetFileName(dataInfo.GetConfigurationFile());

                node.Description = dataInfo.GetDeviceDescription();
                node.OrderNumber = dataInfo.GetOrderCode();
                nodeList.Add(node);
            }
        }

        /// <summary>
        /// One entry per device: TxConnections holds each of its transmit PDOs and RxConnections
        /// each of its receive PDOs, each with the linked peer, or empty strings when there is
        /// none.
        /// </summary>
        private struct DeviceCommunicationSettingsStruct
        {
            public string DeviceName;
            public string DeviceNodeID;
            public ArrayList TxConnections;
            public ArrayList RxConnections;

            public struct ConnectionStruct
            {
                public string RxPDO;
                public string TxPDO;
                public string DeviceName;
                public string DeviceNodeID;
            }
        }

        private ArrayList communicationSettings = new ArrayList();

        private void GatherCommunicationSettingsInformation()
        {
            for (int i = 0; i < iFieldBus.GetDataInfoCount(); ++i)
            {
                IFieldBusDataInfo dataInfo = iFieldBus.GetDataInfoAtByCountIdx(i);
                DeviceCommunicationSettingsStruct deviceCommInfo;

                deviceCommInfo.DeviceName = dataInfo.GetConfigurationName();
                int devID = dataInfo.GetDeviceNodeID();
                deviceCommInfo.DeviceNodeID = devID.ToString();
                deviceCommInfo.TxConnections = new ArrayList();
                deviceCommInfo.RxConnections = new ArrayList();

                // The false flag selects the device's transmit PDO mappings; each mapping index is
                // converted to a communication index, and that converted index is what the
                // connection lookups below receive.
                foreach (string txPDOMapIdx in iFieldBus.GetPDOMapMainIndices(dataInfo.GetInternalIndex(), false))
                {

                    DeviceCommunicationSettingsStruct.ConnectionStruct txConnection;

                    string txPDO = Defines.CalculateCommIndexFromMappIndex(txPDOMapIdx);
                    txConnection.TxPDO = txPDO;

                    //Device is linked to another
                    if (iFieldBus.ExistConRxPDOToTxPDO(dataInfo.GetInternalIndex(), txPDO))
                    {
                        // Passing true asks for the peer's receive side: its mapping index,
                        // converted to a communication index, and its internal node ID, which is
                        // then resolved to the peer's configuration name and node ID.
                        string rxPDO = Defines.CalculateCommIndexFromMappIndex(
                            iFieldBus.GetConPDOMapIndexByPDO(dataInfo.GetInternalIndex(), txPDO, true));
                        txConnection.RxPDO = rxPDO;

                        int rxNodeID = iFieldBus.GetConInternalNodeIdByPDO(dataInfo.GetInternalIndex(), txPDO, true);
                        IFieldBusDataInfo rxDataInfo = iFieldBus.GetFieldBusDataInfoAt(rxNodeID);

                        txConnection.DeviceName = rxDataInfo.GetConfigurationName();

                        // devID is reused for the peer here; the device's own ID was already
                        // written to DeviceNodeID, so that field keeps it.
                        devID = rxDataInfo.GetDeviceNodeID();
                        txConnection.DeviceNodeID = devID.ToString();
                    }
                    else
                    {
                        // Empty strings mark an unlinked PDO; MakeDocument compares RxPDO with ""
                        // to print "unassigned", so these fields must not be null. The struct also
                        // needs every field set before it is added.
                        txConnection.RxPDO = "";
                        txConnection.DeviceName = "";
                        txConnection.DeviceNodeID = "";
                    }

                    deviceCommInfo.TxConnections.Add(txConnection);
                }

                // Mirror of the loop above for receive PDOs: true selects receive mappings, and
                // false in the peer lookups asks for the transmitting peer; here TxPDO is the
                // field left empty when unlinked.
                foreach (string rxPDOMapIdx in iFieldBus.GetPDOMapMainIndices(dataInfo.GetInternalIndex(), true))
                {

                    DeviceCommunicationSettingsStruct.ConnectionStruct rxConnection;

                    string rxPDO = Defines.CalculateCommIndexFromMappIndex(rxPDOMapIdx);
                    rxConnection.RxPDO = rxPDO;

                    //Device is linked to another
                    if (iFieldBus.ExistConTxPDOToRxPDO(dataInfo.GetInternalIndex(), rxPDO))
                    {
                        string txPDO = Defines.CalculateCommIndexFromMappIndex(
                            iFieldBus.GetConPDOMapIndexByPDO(dataInfo.GetInternalIndex(), rxPDO, false));
                        rxConnection.TxPDO = txPDO;

                        int txNodeID = iFieldBus.GetConInternalNodeIdByPDO(dataInfo.GetInternalIndex(), rxPDO, false);
                        IFieldBusDataInfo txDataInfo = iFieldBus.GetFieldBusDataInfoAt(txNodeID);

                        rxConnection.DeviceName = txDataInfo.GetConfigurationName();

                        devID = txDataInfo.GetDeviceNodeID();
                        rxConnection.DeviceNodeID = devID.ToString();
                    }
                    else
                    {
                        rxConnection.TxPDO = "";
                        rxConnection.DeviceName = "";
                        rxConnection.DeviceNodeID = "";
                    }
                    
                    deviceCommInfo.RxConnections.Add(rxConnection);
                }

                communicationSettings.Add(deviceCommInfo);
            }
        }

        /// <summary>
        /// Per-device list of mapped PDO entries, each with the PLC network variable it is mapped
        /// to, if any.
        /// </summary>
        private struct DevicePLCInfoStruct
        {
            public string DeviceName;
            public string DeviceNodeID;
            public ArrayList PLCVariables;

            public struct PLCVarInfoStruct
            {
                public string ParameterName;
                public string ParameterNameIndex;
                public string PLCDataType;
                public string PLCNetworkVariable;
                public string PLCNetworkVariableIndex;
                public string IOType;
            }
        }

        private ArrayList plcReferenceList = new ArrayList();

        private void GatherPLCReferenceListInformation()
        {
            for (int i = 0; i < iFieldBus.GetDataInfoCount(); ++i)
            {
                IFieldBusDataInfo dataInfo = iFieldBus.GetDataInfoAtByCountIdx(i);
                // Only devices whose GetDataPointCount() is 0 get an entry here; all others are
                // left out of the PLC reference section.
                if (dataInfo.GetDataPointCount() == 0)
                {
                    DevicePLCInfoStruct devicePLCInfo;

                    devicePLCInfo.DeviceName = dataInfo.GetConfigurationName();
                    int devID = dataInfo.GetDeviceNodeID();
                    devicePLCInfo.DeviceNodeID = devID.ToString();

                    devicePLCInfo.PLCVariables = new ArrayList();

                    // Reused across iterations: adding it to the ArrayList boxes a copy, and every
                    // field is reassigned before each Add, so entries already added do not change.
                    DevicePLCInfoStruct.PLCVarInfoStruct plcVarInfo;

                    // Iterates the boxed values true, then false, so each device's receive
                    // mappings are listed before its transmit mappings.
                    foreach (bool rx in new object[] { true, false })
                    {
                        foreach (string mapMainIndex in iFieldBus.GetPDOMapMainIndices(dataInfo.GetInternalIndex(), rx))
                        {
                            // Each sub index is one mapped object; its name, object index and
                            // access type come from the IO_ parameters named below.
                            foreach (string mapSubIndex in iFieldBus.GetPDOMapSubIndices(dataInfo.GetInternalIndex(), mapMainIndex, rx))
                            {
                                plcVarInfo.ParameterName = iFieldBus.GetPDOMapParameter(dataInfo.GetInternalIndex(), mapSubIndex, "IO_Name");
                                plcVarInfo.ParameterNameIndex = iFieldBus.GetPDOMapParameter(dataInfo.GetInternalIndex(), mapSubIndex, "IO_odIndex");
                                plcVarInfo.IOType = iFieldBus.GetPDOMapParameter(dataInfo.GetInternalIndex(), mapSubIndex, "IO_Access");

                                ArrayList mappedIOInformation;
                                // The stored data type is turned into a number by
                                // Defines.ConvertToDecimal, then back into a decimal string,
                                // before Defines.ConvertDataTypeToReadable maps it to display
                                // text.
                                long lDataType = Defines.ConvertToDecimal(iFieldBus.GetPDOMapParameter(
                                    dataInfo.GetInternalIndex(), mapSubIndex, "IO_DataType"));
                                plcVarInfo.PLCDataType = Defines.ConvertDataTypeToReadable(lDataType.ToString());
                                mappedIOInformation = iFieldBus.GetMappedIOInformation(dataInfo.GetInternalIndex(), plcVarInfo.ParameterName);
                                // When the list has entries, element 0 is taken as the PLC
                                // variable and element 1 as its index; null or an empty list means
                                // unmapped, and both fields become "", which MakeDocument tests by
                                // length.
                                if (mappedIOInformation != null && 0 < mappedIOInformation.Count)
                                {
                                    plcVarInfo.PLCNetworkVariable = (string)mappedIOInformation[0];
                                    plcVarInfo.PLCNetworkVariableIndex = (string)mappedIOInformation[1];
                                }
                                else
                                {
                                    plcVarInfo.PLCNetworkVariable = "";
                                    plcVarInfo.PLCNetworkVariableIndex = "";
                                }

                                devicePLCInfo.PLCVariables.Add(plcVarInfo);
                            }
                        }
                    }

                    plcReferenceList.Add(devicePLCInfo);
                }
            }
        }

        /// <summary>
        /// One entry per device that has at least one COB-ID, with the ID, parameter name and index
        /// copied as strings.
        /// </summary>
        private struct DeviceCOBIdsStruct
        {
            public string DeviceName;
            public string DeviceID;
            public ArrayList COBIds;

            public struct COBIdInfoStruct
            {
                public string COBId;
                public string ParameterName;
                public string Index;
            }
        }

        private ArrayList cobIdList = new ArrayList();

        private void GatherCOBIDListInformation()
        {
            for (int i = 0; i < iFieldBus.GetDataInfoCount(); ++i)
            {
                IFieldBusDataInfo dataInfo = iFieldBus.GetDataInfoAtByCountIdx(i);
                // Devices with an empty CobIdList are skipped, so they get neither rows nor a
                // blank separator row in the COB-ID table.
                if (0 < dataInfo.CobIdList.Count)
                {
                    DeviceCOBIdsStruct deviceCOBIds;

                    deviceCOBIds.DeviceName = dataInfo.GetConfigurationName();
                    deviceCOBIds.DeviceID = dataInfo.GetDeviceNodeID().ToString();

                    deviceCOBIds.COBIds = new ArrayList();

                    foreach (COBIdInformation cobId in dataInfo.CobIdList)
                    {
                        DeviceCOBIdsStruct.COBIdInfoStruct cobIdStruct;
                        cobIdStruct.COBId = cobId.CobID;
                        cobIdStruct.ParameterName = cobId.ParameterName;
                        cobIdStruct.Index = cobId.Index;
                        deviceCOBIds.COBIds.Add(cobIdStruct);
                    }

                    cobIdList.Add(deviceCOBIds);
                }
            }
        }

        private string GetString(string nameInStringTable)
        {
            return stringTable.GetString(nameInStringTable);
        }

        /// <summary>
        /// Writes six sections in fixed order: overview, topology, node list, communication
        /// settings, PLC references and COB-IDs. All of them sit inside one vertical linear layout,
        /// which is opened first and finished last.
        /// </summary>
        public void MakeDocument(ReportDocument reportDocument)
        {
            DataTable dataTable = new DataTable();

            Pen previousTablePen;

            float fTableMarginLeft = 0.3f;

            // TextStyle is static, so resetting it and resizing Normal here affects every later
            // use of those styles, not just this report.
            TextStyle.ResetStyles();
            TextStyle.Normal.Size = FONT_SIZE_NORMAL;

            ReportBuilder rb = new ReportBuilder(reportDocument);

            rb.AddPageHeader("© jalvolio Software GmbH", networkBusProtocol + " " + GetString("TXT_REPORT_NETWORK") + ": \""+ networkTopology.NetworkName + "\"", string.Empty);
            // The printed date and time come from the clock when MakeDocument runs, not from when
            // the data was gathered.
            rb.AddPageFooter(string.Empty, GetString("TXT_REPORT_PRINTED_ON") + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), "%p");

            rb.AddPageHeaderLine();
            rb.AddPageFooterLine();

            rb.StartLinearLayout(Direction.Vertical);
            rb.AddText("\n");

            // Network Overview
            dataTable = new DataTable("Network Overview");
            // Two-column table without a header row; rows of single spaces act as blank spacer
            // lines between entries.
            dataTable.Columns.Add("field", typeof(string));
            dataTable.Columns.Add("value", typeof(string));
            dataTable.Rows.Add(GetString("TXT_REPORT_NETWORK_PATH") + ":", networkWorkingPath);
            dataTable.Rows.Add(" ", " ");
            dataTable.Rows.Add(GetString("TXT_REPORT_NETWORK_NUMBER") + ":", networkNumber);
            dataTable.Rows.Add(" ", " ");
            dataTable.Rows.Add(GetString("TXT_REPORT_BAUDRATE") + ":", networkBaudrate + " kbps");
            dataTable.Rows.Add(" ", " ");
            // Synchronization counts as configured only when the sync window is set. In that case
            // three rows show window, cycle period and manager, and the last two may be empty;
            // otherwise one row shows the no-synchronization text.
            if (networkSynchronizationSyncWindow.Length != 0)
            {
                dataTable.Rows.Add(GetString("TXT_REPORT_SYNCHRONIZATION") + ":", GetString("TXT_REPORT_SYNCHRONIZATION_SYNC_WINDOW") + ": " + networkSynchronizationSyncWindow);  
                dataTable.Rows.Add("", GetString("TXT_REPORT_SYNCHRONIZATION_CYCLE_PERIOD")+ ": " + networkSynchronizationCyclePeriod);
                dataTable.Rows.Add("", GetString("TXT_REPORT_SYNCHRONIZATION_SYNC_MANAGER")+ ": " + networkSynchronizationSyncManager);
            }
            else
            {
                dataTable.Rows.Add(GetString("TXT_REPORT_SYNCHRONIZATION")+ ":", GetString("TXT_REPORT_NO_SYNCHRONIZATION"));
            }
            dataTable.Rows.Add(" ", " ");
            dataTable.Rows.Add(GetString("TXT_REPORT_DESCRIPTION")+ ":", networkDescription);

            // The default pen is cleared only while this table is added and is restored right
            // after, so later tables such as the node list are built with the previous pen.
            previousTablePen = rb.DefaultTablePen;
            rb.DefaultTablePen = null;
            rb.AddTable(dataTable.DefaultView, false, FULLWIDTH);
            rb.AddColumn("field", "", RELATIVE_WIDTH_TITLE_COLUMN, false, true, HorizontalAlignment.Left);
            rb.AddColumn("value", "", RELATIVE_WIDTH_VALUE_COLUMN, false, true, HorizontalAlignment.Left);
            // These settings go through rb.Table and rb.CurrentSection after the table and its
            // columns have been added; every table in this method follows that order.
            rb.Table.SuppressHeaderRow = true;
            rb.CurrentSection.MarginLeft = fTableMarginLeft;
            rb.DefaultTablePen = previousTablePen;

            // Network Topology
            rb.AddText("\n\n");
            rb.AddText(GetString("TXT_REPORT_NETWORK_TOPOLOGY")+ ":", TextStyle.Heading1);
            rb.AddText("\n");
            TextStyle topologyStyle;
            topologyStyle = new TextStyle(TextStyle.Normal);
            topologyStyle.FontFamily = FontFamily.GenericMonospace;
            // Monospace style with a SizeDelta of -1, so the tree characters line up in columns.
            topologyStyle.SizeDelta = REL_FONT_SIZE_TOPOLOGY_SCALE;
            rb.AddText(networkTopology.NetworkName + " (" + networkBusProtocol + ")", topologyStyle);
            rb.CurrentSection.MarginLeft = fTableMarginLeft;

            // Each device adds two lines under the network line, a bar and a branch, e.g. devices
            // A (1) and B (2) give "|", "+-- A (1)", "|", "+-- B (2)". The margin is set again
            // after every AddText so each added line gets it.
            foreach (NetworkTopologyStruct.DeviceStruct device in networkTopology.Devices)
            {
                rb.AddText("    |\n", topologyStyle);
                rb.CurrentSection.MarginLeft = fTableMarginLeft;
                rb.AddText("    +-- " + device.DeviceName + " (" + device.DeviceNodeID + ")", topologyStyle);
                rb.CurrentSection.MarginLeft = fTableMarginLeft;
            }

            // Node List
            rb.AddText("\n\n");
            rb.AddText(GetString("TXT_REPORT_NODE_LIST") + ":", TextStyle.Heading1);
            rb.AddText("\n");
            dataTable = new DataTable("Node List");
            // The Master column is typed bool, so the table receives the flag itself rather than
            // text.
            dataTable.Columns.Add("Master", typeof(bool));
            dataTable.Columns.Add("NodeId", typeof(string));
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("DCF File", typeof(string));
            dataTable.Columns.Add("Description", typeof(string));
            dataTable.Columns.Add("Order number", typeof(string));

            foreach (NodeListElementStruct nodeElement in nodeList)
            {
                dataTable.Rows.Add(nodeElement.Master, nodeElement.NodeID, nodeElement.NodeName, nodeElement.DCFFile, nodeElement.Description, nodeElement.OrderNumber);
            }

            // Bold, centered header style with small near and far margins, assigned to every
            // node-list column right after that column is added.
            TextStyle tempStyle;
            tempStyle = new TextStyle(TextStyle.Normal);
            tempStyle.Bold = true;
            tempStyle.MarginNear = 0.01f;
            tempStyle.MarginFar = 0.01f;
            tempStyle.StringAlignment = StringAlignment.Center;
            rb.AddTable(dataTable.DefaultView, true, FULLWIDTH);
            // Draws a 0.02 wide black line under the header row of the node list.
            rb.Table.InnerPenHeaderBottom = new Pen(Brushes.Black, 0.02f);
            rb.AddColumn("Master", "Master", RELATIVE_WIDTH_COMMUNICATION_COLUMN_1, true, true, HorizontalAlignment.Center);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;
            rb.AddColumn("NodeId", "NodeId", RELATIVE_WIDTH_COMMUNICATION_COLUMN_NODEID, true, true, HorizontalAlignment.Center);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;
            rb.AddColumn("Name", "Name", RELATIVE_WIDTH_COMMUNICATION_COLUMN_NAMES, true, true, HorizontalAlignment.Left);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;
            rb.AddColumn("DCF File", "DCF File", RELATIVE_WIDTH_COMMUNICATION_COLUMN_NAMES, true, true, HorizontalAlignment.Left);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;
            rb.AddColumn("Description", "Description", RELATIVE_WIDTH_COMMUNICATION_COLUMN_NAMES, true, true, HorizontalAlignment.Left);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;
            rb.AddColumn("Order number", "Order number", RELATIVE_WIDTH_COMMUNICATION_COLUMN_NAMES, true, true, HorizontalAlignment.Left);
            rb.CurrentColumn.HeaderTextStyle = tempStyle;

            // Device Communication Settings
            rb.AddText("\n\n");
            rb.AddText(GetString("TXT_REPORT_COMMUNICATION_SETTINGS") + ":", TextStyle.Heading1);
            rb.AddText("\n");

            // The pen is cleared once for all per-device communication tables and restored once
            // after the loop.
            previousTablePen = rb.DefaultTablePen;
            rb.DefaultTablePen = null;

            // One caption and one headerless table per device; transmit rows come first, then
            // receive rows, and a device with no PDOs gets an empty table.
            foreach (DeviceCommunicationSettingsStruct communicationSetting in communicationSettings)
            {
                rb.AddText(communicationSetting.DeviceName + " (" + communicationSetting.DeviceNodeID + ")");
                dataTable = new DataTable("Device");
                dataTable.Columns.Add("RxPDO", typeof(string));
                dataTable.Columns.Add("Arrow", typeof(string));
                dataTable.Columns.Add("TxPDO", typeof(string));
                dataTable.Columns.Add("Device", typeof(string));

                foreach (DeviceCommunicationSettingsStruct.ConnectionStruct connection in communicationSetting.TxConnections)
                {
                    // The first column always holds the device's own PDO and the third the peer
                    // PDO, whatever the column names say; an empty peer PDO prints "unassigned"
                    // with a blank device cell.
                    if (!connection.RxPDO.Equals(""))
                    {
                        dataTable.Rows.Add("TxPDO (" + connection.TxPDO + ")", "-->", "RxPDO (" + connection.RxPDO + ")", connection.DeviceName + " (" + connection.DeviceNodeID +")");
                    }
                    else
                    {
                        dataTable.Rows.Add("TxPDO (" + connection.TxPDO + ")", "-->", "unassigned", "");
                    }
                }

                foreach (DeviceCommunicationSettingsStruct.ConnectionStruct connection in communicationSetting.RxConnections)
                {
                    if (!connection.TxPDO.Equals(""))
                    {
                        dataTable.Rows.Add("RxPDO (" + connection.RxPDO + ")", "-->", "TxPDO (" + connection.TxPDO + ")", connection.DeviceName + " (" + connection.DeviceNodeID + ")");
                    }
                    else
                    {
                        dataTable.Rows.Add("RxPDO (" + connection.RxPDO + ")", "-->", "unassigned", "");
                    }
                }

                // Added without a width argument, unlike the other tables in this report.
                rb.AddTable(dataTable.DefaultView, false);
                rb.AddColumn("RxPDO", "", RELATIVE_WIDTH_COMM_COLUMN_LARGE, false, false, HorizontalAlignment.Left);
                rb.AddColumn("Arrow", "", RELATIVE_WIDTH_COMM_COLUMN_SMALL, false, false, HorizontalAlignment.Left);
                rb.AddColumn("TxPDO", "", RELATIVE_WIDTH_COMM_COLUMN_LARGE, false, false, HorizontalAlignment.Left);
                rb.AddColumn("Device", "", RELATIVE_WIDTH_COMM_COLUMN_DEVICE, false, false, HorizontalAlignment.Left);
                rb.Table.SuppressHeaderRow = true;
                rb.CurrentSection.MarginLeft = fTableMarginLeft;
                rb.AddText("\n");
            }

            rb.DefaultTablePen = previousTablePen;

            // PLC Reference List
            rb.AddText("\n\n");
            rb.AddText(GetString("TXT_REPORT_PLC_REFERENCE_LIST")+ ":", TextStyle.Heading1);
            rb.AddText("\n");

            previousTablePen = rb.DefaultTablePen;
            rb.DefaultTablePen = null;

            // Only devices collected by GatherPLCReferenceListInformation appear here, each with
            // its own caption and headerless table.
            foreach (DevicePLCInfoStruct devicePLCInfo in plcReferenceList)
            {
                rb.AddText(devicePLCInfo.DeviceName + " (" + devicePLCInfo.DeviceNodeID + ")");
                dataTable = new DataTable("Device");
                dataTable.Columns.Add("ParameterName", typeof(string));
                dataTable.Columns.Add("IOType", typeof(string));
                dataTable.Columns.Add("PLCDataType", typeof(string));
                dataTable.Columns.Add("PLCNetworkVariable", typeof(string));

                foreach (DevicePLCInfoStruct.PLCVarInfoStruct plcVarInfo in devicePLCInfo.PLCVariables)
                {
                    // Mapped entries show the variable followed by its index in parentheses;
                    // unmapped ones show the localized not-mapped text in that column.
                    if (0 < plcVarInfo.PLCNetworkVariable.Length)
                    {
                        dataTable.Rows.Add(plcVarInfo.ParameterName + " (" + plcVarInfo.ParameterNameIndex + ")", plcVarInfo.IOType, plcVarInfo.PLCDataType, plcVarInfo.PLCNetworkVariable + " (" + plcVarInfo.PLCNetworkVariableIndex + ")");
                    }
                    else
                    {
                        dataTable.Rows.Add(plcVarInfo.ParameterName + " (" + plcVarInfo.ParameterNameIndex + ")", plcVarInfo.IOType, plcVarInfo.PLCDataType, GetString("TXT_REPORT_VARIABLE_NOT_MAPPED"));
                    }
                }

                rb.AddTable(dataTable.DefaultView, false, FULLWIDTH);
                rb.AddColumn("ParameterName", "", RELATIVE_WIDTH_NAME_COLUMN, false, false, HorizontalAlignment.Left);
                rb.AddColumn("IOType", "", RELATIVE_WIDTH_IOTYPE_COLUMN, false, false, HorizontalAlignment.Left);
                rb.AddColumn("PLCDataType", "", RELATIVE_WIDTH_DATATYPE_COLUMN, false, false, HorizontalAlignment.Left);
                rb.AddColumn("PLCNetworkVariable", "", RELATIVE_WIDTH_VARIABLE_COLUMN, false, false, HorizontalAlignment.Left);
                rb.Table.SuppressHeaderRow = true;
                rb.CurrentSection.MarginLeft = fTableMarginLeft;
                rb.AddText("\n");
            }

            rb.DefaultTablePen = previousTablePen;

            // COB Id List
            rb.AddText("\n\n");
            rb.AddText(GetString("TXT_REPORT_COBID_LIST") + ":", TextStyle.Heading1);
            rb.AddText("\n");

            previousTablePen = rb.DefaultTablePen;
            rb.DefaultTablePen = null;

            // Unlike the sections above, all devices share this single COB-ID table.
            dataTable = new DataTable("COB-Id");
            dataTable.Columns.Add("COBId", typeof(string));
            dataTable.Columns.Add("ParameterName", typeof(string));
            dataTable.Columns.Add("Index", typeof(string));
            dataTable.Columns.Add("Device", typeof(string));

	        foreach (DeviceCOBIdsStruct deviceCOBId in cobIdList)
            {
                foreach (DeviceCOBIdsStruct.COBIdInfoStruct cobId in deviceCOBId.COBIds)
                {
                    dataTable.Rows.Add(cobId.COBId, cobId.ParameterName, cobId.Index, deviceCOBId.DeviceName + " (" + deviceCOBId.DeviceID + ")");
                }
                // A row of single spaces after each device's COB-IDs separates the devices inside
                // the shared table.
                dataTable.Rows.Add(" ", " ", " ", " ");
            }

            rb.AddTable(dataTable.DefaultView, false, FULLWIDTH);
            rb.AddColumn("COBId", "", RELATIVE_WIDTH_COBID_COLUMN, false, false, HorizontalAlignment.Left);
            rb.AddColumn("ParameterName", "", RELATIVE_WIDTH_NAME_COLUMN, false, false, HorizontalAlignment.Left);
            rb.AddColumn("Index", "", RELATIVE_WIDTH_COBID_INDEX, false, false, HorizontalAlignment.Left);
            rb.AddColumn("Device", "", RELATIVE_WIDTH_COBID_DEVICE, false, false, HorizontalAlignment.Left);
            rb.Table.SuppressHeaderRow = true;
            rb.CurrentSection.MarginLeft = fTableMarginLeft;

            // Restoring the pen last leaves the builder's default as it was before the COB-ID
            // section.
            rb.DefaultTablePen = previousTablePen;

            // Finish
            rb.FinishLinearLayout();
        }
    }
}
