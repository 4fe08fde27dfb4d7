/*
 * A COM-visible list view shows one row per watch and one column per name that the data adapter
 * supplies. Menu actions call the adapter or the selected WatchItem, and rows are created, dropped
 * or refreshed in the adapter's event handlers. Each row and its WatchItem point at each other
 * through Tag and LvItem, and column header texts serve as keys into the watch's indexer. Errors
 * go to Error subscribers, or to a message box when there are none, and OpcWatchErrorHandler
 * relays them to COM clients.
 */
namespace jalvolio.Opc.OpcWatch
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("14767D29-EFB9-4d53-B209-5B5D63DACAC2")]
	public class OpcWatchControl : System.Windows.Forms.UserControl, IOpcWatchControl
	{
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem mitRemove;
		private System.Windows.Forms.MenuItem mitSetValue;
		private System.Windows.Forms.MenuItem mitSetPath;
		private System.Windows.Forms.MenuItem mitSetUpdateRate;
		private System.Windows.Forms.MenuItem mitNewWatch;
		private System.Windows.Forms.MenuItem mitSpace_1;
		/// <summary>
		/// Delays the real label edit by 50 ms so that it starts after the cancelled first request
		/// has finished; see listView_BeforeLabelEdit.
		/// </summary>
		private System.Windows.Forms.Timer editTimer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public OpcWatchControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Initialize();
		
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Runs before base.Dispose disposes the child controls, so the adapter is unhooked
				// while listView still exists.
				CleanUp();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView = new System.Windows.Forms.ListView();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.mitRemove = new System.Windows.Forms.MenuItem();
			this.mitNewWatch = new System.Windows.Forms.MenuItem();
			this.mitSpace_1 = new System.Windows.Forms.MenuItem();
			this.mitSetValue = new System.Windows.Forms.MenuItem();
			this.mitSetPath = new System.Windows.Forms.MenuItem();
			this.mitSetUpdateRate = new System.Windows.Forms.MenuItem();
			this.editTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.ContextMenu = this.contextMenu;
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.LabelEdit = true;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(248, 184);
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
			this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mitRemove,
																						this.mitNewWatch,
																						this.mitSetUpdateRate,
																						this.mitSpace_1,
																						this.mitSetValue,
																						this.mitSetPath});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// mitRemove
			// 
			this.mitRemove.Index = 0;
			this.mitRemove.Text = "Remove watch";
			this.mitRemove.Click += new System.EventHandler(this.mitRemove_Click);
			// 
			// mitNewWatch
			// 
			this.mitNewWatch.Index = 1;
			this.mitNewWatch.Text = "New watch...";
			this.mitNewWatch.Click += new System.EventHandler(this.mitNewWatch_Click);
			// 
			// mitSpace_1
			// 
			this.mitSpace_1.Index = 2;
			this.mitSpace_1.Text = "-";
			// 
			// mitSetValue
			// 
			this.mitSetValue.Index = 3;
			this.mitSetValue.Text = "Set value...";
			this.mitSetValue.Click += new System.EventHandler(this.mitSetValue_Click);
			// 
			// mitSetPath
			// 
			this.mitSetPath.Index = 4;
			this.mitSetPath.Text = "Set path...";
			this.mitSetPath.Click += new System.EventHandler(this.mitSetPath_Click);
			// 
			// mitSetUpdateRate
			// 
			this.mitSetUpdateRate.Index = 5;
			this.mitSetUpdateRate.Text = "Set update rate...";
			this.mitSetUpdateRate.Click += new System.EventHandler(this.mitSetUpdateRate_Click);
			// 
			// editTimer
			// 
			this.editTimer.Interval = 50;
			this.editTimer.Tick += new System.EventHandler(this.editTimer_Tick);
			// 
			// OpcWatchControl
			// 
			this.Controls.Add(this.listView);
			this.Name = "OpcWatchControl";
			this.Size = new System.Drawing.Size(248, 184);
			this.ResumeLayout(false);

		}
		#endregion

		#region IOpcWatchControl members

		/// <summary>
		/// Raised by HandleError; when nobody subscribes, errors are shown in a message box
		/// instead.
		/// </summary>
		public event HandleErrorDelegate Error;

		#endregion

		#region Methods

		private void Initialize()
		{
			data = new OpcDataAdapter();
			data.SyncControl = this;
			data.WatchAdded += new WatchAddedDelegate(HandleWatchAdded);
			data.WatchRemoved += new WatchRemovedDelegate(HandleWatchRemoved);
			data.WatchChanged += new WatchChangedDelegate(HandleWatchChanged);
			data.Error += new ErrorDelegate(HandleError);

			listView.BeginUpdate();
			try
			{
				// Header order fixes which indexer value lands in which column, and the first
				// header's value becomes the item label.
				foreach (string name in data.Columns)
				{
					System.Windows.Forms.ColumnHeader header = new ColumnHeader();
					header.Text = name;
					listView.Columns.Add(header);
				}
			}
			finally
			{
				listView.EndUpdate();
			}
		}

		private void CleanUp()
		{
			if (newWatchDialog != null) newWatchDialog.Dispose();
			if (newValueDialog != null) newValueDialog.Dispose();
			// Removing with fresh delegate instances works because delegates compare equal by
			// target and method.
			data.Error -= new ErrorDelegate(HandleError);
			data.WatchChanged -= new WatchChangedDelegate(HandleWatchChanged);
			data.WatchRemoved -= new WatchRemovedDelegate(HandleWatchRemoved);
			data.WatchAdded -= new WatchAddedDelegate(HandleWatchAdded);
			data.SyncControl = null;
			data.Dispose();
		}

		#region IOpcWatchControl members

		public void AddPath(string path)
		{
			data.AddWatch(path);
		}

		#endregion

		private void contextMenu_Popup(object sender, System.EventArgs e)
		{
			ListViewItem item = GetItemUnderMouse();
			// Row commands are enabled only when the right-click lands on a row, while New watch
			// stays available over empty space.
			mitRemove.Enabled = item != null;
			mitSetValue.Enabled = item != null;
			mitSetPath.Enabled = item != null;
			mitSetUpdateRate.Enabled = item != null;
		}

		private void mitRemove_Click(object sender, System.EventArgs e)
		{
			WatchItem watch = (WatchItem)listView.SelectedItems[0].Tag;
			data.RemoveWatch(watch);
		}

		private void mitSetValue_Click(object sender, System.EventArgs e)
		{
			if (newValueDialog == null) newValueDialog = new NewValueDialog();
			WatchItem watch = (WatchItem)listView.SelectedItems[0].Tag;
			string info = watch.Info;
			newValueDialog.SetInfo(info);
			if (newValueDialog.ShowDialog(this) == DialogResult.OK)
			{
				watch.SetValue(newValueDialog.Value);
			}
		}

		private void mitSetPath_Click(object sender, System.EventArgs e)
		{
			if (newWatchDialog == null) newWatchDialog = new NewWatchDialog();
			if (newWatchDialog.ShowDialog(this) == DialogResult.OK)
			{
				WatchItem watch = (WatchItem)listView.SelectedItems[0].Tag;
				watch.AlterPath(newWatchDialog.Path);
			}
		}

		private void mitSetUpdateRate_Click(object sender, System.EventArgs e)
		{
			WatchItem watch = (WatchItem)listView.SelectedItems[0].Tag;
			if (setUpdateRateDialog == null) setUpdateRateDialog = new SetUpdateRateDialog();
			// Seeds the dialog with the current rate; a rate outside the dialog's 50 to 10000
			// range makes this setter throw.
			setUpdateRateDialog.UpdateRate = data.GetUpdateRate(watch);
			if (setUpdateRateDialog.ShowDialog(this) == DialogResult.OK)
			{
				decimal rate = setUpdateRateDialog.UpdateRate;
				data.ChangeUpdateRate(watch, (int)rate);
			}
		}

		private void mitNewWatch_Click(object sender, System.EventArgs e)
		{
			if (newWatchDialog == null) newWatchDialog = new NewWatchDialog();
			if (newWatchDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The row appears only when the adapter raises WatchAdded, not here.
				AddPath(newWatchDialog.Path);
			}
		}

		private void editTimer_Tick(object sender, System.EventArgs e)
		{
			editTimer.Stop();
			listView.SelectedItems[0].BeginEdit();
		}

		/// <summary>
		/// Editing takes two passes. The first request is cancelled, column 1's text is copied into
		/// the label, and the timer starts editing again 50 ms later. The second request finds the
		/// flag set, clears it and proceeds, so the user edits the column-1 value in place of the
		/// label. Between the two passes the flag makes HandleWatchChanged skip updates, so the
		/// copied text is not overwritten.
		/// </summary>
		private void listView_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			if (!inLabelEditMode)
			{
				inLabelEditMode = true;
				e.CancelEdit = true;
				ListViewItem item = listView.Items[e.Item];
				item.Text = item.SubItems[COLUMN_TO_EDIT].Text;
				editTimer.Start();
			}
			else
			{
				inLabelEditMode = false;
			}
		}

		private void listView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// Puts the column-0 text back as the label, so a cancelled edit or a rejected path
			// leaves the row unchanged.
			ListViewItem lvItem = listView.SelectedItems[0];
			WatchItem watch = (WatchItem)lvItem.Tag;
			lvItem.Text = watch[listView.Columns[0].Text];
			// Label is null when the edit ends without a change; otherwise a false result from
			// AlterPath cancels the edit so the restored label stays.
			if (e.Label != null)
			{
				e.CancelEdit = !watch.AlterPath(e.Label);
			}
			UpdateRow(watch);
		}

		private void HandleWatchAdded(WatchItem watch)
		{					
			ListViewItem lvItem = listView.Items.Add(watch[listView.Columns[0].Text]);
			watch.LvItem = lvItem;
			lvItem.Tag = watch;
			// The other columns become subitems in header order, and a width of -2 has ListView
			// autosize each one.
			for (int i = 1; i < listView.Columns.Count; i++)
			{
				lvItem.SubItems.Add(watch[listView.Columns[i].Text]);
				listView.Columns[i].Width = -2;
			}
		}

		private void HandleWatchRemoved(WatchItem watch)
		{
			listView.Items.Remove(watch.LvItem);
		}

		private void HandleWatchChanged(WatchItem watch)
		{
			// Skipped while a label edit is being set up; see listView_BeforeLabelEdit.
			if (inLabelEditMode) return;

			UpdateRow(watch);
		}

		private void HandleError(string message)
		{
			if (Error != null)
			{
				Error(message);
			}
			else
			{
				MessageBox.Show(message, "Default Error Handler");
			}
		}

		private void UpdateRow(WatchItem watch)
		{
			// Index i matches SubItems because SubItems[0] is the item text, so column 0 refreshes
			// the label too.
			for (int i = 0; i < listView.Columns.Count; i++)
			{
				string text = watch[listView.Columns[i].Text];
				// A null from the watch leaves the cell as it is; equal text is not rewritten,
				// which avoids needless repaints.
				if (text != null)
				{
					if (watch.LvItem.SubItems[i].Text != text) watch.LvItem.SubItems[i].Text = text;
				}
			}
		}

		private ListViewItem GetItemUnderMouse()
		{
			// Cursor.Position is in screen coordinates and GetItemAt needs client ones; the result
			// is null over empty space.
			Point point = Cursor.Position;
			point = this.listView.PointToClient(point);
			return this.listView.GetItemAt(point.X, point.Y);
		}

		#endregion

		private const int COLUMN_TO_EDIT = 1;

		private IDataAdapter data;
		private NewWatchDialog newWatchDialog;
		private NewValueDialog newValueDialog;
		private SetUpdateRateDialog setUpdateRateDialog;
		/// <summary>
		/// True only between the cancelled first label-edit request and the timer-started second
		/// one.
		/// </summary>
		private bool inLabelEditMode;

	}

	/// <summary>
	/// Through ComSourceInterfaces, COM clients see the Error event as IOpcWatchErrorHandler.Error,
	/// matched by name.
	/// </summary>
	[ComSourceInterfaces(typeof(IOpcWatchErrorHandler))]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("B68AC4F6-4F27-4834-BEC7-A3B4D4B5F60A")]
	public class OpcWatchErrorHandler
	{
		private OpcWatchControl ctrl;

		public void Initialize(object ctrl)
		{
			// Throws InvalidCastException unless it is given an OpcWatchControl; once subscribed,
			// the control sends its errors here instead of to its message box.
			this.ctrl = (OpcWatchControl)ctrl;
			this.ctrl.Error += new HandleErrorDelegate(ctrl_Error);
		}

		private void ctrl_Error(string message)
		{
			if (Error != null)
			{
				Error(message);
			}
		}

		public event HandleErrorDelegate Error;
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IOpcWatchErrorHandler
	{
		#region IDispatch

		[DispId(1)]
		void Error(string message);

		#endregion
	}

}
