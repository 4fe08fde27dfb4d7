// Does the host's part for the network browser control (the IDE that hosted it is not part of
// this repository): creates the control on a form, calls Initialize with the project folder from
// the command line, answers its question for the active resource's fieldbus, and shows each event
// the control raises in the status line and on standard output. With "ide" after the folder it
// passes true for the IDE flag and answers the control's open-dialog requests as the IDE did: from
// the root a network file is made (unless it exists already) and handed to NewNetwork, from a
// network a device file is copied into its folder and handed to AddDeviceNode.
using System;
using System.IO;
using System.Windows.Forms;

using Jalvolio.PowerMap;
using Jalvolio.PowerMap.FieldBusProcessor;

namespace NetworkBrowserHost
{
    public class HostForm : Form
    {
        private readonly NetworkTreeCtrl networkTree = new NetworkTreeCtrl();
        private readonly StatusBar statusLine = new StatusBar();

        private readonly string projectDir;

        public HostForm(string projectDir, bool ide)
        {
            Text = "Network browser - " + projectDir;
            ClientSize = new System.Drawing.Size(420, 520);

            // The control's paths are joined as projectDir + name, so the folder ends in the
            // platform's separator, as the paths the control compares them with do.
            if (!projectDir.EndsWith("\\") && !projectDir.EndsWith("/"))
                projectDir += Path.DirectorySeparatorChar;

            networkTree.Dock = DockStyle.Fill;
            networkTree.DoubleClick_Event += msg => Show("DoubleClick", msg);
            networkTree.NetworkVarToIEC_event += (bus, name, address, dataType, readOnly) =>
                Show("NetworkVarToIEC", bus + " " + name + " " + address + " " + dataType + (readOnly ? " read-only" : ""));
            networkTree.LinkToActiveResource_event += (msg, link) => Show("LinkToActiveResource", msg + " " + link);
            networkTree.OpenDialog_Event += msg => { Show("OpenDialog", msg); if (ide) OpenDialog(msg); };
            networkTree.SendNewMessageToFrame_event += msg => Show("Message", msg);
            networkTree.OneAndOnlyMasterChanged_Event += (dcf, net) => Show("OneAndOnlyMasterChanged", dcf + " " + net);
            networkTree.PrintDevice_Event += msg => Show("PrintDevice", msg);
            networkTree.PrintPreviewDevice_Event += msg => Show("PrintPreviewDevice", msg);
            networkTree.NetworkIdHasChange_event += () => Show("NetworkIdHasChange", "");
            // the IDE answered with the fieldbus of its active resource
            networkTree.GetActiveHardwareSetting_event += () => networkTree.SetActiveFieldbusFromResource("CANopen");

            statusLine.Text = "Ready";
            Controls.Add(networkTree);
            Controls.Add(statusLine);

            this.projectDir = projectDir;
            networkTree.Initialize(projectDir, ide, "");
        }

        /// <summary>The IDE's answer to the control's request: "" from the root, "$name$" from a network.</summary>
        private void OpenDialog(string networkFolder)
        {
            FileDialog dialog = networkFolder == "" ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            dialog.InitialDirectory = projectDir;
            dialog.Filter = networkFolder == "" ? "CANopen network (*.pmc)|*.pmc" : "Device files (*.eds;*.dcf)|*.eds;*.dcf";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            if (networkFolder == "")
            {
                string error = File.Exists(dialog.FileName) ? "" : new FieldBusNetwork().NewNetwork(dialog.FileName, "CANopen");
                Show("NewNetwork", error != "" ? error : "ID " + networkTree.NewNetwork(dialog.FileName, "CANopen"));
            }
            else
            {
                string dest = projectDir + networkFolder + "\\" + Path.GetFileName(dialog.FileName);
                File.Copy(dialog.FileName, dest);
                networkTree.AddDeviceNode(dest, true);
            }
        }

        private void Show(string eventName, string text)
        {
            string line = eventName + ": " + text;
            statusLine.Text = line;
            Console.WriteLine(line);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: NetworkBrowserHost.exe <project folder holding *.pmc files> [ide]");
                Environment.Exit(1);
            }
            Application.EnableVisualStyles();
            Application.Run(new HostForm(Path.GetFullPath(args[0]), args.Length > 1 && args[1] == "ide"));
        }
    }
}
