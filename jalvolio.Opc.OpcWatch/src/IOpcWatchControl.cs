/*
 * Exposes adding a watch by path to COM clients through a dual interface.
 */
using System.Runtime.InteropServices;

namespace jalvolio.Opc.OpcWatch
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IOpcWatchControl
	{
		void AddPath(string path);
	}
}
