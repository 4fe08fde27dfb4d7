using System.Windows.Forms;

namespace Jalvolio.PowerMap.PMNetworkBrw
{
    /// <summary>
    /// Lists device files (*.eds, *.dcf) to pick one for a new node. Rows keep the order in which
    /// addRow was called, so getSelectedIndex() indexes the caller's list.
    /// </summary>
    public class AddNodeDialog : Form
    {
        private ListView listFiles;
        private Button buttonOK;
        private Button buttonCancel;

        public AddNodeDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listFiles = new ListView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.listFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listFiles.Columns.Add("Folder", 200);
            this.listFiles.Columns.Add("Device file", 140);
            this.listFiles.Columns.Add("Description", 80);
            this.listFiles.Columns.Add("Comment", 80);
            this.listFiles.FullRowSelect = true;
            this.listFiles.HideSelection = false;
            this.listFiles.Location = new System.Drawing.Point(8, 8);
            this.listFiles.MultiSelect = false;
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(520, 220);
            this.listFiles.View = View.Details;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            this.listFiles.DoubleClick += new System.EventHandler(this.listFiles_DoubleClick);

            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(372, 236);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";

            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(453, 236);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(536, 268);
            this.Controls.AddRange(new Control[] { this.listFiles, this.buttonOK, this.buttonCancel });
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNodeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add node";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Appends a row; the first cell is the folder, the second the file name.
        /// </summary>
        public void addRow(string[] cells)
        {
            this.listFiles.Items.Add(new ListViewItem(cells));
            // Only the first row is preselected, so later addRow calls leave the chosen row alone.
            if (this.listFiles.Items.Count == 1)
                this.listFiles.Items[0].Selected = true;
        }

        /// <summary>
        /// Position of the chosen row, -1 when none is chosen.
        /// </summary>
        public int getSelectedIndex()
        {
            // MultiSelect is off, so at most one index is selected.
            if (this.listFiles.SelectedIndices.Count == 0)
                return -1;
            return this.listFiles.SelectedIndices[0];
        }

        private void listFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // OK stays usable only while a row is chosen.
            this.buttonOK.Enabled = this.listFiles.SelectedIndices.Count > 0;
        }

        private void listFiles_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click on empty space leaves the dialog open, just as a disabled OK would.
            if (this.listFiles.SelectedIndices.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
