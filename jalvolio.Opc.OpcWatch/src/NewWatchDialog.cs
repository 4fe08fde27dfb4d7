using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Represents the dialog used by OpcWatch to enter a server url / path.
	/// </summary>
	public class NewWatchDialog : Form
	{
		private Label lblPath;
		private ComboBox cbxPath;
		private Button btnOk;
		private Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		// Constructors/finalizers
		/// <summary>
		/// Initializes a new instance of the NewWatchDialog class.
		/// </summary>
		public NewWatchDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Initialize();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPath = new System.Windows.Forms.Label();
			this.cbxPath = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPath
			// 
			this.lblPath.Location = new System.Drawing.Point(8, 8);
			this.lblPath.Name = "lblPath";
			this.lblPath.TabIndex = 0;
			this.lblPath.Text = "Path";
			// 
			// cbxPath
			// 
			this.cbxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxPath.Location = new System.Drawing.Point(8, 24);
			this.cbxPath.Name = "cbxPath";
			this.cbxPath.Size = new System.Drawing.Size(256, 21);
			this.cbxPath.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(104, 56);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// NewWatchDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 93);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.cbxPath);
			this.Controls.Add(this.lblPath);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(280, 120);
			this.Name = "NewWatchDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set path";
			this.ResumeLayout(false);

		}
		#endregion


		// preselects the most recent path, if there is one
		private void Initialize()
		{
			if(cbxPath.Items.Count > 0)
			{
				// Index 0 is the most recent path, because new entries are inserted at the front.
				cbxPath.SelectedIndex = 0;
				cbxPath.SelectAll();
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			 // Exact, case-sensitive match. A path already in the list is not moved to the front.
			 if(cbxPath.Items.IndexOf(cbxPath.Text) == -1)  // not found in list
				{
					cbxPath.Items.Insert(0, cbxPath.Text);
					// Keeps at most nine entries. With nine listed, a new path makes ten, and
					// index 9, the oldest, is dropped.
					if (cbxPath.Items.Count == 10)
					{
						cbxPath.Items.RemoveAt(9);
				}
			}
            // else don't add item
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
		}


		// Properties
		/// <summary>
		/// The entered path as string.
		/// </summary>
		internal string Path
		{
			get
			{
				// Returns the typed text even when it is not in the list.
				return cbxPath.Text;
			}
		}
	}
}
