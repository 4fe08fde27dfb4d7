/*
 * COM interop declaration of the online server that InitOnlineServer creates by CLSID. Init takes
 * the connection file path, and GetOnlineSession opens a session for a connection name and returns
 * it as IDispatch. GetFirstConnectionName and GetNextConnectionName enumerate names, and
 * GetConnectionList stops at an empty string.
 */
namespace PadtOnlineServerLib
{
	using System;
	using System.Runtime.InteropServices;
	
    [TypeIdentifier]
    [Guid("8E78699B-0A2C-11D4-B9FA-00902710FBBD")]
    [ComImport]
	public interface IPadtOnlineServer
	{
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
		object GetOnlineSession([In, MarshalAs(UnmanagedType.BStr)] string strConnectionName_p, [In, MarshalAs(UnmanagedType.BStr)] string strPCDFilePath_p, [In, MarshalAs(UnmanagedType.BStr)] string strReserved_p, [In] int lDialogMode_p);
		
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
		string GetFirstConnectionName();
		
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetNextConnectionName();
		
        [DispId(5)]
		void Init([In, MarshalAs(UnmanagedType.BStr)] string strDatabasePath_p);
	}
}
