// Stand-in for the OPC DA .NET API (namespace Opc): the members that 007_jalvolioOpcOpcWatch and
// 013_jalvolioLanmerexOpcClient call. Together with Da.cs and OpcCom.cs it is a small in-process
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

	/// <summary>Outcome of one operation on one item.</summary>
	public struct ResultID
	{
		public static readonly ResultID S_OK = new ResultID("S_OK", 0);
		public static readonly ResultID E_FAIL = new ResultID("E_FAIL", unchecked((int)0x80004005));
		public static readonly ResultID E_INVALIDHANDLE = new ResultID("E_INVALIDHANDLE", unchecked((int)0xC0040001));
		public static readonly ResultID E_BADTYPE = new ResultID("E_BADTYPE", unchecked((int)0xC0040004));
		public static readonly ResultID E_UNKNOWN_ITEM_NAME = new ResultID("E_UNKNOWN_ITEM_NAME", unchecked((int)0xC0040007));
		public static readonly ResultID E_INVALID_PID = new ResultID("E_INVALID_PID", unchecked((int)0xC0040203));

		public readonly string Name;
		public readonly int Code;

		public ResultID(string name, int code)
		{
			Name = name;
			Code = code;
		}

		public bool Succeeded()
		{
			return Code >= 0;
		}

		public override string ToString()
		{
			return Name;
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
		public virtual void Connect()
		{
			if (Sim != null) throw new InvalidOperationException("The server is already connected.");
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

		internal OpcCom.SimulatedServer Connected
		{
			get
			{
				if (Sim == null) throw new InvalidOperationException("The server is not connected.");
				return Sim;
			}
		}
	}
}
