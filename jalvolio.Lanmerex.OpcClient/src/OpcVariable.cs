using System;
using System.IO;
using System.Text.RegularExpressions;
using Opc;
using Opc.Da;

namespace jalvolio.Lanmerex.OpcClient
{
	/// <summary>
	/// A variable representing a single item in a OPC&nbsp;DA (Data-Access) 
	/// archive.
	/// </summary>
	public class OpcVariable
	{
		#region Constants
		/// <summary>
		/// Separates the server part from the item id in a path.
		/// </summary>
		internal const char SERVERDELIMITER = '\\';
		#endregion

		#region Variables
		private OpcServerWrapper owner;
		internal readonly Item Item;
		private object datatype;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a new instance with the id, the value and the 
		/// datatype provided. Neither parameter may be <code>null</code>.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="item"></param>
		internal OpcVariable(OpcServerWrapper owner, Item item)
		{
			this.owner = owner;
			this.Item = item;
			this.datatype = null;
		}
		#endregion

		#region Accessor
		/// <summary>
		/// Gets or sets the value of this variable.
		/// </summary>
		public object Value
		{
			get
			{
				object result;
				owner.Read(this, out result);
				return result;
			}
			set
			{
				owner.Write(this, value);
			}
		}

		/// <summary>
		/// Returns the datatype of this variable. Identical to calling 
		/// <code>GetType()</code> on the value held by this variable.
		/// </summary>
		public object Datatype
		{
			get
			{
				// Only a non-null result is cached, so a failed lookup is tried again next time.
				if (datatype == null)
				{
					object type;
					owner.GetDatatype(this, out type);
					datatype = type;
					return type;
				}
				else return datatype;
			}
		}

		/// <summary>
		/// Returns the identifier for this variable.
		/// </summary>
		public string Id
		{
			get
			{
				return Item.ItemName;
			}
		}

		/// <summary>
		/// Returns a qualified path for this variable for the server type.
		/// </summary>
		public string Path
		{
			get
			{
				return AssemblePath(owner.Url, Item.ItemName);
			}
		}

		internal OpcServerWrapper Server
		{
			get
			{
				return owner;
			}
		}
		#endregion

		#region Helpers
		internal static void SplitPath(string path, out string server, out string id)
		{
			// Checks path for truth.
			Regex matcher = new Regex(".+\\\\.+");
			// The path needs at least one character, then a backslash, then at least one more
			// character.
			if (!matcher.IsMatch(path))
			{
				throw new OpcDataSourceException("Illegal path.");
			}

			String[] tmpStrings = path.Split(SERVERDELIMITER);
			server = tmpStrings[0];
			// The server is the text before the first backslash, and the id is everything after
			// it, including further backslashes; for example, "srv\a\b" gives server "srv" and id
			// "a\b".
			id = path.Substring(server.Length + 1, path.Length - server.Length - 1);
		}

		internal static String AssemblePath(String server, String id)
		{
			// This is the inverse of SplitPath only when the server part contains no backslash.
			return server + SERVERDELIMITER.ToString() + id;
		}
		#endregion
	}
}
