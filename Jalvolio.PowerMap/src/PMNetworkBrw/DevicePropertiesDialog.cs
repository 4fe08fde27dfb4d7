using System.Collections;
using System.Windows.Forms;

namespace Jalvolio.PowerMap.PMNetworkBrw
{
    /// <summary>
    /// Shows and edits the name, node number, master flag and description of a device. OK is
    /// refused while the name is empty or holds parentheses (the tree row is "name (id)"), or the
    /// number is one of the assigned numbers of the other devices.
    /// </summary>
    public class DevicePropertiesDialog : Form
    {
        private Label labelName;
        private TextBox textName;
        private Label labelNumber;
        private NumericUpDown numberNode;
        private CheckBox checkMaster;
        private Label labelMasterNote;
        private Label labelDescription;
        private TextBox textDescription;
        private Label labelDcf;
        private TextBox textDcf;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Starts empty so the duplicate check works even if SetAssignedNumbers is never called.
        /// </summary>
        private ArrayList assignedNumbers = new ArrayList();
        private bool existsMaster;
        private bool wasMaster;

        public DevicePropertiesDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textName = new TextBox();
            this.labelNumber = new Label();
            this.numberNode = new NumericUpDown();
            this.checkMaster = new CheckBox();
            this.labelMasterNote = new Label();
            this.labelDescription = new Label();
            this.textDescription = new TextBox();
            this.labelDcf = new Label();
            this.textDcf = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numberNode)).BeginInit();
            this.SuspendLayout();

            this.labelName.Location = new System.Drawing.Point(8, 11);
            this.labelName.Size = new System.Drawing.Size(90, 20);
            this.labelName.Text = "Name:";
            this.textName.Location = new System.Drawing.Point(100, 8);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(260, 20);

            this.labelNumber.Location = new System.Drawing.Point(8, 39);
            this.labelNumber.Size = new System.Drawing.Size(90, 20);
            this.labelNumber.Text = "Node ID:";
            this.numberNode.Location = new System.Drawing.Point(100, 36);
            this.numberNode.Minimum = 1;
            this.numberNode.Maximum = 127;
            this.numberNode.Name = "numberNode";
            this.numberNode.Size = new System.Drawing.Size(80, 20);

            this.checkMaster.Location = new System.Drawing.Point(100, 62);
            this.checkMaster.Name = "checkMaster";
            this.checkMaster.Size = new System.Drawing.Size(260, 20);
            this.checkMaster.Text = "Master";
            this.checkMaster.CheckedChanged += new System.EventHandler(this.checkMaster_CheckedChanged);

            this.labelMasterNote.Location = new System.Drawing.Point(100, 84);
            this.labelMasterNote.Size = new System.Drawing.Size(260, 18);
            this.labelMasterNote.Text = "The present master becomes a slave.";
            this.labelMasterNote.Visible = false;

            this.labelDescription.Location = new System.Drawing.Point(8, 107);
            this.labelDescription.Size = new System.Drawing.Size(90, 20);
            this.labelDescription.Text = "Description:";
            this.textDescription.Location = new System.Drawing.Point(100, 104);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(260, 56);

            this.labelDcf.Location = new System.Drawing.Point(8, 171);
            this.labelDcf.Size = new System.Drawing.Size(90, 20);
            this.labelDcf.Text = "Device file:";
            this.textDcf.Location = new System.Drawing.Point(100, 168);
            this.textDcf.Name = "textDcf";
            this.textDcf.ReadOnly = true;
            this.textDcf.Size = new System.Drawing.Size(260, 20);

            this.buttonOK.Location = new System.Drawing.Point(204, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(285, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 232);
            this.Controls.AddRange(new Control[] { this.labelName, this.textName, this.labelNumber, this.numberNode,
                                                   this.checkMaster, this.labelMasterNote, this.labelDescription,
                                                   this.textDescription, this.labelDcf, this.textDcf,
                                                   this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevicePropertiesDialog";
            this.ShowInTaskbar = false;
            this.Text = "Device properties";
            ((System.ComponentModel.ISupportInitialize)(this.numberNode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetName(string name) { textName.Text = name; }
        /// <summary>
        /// Trimmed, so a name of only blanks counts as empty in the OK check.
        /// </summary>
        public string GetName() { return textName.Text.Trim(); }

        public void SetMaster(bool master)
        {
            // Remembers the starting state so the demotion note appears only when this device
            // newly becomes master.
            wasMaster = master;
            checkMaster.Checked = master;
        }
        public bool GetMaster() { return checkMaster.Checked; }

        public void SetNumber(int number)
        {
            // The range is widened before Value is set, because a Value outside Minimum..Maximum
            // throws; e.g. 130 raises Maximum from 127 to 130.
            if (number > numberNode.Maximum)
                numberNode.Maximum = number;
            if (number < numberNode.Minimum)
                numberNode.Minimum = number;
            numberNode.Value = number;
        }
        public int GetNumber() { return (int)numberNode.Value; }

        public void SetDescription(string description) { textDescription.Text = description; }
        public string GetDescription() { return textDescription.Text; }

        public void SetDcfFile(string dcfFile) { textDcf.Text = dcfFile; }

        /// <summary>
        /// Node numbers (as strings) of the other devices of the network.
        /// </summary>
        public void SetAssignedNumbers(ArrayList numbers) { assignedNumbers = numbers ?? new ArrayList(); }

        /// <summary>
        /// true: some device is master already, so making this one master demotes it.
        /// </summary>
        public void SetExistsMaster(bool exists) { existsMaster = exists; }

        /// <summary>
        /// Highest node number the network allows.
        /// </summary>
        public int MaxDevicesNumbers
        {
            get { return (int)numberNode.Maximum; }
            // Never set below the current value, or the shown number would be clamped; e.g. value
            // 120 with limit 100 leaves Maximum at 120.
            set { numberNode.Maximum = System.Math.Max(value, (int)numberNode.Value); }
        }

        private void checkMaster_CheckedChanged(object sender, System.EventArgs e)
        {
            labelMasterNote.Visible = existsMaster && !wasMaster && checkMaster.Checked;
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the dialog stays open whenever a check
        /// fails.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            string name = GetName();
            if (name.Length == 0 || name.IndexOf("(") != -1 || name.IndexOf(")") != -1)
            {
                MessageBox.Show(this, "The name must not be empty or hold parentheses.", this.Text);
                return;
            }
            // The assigned numbers are strings, so the number is turned into a string; a boxed int
            // would never match.
            if (assignedNumbers.Contains(GetNumber() + ""))
            {
                MessageBox.Show(this, "Node ID " + GetNumber() + " is used by another device of this network.", this.Text);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
