using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Opc;
using Opc.Da;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Data provider for the OpcWatch control.
	/// </summary>
	internal class OpcDataAdapter : IDataAdapter
	{
		private ResourceManager m_StringTable = new ResourceManager("jalvolio.Opc.OpcWatch.stringTable", Assembly.GetExecutingAssembly());

		internal const string TAG_DELIMITERS = @"/.";

		// Data access stuff
		private OpcDataSource dataSource = new OpcDataSource();
		/// <summary>
		/// Keys are the OpcVariable instances returned by Subscribe, and the server wrapper passes
		/// those same instances back in its events. HandleDataChanged finds the watch by that
		/// object, so a key must never be replaced by another variable with the same id.
		/// </summary>
		private Hashtable watchByVariable = new Hashtable();


		internal OpcDataAdapter()
		{
			// Hooked once for the adapter's lifetime. Changes from every server arrive through
			// this one handler.
			dataSource.DataChanged += new DataChangedDelegate(HandleDataChanged);
		}


		#region IDataAdapter Members
		/// <summary>
		/// Implementation of <see cref="IDataAdapter"/>.<see cref="IDataAdapter.Dispose"/>.
		/// </summary>
		public void Dispose()
		{
			try
			{
				dataSource.Dispose();
			}
			catch(Exception ex)
			{
				FireError(ex.Message);
			}
		}


		/// <summary>
		/// Implementation of <see cref="IDataAdapter"/>.<see cref="IDataAdapter.Columns"/>.
		/// </summary>
		public string[] Columns
		{
			get
			{
				return new string[]  { 	m_StringTable.GetString("TXT_TAG"), 
										  m_StringTable.GetString("TXT_PATH"), 
										  m_StringTable.GetString("TXT_VALUE"), 
										  m_StringTable.GetString("TXT_DATATYPE"), 
										  m_StringTable.GetString("TXT_QUALITY"), 
										  m_StringTable.GetString("TXT_TIMESTAMP")};
			}
		}


		/// <summary>
		/// Implementation of <see cref="IDataAdapter"/>.<see cref="IDataAdapter.SyncControl"/>.
		/// </summary>
		public Control SyncControl
		{
			get
			{
				return dataSource.SyncControl;
			}
			set
			{
				dataSource.SyncControl = value;
			}
		}


		/// <summary>
		/// Implementation of <see cref="IDataAdapter"/>.<see cref="IDataAdapter.AddWatch"/>.
		/// </summary>
		public void AddWatch(string path)
		{
			try
			{
				// Throws for a malformed path, for an id already subscribed on the same server, or
				// when a new server cannot be connected. The error is then reported and no watch
				// is added.
				OpcVariable variable = dataSource.Subscribe(path);
				OpcWatchItem watch = new OpcWatchItem(this, variable);
				watchByVariable.Add(variable, watch);

				if(WatchAdded != null)
				{
					WatchAdded(watch);
				}
			}
			catch(Exception ex)
			{
				FireError(ex.Message);
			}
		}


		/// <summary>
		/// Implementation of <see cref="IDataAdapter"/>.<see cref="IDataAdapter.RemoveWatch"/>.
		/// </summary>
		public void RemoveWatch(WatchItem watch)
		{
			try
			{
				OpcWatchItem opcWatch = (OpcWatchItem)watch;
				// Unsubscribe runs first. If it throws, the watch stays in the map and
				// WatchRemoved is not raised.
				dataSource.Unsubscribe(opcWatch.Variable);
				watchByVariable.Remove(opcWatch.Variable);

				if(WatchRemoved != null)
				{
					WatchRemoved(watch);
				}
			}
			catch(Exception ex)
			{
				FireError(ex.Message);
			}
		}

		/// <summary>
		/// Implement <see cref="IDataAdapter"/>.<see cref="IDataAdapter.ChangeUpdateRate"/>.
		/// </summary>
		public void ChangeUpdateRate(WatchItem watch, int newUpdateRate)
		{
			try
			{
				OpcWatchItem opcWatch = (OpcWatchItem)watch;
				dataSource.ChangeUpdateRate(opcWatch.Variable, newUpdateRate);
			}
			catch(Exception ex)
			{
				FireError(ex.Message);
			}
		}

		/// <summary>
		/// Implement <see cref="IDataAdapter"/>.<see cref="IDataAdapter.GetUpdateRate"/>.
		/// </summary>
		public int GetUpdateRate(WatchItem watch)
		{
			// The caller receives 0 when the lookup fails, after Error has been raised.
			int updateRate =0;
			try
			{
				OpcWatchItem opcWatch = (OpcWatchItem)watch;
				updateRate =  dataSource.GetUpdateRate(opcWatch.Variable);
			}
			catch(Exception ex)
			{
				FireError(ex.Message);
			}
			return updateRate;
		}


		#endregion

		/// <summary>
		/// Sets a new path for the watch item.
		/// </summary>
		internal void AlterPath(WatchItem watch, string path)
		{
			// The new path is subscribed first and outside the try. A failure reaches the caller
			// with the old subscription untouched.
			OpcVariable variable = dataSource.Subscribe(path);
			OpcWatchItem opcWatch = (OpcWatchItem)watch;

			// Once the new variable exists, failures releasing the old one are ignored so the
			// watch still moves over.
			try
			{
				dataSource.Unsubscribe(opcWatch.Variable);
				watchByVariable.Remove(opcWatch.Variable);
			}
			catch(Exception)
			{
			}

			watchByVariable.Add(variable, watch);
			// Clears the cached value, quality and timestamp, so the next display reads the new
			// variable live.
			opcWatch.ReInitialize(variable);

			if(WatchChanged != null)
			{
				WatchChanged(watch);
			}
		}


		/// <summary>
		/// Fires the event to handle errors.
		/// </summary>
		internal void FireError(string message)
		{
			if(Error != null)
			{
				Error(message);
			}
		}


		private void HandleDataChanged(object sender, DataChangedEventArgs e)
		{
			OpcWatchItem watch = (OpcWatchItem)watchByVariable[e.Variable];
            // Update fills the cache from the event, listeners read it during WatchChanged, and
            // Invalidate clears it afterwards. Later reads of Value then go to the server, and
            // quality and timestamp show empty.
            watch.Update(e);

			if(WatchChanged != null)
			{
				WatchChanged(watch);
			}
			watch.Invalidate();
		}


		/// <summary>
		/// Implements <see cref="IDataAdapter"/>.<see cref="IDataAdapter.WatchAdded"/>.
		/// </summary>
		public event WatchAddedDelegate WatchAdded;


		/// <summary>
		/// Implements <see cref="IDataAdapter"/>.<see cref="IDataAdapter.WatchRemoved"/>.
		/// </summary>
		public event WatchRemovedDelegate WatchRemoved;


		/// <summary>
		/// Implements <see cref="IDataAdapter"/>.<see cref="IDataAdapter.WatchChanged"/>.
		/// </summary>
		public event WatchChangedDelegate WatchChanged;


		/// <summary>
		/// Implements <see cref="IDataAdapter"/>.<see cref="IDataAdapter.Error"/>.
		/// </summary>
		public event ErrorDelegate Error;
	}
}
