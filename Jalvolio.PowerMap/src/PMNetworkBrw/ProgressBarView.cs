/*
 * A small centered status window shows an information label above a progress bar. The caller
 * builds it with the bar's range, then sets messages and advances the bar step by step.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvolio.PowerMap.PMNetworkBrw
{
	public class ProgressBarView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label      infoLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components=null;

		public ProgressBarView(int min,int max)
		{

			InitializeComponent();

			progressBar1.Minimum = min; 
			progressBar1.Maximum = max;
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

		
		#region Von Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.infoLabel    = new System.Windows.Forms.Label();
			this.SuspendLayout();
			
			this.progressBar1.Location = new System.Drawing.Point(0, 24);
			this.progressBar1.Name     = "progressBar1";
			this.progressBar1.Size     = new System.Drawing.Size(272, 23);
			this.progressBar1.TabIndex = 0;

			this.infoLabel.Location    = new System.Drawing.Point(0, 0);
			this.infoLabel.Name        = "infoLabel";
			this.infoLabel.Size        = new System.Drawing.Size(272, 23);
			this.infoLabel.TabIndex    = 1;
			
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize    = new System.Drawing.Size(272, 53);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.infoLabel, this.progressBar1 });
			this.Name          = "ProgressBarView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text          = "Status";
			this.ResumeLayout(false);
		}
		#endregion

		public void IncreaseProgressBar(int stepWidth)
		{
			// Value must stay within Minimum and Maximum, so a step that overshoots throws; with
			// range 0 to 10 and Value 8, a step of 5 gives 13 and fails.
			progressBar1.Value += stepWidth;
		}

		public void SetInformationText(string infoMessage)
		{
			infoLabel.Text = infoMessage;
			// Refresh repaints at once, so the new text shows even while the caller keeps the UI
			// thread busy.
			this.Refresh();
		}
	}
}
