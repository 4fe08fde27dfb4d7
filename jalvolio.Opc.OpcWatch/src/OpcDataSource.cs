using System;
using System.Windows.Forms;
using Opc.Da;
using Opc;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// OLE DA data access component providing OPC automation Da server watching.
	/// </summary>
	public class OpcDataSource : IDisposable
	{
		/// <summary>
		/// Raised whenever a value of one of the subscribed items changes.
		/// </summary>
		public event DataChangedDelegate DataChanged;

		// Data access stuff
		private ServerCollection servers = new ServerCollection();

		// Controls
		private Control syncControl;


		/// <summary>
		/// Constructs a new object that can be used to subscribe to OPC items.
		/// </summary>
		public OpcDataSource()
		{
		}


		/// <summary>
		/// Implements <see cref="IDisposable"/>.<see cref="IDisposable.Dispose"/>
		/// </summary>
		public void Dispose()
		{
			// Each wrapper cancels its subscription and releases its server connection.
			foreach(OpcServerWrapper s in servers)
			{
				s.Dispose();
			}
		}


		/// <summary>
		/// The control that is used to synchronize all notifications with its main thread.
		/// </summary>
		internal Control SyncControl
		{
			get
			{
				return syncControl;
			}
			set
			{
				syncControl = value;
			}
		}


		/// <summary>
		/// Subscribes to the specified variable of a data access server.
		/// </summary>
		/// <param name="path">The path of the variable to subscribe to.</param>
		public OpcVariable Subscribe(string path)
		{
			string serverUrl, id;
			// Throws OpcDataSourceException unless the path has text on both sides of a backslash.
			OpcVariable.SplitPath(path, out serverUrl, out id);

			OpcServerWrapper server;
			// One wrapper per server url, shared by every variable on that server.
			if(servers.ContainsKey(serverUrl))
			{
				server = servers[serverUrl];
			}
			else
			{
				server = new OpcServerWrapper(serverUrl);
				// The sync control is copied when the wrapper is created. Setting SyncControl
				// later does not reach existing wrappers.
				server.SyncControl = syncControl;
				servers.Add(server.Url, server);
				// connect after adding to servers as disconnecting server on connection error triggers an exception that is caught and used to display an error. If not added yet this would lead to an Collection modified error
				try
				{
					server.Connect();
				}
				catch
				{
					// A wrapper that could not connect is dropped, so the next try connects anew.
					servers.Remove(server.Url);
					throw;
				}
				// Hooked only after Connect has succeeded. A connect failure propagates to the
				// caller.
				server.DataChanged += new DataChangedDelegate(HandleDataChanged);
			}

			return server.Subscribe(id);
		}


		/// <summary>
		/// Unsubscribes from an already subscribed variable.
		/// </summary>
		/// <param name="variable">The variable to unsubscribe from.</param>
		public void Unsubscribe(OpcVariable variable)
		{
			variable.Server.Unsubscribe(variable);
		}

		/// <summary>
		/// Sets the update rate for the subscribed variable.
		/// </summary>
		/// <param name="variable">The variable to set the update rate for.</param>
		public void ChangeUpdateRate(OpcVariable variable, int newUpdateRate)
		{
			// The update rate belongs to the server's single subscription, so this changes it for
			// every variable on the same server.
			variable.Server.ChangeUpdateRate(newUpdateRate);
		}

		/// <summary>
		/// Gets the update rate for the subscribed variable.
		/// </summary>
		/// <param name="variable">The variable to get the update rate for.</param>
		public int GetUpdateRate(OpcVariable variable)
		{
			return variable.Server.GetUpdateRate();
		}

		/// <summary>
		/// Already on the sync control's thread. This re-raises the event with the data source as
		/// sender.
		/// </summary>
		private void HandleDataChanged(object sender, DataChangedEventArgs e)
		{
			if(DataChanged!= null)
			{
				DataChanged(this, e);
			}
		}
	}
}
