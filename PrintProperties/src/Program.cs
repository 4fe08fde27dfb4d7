/*
 * Runs the main form on an STA thread with visual styles. If a SecurityException escapes, it loads
 * three message lines and a title from the assembly's resources and shows them in an error dialog.
 */
using System;
using System.Text;
using System.Security;
using System.Windows.Forms;

namespace PrintProperties
{
	class Program
	{
		[STAThread]
		static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.Run(new MainForm());
			}
			catch(SecurityException)
			{
				// The base name must match the embedded resource's qualified name, or GetString
				// fails.
				System.Reflection.Assembly	currentAsm= System.Reflection.Assembly.GetExecutingAssembly();
				System.Resources.ResourceManager	resources= new System.Resources.ResourceManager("PrintProperties.Resources", currentAsm);

				string	strSecurityLine1= resources.GetString("SecurityErrorLine1") + System.Environment.NewLine;
				string	strSecurityLine2= resources.GetString("SecurityErrorLine2") + System.Environment.NewLine;
				// The last line gets no NewLine, so the joined message has no trailing break.
				string	strSecurityLine3= resources.GetString("SecurityErrorLine3");
				string	strTitle= resources.GetString("FormTitle");

				MessageBox.Show(strSecurityLine1 + strSecurityLine2 + strSecurityLine3, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
