/*
 * Loads CANopen and EPL device descriptions through CANopenDeviceData and EplConfiguration, and
 * builds FieldBusNetwork projects, all on copies of the Data/FieldBus files. The constructor
 * copies those files into a "$Net1$" folder under a fresh temporary directory, and Dispose deletes
 * it, so tests may rewrite device files and let .xdc files be written beside them. Network tests
 * create Net1.pmc, reopen it with LoadNetwork, add the controller and pump, and save. Syntax
 * checks and edits report into an ErrorMessageList attached to the network.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Jalvolio.PowerMap;
using Jalvolio.PowerMap.Device;
using Jalvolio.PowerMap.FieldBusProcessor;
using Jalvolio.PowerMap.FieldBusProcessor.CANopen;
using Jalvolio.PowerMap.FieldBusProcessor.EPL;
using Xunit;

namespace Jalvolio.Tests
{
    /// <summary>
    /// Device descriptions (Jalvolio.PowerMap.Device) and the field bus network model
    /// (Jalvolio.PowerMap.FieldBusProcessor) on hand-made EDS files:
    /// Controller.eds (node 1, network variables A000, TxPDO $NODEID+0x180, RxPDO 0x181),
    /// Pump.eds (node 5, TxPDO 0x181, no 500 kBit/s), Broken.eds (lists an object it lacks),
    /// Sensor.dcf (node 3, RxPDO linked to 0x185, an inactive TxPDO that maps an object) and the
    /// EPL device Drive.dcf (an XDC).
    /// </summary>
    public class FieldBusTests : IDisposable
    {
        /// <summary>
        /// Ends with a directory separator, so file and folder names are appended by plain
        /// concatenation.
        /// </summary>
        private readonly string dir;

        public FieldBusTests()
        {
            // A unique name per test instance keeps edits to the device files from leaking into
            // other tests.
            dir = Path.Combine(Path.GetTempPath(), "fieldbus" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // Device files sit in "$Net1$" while the network file Net1.pmc sits one level up in
            // dir.
            Directory.CreateDirectory(dir + "$Net1$");
            foreach (string file in Directory.GetFiles(Path.Combine("Data", "FieldBus")))
                File.Copy(file, dir + "$Net1$" + Path.DirectorySeparatorChar + Path.GetFileName(file));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string DeviceFile(string name)
        {
            return dir + "$Net1$\\" + name;
        }

        /// <summary>
        /// WorkingPath and the error list are set before loading; an empty string from LoadNetwork
        /// means success, as the missing-file test shows by contrast.
        /// </summary>
        private FieldBusNetwork OpenNetwork(string file)
        {
            FieldBusNetwork net = new FieldBusNetwork();
            net.WorkingPath = dir;
            net.SetErrorMessageList(new ErrorMessageList());
            Assert.Equal("", net.LoadNetwork(file));
            return net;
        }

        private FieldBusNetwork NewNetworkWithTwoNodes()
        {
            FieldBusNetwork net = new FieldBusNetwork();
            Assert.Equal("", net.NewNetwork(dir + "Net1.pmc", "CANopen"));
            net = OpenNetwork(dir + "Net1.pmc");
            // AddNode returns the node's internal index, starting at 1; SaveAll writes both nodes
            // so the reopened network finds them.
            Assert.Equal(1, net.AddNode(DeviceFile("Controller.eds"), true));
            Assert.Equal(2, net.AddNode(DeviceFile("Pump.eds"), true));
            Assert.True(net.SaveNetwork(Defines.eSaveReason.SaveAll));
            return net;
        }

        [Fact]
        public void DeviceData_ConvertsEdsToXdcAndReadsObjects()
        {
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Pump.eds"));

            // Loading an EDS writes a converted XDC beside it.
            Assert.True(File.Exists(DeviceFile("Pump.eds") + ".xdc"));
            Assert.True(device.IsValidEDS());
            Assert.Equal("0x12345678", device.GetAttributeValue("1018sub1", "DefaultValue"));
            Assert.Equal("Identity Object", device.GetAttributeValue("1018", "name"));
            // The pump has a single TxPDO communication object.
            Assert.Equal(new[] { "1800" }, device.GetTxPDOComIndexList());
            Assert.Equal(new[] { "1A00sub1" }, device.GetSubIndexList("1A00"));
            // Only 125 and 250 kBit/s are listed, so the syntax check reports 500 kBit/s for the
            // pump.
            Assert.Equal(new ArrayList { "125", "250" }, device.GetSupportedBautrate());
            Assert.Equal("5", device.GetNodeID());
            // a sub-object of a missing object is not appended
            Assert.False(device.AppendCANopenSubObject(new[] { "B000", "1", "Missing", "0x0", "0x0005", "0x7", "rw", "0", "0" }));
        }

        [Fact]
        public void DeviceData_SetNodeIdEvaluatesNodeIdFormulaAndSaves()
        {
            // an object without sub-objects whose default depends on the node ID as well
            File.WriteAllText(DeviceFile("Controller.eds"), File.ReadAllText(DeviceFile("Controller.eds")).Replace("DefaultValue=0x191", "DefaultValue=$NODEID+0x80"));
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Controller.eds"));
            // At node 3: 0x180 + 3 = 0x183 and 0x80 + 3 = 0x83.
            Assert.True(device.SetNodeID(3));
            Assert.Equal("0x183", device.GetAttributeValue("1800sub1", "actualValue"));
            Assert.Equal("0x83", device.GetAttributeValue("1000", "actualValue"));

            // A second load from the same file shows the node ID and evaluated value were saved.
            CANopenDeviceData reloaded = new CANopenDeviceData();
            reloaded.LoadConfiguration(DeviceFile("Controller.eds"));
            Assert.Equal("3", reloaded.GetNodeID());
            Assert.Equal("0x183", reloaded.GetAttributeValue("1800sub1", "actualValue"));
        }

        [Fact]
        public void Network_AddedNodesSurviveSaveAndReload()
        {
            NewNetworkWithTwoNodes();

            FieldBusNetwork net = OpenNetwork(dir + "Net1.pmc");
            Assert.Equal(2, net.GetDataInfoCount());
            // Indexes are internal node numbers, not CANopen node IDs: index 2 is the pump at node
            // 5.
            IFieldBusDataInfo controller = net.GetFieldBusDataInfoAt(1);
            IFieldBusDataInfo pump = net.GetFieldBusDataInfoAt(2);
            Assert.Equal("Controller", controller.GetConfigurationName());
            Assert.Equal(1, controller.GetDeviceNodeID());
            Assert.True(((DataInfoElement)controller).IsMaster());
            Assert.Equal("Pump", pump.GetConfigurationName());
            Assert.Equal(5, pump.GetDeviceNodeID());

            Assert.Equal(2, controller.GetDataPointCount());
            Assert.Equal("PumpIn", controller.GetDataPointByAdress("A000sub1").GetName());
            Assert.True(controller.GetDataPointByAdress("A000sub1").IsInput);
            Assert.Equal("PumpOut", controller.GetDataPointByAdress("A000sub2").GetName());

            COBIdInformation pumpCob = (COBIdInformation)pump.CobIdList[0];
            Assert.Equal("1800sub1", pumpCob.Index);
            // The pump's TxPDO is fixed at 0x181; the controller's $NODEID+0x180 at node 1 also
            // gives 0x181, so the network counts it twice.
            Assert.Equal("0x181", pumpCob.CobID);
            // The controller has two COB-IDs, its TxPDO and its RxPDO.
            Assert.Equal(2, controller.CobIdList.Count);
            Assert.Equal(2, net.ExistTxPDOCOBIdInNetwork("0x181"));

            Assert.Equal(new ArrayList { "1600" }, net.GetPDOMapMainIndices(1, true));
            // The pump's first TxPDO mapping entry points to object 6000sub1.
            Assert.Equal("6000sub1", net.GetPDOMapParameter(2, "1A00sub1", "IO_odIndex"));

            // The commissioning data went into the device's XDC.
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Controller.eds"));
            Assert.Equal("0x181", device.GetAttributeValue("1800sub1", "actualValue"));
        }

        [Fact]
        public void SyntaxCheck_ReportsCobIdClashAndBaudrate()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();
            ErrorMessageList messages = new ErrorMessageList();
            net.SetErrorMessageList(messages);

            // -1 checks all nodes of the network.
            new CANopenSyntaxcheck(net, -1).CheckSyntax();

            // Both TxPDOs evaluate to 0x181, so the clash is reported.
            Assert.Contains("Device 'Controller': COB-ID 0x181 is also used by device 'Pump'.", messages.ToArray());
            Assert.Contains("Device 'Pump' does not support the baud rate 500 kBit/s.", messages.ToArray());
            // Three messages in total, two of them asserted by text above.
            Assert.Equal(3, messages.ErrorMessageCount);
        }

        [Fact]
        public void SyntaxCheck_RxPdosOfTwoDevicesMayShareOneCobId()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();
            Assert.Equal(3, net.AddNode(DeviceFile("Sensor.dcf"), true));
            // the sensor receives the pump's TxPDO 0x181 as the controller does
            ((ICANopenConfiguration)net.GetFieldBusDataInfoAt(3).LoadConfiguration()).SetAttributeValue("1400sub1", "actualValue", "0x181");
            // SetNodeInformation takes the CANopen node ID (sensor 3, pump 5, controller 1), not
            // the internal index.
            Assert.True(net.SetNodeInformation(3));
            ErrorMessageList messages = new ErrorMessageList();
            net.SetErrorMessageList(messages);

            new CANopenSyntaxcheck(net, -1).CheckSyntax();

            // Two RxPDOs sharing one COB-ID raises no message about the sensor.
            Assert.DoesNotContain(messages.ToArray(), m => ((string)m).Contains("'Sensor'"));
        }

        [Fact]
        public void SyntaxCheck_OfOneDeviceReportsItsOwnPdoFaults()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();
            Assert.Equal(3, net.AddNode(DeviceFile("Sensor.dcf"), true));
            ErrorMessageList messages = new ErrorMessageList();
            net.SetErrorMessageList(messages);
            // the pump's TxPDO is set to a reserved COB-ID
            ((ICANopenConfiguration)net.GetFieldBusDataInfoAt(2).LoadConfiguration()).SetAttributeValue("1800sub1", "actualValue", "0x701");
            Assert.True(net.SetNodeInformation(5));

            // the controller receives on its own TxPDO's COB-ID
            new CANopenSyntaxcheck(net, 1).CheckSyntax();
            new CANopenSyntaxcheck(net, 3).CheckSyntax();

            // The three messages are collected across the pump edit and the two single-device
            // checks.
            Assert.Contains("Device 'Pump': COB-ID 0x701 is used more than once in the device (object 1800sub1).", messages.ToArray());
            Assert.Contains("Device 'Controller': COB-ID 0x181 is used more than once in the device (object 1800sub1).", messages.ToArray());
            Assert.Contains("Device 'Sensor': PDO 1801 is inactive (COB-ID 0x80000281) but has mapped objects.", messages.ToArray());
        }

        [Fact]
        public void SetNodeInformation_StoresEditedRxPdoMapping()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();
            ((ICANopenConfiguration)net.GetFieldBusDataInfoAt(1).LoadConfiguration()).SetAttributeValue("1600sub1", "actualValue", "0xA0000208");

            Assert.True(net.SetNodeInformation(1));

            Assert.Equal("A000sub2", net.GetPDOMapParameter(1, "1600sub1", "IO_odIndex"));
        }

        [Fact]
        public void SaveAll_WritesSyncObjectIntoDevices()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();
            // The second value ends up as the default of object 1006 in the pump's description.
            net.SetSynchronization(new[] { "100", "1000", "1" });

            Assert.True(net.SaveNetwork(Defines.eSaveReason.SaveAll));

            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Pump.eds"));
            Assert.Equal("1000", device.GetAttributeValue("1006", "DefaultValue"));
        }

        [Fact]
        public void AddNode_DcfKeepsItsConfiguredCobIds()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();

            Assert.Equal(3, net.AddNode(DeviceFile("Sensor.dcf"), true));

            IFieldBusDataInfo sensor = net.GetFieldBusDataInfoAt(3);
            Assert.Equal(3, sensor.GetDeviceNodeID());
            // the $NODEID TxPDO is evaluated and named, the linked RxPDO keeps 0x185, 2000sub1 is no PDO
            Assert.Equal(new[] { "1800sub1 0x183 COB-ID", "1801sub1 0x80000281 TPDO2 communication", "1400sub1 0x185 RPDO1 communication" },
                sensor.CobIdList.Cast<COBIdInformation>().Select(c => c.Index + " " + c.CobID + " " + c.ParameterName).ToArray());
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Sensor.dcf"));
            Assert.Equal("0x185", device.GetAttributeValue("1400sub1", "actualValue"));
            Assert.Equal("0x101", device.GetAttributeValue("2000sub1", "actualValue"));
        }

        [Fact]
        public void AddNode_InvalidDeviceFileIsRefused()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();

            // -1 marks the refused file; the node count stays 2 in memory and in the saved
            // network.
            Assert.Equal(-1, net.AddNode(DeviceFile("Broken.eds"), true));
            Assert.Equal(2, net.GetDataInfoCount());
            Assert.Equal(2, OpenNetwork(dir + "Net1.pmc").GetDataInfoCount());
        }

        [Fact]
        public void PdoConnection_LeadsToNetworkVariableAndGoesWithDeletedNode()
        {
            FieldBusNetwork net = NewNetworkWithTwoNodes();

            // Connects the controller's RxPDO 1400 to the pump's TxPDO mapping 1A00; the
            // connection is then queried from both ends.
            net.SetConRxPDOToTxPDOMapIndex(1, "1400", 2, "1A00");
            Assert.True(net.ExistConTxPDOToRxPDO(1, "1400"));
            Assert.True(net.ExistConRxPDOToTxPDO(2, "1800"));
            Assert.Equal(1, net.GetConInternalNodeIdByPDO(2, "1800", true));
            Assert.Equal("1600", net.GetConPDOMapIndexByPDO(2, "1800", true));
            // The pump's "Pressure 1" reaches the controller's network variable PumpIn at
            // A000sub1.
            Assert.Equal(new ArrayList { "PumpIn", "A000sub1" }, net.GetMappedIOInformation(2, "Pressure 1"));

            // Deleting the pump also removes the connection that referred to it.
            net.DeleteNode(2);
            Assert.False(net.ExistConTxPDOToRxPDO(1, "1400"));
            Assert.Equal(1, net.GetDataInfoCount());
        }

        [Fact]
        public void EplNetwork_AddNodeStoresPdoMapping()
        {
            FieldBusNetwork net = new FieldBusNetwork();
            Assert.Equal("", net.NewNetwork(dir + "Net1.pmc", "EPL"));
            net = OpenNetwork(dir + "Net1.pmc");
            // An EPL network allows 256 devices.
            Assert.Equal(256, net.MaxDevicesNumber);

            Assert.Equal(1, net.AddNode(DeviceFile("Drive.dcf"), true));

            FieldBusNetwork reloaded = OpenNetwork(dir + "Net1.pmc");
            Assert.Equal("Drive", reloaded.GetFieldBusDataInfoAt(1).GetConfigurationName());
            // Reloading shows the PDO mapping and communication parameter were saved with the
            // node.
            Assert.Equal("6000sub1", reloaded.GetPDOMapParameter(1, "1A00sub1", "IO_odIndex"));
            Assert.Equal("0x1A1", reloaded.GetPDOComParameter(1, "1800", "sub1"));
        }

        [Fact]
        public void EplNetwork_NewNetworkVariableRaisesNoFault()
        {
            FieldBusNetwork net = new FieldBusNetwork();
            Assert.Equal("", net.NewNetwork(dir + "Net1.pmc", "EPL"));
            net = OpenNetwork(dir + "Net1.pmc");
            Assert.Equal(1, net.AddNode(DeviceFile("Drive.dcf"), true));
            IEplConfiguration config = (IEplConfiguration)net.GetFieldBusDataInfoAt(1).LoadConfiguration();
            config.AppendObject(new[] { "A000", "NetVarArray", "", "0x0006", "0x8", "rw" });

            // A sub-object is accepted under the just-appended object A000 and refused under the
            // missing B000.
            Assert.True(config.AppendSubObject(new[] { "A000", "1", "Setpoint", "0x1", "0x0006", "0x7", "rw" }));
            Assert.False(config.AppendSubObject(new[] { "B000", "1", "Missing", "0x1", "0x0006", "0x7", "rw" }));
        }

        [Fact]
        public void EplConfiguration_FailedEditKeepsEarlierChangesModified()
        {
            EplConfiguration config = new EplConfiguration();
            config.LoadConfiguration(DeviceFile("Drive.dcf"));
            config.EditObject("6000", null, "Velocity", null);

            // Removing an absent object changes nothing, and the earlier edit keeps the
            // configuration modified.
            config.RemoveObject("7000"); // not in the device: nothing changes

            Assert.True(config.IsModified());
        }

        [Fact]
        public void DeviceData_ConvertsDummyUsageWithGaps()
        {
            // Dummy entries 0002 to 0004 are absent, leaving a gap.
            File.AppendAllText(DeviceFile("Pump.eds"), "\r\n[DummyUsage]\r\nDummy0001=0\r\nDummy0005=1\r\n");
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Pump.eds"));

            XmlDocument xdc = new XmlDocument();
            xdc.Load(DeviceFile("Pump.eds") + ".xdc");
            // The XDC keeps both entries with their values, in order, despite the gap.
            Assert.Equal(new[] { "Dummy0001=0", "Dummy0005=1" },
                xdc.SelectNodes("//dummyUsage/Dummy/@entry").Cast<XmlNode>().Select(a => a.Value).ToArray());
        }

        [Fact]
        public void DeviceData_DescribedObjectKeepsLimitsAndAccessType()
        {
            // Adds limits to the sub-object whose default is 255.
            File.WriteAllText(DeviceFile("Pump.eds"), File.ReadAllText(DeviceFile("Pump.eds")).Replace("DefaultValue=255", "DefaultValue=255\nLowLimit=1\nHighLimit=240"));
            CANopenDeviceData device = new CANopenDeviceData();
            device.LoadConfiguration(DeviceFile("Pump.eds"));
            // a description links the sub-object to a parameter node that takes over its values
            Assert.True(device.SetDescription("1800", "2", "", "Transmission"));

            Assert.Equal("1", device.GetAttributeValue("1800sub2", "LowLimit"));
            Assert.Equal("240", device.GetAttributeValue("1800sub2", "HighLimit"));
            Assert.Equal("rw", device.GetAttributeValue("1800sub2", "AccessType"));
            Assert.True(device.SetAttributeValue("1800sub2", "AccessType", "ro"));
            Assert.Equal("ro", device.GetAttributeValue("1800sub2", "AccessType"));
            Assert.Equal("0x0005", device.GetAttributeValue("1800sub2", "dataType"));
            // Setting ParameterName changes what the name attribute returns.
            Assert.True(device.SetAttributeValue("1800sub2", "ParameterName", "Mode"));
            Assert.Equal("Mode", device.GetAttributeValue("1800sub2", "name"));

            EplConfiguration drive = new EplConfiguration();
            drive.LoadConfiguration(DeviceFile("Drive.dcf"));
            // EPL descriptions keep the data type after SetDescription too.
            drive.SetDescription("6000", "1", "", "Speed");
            Assert.Equal("0x0006", drive.GetAttributeValue("6000sub1", "dataType"));
        }

        [Fact]
        public void LoadNetworkEtherCAT_ReadsProcessImage()
        {
            FieldBusNetwork net = new FieldBusNetwork();
            // EtherCAT networks are read from a process-image XML file rather than a .pmc file.
            Assert.Equal("", net.LoadNetworkEtherCAT(DeviceFile("Process.xml")));

            Assert.Equal("EtherCAT", net.GetBusProtocolName());
            // The process image is a single data info at count index 0.
            IFieldBusDataInfo image = net.GetDataInfoAtByCountIdx(0);
            Assert.Equal(3, image.GetDataPointCount());
            Assert.True(image.GetDataPointAtCount(0).IsInput);
            Assert.Equal("Term 2.Channel 2.Output", image.GetDataPointAtCount(2).GetAddress());
            Assert.False(image.GetDataPointAtCount(2).IsInput);
        }

        [Fact]
        public void LoadNetwork_MissingFileGivesError()
        {
            FieldBusNetwork net = new FieldBusNetwork();
            // A missing file returns a non-empty error and leaves the network without nodes.
            Assert.NotEqual("", net.LoadNetwork(dir + "None.pmc"));
            Assert.Equal(0, net.GetDataInfoCount());
        }

        [Fact]
        public void IniFile_WritesAndReadsBackSections()
        {
            IniFile ini = new IniFile(dir + "t.ini");
            ini.WriteIniValue("Device", "NodeID", "5");
            // Values stay buffered until WriteBufferedIniFile writes them to disk.
            Assert.True(ini.WriteBufferedIniFile());

            IniFile reread = new IniFile(dir + "t.ini");
            // Section and key are looked up case-insensitively; a missing section gives null.
            Assert.Equal("5", reread.GetIniValue("device", "NODEID"));
            Assert.True(reread.isSectionAvailable("Device"));
            Assert.Null(reread.GetIniValue("Other", "NodeID"));
        }
    }
}
