using System;
using System.Text.RegularExpressions;
using Opc.Da;
using Opc;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// A variable on a OPC server. In the DA data model every OPC item not being a group
	/// of items is a variable.
	/// </summary>
	public class OpcVariable
	{
		private OpcServerWrapper owner;

		// Backing fields
		internal readonly Item Item;
		private object datatype;

		// Constants

		/// <summary>
		/// Returns the delimiter between server url and an item id.
		/// </summary>
		internal const char SERVER_DELIMITER = '\\';


		internal OpcVariable(OpcServerWrapper owner, Item item)
		{
			this.owner = owner;
			// This Item is the server's ItemResult, whose handles are needed for every later read,
			// write and remove.
			this.Item = item;
			this.datatype = null;
		}


		/// <summary>
		/// Returns the value of the variable or sets the value.
		/// </summary>
		public object Value
		{
			get
			{
				//call action
				object result;
				// Not cached. Every get is a synchronous server read and returns null when
				// disconnected.
				owner.Read(this, out result);
				return result;
			}
			set
			{
				//call action
				owner.Write(this, value);
			}
		}


		/// <summary>
		/// The datatype of this variable. May be null.
		/// </summary>
		public object Datatype
		{
			get
			{
				// Null is also the failure result, so a failed lookup is retried on the next
				// access.
				if(datatype == null)
				{
					object temp;
					owner.GetDatatype(this, out temp);
					datatype = temp;
					return temp;
				}
				else
				{
					return datatype;
				}
			}
		}


		/// <summary>
		/// The OPC-specific id of this variable.
		/// </summary>
		public string Id
		{
			get
			{
				return Item.ItemName;
			}
		}

		/// <summary>
		/// The full path including server name and variable id.
		/// </summary>
		public string Path
		{
			get
			{
				// Server "S" and id "A.B" give "S\A.B".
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

		// splits a path into the server url and the item id
		// the path has the form "<server url>\<item id>"; it is split at the first delimiter
		internal static void SplitPath(string path, out string server, out string id)
		{
			// check path form
			Regex r = new Regex(@".+\\.+");
			// Requires at least one character on each side of a backslash.
			if(!r.IsMatch(path))
			{
				throw new OpcDataSourceException("Illegal path.");
			}

			// parse string
			string[] s = path.Split(SERVER_DELIMITER);
			// Splits at the first backslash. The id keeps any later ones, so "S\A\B" gives server
			// "S" and id "A\B".
			server = s[0];
			id = path.Substring(server.Length + 1, path.Length - server.Length - 1);
		}


		// combines url/serverPrgId and itemId to serverPath
		internal static string AssemblePath(string server, string id)
		{
			// Reverses SplitPath as long as the server part contains no backslash.
			return server + @"\" + id;
		}
	}
}
