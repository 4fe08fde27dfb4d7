// Uses the OPC client library: connects to a server, subscribes one item, prints its value and
// data type, optionally writes a new value and prints the change the subscription reports.
using System;
using System.Threading;
using jalvolio.Lanmerex.OpcClient;

namespace OpcClientExample
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: OpcClientExample <server url> <item id> [new value]");
				return 2;
			}
			OpcServerWrapper server = new OpcServerWrapper(args[0]);
			try
			{
				server.Connect();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			try
			{
				AutoResetEvent changed = new AutoResetEvent(false);
				server.DataChanged += delegate(object sender, DataChangedEventArgs e)
				{
					Console.WriteLine("changed: {0} = {1} ({2}, {3:HH:mm:ss.fff})", e.Id, e.NewValue, e.Quality, e.Timestamp);
					changed.Set();
				};
				OpcVariable variable = server.Subscribe(args[1]);
				Console.WriteLine("{0} = {1} ({2}), update rate {3} ms", variable.Path, variable.Value, variable.Datatype, server.GetUpdateRate());
				changed.WaitOne(2000);
				if (args.Length > 2)
				{
					variable.Value = args[2];
					changed.WaitOne(2000);
					Console.WriteLine("{0} = {1}", variable.Id, variable.Value);
				}
				server.Unsubscribe(variable);
			}
			catch (OpcDataSourceException ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			finally
			{
				server.Disconnect();
			}
			return 0;
		}
	}
}
