// Stand-in for the OPC DA .NET API's COM factory (namespace OpcCom). Instead of starting a COM
// server it runs an in-process simulated OPC DA server whose items and first values come from a
// text file: the path in the environment variable OPCSIM_FILE, else opcsim.txt beside the
// program. Format (one item a line, '#' starts a comment):
//   [opcda://localhost/Jalvolio.OpcSim.1]      a server url
//   Line1.Motor.Speed   Int32   1200          item id, System type name, first value
// A server runs while clients are connected to it; the first connect reads the file again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Opc;
using Opc.Da;

namespace OpcCom
{
	/// <summary>Connects clients to the simulated servers of the simulation file.</summary>
	public class Factory
	{
		private static Dictionary<string, SimulatedServer> running = new Dictionary<string, SimulatedServer>();

		internal SimulatedServer Connect(URL url)
		{
			string file = Environment.GetEnvironmentVariable("OPCSIM_FILE");
			if (String.IsNullOrEmpty(file)) file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "opcsim.txt");
			file = Path.GetFullPath(file);
			string key = file + "|" + url.ToString().ToLowerInvariant();
			lock (running)
			{
				SimulatedServer sim;
				if (!running.TryGetValue(key, out sim))
				{
					sim = SimulatedServer.Load(file, url.ToString());
					sim.Key = key;
					running.Add(key, sim);
				}
				sim.Clients++;
				return sim;
			}
		}

		internal void Disconnect(SimulatedServer sim)
		{
			lock (running)
			{
				if (--sim.Clients == 0) running.Remove(sim.Key);
			}
		}
	}

	/// <summary>The items of one simulated server. Written values are converted to the item's type.</summary>
	internal class SimulatedServer
	{
		private class SimItem
		{
			internal Type Type;
			internal object Value;
			internal DateTime Timestamp;
			internal long Version;
		}

		internal string Key;
		internal int Clients;
		private Dictionary<string, SimItem> items = new Dictionary<string, SimItem>();

		internal static SimulatedServer Load(string file, string url)
		{
			if (!File.Exists(file))
				throw new InvalidOperationException(String.Format("Could not connect to server '{0}': simulation file '{1}' not found.", url, file));
			SimulatedServer sim = null;
			bool inSection = false;
			int lineNo = 0;
			foreach (string raw in File.ReadAllLines(file))
			{
				lineNo++;
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = String.Equals(line.Substring(1, line.Length - 2).Trim(), url, StringComparison.OrdinalIgnoreCase);
					if (inSection && sim == null) sim = new SimulatedServer();
					continue;
				}
				if (!inSection) continue;
				string[] parts = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
				Type type = parts.Length == 3 ? Type.GetType("System." + parts[1]) : null;
				if (type == null)
					throw new FormatException(String.Format("{0}({1}): expected '<item id> <type> <value>'.", file, lineNo));
				SimItem item = new SimItem();
				item.Type = type;
				item.Value = Convert.ChangeType(parts[2], type, CultureInfo.InvariantCulture);
				item.Timestamp = DateTime.Now;
				sim.items[parts[0]] = item;
			}
			if (sim == null)
				throw new InvalidOperationException(String.Format("Could not connect to server '{0}': no such server.", url));
			return sim;
		}

		/// <summary>The type of the item, or null when the server has no such item.</summary>
		internal Type TypeOf(string itemName)
		{
			SimItem item;
			lock (items) return itemName != null && items.TryGetValue(itemName, out item) ? item.Type : null;
		}

		internal ItemValueResult Read(ItemIdentifier id, out long version)
		{
			ItemValueResult result = new ItemValueResult(id);
			lock (items)
			{
				SimItem item = items[id.ItemName];
				result.Value = item.Value;
				result.Quality = Quality.Good;
				result.Timestamp = item.Timestamp;
				version = item.Version;
			}
			return result;
		}

		/// <summary>Sets the item's value, converted to its type; a value that does not convert is dropped and false returned.</summary>
		internal bool Write(string itemName, object value)
		{
			lock (items)
			{
				SimItem item = items[itemName];
				object converted;
				try
				{
					converted = Convert.ChangeType(value, item.Type, CultureInfo.InvariantCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return false;
				}
				item.Timestamp = DateTime.Now;
				if (!Equals(converted, item.Value))
				{
					item.Value = converted;
					item.Version++;
				}
			}
			return true;
		}
	}
}
