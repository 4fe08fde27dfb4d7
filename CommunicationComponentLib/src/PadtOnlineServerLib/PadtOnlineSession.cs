/*
 * Interop types for an online session: the variable table entry and the session interface. A
 * session is given a notify window, reports capabilities, uploads its variable table
 * asynchronously and hands out the history session.
 */
namespace PadtOnlineServerLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// One variable table row, laid out sequentially with 4-byte packing; CommunicationComponent
	/// uses only the path, type code and size.
	/// </summary>
	[TypeIdentifier("8E786999-0A2C-11D4-B9FA-00902710FBBD", "PadtOnlineServerLib.tPADT_VarTab_Entry")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
    [Guid("48D46F35-96AF-453C-90D9-333D9D3BA6DB")]
	public struct tPADT_VarTab_Entry
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrInstancePath;
		public ushort wType;
		public ushort wSize;
		public ushort wPgmNr;
		public ushort wSegNr;
		public ushort wOffset;
		public ushort wBitNr;
		public ushort wScope;
	}

	[TypeIdentifier]
    [Guid("67B9CF48-0F00-11D4-BA00-00902710FBBD")]
	
    [ComImport]
	public interface  IPadtOnlineSession
	{
        [DispId(15)]
		int SetNotifyWindow([In] int lHwnd_p);
		
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
		string GetPLCInfo();
		
        /// <summary>
        /// Returned as a VARIANT; UpdateSession casts it to uint[] and tests element 1 for the
        /// tracing flag.
        /// </summary>
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Struct)]
		object GetPLCCapabilities();
		
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
		object GetHistStatusSession([In] int lReserved_p);
		
        [DispId(39)]
		int UploadVarTab([In] int lNotify_p);
		
        /// <summary>
        /// Fills the table as a SAFEARRAY of records; the upload handler treats a non-zero return
        /// as success.
        /// </summary>
        [DispId(40)]
		int GetVarTab([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] out tPADT_VarTab_Entry[] Result_o);
	}
}
