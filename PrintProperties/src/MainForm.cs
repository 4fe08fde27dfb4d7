using System;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

namespace PrintProperties
{
	/// <summary>
	/// Lists the installed printers and shows the properties of the one selected.
	/// </summary>
	public class MainForm : Form
	{
		private ComboBox	comboPrinters;
		private ListView	listProperties;

		public MainForm()
		{
			InitializeComponent();

			ResourceManager	resources= new ResourceManager("PrintProperties.Resources", typeof(MainForm).Assembly);
			Text= resources.GetString("FormTitle");

			foreach (string printer in PrinterSettings.InstalledPrinters)
			{
				comboPrinters.Items.Add(printer);
			}
			if (comboPrinters.Items.Count > 0)
			{
				comboPrinters.SelectedIndex= 0;
			}
		}

		private void InitializeComponent()
		{
			comboPrinters= new ComboBox();
			comboPrinters.Dock= DockStyle.Top;
			comboPrinters.DropDownStyle= ComboBoxStyle.DropDownList;
			comboPrinters.SelectedIndexChanged+= new EventHandler(comboPrinters_SelectedIndexChanged);

			listProperties= new ListView();
			listProperties.Dock= DockStyle.Fill;
			listProperties.View= View.Details;
			listProperties.FullRowSelect= true;
			listProperties.Columns.Add("Property", 160);
			listProperties.Columns.Add("Value", 300);

			ClientSize= new System.Drawing.Size(480, 360);
			Controls.Add(listProperties);
			Controls.Add(comboPrinters);
		}

		private void comboPrinters_SelectedIndexChanged(object sender, EventArgs e)
		{
			PrinterSettings	settings= new PrinterSettings();
			settings.PrinterName= (string)comboPrinters.SelectedItem;

			listProperties.Items.Clear();
			AddProperty("PrinterName", settings.PrinterName);
			AddProperty("IsValid", settings.IsValid);
			AddProperty("IsDefaultPrinter", settings.IsDefaultPrinter);
			if (!settings.IsValid)
			{
				return;
			}
			AddProperty("IsPlotter", settings.IsPlotter);
			AddProperty("SupportsColor", settings.SupportsColor);
			AddProperty("CanDuplex", settings.CanDuplex);
			AddProperty("MaximumCopies", settings.MaximumCopies);
			AddProperty("LandscapeAngle", settings.LandscapeAngle);
			foreach (PaperSize size in settings.PaperSizes)
			{
				AddProperty("PaperSize", size.PaperName + " (" + size.Width + " x " + size.Height + ")");
			}
			foreach (PaperSource source in settings.PaperSources)
			{
				AddProperty("PaperSource", source.SourceName);
			}
			foreach (PrinterResolution resolution in settings.PrinterResolutions)
			{
				AddProperty("PrinterResolution", resolution.Kind + " " + resolution.X + " x " + resolution.Y);
			}
		}

		private void AddProperty(string name, object value)
		{
			listProperties.Items.Add(new ListViewItem(new string[] { name, Convert.ToString(value) }));
		}
	}
}
