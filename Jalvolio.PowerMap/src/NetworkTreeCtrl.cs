/*
 * Shows the fieldbus networks of a project folder as a tree under one root node, and lets the user
 * add, rename, delete, import, print and open networks and their devices while keeping the files
 * on disk in step. Initialize loads every .pmc file through LoadNetworkData. That method registers
 * the network object in fieldBusData and appends its node through BuildNetworkTree and CreateNode,
 * so a network's list position equals its node position under the root, an order many methods rely
 * on. A mouse press sets selectedNode and activeNetwork and builds the context menu, and the menu
 * and label-edit handlers then act on those two fields. Device files live in a "$name$" folder
 * next to each network file, and the host is told about changes through the public events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Win32;

using Jalvolio.PowerMap.FieldBusProcessor;
using Jalvolio.PowerMap.PMNetworkBrw;
using Jalvolio.PowerMap.ReportPrinting;

namespace Jalvolio.PowerMap
{
    /// <summary>
    /// Tree view of the fieldbus networks and their devices.
    /// </summary>
    [Guid("F26BF349-CC1C-4179-82B2-466AD6A81196")]
    public class NetworkTreeCtrl : UserControl, IAutoTestBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// The tree has one root node, added in Initialize, whose children are the network nodes in
        /// fieldBusData order; device nodes hang below their network, with optional "Write"/"Read"
        /// folders and nested devices built by CreateNode.
        /// </summary>
        private System.Windows.Forms.TreeView treeNetwork;
        private System.Windows.Forms.ContextMenu treeContextMenu;
        private System.Windows.Forms.MenuItem menuAddNode;
        private System.Windows.Forms.MenuItem menuSetMaster;
        /// <summary>
        /// Image positions in this list are the eNodeTypes values, and the code reads a node's
        /// ImageIndex to tell what kind of node it is.
        /// </summary>
        private System.Windows.Forms.ImageList imageTree;
        private System.Windows.Forms.MenuItem menuDeleteNode;
        private System.Windows.Forms.MenuItem menuRenameNode;
        private System.Windows.Forms.MenuItem menuConfiguration;
        private System.Windows.Forms.MenuItem menuProperties;
        private System.Windows.Forms.MenuItem menuImportDCF;
        private System.Windows.Forms.MenuItem menuImport;
        private System.Windows.Forms.MenuItem menuLoadEDS;
        private System.Windows.Forms.MenuItem menuReloadDcf;
        private System.Windows.Forms.MenuItem menuPrintConfiguration;
        private System.Windows.Forms.MenuItem menuPrintConfigurationPreview;
        private System.Windows.Forms.MenuItem menuPrintConfigurationPrint;
        private System.Windows.Forms.MenuItem menuLinkToResource;
        private System.Windows.Forms.MenuItem menuLoadENI;

        // context menu, tree
        private Jalvolio.PowerMap.PMTreeNode selectedNode = null;
        /// <summary>
        /// Node stored by the cut and copy handlers and read by menuEditPaste_Click; null until one
        /// of them runs.
        /// </summary>
        PMTreeNode            clipboardNode     = null;
        /// <summary>
        /// True after a cut, so the paste handler deletes the original node afterwards; false after
        /// a copy.
        /// </summary>
        bool                  clipboardCut      = false;
        /// <summary>
        /// Position in fieldBusData of the network the clipboard node came from, -1 before any cut
        /// or copy. The paste handler compares it with activeNetwork to decide whether the file has
        /// to go into another network's folder.
        /// </summary>
        int                   clipboardOriginNetwork = -1;

        /// <summary>
        /// Looks up the TXT_ keys used for menu texts and message boxes; created in Initialize, so
        /// any handler that shows text needs Initialize to have run.
        /// </summary>
        ResourceManager       stringTable;

        /// <summary>
        /// Position of the working network in fieldBusData, which is also its position among the
        /// root node's children; -1 when the root is selected or nothing has been chosen. Set by
        /// clicks, SetActiveNetwork, FoundDeviceTreeNode and network deletion. Most handlers index
        /// fieldBusData with it directly, so they need it to be a valid position.
        /// </summary>
        int activeNetwork = -1;

        /// <summary>
        /// Chooses between the host-driven path (events for adding devices and linking resources,
        /// NewNetwork) and the local path (AddNewNode); NewNetwork does nothing and returns -1 when
        /// it is false.
        /// </summary>
        bool isOpenPCS;

        /// <summary>
        /// Bus type name supplied by the host; only the exact value "CANopen" enables the link menu
        /// item when a network node is right-clicked.
        /// </summary>
        string activeFieldbusFromResource = "";

        /// <summary>
        /// All loaded networks. Its order has to match the order of the network nodes under the
        /// root, because many methods use a node's Index as a position in this list; a bus is
        /// appended here right before BuildNetworkTree appends its node, and deletion removes from
        /// both.
        /// </summary>
        FieldBusDataList fieldBusData;
        /// <summary>
        /// Number of .pmc files LoadData has loaded; it only decides whether the root and first
        /// network get expanded.
        /// </summary>
        int networkCount;

        /// <summary>
        /// Folder scanned for .pmc files. menuLoadENI_Click and the import handlers join it
        /// straight to a file or folder name without adding a separator, so for them it has to end
        /// with one.
        /// </summary>
        string projektDirectory = "";

        //error-messages:
        ErrorMessageList errorMessages;

        /// <summary>
        /// A network counts as linked when its file name without extension occurs anywhere in this
        /// string (String.Contains), as tested in LoadNetworkData and MarkLinkedNetworks.
        /// </summary>
        string sLinkedNetworks = "";

        /// <summary>
        /// Builds nothing: controls, data list and string table are created only in Initialize,
        /// which has to be called before the control is used.
        /// </summary>
        public NetworkTreeCtrl()
        {
        }

        /// <summary>
        /// Sets the project folder and linked-networks string, creates the controls, empties the
        /// data list, adds the root node and loads every network file found in the folder.
        /// </summary>
        public void Initialize(string strPath, bool isOpenPCS,string sLinkedNetworks)
        {
            InitializeComponent();

            // LoadNetworkData reads these three, so they are set before LoadData runs.
            this.isOpenPCS = isOpenPCS;
            projektDirectory = strPath;
            this.sLinkedNetworks = sLinkedNetworks;

            // Reset here because LoadData adds to networkCount and to this list; activeNetwork -1
            // means no network is chosen yet.
            fieldBusData = new FieldBusDataList();
            networkCount = 0; 
            activeNetwork = -1;

            // Stringtable
            stringTable = new ResourceManager("Jalvolio.PowerMap.PMNetworkBrw.Stringtable", Assembly.GetExecutingAssembly());

            // errormessages
            errorMessages = new ErrorMessageList();

            // The root "Networks" node (PowerMap image) has to exist before LoadData, because
            // BuildNetworkTree adds every network under Nodes[0].
            PMTreeNode treeNode = new PMTreeNode("Networks");
            treeNode.ImageIndex = (int)eNodeTypes.PowerMap;
            treeNetwork.Nodes.Add(treeNode);

            LoadData();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds imageTree, only when called through
            // Dispose() and not from a finalizer, then lets the base class release the child
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // events
        public event openPowerMapEditor_delegate     DoubleClick_Event         = null;

        /// <summary>
        /// Raised by PrintDevice with the selected device's configuration file path.
        /// DoubleClick_Event above gets either a network file path or a device configuration file
        /// path from FireConfigurationEvent. Each event here is raised only when a handler is
        /// attached.
        /// </summary>
        public event openPowerMapEditor_delegate     PrintDevice_Event         = null;

        /// <summary>
        /// Same argument as PrintDevice_Event, raised by PrintPreviewDevice.
        /// </summary>
        public event openPowerMapEditor_delegate     PrintPreviewDevice_Event  = null;

        /// <summary>
        /// Raised when the master changes: with "\$network$\file" and the network file name when a
        /// device becomes master, with an empty device path when the master flag is cleared, and
        /// with two empty strings when a network that had a master is deleted.
        /// </summary>
        public event oneAndOnlyMasterChanged_delegate OneAndOnlyMasterChanged_Event = null;

        /// <summary>
        /// Receives "$name$" for the active network's device folder, or an empty string when the
        /// root is selected; raised when adding a device with isOpenPCS set.
        /// </summary>
        public event openDialog_delegate             OpenDialog_Event          = null;
        /// <summary>
        /// Receives a network file name or a "\$network$\file" device path plus the new link state;
        /// raised on toggling, and around renaming or deleting a linked network.
        /// </summary>
        public event linkToActiveResource_delegate   LinkToActiveResource_event = null;

        /// <summary>
        /// Raised at the start of every mouse press on the tree, before the context menu is built.
        /// </summary>
        public event askFrame_delegate               GetActiveHardwareSetting_event = null;
        /// <summary>
        /// Receives protocol name, data point name, address, readable data type and the data
        /// point's IsInput flag when a data point node is opened.
        /// </summary>
        public event networkVarToIEC_delegate        NetworkVarToIEC_event          = null;
        /// <summary>
        /// Receives each error message added to the shared error list; see onNewErrorMessage.
        /// </summary>
        public event openDialog_delegate             SendNewMessageToFrame_event    = null;

        /// <summary>
        /// Raised after a linked network is saved successfully, and when a network reports a
        /// changed ID.
        /// </summary>
        public event emptyParameter_delegate         NetworkIdHasChange_event = null; 

        /// <summary>
        /// The error list handed to every network loaded through LoadNetworkData; onNewErrorMessage
        /// removes each message after forwarding it.
        /// </summary>
        public ErrorMessageList ErrorMessages 
        {
            get {return this.errorMessages;}
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetworkTreeCtrl));
            this.treeNetwork = new System.Windows.Forms.TreeView();
            this.treeContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuLinkToResource = new System.Windows.Forms.MenuItem();
            this.menuAddNode = new System.Windows.Forms.MenuItem();
            this.menuSetMaster = new System.Windows.Forms.MenuItem();
            this.menuDeleteNode = new System.Windows.Forms.MenuItem();
            this.menuRenameNode = new System.Windows.Forms.MenuItem();
            this.menuImport = new System.Windows.Forms.MenuItem();
            this.menuReloadDcf = new System.Windows.Forms.MenuItem();
            this.menuLoadEDS = new System.Windows.Forms.MenuItem();
            this.menuImportDCF = new System.Windows.Forms.MenuItem();
            this.menuLoadENI = new System.Windows.Forms.MenuItem();
            this.menuPrintConfiguration = new System.Windows.Forms.MenuItem();
            this.menuPrintConfigurationPreview = new System.Windows.Forms.MenuItem();
            this.menuPrintConfigurationPrint = new System.Windows.Forms.MenuItem();
            this.menuConfiguration = new System.Windows.Forms.MenuItem();
            this.menuProperties = new System.Windows.Forms.MenuItem();
            this.imageTree = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeNetwork
            // 
            this.treeNetwork.AccessibleDescription = resources.GetString("treeNetwork.AccessibleDescription");
            this.treeNetwork.AccessibleName = resources.GetString("treeNetwork.AccessibleName");
            this.treeNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeNetwork.Anchor")));
            this.treeNetwork.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeNetwork.BackgroundImage")));
            this.treeNetwork.ContextMenu = this.treeContextMenu;
            this.treeNetwork.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeNetwork.Dock")));
            this.treeNetwork.Enabled = ((bool)(resources.GetObject("treeNetwork.Enabled")));
            this.treeNetwork.Font = ((System.Drawing.Font)(resources.GetObject("treeNetwork.Font")));
            this.treeNetwork.HideSelection = false;
            this.treeNetwork.ImageIndex = ((int)(resources.GetObject("treeNetwork.ImageIndex")));
            this.treeNetwork.ImageList = this.imageTree;
            this.treeNetwork.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeNetwork.ImeMode")));
            this.treeNetwork.Indent = ((int)(resources.GetObject("treeNetwork.Indent")));
            this.treeNetwork.ItemHeight = ((int)(resources.GetObject("treeNetwork.ItemHeight")));
            this.treeNetwork.Location = ((System.Drawing.Point)(resources.GetObject("treeNetwork.Location")));
            this.treeNetwork.Name = "treeNetwork";
            this.treeNetwork.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeNetwork.RightToLeft")));
            this.treeNetwork.SelectedImageIndex = ((int)(resources.GetObject("treeNetwork.SelectedImageIndex")));
            this.treeNetwork.Size = ((System.Drawing.Size)(resources.GetObject("treeNetwork.Size")));
            this.treeNetwork.TabIndex = ((int)(resources.GetObject("treeNetwork.TabIndex")));
            this.treeNetwork.Text = resources.GetString("treeNetwork.Text");
            this.treeNetwork.Visible = ((bool)(resources.GetObject("treeNetwork.Visible")));
            this.treeNetwork.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeNetwork_MouseDown);
            this.treeNetwork.DoubleClick += new System.EventHandler(this.treeNetwork_DoubleClick);
            this.treeNetwork.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeNetwork_AfterLabelEdit);
            // 
            // treeContextMenu
            // 
            this.treeContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLinkToResource,
            this.menuAddNode,
            this.menuSetMaster,
            this.menuDeleteNode,
            this.menuRenameNode,
            this.menuImport,
            this.menuPrintConfiguration,
            this.menuConfiguration,
            this.menuProperties});
            this.treeContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeContextMenu.RightToLeft")));
            this.treeContextMenu.Popup += new System.EventHandler(this.treeContextMenu_Popup);
            // 
            // menuLinkToResource
            // 
            this.menuLinkToResource.Enabled = ((bool)(resources.GetObject("menuLinkToResource.Enabled")));
            this.menuLinkToResource.Index = 0;
            this.menuLinkToResource.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLinkToResource.Shortcut")));
            this.menuLinkToResource.ShowShortcut = ((bool)(resources.GetObject("menuLinkToResource.ShowShortcut")));
            this.menuLinkToResource.Text = resources.GetString("menuLinkToResource.Text");
            this.menuLinkToResource.Visible = ((bool)(resources.GetObject("menuLinkToResource.Visible")));
            this.menuLinkToResource.Click += new System.EventHandler(this.menuLinkToResource_Click);
            this.menuLinkToResource.Popup += new System.EventHandler(this.menuLinkToResource_Popup);
            // 
            // menuAddNode
            // 
            this.menuAddNode.Enabled = ((bool)(resources.GetObject("menuAddNode.Enabled")));
            this.menuAddNode.Index = 1;
            this.menuAddNode.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuAddNode.Shortcut")));
            this.menuAddNode.ShowShortcut = ((bool)(resources.GetObject("menuAddNode.ShowShortcut")));
            this.menuAddNode.Text = resources.GetString("menuAddNode.Text");
            this.menuAddNode.Visible = ((bool)(resources.GetObject("menuAddNode.Visible")));
            this.menuAddNode.Click += new System.EventHandler(this.menuAddNode_Click);
            // 
            // menuSetMaster
            // 
            this.menuSetMaster.Enabled = ((bool)(resources.GetObject("menuSetMaster.Enabled")));
            this.menuSetMaster.Index = 2;
            this.menuSetMaster.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSetMaster.Shortcut")));
            this.menuSetMaster.ShowShortcut = ((bool)(resources.GetObject("menuSetMaster.ShowShortcut")));
            this.menuSetMaster.Text = resources.GetString("menuSetMaster.Text");
            this.menuSetMaster.Visible = ((bool)(resources.GetObject("menuSetMaster.Visible")));
            this.menuSetMaster.Click += new System.EventHandler(this.menuSetMaster_Click);
            // 
            // menuDeleteNode
            // 
            this.menuDeleteNode.Enabled = ((bool)(resources.GetObject("menuDeleteNode.Enabled")));
            this.menuDeleteNode.Index = 3;
            this.menuDeleteNode.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDeleteNode.Shortcut")));
            this.menuDeleteNode.ShowShortcut = ((bool)(resources.GetObject("menuDeleteNode.ShowShortcut")));
            this.menuDeleteNode.Text = resources.GetString("menuDeleteNode.Text");
            this.menuDeleteNode.Visible = ((bool)(resources.GetObject("menuDeleteNode.Visible")));
            this.menuDeleteNode.Click += new System.EventHandler(this.menuDeleteNode_Click);
            // 
            // menuRenameNode
            // 
            this.menuRenameNode.Enabled = ((bool)(resources.GetObject("menuRenameNode.Enabled")));
            this.menuRenameNode.Index = 4;
            this.menuRenameNode.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuRenameNode.Shortcut")));
            this.menuRenameNode.ShowShortcut = ((bool)(resources.GetObject("menuRenameNode.ShowShortcut")));
            this.menuRenameNode.Text = resources.GetString("menuRenameNode.Text");
            this.menuRenameNode.Visible = ((bool)(resources.GetObject("menuRenameNode.Visible")));
            this.menuRenameNode.Click += new System.EventHandler(this.menuRenameNode_Click);
            // 
            // menuImport
            // 
            this.menuImport.Enabled = ((bool)(resources.GetObject("menuImport.Enabled")));
            this.menuImport.Index = 5;
            this.menuImport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuReloadDcf,
            this.menuLoadEDS,
            this.menuImportDCF,
            this.menuLoadENI});
            this.menuImport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuImport.Shortcut")));
            this.menuImport.ShowShortcut = ((bool)(resources.GetObject("menuImport.ShowShortcut")));
            this.menuImport.Text = resources.GetString("menuImport.Text");
            this.menuImport.Visible = ((bool)(resources.GetObject("menuImport.Visible")));
            // 
            // menuReloadDcf
            // 
            this.menuReloadDcf.Enabled = ((bool)(resources.GetObject("menuReloadDcf.Enabled")));
            this.menuReloadDcf.Index = 0;
            this.menuReloadDcf.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuReloadDcf.Shortcut")));
            this.menuReloadDcf.ShowShortcut = ((bool)(resources.GetObject("menuReloadDcf.ShowShortcut")));
            this.menuReloadDcf.Text = resources.GetString("menuReloadDcf.Text");
            this.menuReloadDcf.Visible = ((bool)(resources.GetObject("menuReloadDcf.Visible")));
            this.menuReloadDcf.Click += new System.EventHandler(this.menuReloadDcf_Click);
            // 
            // menuLoadEDS
            // 
            this.menuLoadEDS.Enabled = ((bool)(resources.GetObject("menuLoadEDS.Enabled")));
            this.menuLoadEDS.Index = 1;
            this.menuLoadEDS.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLoadEDS.Shortcut")));
            this.menuLoadEDS.ShowShortcut = ((bool)(resources.GetObject("menuLoadEDS.ShowShortcut")));
            this.menuLoadEDS.Text = resources.GetString("menuLoadEDS.Text");
            this.menuLoadEDS.Visible = ((bool)(resources.GetObject("menuLoadEDS.Visible")));
            this.menuLoadEDS.Click += new System.EventHandler(this.menuLoadEDS_Click);
            // 
            // menuImportDCF
            // 
            this.menuImportDCF.Enabled = ((bool)(resources.GetObject("menuImportDCF.Enabled")));
            this.menuImportDCF.Index = 2;
            this.menuImportDCF.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuImportDCF.Shortcut")));
            this.menuImportDCF.ShowShortcut = ((bool)(resources.GetObject("menuImportDCF.ShowShortcut")));
            this.menuImportDCF.Text = resources.GetString("menuImportDCF.Text");
            this.menuImportDCF.Visible = ((bool)(resources.GetObject("menuImportDCF.Visible")));
            this.menuImportDCF.Click += new System.EventHandler(this.menuImportDCF_Click);
            // 
            // menuLoadENI
            // 
            this.menuLoadENI.Enabled = ((bool)(resources.GetObject("menuLoadENI.Enabled")));
            this.menuLoadENI.Index = 3;
            this.menuLoadENI.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuLoadENI.Shortcut")));
            this.menuLoadENI.ShowShortcut = ((bool)(resources.GetObject("menuLoadENI.ShowShortcut")));
            this.menuLoadENI.Text = resources.GetString("menuLoadENI.Text");
            this.menuLoadENI.Visible = ((bool)(resources.GetObject("menuLoadENI.Visible")));
            this.menuLoadENI.Click += new System.EventHandler(this.menuLoadENI_Click);
            // 
            // menuPrintConfiguration
            // 
            this.menuPrintConfiguration.Enabled = ((bool)(resources.GetObject("menuPrintConfiguration.Enabled")));
            this.menuPrintConfiguration.Index = 6;
            this.menuPrintConfiguration.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPrintConfigurationPreview,
            this.menuPrintConfigurationPrint});
            this.menuPrintConfiguration.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuPrintConfiguration.Shortcut")));
            this.menuPrintConfiguration.ShowShortcut = ((bool)(resources.GetObject("menuPrintConfiguration.ShowShortcut")));
            this.menuPrintConfiguration.Text = resources.GetString("menuPrintConfiguration.Text");
            this.menuPrintConfiguration.Visible = ((bool)(resources.GetObject("menuPrintConfiguration.Visible")));
            // 
            // menuPrintConfigurationPreview
            // 
            this.menuPrintConfigurationPreview.Enabled = ((bool)(resources.GetObject("menuPrintConfigurationPreview.Enabled")));
            this.menuPrintConfigurationPreview.Index = 0;
            this.menuPrintConfigurationPreview.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuPrintConfigurationPreview.Shortcut")));
            this.menuPrintConfigurationPreview.ShowShortcut = ((bool)(resources.GetObject("menuPrintConfigurationPreview.ShowShortcut")));
            this.menuPrintConfigurationPreview.Text = resources.GetString("menuPrintConfigurationPreview.Text");
            this.menuPrintConfigurationPreview.Visible = ((bool)(resources.GetObject("menuPrintConfigurationPreview.Visible")));
            this.menuPrintConfigurationPreview.Click += new System.EventHandler(this.menuPrintConfigurationPreview_Click);
            // 
            // menuPrintConfigurationPrint
            // 
            this.menuPrintConfigurationPrint.Enabled = ((bool)(resources.GetObject("menuPrintConfigurationPrint.Enabled")));
            this.menuPrintConfigurationPrint.Index = 1;
            this.menuPrintConfigurationPrint.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuPrintConfigurationPrint.Shortcut")));
            this.menuPrintConfigurationPrint.ShowShortcut = ((bool)(resources.GetObject("menuPrintConfigurationPrint.ShowShortcut")));
            this.menuPrintConfigurationPrint.Text = resources.GetString("menuPrintConfigurationPrint.Text");
            this.menuPrintConfigurationPrint.Visible = ((bool)(resources.GetObject("menuPrintConfigurationPrint.Visible")));
            this.menuPrintConfigurationPrint.Click += new System.EventHandler(this.menuPrintConfigurationPrint_Click);
            // 
            // menuConfiguration
            // 
            this.menuConfiguration.Enabled = ((bool)(resources.GetObject("menuConfiguration.Enabled")));
            this.menuConfiguration.Index = 7;
            this.menuConfiguration.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuConfiguration.Shortcut")));
            this.menuConfiguration.ShowShortcut = ((bool)(resources.GetObject("menuConfiguration.ShowShortcut")));
            this.menuConfiguration.Text = resources.GetString("menuConfiguration.Text");
            this.menuConfiguration.Visible = ((bool)(resources.GetObject("menuConfiguration.Visible")));
            this.menuConfiguration.Click += new System.EventHandler(this.menuConfiguration_Click);
            // 
            // menuProperties
            // 
            this.menuProperties.Enabled = ((bool)(resources.GetObject("menuProperties.Enabled")));
            this.menuProperties.Index = 8;
            this.menuProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuProperties.Shortcut")));
            this.menuProperties.ShowShortcut = ((bool)(resources.GetObject("menuProperties.ShowShortcut")));
            this.menuProperties.Text = resources.GetString("menuProperties.Text");
            this.menuProperties.Visible = ((bool)(resources.GetObject("menuProperties.Visible")));
            this.menuProperties.Click += new System.EventHandler(menuProperties_Click);
            // 
            // imageTree
            // 
            this.imageTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageTree.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageTree.ImageSize")));
            this.imageTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTree.ImageStream")));
            this.imageTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // NetworkTreeCtrl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.treeNetwork);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "NetworkTreeCtrl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion


        #region public functions

        /// <summary>
        /// Takes a network ID, not a position, and turns it into the position in fieldBusData; an
        /// unknown ID sets activeNetwork to -1.
        /// </summary>
        public void SetActiveNetwork(int internalNetworkID) 
        {
            activeNetwork = GetCountIndexByInternalIndex(internalNetworkID);
        }

        /// <summary>
        /// Renames a device of the active network, found by its path, or the active network itself
        /// when no device matches. It feeds a synthetic label-edit event into
        /// treeNetwork_AfterLabelEdit, so the same checks, file renaming and save happen as for an
        /// edit typed in the tree. The local variable hides the selectedNode field, which this
        /// method leaves unchanged.
        /// </summary>
        public void RenameNode(string oldDeviceName, string newLabel) 
        {
            int deviceInternalID = fieldBusData[activeNetwork].GetIntIndexByPath(oldDeviceName);

            TreeNode selectedNode = null;
            if (deviceInternalID != -1)
            {
                // FoundDeviceTreeNode also sets activeNetwork to the position of the network that
                // holds the node.
                selectedNode = FoundDeviceTreeNode(fieldBusData[activeNetwork].GetNetworkID(), deviceInternalID);
            }
            else
            {
                // -1 means no device has that path, so the name is taken as the network's; its
                // node sits at activeNetwork under the root, which requires activeNetwork >= 0.
                selectedNode = (PMTreeNode)treeNetwork.Nodes[0].Nodes[activeNetwork];
            }
            
            NodeLabelEditEventArgs te = new NodeLabelEditEventArgs(selectedNode, newLabel);
            treeNetwork_AfterLabelEdit(treeNetwork, te);
        }

        /// <summary>
        /// Returns the position of the first network whose name equals networkName exactly, case
        /// included, or -1; with networks "A" and "B", "B" gives 1 and "b" gives -1.
        /// </summary>
        public int GetNetworkCountIDByName(string networkName)
        {
            for (int i = 0; i < fieldBusData.Count; i++)
            {
                if (fieldBusData[i].GetNetworkName().Equals(networkName))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Deletes a device, given by internal ID within the active network, or the active network
        /// itself. It sets the selectedNode field and runs the delete menu handler, which reads
        /// that field and asks the user before touching any file.
        /// </summary>
        public void DeleteNode(int internalID, bool isDevice) 
        {
            if (isDevice)
            {
                selectedNode = FoundDeviceTreeNode(fieldBusData[activeNetwork].GetNetworkID(), internalID);
            }
            else
            {
                selectedNode = (PMTreeNode)treeNetwork.Nodes[0].Nodes[activeNetwork];
            }

            NodeLabelEditEventArgs te = new NodeLabelEditEventArgs(selectedNode);
            // The handler ignores both arguments, so any EventArgs will do.
            menuDeleteNode_Click(treeNetwork, te);
        }


        /// <summary>
        /// Loads every .pmc file directly inside projektDirectory, in the order GetFiles returns
        /// them, and that order becomes the order of networks in the list and the tree. A missing
        /// folder loads nothing and raises no error.
        /// </summary>
        public void LoadData()
        {
            // datafile-list
            DirectoryInfo directory = new DirectoryInfo(projektDirectory);

            if (directory.Exists)
            {
                FileInfo[] files = directory.GetFiles();

                // Load network files
                for (int i = 0; i < files.Length; i++)
                {
                    // The comparison is exact, so a file ending in ".PMC" is not loaded.
                    if (files[i].Extension == ".pmc")
                    {
                        this.LoadNetworkData(files[i].FullName);
                        this.networkCount++;
                    }
                }

                // expand the root and the first network
                if (this.networkCount > 0)
                {
                    // networkCount > 0 means LoadNetworkData ran at least once, and it adds a
                    // network node even when loading reports an error, so Nodes[0].Nodes[0] exists
                    // here.
                    this.treeNetwork.Nodes[0].Expand();
                    this.treeNetwork.Nodes[0].Nodes[0].Expand();
                }
            }
        }

        /// <summary>
        /// Creates a network object, wires its callbacks to this control, loads the file, then
        /// registers and draws it. The network is registered and shown even when LoadNetwork
        /// returns an error text, so list and tree stay aligned; the error is only shown
        /// afterwards.
        /// </summary>
        public void LoadNetworkData(string strFilename)
        {
            IFieldBus fieldbus = new FieldBusNetwork();

            // set delegates
            fieldbus.UpdateVisibleData_event += new updateVisibleData_delegate(this.OnUpdateNode_Event);
            // Through this callback the network asks whether another network already uses an ID;
            // through the next one it reports ID changes, which renumber the tree nodes.
            fieldbus.IsNetworkIDAlreadyExist_event += new checkNetworkID_delegate(this.IsNetworkIDAlreadyExist);
            fieldbus.NetworkIdHasChange_event += new emptyParameter_delegate(this.NetworkIdHasChange);

            fieldbus.WorkingPath = this.projektDirectory;

            string name = Path.GetFileNameWithoutExtension(strFilename);
            // Example: with sLinkedNetworks "Line1;Line2", the file "C:\p\Line2.pmc" gives the
            // name "Line2", which is contained, so the network starts out linked.
            fieldbus.IsLinkedToActiveResource = this.sLinkedNetworks.Contains(name);

            // set error-messages
            errorMessages.addMessage_Event += new newErrorMessageInList_delegate(onNewErrorMessage);
            // The add event of the shared error list has just been tied to onNewErrorMessage, and
            // each call here adds one more subscription to it.
            fieldbus.SetErrorMessageList(errorMessages);

            // An empty string means the file loaded without error.
            string strErrMsg = fieldbus.LoadNetwork(strFilename);

            // The bus is appended, so Count - 1 is its position, and BuildNetworkTree appends the
            // matching node as the root's last child.
            RegisterNetwork(fieldbus);
            BuildNetworkTree(fieldBusData.Count - 1);

            if (strErrMsg != "")
            {
                MessageBox.Show("Could not load network. Error: " + strErrMsg, "PowerMap Network Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary> Save a network files.
        /// 
        /// </summary>
        /// <returns>true - success false - cancel or failure</returns>
        public bool SaveAllNetwork()
        {
            // Save all networks. 
            for (int i = 0; i < this.fieldBusData.Count; i++)
            {
                // Calls each network's own SaveNetwork rather than this class's, so
                // NetworkIdHasChange_event is not raised here. The loop stops at the first network
                // that is not saved: earlier ones stay saved, later ones are left unsaved, and
                // false is returned. With no networks the result is true.
                bool actuallysaved = fieldBusData[i].SaveNetwork(Defines.eSaveReason.SaveAll);

                if (!actuallysaved)
                {
                    MessageBox.Show(stringTable.GetString("TXT_DONT_SAVE"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves one network with the given reason. Only when the save succeeded and the network is
        /// linked to the active resource is the host told through NetworkIdHasChange_event. Returns
        /// the save result.
        /// </summary>
        public bool SaveNetwork(IFieldBus bus, Defines.eSaveReason reason)
        {
            bool actuallysaved = bus.SaveNetwork(reason);
            //trigger only on success:
            if (actuallysaved && bus.IsLinkedToActiveResource )
            {
                if (NetworkIdHasChange_event != null)
                    NetworkIdHasChange_event();
            }

            return actuallysaved;
        }

        /// <summary>
        /// Create new network and register it 
        /// </summary>
        /// <param name="strFileName">Name of network to be created</param>
        public int NewNetwork(string strFileName, string strTyp)
        {
            // Works only with isOpenPCS set. Otherwise, or when the file is already loaded, or on
            // any exception, the current networkID is returned; that is -1 unless the failure came
            // after the ID was assigned.
            int networkID = -1;

            if (this.isOpenPCS)
            {
                try
                {
                    // seek if network is already loaded
                    if (!AlreadyLoadNetworkData(strFileName))
                    {
                        //the last added network is at the end of the list
                        this.LoadNetworkData(strFileName);

                        FileInfo newNetWork = new FileInfo(strFileName);

                        // The network name is the file name up to its first dot: "Line1.pmc" and
                        // "Line1.v2.pmc" both give "Line1".
                        string[] netName = newNetWork.Name.Split('.');

                        // The lowest free ID is computed after LoadNetworkData has already added
                        // the new network, so the ID that network read from its file counts as
                        // taken.
                        networkID = this.FindNetworkID();
                        fieldBusData[fieldBusData.Count - 1].SetNetworkID(networkID);
                        fieldBusData[fieldBusData.Count - 1].SetNetworkName(netName[0], this.isOpenPCS);
                        // Saved at once so the new ID and name reach the network file.
                        fieldBusData[fieldBusData.Count - 1].SaveNetwork(Defines.eSaveReason.SaveAll);

                        // Unlike the "name (protocol)" text BuildNetworkTree writes, this text has
                        // no space before the parenthesis.
                        string strNodeName = netName[0] + "(" + fieldBusData[fieldBusData.Count - 1].GetBusProtocolName() + ")";

                        // The node BuildNetworkTree just appended for this network is the root's
                        // last child; its index is set to the new ID, as BuildNetworkTree sets
                        // network nodes to their network ID.
                        PMTreeNode lastNode = (PMTreeNode)treeNetwork.Nodes[0].Nodes[treeNetwork.Nodes[0].Nodes.Count - 1];
                        lastNode.SetIndex(networkID);
                        lastNode.Text = strNodeName;

                        treeNetwork.Nodes[0].Expand();

                        //create a new directory to store the dcf-files of this network
                        DirectoryInfo dirNetName = new DirectoryInfo(newNetWork.DirectoryName + "//$" + netName[0] + "$");

                        // This network's device files go into a folder named "$name$" beside the
                        // network file, e.g. "$Line1$" for "Line1.pmc"; it is created only if
                        // missing.
                        if (!dirNetName.Exists)
                            dirNetName.Create();
                    }
                }
                catch
                {
                    return networkID;
                }
            }
            else
            {
                return networkID;
            }
            return networkID;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="strFileName">Filename of dcf-file</param>
        public void AddDeviceNode(string strFileName, bool bSave)
        {
            // Adds a device file already copied into a network's "$name$" folder. The folder name
            // in the path picks the network, an .eds file is renamed to .dcf, the device is added,
            // and if it is a master the user decides whether it replaces the current master. The
            // copied file is deleted again when that configuration file is already in use.
            Trace.WriteLine("AddDeviceNode - " + strFileName);

            //construct Filename, rename file if it is an eds-file
            string fileName = strFileName;

            FileInfo file = new FileInfo(strFileName);

            // A missing file ends the call silently.
            if (!file.Exists)
            {
                return;
            }

            // strName[0] is the base name up to the first dot.
            string[] strName = file.Name.Split('.');

            // Example: "C:\p\$Line1$\Pump.EDS" gives the target "C:\p\$Line1$\Pump.dcf"; ToLower
            // makes the extension test case-insensitive.
            if (file.Extension.ToLower() == ".eds")
            {
                fileName = file.DirectoryName + "\\" + strName[0] + ".dcf";
            }

            //THIS IS INPUT FROM USER : no exception just user-input error
            if (isFileInUse(fileName))
            {
                // The target is already a configuration file of that network: the user is told,
                // the copy just handed in is deleted and nothing is added.
                string strMessage = string.Format(stringTable.GetString("TXT_NODE_ALREADY_EXIST"), strName[0]);

                MessageBox.Show(this, strMessage, stringTable.GetString("TXT_ERROR"), MessageBoxButtons.OK);

                File.Delete(strFileName);
                return;
            }

            // An .eds whose .dcf already exists. Yes deletes every file with the same base name
            // except .eds files ("Pump.*" matches Pump.dcf) and then renames the .eds to the .dcf.
            // No or Cancel deletes the .eds copy and keeps the existing .dcf, which is still added
            // below.
            if (file.Extension.ToLower() == ".eds" && File.Exists(fileName))
            {
                DialogResult result = MessageBox.Show(this, fileName + "\n\n" + stringTable.GetString("TXT_OVERWRITE_FILE"), stringTable.GetString("TXT_ERROR"), MessageBoxButtons.YesNoCancel);

                if (result == DialogResult.Yes)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(file.DirectoryName);
                    FileInfo[] files = directoryInfo.GetFiles(file.Name.Replace(file.Extension, ".*"));

                    foreach (FileInfo fileinfo in files)
                    {
                        if (!fileinfo.Extension.ToLower().Equals(".eds"))
                        {
                            fileinfo.Delete();
                        }
                    }

                    //try to move file
                    file.MoveTo(fileName);
                }
                else
                {
                    // keep the existing configuration file
                    File.Delete(strFileName);
                }
            }
            else
            {
                //try to move file
                file.MoveTo(fileName);
            }

            // The network comes from the "$name$" segment of the path, so the path must contain
            // it. SetActiveNetwork then points activeNetwork at that network, which is where the
            // tree handler puts the added node.
            IFieldBus selectedFieldbus = GetFieldBusobjectByNetworkFilePath(fileName);
            this.SetActiveNetwork(selectedFieldbus.GetNetworkID());

            // AddNode returns the new device's internal index, or -1 when the file could not be
            // used.
            int dataInfoCount = selectedFieldbus.AddNode(fileName, bSave);

            if (dataInfoCount == -1)
            {
                MessageBox.Show(this, stringTable.GetString("TXT_ERROR_EDS"));

                return;
            }

            IFieldBusDataInfo deviceInfo = selectedFieldbus.GetFieldBusDataInfoAt(dataInfoCount);

            // The scan expects the new device's node to be in the tree already, because addedNode
            // is read below. That node is recognised by its data object and skipped, and any other
            // master found in any network is remembered, the last one winning.
            if (deviceInfo.IsMaster())
            {
                IFieldBusDataInfo tmpMasterInfo = null;
                PMTreeNode tmpMasterNode = null;
                PMTreeNode addedNode = null;

                PMTreeNode networkNode = (PMTreeNode)this.treeNetwork.Nodes[0];

                if (networkNode != null)
                {
                    // search for all masters in all network
                    foreach (PMTreeNode netNode in networkNode.Nodes)
                    {
                        foreach (PMTreeNode tmpNode in netNode.Nodes)
                        {
                            //Information about configuration-files
                            IFieldBusDataInfo tmpInfo = fieldBusData[netNode.Index].GetFieldBusDataInfoAt(tmpNode.GetIndex());

                            if (tmpInfo != null)
                            {
                                if (tmpInfo == deviceInfo)
                                {
                                    addedNode = tmpNode;
                                    continue;
                                }

                                if (tmpInfo.IsMaster())
                                {
                                    tmpMasterInfo = tmpInfo;
                                    tmpMasterNode = tmpNode;
                                }
                            }
                        }
                    }
                }

                // Without another master the new device simply stays master, and only the final
                // save runs.
                if (tmpMasterNode != null)
                {
                    // Yes: the old master's node and data become slave and the new device becomes
                    // master in its own network; both networks are saved when bSave is set, and
                    // the host learns the new master's path.
                    if (MessageBox.Show(stringTable.GetString("TXT_MASTER_EXIST"), stringTable.GetString("TXT_SET_MASTER"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        tmpMasterNode.ImageIndex = (int)eNodeTypes.Slave;
                        tmpMasterNode.SelectedImageIndex = (int)eNodeTypes.Slave;

                        addedNode.ImageIndex = (int)eNodeTypes.Master;
                        addedNode.SelectedImageIndex = (int)eNodeTypes.Master;

                        fieldBusData[tmpMasterNode.Parent.Index].ChangeMaster(-1, tmpMasterInfo.GetInternalIndex(), true);
                        selectedFieldbus.ChangeMaster(addedNode.GetIndex(), -1, true);

                        if (bSave)
                        {
                            SaveNetwork(selectedFieldbus, Defines.eSaveReason.SetMasterOrDescription);
                            SaveNetwork(fieldBusData[tmpMasterNode.Parent.Index], Defines.eSaveReason.SetMasterOrDescription);
                        }

                        if (OneAndOnlyMasterChanged_Event != null)
                        {
                            string busDir = selectedFieldbus.GetNetworkFile();
                            string dcfPath = deviceInfo.GetConfigurationFile();
                            FileInfo dataBusInfo = new FileInfo(busDir);
                            FileInfo dataDevInfo = new FileInfo(dcfPath);
                            // Example: network "Line1" and device file "C:\p\$Line1$\Pump.dcf"
                            // give "\$Line1$\Pump.dcf".
                            string devicePath = "\\$" + selectedFieldbus.GetNetworkName() + "$\\" + dataDevInfo.Name;

                            OneAndOnlyMasterChanged_Event(devicePath, dataBusInfo.Name);
                        }

                    }
                    else
                    {
                        // No: the new device is turned into a slave, in the tree and in its
                        // network's data.
                        addedNode.ImageIndex = (int)eNodeTypes.Slave;
                        addedNode.SelectedImageIndex = (int)eNodeTypes.Slave;

                        //information in currently added network need to be updated
                        selectedFieldbus.ChangeMaster(-1, addedNode.GetIndex(), true);

                        if (bSave)
                        {
                            SaveNetwork(selectedFieldbus, Defines.eSaveReason.SetMasterOrDescription);
                        }
                    }
                }
            }

            // The selected network is saved here on every path that gets this far, even when it
            // was already saved above.
            if (bSave)
            {
                SaveNetwork(selectedFieldbus, Defines.eSaveReason.SetMasterOrDescription);
            }
        }

        /// <summary>
        /// Returns the active network as object, so activeNetwork has to be a valid position; the
        /// print report casts the result back to IFieldBus.
        /// </summary>
        public object GetFieldBus()
        {
            return this.fieldBusData[this.activeNetwork];
        }

        /// <summary>
        /// Returns the device folder name "$base$" of the active network's file, or of the last
        /// loaded network when none is active; "C:\p\Line1.pmc" gives "$Line1$". Any exception,
        /// such as no network being loaded, yields an empty string.
        /// </summary>
        public string GetSelectedNetworkName() 
        {
            try
            {
                string temp;
                if (activeNetwork == -1)
                {
                    temp = fieldBusData[fieldBusData.Count - 1].GetNetworkFile();
                }
                else
                {
                    temp = fieldBusData[activeNetwork].GetNetworkFile();
                }

                FileInfo netFile = new FileInfo(temp);

                string[] strName = netFile.Name.Split('.');

                string subDirectory = "$" + strName[0] + "$";
                return subDirectory;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Only stored here; treeNetwork_MouseDown compares it with "CANopen".
        /// </summary>
        public void SetActiveFieldbusFromResource(string sFieldbus)
        {
            activeFieldbusFromResource = sFieldbus;
        }


        /// <summary>
        /// True when sDCFFileName equals, as an exact string, the configuration file of any device
        /// listed by any loaded network.
        /// </summary>
        public bool IsValidConfigFile(string sDCFFileName)
        {
            for (int i = 0; i < this.fieldBusData.Count; i++)
            {
                for (int j = 0; j < this.fieldBusData[i].GetDataInfoCount(); j++)
                {
                    if (this.fieldBusData[i].GetDataInfoAtByCountIdx(j).GetConfigurationFile() == sDCFFileName)
                        return true;
                }
            }

            return false;
        }

        #endregion




        #region public functions Interface 
        // Resizing-Methode 
        public void ResizeCtrl(int heigth, int width)
        {
            // Resizes this control, not the tree; the tree follows through the Anchor and Dock
            // values loaded in InitializeComponent. The null test skips the call before Initialize
            // has run. The height is the first parameter.
            if (this.treeNetwork != null)
            {
                Size newsize = new Size(width, heigth);
                this.Size = newsize;
            }
        }

        /// <summary>
        /// Joins the configuration names of all non-master devices in networks named networkName,
        /// each followed by "#": slaves "A" and "B" give "A#B#". No match, or no slaves, gives an
        /// empty string.
        /// </summary>
        public string GetSlaveNames(string networkName)
        {
            string concatNodeNames = "";

            foreach (IFieldBus fieldBus in this.fieldBusData)
            {
                if (fieldBus.GetNetworkName().Equals(networkName))
                {
                    for (int i = 0; i < fieldBus.GetDataInfoCount(); i++)
                    {
                        IFieldBusDataInfo tmpDataInfo = fieldBus.GetDataInfoAtByCountIdx(i);

                        if (!tmpDataInfo.IsMaster())
                        {
                            concatNodeNames = concatNodeNames + tmpDataInfo.GetConfigurationName() + "#";
                        }
                    }
                }
            }

            return concatNodeNames;
        }

        /// <summary>
        /// Returns the configuration name, not a file path, of the first master in the first
        /// matching network that has one, or an empty string.
        /// </summary>
        public string GetMasterDcfFileName(string networkName)
        {
            foreach (IFieldBus fieldBus in this.fieldBusData)
            {
                if (fieldBus.GetNetworkName().Equals(networkName))
                {
                    for (int i = 0; i < fieldBus.GetDataInfoCount(); i++)
                    {
                        IFieldBusDataInfo tmpDataInfo = fieldBus.GetDataInfoAtByCountIdx(i);

                        if (tmpDataInfo.IsMaster())
                        {
                            return tmpDataInfo.GetConfigurationName();
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Searches only the active network, so activeNetwork must be valid.
        /// </summary>
        public int GetInternalIDToDevice(string deviceName)
        {
            return fieldBusData[activeNetwork].GetIntIndexByPath(deviceName);
        }

        /// <summary>
        /// Returns the ID of the first network with exactly this name, or -1.
        /// </summary>
        public int GetNetworkID(string networkName)
        {
            foreach (IFieldBus fieldBus in this.fieldBusData)
            {
                if (fieldBus.GetNetworkName().Equals(networkName))
                {
                    return fieldBus.GetNetworkID();
                }
            }
            return -1;
        }
        #endregion

        #region printing
        // Printable Interface
        public void Print()
        {
            // Picks the printout by node kind, read from the selected node's image. Networks go
            // through the report print dialog, devices go to the host through PrintDevice_Event,
            // and the root and the Write/Read nodes do nothing. selectedNode must already have
            // been set by a click.
            switch (selectedNode.ImageIndex)
            {
                case (int)eNodeTypes.CANopenNetwork:
                case (int)eNodeTypes.EplNetwork:
                    PrintNetwork();
                    break;
                case (int)eNodeTypes.Master:
                case (int)eNodeTypes.Slave:
                    PrintDevice();
                    break;
            }
        }

        public void PrintPreview()
        {
            // Same dispatch as Print, using the preview variants.
            switch (selectedNode.ImageIndex)
            {
                case (int)eNodeTypes.CANopenNetwork:
                case (int)eNodeTypes.EplNetwork:
                    PrintPreviewNetwork();
                    break;
                case (int)eNodeTypes.Master:
                case (int)eNodeTypes.Slave:
                    PrintPreviewDevice();
                    break;
            }

        }
        #endregion

        /// <summary>
        /// Replaces the linked-networks string and recomputes every network's linked flag from its
        /// file name; the tree is not redrawn.
        /// </summary>
        public void MarkLinkedNetworks(string sLinkedNetworks)
        {
            this.sLinkedNetworks = sLinkedNetworks;

            foreach (IFieldBus fieldbus in fieldBusData)
            {
                string name = Path.GetFileNameWithoutExtension(fieldbus.GetNetworkFile());
                fieldbus.IsLinkedToActiveResource = sLinkedNetworks.Contains(name);
            }
        }

    #region private functions

        // contextmenu
        private void menuConfiguration_Click(object sender, System.EventArgs e)
        {
            // Does the same as a double click, without toggling expansion.
            FireConfigurationEvent();
        }

        /// <summary>
        /// Opens the properties dialog for the selected device. The dialog is filled from the
        /// device's data, the numbers already used in its network, and whether a master exists in
        /// any network. Each changed field is then applied in turn: name (files renamed), master
        /// flag, description and device number.
        /// </summary>
        private void menuProperties_Click(object sender, System.EventArgs e)
        {
            DevicePropertiesDialog dlg = new DevicePropertiesDialog();

            IFieldBusDataInfo dataInfo = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex());

            // The name is the node text before " (": "Pump (5)" gives "Pump". The text must
            // contain "(" with at least one character before it, or Substring throws.
            dlg.SetName(selectedNode.Text.Substring(0, selectedNode.Text.IndexOf("(") - 1));
            dlg.SetMaster(dataInfo.IsMaster());
            dlg.SetDcfFile(dataInfo.GetConfigurationFile());
            dlg.SetNumber(dataInfo.GetDeviceNodeID());
            dlg.SetDescription(dataInfo.GetDeviceDescription());
            dlg.MaxDevicesNumbers = fieldBusData[activeNetwork].MaxDevicesNumber;

            PMTreeNode networkNode = (PMTreeNode)selectedNode.Parent;

            IFieldBusDataInfo tmpMasterInfo = null;

            PMTreeNode tmpMasterNode = null;

            // IDs of the other devices in the same network, as strings, so the dialog can refuse a
            // number that is already used.
            ArrayList assignedNumbers = new ArrayList();

            // The device's own network is scanned first and every other network afterwards, so
            // tmpMasterNode ends as the last master found, wherever it is.
            foreach (PMTreeNode tmpNode in networkNode.Nodes)
            {
                //Information about configuration-files
                IFieldBusDataInfo tmpInfo = this.fieldBusData[activeNetwork].GetFieldBusDataInfoAt(tmpNode.GetIndex());

                if (tmpInfo != null)
                {
                    if (tmpInfo.IsMaster())
                    {
                        tmpMasterInfo = tmpInfo;
                        tmpMasterNode = tmpNode;
                    }

                    if (tmpInfo != dataInfo)
                        assignedNumbers.Add(tmpInfo.GetDeviceNodeID() + "");
                }
            }

            dlg.SetAssignedNumbers(assignedNumbers);

            //check all other networks
            PMTreeNode rootNode = (PMTreeNode)networkNode.Parent;

            if (rootNode != null)
            {
                foreach (PMTreeNode netNode in rootNode.Nodes)
                {
                    if (networkNode != netNode)
                    {
                        foreach (PMTreeNode tmpNode in netNode.Nodes)
                        {
                            //Information about configuration-files
                            IFieldBusDataInfo tmpInfo = this.fieldBusData[netNode.Index].GetFieldBusDataInfoAt(tmpNode.GetIndex());

                            if (tmpInfo != null)
                            {
                                if (tmpInfo.IsMaster())
                                {
                                    tmpMasterInfo = tmpInfo;
                                    tmpMasterNode = tmpNode;
                                }
                            }
                        }
                    }
                }
            }

            if (tmpMasterInfo != null)
            {
                dlg.SetExistsMaster(true);
            }

            dlg.StartPosition = FormStartPosition.CenterParent;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                bool bChangeDevice = false;
                bool bChangeInfo = false;

                // Renaming: the configuration file is set to the new name plus the old extension,
                // every file sharing the old base name is renamed (Pump.dcf and Pump.xml become
                // Valve.dcf and Valve.xml), and the node text keeps its " (5)" suffix.
                if (!dlg.GetName().Equals(selectedNode.Text.Substring(0, selectedNode.Text.IndexOf("(") - 1)))
                {
                    IFieldBusDataInfo selectedInfo = this.fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex());

                    FileInfo file = new FileInfo(selectedInfo.GetConfigurationFile());
                    // Replacing the whole name gives just dlg.GetName(), so the stored
                    // configuration file becomes name plus extension, with no folder.
                    selectedInfo.SetConfigurationFile(file.Name.Replace(file.Name, dlg.GetName()) + file.Extension);

                    DirectoryInfo directoryInfo = new DirectoryInfo(file.DirectoryName);
                    FileInfo[] files = directoryInfo.GetFiles(file.Name.Replace(file.Extension, ".*"));

                    foreach (FileInfo fileinfo in files)
                    {
                        file = fileinfo;
                        string itemName = file.Name.Substring(file.Name.LastIndexOf("\\") + 1);
                        itemName = itemName.Substring(0, itemName.IndexOf("."));
                        // Replace works on the whole file name, so the old base name is replaced
                        // wherever it appears in it.
                        file.MoveTo(file.DirectoryName + "\\" + file.Name.Replace(itemName, dlg.GetName()));
                    }
                    fieldBusData[activeNetwork].RenameNode(selectedNode.GetIndex(), dlg.GetName());
                    selectedNode.Text = dlg.GetName() + selectedNode.Text.Substring(selectedNode.Text.IndexOf("(") - 1);
                    bChangeDevice = true;
                }

                // The master flag differs from the stored one, so turning it on means the device
                // was a slave before.
                if (dlg.GetMaster() != dataInfo.IsMaster())
                {
                    //changed from false to true
                    if (dlg.GetMaster())
                    {
                        // Another master exists, in this or another network: it is demoted in tree
                        // and data before the selected device is promoted in its own network.
                        if (tmpMasterInfo != null)
                        {
                            tmpMasterNode.ImageIndex = (int)eNodeTypes.Slave;
                            tmpMasterNode.SelectedImageIndex = (int)eNodeTypes.Slave;

                            selectedNode.ImageIndex = (int)eNodeTypes.Master;
                            selectedNode.SelectedImageIndex = (int)eNodeTypes.Master;

                            //only one network can be master!
                            fieldBusData[tmpMasterNode.Parent.Index].ChangeMaster(-1, tmpMasterInfo.GetInternalIndex(), true);
                            fieldBusData[selectedNode.Parent.Index].ChangeMaster(selectedNode.GetIndex(), -1, true);
                        }
                        else
                        {
                            fieldBusData[activeNetwork].ChangeMaster(selectedNode.GetIndex(), -1, true);
                            selectedNode.ImageIndex = (int)eNodeTypes.Master;
                            selectedNode.SelectedImageIndex = (int)eNodeTypes.Master;
                        }

                        if (OneAndOnlyMasterChanged_Event != null)
                        {

                            int selectedNetworkIndex = selectedNode.Parent.Index;

                            IFieldBusDataInfo selectedInfo = fieldBusData[selectedNetworkIndex].GetFieldBusDataInfoAt(selectedNode.GetIndex());

                            string busDir = fieldBusData[selectedNetworkIndex].GetNetworkFile();
                            string dcfPath = selectedInfo.GetConfigurationFile();
                            FileInfo dataBusInfo = new FileInfo(busDir);
                            FileInfo dataDevInfo = new FileInfo(dcfPath);

                            string devicePath = "\\$" + fieldBusData[selectedNetworkIndex].GetNetworkName() + "$\\" + dataDevInfo.Name;
                            OneAndOnlyMasterChanged_Event(devicePath, dataBusInfo.Name);

                        }
                    }
                    else
                    {
                        // Clearing the flag leaves no master, and the host gets an empty device
                        // path together with the network file name.
                        fieldBusData[activeNetwork].ChangeMaster(selectedNode.GetIndex(), -1, false);
                        selectedNode.ImageIndex = (int)eNodeTypes.Slave;
                        selectedNode.SelectedImageIndex = (int)eNodeTypes.Slave;
                        if (OneAndOnlyMasterChanged_Event != null)
                        {
                            int selectedNetworkIndex = selectedNode.Parent.Index;

                            string busDir = fieldBusData[selectedNetworkIndex].GetNetworkFile();
                            FileInfo dataBusInfo = new FileInfo(busDir);

                            OneAndOnlyMasterChanged_Event("", dataBusInfo.Name);
                        }
                    }
                    bChangeInfo = true;
                }

                if (!dlg.GetDescription().Equals(dataInfo.GetDeviceDescription()))
                {
                    fieldBusData[activeNetwork].ChangeDeviceDescription(selectedNode.GetIndex(), dlg.GetDescription());
                    bChangeInfo = true;
                }

                // The current ID is parsed from the node text: "Pump (5)" gives "5)" and then "5".
                // When it equals the first entry of GetSynchronization a warning is shown, but the
                // change still goes ahead, and the node text swaps "(5)" for the new number.
                if (dlg.GetNumber() != dataInfo.GetDeviceNodeID())
                {
                    string[] tmp = fieldBusData[activeNetwork].GetSynchronization();

                    string hexID = "-1";

                    try
                    {
                        hexID = selectedNode.Text.Substring(selectedNode.Text.IndexOf("(") + 1).Trim();
                        hexID = hexID.Substring(0, hexID.Length - 1).Trim();
                    }
                    catch { }

                    if ((tmp != null) && (tmp[0].Equals(hexID)))
                    {
                        MessageBox.Show(this, stringTable.GetString("TXT_ID_MANAGER"), stringTable.GetString("TXT_WARNING"));
                    }

                    selectedNode.Text = selectedNode.Text.Replace("(" + dataInfo.GetDeviceNodeID() + ")", "(" + dlg.GetNumber() + ")");
                    fieldBusData[activeNetwork].ChangeDeviceNumber(selectedNode.GetIndex(), dlg.GetNumber());

                    bChangeDevice = true;
                }

                // A name or number change is passed on through SetNodeInformation. Master or
                // description changes alone are saved here, along with the former master's network
                // when it lies elsewhere.
                if (bChangeDevice)
                {
                    fieldBusData[activeNetwork].SetNodeInformation(dataInfo.GetDeviceNodeID());
                }
                else if (bChangeInfo)
                {
                    SaveNetwork(fieldBusData[activeNetwork], Defines.eSaveReason.SetMasterOrDescription);

                    if ((tmpMasterNode != null) && (tmpMasterNode.Parent.Index != activeNetwork))
                    {
                        SaveNetwork(fieldBusData[tmpMasterNode.Parent.Index], Defines.eSaveReason.SetMasterOrDescription);
                    }
                }
            }
        }

        private void menuAddNode_Click(object sender, System.EventArgs e)
        {
            // Outside OpenPCS a local file list is shown for a network (the root has none to add
            // to); in OpenPCS the host opens its own dialog for the active network's folder.
            if (!this.isOpenPCS)
            {
                // just a listing of specific dcf-files
                if (activeNetwork >= 0)
                    this.AddNewNode();
                return;
            }

            FireOpenDialogEvent();

        }

        private void menuSetMaster_Click(object sender, System.EventArgs e)
        {
            // Makes the selected slave the master. Every device directly under each network is
            // checked for an existing master; break leaves only the inner loop, so the master kept
            // is the one in the last network that has one.
            PMTreeNode networkNode = (PMTreeNode)selectedNode.Parent;
            IFieldBusDataInfo tmpMasterInfo = null;
            PMTreeNode tmpMasterNode = null;
            PMTreeNode tmpNode = null;

            PMTreeNode rootNode = (PMTreeNode)networkNode.Parent;

            if (rootNode != null)
            {
                foreach (PMTreeNode netNode in rootNode.Nodes)
                {
                    for (int i = 0; i < netNode.Nodes.Count; i++)
                    {
                        tmpNode = (PMTreeNode)netNode.Nodes[i];
                        //Information about configuration-files
                        IFieldBusDataInfo tmpInfo = this.fieldBusData[netNode.Index].GetFieldBusDataInfoAt(tmpNode.GetIndex());

                        if (tmpInfo != null)
                        {
                            if (tmpInfo.IsMaster())
                            {
                                tmpMasterInfo = tmpInfo;
                                tmpMasterNode = tmpNode;
                                break;
                            }
                        }
                    }
                }
            }

            if (tmpMasterInfo != null)
            {
                // Answering No changes nothing and saves nothing.
                if (MessageBox.Show(stringTable.GetString("TXT_MASTER_EXIST"), stringTable.GetString("TXT_SET_MASTER"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    tmpMasterNode.ImageIndex = (int)eNodeTypes.Slave;
                    tmpMasterNode.SelectedImageIndex = (int)eNodeTypes.Slave;

                    selectedNode.ImageIndex = (int)eNodeTypes.Master;
                    selectedNode.SelectedImageIndex = (int)eNodeTypes.Master;

                    fieldBusData[tmpMasterNode.Parent.Index].ChangeMaster(-1, tmpMasterInfo.GetInternalIndex(), true);
                    fieldBusData[selectedNode.Parent.Index].ChangeMaster(selectedNode.GetIndex(), -1, true);
                }
                else
                    return;
            }
            else
            {
                fieldBusData[activeNetwork].ChangeMaster(selectedNode.GetIndex(), -1, true);
                selectedNode.ImageIndex = (int)eNodeTypes.Master;
                selectedNode.SelectedImageIndex = (int)eNodeTypes.Master;
            }

            if (OneAndOnlyMasterChanged_Event != null)
            {
                int selectedNetworkIndex = selectedNode.Parent.Index;

                IFieldBusDataInfo selectedInfo = fieldBusData[selectedNetworkIndex].GetFieldBusDataInfoAt(selectedNode.GetIndex());

                string busDir = fieldBusData[selectedNetworkIndex].GetNetworkFile();
                string dcfPath = selectedInfo.GetConfigurationFile();
                FileInfo dataBusInfo = new FileInfo(busDir);
                FileInfo dataDevInfo = new FileInfo(dcfPath);

                String devicePath = "\\$" + fieldBusData[selectedNetworkIndex].GetNetworkName() + "$\\" + dataDevInfo.Name;
                OneAndOnlyMasterChanged_Event(devicePath, dataBusInfo.Name);
            }

            // Saves the active network, and also the former master's network when it differs. The
            // selected node's network is the active one, because a click sets activeNetwork to the
            // parent node's position.
            SaveNetwork(fieldBusData[activeNetwork], Defines.eSaveReason.SetMasterOrDescription);

            if ((tmpMasterNode != null) && (tmpMasterNode.Parent.Index != activeNetwork))
            {
                SaveNetwork(fieldBusData[tmpMasterNode.Parent.Index], Defines.eSaveReason.SetMasterOrDescription);
            }
        }

        /// <summary>
        /// Shows the active network's linked state as a check mark. Unlike treeContextMenu_Popup,
        /// it does not range-check activeNetwork, so activeNetwork must be valid.
        /// </summary>
        private void menuLinkToResource_Popup(object sender, System.EventArgs e)
        {
            IFieldBus fieldBus = fieldBusData[activeNetwork];
            menuLinkToResource.Checked = fieldBus.IsLinkedToActiveResource;
        }

        private void menuLinkToResource_Click(object sender, System.EventArgs e)
        {
            // Without isOpenPCS the item does nothing.
            if (this.isOpenPCS)
            {
                this.FireLinkToActiveResourceEvent();
            }
        }

        /// <summary>
        /// Deletes the selected network or device after a Yes/No/Cancel question. Yes also deletes
        /// its files, No removes it from the data but keeps the files, and Cancel stops. For either
        /// kind, the tree node is removed last.
        /// </summary>
        private void menuDeleteNode_Click(object sender, System.EventArgs e)
        {
            DialogResult result = DialogResult.Cancel;

            // test if network or device is selected
            int imageIdx = selectedNode.ImageIndex;

            if (imageIdx == (int)eNodeTypes.CANopenNetwork ||
                imageIdx == (int)eNodeTypes.EplNetwork)
            {
                result = MessageBox.Show(this, stringTable.GetString("TXT_DELETE_CONFIG_FILES")
                                            , stringTable.GetString("TXT_QUESTION"), MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    if (result == DialogResult.Yes)
                    {
                        // Yes removes the network's "$name$" device folder with its contents; the
                        // attribute reset applies to the folder itself.
                        DirectoryInfo directoryInfo = new DirectoryInfo(fieldBusData[activeNetwork].WorkingPath + "\\" + GetSelectedNetworkName());
                        directoryInfo.Attributes = FileAttributes.Normal;
                        directoryInfo.Delete(true);
                    }
                }
                IFieldBus fieldbus = fieldBusData[activeNetwork];
                // A linked network is unlinked at the host before it goes away. The host is told
                // that there is no master any more when this network held it; -1 means no master.
                if (fieldbus.IsLinkedToActiveResource && LinkToActiveResource_event != null)
                {
                    FileInfo netFile = new FileInfo(fieldbus.GetNetworkFile());
                    LinkToActiveResource_event(netFile.Name, false);
                }
                // check if Network is Master -> no message box    
                if (-1 != fieldbus.GetMasterNodeID() && OneAndOnlyMasterChanged_Event != null)
                {
                    OneAndOnlyMasterChanged_Event("", "");
                }
                fieldBusData[activeNetwork].DeleteNetwork();

                //FieldBusData
                for (int i = activeNetwork; i < fieldBusData.Count - 1; i++)
                {
                    // Later entries move down one place and the repeated last entry is dropped:
                    // deleting position 0 of [A, B, C] gives [B, C, C] and then [B, C], matching
                    // the tree once the node is removed below.
                    fieldBusData.SetAt(i, fieldBusData[i + 1]);
                }

                fieldBusData.RemoveAt(fieldBusData.Count - 1);

                // Deleting the network at position 0 leaves activeNetwork at -1.
                activeNetwork--;
            }
            else
            {
                // For a device, its configuration file name is shown in the question.
                FileInfo configFile = new FileInfo(fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex()).GetConfigurationFile());

                String str = String.Format(stringTable.GetString("TXT_DELETE_CONFIG_FILE"), configFile.Name);
                result = MessageBox.Show(this, str, stringTable.GetString("TXT_QUESTION"), MessageBoxButtons.YesNoCancel);

                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //del configuration-files...
                if (result == DialogResult.Yes)
                {
                    // Yes deletes every file in the folder that has the device's base name, e.g.
                    // all of "Pump.*".
                    DirectoryInfo directoryInfo = new DirectoryInfo(configFile.DirectoryName);
                    FileInfo[] files = directoryInfo.GetFiles(configFile.Name.Replace(configFile.Extension, ".*"));

                    for (int j = 0; j < files.Length; j++)
                    {
                        files[j].Delete();
                    }
                }

                // Same ID parsing as in menuProperties_Click: "Pump (5)" gives "5", which is
                // compared with the first synchronisation entry.
                string[] tmp = fieldBusData[activeNetwork].GetSynchronization();

                string hexID = "-1";

                try
                {
                    hexID = selectedNode.Text.Substring(selectedNode.Text.IndexOf("(") + 1).Trim();
                    hexID = hexID.Substring(0, hexID.Length - 1).Trim();
                }
                catch { }
                // the selected device is the synchronisation manager
                if ((tmp != null) && (tmp[0].Equals(hexID)))
                {
                    MessageBox.Show(this, stringTable.GetString("TXT_DELETE_MANAGER"), stringTable.GetString("TXT_WARNING"));
                }

                // The device leaves the network data, and the network is saved with reason
                // DeleteNode.
                fieldBusData[activeNetwork].DeleteNode(selectedNode.GetIndex());

                SaveNetwork(fieldBusData[activeNetwork], Defines.eSaveReason.DeleteNode);
            }

            selectedNode.Parent.Nodes.Remove(selectedNode);
        }

        /// <summary>
        /// Starts in-place editing with the bare name: a network node shows its network name, and a
        /// device node loses its " (id)" suffix. treeNetwork_AfterLabelEdit rebuilds the full text
        /// after an accepted rename, and for a device also after a cancelled one.
        /// </summary>
        private void menuRenameNode_Click(object sender, System.EventArgs e)
        {
            treeNetwork.LabelEdit = true;
            if (!selectedNode.IsEditing)
            {
                switch (selectedNode.ImageIndex)
                {
                    case (int)eNodeTypes.CANopenNetwork:
                    case (int)eNodeTypes.EplNetwork:
                        fieldBusData[activeNetwork].GetBusProtocolName();
                        selectedNode.Text = fieldBusData[activeNetwork].GetNetworkName();
                        break;
                    case (int)eNodeTypes.Slave:
                    case (int)eNodeTypes.Master:
                        if (selectedNode.Text.IndexOf("(") > -1)
                        {
                            selectedNode.Text = selectedNode.Text.Substring(0, selectedNode.Text.IndexOf("(") - 1);
                        }
                        break;
                }
                selectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Copies a chosen XML file into projektDirectory, overwriting a file of the same name, and
        /// loads it as a new network. Unlike LoadNetworkData, this sets neither the error list nor
        /// the linked flag, and it does not check the load result.
        /// </summary>
        private void menuLoadENI_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog inputdlg = new OpenFileDialog();

            inputdlg.InitialDirectory = this.projektDirectory;

            inputdlg.Filter = "EtherCAT Network Information (*.xml)|*.xml|All files (*.*)|*.*";
            inputdlg.FilterIndex = 1;
            inputdlg.RestoreDirectory = true;


            if (inputdlg.ShowDialog() == DialogResult.OK)
            {
                String sourceFile = inputdlg.FileName;
                FileInfo file = new FileInfo(sourceFile);
                // projektDirectory is joined to the name here without a separator.
                String destFile = this.projektDirectory + file.Name;
                File.Copy(sourceFile, destFile, true);


                IFieldBus newbus = new FieldBusNetwork();
                // set delegates

                newbus.UpdateVisibleData_event += new updateVisibleData_delegate(this.OnUpdateNode_Event);
                newbus.IsNetworkIDAlreadyExist_event += new checkNetworkID_delegate(this.IsNetworkIDAlreadyExist);
                newbus.NetworkIdHasChange_event += new emptyParameter_delegate(this.NetworkIdHasChange);

                newbus.WorkingPath = projektDirectory;
                newbus.LoadNetworkEtherCAT(destFile);
                RegisterNetwork(newbus);
                BuildNetworkTree(this.fieldBusData.Count - 1);
            }
        }

        /// <summary>
        /// Copies a chosen .dcf into the active network's "$name$" folder, or the last network's
        /// when none is active (see GetSelectedNetworkName), and adds it with saving. If a file of
        /// that name already exists there, the import is refused with a message.
        /// </summary>
        private void menuImportDCF_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog inputdlg = new OpenFileDialog();

            inputdlg.InitialDirectory = this.projektDirectory;

            inputdlg.Filter = "dcf files (*.dcf)|*.dcf|All files (*.*)|*.*";
            inputdlg.FilterIndex = 1;
            inputdlg.RestoreDirectory = true;


            if (inputdlg.ShowDialog() == DialogResult.OK)
            {
                String sourceFile = inputdlg.FileName;
                FileInfo file = new FileInfo(sourceFile);
                String destFile = this.projektDirectory + GetSelectedNetworkName() + "\\" + file.Name;

                if (!File.Exists(destFile))
                {
                    File.Copy(sourceFile, destFile);
                    this.AddDeviceNode(destFile, true);
                }
                else
                    MessageBox.Show(this, destFile + "\n\n" + stringTable.GetString("TXT_FILE_EXISTS"), stringTable.GetString("TXT_ERROR"), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same as the DCF import but for .eds files; AddDeviceNode then turns the copy into a
        /// .dcf.
        /// </summary>
        private void menuLoadEDS_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog inputdlg = new OpenFileDialog();

            inputdlg.InitialDirectory = this.projektDirectory;

            inputdlg.Filter = "eds files (*.eds)|*.eds|All files (*.*)|*.*";
            inputdlg.FilterIndex = 1;
            inputdlg.RestoreDirectory = true;


            if (inputdlg.ShowDialog() == DialogResult.OK)
            {
                String sourceFile = inputdlg.FileName;
                FileInfo file = new FileInfo(sourceFile);
                String destFile = this.projektDirectory + GetSelectedNetworkName() + "\\" + file.Name;

                if (!File.Exists(destFile))
                {
                    File.Copy(sourceFile, destFile);
                    this.AddDeviceNode(destFile, true);
                }
                else
                    MessageBox.Show(this, destFile + "\n\n" + stringTable.GetString("TXT_FILE_EXISTS"), stringTable.GetString("TXT_ERROR"), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Re-reads the selected device's data from its configuration file. The right-click menu
        /// enables this item only for devices that are not open in the editor.
        /// </summary>
        private void menuReloadDcf_Click(object sender, System.EventArgs e)
        {
            int node = selectedNode.GetIndex();

            IFieldBusDataInfo selectedInfo = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(node);
            selectedInfo.SyncDeviceDataWithDcfFile();
        }

        /// <summary>
        /// Remembers the selected node and its network for a later paste that moves it.
        /// </summary>
        private void menuEditCut_Click(object sender, System.EventArgs e)
        {
            clipboardCut = true;
            clipboardNode = selectedNode;
            clipboardOriginNetwork = activeNetwork;
        }

        /// <summary>
        /// Remembers the selected node and its network for a later paste that copies it.
        /// </summary>
        private void menuEditCopy_Click(object sender, System.EventArgs e)
        {
            clipboardCut = false;

            clipboardNode = selectedNode;
            clipboardOriginNetwork = activeNetwork;
        }

        /// <summary>
        /// Pastes the remembered device into the active network. Its configuration file is copied
        /// under a free name, into the active network's "$name$" folder when the networks differ;
        /// the copy is then added with saving, and after a cut the original is deleted.
        /// </summary>
        private void menuEditPaste_Click(object sender, System.EventArgs e)
        {
            // at first get path
            // second copy file from origin-network to destination-network
            string newPath = clipboardNode.Text;
            string itemName = newPath;
            // The origin network is found from the ID stored on the clipboard node's parent,
            // converted to a position.
            int orgNetID = ((PMTreeNode)clipboardNode.Parent).GetIndex();
            IFieldBusDataInfo pOrgInfo = this.fieldBusData[this.GetCountIndexByInternalIndex(orgNetID)].GetFieldBusDataInfoAt(clipboardNode.GetIndex());

            if (pOrgInfo.GetConfigurationFile() != null && pOrgInfo.GetConfigurationFile().Length > 0)
            {

                if (activeNetwork != clipboardOriginNetwork)
                {
                    // Example: "C:\p\Line2.pmc" becomes "C:\p\Line2", then "C:\p\$Line2", then
                    // "C:\p\$Line2$".
                    string pcmPath = fieldBusData[activeNetwork].GetNetworkFile();

                    // insert the network folder element "$" 
                    // so the dcf-file will be stored in the network folder
                    pcmPath = pcmPath.Substring(0, pcmPath.LastIndexOf(".")); 
                    pcmPath = pcmPath.Insert(pcmPath.LastIndexOf("\\") + 1, "$");
                   
                    //append the folder suffix
                    pcmPath = pcmPath + "$";

                    if (!Directory.Exists(pcmPath))
                    {
                        Directory.CreateDirectory(pcmPath);
                    }

                    newPath = pOrgInfo.GetConfigurationFile();
                    // because GetConfigurationFile delivers the whole path - but the last item is needed!
                    newPath = newPath.Substring(newPath.LastIndexOf("\\"));
                    // Gives e.g. "C:\p\$Line2$\Pump.dcf"; the file-name part kept its leading
                    // backslash.
                    newPath = pcmPath + newPath;
                }
                else
                {
                    // Within the same network, the copy goes beside the original and
                    // findNameForNewFile adds a numeric suffix, e.g. "Pump_00.dcf".
                    newPath = pOrgInfo.GetConfigurationFile();
                }

                //searching for a free filename
                newPath = findNameForNewFile(newPath);

                //copy file from "clipboardNode"-network to destination-network
                File.Copy(pOrgInfo.GetConfigurationFile(), newPath);

                // get node-name for new child-note in new file to paste
                itemName = newPath.Substring(newPath.LastIndexOf("\\") + 1);
                itemName = itemName.Substring(0, itemName.LastIndexOf("."));
            }
            // A device without a configuration file is added under its node text.
            this.fieldBusData[this.activeNetwork].AddNode(newPath, true);

            // remove or keep the existing node (CUT or COPY)
            if (clipboardCut)
            {
                // Cut removes the original through the delete handler, which reads selectedNode
                // and activeNetwork (pointed at the origin for the call) and asks the user, and
                // then saves the origin network.
                selectedNode = clipboardNode;
                int pasteNetwork = activeNetwork;
                activeNetwork = clipboardOriginNetwork;
                this.menuDeleteNode_Click(null, null);
                activeNetwork = pasteNetwork;

                this.fieldBusData[clipboardOriginNetwork].SaveNetwork(Defines.eSaveReason.DeleteNode);
            }
        }

        /// <summary>
        /// Called by a network when a device's data changes, with the network ID and the device's
        /// internal index. A fresh node is built from the data. If a node for the device exists,
        /// the new one replaces it at the same position; otherwise it is appended under the active
        /// network. Exceptions are only traced.
        /// </summary>
        private void OnUpdateNode_Event(int networkID, int intElementID)
        {
            try
            {
                // When the node is found, this also sets activeNetwork to the device's network,
                // which the insert below relies on. When it is not found, the caller must already
                // have set activeNetwork, as AddDeviceNode does through SetActiveNetwork.
                PMTreeNode tmpNode = FoundDeviceTreeNode(networkID, intElementID);

                //at first change existing node
                IFieldBus fieldbus = this.fieldBusData.GetEntryByID(networkID);

                if (fieldbus == null) 
                    return;

                IFieldBusDataInfo tmpInfo = fieldbus.GetFieldBusDataInfoAt(intElementID);
                PMTreeNode newNode = CreateNode(tmpInfo, (int)eNodeTypes.Slave);
                newNode.SetIndex(intElementID);

                if (tmpNode != null)
                {
                    //Node has to be added at same position

                    //at first get position of node to be changed
                    int index = treeNetwork.Nodes[0].Nodes[this.activeNetwork].Nodes.IndexOf(tmpNode);

                    //add new node with current information on the right position
                    treeNetwork.Nodes[0].Nodes[this.activeNetwork].Nodes.Insert(index, newNode);

                    // The new node went in at index, pushing the old one to index + 1, where it is
                    // now removed; collapsing and re-expanding the network redraws it.
                    treeNetwork.Nodes[0].Nodes[this.activeNetwork].Collapse();

                    //delete old node
                    treeNetwork.Nodes[0].Nodes[this.activeNetwork].Nodes.RemoveAt(index + 1);

                    //show NetWork with added node
                    treeNetwork.Nodes[0].Nodes[this.activeNetwork].Expand();

                    //show added node in expanded state
                    treeNetwork.Nodes[0].Nodes[this.activeNetwork].Nodes[index].Expand();
                }
                else
                {
                    // The device is appended at the end of the active network's node, and the
                    // network is expanded.
                    if (this.treeNetwork.Nodes.Count > 0)
                    {
                        // new device loaded: just add and expand
                        this.treeNetwork.Nodes[0].Nodes[this.activeNetwork].Nodes.Add(newNode);
                        this.treeNetwork.Nodes[0].Nodes[this.activeNetwork].Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message + ": " + ex.StackTrace + "\n");
            }
        }

        // ErrorMessagehandling errorMessages
        private void onNewErrorMessage()
        {
            // the message is delivered to the frame, which shows it
            if (errorMessages.Count == 0)
            {
                return;
            }
            // The newest message is the last element. It is forwarded to the host and then
            // removed, whether or not a handler is attached.
            string newMessage = (string)errorMessages[errorMessages.Count - 1];
            
            if (SendNewMessageToFrame_event != null)
            {
                SendNewMessageToFrame_event(newMessage);
            }
            errorMessages.Remove(newMessage);

        }

        // NetworkId-Management
        /// <summary>
        /// true - if networkID already exist in networks
        /// false - networkID not exist
        /// </summary>
        /// <param name="currentnetworkID">
        /// current networkID - networks with this ID are skipped</param>
        /// <param name="newNetworkID">
        /// new ID - which have to be testet</param>
        /// <returns>
        /// true - if networkID already exist in networks
        /// false - networkID not exist
        /// </returns>
        private bool IsNetworkIDAlreadyExist(int currentnetworkID, int newNetworkID)
        {
            // Networks that carry currentnetworkID are skipped, so a network keeping its own ID is
            // no clash: with IDs 0 and 1, (0, 1) gives true, (1, 1) false and (0, 2) false.
            bool retVal = false;
            foreach (IFieldBus fBus in this.fieldBusData)
            {
                if ((fBus.GetNetworkID() != currentnetworkID) && (fBus.GetNetworkID() == newNetworkID))
                    retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Copies every network's ID onto its tree node by position, which relies on list order and
        /// tree order matching, and then tells the host.
        /// </summary>
        private void NetworkIdHasChange()
        {
            for (int i = 0; i < this.fieldBusData.Count; i++)
            {
                ((PMTreeNode)this.treeNetwork.Nodes[0].Nodes[i]).SetIndex(this.fieldBusData[i].GetNetworkID());
            }
            // inform frame that network has changed
            //
            if (NetworkIdHasChange_event != null)
            {
                NetworkIdHasChange_event();
            }
        }

        /// <summary>
        /// Finds the device node with internal index intElemId directly under the network whose ID
        /// is networkID, and makes that network active. Sub-devices and data points are not
        /// searched; null means not found and leaves activeNetwork unchanged.
        /// </summary>
        private PMTreeNode FoundDeviceTreeNode(int networkID, int intElemId)
        {
            for (int i = 0; i < fieldBusData.Count; i++)
            {
                PMTreeNode parent = (PMTreeNode)this.treeNetwork.Nodes[0].Nodes[i];

                if (fieldBusData[i].GetNetworkID() == networkID)
                {
                    for (int j = 0; j < parent.Nodes.Count; j++)
                    {
                        PMTreeNode child = (PMTreeNode)this.treeNetwork.Nodes[0].Nodes[i].Nodes[j];
                        if (child.GetIndex() == intElemId)
                        {
                            this.activeNetwork = i;
                            return child;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies an in-place rename. A non-empty label without parentheses that is not already a
        /// device name in the active network renames the network or device, its files and its node
        /// text, then saves. A null label, meaning a cancelled edit, restores a device's "name
        /// (id)" text. Empty labels and labels containing "(" or ")" are not processed.
        /// </summary>
        private void treeNetwork_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    if (e.Label.IndexOf("(") == -1 && e.Label.IndexOf(")") == -1)
                    {
                        //at first check if filename already exists network-wide
                        for (int j = 0; j < fieldBusData[activeNetwork].GetDataInfoCount(); j++)
                        {
                            // The duplicate test uses the configuration names of the active
                            // network's devices, also when a network is being renamed.
                            if (fieldBusData[activeNetwork].GetDataInfoAtByCountIdx(j).GetConfigurationName().Equals(e.Label))
                            {
                                MessageBox.Show(this, e.Label + "\n\n" + stringTable.GetString("TXT_FILE_EXISTS"), stringTable.GetString("TXT_ERROR"), MessageBoxButtons.OK);

                                // Restores the row to "name (id)", or a network row to "name
                                // (protocol)", from the current text, because file handling still
                                // uses the old name.
                                e.CancelEdit = true;
                                int id = fieldBusData[activeNetwork].GetDeviceIDByInternalID(selectedNode.GetIndex());
                                bool isNetwork = selectedNode.ImageIndex == (int)eNodeTypes.CANopenNetwork || selectedNode.ImageIndex == (int)eNodeTypes.EplNetwork;
                                // back to old strings - because old-name is still used for file manipulation
                                selectedNode.Text = e.Node.Text + " (" + (isNetwork ? fieldBusData[activeNetwork].GetBusProtocolName() : id.ToString()) + ")";
                                return;
                            }
                        }

                        PMTreeNode editedNode = (PMTreeNode)e.Node;

                        //construct new Name
                        int seletedImg = editedNode.ImageIndex;
                        switch (seletedImg)
                        {
                            case (int)eNodeTypes.CANopenNetwork:
                            case (int)eNodeTypes.EplNetwork:
                                // For a linked network, the old file name is unlinked first, and
                                // "label.pmc" is linked after the save.
                                IFieldBus tmpfieldBus = fieldBusData[activeNetwork];
                                if (tmpfieldBus.IsLinkedToActiveResource && LinkToActiveResource_event != null)
                                {
                                    FileInfo netFile = new FileInfo(tmpfieldBus.GetNetworkFile());
                                    LinkToActiveResource_event(netFile.Name, false);
                                }

                                fieldBusData[activeNetwork].SetNetworkName(e.Label, this.isOpenPCS);

                                treeNetwork.LabelEdit = false;
                                // Cancelling the edit keeps the tree from writing the bare label
                                // over the text set on the next line.
                                e.CancelEdit = true;
                                editedNode.Text = e.Label + " (" + fieldBusData[activeNetwork].GetBusProtocolName() + ")";
                                SaveNetwork(fieldBusData[activeNetwork], Defines.eSaveReason.RenameNode);

                                if (tmpfieldBus.IsLinkedToActiveResource && LinkToActiveResource_event != null)
                                {
                                    LinkToActiveResource_event(e.Label + ".pmc", true);
                                }
                                break;
                            case (int)eNodeTypes.Slave:
                            case (int)eNodeTypes.Master:
                                // Device rename, e.g. label "Valve" for "C:\p\$Line1$\Pump.dcf":
                                // the stored configuration file becomes "Valve.dcf", and every
                                // "Pump.*" file in the folder is renamed to "Valve.*".
                                IFieldBusDataInfo selectedInfo = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(editedNode.GetIndex());

                                FileInfo file = new FileInfo(selectedInfo.GetConfigurationFile());
                                String newName = file.Name.Replace(file.Name, e.Label) + file.Extension;

                                // here the real renaming happens (manual editing)
                                selectedInfo.SetConfigurationFile(newName);

                                DirectoryInfo directoryInfo = new DirectoryInfo(file.DirectoryName);
                                FileInfo[] files = directoryInfo.GetFiles(file.Name.Replace(file.Extension, ".*"));

                                foreach (FileInfo fileinfo in files)
                                {
                                    file = fileinfo;
                                    string itemName = file.Name.Substring(file.Name.LastIndexOf("\\") + 1);
                                    itemName = itemName.Substring(0, itemName.IndexOf("."));
                                    file.MoveTo(file.DirectoryName + "\\" + file.Name.Replace(itemName, e.Label));
                                }

                                // LabelEdit is switched off again until the next rename command
                                // turns it on.
                                treeNetwork.LabelEdit = false;
                                e.CancelEdit = true;
                                int id = fieldBusData[activeNetwork].GetDeviceIDByInternalID(editedNode.GetIndex());
                                editedNode.Text = e.Label + " (" + id + ")";
                                fieldBusData[activeNetwork].RenameNode(editedNode.GetIndex(), e.Label);
                                SaveNetwork(fieldBusData[activeNetwork], Defines.eSaveReason.RenameNode);
                                break;
                        }
                    }
                }
            }
            else
            {
                // A null label means the edit was cancelled. A device row gets its "name (id)"
                // text back, because menuRenameNode_Click stripped the suffix.
                PMTreeNode tmpNode = (PMTreeNode)treeNetwork.SelectedNode;

                // Only device nodes are restored; a cancelled network rename keeps the bare
                // network name that menuRenameNode_Click put there.
                int imageIndex = tmpNode.ImageIndex;

                if (imageIndex == (int)eNodeTypes.Slave || imageIndex == (int)eNodeTypes.Master)
                {

                    IFieldBusDataInfo tmpInfo = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(tmpNode.GetIndex());
                    tmpNode.Text = tmpInfo.GetConfigurationName() + " (" + tmpInfo.GetDeviceNodeID() + ")";
                }
            }
        }

        /// <summary>
        /// Toggles expansion of the selected node and then opens it as the Configuration menu item
        /// does; any exception is traced and dropped.
        /// </summary>
        private void treeNetwork_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (!selectedNode.IsExpanded)
                    selectedNode.Expand();
                else
                    selectedNode.Collapse();


                FireConfigurationEvent();
            }

            catch (System.Exception ex)
            {
                Trace.WriteLine("(NetworkTreeCtrl::treeNetwork_DoubleClick) " + ex.Message);
            }
        }

        /// <summary>
        /// Every mouse press selects the node under the pointer, updates selectedNode and
        /// activeNetwork, and rebuilds the context menu. The menu is attached only for a right
        /// click on a node, so left clicks and clicks on empty space leave the tree without a menu.
        /// </summary>
        private void treeNetwork_MouseDown(object sender, MouseEventArgs e)
        {
            //event to get active Resource / actual IEC-configuration
            FireGetActiveHardwareSetting();

            PMTreeNode tmpNode = (PMTreeNode)treeNetwork.GetNodeAt(e.X, e.Y);
            // Clearing the menu first means a press on empty space shows no menu.
            treeNetwork.ContextMenu = null;

            if (tmpNode != null)
            {
                //so it is possible to jump from row to row without EDIT-flick
                treeNetwork.LabelEdit = false;

                // Items removed for the previous node are restored by clearing the menu and adding
                // all eight again; menuConfiguration is left out and returns only for data points.
                while (this.treeContextMenu.MenuItems.Count > 0)
                {
                    this.treeContextMenu.MenuItems.RemoveAt(0);
                }

                menuConfiguration.Text = stringTable.GetString("TXT_CONFIGURATION");
                treeContextMenu.MenuItems.AddRange(new MenuItem[] {this.menuLinkToResource,
                                                                           this.menuAddNode,
                                                                           this.menuSetMaster,
                                                                           this.menuDeleteNode,
                                                                           this.menuRenameNode,
                                                                           this.menuImport,
                                                                           this.menuPrintConfiguration,
                                                                           this.menuProperties});

                treeNetwork.SelectedNode = tmpNode;

                selectedNode = tmpNode;

                // networkNode becomes the network the clicked node belongs to: a device's parent,
                // or for Write/Read folders and data points the nearest ancestor with a network
                // image. A network node is its own network.
                PMTreeNode networkNode = selectedNode;

                switch (selectedNode.ImageIndex)
                {
                    case (int)eNodeTypes.Master:
                    case (int)eNodeTypes.Slave:
                        networkNode = (PMTreeNode)selectedNode.Parent;
                        break;
                    case (int)eNodeTypes.Ouput:
                    case (int)eNodeTypes.Input:
                        while ((int)eNodeTypes.EplNetwork != networkNode.ImageIndex && (int)eNodeTypes.CANopenNetwork != networkNode.ImageIndex)
                        {
                            networkNode = (PMTreeNode)networkNode.Parent;
                        }
                        break;
                }

                // The root belongs to no network, so the handlers see -1.
                if (selectedNode.ImageIndex == (int)eNodeTypes.PowerMap)
                {
                    activeNetwork = -1;
                }
                else
                {
                    activeNetwork = networkNode.Index;
                }

                //context-sensitive menu on right click
                if (e.Button == MouseButtons.Right)
                {

                    // Enable states are reset on each right click, because the cases below only
                    // switch items off.
                    menuReloadDcf.Enabled    = true;
                    menuImportDCF.Enabled    = true;
                    menuLoadEDS.Enabled      = true;
                    menuRenameNode.Enabled   = true;
                    menuDeleteNode.Enabled   = true;

                    menuAddNode.Text         = stringTable.GetString("TXT_ADD_NODE");
                    menuDeleteNode.Text      = stringTable.GetString("TXT_DELETE_NODE");

                    // filter by kind of selected node
                    switch (selectedNode.ImageIndex)
                    {
                        case (int)eNodeTypes.CANopenNetwork:
                        case (int)eNodeTypes.EplNetwork:
                            menuAddNode.Text = stringTable.GetString("TXT_ADD_NETWORK");
                            menuRenameNode.Text = stringTable.GetString("TXT_RENAME_NETWORK");
                            menuDeleteNode.Text = stringTable.GetString("TXT_DELETE_NETWORK");

                            treeContextMenu.MenuItems.Remove(menuSetMaster);
                            treeContextMenu.MenuItems.Remove(menuProperties);
                            // Only a "CANopen" resource enables linking.
                            if (activeFieldbusFromResource.Equals("CANopen"))
                            {
                                menuLinkToResource.Enabled = true;
                            }

                            this.treeNetwork.ContextMenu = treeContextMenu;

                            // change context-menu if a configuration is already open in the editor
                            for (int i = 0; i < fieldBusData[activeNetwork].GetDataInfoCount(); i++)
                            {
                                // Rename and delete are blocked while any device of this network
                                // is open in the editor.
                                if (fieldBusData[activeNetwork].GetDataInfoAtByCountIdx(i).IsOpenInEditor)
                                {
                                    menuRenameNode.Enabled = false;
                                    menuDeleteNode.Enabled = false;
                                    break;
                                }
                            }
                            // Reload from device file is not possible on a network
                            menuReloadDcf.Enabled = false;
                            break;
                        case (int)eNodeTypes.Input:
                        case (int)eNodeTypes.Ouput:
                            // A data point lies four levels below the root (root, network, device,
                            // folder), so its fourth ancestor is the root, and it gets a menu with
                            // only the IEC link item. A Write or Read folder's fourth ancestor is
                            // null, so folders get no menu.
                            if (selectedNode.Parent.Parent.Parent.Parent != null)
                            {
                                while (this.treeContextMenu.MenuItems.Count > 0)
                                {
                                    this.treeContextMenu.MenuItems.RemoveAt(0);
                                }

                                menuConfiguration.Text = stringTable.GetString("TXT_LINK_TO_IEC");
                                treeContextMenu.MenuItems.AddRange(new MenuItem[] { menuConfiguration });
                                this.treeNetwork.ContextMenu = treeContextMenu;
                            }

                            menuReloadDcf.Enabled = false;
                            break;
                        case (int)eNodeTypes.Master:
                            menuRenameNode.Text = stringTable.GetString("TXT_RENAME_NODE");
                            // A master cannot be set as master again, and reload is blocked while
                            // this device is open in the editor.
                            menuSetMaster.Enabled = false;

                            // remove unnecessary context-elements
                            treeContextMenu.MenuItems.Remove(menuLinkToResource);
                            treeContextMenu.MenuItems.Remove(menuAddNode);
                            treeContextMenu.MenuItems.Remove(menuPrintConfiguration);

                            for (int i = 0; i < fieldBusData[activeNetwork].GetDataInfoCount(); i++)
                            {
                                IFieldBusDataInfo pInfoTmp = fieldBusData[activeNetwork].GetDataInfoAtByCountIdx(i);
                                if (pInfoTmp.GetInternalIndex() == selectedNode.GetIndex() && pInfoTmp.IsOpenInEditor)
                                {
                                    menuReloadDcf.Enabled = false;
                                    break;
                                }
                            }

                            this.treeNetwork.ContextMenu = treeContextMenu;

                            break;
                        case (int)eNodeTypes.Slave:
                            menuRenameNode.Text = stringTable.GetString("TXT_RENAME_NODE");
                            // A slave can be made master; rename, delete and reload are blocked
                            // while it is open in the editor.
                            menuSetMaster.Enabled = true;

                            treeContextMenu.MenuItems.Remove(menuLinkToResource);
                            treeContextMenu.MenuItems.Remove(menuAddNode);
                            treeContextMenu.MenuItems.Remove(menuPrintConfiguration);

                            for (int i = 0; i < fieldBusData[activeNetwork].GetDataInfoCount(); i++)
                            {
                                IFieldBusDataInfo pInfoTmp = fieldBusData[activeNetwork].GetDataInfoAtByCountIdx(i);
                                if (pInfoTmp.GetInternalIndex() == selectedNode.GetIndex() && pInfoTmp.IsOpenInEditor)
                                {
                                    menuRenameNode.Enabled = false;
                                    menuDeleteNode.Enabled = false;
                                    menuReloadDcf.Enabled = false;
                                    break;
                                }
                            }

                            this.treeNetwork.ContextMenu = treeContextMenu;
                            break;
                        case (int)eNodeTypes.PowerMap:
                            // The root keeps only Add node, relabelled as adding a network, and
                            // Import, whose EDS, DCF and reload entries are disabled, leaving the
                            // ENI entry.
                            treeContextMenu.MenuItems.Remove(menuSetMaster);
                            treeContextMenu.MenuItems.Remove(menuDeleteNode);
                            treeContextMenu.MenuItems.Remove(menuRenameNode);
                            treeContextMenu.MenuItems.Remove(menuPrintConfiguration);
                            // Not among the items added on this click; under Mono, Remove of a non-member takes out
                            // whatever item sits at its old index ("Add network").
                            if (treeContextMenu.MenuItems.Contains(menuConfiguration))
                                treeContextMenu.MenuItems.Remove(menuConfiguration);
                            treeContextMenu.MenuItems.Remove(menuLinkToResource);

                            treeContextMenu.MenuItems.Remove(menuProperties);

                            menuLoadEDS.Enabled = false;
                            menuReloadDcf.Enabled = false;
                            menuImportDCF.Enabled = false;

                            menuAddNode.Text = stringTable.GetString("TXT_ADD_NETWORK");

                            this.treeNetwork.ContextMenu = treeContextMenu;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected node. EPL networks send their network file to the host. CANopen
        /// networks go to an external configurator or the host. Data points raise the IEC linking
        /// event, and devices send their configuration file. Without a selected node or a
        /// DoubleClick_Event handler nothing happens, not even for data points.
        /// </summary>
        private void FireConfigurationEvent()
        {
            // network-nodes are not opened in configuration-mode
            if (this.selectedNode != null && this.DoubleClick_Event != null)
            {
                string dcfPath = "";

                // filename to be returned depends on nodetype
                IFieldBusDataInfo pInfo = null;

                switch (selectedNode.ImageIndex)
                {
                    case (int)eNodeTypes.EplNetwork:
                        dcfPath = this.fieldBusData[this.activeNetwork].GetNetworkFile();
                        DoubleClick_Event(dcfPath);
                        break;

                    case (int)eNodeTypes.CANopenNetwork:
                        //fetch path of network
                        dcfPath = this.fieldBusData[this.activeNetwork].GetNetworkFile();
                        // A configurator registered in the registry takes precedence; otherwise
                        // the host opens the network file.
                        if (ExecuteConfiguratorIfAvailable(dcfPath))
                        {
                            //external configurator started
                        }
                        else
                        {
                            //use own configurator
                            DoubleClick_Event(dcfPath);
                        }
                        break;

                    case (int)eNodeTypes.Input:
                    case (int)eNodeTypes.Ouput:
                        // Climbs from the folder past ancestors whose index is -1 to the nearest
                        // node that has one, and takes that as the device.
                        PMTreeNode networkNode = (PMTreeNode)selectedNode.Parent;

                        // search for the upper device node
                        while (-1 == networkNode.GetIndex() && networkNode != null)
                        {
                            networkNode = (PMTreeNode)networkNode.Parent;
                        }

                        // the device's internal ID gives the dataInfo including its data points (bus variables)
                        pInfo = this.fieldBusData[this.activeNetwork].GetFieldBusDataInfoAt(networkNode.GetIndex());

                        // A data point's index is its internal ID; any exception while reading the
                        // point is swallowed.
                        if (-1 != selectedNode.GetIndex())
                        {
                            try
                            {
                                IFieldBusDataPoint dataPoint = pInfo.GetDataPointAt(selectedNode.GetIndex());
                                FireNetworkVarIECLinking(pInfo.GetBusProtocolName(), dataPoint.GetName(), dataPoint.GetAddress(),
                                                            Defines.ConvertDataTypeToReadable(dataPoint.GetDataType()), dataPoint.IsInput);
                            }
                            catch { }
                        }
                        break;

                    default:
                        // For devices the host gets the configuration file path; if there is no
                        // data for the index, nothing is raised.
                        pInfo = this.fieldBusData[this.activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex());
                        if (pInfo != null)
                        {
                            dcfPath = pInfo.GetConfigurationFile();
                            DoubleClick_Event(dcfPath);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gives the host the "$name$" folder of the active network's file, e.g. "$Line1$" for
        /// "Line1.pmc", or an empty string for the root or when the file name cannot be read.
        /// </summary>
        private void FireOpenDialogEvent()
        {
            if (OpenDialog_Event != null)
            {
                string[] pcmFile = null;

                if (activeNetwork >= 0)
                {
                    try
                    {
                        pcmFile = new FileInfo(fieldBusData[activeNetwork].GetNetworkFile()).Name.Split('.');
                    }
                    catch { }
                }

                if (pcmFile == null)
                {
                    OpenDialog_Event("");
                }
                else
                {
                    OpenDialog_Event("$" + pcmFile[0] + "$");
                }
            }
        }

        /// <summary>
        /// Toggles the active network's linked flag and tells the host the new state. A network
        /// node passes its file name and a device node passes "\$network$\file", but the flag is on
        /// the network in both cases. Other node kinds give an empty path and nothing happens;
        /// exceptions are swallowed.
        /// </summary>
        private void FireLinkToActiveResourceEvent()
        {
            try
            {
                string path = "";
                FileInfo file = null;
                switch (selectedNode.ImageIndex)
                {
                    case (int)eNodeTypes.CANopenNetwork:
                    case (int)eNodeTypes.EplNetwork:
                        path = fieldBusData[activeNetwork].GetNetworkFile();
                        file = new FileInfo(path);
                        path = file.Name;
                        break;

                    case (int)eNodeTypes.Slave:
                    case (int)eNodeTypes.Master:
                        path = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex()).GetConfigurationFile();
                        file = new FileInfo(path);
                        path = "\\$" + fieldBusData[activeNetwork].GetNetworkName() + "$\\" + file.Name;
                        break;
                }

                if (!path.Equals("") && LinkToActiveResource_event != null)
                {
                    bool isLinkedToAct = this.fieldBusData[this.activeNetwork].IsLinkedToActiveResource;
                    this.fieldBusData[this.activeNetwork].IsLinkedToActiveResource = !isLinkedToAct;

                    LinkToActiveResource_event(path, !isLinkedToAct);
                }
            }
            catch { }
        }

        private void FireGetActiveHardwareSetting()
        {
            if (GetActiveHardwareSetting_event != null)
            {
                GetActiveHardwareSetting_event();
            }
        }

        private void FireNetworkVarIECLinking(string busProtocolName, string name, string adress, string DataType, bool bReadonly)
        {
            if (NetworkVarToIEC_event != null)
            {
                NetworkVarToIEC_event(busProtocolName, name, adress, DataType, bReadonly);
            }
        }

        /// <summary>
        /// Lists every .dcf and .eds file in projektDirectory and in its "Network2" subfolder and
        /// lets the user pick one. The file is copied under a free name into the active network's
        /// "$name$" folder, unless it already lies there, and added with saving. Extension tests
        /// are case-sensitive, and a listing error stops the scan of the remaining folders without
        /// a message.
        /// </summary>
        private void AddNewNode()
        {
            AddNodeDialog dialog = new AddNodeDialog();
            String[] filePath = { projektDirectory, projektDirectory + "\\Network2\\" };

            ArrayList fileInfo = new ArrayList();

            try
            {
                for (int i = 0; i < filePath.Length; i++)
                {
                    //search for all device files
                    DirectoryInfo directory = new DirectoryInfo(filePath[i]);
                    FileInfo[] files = directory.GetFiles();

                    for (int j = 0; j < files.Length; j++)
                    {
                        if (files[j].Extension.Equals(".dcf") || files[j].Extension.Equals(".eds"))
                        {
                            fileInfo.Add(files[j]);
                            // Rows are added in the same order as fileInfo, so the dialog's
                            // selected index picks the file.
                            dialog.addRow(new String[] { directory.FullName, files[j].Name, "", "" });
                        }
                    }
                }
            }
            catch
            {
                
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo file = (FileInfo)fileInfo[dialog.getSelectedIndex()];
                // The folder name comes from the network name here, e.g. "C:\p\$Line1$". Unlike in
                // AddDeviceNode, an .eds file is added as it is.
                String path = filePath[0] + "\\$" + fieldBusData[activeNetwork].GetNetworkName() + "$";
                String src = file.FullName;
                String dest = path + "\\" + file.Name;

                // The chosen file is copied under a free name into the network's "$name$" folder,
                // unless it already lies there.
                if (!file.DirectoryName.Equals(path))
                {
                    //check if directory exists otherwise this method will throw exception
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    //searching for a free filename
                    dest = findNameForNewFile(dest);

                    File.Copy(src, dest);
                }

                fieldBusData[activeNetwork].AddNode(dest, true);
                // AddNode raises UpdateVisibleData, whose handler shows the device as "name (id)"
                // under its network.
            }
        }

        /// <summary>
        /// Query 
        /// </summary>
        /// <returns>int networkID</returns>
        private int FindNetworkID()
        {
            // Returns the lowest ID from 0 to 99 that no loaded network uses: IDs 0, 1 and 3 give
            // 2. When all 100 are taken the loop ends and 100 is returned.
            int i = 0;
            for (; i < 100; i++)
            {
                bool retVal = false;
                foreach (IFieldBus aBus in fieldBusData)
                {
                    if (aBus.GetNetworkID() == i)
                    {
                        retVal = true;
                    }
                }
                if (!retVal)
                {
                    return i;
                }
            }
            return i;
        }

        /// <summary>
        /// Compares full paths as exact strings, so another spelling of the same path counts as not
        /// loaded.
        /// </summary>
        private bool AlreadyLoadNetworkData(string strFileName)
        {
            for (int i = 0; i < fieldBusData.Count; i++)
            {
                string tmp = fieldBusData[i].GetNetworkFile();
                if (strFileName.Equals(tmp))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Appends only when the list does not already contain the network.
        /// </summary>
        private void RegisterNetwork(IFieldBus elem)
        {
            if (!fieldBusData.Contains(elem))
            {
                this.fieldBusData.Add(elem);
            }

        }


        /// <summary>
        /// Removes the entry at the position BinarySearch reports, which is only meaningful on a
        /// list sorted by its comparer.
        /// </summary>
        private void UnRegisterElement(IFieldBus elem)
        {
            if (fieldBusData.Contains(elem))
            {
                fieldBusData.RemoveAt(fieldBusData.BinarySearch(elem));
            }
        }

        //check if filename already exists
        private bool isFileInUse(string fileName)
        {
            // The network is found from the "$name$" folder in fileName. The result is true when
            // any of its devices has exactly this configuration file path.
            IFieldBus tmpBus = GetFieldBusobjectByNetworkFilePath(fileName);

            for (int i = 0; i < tmpBus.GetDataInfoCount(); i++)
            {
                IFieldBusDataInfo tmpInfo = tmpBus.GetDataInfoAtByCountIdx(i);
                if (fileName.Equals(tmpInfo.GetConfigurationFile()))
                {
                    return true;
                }
            }

            return false;
        }

        // find the network by the network folder name in the path
        private IFieldBus GetFieldBusobjectByNetworkFilePath(string Path)
        {
            // The path must contain a "$" pair: "C:\p\$Line1$\Pump.dcf" splits into "C:\p\",
            // "Line1" and "\Pump.dcf", and "Line1" names the network. In this method the parameter
            // named Path hides System.IO.Path.
            string[] subnetinfo = Path.Split('$');

            string mappingFileName = subnetinfo[1];

            IFieldBus localBus = null; 
            localBus = fieldBusData.GetEntryByName(mappingFileName);
            return localBus;
        }

        /// <summary>
        /// Turns a network ID into its position in fieldBusData, or -1.
        /// </summary>
        private int GetCountIndexByInternalIndex(int internalIndex)
        {
            for (int i = 0; i < fieldBusData.Count; i++)
            {
                if (fieldBusData[i].GetNetworkID() == internalIndex)
                {
                    return i;
                }
            }
            return -1;
        }

        // this function changes the string until you have a 
        // unique name 
        private string findNameForNewFile(string name)
        {
            // Returns name unchanged when no such file exists. Otherwise a two-digit suffix before
            // the extension is counted up from 01 until a free name is found. A name ending in
            // "_NN" plus a four-character extension is renumbered; any other name first gets
            // "_00".
            if (!File.Exists(name))
            {
                return name;
            }

            FileInfo file = new FileInfo(name);
            string newName = "";
            int counter = -1;
            try
            {
                // Reads the two characters before a four-character extension such as ".dcf":
                // "Pump_03.dcf" gives 3, while "Pump.dcf" gives "mp", which fails to convert and
                // leaves -1.
                counter = Convert.ToInt32(file.Name[file.Name.Length - 6].ToString() + file.Name[file.Name.Length - 5]);
            }
            catch { } //ignore
            // Example: "Pump.dcf" becomes "Pump_00.dcf" with oldStr "00", while "Pump_03.dcf" is
            // kept as it is with oldStr "03".
            if (file.Name.Length < 8 || file.Name[file.Name.Length - 7] != '_' || counter == -1)
            {
                newName = file.DirectoryName + "\\" + file.Name.Replace(file.Extension, "_00" + file.Extension);
            }
            else
            {
                newName = file.FullName;
            }

            string oldStr, newStr;

            if (counter == -1)
            {
                oldStr = "00";
            }
            else if (counter < 10)
            {
                oldStr = "0" + counter;
            }
            else
            {
                oldStr = counter + "";
            }

            counter = 0;
            // If "Pump_03.dcf" is taken, "Pump_01.dcf" is tried, then "Pump_02.dcf" and so on, so
            // the result can carry a lower number than the input.
            while (File.Exists(newName))
            {
                counter++;
                if (counter < 10)
                {
                    newStr = "0" + counter;
                }
                else
                {
                    newStr = counter + "";
                }
                // The string replacement acts on the file name only, so "_03" becomes "_01"
                // wherever it occurs there.
                newName = Path.GetDirectoryName(newName) + "\\" + Path.GetFileName(newName).Replace("_" + oldStr, "_" + newStr);
                oldStr = newStr;
            }
            return newName;
        }

        /// <summary>
        /// Appends a node for the network at position nNetworkIdx under the root, labelled "name
        /// (protocol)" with the network ID as its index, and below it one node per device from
        /// CreateNode. Only "EPL" gets the EPL image; any other protocol name gets the CANopen
        /// image.
        /// </summary>
        private void BuildNetworkTree(int nNetworkIdx)
        {
            // network root node
            PMTreeNode networkNode =
                       new PMTreeNode(fieldBusData[nNetworkIdx].GetNetworkName() +
                                        " (" + fieldBusData[nNetworkIdx].GetBusProtocolName() + ")");
            networkNode.SetIndex(fieldBusData[nNetworkIdx].GetNetworkID());

            string busProtocol = fieldBusData[nNetworkIdx].GetBusProtocolName();
            switch (busProtocol)
            {
                case "CANopen":
                default:
                    networkNode.ImageIndex = (int)eNodeTypes.CANopenNetwork;
                    networkNode.SelectedImageIndex = (int)eNodeTypes.CANopenNetwork;
                    break;
                case "EPL":
                    networkNode.ImageIndex = (int)eNodeTypes.EplNetwork;
                    networkNode.SelectedImageIndex = (int)eNodeTypes.EplNetwork;
                    break;
            }

            for (int j = 0; j < fieldBusData[nNetworkIdx].GetDataInfoCount(); j++)
            {
                IFieldBusDataInfo tmpInfo = fieldBusData[nNetworkIdx].GetDataInfoAtByCountIdx(j);

                // Slave is only the starting level; CreateNode picks the image from the device's
                // master flag.
                PMTreeNode connectNode = CreateNode(tmpInfo, (int)eNodeTypes.Slave);

                networkNode.Nodes.Add(connectNode);
            }

            // add the network node to the root node
            treeNetwork.Nodes[0].Nodes.Add(networkNode);

            treeNetwork.Refresh();
        }

        // builds the tree node of a device with its data points and sub-devices
        // level indicates the hierarchical level of the node

        private PMTreeNode CreateNode(IFieldBusDataInfo pDataInfo, int level)
        {
            // Builds a device node "name (id)" with a master or slave image and its internal
            // index. When the device has data points, it gets a "Write" folder (Input image,
            // Nodes[0]) for points with IsInput set and a "Read" folder (Ouput image, Nodes[1])
            // for the rest. Each point is labelled "name (address)", with its internal ID as
            // index. Sub-devices follow recursively after the folders. A null data object gives
            // null.
            PMTreeNode newNode = null;

            // sanity check
            if (pDataInfo != null)
            {
                string s = pDataInfo.GetConfigurationName();
                s = s + " (" + pDataInfo.GetDeviceNodeID() + ")";

                newNode = new PMTreeNode(s);

                if (pDataInfo.IsMaster())
                {
                    newNode.ImageIndex = (int)eNodeTypes.Master;
                    newNode.SelectedImageIndex = (int)eNodeTypes.Master;
                }
                else
                {
                    newNode.ImageIndex = (int)eNodeTypes.Slave;
                    newNode.SelectedImageIndex = (int)eNodeTypes.Slave;
                }
                // data points defined by dcf-file
                if (pDataInfo.GetDataPointCount() > 0)
                {
                    //create folders:
                    newNode.Nodes.Add(new PMTreeNode("Write"));
                    newNode.Nodes[0].ImageIndex = (int)eNodeTypes.Input;
                    newNode.Nodes[0].SelectedImageIndex = (int)eNodeTypes.Input;

                    newNode.Nodes.Add(new PMTreeNode("Read"));
                    newNode.Nodes[1].ImageIndex = (int)eNodeTypes.Ouput;
                    newNode.Nodes[1].SelectedImageIndex = (int)eNodeTypes.Ouput;
                }
                // creation of bus variables
                for (int j = 0; j < pDataInfo.GetDataPointCount(); j++)
                {
                    IFieldBusDataPoint dataPoint = pDataInfo.GetDataPointAtCount(j);

                    PMTreeNode dataPointNode = new PMTreeNode(dataPoint.GetName() + " (" + dataPoint.GetAddress() + ")");
                    dataPointNode.SetIndex(System.Convert.ToInt32(dataPoint.GetInternalID()));

                    // distribute variables for reading or writing
                    if (dataPoint.IsInput)
                    {
                        dataPointNode.ImageIndex = dataPointNode.SelectedImageIndex = (int)eNodeTypes.Input;
                        newNode.Nodes[0].Nodes.Add(dataPointNode);
                    }
                    else
                    {
                        dataPointNode.ImageIndex = dataPointNode.SelectedImageIndex = (int)eNodeTypes.Ouput;
                        newNode.Nodes[1].Nodes.Add(dataPointNode);
                    }
                }

                level++;
                // The device's index is set after its data point nodes, which carry their own
                // indexes.
                newNode.SetIndex(pDataInfo.GetInternalIndex());
                for (int j = 0; j < pDataInfo.GetDataInfoCount(); j++)
                {
                    IFieldBusDataInfo tmpInfo = pDataInfo.GetDataInfoAtByCountIdx(j);
                    PMTreeNode tmpNode = CreateNode(tmpInfo, level);
                    newNode.Nodes.Add(tmpNode);
                }
            }
            return newNode;
        }

        /// <summary>
        /// Needs a handler and device data for the selected node in the active network; otherwise
        /// nothing happens.
        /// </summary>
        private void PrintDevice()
        {
            if (PrintDevice_Event != null)
            {
                IFieldBusDataInfo pInfoTmp = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex());
                if (pInfoTmp != null)
                {
                    PrintDevice_Event(pInfoTmp.GetConfigurationFile());
                }
            }
        }

        private void PrintPreviewDevice()
        {
            if (PrintPreviewDevice_Event != null)
            {
                IFieldBusDataInfo pInfoTmp = fieldBusData[activeNetwork].GetFieldBusDataInfoAt(selectedNode.GetIndex());
                if (pInfoTmp != null)
                {
                    PrintPreviewDevice_Event(pInfoTmp.GetConfigurationFile());
                }
            }
        }

        /// <summary>
        /// Wraps the active network in a report maker; the caller prints or previews the document.
        /// </summary>
        private ReportDocument GetNetworkInformationReportDocument()
        {
            IFieldBus fieldbus = (IFieldBus)GetFieldBus();
            NetworkInformationReportMaker netReport = new NetworkInformationReportMaker(fieldbus);
            ReportDocument doc = new ReportDocument();

            doc.ReportMaker = netReport;
            return doc;
        }

        /// <summary>
        /// The dialog and document share the printer and page settings of Printing.Instance, so a
        /// printer chosen in the dialog is written into that shared object. The document prints
        /// only on OK.
        /// </summary>
        private void PrintNetwork()
        {
            PrintDialog testprint = new PrintDialog();

            ReportDocument doc = GetNetworkInformationReportDocument();

            testprint.Document = doc;
            doc.DefaultPageSettings = Printing.Instance.PageSettings;
            testprint.PrinterSettings = Printing.Instance.PrinterSettings;
            doc.PrinterSettings = Printing.Instance.PrinterSettings;
            testprint.AllowSelection = false;
            testprint.AllowSomePages = false;
            testprint.AllowPrintToFile = true;
            testprint.ShowNetwork = true;

            if (testprint.ShowDialog() == DialogResult.OK)
            {
                doc.Print();
            }
        }

        /// <summary>
        /// Shows a modal preview of the active network's report with the shared printer and page
        /// settings.
        /// </summary>
        private void PrintPreviewNetwork()
        {
            PrintPreviewDialog testPrintDlg = new PrintPreviewDialog();

            testPrintDlg.Document = GetNetworkInformationReportDocument();
            testPrintDlg.StartPosition = FormStartPosition.CenterParent;
            testPrintDlg.Document.PrinterSettings = Printing.Instance.PrinterSettings;
            testPrintDlg.Document.DefaultPageSettings = Printing.Instance.PageSettings;

            testPrintDlg.ShowDialog();
        }

        #endregion

        private void menuPrintConfigurationPreview_Click(object sender, System.EventArgs e)
        {
            PrintPreview();
        }

        private void menuPrintConfigurationPrint_Click(object sender, System.EventArgs e)
        {
            Print();
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            return base.PreProcessMessage(ref msg);
        }


        /// <summary>
        /// Looks up an external configurator. The default value of a current-version key under
        /// HKEY_LOCAL_MACHINE gives a version name, and the default value of that version's
        /// configurator key gives a program path. That program is started with the network file
        /// path as its argument. Any missing key or value returns false, so the caller falls back
        /// to the host; an error while starting the process is not caught here.
        /// </summary>
        private bool ExecuteConfiguratorIfAvailable(string path)
        {
            RegistryKey reg = Registry.LocalMachine.OpenSubKey("Software\\jalvolio Software GmbH\\OpenPCS\\CurrentVersion");

            if (reg != null)
            {
                //Get the active version        
                object currentVersion = reg.GetValue("");
                if (currentVersion != null)
                {
                    string current = currentVersion.ToString();
                    //Get the path to the configurator
                    reg = Registry.LocalMachine.OpenSubKey("Software\\jalvolio Software GmbH\\OpenPCS\\" + current + "\\PowerMap\\Configurator");

                    if (reg != null)
                    {
                        object configuratorPath = reg.GetValue("");

                        if (configuratorPath != null)
                        {
                            Process.Start(configuratorPath.ToString(), path);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs just before the menu opens and refreshes the link check mark; it skips when
        /// activeNetwork is out of range, e.g. -1 for the root.
        /// </summary>
        private void treeContextMenu_Popup(object sender, EventArgs e)
        {
            if ((0 <= activeNetwork) && (fieldBusData.Count > activeNetwork))
            {
                IFieldBus fieldBus = fieldBusData[activeNetwork];
                menuLinkToResource.Checked = fieldBus.IsLinkedToActiveResource;
            }
        }

        /// <summary>
        /// Values are positions in imageTree, and a node's ImageIndex doubles as its kind: menus,
        /// printing, deleting and opening all branch on it, so changing a node's image changes how
        /// it is handled. Input, shown as the "Write" folder, is 5, and Ouput, shown as "Read", is
        /// 4.
        /// </summary>
        private enum eNodeTypes
        {
            PowerMap = 0,
            CANopenNetwork = 1,
            Slave = 2,
            Master = 3,
            Input = 5,
            Ouput = 4,
            EplNetwork = 6,
        }
    }
}
