/*
 * Keeps server wrappers keyed by url; the data source looks one up before subscribing, adds a new
 * one before connecting and removes it if connecting fails.
 */
using System.Collections;

namespace jalvolio.Opc.OpcWatch
{
	/// <summary>
	/// Name based collection container class for server wrappers.
	/// </summary>
	internal class ServerCollection : IEnumerable
	{
		private Hashtable servers = new Hashtable();

		internal OpcServerWrapper this[string url]
		{
			get
			{
				// Returns null for an unknown url, as Hashtable does.
				return (OpcServerWrapper)servers[url];
			}
		}


		public System.Collections.IEnumerator GetEnumerator()
		{
			return servers.Values.GetEnumerator();
		}

		internal void Add(string url, OpcServerWrapper value)
		{
			servers.Add(url, value);
		}

		internal void Remove(string url)
		{
			servers.Remove(url);
		}

		internal bool ContainsKey(string url)
		{
			return servers.ContainsKey(url);
		}
	}
}
