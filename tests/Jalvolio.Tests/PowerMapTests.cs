/*
 * Builds a throwaway project folder per test holding one saved CANopen network made from sample
 * EDS files, then drives the network browser control as a user would and checks tree rows, files
 * on disk and network files reloaded from disk. Right-clicks, label-edit endings, cut and paste
 * are reached through the control's private handlers by reflection, and RightClick must run first
 * so the handler acts on the selected row. Modal dialogs that the control opens synchronously are
 * closed by a WinForms timer that AnswerDialogs starts, and their titles are recorded so tests can
 * count them. Dispose stops the timer and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Jalvolio.PowerMap;
using Jalvolio.PowerMap.FieldBusProcessor;
using Jalvolio.PowerMap.PMNetworkBrw;
using Jalvolio.PowerMap.ReportPrinting;
using Xunit;

namespace Jalvolio.Tests
{
    /// <summary>
    /// The network browser control (Jalvolio.PowerMap) on a project folder made from the EDS files in
    /// Data/PowerMap: one CANopen network "Net1" with the devices Gateway (master, two network
    /// variables) and Valve. Its modal dialogs run beside no other WinForms test class, so it
    /// shares the WinForms collection of OpcTests.
    /// </summary>
    [Collection("WinForms")]
    public class PowerMapTests : IDisposable
    {
        /// <summary>
        /// Sample EDS files are read from the Data/PowerMap folder beside the test assembly.
        /// </summary>
        private static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PowerMap");
        private readonly string projectDir;
        private readonly Timer answerer = new Timer { Interval = 50 };
        private readonly List<string> answered = new List<string>();

        public PowerMapTests()
        {
            // A GUID in "N" format gives each test its own folder. The trailing separator matters
            // because later asserts build paths by plain concatenation, as in projectDir +
            // "$Line2$\\Valve.dcf".
            projectDir = Path.Combine(Path.GetTempPath(), "pmtest_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // The devices' files sit in a folder named after the network between dollar signs;
            // after a rename the tests expect "$Line2$".
            string netDir = Path.Combine(projectDir, "$Net1$");
            Directory.CreateDirectory(netDir);
            string pmc = Path.Combine(projectDir, "Net1.pmc");

            IFieldBus bus = new FieldBusNetwork();
            bus.WorkingPath = projectDir;
            // NewNetwork and LoadNetwork report success with an empty string, which is what these
            // asserts expect.
            Assert.Equal("", bus.NewNetwork(pmc, "CANopen"));
            Assert.Equal("", bus.LoadNetwork(pmc));
            bus.SetErrorMessageList(new ErrorMessageList());
            foreach (string device in new[] { "Gateway", "Valve" })
            {
                string dcf = Path.Combine(netDir, device + ".dcf");
                // Each EDS is copied in under the device's .dcf name before AddNode, which returns
                // -1 on failure.
                File.Copy(Path.Combine(DataDir, device + ".eds"), dcf);
                Assert.NotEqual(-1, bus.AddNode(dcf, true));
            }
            // Saving writes Net1.pmc, which every control made by Open reads back.
            Assert.True(bus.SaveNetwork(Defines.eSaveReason.SaveAll));
        }

        public void Dispose()
        {
            answerer.Dispose();
            // Deletion failures are swallowed so that a file still held open does not turn a
            // passing test into a failing one.
            try { Directory.Delete(projectDir, true); } catch { }
        }

        /// <summary>
        /// Each call builds a new control from what is on disk, so a second Open shows what an
        /// action actually persisted.
        /// </summary>
        private NetworkTreeCtrl Open()
        {
            NetworkTreeCtrl ctrl = new NetworkTreeCtrl();
            // The false argument is the IDE flag that RootMenu_OffersAddNetworkAndImport expects
            // to be off.
            ctrl.Initialize(projectDir, false, "");
            return ctrl;
        }

        /// <summary>
        /// Right-clicks a row as the user does, which selects it and sets up its context menu.
        /// </summary>
        private static Menu.MenuItemCollection RightClick(NetworkTreeCtrl ctrl, TreeNode row)
        {
            // A size and a created control give the tree a layout, so row.Bounds is real and a
            // click 2 pixels inside the row's top-left corner lands on that row.
            ctrl.Size = new System.Drawing.Size(300, 300);
            ctrl.CreateControl();
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            System.Drawing.Rectangle bounds = row.Bounds;
            // The private mouse-down handler is called directly instead of sending mouse messages;
            // it selects the row and fills tree.ContextMenu, whose items are returned.
            typeof(NetworkTreeCtrl).GetMethod("treeNetwork_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ctrl, new object[] { tree, new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0) });
            return tree.ContextMenu.MenuItems;
        }

        /// <summary>
        /// Answers each modal dialog the control opens on this test's thread (message boxes, device
        /// lists) as a user would, after fill has entered the user's input; the dialogs' titles are
        /// kept in answered.
        /// </summary>
        private void AnswerDialogs(DialogResult answer, Action<Form> fill = null)
        {
            // The timer ticks through the test thread's message loop, including the nested loop of
            // a dialog's ShowDialog, so it reaches dialogs opened inside a synchronous
            // PerformClick. Each call adds another handler, and every test calls this at most
            // once.
            answerer.Tick += (s, e) =>
            {
                // Only modal forms on this thread are answered. ToArray takes a snapshot because
                // closing a form changes Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToArray())
                {
                    answered.Add(dialog.Text);
                    fill?.Invoke(dialog);
                    // Setting DialogResult on a modal form closes it and makes its ShowDialog
                    // return this answer.
                    dialog.DialogResult = answer;
                }
            };
            answerer.Start();
        }

        private static TreeNode NetworkRow(NetworkTreeCtrl ctrl)
        {
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            // The tree has one root row for the project, and in this fixture its first child is
            // Net1.
            Assert.Single(tree.Nodes);
            return tree.Nodes[0].Nodes[0];
        }

        [Fact]
        public void Initialize_ShowsNetworkDevicesAndNetworkVariables()
        {
            NetworkTreeCtrl ctrl = Open();
            TreeNode net = NetworkRow(ctrl);

            // Network rows read "name (protocol)", and device rows read "name (node ID)", as Pump
            // with node ID 7 later shows as "Pump (7)".
            Assert.Equal("Net1 (CANopen)", net.Text);
            Assert.Equal(new[] { "Gateway (2)", "Valve (6)" }, net.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // master and slave icons
            Assert.Equal(3, net.Nodes[0].ImageIndex);
            // Image index 2 is the slave icon and 3 the master icon;
            // SetMaster_AnsweredNoChangesNothing relies on the same pair.
            Assert.Equal(2, net.Nodes[1].ImageIndex);
            // the gateway's network variables: "ro" reads into the controller (Write folder first)
            TreeNode gateway = net.Nodes[0];
            Assert.Equal("Write", gateway.Nodes[0].Text);
            Assert.Equal("Read", gateway.Nodes[1].Text);
            Assert.StartsWith("LevelIn (A000sub1", gateway.Nodes[0].Nodes[0].Text);
            Assert.StartsWith("ValveOut (A000sub2", gateway.Nodes[1].Nodes[0].Text);

            // a device at internal index 33 gives its network variables the IDs 33100 and up
            string pmc = Path.Combine(projectDir, "Net1.pmc");
            // Node index 1 becomes 33, and variable IDs beginning "11" begin "331" instead, so an
            // ID of 1100 becomes 33100.
            File.WriteAllText(pmc, File.ReadAllText(pmc).Replace("Node Index=\"1\"", "Node Index=\"33\"").Replace("ID=\"11", "ID=\"331"));
            // A fresh control must read the edited file, because the first one holds the old
            // model.
            gateway = NetworkRow(Open()).Nodes[0];
            Assert.Equal(33100, ((PMTreeNode)gateway.Nodes[0].Nodes[0]).GetIndex());
        }

        [Fact]
        public void AddDeviceNode_AddsRowModelEntryAndNetworkFileEntry()
        {
            NetworkTreeCtrl ctrl = Open();
            string eds = Path.Combine(projectDir, "$Net1$", "Pump.eds");
            File.Copy(Path.Combine(DataDir, "Pump.eds"), eds);

            ctrl.AddDeviceNode(eds, true);

            TreeNode net = NetworkRow(ctrl);
            Assert.Equal("Pump (7)", net.Nodes[2].Text);
            // the .eds is taken over as the device's .dcf, with its XDC beside it
            Assert.False(File.Exists(eds));
            Assert.True(File.Exists(Path.Combine(projectDir, "$Net1$", "Pump.dcf")));
            Assert.True(File.Exists(Path.Combine(projectDir, "$Net1$", "Pump.dcf.xdc")));

            // A separate FieldBusNetwork loads the file to prove that the new entry was written,
            // not just shown: three entries, with the one at count index 2 carrying node ID 7.
            IFieldBus reloaded = new FieldBusNetwork();
            reloaded.WorkingPath = projectDir;
            Assert.Equal("", reloaded.LoadNetwork(Path.Combine(projectDir, "Net1.pmc")));
            Assert.Equal(3, reloaded.GetDataInfoCount());
            Assert.Equal(7, reloaded.GetDataInfoAtByCountIdx(2).GetDeviceNodeID());
        }

        [Fact]
        public void RenameNetwork_RenamesNetworkFileAndDeviceFolder()
        {
            NetworkTreeCtrl ctrl = Open();
            // GetNetwork already activates Net1 and returns its field bus as object.
            IFieldBus bus = (IFieldBus)GetNetwork(ctrl);
            ctrl.SetActiveNetwork(bus.GetNetworkID());
            // the user's label edit that the host's rename finishes
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            // RenameNode finishes a label edit that is in progress, so the test enables label
            // editing and starts an edit on the network row first.
            tree.LabelEdit = true;
            NetworkRow(ctrl).BeginEdit();

            ctrl.RenameNode("Net1", "Line2");

            Assert.Equal("Line2 (CANopen)", NetworkRow(ctrl).Text);
            Assert.False(File.Exists(Path.Combine(projectDir, "Net1.pmc")));
            Assert.True(File.Exists(Path.Combine(projectDir, "Line2.pmc")));
            Assert.True(File.Exists(Path.Combine(projectDir, "$Line2$", "Valve.dcf")));
            // The device's configuration path in the live model follows the renamed folder, not
            // only the file on disk.
            Assert.Equal(projectDir + "$Line2$\\Valve.dcf", bus.GetFieldBusDataInfoAt(2).GetConfigurationFile());

            // A second control read from disk still shows the new name and both devices.
            NetworkTreeCtrl again = Open();
            Assert.Equal("Line2 (CANopen)", NetworkRow(again).Text);
            Assert.Equal(2, NetworkRow(again).Nodes.Count);
        }

        [Fact]
        public void Rename_RefusedOrCancelledRestoresRowText()
        {
            NetworkTreeCtrl ctrl = Open();
            TreeNode net = NetworkRow(ctrl);
            AnswerDialogs(DialogResult.OK);

            // a network may not take a device's name
            RightClick(ctrl, net).Cast<MenuItem>().Single(m => m.Text == "Rename network").PerformClick();
            ctrl.RenameNode("Net1", "Valve");
            Assert.Single(answered);
            Assert.Equal("Net1 (CANopen)", net.Text);

            // Esc on a device's label edit: the tree ends it with no label
            RightClick(ctrl, net.Nodes[1]).Cast<MenuItem>().Single(m => m.Text == "Rename node").PerformClick();
            // During the edit the row shows the bare device name without its node ID.
            Assert.Equal("Valve", net.Nodes[1].Text);
            // Event args built from the node alone carry a null label, as the tree gives on Esc;
            // ending the edit must restore the text with its node ID.
            typeof(NetworkTreeCtrl).GetMethod("treeNetwork_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ctrl, new object[] { net.TreeView, new NodeLabelEditEventArgs(net.Nodes[1]) });
            Assert.Equal("Valve (6)", net.Nodes[1].Text);
        }

        [Fact]
        public void DeviceFiles_RenamedAndCopiedByFileNameOnly()
        {
            // a network whose name carries a copy counter, its folder holding Pump and two copies
            string line = Path.Combine(projectDir, "$Line_01$");
            // Line_01 exists only as a file on disk, so the control that Open builds finds it
            // alongside Net1.
            Assert.Equal("", new FieldBusNetwork().NewNetwork(Path.Combine(projectDir, "Line_01.pmc"), "CANopen"));
            Directory.CreateDirectory(line);
            // Pump, Pump_00 and Pump_01 already exist, so the next free copy name is Pump_02.
            foreach (string name in new[] { "Pump.eds", "Pump_00.eds", "Pump_01.eds" })
                File.Copy(Path.Combine(DataDir, "Pump.eds"), Path.Combine(line, name));
            File.Copy(Path.Combine(DataDir, "Pump.eds"), Path.Combine(projectDir, "Pump.eds"));
            NetworkTreeCtrl ctrl = Open();
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            TreeNode net = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Net1 (CANopen)");
            // Only the device properties dialog gets a name filled in; any other dialog is just
            // answered OK.
            AnswerDialogs(DialogResult.OK, dialog => (dialog as DevicePropertiesDialog)?.SetName("Pump"));

            // the fourth copy of Pump goes into the network's own folder
            RightClick(ctrl, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Line_01 (CANopen)"))
                .Cast<MenuItem>().Single(m => m.Text == "Add network").PerformClick();
            // The added copy lands in Line_01's own folder under the next counter, not in the
            // project root where the extra Pump.eds lies.
            Assert.True(File.Exists(Path.Combine(line, "Pump_02.eds")));

            // a device named like its network, renamed by label edit and in its properties
            Action<string, string> rename = (from, to) =>
            {
                RightClick(ctrl, net.Nodes[1]).Cast<MenuItem>().Single(m => m.Text == "Rename node").PerformClick();
                ctrl.RenameNode(projectDir + "$Net1$\\" + from + ".dcf", to);
            };
            rename("Valve", "Net1");
            rename("Net1", "Valve");
            Assert.True(File.Exists(Path.Combine(projectDir, "$Net1$", "Valve.dcf")));
            rename("Valve", "Net1");
            // The properties dialog, answered OK with the name Pump, renames the device and its
            // file, and the row keeps node ID 6.
            RightClick(ctrl, net.Nodes[1]).Cast<MenuItem>().Single(m => m.Text == "Properties").PerformClick();
            Assert.Equal("Pump (6)", net.Nodes[1].Text);
            Assert.True(File.Exists(Path.Combine(projectDir, "$Net1$", "Pump.dcf")));
        }

        [Fact]
        public void SetMaster_AnsweredNoChangesNothing()
        {
            NetworkTreeCtrl ctrl = Open();
            TreeNode net = NetworkRow(ctrl);
            string told = null;
            // The handler records the .dcf only if the control reports a new master.
            ctrl.OneAndOnlyMasterChanged_Event += (dcf, bus) => told = dcf;
            // Answering No to the confirmation must leave the master, the icons and the event
            // untouched.
            AnswerDialogs(DialogResult.No);

            RightClick(ctrl, net.Nodes[1]).Cast<MenuItem>().Single(m => m.Text == "Set master").PerformClick();

            // Exactly one question was asked.
            Assert.Single(answered);
            Assert.Null(told);
            Assert.Equal(2, net.Nodes[1].ImageIndex);
            Assert.Equal(3, net.Nodes[0].ImageIndex);
        }

        [Fact]
        public void KeyPress_OpensNoMessageBox()
        {
            NetworkTreeCtrl ctrl = Open();
            // The control is created so that the key message has a window handle to be addressed
            // to.
            ctrl.CreateControl();
            AnswerDialogs(DialogResult.OK);

            // An "A" key message is run through PreProcessMessage; it must not raise any dialog.
            Message key = Message.Create(ctrl.Handle, 0x0100, (IntPtr)Keys.A, IntPtr.Zero);
            ctrl.PreProcessMessage(ref key);

            Assert.Empty(answered);
        }

        [Fact]
        public void CutAndPaste_MovesDeviceIntoOtherNetwork()
        {
            IFieldBus line = new FieldBusNetwork();
            line.WorkingPath = projectDir;
            Assert.Equal("", line.NewNetwork(Path.Combine(projectDir, "Net2.pmc"), "CANopen"));
            Assert.Equal("", line.LoadNetwork(Path.Combine(projectDir, "Net2.pmc")));
            line.SetErrorMessageList(new ErrorMessageList());
            // Net2 gets network ID 2 so that it does not clash with Net1 when both are loaded into
            // one control.
            line.SetNetworkID(2);
            Directory.CreateDirectory(Path.Combine(projectDir, "$Net2$"));
            File.Copy(Path.Combine(DataDir, "Pump.eds"), Path.Combine(projectDir, "$Net2$", "Pump.dcf"));
            // AddNode returns 1 here, the index Pump takes in Net2.
            Assert.Equal(1, line.AddNode(Path.Combine(projectDir, "$Net2$", "Pump.dcf"), true));
            NetworkTreeCtrl ctrl = Open();
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            Func<string, TreeNode> row = text => tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            // Any question raised while pasting is answered No.
            AnswerDialogs(DialogResult.No);

            // the user cuts Valve (index 2) in Net1 and pastes it into Net2, where Pump has index 1
            RightClick(ctrl, row("Net1 (CANopen)").Nodes[1]);
            typeof(NetworkTreeCtrl).GetMethod("menuEditCut_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctrl, new object[] { null, EventArgs.Empty });
            RightClick(ctrl, row("Net2 (CANopen)"));
            typeof(NetworkTreeCtrl).GetMethod("menuEditPaste_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctrl, new object[] { null, EventArgs.Empty });

            // Valve is gone from Net1's rows.
            Assert.Equal(new[] { "Gateway (2)" }, row("Net1 (CANopen)").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // Each network file is reloaded on its own, so the move must have reached both files:
            // Net2 lists Pump and then Valve.
            Func<string, string[]> devices = net =>
            {
                IFieldBus bus = new FieldBusNetwork();
                bus.WorkingPath = projectDir;
                Assert.Equal("", bus.LoadNetwork(Path.Combine(projectDir, net + ".pmc")));
                return Enumerable.Range(0, bus.GetDataInfoCount()).Select(i => bus.GetDataInfoAtByCountIdx(i).GetConfigurationName()).ToArray();
            };
            Assert.Equal(new[] { "Gateway" }, devices("Net1"));
            Assert.Equal(new[] { "Pump", "Valve" }, devices("Net2"));
        }

        [Fact]
        public void NetworkReport_RendersPagesWithTheNodes()
        {
            NetworkTreeCtrl ctrl = Open();
            IFieldBus bus = (IFieldBus)GetNetwork(ctrl);
            // PagedReport prints onto bitmaps, so no printer is needed.
            PagedReport doc = new PagedReport();
            doc.ReportMaker = new NetworkInformationReportMaker(bus);

            int pages = doc.PrintOnBitmaps();

            Assert.True(pages > 0);
            Assert.Equal(pages, doc.Pages.Count);
            string[] texts = doc.Pages.SelectMany(p => p.OfType<TextItem>()).Select(t => t.Text).ToArray();
            // The report draws the device tree as indented text lines, each device shown with its
            // node ID.
            Assert.Contains("    +-- Valve (6)", texts);
            Assert.Contains("Gateway", texts);
            Assert.Contains(texts, t => t.StartsWith("CANopen network: \"Net1\""));
        }

        [Fact]
        public void RootMenu_OffersAddNetworkAndImport()
        {
            NetworkTreeCtrl ctrl = Open();
            TreeView tree = ctrl.Controls.OfType<TreeView>().Single();
            RightClick(ctrl, tree.Nodes[0]);

            // The root row's menu has exactly these two entries, in this order.
            Assert.Equal(new[] { "Add network", "Import" }, tree.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());

            // Without the IDE flag "Add network" has no network to add a device to: nothing opens.
            File.Copy(Path.Combine(DataDir, "Pump.eds"), Path.Combine(projectDir, "Pump.eds"));
            AnswerDialogs(DialogResult.OK);
            // DoEvents runs any posted work, so a dialog opened later would still be seen before
            // the asserts.
            tree.ContextMenu.MenuItems[0].PerformClick();
            Application.DoEvents();
            Assert.Empty(answered);
            // Net1 still has its two devices.
            Assert.Equal(2, NetworkRow(ctrl).Nodes.Count);
        }

        /// <summary>
        /// Runs the print job onto letter-size bitmaps: Mono's print controllers and page settings
        /// refuse to work without an installed printer.
        /// </summary>
        private class PagedReport : ReportDocument
        {
            /// <summary>
            /// Drives ReportDocument's begin, page and end steps by hand in the order a print job
            /// calls them. Each 850 by 1100 bitmap is a letter page in hundredths of an inch, with
            /// 100 margins leaving a 650 by 900 printable area.
            /// </summary>
            public int PrintOnBitmaps()
            {
                OnBeginPrint(new System.Drawing.Printing.PrintEventArgs());
                System.Drawing.Printing.PageSettings settings = new System.Drawing.Printing.PageSettings();
                System.Drawing.Printing.PrintPageEventArgs e;
                int pages = 0;
                do
                {
                    System.Drawing.Bitmap page = new System.Drawing.Bitmap(850, 1100);
                    e = new System.Drawing.Printing.PrintPageEventArgs(System.Drawing.Graphics.FromImage(page),
                        new System.Drawing.Rectangle(100, 100, 650, 900), new System.Drawing.Rectangle(0, 0, 850, 1100), settings);
                    OnPrintPage(e);
                    pages++;
                } while (e.HasMorePages && pages < 100);
                OnEndPrint(new System.Drawing.Printing.PrintEventArgs());
                return pages;
            }
        }

        /// <summary>
        /// Net1 is made the active network by its ID before its field bus is fetched; callers cast
        /// the result to IFieldBus.
        /// </summary>
        private static object GetNetwork(NetworkTreeCtrl ctrl)
        {
            ctrl.SetActiveNetwork(NetworkIDOf(ctrl));
            return ctrl.GetFieldBus();
        }

        private static int NetworkIDOf(NetworkTreeCtrl ctrl)
        {
            // The network ID is looked up by the network's name, which must be "Net1".
            return ctrl.GetNetworkID("Net1");
        }
    }
}
