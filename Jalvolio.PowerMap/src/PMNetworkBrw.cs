using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalvolio.PowerMap
{
	// ATTENTION: when the values id! in this delegate declaration
	// are changed, the module events_id.h has to be updated
	// else, ALL Engineering-events are INVALID!

	// This delegate type is for the "openPowerMapEditor" event. This event is
	// called when PowerMap should be opened with the selected net. 
	[ComVisible(false)]
	public delegate void openPowerMapEditor_delegate(string msg);

	// This delegate type is for the "openDialog" event. This event is
	// called when a downward message box should be opened (e.g. for confirming the opening of a new TGL-file).  
	public delegate void openDialog_delegate(string msg);

	// This delegate type is for the "linkToActiveResource" event. This event is
	// called when a PowerMap-Net should be linked with Engineering-Framework). 
	public delegate void linkToActiveResource_delegate(string msg, Boolean fLink);

	// This delegate type is for the "askFrame" event. This event is
	// called when something unspecified should be transmitted to Frame.
	public delegate void askFrame_delegate();

	// This delegate type is for the "networkVarToIEC" event. This event is
	// called when a network variable is to be opened by PowerMap and a IEC variable is to be created in Frame. 
	public delegate void networkVarToIEC_delegate(string busProtocolName, string sName, string sAdress, string sDT, bool bReadonly);

	// This delegate type is for the oneAndOnlyMasterChanged_event. This event is
	// called, when the projected active master is changed to or from a CANopen device or to or from the
	// CANopen master node of the same protocol engine. After the event is received by Frame, Frame will ask
	// for the configured modules of every Profibus field device so that the device availability update will work
	// correctly for the network variables of the CANopen device.
	public delegate void oneAndOnlyMasterChanged_delegate(string newMasterDCF, string newMasterNwConf);

	// The interface is derived from the IDispatch class because this is the way Visual Basic does things.
	// Since this interface is used only for events and not for accessing methods, it rarely matters.
	[
	Guid("2A40AD97-6113-47b2-B8E3-62C9CDCDAC4F"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
	]
	public interface INetworkCtrl_Event
	{
		// Event called when PowerMap should be opened.
		[DispId(1)]
		void openPowerMapEditor_event(string msg);

		// Event called to open a downward message box (e.g. for confirming the opening of a new TGL file). 
		[DispId(2)]
		void openDialog_event(string msg);

  		// Event called when PowerMap should be linked with Engineering-Framework.
		[DispId(3)]
		void linkToActiveResource_event(string msg, Boolean fLink);

		// Event called when PowerMap wants to know hardware settings.
		[DispId(4)]
		void getActiveHardwareSetting_event();

  		// Event called when PowerMap-Object should be opened with info for IEC.
		[DispId(5)]
		void networkVarToIEC_event(string busProtocolName, string name, string adress, string DataType, Boolean bReadOnly);

		// Event called when the CANopen FRAME has to output a new message.
		[DispId(6)]
		void sendNewMessageToFrame_event(string message);

		// Let Frame clear its output window
		[DispId(7)]
		void clearOutputWindow_event();

		// Event called when the user changes ID of network
		[DispId(8)]
		void NetworkIdHasChange_event();

		// Event called when the users prints a device.
		[DispId(9)]
		void PrintDevice_Event(string msg);
		/// <summary>
		/// Event called when the user asks for a print preview of a device. The sink receives these
		/// events through IDispatch by DispId, so this number must not change or repeat another
		/// entry.
		/// </summary>
		[DispId(10)]
		void PrintPreviewDevice_Event(string msg);

		// Event called when the CANopen master of CANopen master node is changed from or to this device.
		[DispId(11)]
		void OneAndOnlyMasterChanged_Event(string newMasterDCF, string newMasterNwConf);
	}

	// The interface for the methods exposed by C++ class CppNetworkCtrl.
	[
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
	]
	public interface INetworkTreeCtrl_Methods
	{
		// Initialize the ActiveX-control (i.e.: TreeView and TabbedDialog)
		[DispId(1)]
		void Initialize(string path, Control hwnd, bool isOpenPCS, string sLinkedNetworks);

		// ASks for the selected bus.
		[DispId(2)]
		object GetSelectedFieldBus();

		// Add a device as a node to the tree
		[DispId(3)]
		void AddDeviceNode(string filename);

		// Write the created file to Filesystem
		[DispId(4)]
		void AddNewNetwork(string filename);

		// Asks for the current network directory.
		[DispId(5)]
		string GetCurNetworkDir();

		// Set the name of the fieldbus on the switchbox.
		[DispId(6)]
		void SetActiveFieldbusFromResource(string sFieldbus);

		// Is the config file "sDCFFileName" valid. I.e. can it be opened by windows as a DCF-file. 
		[DispId(7)]
		bool IsValidConfigFile(string sDCFFileName);

		// Set new width and heigth for ctrl
		[DispId(8)]
		void ResizeCtrl(int heigth, int width);

		// Get all slave names of the network with the given name
		[DispId(9)]
		string GetSlaveNames(string networkName);

		// Get the path of the master's config file
		[DispId(10)]
		string GetMasterDcfFileName(string networkName);

		// Get the ID of the selected network, i.e. of the device in C_MSParameter
		[DispId(11)]
		int GetNetworkID(string networkName);

		// Enables printing of the selected CANopen device.
		[DispId(12)]
		void Print();

		// Opens a print preview of the selected CANopen device.
		[DispId(13)]
		void PrintPreview();

		/// <summary>
		/// Late-bound callers reach this method through IDispatch by DispId 14, so renumbering any
		/// entry in this interface breaks them.
		/// </summary>
		[DispId(14)]
		void MarkLinkedNetworks(string sLinkedNetworks);
	};
}

namespace Jalvolio.PowerMap.PMNetworkBrw
{
	/// <summary>
	/// This is a value type, so assigning it or reading it out of a list or array makes a copy, and
	/// changing the copy leaves the stored entry as it was. A default instance holds null strings
	/// and a node ID of 0.
	/// </summary>
	public struct ProCANopenNodeInfo
	{
		public string nodeName;
		/// <summary>
		/// A node ID of 0 looks the same whether it was never set or was set to node 0, so the two
		/// cases cannot be told apart.
		/// </summary>
		public int    deviceNodeID;
		public string dcfFile;
	}
}
