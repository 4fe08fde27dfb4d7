/*
 * Small unsafe helpers for ATL, MFC, COM and GDI+ objects. Each takes the object as a raw pointer
 * b and either reads or writes fields at fixed byte offsets, or passes the call on to a native API
 * or another helper. Construct and Destruct overloads build and tear down objects in place, often
 * by casting to an inner type and calling that type's overload; single-pointer holders start with
 * a zeroed first slot. HRESULT_FROM_WIN32 turns Win32 codes into HRESULTs, AtlThrow and CheckError
 * turn failures into exceptions, and AtlAdd and AtlMultiply report overflow instead of wrapping.
 * Pointer fields sit 4 bytes apart, so every offset assumes a 32-bit layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 {
    internal static unsafe void SetDataSource(CFBCatalogWnd* b, ATL.at* sDataSrc) {
        aaab(sDataSrc);
    }
    
    internal static unsafe CRuntimeClass* GetThisClass() {
        CRuntimeClass* b = qdn();
        return b;
    }
    
    internal static unsafe AFX_MSGMAP* GetMessageMap(CFBCatalogWnd* b) {
        AFX_MSGMAP* c = qtv();
        return c;
    }
    
    /// <summary>
    /// The three SetCatalogMode helpers differ only in the second argument (2, 3 or 4) they pass to
    /// aadu; the remaining arguments are fixed at 1, 0, 0, 0.
    /// </summary>
    internal static unsafe void SetCatalogMode2(CFBCatalogWnd* b) {
        aadu((CWnd*)b, 2, 1, 0, 0, 0);
    }
    
    internal static unsafe void SetCatalogMode3(CFBCatalogWnd* b) {
        aadu((CWnd*)b, 3, 1, 0, 0, 0);
    }
    
    internal static unsafe void SetCatalogMode4(CFBCatalogWnd* b) {
        aadu((CWnd*)b, 4, 1, 0, 0, 0);
    }
    
    /// <summary>
    /// Returns 1 only when SHCreateDirectoryExA returns 0, which is its success code. Any nonzero
    /// result, including a path that already exists, gives 0, so callers cannot tell one failure
    /// from another.
    /// </summary>
    internal static unsafe int CreateDirectory(ATL.at* sDirPath) {
        int b;
        int c = SHCreateDirectoryExA(null, aaaf((ATL.ct*)sDirPath), null);
        int e;
        if (0 == c) {
            e = 1;
        }
        else {
            e = 0;
        }
        b = e;
        return b;
    }
    
    /// <summary>
    /// COnlineSetup keeps four IDispatch pointers at offsets 4, 8, 12 and 16. These accessors read
    /// and write the raw slot and never add or release a reference, so ownership stays wherever the
    /// caller keeps it.
    /// </summary>
    internal static unsafe IDispatch* GetPadtServer(COnlineSetup* b) {
        IDispatch* c = *(IDispatch**)((nint)b + 4);
        return c;
    }
    
    internal static unsafe void SetPadtServer(COnlineSetup* b, IDispatch* pSession_p) {
        *(IDispatch**)((nint)b + 4) = pSession_p;
    }
    
    internal static unsafe IDispatch* GetBreakpointManagement(COnlineSetup* b) {
        IDispatch* c = *(IDispatch**)((nint)b + 8);
        return c;
    }
    
    internal static unsafe void SetBreakpointManagement(COnlineSetup* b, IDispatch* pSession_p) {
        *(IDispatch**)((nint)b + 8) = pSession_p;
    }
    
    internal static unsafe IDispatch* GetSession(COnlineSetup* b) {
        IDispatch* c = *(IDispatch**)((nint)b + 12);
        return c;
    }
    
    internal static unsafe void SetSession(COnlineSetup* b, IDispatch* pSession_p) {
        *(IDispatch**)((nint)b + 12) = pSession_p;
    }
    
    internal static unsafe IDispatch* GetControl(COnlineSetup* b) {
        IDispatch* c = *(IDispatch**)((nint)b + 16);
        return c;
    }
    
    internal static unsafe void Destruct(ATL.qg* b) {
        qwk((ATL.ql*)b);
    }
    
    /// <summary>
    /// Destruction chains through casts: qh is torn down as qi, which hands its storage to qwf as a
    /// qj.
    /// </summary>
    internal static unsafe void Destruct(ATL.qh* b) {
        Destruct((ATL.qi*)b);
    }
    
    internal static unsafe void Destruct(ATL.qi* b) {
        qwf((ATL.qj*)b);
    }
    
    /// <summary>
    /// CGlobalOnlineMgr embeds a COnlineSetup at offset 20. Its PADT server is therefore at offset
    /// 24 and its breakpoint management pointer at offset 28.
    /// </summary>
    internal static unsafe IDispatch* GetPadtServer(CGlobalOnlineMgr* b) {
        IDispatch* c = GetPadtServer((COnlineSetup*)((nint)b + 20));
        return c;
    }
    
    internal static unsafe IDispatch* GetBreakpointManagement(CGlobalOnlineMgr* b) {
        IDispatch* c = GetBreakpointManagement((COnlineSetup*)((nint)b + 20));
        return c;
    }
    
    /// <summary>
    /// CGlobalOnlineMgr stores its own fields below the embedded setup: the last breakpoint command
    /// at 4, the visual ID at 12 and the on-breakpoint flag at 16.
    /// </summary>
    internal static unsafe void SetOnBreakpoint(CGlobalOnlineMgr* b, int fOnBreakpoint_p) {
        *(int*)((nint)b + 16) = fOnBreakpoint_p;
    }
    
    internal static unsafe int GetOnBreakpoint(CGlobalOnlineMgr* b) {
        int c = *(int*)((nint)b + 16);
        return c;
    }
    
    internal static unsafe void SetVisualID(CGlobalOnlineMgr* b, int lVisualID_p) {
        *(int*)((nint)b + 12) = lVisualID_p;
    }
    
    internal static unsafe int GetVisualID(CGlobalOnlineMgr* b) {
        int c = *(int*)((nint)b + 12);
        return c;
    }
    
    internal static unsafe eLastBreakpointCmd GetLastBreakpointCmd(CGlobalOnlineMgr* b) {
        eLastBreakpointCmd c = *(eLastBreakpointCmd*)((nint)b + 4);
        return c;
    }
    
    internal static unsafe void SetLastBreakpointCmd(CGlobalOnlineMgr* b, eLastBreakpointCmd eBpCmd_p) {
        *(eLastBreakpointCmd*)((nint)b + 4) = eBpCmd_p;
    }
    
    internal static unsafe ATL.qk* GetInterface(ATL.qj* b) {
        ATL.qk* c = *(ATL.qk**)b;
        return c;
    }
    
    internal static unsafe ATL.qm* GetInterface(ATL.ql* b) {
        ATL.qm* c = *(ATL.qm**)b;
        return c;
    }
    
    /// <summary>
    /// Returns the address of the pointer slot itself, not the pointer, so a callee can write a new
    /// interface pointer directly into the holder.
    /// </summary>
    internal static unsafe IPadtOnlineServer** GetAddress(ATL.ql* b) {
        IPadtOnlineServer** c = (IPadtOnlineServer**)b;
        return c;
    }
    
    internal static unsafe ATL.qg* Construct(ATL.qg* b) {
        Construct((ATL.ql*)b);
        return b;
    }
    
    internal static unsafe ATL.qi* Construct(ATL.qi* b) {
        Construct((ATL.qj*)b);
        return b;
    }
    
    /// <summary>
    /// Clears the single pointer slot so the holder starts out null; the Construct overloads for qg
    /// and qi simply chain to this one and its qj twin.
    /// </summary>
    internal static unsafe ATL.ql* Construct(ATL.ql* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe ATL.qj* Construct(ATL.qj* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe int SendWindowMessage(CWnd* b, uint message, uint wParam, int lParam) {
        // Every CWnd helper in this file reads the window handle from offset 32 of the CWnd.
        int c = SendMessage(*(HWND__**)((nint)b + 32), message, wParam, lParam);
        return c;
    }
    
    /// <summary>
    /// Adds nothing of its own: it sends the same message through SendWindowMessage and returns
    /// that result.
    /// </summary>
    internal static unsafe int ForwardWindowMessage(CWnd* b, uint message, uint wParam, int lParam) {
        int c = SendWindowMessage(b, message, wParam, lParam);
        return c;
    }
    
    internal static unsafe char** GetAddress(ATL.CComBSTR* b) {
        char** c = (char**)b;
        return c;
    }
    
    internal static unsafe ATL.CComBSTR* Construct(ATL.CComBSTR* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe char* ToPointer(ATL.CComBSTR* b) {
        char* c = *(char**)b;
        return c;
    }
    
    internal static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.qn* Construct(ATL._ATL_SAFE_ALLOCA_IMPL.qn* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe void FreePointer(void* p) {
        free(p);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(ATL.CComBSTR* b) {
        int e;
        // A CComBSTR counts as empty when its string pointer is null; a valid zero-length string
        // does not count as empty.
        if (*(int*)b == 0) {
            e = 1;
        }
        else {
            e = 0;
        }
        bool c = e != 0;
        return c;
    }
    
    /// <summary>
    /// With a non-null source, the ANSI string is converted through A2WBSTR using length -1, which
    /// reads up to the terminator. A null result then raises the HRESULT that AtlThrow maps to a
    /// memory exception. A null source just leaves the string empty and raises nothing.
    /// </summary>
    internal static unsafe ATL.CComBSTR* Construct(ATL.CComBSTR* b, sbyte* pSrc) {
        if (pSrc != null) {
            *(char**)b = A2WBSTR(pSrc, -1);
            if (IsEmpty(b)) {
                AtlThrow(unchecked((int)0x8007000E));
            }
        }
        else {
            *(int*)b = 0;
        }
        ATL.CComBSTR* c = b;
        return c;
    }
    
    /// <summary>
    /// Picks the exception type from the HRESULT: the single code 0x8007000E becomes an MFC memory
    /// exception, and every other code becomes an OLE exception that carries hr.
    /// </summary>
    internal static void AtlThrow(int hr) {
        if (hr == unchecked((int)0x8007000E)) {
            AfxThrowMemoryException();
        }
        else {
            AfxThrowOleException(hr);
        }
    }
    
    internal static unsafe void Init(CXInsertNodeDlg* b, INodeListCtrl* pListControl) {
    }
    
    internal static unsafe void InitReferenced(CXInsertNodeDlg* b, INodeListCtrl* pListControl) {
    }
    
    /// <summary>
    /// CFileStatus begins with three CTime values at offsets 0, 8 and 16, each set to a zero 64-bit
    /// time.
    /// </summary>
    internal static unsafe CFileStatus* Construct(CFileStatus* b) {
        Construct((ATL.CTime*)b);
        Construct((ATL.CTime*)((nint)b + 8));
        Construct((ATL.CTime*)((nint)b + 16));
        return b;
    }
    
    internal static unsafe void Destruct(ATL.qo* b) {
        qyg((ATL.ra*)b);
    }
    
    internal static unsafe void Destruct(ATL.qp* b) {
        qyb((ATL.qy*)b);
    }
    
    internal static unsafe void Destruct(ATL.qq* b) {
        Destruct((ATL.qs*)b);
    }
    
    internal static unsafe void Destruct(ATL.qr* b) {
        qyl((ATL.lu*)b);
    }
    
    /// <summary>
    /// The qs/qq pair is torn down through its inner qw holder, and the qo, qp, qr and qt overloads
    /// each forward to the destructor of their own inner holder type in the same way.
    /// </summary>
    internal static unsafe void Destruct(ATL.qs* b) {
        qxv((ATL.qw*)b);
    }
    
    internal static unsafe void Destruct(ATL.qt* b) {
        qxr((ATL.qu*)b);
    }
    
    internal static unsafe AFX_MSGMAP* GetMessageMap(CInsertResourceGlobalVarDlg* b) {
        AFX_MSGMAP* c = qxo();
        return c;
    }
    
    internal static unsafe ATL.qv* GetInterface(ATL.qu* b) {
        ATL.qv* c = *(ATL.qv**)b;
        return c;
    }
    
    internal static unsafe IRNodeTreeSnapshot** GetAddress(ATL.qu* b) {
        IRNodeTreeSnapshot** c = (IRNodeTreeSnapshot**)b;
        return c;
    }
    
    internal static unsafe ATL.qt* Construct(ATL.qt* b) {
        Construct((ATL.qu*)b);
        return b;
    }
    
    internal static unsafe ATL.qx* GetInterface(ATL.qw* b) {
        ATL.qx* c = *(ATL.qx**)b;
        return c;
    }
    
    internal static unsafe IRDeclNode* ToPointer(ATL.qw* b) {
        IRDeclNode* c = *(IRDeclNode**)b;
        return c;
    }
    
    internal static unsafe ATL.qq* Construct(ATL.qq* b) {
        Construct((ATL.qs*)b);
        return b;
    }
    
    internal static unsafe ATL.qz* GetInterface(ATL.qy* b) {
        ATL.qz* c = *(ATL.qz**)b;
        return c;
    }
    
    internal static unsafe IRNodeCol** GetAddress(ATL.qy* b) {
        IRNodeCol** c = (IRNodeCol**)b;
        return c;
    }
    
    internal static unsafe IRNodeCol* ToPointer(ATL.qy* b) {
        IRNodeCol* c = *(IRNodeCol**)b;
        return c;
    }
    
    internal static unsafe ATL.qp* Construct(ATL.qp* b) {
        Construct((ATL.qy*)b);
        return b;
    }
    
    internal static unsafe ATL.rb* GetInterface(ATL.ra* b) {
        ATL.rb* c = *(ATL.rb**)b;
        return c;
    }
    
    internal static unsafe IRNodes** GetAddress(ATL.ra* b) {
        IRNodes** c = (IRNodes**)b;
        return c;
    }
    
    internal static unsafe IRNodes* ToPointer(ATL.ra* b) {
        IRNodes* c = *(IRNodes**)b;
        return c;
    }
    
    internal static unsafe ATL.qo* Construct(ATL.qo* b) {
        Construct((ATL.ra*)b);
        return b;
    }
    
    internal static unsafe ATL.rc* GetInterface(ATL.po* b) {
        ATL.rc* c = *(ATL.rc**)b;
        return c;
    }
    
    internal static unsafe IRNode** GetAddress(ATL.lu* b) {
        IRNode** c = (IRNode**)b;
        return c;
    }
    
    internal static unsafe IRNode* ToPointer(ATL.lu* b) {
        IRNode* c = *(IRNode**)b;
        return c;
    }
    
    internal static unsafe ATL.qr* Construct(ATL.qr* b) {
        Construct((ATL.lu*)b);
        return b;
    }
    
    internal static unsafe ATL.re* GetInterface(ATL.rd* b) {
        ATL.re* c = *(ATL.re**)b;
        return c;
    }
    
    internal static unsafe ATL.qu* Construct(ATL.qu* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe ATL.qs* Construct(ATL.qs* b) {
        Construct((ATL.qw*)b);
        return b;
    }
    
    internal static unsafe ATL.qy* Construct(ATL.qy* b) {
        *(int*)b = 0;
        return b;
    }
    
    internal static unsafe ATL.ra* Construct(ATL.ra* b) {
        *(int*)b = 0;
        return b;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqual(ATL.lu* b, IRNode* pT) {
        int e;
        if (!IsEqual(b, pT)) {
            e = 1;
        }
        else {
            e = 0;
        }
        bool c = e != 0;
        return c;
    }
    
    /// <summary>
    /// Exchanges the two raw IRNode pointers without touching reference counts, so each holder
    /// takes over the other's reference unchanged.
    /// </summary>
    internal static unsafe void Swap(ATL.lu* b, ATL.lu* other) {
        IRNode* c = *(IRNode**)b;
        *(IRNode**)b = *(IRNode**)other;
        *(IRNode**)other = c;
    }
    
    internal static unsafe ATL.lu* Construct(ATL.lu* b) {
        *(int*)b = 0;
        return b;
    }
    
    /// <summary>
    /// Unlike the parameterless overload, this one hands lp to qyv to set up the holder instead of
    /// just zeroing the slot.
    /// </summary>
    internal static unsafe ATL.qr* Construct(ATL.qr* b, IRNode* lp) {
        qyv((ATL.lu*)b, lp);
        return b;
    }
    
    internal static unsafe ATL.qw* Construct(ATL.qw* b) {
        *(int*)b = 0;
        return b;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqual(ATL.lu* b, IRNode* pT) {
        int e;
        if (*(IRNode**)b == pT) {
            e = 1;
        }
        else {
            e = 0;
        }
        bool c = e != 0;
        return c;
    }
    
    internal static unsafe ATL.CTime* Construct(ATL.CTime* b) {
        *(long*)b = 0L;
        return b;
    }
    
    internal static unsafe CRuntimeClass* GetLoginDialogClass() {
        CRuntimeClass* b = aacf();
        return b;
    }
    
    internal static unsafe void DoDataExchange(CLoginDialog* b, CDataExchange* pDX) {
        qdw((CWnd*)b, pDX);
    }
    
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLoginDialog* b) {
        AFX_MSGMAP* c = qzi();
        return c;
    }
    
    /// <summary>
    /// Reads the check state of child control 1059. An unchecked box sets the flag at offset 168 to
    /// 1, and that flag picks the argument passed to qnx along with the control stored at offset
    /// 176 (42 when set, 0 when clear). The same offset-176 control is then redrawn with flags 261
    /// so the change shows at once.
    /// </summary>
    internal static unsafe void UpdatePasswordMask(CLoginDialog* b) {
        int c;
        CButton* e = (CButton*)aack((CWnd*)b, 1059);
        if (GetCheck(e) == 0) {
            c = 1;
        }
        else {
            c = 0;
        }
        *(int*)((nint)b + 168) = c;
        if (*(int*)((nint)b + 168) != 0) {
            qnx(*(int*)((nint)b + 176), 42);
        }
        else {
            qnx(*(int*)((nint)b + 176), 0);
        }
        Redraw(*(CWnd**)((nint)b + 176), null, null, 261u);
    }
    
    internal static unsafe int Redraw(CWnd* b, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags) {
        // prgnUpdate may be null here; whatever qsw returns for it is passed on as the region
        // handle.
        int c = RedrawWindow(*(HWND__**)((nint)b + 32), lpRectUpdate, (HRGN__*)qsw((CGdiObject*)prgnUpdate), flags);
        return c;
    }
    
    internal static unsafe int GetCheck(CButton* b) {
        // Returns the raw SendMessage result for message 240 sent to the button's handle;
        // UpdatePasswordMask only tests whether it is zero.
        int c = SendMessage(*(HWND__**)((nint)b + 32), 240u, 0u, 0);
        return c;
    }
    
    /// <summary>
    /// Values that are zero or negative when read as an int pass through unchanged. Otherwise the
    /// low 16 bits are kept, 0x70000 is ORed in, and the top bit is set. Worked example: x = 5
    /// gives 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x) {
        uint c;
        if ((int)x <= 0) {
            c = x;
        }
        else {
            c = x & 65535u | 458752u | 2147483648u;
        }
        int b = (int)c;
        return b;
    }
    
    /// <summary>
    /// Multiplies in 64 bits and rejects any product above uint.MaxValue. Example: 65536 * 65536 =
    /// 4294967296, which is too big, so the HRESULT built from Win32 code 534 is returned and
    /// *piResult is left untouched. On success it returns 0.
    /// </summary>
    internal static unsafe int AtlMultiply(uint* piResult, uint iLeft, uint iRight) {
        int b;
        ulong c = (ulong)iLeft * (ulong)iRight;
        if (c > 4294967295ul) {
            b = HRESULT_FROM_WIN32(534u);
        }
        else {
            *piResult = (uint)c;
            b = 0;
        }
        return b;
    }
    
    internal static unsafe int AtlMultiplySize(uint* piResult, uint iLeft, uint iRight) {
        int b;
        ulong c = (ulong)iLeft * (ulong)iRight;
        if (c > 4294967295ul) {
            b = HRESULT_FROM_WIN32(534u);
        }
        else {
            *piResult = (uint)c;
            b = 0;
        }
        return b;
    }
    
    internal static unsafe void AtlRaiseException(uint dwExceptionCode, uint dwExceptionFlags) {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }
    
    /// <summary>
    /// Zeroes all 24 bytes of the critical section, but the section cannot be used until Init
    /// succeeds; Destruct does nothing, so Term must be called to release it.
    /// </summary>
    internal static unsafe ATL.CComCriticalSection* Construct(ATL.CComCriticalSection* b) {
        memset((void*)b, 0, 24u);
        return b;
    }
    
    internal static unsafe void Destruct(ATL.CComCriticalSection* b) {
    }
    
    /// <summary>
    /// aaei is called with 0 and 0 as its extra arguments. A zero result means failure, which is
    /// turned into an HRESULT from GetLastError; otherwise the result is 0.
    /// </summary>
    internal static unsafe int Init(ATL.CComCriticalSection* b) {
        int c = 0;
        if (aaei((_RTL_CRITICAL_SECTION*)b, 0u, 0u) == 0) {
            c = HRESULT_FROM_WIN32(GetLastError());
        }
        int e = c;
        return e;
    }
    
    internal static unsafe int Term(ATL.CComCriticalSection* b) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)b);
        int c = 0;
        return c;
    }
    
    internal static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* b) {
        HINSTANCE__* c = *(HINSTANCE__**)((nint)b + 4);
        return c;
    }
    
    /// <summary>
    /// The heap handle sits at offset 4 of CWin32Heap and is used with flags 0 for allocating,
    /// freeing and sizing.
    /// </summary>
    internal static unsafe void* Allocate(ATL.CWin32Heap* b, uint nBytes) {
        void* c = HeapAlloc(*(void**)((nint)b + 4), 0u, nBytes);
        return c;
    }
    
    internal static unsafe void Free(ATL.CWin32Heap* b, void* p) {
        // A null p is skipped, so freeing null is a no-op; the HeapFree result is thrown away.
        if (p != null) {
            int c = HeapFree(*(void**)((nint)b + 4), 0u, p);
        }
    }
    
    internal static unsafe uint GetSize(ATL.CWin32Heap* b, void* p) {
        uint c = HeapSize(*(void**)((nint)b + 4), 0u, p);
        return c;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.ro* Construct(ATL.ro* b, ATL.ro* lp) {
        rfx((ATL.vm*)b, *(int*)lp);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.rp* Construct(ATL.rp* b, ATL.rp* lp) {
        Construct((ATL.rq*)b, *(IUnknown**)lp);
        return b;
    }
    
    internal static unsafe void Destruct(ATL.rq* b) {
        rfu((ATL.vk*)b);
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* Construct(ATL.CComBSTR* b, ATL.CComBSTR* src) {
        *(char**)b = Copy(src);
        if (!IsEmpty(src) && IsEmpty(b)) {
            AtlThrow(unchecked((int)0x8007000E));
        }
        ATL.CComBSTR* c = b;
        return c;
    }
    
    /// <summary>
    /// For a non-empty string, the copy uses SysStringByteLen and SysAllocStringByteLen, so it
    /// keeps the exact byte length, including embedded nulls.
    /// </summary>
    internal static unsafe char* Copy(ATL.CComBSTR* b) {
        char* c;
        if (IsEmpty(b)) {
            c = null;
        }
        else if (*(int*)b != 0) {
            c = SysAllocStringByteLen(*(sbyte**)b, SysStringByteLen(*(char**)b));
        }
        else {
            c = SysAllocStringByteLen(null, 0u);
        }
        return c;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* Construct(ATL.CComVariant* b, ATL.CComVariant* varSrc) {
        *(short*)b = 0;
        InternalCopy(b, (tagVARIANT*)varSrc);
        return b;
    }
    
    internal static unsafe int Copy(ATL.CComVariant* b, tagVARIANT* pSrc) {
        int c = VariantCopy((tagVARIANT*)b, pSrc);
        return c;
    }
    
    /// <summary>
    /// When VariantCopy fails, the variant is left with type tag 10 and the failing HRESULT at
    /// offset 8 before the exception is raised, so the object still holds a defined value after the
    /// throw.
    /// </summary>
    internal static unsafe void InternalCopy(ATL.CComVariant* b, tagVARIANT* pSrc) {
        int c = Copy(b, pSrc);
        if (c < 0) {
            *(short*)b = 10;
            *(int*)((nint)b + 8) = c;
            AtlThrow(c);
        }
    }
    
    /// <summary>
    /// Builds the shared nil string header: the manager pointer at 0 and the two counters at 4 and
    /// 8 are zero, offset 12 starts at 2, and the two 16-bit slots at 16 and 18 are zero.
    /// </summary>
    internal static unsafe ATL.CNilStringData* Construct(ATL.CNilStringData* b) {
        *(int*)b = 0;
        *(int*)((nint)b + 12) = 2;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        *(short*)((nint)b + 16) = 0;
        *(short*)((nint)b + 18) = 0;
        return b;
    }
    
    internal static unsafe void SetManager(ATL.CNilStringData* b, ATL.IAtlStringMgr* pMgr) {
        *(ATL.IAtlStringMgr**)b = pMgr;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* Construct(ATL.CFileTimeSpan* b, ATL.CFileTimeSpan* span) {
        *(long*)b = *(long*)span;
        return b;
    }
    
    internal static int _AfxInitManaged() {
        int b = 0;
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CArchive* Construct(CArchive* b, CArchive* arSrc) {
        aaac((ATL.at*)((nint)b + 20));
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* Construct(CDumpContext* b, CDumpContext* dcSrc) {
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* Construct(ATL.CHandle* b, ATL.CHandle* h) {
        *(int*)b = 0;
        Attach(b, Detach(h));
        return b;
    }
    
    internal static unsafe void Attach(ATL.CHandle* b, void* h) {
        *(void**)b = h;
    }
    
    internal static unsafe void* Detach(ATL.CHandle* b) {
        void* c;
        void* e = *(void**)b;
        *(int*)b = 0;
        c = e;
        return c;
    }
    
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* Construct(ATL.CAtlReleaseManagedClassFactories* b) {
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CRegKey* Construct(ATL.CRegKey* b, ATL.CRegKey* key) {
        *(int*)b = 0;
        ATL.CAtlTransactionManager* c;
        // The fields at offsets 4 and 8 must be read before Detach, because Detach zeroes them.
        // They are written back after Attach, because Attach zeroes them too. Reversing either
        // step would lose both values.
        uint e = *(uint*)((nint)key + 4);
        c = *(ATL.CAtlTransactionManager**)((nint)key + 8);
        Attach(b, Detach(key));
        *(uint*)((nint)b + 4) = e;
        *(ATL.CAtlTransactionManager**)((nint)b + 8) = c;
        return b;
    }
    
    internal static unsafe HKEY__* Detach(ATL.CRegKey* b) {
        HKEY__* c;
        HKEY__* e = *(HKEY__**)b;
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        c = e;
        return c;
    }
    
    internal static unsafe void Attach(ATL.CRegKey* b, HKEY__* hKey) {
        *(HKEY__**)b = hKey;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }
    
    /// <summary>
    /// A null module gives a failure HRESULT. A first field of 0 means the module is already
    /// terminated and returns 0. Any value other than 44 is a failure. Otherwise every class atom
    /// in the array at offset 32 is unregistered for hInst, the array is emptied, the lock at
    /// offset 4 is deleted, and the first field is reset to 0, so a second call returns 0 and does
    /// nothing.
    /// </summary>
    internal static unsafe int AtlWinModuleTerm(ATL._ATL_WIN_MODULE70* pWinModule, HINSTANCE__* hInst) {
        int c;
        if (pWinModule == null) {
            c = -2147024809;
        }
        else {
            if (*(int*)pWinModule == 0) {
                c = 0;
            }
            else {
                if (*(int*)pWinModule != 44) {
                    c = -2147024809;
                }
                else {
                    for (int b = 0; b < GetSize((ATL.vb*)((nint)pWinModule + 32)); b++) {
                        UnregisterClassA(*GetAt((ATL.vb*)((nint)pWinModule + 32), b), hInst);
                    }
                    RemoveAll((ATL.vb*)((nint)pWinModule + 32));
                    Term((ATL.CComCriticalSection*)((nint)pWinModule + 4));
                    *(int*)pWinModule = 0;
                    c = 0;
                }
            }
        }
        return c;
    }
    
    /// <summary>
    /// Requires the caller to have set the first field to 44 beforehand. It zeroes offset 28 and
    /// returns the HRESULT from setting up the lock at offset 4, so a nonzero result means the lock
    /// is unusable.
    /// </summary>
    internal static unsafe int AtlWinModuleInit(ATL._ATL_WIN_MODULE70* pWinModule) {
        int b;
        if (pWinModule == null) {
            b = -2147024809;
        }
        else {
            if (*(int*)pWinModule != 44) {
                b = -2147024809;
            }
            else {
                *(int*)((nint)pWinModule + 28) = 0;
                int c = Init((ATL.CComCriticalSection*)((nint)pWinModule + 4));
                b = c;
            }
        }
        return b;
    }
    
    internal static unsafe ATL.CStringData* GetNilString(ATL.CAtlStringMgr* b) {
        // The nil string data is embedded at offset 8 of the manager; rco is run on it before its
        // address is returned.
        rco((ATL.CStringData*)((nint)b + 8));
        ATL.CStringData* c = (ATL.CStringData*)((nint)b + 8);
        return c;
    }
    
    internal static unsafe ATL.IAtlStringMgr* GetStringManager(ATL.CAtlStringMgr* b) {
        ATL.IAtlStringMgr* c = (ATL.IAtlStringMgr*)b;
        return c;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool InitializeStaticGroup1() {
        rdr();
        bool b = true;
        return b;
    }
    
    internal static void RunStaticGroup1() {
        // The flag only records that rdr ran, because InitializeStaticGroup1 always returns true;
        // RunStaticGroup2 does the same with ren, reo and dfo.
        dec = InitializeStaticGroup1();
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ta* Construct(ta* b, ta* cp) {
        Construct((ud*)b, (ud*)cp);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.SizeF* Construct(Gdiplus.SizeF* b, Gdiplus.SizeF* size) {
        *(float*)b = *(float*)size;
        *(float*)((nint)b + 4) = *(float*)((nint)size + 4);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.Size* Construct(Gdiplus.Size* b, Gdiplus.Size* size) {
        *(int*)b = *(int*)size;
        *(int*)((nint)b + 4) = *(int*)((nint)size + 4);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.PointF* Construct(Gdiplus.PointF* b, Gdiplus.PointF* point) {
        *(float*)b = *(float*)point;
        *(float*)((nint)b + 4) = *(float*)((nint)point + 4);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.Point* Construct(Gdiplus.Point* b, Gdiplus.Point* point) {
        *(int*)b = *(int*)point;
        *(int*)((nint)b + 4) = *(int*)((nint)point + 4);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.StringFormat* Construct(Gdiplus.StringFormat* b, Gdiplus.StringFormat* source) {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = (int)GdipCloneStringFormat(*(Gdiplus.GpStringFormat**)source, (Gdiplus.GpStringFormat**)b);
        return b;
    }
    
    internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* b, Gdiplus.GpPath* nativePath) {
        *(Gdiplus.GpPath**)b = nativePath;
    }
    
    /// <summary>
    /// Only a failure status is stored at offset 4, so a later Ok never overwrites an error already
    /// recorded. The status passed in is returned either way.
    /// </summary>
    internal static unsafe Gdiplus.Status SetStatus(Gdiplus.GraphicsPath* b, Gdiplus.Status status) {
        Gdiplus.Status c;
        if (status != Gdiplus.Status.Ok) {
            *(int*)((nint)b + 4) = (int)status;
            c = status;
        }
        else {
            c = status;
        }
        return c;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool InitializeStaticGroup2() {
        ren();
        reo();
        bool b = true;
        return b;
    }
    
    internal static void RunStaticGroup2() {
        dfo = InitializeStaticGroup2();
    }
    
    /// <summary>
    /// The GDI+ token at 0 and the fields at 28 and 32 start at zero. If setting up the lock at
    /// offset 4 fails, offset 32 keeps the HRESULT from GetLastError.
    /// </summary>
    internal static unsafe ATL.CImage.CInitGDIPlus* Construct(ATL.CImage.CInitGDIPlus* b) {
        *(int*)b = 0;
        *(int*)((nint)b + 28) = 0;
        *(int*)((nint)b + 32) = 0;
        if (aaei((_RTL_CRITICAL_SECTION*)((nint)b + 4), 0u, 0u) == 0) {
            *(int*)((nint)b + 32) = HRESULT_FROM_WIN32(GetLastError());
        }
        return b;
    }
    
    internal static unsafe void Destruct(ATL.CImage.CInitGDIPlus* b) {
        // ReleaseGDIPlus enters the lock at offset 4, so the lock must be deleted only after that
        // call returns.
        ReleaseGDIPlus(b);
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((nint)b + 4));
    }
    
    /// <summary>
    /// Under the lock, GDI+ is shut down only when a token is present, and the token is then
    /// cleared, so calling this twice shuts down once.
    /// </summary>
    internal static unsafe void ReleaseGDIPlus(ATL.CImage.CInitGDIPlus* b) {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)b + 4));
        if (*(int*)b != 0) {
            GdiplusShutdown((uint)(*(int*)b));
        }
        *(int*)b = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)b + 4));
    }
    
    /// <summary>
    /// The cache holds four 4-byte device-context handles; each one starts at zero, and Destruct
    /// deletes only the nonzero ones.
    /// </summary>
    internal static unsafe ATL.CImage.CDCCache* Construct(ATL.CImage.CDCCache* b) {
        for (int c = 0; c < 4; c++) {
            *(int*)((nint)b + c * 4) = 0;
        }
        return b;
    }
    
    internal static unsafe void Destruct(ATL.CImage.CDCCache* b) {
        for (int c = 0; c < 4; c++) {
            if (*(int*)((nint)b + c * 4) != 0) {
                DeleteDC(*(HDC__**)((nint)b + c * 4));
            }
        }
    }
    
    internal static void CheckError(int hr) {
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _bstr_t* Construct(_bstr_t* b, _bstr_t* s) {
        *(int*)b = *(int*)s;
        AddRef(b);
        return b;
    }
    
    internal static unsafe void AddRef(_bstr_t* b) {
        if (*(int*)b != 0) {
            rfg(*(int*)b);
        }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* Construct(_variant_t* b, _variant_t* varSrc) {
        // VariantInit puts the destination in a defined state before VariantCopy, and any negative
        // HRESULT from the copy goes through CheckError to _com_issue_error.
        VariantInit((tagVARIANT*)b);
        CheckError(VariantCopy((tagVARIANT*)b, (tagVARIANT*)varSrc));
        return b;
    }
    
    internal static unsafe void Destruct(ATL.CComTypeInfoHolder.stringdispid* b) {
        qmf((ATL.CComBSTR*)b);
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.tf* Construct(ATL.tf* b, ATL.tf* lp) {
        rfy((ATL.tx*)b, *(int*)lp);
        return b;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ud* Construct(ud* b, ud* cp) {
        *(int*)b = *(int*)cp;
        rfz(b);
        return b;
    }
    
    internal static unsafe ushort* GetAt(ATL.vb* b, int nIndex) {
        // The valid range is 0 to count - 1, with the count read from offset 4. An index outside
        // that range raises exception code 3221225612 with flags 1, and no pointer is returned.
        if (nIndex < 0 || nIndex >= *(int*)((nint)b + 4)) {
            AtlRaiseException(3221225612u, 1u);
        }
        // Each element of the array at offset 0 is a 16-bit value, so the element's address is
        // base + nIndex * 2.
        ushort* c = *(ushort**)b + nIndex;
        return c;
    }
    
    /// <summary>
    /// Frees the buffer only when one exists, and always resets the pointer, count (offset 4) and
    /// third field (offset 8) to zero, so an empty array can be cleared again safely.
    /// </summary>
    internal static unsafe void RemoveAll(ATL.vb* b) {
        if (*(int*)b != 0) {
            free(*(void**)b);
            *(int*)b = 0;
        }
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }
    
    internal static unsafe int GetSize(ATL.vb* b) {
        int c = *(int*)((nint)b + 4);
        return c;
    }
    
    internal static unsafe ATL.vb* Construct(ATL.vb* b) {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }
    
    internal static unsafe ATL.rq* Construct(ATL.rq* b, IUnknown* lp) {
        rga((ATL.vk*)b, lp);
        return b;
    }
    
    internal static unsafe int AtlAdd(uint* ptResult, uint tLeft, uint tRight) {
        int b;
        // Checks before adding so the sum cannot wrap. Example: tLeft = 4294967295 and tRight = 1
        // gives 0 < 1, so the overflow HRESULT from code 534 is returned and *ptResult is left
        // unchanged.
        if (uint.MaxValue - tLeft < tRight) {
            b = HRESULT_FROM_WIN32(534u);
        }
        else {
            *ptResult = tLeft + tRight;
            b = 0;
        }
        return b;
    }
    
    /// <summary>
    /// This and the overloads that follow it leave the object untouched; the category name is not
    /// read.
    /// </summary>
    internal static unsafe ATL.vs* Construct(ATL.vs* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.vv* Construct(ATL.vv* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.vx* Construct(ATL.vx* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.vz* Construct(ATL.vz* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wb* Construct(ATL.wb* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wd* Construct(ATL.wd* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wf* Construct(ATL.wf* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wh* Construct(ATL.wh* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wj* Construct(ATL.wj* b, sbyte* pszCategoryName) {
        return b;
    }
    
    internal static unsafe ATL.wl* Construct(ATL.wl* b, sbyte* pszCategoryName) {
        return b;
    }
}
