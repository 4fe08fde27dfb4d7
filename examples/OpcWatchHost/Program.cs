// Does the IDE's part for the OPC watch control: a window holding the control, and AddPath for
// each "<server url>\<item id>" given on the command line.
using System;
using System.Windows.Forms;
using jalvolio.Opc.OpcWatch;

namespace OpcWatchHost
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// Mono's ListView starts a label edit on any quick click of a selected row and pumps
			// messages inside it, which can throw in its own mouse handler; report and go on.
			Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
			{
				Console.Error.WriteLine(e.Exception);
			};
			Form form = new Form();
			form.Text = "OPC watch";
			form.Width = 760;
			form.Height = 300;
			OpcWatchControl watch = new OpcWatchControl();
			watch.Dock = DockStyle.Fill;
			form.Controls.Add(watch);
			form.Load += delegate
			{
				IOpcWatchControl control = watch;
				foreach (string path in args) control.AddPath(path);
			};
			Application.Run(form);
		}
	}
}
