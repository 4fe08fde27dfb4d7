/*
 * Defines the contract between the watch control and its data source. The source supplies column
 * names and adds, removes and re-rates watches. It reports results and failures through the four
 * events rather than through return values.
 */
using System;
using System.Windows.Forms;

namespace jalvolio.Opc.OpcWatch
{
	delegate void WatchAddedDelegate(WatchItem watch);
	delegate void WatchRemovedDelegate(WatchItem watch);
	delegate void WatchChangedDelegate(WatchItem watch);
	delegate void ErrorDelegate(string message);

	interface IDataAdapter : IDisposable
	{
		string[] Columns { get; }
		Control SyncControl { get; set; }
		void AddWatch(string path);
		void RemoveWatch(WatchItem watch);
		void ChangeUpdateRate(WatchItem watch, int newUpdateRate);
		int GetUpdateRate(WatchItem watch);

		event WatchAddedDelegate WatchAdded;
		event WatchRemovedDelegate WatchRemoved;
		event WatchChangedDelegate WatchChanged;
		event ErrorDelegate Error;
	}
}
