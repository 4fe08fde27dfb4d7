// Stand-in for the OPC DA .NET API (namespace Opc): the members that jalvolio.Opc.OpcWatch and
// jalvolio.Lanmerex.OpcClient call. Together with Da.cs and OpcCom.cs it is a small in-process
// simulated OPC DA server (see OpcCom.Factory for the file that lists its items).
using System;

namespace Opc
{
	/// <summary>Called when the server announces that it shuts down.</summary>
	public delegate void ServerShutdownEventHandler(string reason);

	/// <summary>The address of a server, e.g. "opcda://localhost/Jalvolio.OpcSim.1".</summary>
	public class URL
	{
		private string text;

		public URL(string url)
		{
			if (url == null) throw new ArgumentNullException("url");
			text = url.Trim();
		}

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>Names one item of a server; ServerHandle is set by the server once the item is added.</summary>
	public class ItemIdentifier
	{
		public string ItemName;
		public object ServerHandle;

		public ItemIdentifier()
		{
		}

		public ItemIdentifier(ItemIdentifier item)
		{
			if (item != null)
			{
				ItemName = item.ItemName;
				ServerHandle = item.ServerHandle;
			}
		}
	}

	/// <summary>The outcome of an operation on one item.</summary>
	public struct ResultID
	{
		public static readonly ResultID S_OK = new ResultID("S_OK", false);
		public static readonly ResultID E_UNKNOWN_ITEM_NAME = new ResultID("E_UNKNOWN_ITEM_NAME", true);
		public static readonly ResultID E_BADTYPE = new ResultID("E_BADTYPE", true);

		private string name;
		private bool failed;

		private ResultID(string name, bool failed)
		{
			this.name = name;
			this.failed = failed;
		}

		public bool Failed()
		{
			return failed;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>An item together with the outcome of an operation on it.</summary>
	public class IdentifiedResult : ItemIdentifier
	{
		public ResultID ResultID;

		public IdentifiedResult(ItemIdentifier item) : base(item)
		{
		}
	}

	/// <summary>A connection to a server, made through a factory.</summary>
	public class Server : IDisposable
	{
		private OpcCom.Factory factory;
		private URL url;
		internal OpcCom.SimulatedServer Sim;

		/// <summary>The simulated server runs as long as a client is connected, so it never raises this.</summary>
		public event ServerShutdownEventHandler ServerShutdown;

		public Server(OpcCom.Factory factory, URL url)
		{
			this.factory = factory;
			this.url = url;
		}

		/// <summary>Connects; throws when no server is known under the url.</summary>
		public void Connect()
		{
			Sim = factory.Connect(url);
		}

		public virtual void Dispose()
		{
			if (Sim != null)
			{
				factory.Disconnect(Sim);
				Sim = null;
			}
		}
	}
}
