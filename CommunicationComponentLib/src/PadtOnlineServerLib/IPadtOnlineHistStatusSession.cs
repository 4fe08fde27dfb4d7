/*
 * COM interop declaration of the trace history session. Newline-terminated path lists are added,
 * deleted or cleared; GetRange starts a query under a caller-chosen id; GetData returns that
 * query's result. CommunicationComponent treats 0 returns as success.
 */
namespace PadtOnlineServerLib
{
	using System;
	using System.Runtime.InteropServices;
	[TypeIdentifier]
    [Guid("E4BCD840-4957-473D-B397-9295FCE63E48")]
	
    [ComImport]
	public interface IPadtOnlineHistStatusSession
	{
        [DispId(1)]
		int AddRange([In, MarshalAs(UnmanagedType.BStr)] string strListOfVarPaths_p);
		
        [DispId(2)]
		int DeleteRange([In, MarshalAs(UnmanagedType.BStr)] string strListOfVarPaths_p);
		
        [DispId(3)]
		int ClearRange();
		
        [DispId(4)]
		int GetRange([In] int lQueryId_p, [In, MarshalAs(UnmanagedType.BStr)] string strListOfVarPaths_p);
		
        [DispId(5)]
		int GetData(int lQueryId_p, [MarshalAs(UnmanagedType.Struct)] out object pData_p);
	}

}
