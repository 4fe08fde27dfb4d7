using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Opc;
using Opc.Da;
using OpcCom;

namespace jalvolio.Lanmerex.OpcClient
{
	/// <summary>
	/// A wrapper providing some high-level operations on a OPC&nbsp;DA 
	/// (Data-Access) object.
	/// </summary>
	/// <remarks>Watchdog (in ms): 10000; rate for subscription (in ms): OpcConfiguration.SubsriptionUpdateRate.</remarks>
	public class OpcServerWrapper : IDisposable
	{
		#region Constants
		/// <summary>
		/// Keep-alive for the subscription in ms.
		/// </summary>
		private const int WATCHDOGRATE = 10000;
		#endregion

		#region Variables
		private string url;
		private Opc.Da.Server server;
		private Subscription subscription;
		
		// lookup table for variables, mapping ids to 
		// <see cref="OpcVariable">OpcVariables</see>.
		private Hashtable variablesById = new Hashtable();
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance that will connect to the local 
		/// (opc) server provided.
		/// </summary>
		/// <param name="url"></param>
		public OpcServerWrapper(string url)
		{
			this.url = url;
		}
		#endregion

		#region Destructors
		public void Dispose()
		{
			CleanUp();
		}
		#endregion

		#region EventHandlers
		public event DataChangedDelegate DataChanged;
		#endregion

		#region Accessor
		public string Url
		{
			get
			{
				return url;
			}
		}
		#endregion

		#region Methods

		// methods for reading and subscribing
		/// <summary>
		/// Connects to the opc server provided in the constructor.
		/// </summary>
		public void Connect()
		{
			// If any step fails, the partly built server and subscription are released before the
			// exception is passed on, so Connect can be called again.
			try
			{
				// create url
				Opc.URL url = new URL(Url);
				OpcCom.Factory fact = new OpcCom.Factory();

				// connect server
				server = new Opc.Da.Server(fact, url);
				server.Connect();
				// The server may announce shutdown on its own; the handler then releases
				// everything just as Disconnect does.
				server.ServerShutdown += HandleServerShutdown;

				// create subscription
				SubscriptionState state = new SubscriptionState();
				state.KeepAlive = WATCHDOGRATE;
				state.UpdateRate = OpcConfiguration.SubsriptionUpdateRate;
				subscription = (Subscription)server.CreateSubscription(state);
				subscription.DataChanged += HandleDataChanged;
			}
			catch (Exception e)
			{
				if (System.Diagnostics.Debugger.IsAttached)
					System.Diagnostics.Debugger.Break();
				CleanUp();
				throw e;
			}
		}

		/// <summary>
		/// Closes the connection to the opc server and resets the instance 
		/// to a valid state for new usage. Closes the connection anyway and 
		/// is hence looking for usages in exception handling using a final 
		/// statement.
		/// </summary>
		public void Disconnect()
		{
			CleanUp();
		}

		/// <summary>
		/// Subscribes a given variable as specified using the id provided. 
		/// The id has to be fully qualified.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public OpcVariable Subscribe(string id)
		{
			// A duplicate id returns null instead of a second variable, so callers must keep the
			// first instance.
			if (variablesById.ContainsKey(id))
				return null;
			// Updates are paused while the item set changes and resumed afterwards.
			subscription.SetEnabled(false);
			// create item
			Item item = new Item();
			item.ItemName = id;
			Item[] items = new Item[1];
			items[0] = item;
			// send to opc server
			ItemResult[] result = subscription.AddItems(items);
			subscription.SetEnabled(true);
			if (result[0].ResultID.Failed())
				throw new OpcDataSourceException("Subscription failed: " + result[0].ResultID.ToString());
			// create new variable representing the added item
			OpcVariable variable = new OpcVariable(this, result[0]);
			// store it in lookup table
			variablesById.Add(id, variable);
			return variable;
		}

		/// <summary>
		/// Returns the update rate of the current OPC subscription in ms.
		/// </summary>
		/// <returns></returns>
		public int GetUpdateRate()
		{
			return subscription.State.UpdateRate;
		}

		/// <summary>
		/// Change the update rate of the OPC subscription attached to this server 
		/// wrapper instance. Returns a boolean indicating if the desired rate could 
		/// be applied.
		/// </summary>
		/// <param name="newUpdateRate">Requested new update rate in ms.</param>
		/// <returns><code>true</code> for success and <code>false</code> else.</returns>
		public bool ChangeUpdateRate(int newUpdateRate)
		{
			// Always returns true. The rate actually in effect can be read back through
			// GetUpdateRate.
			subscription.SetEnabled(false);
			SubscriptionState state = subscription.State;
			state.UpdateRate = newUpdateRate;
			subscription.ModifyState((int)StateMask.UpdateRate, state);
			subscription.SetEnabled(true);
			return true;
		}

		/// <summary>
		/// Unsubscribes the given variable.
		/// </summary>
		/// <param name="variable"></param>
		public void Unsubscribe(OpcVariable variable)
		{
			// Ids are matched by exact name, as they were added in Subscribe.
			if (!variablesById.ContainsKey(variable.Id))
			{
				throw new OpcDataSourceException("Subscription does not exist.");
			}

			// Without a server the lookup entry is left in place.
			if (server != null)
			{
				ItemIdentifier[] items = new ItemIdentifier[1];

				items[0] = variable.Item;
				subscription.SetEnabled(false);
				subscription.RemoveItems(items);
				subscription.SetEnabled(true);
				// remove from lookup table
				variablesById.Remove(variable.Id);
			}
		}

		// methods for accessing an opc item
		/// <summary>
		/// Returns the equivalent <b>VariantType</b> member corresponding to 
		/// the given type.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		internal static VarEnum GetVariantType(Type input)
		{
			// Decimal maps to VT_CY; System.Object and any unlisted type map to VT_EMPTY.
			if (input == null) { return VarEnum.VT_EMPTY; }

			if (input == typeof(SByte)) { return VarEnum.VT_I1; }
			if (input == typeof(Byte)) { return VarEnum.VT_UI1; }
			if (input == typeof(Int16)) { return VarEnum.VT_I2; }
			if (input == typeof(UInt16)) { return VarEnum.VT_UI2; }
			if (input == typeof(Int32)) { return VarEnum.VT_I4; }
			if (input == typeof(UInt32)) { return VarEnum.VT_UI4; }
			if (input == typeof(Int64)) { return VarEnum.VT_I8; }
			if (input == typeof(UInt64)) { return VarEnum.VT_UI8; }
			if (input == typeof(Single)) { return VarEnum.VT_R4; }
			if (input == typeof(Double)) { return VarEnum.VT_R8; }
			if (input == typeof(Decimal)) { return VarEnum.VT_CY; }
			if (input == typeof(Boolean)) { return VarEnum.VT_BOOL; }
			if (input == typeof(DateTime)) { return VarEnum.VT_DATE; }
			if (input == typeof(String)) { return VarEnum.VT_BSTR; }
			if (input == typeof(System.Object)) { return VarEnum.VT_EMPTY; }

			// The array flag is ORed onto the element type. Because VarEnum has no flags
			// attribute, ToString on the result gives a number, e.g. VT_ARRAY | VT_I4 = 0x2000 + 3
			// = "8195".
			if (input == typeof(SByte[])) { return VarEnum.VT_ARRAY | VarEnum.VT_I1; }
			if (input == typeof(Byte[])) { return VarEnum.VT_ARRAY | VarEnum.VT_UI1; }
			if (input == typeof(Int16[])) { return VarEnum.VT_ARRAY | VarEnum.VT_I2; }
			if (input == typeof(UInt16[])) { return VarEnum.VT_ARRAY | VarEnum.VT_UI2; }
			if (input == typeof(Int32[])) { return VarEnum.VT_ARRAY | VarEnum.VT_I4; }
			if (input == typeof(UInt32[])) { return VarEnum.VT_ARRAY | VarEnum.VT_UI4; }
			if (input == typeof(Int64[])) { return VarEnum.VT_ARRAY | VarEnum.VT_I8; }
			if (input == typeof(UInt64[])) { return VarEnum.VT_ARRAY | VarEnum.VT_UI8; }
			if (input == typeof(Single[])) { return VarEnum.VT_ARRAY | VarEnum.VT_R4; }
			if (input == typeof(Double[])) { return VarEnum.VT_ARRAY | VarEnum.VT_R8; }
			if (input == typeof(Decimal[])) { return VarEnum.VT_ARRAY | VarEnum.VT_CY; }
			if (input == typeof(Boolean[])) { return VarEnum.VT_ARRAY | VarEnum.VT_BOOL; }
			if (input == typeof(DateTime[])) { return VarEnum.VT_ARRAY | VarEnum.VT_DATE; }
			if (input == typeof(String[])) { return VarEnum.VT_ARRAY | VarEnum.VT_BSTR; }
			if (input == typeof(System.Object[])) { return VarEnum.VT_ARRAY | VarEnum.VT_VARIANT; }
			return VarEnum.VT_EMPTY;
		}

		/// <summary>
		/// Reads the current value from the server for this variable. 
		/// May return null if the variable has no value to represent 
		/// (or connection to opc server failed).
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		internal void Read(OpcVariable variable, out object result)
		{
			if (server != null)
			{
				Item[] items = new Item[1];
				items[0] = variable.Item;
				// The read goes through the subscription so that the item's handles are used; only
				// one item is requested, hence index 0.
				ItemValueResult[] values = subscription.Read(items);
				result = values[0].Value;
			}
			else
			{
				result = null;
			}
		}

		/// <summary>
		/// Sets a new value for the variable provided. May throw an 
		/// exception if casting fails.
		/// </summary>
		/// <param name="variable"></param>
		/// <param name="newValue"></param>
		internal void Write(OpcVariable variable, object newValue)
		{
			// Like Read, does nothing once disconnected.
			if (server == null)
				return;
			ItemValue value = new ItemValue(variable.Item);
			value.Value = newValue;
			IdentifiedResult[] results = subscription.Write(new ItemValue[] { value });
			if (results[0].ResultID.Failed())
				throw new OpcDataSourceException("Write failed: " + results[0].ResultID.ToString());
		}

		/// <summary>
		/// Returns the logical datatype from the variable provided.
		/// </summary>
		public void GetDatatype(OpcVariable variable, out object datatype)
		{
			datatype = null;
			lock (this)
			{
				try
				{ // get properties for opc item variable(s)
					// The order here matters: index 1 below is DATATYPE because it is requested
					// second.
					PropertyID[] propertyIds = new PropertyID[] { Property.ACCESSRIGHTS, Property.DATATYPE };
					ItemPropertyCollection[] characteristicsValues =
						server.GetProperties(new ItemIdentifier[] { variable.Item }, propertyIds, true);
					Type t = (Type)characteristicsValues[0][1].Value;

					// get vartype and set in type parameter
					VarEnum maskedType = GetVariantType(t);
					datatype = maskedType.ToString();
				}
				catch (Exception)
				{
					datatype = null;
				}
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Cleans up resources.
		/// </summary>
		private void CleanUp()
		{
			if (server != null)
			{
				// close variables
				OpcVariable[] variables = new OpcVariable[variablesById.Count];
				variablesById.Values.CopyTo(variables, 0);
				foreach (OpcVariable variable in variables)
				{
					// Items are removed while the subscription still exists, since Unsubscribe
					// needs it.
					try
					{
						Unsubscribe(variable);
					}
					catch (Exception)
					{
						// continue releasing the remaining resources
					}
				}
				variablesById.Clear();

				// The handler is detached and the subscription disposed after cancelling, so no
				// further callbacks reach this instance.
				if (subscription != null)
				{
					// cancel subscription
					server.CancelSubscription(subscription);
					subscription.DataChanged -= HandleDataChanged;
					subscription.Dispose();
					subscription = null;
				}

				// close connection
				try
				{
					server.ServerShutdown -= HandleServerShutdown;
				}
				catch (Exception)
				{
					if (System.Diagnostics.Debugger.IsAttached)
						System.Diagnostics.Debugger.Break();
				}
				server.Dispose();
				server = null;
			}
		}
		#endregion

		#region EventHandlers
		private void HandleServerShutdown(string reason)
		{
			CleanUp();
		}

		private void HandleDataChanged(object subscriptionHandle, object requestHandle, ItemValueResult[] values)
		{
			// Empty or null batches raise nothing.
			if (values == null || values.Length == 0)
				return;
			if (DataChanged != null)
			{
				foreach (ItemValueResult valueResult in values)
				{
					// A name not in the table gives a null variable in the event args.
					OpcVariable variable = (OpcVariable)variablesById[valueResult.ItemName];
					// fireEvent
					DataChangedEventArgs e = new DataChangedEventArgs(valueResult, variable);
					DataChanged(this, e);
				}
			}
		}
		#endregion
	}
}
