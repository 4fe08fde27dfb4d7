using System;
using System.Reflection;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Opc.Da;
using Opc;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// A wrapper around a OPC Da server.
	/// </summary>
	public class OpcServerWrapper : IDisposable
	{
		// DA namespace information
		private string url;

		// Watchdog rate for DA subscriptions
		private const int WATCHDOG_RATE = 10000;
		// Subscription default update rate in ms.
		private const int SUBSCRIPTION_DEFAULT_UPDATE_RATE = 1000;

		// Data access stuff
		private global::Opc.Da.Server server;
		/// <summary>
		/// One subscription per server. All its variables share the same update rate and
		/// keep-alive.
		/// </summary>
		private global::Opc.Da.Subscription subscription;
		/// <summary>
		/// Keyed by item id. Used to reject duplicate subscriptions and to map callback item names
		/// back to variables.
		/// </summary>
		private Hashtable variablesById = new Hashtable();

		// Controls
		private Control syncControl;

		// Event handling
		/// <summary>
		/// Raised whenever a value of one of the subscribed items changes.
		/// </summary>
		public event DataChangedDelegate DataChanged;


		/// <summary>
		/// Initializes a new instance of the <see cref="OpcServerWrapper"/> class.
		/// </summary>
		/// <param name="url">Url of the server to connect to.</param>
		public OpcServerWrapper(string url)
		{
			this.url = url;
		}


		/// <summary>
		/// Implementation of <see cref="IDisposable"/>.<see cref="IDisposable.Dispose"/>.
		/// </summary>
		public void Dispose()
		{
			CleanUp();
		}


		/// <summary>
		/// Readonly access to the server url.
		/// </summary>
		public string Url
		{
			get
			{
				return url;
			}
		}


		/// <summary>
		/// Allows the OpcWatch to access the subscriptions.
		/// </summary>
		internal VariablesAccessor Variables
		{
			get
			{
				return new VariablesAccessor(this);
			}
		}


		/// <summary>
		/// The control that is used to synchronize the DataChanged notification with its main thread.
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
		/// Connects to the data access server this wrapper is controlling.
		/// </summary>
		public void Connect()
		{
			try
			{
				// connect to DA name space Server
				URL serverUrl = new URL(url);

				OpcCom.Factory factory = new global::OpcCom.Factory();

                // The OpcCom factory gives access to COM based DA servers.
                server = new global::Opc.Da.Server(factory, serverUrl);
				server.Connect();
				// On a shutdown notice everything is released. After that, Unsubscribe and Write
				// do nothing and Read returns null.
				server.ServerShutdown += new ServerShutdownEventHandler(HandleServerShutdown);

				// create server subscription
				SubscriptionState subscriptionState = new SubscriptionState();
				// 10000 ms keep-alive and 1000 ms default update rate.
				subscriptionState.KeepAlive = WATCHDOG_RATE;
				subscriptionState.UpdateRate = SUBSCRIPTION_DEFAULT_UPDATE_RATE;
				subscription = (Subscription)server.CreateSubscription(subscriptionState);
				subscription.DataChanged += new DataChangedEventHandler(HandleDataChanged);
			}
			catch(Exception)
			{
				// Partial state is released before rethrowing, so a failed connect always leaves
				// server null.
				CleanUp();
				throw;
			}
		}


		/// <summary>
		/// Disconnects from the server and unsubscribes from all subscribed variables.
		/// </summary>
		public void Disconnect()
		{
			CleanUp();
		}


		/// <summary>
		/// Subscribes to a variable on this server.
		/// </summary>
		/// <param name="id">OPC-specific variable id.</param>
		public OpcVariable Subscribe(string id)
		{
			if(variablesById.ContainsKey(id))
				throw new OpcDataSourceException("Subscription already exists.");

			// disable subscription
			subscription.SetEnabled(false);

			// specify items to create
			Item item = new Item();
			// The id is sent as given; only this wrapper's server decides whether it exists.
			item.ItemName = id;
			Item[] itemsToAdd = { item };

			// register items in subscription
			ItemResult[] results = subscription.AddItems(itemsToAdd);

			// reenable subscription
			subscription.SetEnabled(true);

			if(results[0].ResultID.Failed())
				throw new OpcDataSourceException("Subscription failed: " + results[0].ResultID.ToString());

			// AddItems returns ItemResult objects, which are Items carrying the server handles
			// that RemoveItems, Read and Write later need.
			OpcVariable variable = new OpcVariable(this, results[0]);
			// Registering the id here makes a second Subscribe for it throw.
			variablesById.Add(id, variable);

			return variable;
		}

		/// <summary>
		/// Gets the update rate.
		/// </summary>
		public int GetUpdateRate()
		{
			return subscription.State.UpdateRate;
		}

		/// <summary>
		/// Sets the update rate to newUpdateRate.
		/// </summary>
		/// <param name="newUpdateRate">New update rate.</param>
		public bool ChangeUpdateRate(int newUpdateRate)
		{
			// The subscription is paused while its state is modified. Exceptions propagate, so the
			// method only ever returns true.
			subscription.SetEnabled(false);

			SubscriptionState state = subscription.State;
			state.UpdateRate = newUpdateRate;
			// The mask restricts the change to UpdateRate, so KeepAlive and the other state fields
			// keep their values.
			subscription.ModifyState((int)StateMask.UpdateRate, state);

			subscription.SetEnabled(true);
			return true;
		}

		/// <summary>
		/// Removes the specified variable from the current subscription.
		/// </summary>
		public void Unsubscribe(OpcVariable variable)
		{
			// After CleanUp the server is null and there is nothing left to remove.
			if(server != null)	// server still alive
			{
				ItemIdentifier[] itemsToRemove = { variable.Item };

				subscription.SetEnabled(false);
				subscription.RemoveItems(itemsToRemove);
				subscription.SetEnabled(true);

				// Removing the id allows the same id to be subscribed again later.
				variablesById.Remove(variable.Id);
			}
		}


		// reads the current value of this variable
		internal void Read(OpcVariable variable, out object result)
		{
			// Returns null once disconnected. OpcWatchItem shows that as an empty value.
			if(server != null)
			{
				Item[] itemsToGet = new Item[1];
				itemsToGet[0] = (Item)variable.Item;

				// A synchronous read through the subscription, one item per call.
				ItemValueResult[] result2 = subscription.Read(itemsToGet);
				result = result2[0].Value;
			}
			else
			{
				result = null;
			}
		}

		// writes a value to this variable
		internal void Write(OpcVariable variable, object newValue)
		{
			// Like Read, does nothing once disconnected.
			if(server == null)
				return;
            ItemValue value = new ItemValue((ItemIdentifier)variable.Item);
			// The value is written as given, for example the string typed by the user. No
			// conversion happens here.
			value.Value = newValue;

			ItemValue[] values = { value };
			IdentifiedResult[] writeResults = subscription.Write(values);
			if(writeResults != null && writeResults.Length > 0 && writeResults[0].ResultID.Failed())
				throw new OpcDataSourceException("Write failed: " + writeResults[0].ResultID.ToString());
		}

		/// <summary>
		/// Retrieves the runtime type of a .NET type representation.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		internal static VarEnum GetVariantType(Type input)
		{
			// Maps a CLR type to its VARIANT code. Null and unlisted types give VT_EMPTY, and
			// arrays give VT_ARRAY combined with the element code, so int[] gives VT_ARRAY |
			// VT_I4.
			VarEnum type;

			// Test for null (type not instantiated)
			if(input == null)
			{
				return VarEnum.VT_EMPTY;
			}

			// Perform the check

			// 1 Byte Signed Integer
			if (input == typeof(System.SByte))
			{
				type = VarEnum.VT_I1;
			}
			//	1 Byte Unsigned Integer
			else if (input == typeof(System.Byte))
			{
				type = VarEnum.VT_UI1;
			}
			//	2 Byte Signed Integers
			else if (input == typeof(System.Int16))
			{
				type = VarEnum.VT_I2;
			}
			//	2 Byte Unsigned Integers
			else if (input == typeof(System.UInt16))
			{
				type = VarEnum.VT_UI2;
			}
			//	4 Byte Signed Integers
			else if (input == typeof(System.Int32))
			{
				type = VarEnum.VT_I4;
			}
			//	4 Byte Unsigned Integers
			else if (input == typeof(System.UInt32))
			{
				type = VarEnum.VT_UI4;
			}
			//	8 Byte Signed Integers
			else if (input == typeof(System.Int64))
			{
				type = VarEnum.VT_I8;
			}
			//	8 Byte Unsigned
			else if (input == typeof(System.UInt64))
			{
				type = VarEnum.VT_UI8;
			}
			//	Single-Precision Floating point
			else if (input == typeof(System.Single))
			{
				type = VarEnum.VT_R4;
			}
			//	Double-Precision Floating point
			else if (input == typeof(System.Double))
			{
				type = VarEnum.VT_R8;
			}
			//	Currency Data-type (OPC dependant, this is variant.decimal)
			else if (input == typeof(System.Decimal))
			{
				type = VarEnum.VT_CY;
			}
			//	System.Boolean (true or false)
			else if (input == typeof(System.Boolean))
			{
				type = VarEnum.VT_BOOL;
			}
			//	DateTime Data Type (or at least, valid .Net Ones)
			else if (input == typeof(System.DateTime))
			{
				type = VarEnum.VT_DATE;
			}
			//	BSTR Given .Net internal String handling is actually a variant.BSTR
			else if (input == typeof(System.String))
			{
				type = VarEnum.VT_BSTR;
			}
			//	VT_EMPTY
			else if (input == typeof(System.Object))
			{
				// Object has no single VARIANT equivalent, so it is reported as empty.
				type = VarEnum.VT_EMPTY;
			}
			//
			// Check For Arrays of the above
			// Basically, many of the above but with the VT_ARRAY flag
			//
			//	1 Byte Signed Integers ARRAY
			else if (input == typeof(System.SByte[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_I1;
			}
			//	1 Byte Unsigned Integer ARRAY
			else if (input == typeof(System.Byte[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_UI1;
			}
			//	2 Byte Signed Integers ARRAY
			else if (input == typeof(System.Int16[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_I2;
			}
			//	2 Byte Unsigned Integers ARRAY
			else if (input == typeof(System.UInt16[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_UI2;
			}
			//	4 Byte Signed Integers ARRAY
			else if (input == typeof(System.Int32[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_I4;
			}
			//	4 Byte Unsigned Integers ARRAY
			else if (input == typeof(System.UInt32[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_UI4;
			}
			//	8 Byte Signed Integers ARRAY
			else if (input == typeof(System.Int64[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_I8;
			}
			//	8 Byte Unsigned ARRAY
			else if (input == typeof(System.UInt64[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_UI8;
			}
			//	Single-Precision Floating point ARRAY
			else if (input == typeof(System.Single[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_R4;
			}
			//	Double-Precision Floating point ARRAY
			else if (input == typeof(System.Double[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_R8;
			}
			//	Currency Data-type (OPC dependant, this is variant.decimal) ARRAY
			else if (input == typeof(System.Decimal[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_CY;
			}
			//	System.Boolean (true or false) ARRAY
			else if (input == typeof(System.Boolean[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_BOOL;
			}
			//	DateTime Data Type (or at least, valid .Net Ones) ARRAY
			else if (input == typeof(System.DateTime[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_DATE;
			}
			//	BSTR Given .Net internal String handling is actually a variant.BSTR ARRAY
			else if (input == typeof(System.String[]))
			{
				type = VarEnum.VT_ARRAY | VarEnum.VT_BSTR;
			}
			//	VARIANT ARRAY
			else if (input == typeof(System.Object[]))
			{
				// Object[] is an array of VARIANTs, unlike a single Object.
				type = VarEnum.VT_ARRAY | VarEnum.VT_VARIANT;
			}
			//	Everything Else - No equivalent
			else
			{
				type = VarEnum.VT_EMPTY;
			}

			return type;
		}

		/// <summary>
		/// Gets the item's datatype.
		/// </summary>
		/// <param name="datatype">Type as string or null if unknown.</param>
		public void GetDatatype(OpcVariable variable, out object datatype)
		{
			datatype = null;

			// Serializes property reads on this wrapper.
			lock (this)
			{
				try
				{
					// properties to be read
					PropertyID[] propertyIds = new PropertyID[]{ Property.ACCESSRIGHTS, Property.DATATYPE };			
			
					// create array of items to read
					Item [] itemsToRead = new Item[1];
					itemsToRead[0] = (Item)variable.Item;

					// properties[0][1] is DATATYPE only because it is the second id requested.
					// Keep propertyIds in that order.
					ItemPropertyCollection[] properties = server.GetProperties(itemsToRead, propertyIds, true);

					// Stored as the VarEnum name, for example Int32 becomes "VT_I4". A missing
					// property or a value that is not a Type ends in null.
					datatype = GetVariantType((Type)properties[0][1].Value).ToString();
				}
				catch(Exception)
				{
					datatype = null;
					return;
				}
			}
		}

		// checks the connection to the server and releases the AoServer reference
		private void CleanUp()
		{
			if(server != null)
			{
				// unsubscribe items and free handles
				OpcVariable[] items = new OpcVariable[variablesById.Count];
				// Copied first because Unsubscribe removes entries from variablesById while the
				// loop runs.
				variablesById.Values.CopyTo(items, 0);
				foreach(OpcVariable v in items)
				{
					try
					{
						Unsubscribe(v);
					}
					catch(Exception)
					{
						// continue releasing the remaining resources
					}
				}
				variablesById.Clear();

				if(subscription != null)
				{
					// Cancelled on the server before the local object is disposed.
					server.CancelSubscription(subscription);
					subscription.Dispose();
					subscription = null;
				}

				try
				{
					// Failures while detaching are ignored so the server is still disposed and
					// nulled.
					server.ServerShutdown -= new ServerShutdownEventHandler(HandleServerShutdown);
				}
				catch
				{
				}
				server.Dispose();
				// A null server marks the wrapper as disconnected. It also makes repeated CleanUp
				// calls do nothing.
				server = null;
			}
		}

		// handles the shutdown of the server. releases AoServer reference
		private void HandleServerShutdown(string reason)
		{
			CleanUp();
		}

		// handles value data changed events raised by the Server
		private void HandleDataChanged(object subscriptionHandle, object requestHandle, ItemValueResult[] values)
		{
			// handle asynchronous notifications
			if(syncControl.InvokeRequired) 
			{
				// Requires SyncControl to be set before the first notification. Invoke blocks this
				// callback thread and re-enters on the UI thread, where InvokeRequired is false.
				DataChangedEventHandler d = new DataChangedEventHandler(HandleDataChanged);
				syncControl.Invoke(d, new Object[]{subscriptionHandle, requestHandle, values});
				return;
			}

			if(values != null && values.Length != 0 && DataChanged != null)
			{
				foreach(ItemValueResult result in values)
				{
					// Looked up by item name, so each notification reaches the variable registered
					// under that id.
					OpcVariable variable = (OpcVariable)variablesById[result.ItemName];
					DataChangedEventArgs e = new DataChangedEventArgs(result, variable);
					DataChanged(this, e);
				}
			}
		}
			/// <summary>
		/// Provides OpcWatch with access to the server wrappers subscriptions.
		/// </summary>
		internal class VariablesAccessor
		{
			private OpcServerWrapper outer;

			internal VariablesAccessor(OpcServerWrapper outer)
			{
				this.outer = outer;
			}

			internal int Count
			{
				get
				{
					// Counts the items held by the server subscription, not the entries of
					// variablesById.
					return outer.subscription.Items.Length;
				}
			}
		}

	}
}
