/*
 * A modal dialog picks an update rate between 50 and 10000 in steps of 10. The caller writes
 * UpdateRate before ShowDialog and reads it afterwards. The value read back changes only when OK
 * is clicked, so Cancel returns the rate that was passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace jalvolio.Opc.OpcWatch
{
	public class SetUpdateRateDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelUpdateRate;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.NumericUpDown numericUpDownUpdateRate;

		private int currentUpdateRate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetUpdateRateDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The setter truncates to int and throws if the value is outside the control's 50 to 10000
		/// range.
		/// </summary>
		public decimal UpdateRate
		{
			get { return new Decimal(currentUpdateRate); }
			set
			{
				currentUpdateRate = Decimal.ToInt32(value);
				this.numericUpDownUpdateRate.Value = value;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericUpDownUpdateRate = new System.Windows.Forms.NumericUpDown();
			this.labelUpdateRate = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateRate)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDownUpdateRate
			// 
			this.numericUpDownUpdateRate.Increment = new System.Decimal(new int[] {
																					  10,
																					  0,
																					  0,
																					  0});
			this.numericUpDownUpdateRate.Location = new System.Drawing.Point(96, 32);
			this.numericUpDownUpdateRate.Maximum = new System.Decimal(new int[] {
																					10000,
																					0,
																					0,
																					0});
			this.numericUpDownUpdateRate.Minimum = new System.Decimal(new int[] {
																					50,
																					0,
																					0,
																					0});
			this.numericUpDownUpdateRate.Name = "numericUpDownUpdateRate";
			this.numericUpDownUpdateRate.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownUpdateRate.TabIndex = 0;
			this.numericUpDownUpdateRate.Value = new System.Decimal(new int[] {
																				  50,
																				  0,
																				  0,
																				  0});
			// 
			// labelUpdateRate
			// 
			this.labelUpdateRate.Location = new System.Drawing.Point(16, 32);
			this.labelUpdateRate.Name = "labelUpdateRate";
			this.labelUpdateRate.Size = new System.Drawing.Size(72, 24);
			this.labelUpdateRate.TabIndex = 1;
			this.labelUpdateRate.Text = "Update Rate";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(104, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(16, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "Ok";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// SetUpdateRateDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(218, 119);
			this.Controls.Add(this.numericUpDownUpdateRate);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelUpdateRate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SetUpdateRateDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Update Rate";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateRate)).EndInit();
			this.ResumeLayout(false);
		}

		#region Events

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Commits the spinner value; the OK button's DialogResult then closes the form.
			currentUpdateRate = Decimal.ToInt32(this.numericUpDownUpdateRate.Value);
		}

		#endregion
	}
}
