// Stand-in for the OPC DA .NET API (namespace Opc.Da): server, subscription and item types that
// jalvolio.Opc.OpcWatch and jalvolio.Lanmerex.OpcClient call, backed by the in-process
// simulated server of OpcCom.cs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Opc.Da
{
	/// <summary>Raised by a subscription with the items whose values changed.</summary>
	public delegate void DataChangedEventHandler(object subscriptionHandle, object requestHandle, ItemValueResult[] values);

	/// <summary>Selects the fields that ModifyState changes.</summary>
	[Flags]
	public enum StateMask
	{
		UpdateRate = 0x02
	}

	/// <summary>Settings of a subscription (update rate and keep-alive in ms).</summary>
	public class SubscriptionState
	{
		public int UpdateRate;
		public int KeepAlive;

		internal SubscriptionState Clone()
		{
			return (SubscriptionState)MemberwiseClone();
		}
	}

	/// <summary>Quality of a value.</summary>
	public struct Quality
	{
		public static readonly Quality Good = new Quality("good");
		public static readonly Quality Bad = new Quality("bad");

		private string name;

		private Quality(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>An item to add to a subscription.</summary>
	public class Item : ItemIdentifier
	{
		public Item()
		{
		}

		public Item(ItemIdentifier item) : base(item)
		{
		}
	}

	/// <summary>The server's answer to adding one item: the item with its server handle.</summary>
	public class ItemResult : Item
	{
		public ResultID ResultID = ResultID.S_OK;

		public ItemResult(ItemIdentifier item) : base(item)
		{
		}
	}

	/// <summary>A value for one item.</summary>
	public class ItemValue : ItemIdentifier
	{
		public object Value;

		public ItemValue(ItemIdentifier item) : base(item)
		{
		}
	}

	/// <summary>A value read from or reported by the server.</summary>
	public class ItemValueResult : ItemValue
	{
		public Quality Quality;
		public DateTime Timestamp;

		public ItemValueResult(ItemIdentifier item) : base(item)
		{
		}
	}

	/// <summary>Identifies an item property.</summary>
	public struct PropertyID
	{
		internal readonly int Code;

		internal PropertyID(int code)
		{
			Code = code;
		}
	}

	/// <summary>The item properties the simulated server knows.</summary>
	public static class Property
	{
		public static readonly PropertyID DATATYPE = new PropertyID(1);
		public static readonly PropertyID ACCESSRIGHTS = new PropertyID(5);
	}

	/// <summary>One property value of an item.</summary>
	public class ItemProperty
	{
		public object Value;
	}

	/// <summary>The properties of one item, in the order they were asked for.</summary>
	public class ItemPropertyCollection : List<ItemProperty>
	{
	}

	/// <summary>A connection to a data access server.</summary>
	public class Server : Opc.Server
	{
		private List<Subscription> subscriptions = new List<Subscription>();

		public Server(OpcCom.Factory factory, URL url) : base(factory, url)
		{
		}

		public Subscription CreateSubscription(SubscriptionState state)
		{
			Subscription subscription = new Subscription(Sim, state);
			subscriptions.Add(subscription);
			return subscription;
		}

		public void CancelSubscription(Subscription subscription)
		{
			subscriptions.Remove(subscription);
			subscription.Dispose();
		}

		/// <summary>
		/// Reads the asked properties of each item. An unknown item gives an empty collection;
		/// returnValues false leaves the values null.
		/// </summary>
		public ItemPropertyCollection[] GetProperties(ItemIdentifier[] itemIds, PropertyID[] propertyIDs, bool returnValues)
		{
			ItemPropertyCollection[] results = new ItemPropertyCollection[itemIds.Length];
			for (int i = 0; i < itemIds.Length; i++)
			{
				results[i] = new ItemPropertyCollection();
				Type type = Sim.TypeOf(itemIds[i].ItemName);
				if (type == null) continue;
				foreach (PropertyID id in propertyIDs)
				{
					ItemProperty property = new ItemProperty();
					// ACCESSRIGHTS: readable | writable, as every simulated item takes writes
					if (returnValues) property.Value = id.Code == Property.DATATYPE.Code ? type : (object)3;
					results[i].Add(property);
				}
			}
			return results;
		}

		public override void Dispose()
		{
			foreach (Subscription subscription in subscriptions.ToArray())
			{
				CancelSubscription(subscription);
			}
			base.Dispose();
		}
	}

	/// <summary>
	/// A group of items on the server. While enabled, it checks its items every UpdateRate ms and
	/// raises DataChanged with those whose value changed since the last report (a new item counts
	/// as changed).
	/// </summary>
	public class Subscription : IDisposable
	{
		private class Entry
		{
			internal ItemResult Item;
			internal long ReportedVersion = -1;
		}

		private OpcCom.SimulatedServer sim;
		private SubscriptionState state;
		private bool enabled = true;
		private Dictionary<int, Entry> entries = new Dictionary<int, Entry>();
		private int nextHandle = 1;
		private Timer timer;
		private int busy;
		private object sync = new object();

		public event DataChangedEventHandler DataChanged;

		internal Subscription(OpcCom.SimulatedServer sim, SubscriptionState state)
		{
			this.sim = sim;
			this.state = state.Clone();
			timer = new Timer(OnTimer);
			Schedule();
		}

		public SubscriptionState State
		{
			get
			{
				lock (sync) return state.Clone();
			}
		}

		public Item[] Items
		{
			get
			{
				lock (sync)
				{
					List<Item> items = new List<Item>();
					foreach (Entry entry in entries.Values) items.Add(entry.Item);
					return items.ToArray();
				}
			}
		}

		public void SetEnabled(bool enabled)
		{
			lock (sync) this.enabled = enabled;
		}

		public SubscriptionState ModifyState(int masks, SubscriptionState newState)
		{
			lock (sync)
			{
				if ((masks & (int)StateMask.UpdateRate) != 0) state.UpdateRate = newState.UpdateRate;
				Schedule();
				return state.Clone();
			}
		}

		/// <summary>Adds the items the server knows; unknown ids get no server handle.</summary>
		public ItemResult[] AddItems(Item[] items)
		{
			ItemResult[] results = new ItemResult[items.Length];
			lock (sync)
			{
				for (int i = 0; i < items.Length; i++)
				{
					results[i] = new ItemResult(items[i]);
					if (sim.TypeOf(items[i].ItemName) == null)
					{
						results[i].ResultID = ResultID.E_UNKNOWN_ITEM_NAME;
						continue;
					}
					Entry entry = new Entry();
					entry.Item = results[i];
					entry.Item.ServerHandle = nextHandle++;
					entries.Add((int)entry.Item.ServerHandle, entry);
				}
			}
			return results;
		}

		public void RemoveItems(ItemIdentifier[] items)
		{
			lock (sync)
			{
				foreach (ItemIdentifier item in items)
				{
					Entry entry = Find(item);
					if (entry != null) entries.Remove((int)entry.Item.ServerHandle);
				}
			}
		}

		public ItemValueResult[] Read(Item[] items)
		{
			ItemValueResult[] results = new ItemValueResult[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				Entry entry;
				long version;
				lock (sync) entry = Find(items[i]);
				if (entry != null)
				{
					results[i] = sim.Read(entry.Item, out version);
				}
				else
				{
					results[i] = new ItemValueResult(items[i]);
					results[i].Quality = Quality.Bad;
				}
			}
			return results;
		}

		/// <summary>Writes each value to its item; a value the item's type cannot take is dropped with E_BADTYPE.</summary>
		public IdentifiedResult[] Write(ItemValue[] items)
		{
			IdentifiedResult[] results = new IdentifiedResult[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				Entry entry;
				lock (sync) entry = Find(items[i]);
				results[i] = new IdentifiedResult(items[i]);
				if (entry == null) results[i].ResultID = ResultID.E_UNKNOWN_ITEM_NAME;
				else if (!sim.Write(entry.Item.ItemName, items[i].Value)) results[i].ResultID = ResultID.E_BADTYPE;
				else results[i].ResultID = ResultID.S_OK;
			}
			return results;
		}

		public void Dispose()
		{
			lock (sync)
			{
				if (timer != null)
				{
					timer.Dispose();
					timer = null;
				}
				entries.Clear();
			}
		}

		private Entry Find(ItemIdentifier item)
		{
			Entry entry;
			if (item != null && item.ServerHandle is int && entries.TryGetValue((int)item.ServerHandle, out entry)) return entry;
			return null;
		}

		private void Schedule()
		{
			if (timer != null)
			{
				int rate = Math.Max(state.UpdateRate, 10);
				timer.Change(rate, rate);
			}
		}

		private void OnTimer(object unused)
		{
			// A handler that is still busy (e.g. waiting for a UI thread) makes the next tick skip.
			if (Interlocked.Exchange(ref busy, 1) == 1) return;
			try
			{
				List<ItemValueResult> changed = new List<ItemValueResult>();
				lock (sync)
				{
					if (timer == null || !enabled) return;
					foreach (Entry entry in entries.Values)
					{
						long version;
						ItemValueResult value = sim.Read(entry.Item, out version);
						if (version != entry.ReportedVersion)
						{
							entry.ReportedVersion = version;
							changed.Add(value);
						}
					}
				}
				DataChangedEventHandler handler = DataChanged;
				if (changed.Count > 0 && handler != null)
				{
					try
					{
						handler(null, null, changed.ToArray());
					}
					catch (Exception)
					{
						// A failing client callback does not stop the server's update cycle.
					}
				}
			}
			finally
			{
				Interlocked.Exchange(ref busy, 0);
			}
		}
	}
}
