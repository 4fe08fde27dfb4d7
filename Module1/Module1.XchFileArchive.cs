internal unsafe partial class Module1
{
    private const int ItemStateActive = 3;
    private const int ItemStateActiveUI = 4;

    /// <summary>
    /// Returns 1 when aawr on the same object viewed as its COleDocument base gives a non-zero
    /// value and 0 otherwise, so any non-zero result from aawr becomes exactly 1.
    /// </summary>
    internal static unsafe int yay(CAxDocSrvDoc* pThis)
    {
        int num;
        if ((long)aawr((COleDocument*)pThis) != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    /// <summary>
    /// qjw is called on the archive, but its result is not used. The archive is then handed to the
    /// COleDocument-level aawq for the actual work.
    /// </summary>
    internal static unsafe void yaz(CAxDocSrvDoc* pThis, CArchive* ar)
    {
        qjw(ar);
        aawq((COleDocument*)pThis, ar);
    }

    /// <summary>
    /// Always returns null; no server item is created or looked up here.
    /// </summary>
    internal static unsafe COleServerItem* ybb(CAxDocSrvDoc* pThis)
    {
        COleServerItem* pServerItem = null;
        return pServerItem;
    }

    internal static unsafe CAxDocSrvClientItem* ybd(CAxDocSrvDoc* pThis)
    {
        // Reads the client item pointer that ybe stores. ybs reaches the document's item through
        // this getter.
        CAxDocSrvClientItem* pAxDocSrvClientItem = pThis->m_pAxDocSrvClientItem;
        return pAxDocSrvClientItem;
    }

    internal static unsafe void ybe(CAxDocSrvDoc* pThis, CAxDocSrvClientItem* pItem)
    {
        pThis->m_pAxDocSrvClientItem = pItem;
    }

    /// <summary>
    /// Sends message 128 to the window, with bBigIcon as wParam and the icon handle as lParam. The
    /// handle the window returns comes back unchanged.
    /// </summary>
    internal static unsafe HICON__* ybf(CWnd* pThis, HICON__* hIcon, int bBigIcon)
    {
        HICON__* uRetVal = SendMessage(pThis->m_hWnd, 128u, (uint)bBigIcon, hIcon);
        return uRetVal;
    }

    internal static unsafe CRuntimeClass* ybh()
    {
        CRuntimeClass* classCAxDocSrvView = aabt();
        return classCAxDocSrvView;
    }

    internal static unsafe AFX_MSGMAP* ybk(CAxDocSrvView* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ybl();
        return pThisMessageMap;
    }

    /// <summary>
    /// Draws only when the document holds a client item. With no item, nothing is painted.
    /// </summary>
    internal static unsafe void ybq(CAxDocSrvView* pThis, CDC* pDC)
    {
        if (ybs(pThis) != null)
        {
            // The drawing rectangle is read from offset 152 inside the client item and converted
            // by qma. The aspect is passed as -1 (all bits set).
            aawt((COleClientItem*)ybs(pThis), pDC, qma((CRect*)((byte*)ybs(pThis) + 152)), unchecked((tagDVASPECT)(int)(-1)));
        }
    }

    /// <summary>
    /// Reaches the client item by going from the view to its document through uml, then through
    /// ybd. The result is null whenever the document has no item set by ybe.
    /// </summary>
    internal static unsafe CAxDocSrvClientItem* ybs(CAxDocSrvView* pThis)
    {
        CAxDocSrvClientItem* pAxDocSrvClientItem = ybd((CAxDocSrvDoc*)uml((CBaseView*)pThis));
        return pAxDocSrvClientItem;
    }

    internal static unsafe int ybu(COleClientItem* pThis)
    {
        int num;
        // Both ItemStateActive (3) and ItemStateActiveUI (4) count as active. Any other state, for
        // example 2, gives 0.
        if (pThis->m_nItemState != ItemStateActive && pThis->m_nItemState != ItemStateActiveUI)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        int num2 = num;
        return num2;
    }

    internal static unsafe CRuntimeClass* ybw()
    {
        CRuntimeClass* classCChildFrameIncorporates = aani();
        return classCChildFrameIncorporates;
    }

    internal static unsafe AFX_MSGMAP* ycc(CChildFrameIncorporates* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ycd();
        return pThisMessageMap;
    }

    /// <summary>
    /// Reduces the base creation result to -1 or 0. Only a base result of exactly -1 is reported as
    /// -1, so any other value becomes 0.
    /// </summary>
    internal static unsafe int yce(CChildFrameIncorporates* pThis, tagCREATESTRUCTA* lpCreateStruct)
    {
        int num;
        if ((long)aanl((CMDIChildWndEx*)pThis, lpCreateStruct) == -1)
        {
            num = -1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    internal static unsafe void ycf(CChildFrameIncorporates* pThis, CWnd* pOldWnd)
    {
        aaww((CFrameWnd*)pThis, pOldWnd);
    }

    internal static unsafe int ycg(CChildFrameIncorporates* pThis, uint nID, int nCode, void* pExtra, AFX_CMDHANDLERINFO* pHandlerInfo)
    {
        int num = aawv((CFrameWnd*)pThis, nID, nCode, pExtra, pHandlerInfo);
        return num;
    }

    /// <summary>
    /// Turns the base result into a strict 1/0 flag: any non-zero value from aamr becomes 1.
    /// </summary>
    internal static unsafe int ych(CChildFrameIncorporates* pThis, tagCREATESTRUCTA* cs)
    {
        int num;
        if ((long)aamr((CMDIChildWndEx*)pThis, cs) != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    internal static unsafe void ycj(CChildFrameIncorporates* pThis, uint nType, int cx, int cy)
    {
        aawu((CMDIChildWndEx*)pThis, nType, cx, cy);
    }

    internal static unsafe int yck(CChildFrameIncorporates* pThis, tagMSG* pMsg)
    {
        int result;
        // Only message 261 whose wParam is exactly 18 is intercepted. Every other message,
        // including 261 with another wParam, goes to the base handler aamq.
        if (pMsg->message != 261 || checked(18u) != pMsg->wParam)
        {
            result = aamq((CMDIChildWndEx*)pThis, pMsg);
        }
        else
        {
            // For the intercepted key message, aaca runs on the frame window and 1 is returned, so
            // the base handler never sees that message.
            aaca((CWnd*)pThis);
            result = 1;
        }
        return result;
    }

    internal static unsafe void ycl(CWebBrowserDoc* pThis)
    {
    }

    internal static unsafe CRuntimeClass* ycn()
    {
        CRuntimeClass* classCWebBrowserDoc = ufx();
        return classCWebBrowserDoc;
    }

    internal static unsafe AFX_MSGMAP* ycq(CWebBrowserDoc* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ycr();
        return pThisMessageMap;
    }

    /// <summary>
    /// Returns 1 when ugh on the base document is non-zero, otherwise 0.
    /// </summary>
    internal static unsafe int ycv(CWebBrowserDoc* pThis)
    {
        int num;
        if ((long)ugh((CBaseDocument*)pThis) == 0L)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Calls qjw on the archive and ignores the result, so no document data is read or written
    /// here.
    /// </summary>
    internal static unsafe void ycw(CWebBrowserDoc* pThis, CArchive* ar)
    {
        qjw(ar);
    }

    internal static unsafe void ycy(CWebBrowserDoc* pThis, ATL.at* strRef_p)
    {
    }

    /// <summary>
    /// Returns null on every call.
    /// </summary>
    internal static unsafe COleServerItem* ycz(CWebBrowserDoc* pThis)
    {
        COleServerItem* pServerItem = null;
        return pServerItem;
    }

    internal static unsafe CWebBrowserDoc* ydg(CWebBrowserView* pThis)
    {
        CWebBrowserDoc* pWebBrowserDoc = pThis->m_pWebBrowserDoc;
        return pWebBrowserDoc;
    }

    internal static unsafe CRuntimeClass* ydi()
    {
        CRuntimeClass* classCWebBrowserView = aaxz();
        return classCWebBrowserView;
    }

    internal static unsafe AFX_MSGMAP* ydl(CWebBrowserView* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ydm();
        return pThisMessageMap;
    }

    internal static unsafe int ydr(CWebBrowserView* pThis, tagCREATESTRUCTA* cs)
    {
        int num = aaxq((CHtmlView*)pThis, cs);
        return num;
    }

    internal static unsafe void yds(CWebBrowserView* pThis, CDC* pDC)
    {
    }

    internal static unsafe void ydt(CWebBrowserView* pThis)
    {
        aavx((CFormView*)pThis);
    }

    internal static unsafe void ydw(CWebBrowserView* pThis)
    {
        ydb((CHtmlView*)pThis);
    }

    internal static unsafe void ydx(CWebBrowserView* pThis)
    {
        ydc((CHtmlView*)pThis);
    }

    internal static unsafe void ydz(CWebBrowserView* pThis)
    {
        ydd((CHtmlView*)pThis);
    }

    internal static unsafe void yea(CWebBrowserView* pThis)
    {
        ydf((CHtmlView*)pThis);
    }

    internal static unsafe void yeb(CWebBrowserView* pThis)
    {
        yde((CHtmlView*)pThis);
    }

    /// <summary>
    /// Maps a command id to a string in the CStringArray at offset 344 by subtracting 3584, so nID
    /// 3586 picks element 2. The string is then passed to ydv with every other argument zero or
    /// null.
    /// </summary>
    internal static unsafe void yed(CWebBrowserView* pThis, uint nID)
    {
        ydv(pThis, aaaf((ATL.ct*)qnz((CStringArray*)((byte*)pThis + 344), (int)nID - 3584)), 0u, null, null, null, 0u);
    }

    internal static unsafe void yee(CWebBrowserView* pThis)
    {
    }

    /// <summary>
    /// Runs a single OLE command with default execution options and zero in and out arguments. yev
    /// does the same with the select-all command id.
    /// </summary>
    internal static unsafe void yeu(CWebBrowserView* pThis)
    {
        aawz((CHtmlView*)pThis, OLECMDID.OLECMDID_FIND, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, 0, 0);
    }

    internal static unsafe void yev(CWebBrowserView* pThis)
    {
        aawz((CHtmlView*)pThis, OLECMDID.OLECMDID_SELECTALL, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, 0, 0);
    }

    internal static unsafe ATL.apm* yew(ATL.apl* pThis)
    {
        ATL.apm* baseBuffer = pThis->m_StringBuffer.m_pBaseBuffer;
        return baseBuffer;
    }

    internal static unsafe void ComboBoxPaste(CComboBox* pThis)
    {
        // Sends message 770 with zero parameters and discards the reply. The cut and copy helpers
        // below differ only in the message number (768 and 769).
        SendMessage(pThis->m_hWnd, 770u, 0u, 0);
    }

    internal static unsafe uint ComboBoxGetEditSel(CComboBox* pThis)
    {
        // Sends message 320 and returns the raw reply as an unsigned value.
        uint uRetVal = (uint)SendMessage(pThis->m_hWnd, 320u, 0u, 0);
        return uRetVal;
    }

    internal static unsafe void ComboBoxCut(CComboBox* pThis)
    {
        SendMessage(pThis->m_hWnd, 768u, 0u, 0);
    }

    internal static unsafe void ComboBoxCopy(CComboBox* pThis)
    {
        SendMessage(pThis->m_hWnd, 769u, 0u, 0);
    }

    internal static unsafe int ToolBarCtrlGetRect(CToolBarCtrl* pThis, int nID, tagRECT* lpRect)
    {
        // Sends message 1075 with the button id as wParam and the caller's RECT as lParam. The
        // window fills the RECT, and the int reply comes back unchanged.
        int uRetVal = SendMessage(pThis->m_hWnd, 1075u, unchecked((uint)nID), lpRect);
        return uRetVal;
    }

    internal static unsafe CEdit* ComboBoxExGetEditCtrl(CComboBoxEx* pThis)
    {
        // The handle returned by message 1031 is converted to a CEdit pointer by aafx.
        CEdit* pCtrl = (CEdit*)aafx(SendMessage(pThis->m_hWnd, 1031u, 0u, 0));
        return pCtrl;
    }

    internal static unsafe int ReBarSetBandInfo(CReBarCtrl* pThis, uint uBand, tagREBARBANDINFOA* prbbi)
    {
        int uRetVal = SendMessage(pThis->m_hWnd, 1030u, uBand, prbbi);
        return uRetVal;
    }

    internal static unsafe CImageList* ToolBarCtrlSetImageList(CToolBarCtrl* pThis, CImageList* pImageList)
    {
        // Sends the list's raw handle (0 for a null list, see ImageListGetSafeHandle) and wraps
        // the previous handle returned by the window with aaxk.
        CImageList* pCtrl = aaxk(SendMessage(pThis->m_hWnd, 1072u, 0u, ImageListGetSafeHandle(pImageList)));
        return pCtrl;
    }

    internal static unsafe _IMAGELIST* ImageListGetSafeHandle(CImageList* pThis)
    {
        // A null CImageList gives a zero handle instead of dereferencing, so callers may pass null
        // to clear an image list.
        int result = ((pThis != null) ? pThis->m_hImageList : 0);
        return (_IMAGELIST*)result;
    }

    internal static unsafe CImageList* ToolBarCtrlSetHotImageList(CToolBarCtrl* pThis, CImageList* pImageList)
    {
        // Same pattern as ToolBarCtrlSetImageList but with message 1076; the previous list is
        // wrapped by aaxk.
        CImageList* pCtrl = aaxk(SendMessage(pThis->m_hWnd, 1076u, 0u, ImageListGetSafeHandle(pImageList)));
        return pCtrl;
    }

    internal static unsafe uint ToolBarCtrlSetExtendedStyle(CToolBarCtrl* pThis, uint dwExStyle)
    {
        uint uRetVal = (uint)SendMessage(pThis->m_hWnd, 1108u, 0u, (int)dwExStyle);
        return uRetVal;
    }

    internal static unsafe CToolBarCtrl* ToolBarGetToolBarCtrl(CToolBar* pThis)
    {
        // The CToolBar pointer is reinterpreted directly as its CToolBarCtrl; no field is read and
        // no call is made.
        CToolBarCtrl* toolBarCtrl = (CToolBarCtrl*)pThis;
        return toolBarCtrl;
    }

    internal static unsafe int ToolBarCtrlSetButtonWidth(CToolBarCtrl* pThis, int cxMin, int cxMax)
    {
        // Packs cxMin into the low 16 bits and cxMax into the high 16 bits of lParam. For example,
        // cxMin 16 and cxMax 100 give 100 << 16 | 16 = 6553616.
        int uRetVal = SendMessage(pThis->m_hWnd, 1083u, 0u, checked((ushort)(cxMin & 0xFFFF) | unchecked((cxMax & 0xFFFF) << 16)));
        return uRetVal;
    }

    /// <summary>
    /// Calls yfo on the same pointer viewed as ISequentialStream and returns the original pointer,
    /// so the chain ends in rqv on the IUnknown base.
    /// </summary>
    internal static unsafe IStream* yfn(IStream* pThis)
    {
        yfo((ISequentialStream*)pThis);
        return pThis;
    }

    internal static unsafe ISequentialStream* yfo(ISequentialStream* pThis)
    {
        rqv((IUnknown*)pThis);
        return pThis;
    }

    /// <summary>
    /// Both counting helpers return constants: this one always 1 and yfq always 0, whatever the
    /// object's state.
    /// </summary>
    internal static unsafe uint yfp(CPadtArchiveStream* pThis)
    {
        uint result = 1u;
        return result;
    }

    internal static unsafe uint yfq(CPadtArchiveStream* pThis)
    {
        uint result = 0u;
        return result;
    }

    internal static unsafe int yfv(CPadtArchiveStream* pThis, _ULARGE_INTEGER libNewSize)
    {
        // Every stream method from here to ygc returns this same fixed negative value without
        // touching pThis or any argument. No out parameter (pcbRead, pstatstg, ppstm) is written.
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int yfw(CPadtArchiveStream* pThis, IStream* pstm, _ULARGE_INTEGER cb, _ULARGE_INTEGER* pcbRead, _ULARGE_INTEGER* pcbWritten)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int yfx(CPadtArchiveStream* pThis, uint grfCommitFlags)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int yfy(CPadtArchiveStream* pThis)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int yfz(CPadtArchiveStream* pThis, _ULARGE_INTEGER libOffset, _ULARGE_INTEGER cb, uint dwLockType)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int yga(CPadtArchiveStream* pThis, _ULARGE_INTEGER libOffset, _ULARGE_INTEGER cb, uint dwLockType)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int ygb(CPadtArchiveStream* pThis, tagSTATSTG* pstatstg, uint grfStatFlag)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe int ygc(CPadtArchiveStream* pThis, IStream** ppstm)
    {
        int result = unchecked((int)2147500033U);
        return result;
    }

    internal static unsafe void ygd(AFX_EXCEPTION_LINK* pThis)
    {
        // Runs AfxTryCleanup for the exception link; pThis itself is not read.
        AfxTryCleanup();
    }

    internal static unsafe int ygf(CPadtOnlineTuiControl* pThis, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        // The caller's class name and context are ignored: the class name comes from yge. The call
        // to aadv passes null and 0 for its last three arguments.
        int num = aadv((CWnd*)pThis, yge(pThis), lpszWindowName, dwStyle, rect, pParentWnd, nID, null, (CCreateContext*)null, 0);
        return num;
    }

    internal static unsafe void ygj(CPadtOnlineTuiControl* pThis)
    {
        aaak((CWnd*)pThis);
    }

    internal static unsafe CRuntimeClass* ygk()
    {
        CRuntimeClass* classCPadtOnlineTuiControl = aaam();
        return classCPadtOnlineTuiControl;
    }

    /// <summary>
    /// Thin wrapper over the ANSI PathRelativePathToA; the caller supplies the output buffer
    /// pszPath, and yjc is the caller that sizes it.
    /// </summary>
    internal static unsafe int ygn(sbyte* pszPath, sbyte* pszFrom, uint dwAttrFrom, sbyte* pszTo, uint dwAttrTo)
    {
        int num = PathRelativePathToA(pszPath, pszFrom, dwAttrFrom, pszTo, dwAttrTo);
        return num;
    }

    /// <summary>
    /// PathRemoveFileSpecA edits pszPath in place, so the caller's buffer must be writable.
    /// </summary>
    internal static unsafe int ygo(sbyte* pszPath)
    {
        int num = PathRemoveFileSpecA(pszPath);
        return num;
    }

    internal static unsafe AFX_MSGMAP* ygq(CPadtTuiDoc* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ygr();
        return pThisMessageMap;
    }

    internal static unsafe void ygv(CPadtTuiDoc* pThis, CArchive* ar)
    {
        qjw(ar);
    }

    internal static unsafe void ygz(ATL.avp* pThis)
    {
        aaab((ATL.at*)pThis);
    }

    /// <summary>
    /// Both steps act on the member at offset 96: yit runs first, then aaon on the same address.
    /// </summary>
    internal static unsafe void yhb(std.avq* pThis)
    {
        yit((std.avq*)((byte*)pThis + 96));
        aaon((std.mq*)((byte*)pThis + 96));
    }

    internal static unsafe void yhw(CPadtTuiDoc* pThis)
    {
        yhs(pThis);
    }

    internal static unsafe void yhz(CPadtTuiDoc* pThis)
    {
        yhr(pThis);
    }

    internal static unsafe void yia(CPadtTuiDoc* pThis)
    {
        yhq(pThis);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yih(CPadtTuiDoc* pThis)
    {
        // Forwards to yip with the fixed arguments 1 and 256 and returns its bool unchanged.
        bool result = yip(pThis, 1u, 256u);
        return result;
    }

    internal static unsafe int yio(CPadtTuiDoc* pThis)
    {
        int num;
        // Any non-zero m_nSuspendCommandDisplay counts as suspended and yields 1.
        if (pThis->m_nSuspendCommandDisplay != 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        int result = num;
        return result;
    }

    internal static unsafe int yis(std.ih* pThis, sbyte* _Ptr)
    {
        // Compares the stored characters (data from qhb, length from qgz) with the C string _Ptr,
        // whose length uko computes. The three-way result comes from yji.
        int result = yji(qhb((std.je*)pThis), (uint)(*(int*)qgz((std.je*)pThis)), _Ptr, uko(_Ptr));
        return result;
    }

    internal static unsafe int yix(std.avr* pThis)
    {
        int result;
        // With no current read position, uvw decides the result at once.
        if (aapa((std.mp*)pThis) == null)
        {
            result = uvw();
        }
        else if ((nuint)aapa((std.mp*)pThis) < (nuint)aaoy((std.mp*)pThis))
        {
            // When the position is still below the limit from aaoy, the character at that position
            // goes to uvt without changing any pointers.
            result = uvt(aapa((std.mp*)pThis));
        }
        else if ((pThis->field_3c & 4) != 0 || aaoz((std.mp*)pThis) == null || ((nuint)aaoz((std.mp*)pThis) <= (nuint)aapa((std.mp*)pThis) && (uint)pThis->field_38 <= (nuint)aapa((std.mp*)pThis)))
        {
            // uvw is also used when bit 4 of field_3c is set, when aaoz is null, or when neither
            // aaoz nor field_38 lies past the current position.
            result = uvw();
        }
        else
        {
            // field_38 is raised to aaoz when it lags behind, so it never ends up below aaoz's
            // value.
            if ((uint)pThis->field_38 < (nuint)aaoz((std.mp*)pThis))
            {
                pThis->field_38 = (int)aaoz((std.mp*)pThis);
            }
            // The area is reset with the same start and position but field_38 as its new end. The
            // character at the position is then read through uvt.
            aapi((std.mp*)pThis, aapb((std.mp*)pThis), aapa((std.mp*)pThis), (sbyte*)pThis->field_38);
            result = uvt(aapa((std.mp*)pThis));
        }
        return result;
    }

    internal static unsafe int yjb(ATL.avp* pThis)
    {
        int num;
        // The buffer is requested with the length reported by aaai. ygo edits it in place, and
        // aafk is called with -1 only after that edit, before ygo's result is returned.
        sbyte* pBase = aada((ATL.ct*)pThis, aaai((ATL.ct*)pThis));
        int num2 = ygo(pBase);
        aafk((ATL.ct*)pThis, checked(-1));
        num = num2;
        return num;
    }

    internal static unsafe int yjc(ATL.avp* pThis, sbyte* pszFrom, uint dwAttrFrom, sbyte* pszTo, uint dwAttrTo)
    {
        int num;
        // PathRelativePathToA needs an output buffer of 260 characters, which is the size
        // requested here. aafk(-1) follows the write, as in yjb.
        sbyte* pBase = aada((ATL.ct*)pThis, 260);
        int num2 = ygn(pBase, pszFrom, dwAttrFrom, pszTo, dwAttrTo);
        aafk((ATL.ct*)pThis, checked(-1));
        num = num2;
        return num;
    }

    internal static unsafe sbyte* yjd(ATL.avp* pThis)
    {
        sbyte* ppsz = aaaf((ATL.ct*)pThis);
        return ppsz;
    }

    internal static unsafe ATL.at* yje(ATL.avp* pThis)
    {
        ATL.at* simpleString = (ATL.at*)pThis;
        return simpleString;
    }

    internal static unsafe ATL.avp* yjf(ATL.avp* pThis, sbyte* pszPath)
    {
        aaac((ATL.at*)pThis, pszPath);
        return pThis;
    }

    internal static unsafe ATL.avp* yjf(ATL.avp* pThis)
    {
        aaac((ATL.at*)pThis);
        return pThis;
    }

    /// <summary>
    /// Three-way comparison of two counted character ranges. Only the shorter length is compared by
    /// ukn, and a shorter range that matches as a prefix sorts first.
    /// </summary>
    internal static unsafe int yji(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
    {
        uint num;
        if (_Left_size < _Right_size)
        {
            num = _Left_size;
        }
        else
        {
            num = _Right_size;
        }
        int result;
        uint num2 = num;
        // Example: "ab" (2) against "abc" (3) compares 2 characters. ukn returns 0, and 2 < 3 then
        // gives -1.
        int num3 = ukn(_Left, _Right, num2);
        if (num3 != 0)
        {
            result = num3;
        }
        else if (_Left_size < _Right_size)
        {
            result = -1;
        }
        else if (_Left_size > _Right_size)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe std.ih* vpe(std.ih* pThis, sbyte _Ch)
    {
        // Appends one copy of the character by calling vhe with a count of 1.
        std.ih* result = vhe(pThis, 1u, _Ch);
        return result;
    }

    internal static unsafe void yjj(std.avr* pThis)
    {
        // The buffer is freed only when bit 1 of field_3c is set; yjm sets that bit after it
        // allocates the buffer.
        if ((pThis->field_3c & 1) != 0)
        {
            sbyte* other;
            if (aaoz((std.mp*)pThis) != null)
            {
                // The end of the owned block is taken from aaox when aaoz is non-null, otherwise
                // from aaoy. The length freed is that end minus aapb.
                other = aaox((std.mp*)pThis);
            }
            else
            {
                other = aaoy((std.mp*)pThis);
            }
            qhy((std.jm*)((byte*)pThis + 64), aapb((std.mp*)pThis), (uint)((int)other - (int)aapb((std.mp*)pThis)));
        }
        // Both pointer areas are cleared and field_38 zeroed even when nothing was freed. Clearing
        // bit 1 afterwards keeps yjj from freeing the same block twice.
        aapi((std.mp*)pThis, null, null, null);
        aayc((std.mp*)pThis, null, null);
        pThis->field_38 = 0;
        pThis->field_3c &= -2;
    }

    /// <summary>
    /// Translates the mode bits into the state bits that yjm reads: mode bit 1 clear adds 4, mode
    /// bit 2 clear adds 2, mode bit 8 adds 8, and mode bit 4 adds 16.
    /// </summary>
    internal static unsafe int yjl(std.avr* pThis, int _Mode)
    {
        // Example: _Mode 10 (bits 2 and 8) has bit 1 clear and bit 2 set, giving 4 | 8 = 12. _Mode
        // 3 gives 0.
        int num = 0;
        if ((_Mode & 1) == 0)
        {
            num |= 4;
        }
        if ((_Mode & 2) == 0)
        {
            num |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            num |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            num |= 16;
        }
        int result = num;
        return result;
    }

    internal static unsafe void yjm(std.avr* pThis, sbyte* _Ptr, uint _Count, int _State)
    {
        pThis->field_38 = 0;
        pThis->field_3c = _State;
        // No buffer is allocated when _Count is 0 or when state bits 2 and 4 are both set (state &
        // 6 == 6). In that case bit 1 stays clear and yjj later frees nothing.
        if (_Count != 0u && (pThis->field_3c & 6) != 6)
        {
            sbyte* ptr = qib((std.jm*)((byte*)pThis + 64), _Count);
            qet(ptr, _Ptr, _Count);
            // field_38 records the end of the copied data, ptr + _Count, as an integer.
            pThis->field_38 = unchecked((int)((nuint)ptr + (nuint)_Count));
            // State bit 4 (from yjl when mode bit 1 is clear) skips setting the first area.
            // Otherwise that area spans the whole copy with its position at the start.
            if ((pThis->field_3c & 4) == 0)
            {
                aapi((std.mp*)pThis, ptr, ptr, checked((sbyte*)((nuint)ptr + (nuint)_Count)));
            }
            // State bit 2 skips the second area. When bit 8 or 16 is set its position starts at
            // the end of the copy, otherwise at the start.
            if ((pThis->field_3c & 2) == 0)
            {
                sbyte* other;
                if ((pThis->field_3c & 24) != 0)
                {
                    other = checked((sbyte*)((nuint)ptr + (nuint)_Count));
                }
                else
                {
                    other = ptr;
                }
                aayc((std.mp*)pThis, ptr, other, checked((sbyte*)((nuint)ptr + (nuint)_Count)));
                // If the first area was skipped, it is still given the buffer start through aapi,
                // with a null middle pointer.
                if (aapa((std.mp*)pThis) == null)
                {
                    aapi((std.mp*)pThis, ptr, null, ptr);
                }
            }
            // Marks the buffer as owned so that yjj frees it.
            pThis->field_3c |= 1;
        }
    }

    internal static unsafe std.mo* yjn(std.mo* _Istr, std.ih* _Str, sbyte _Delim)
    {
        // yjv returns its argument unchanged, so this is a direct call to abdb with the stream,
        // the target string and the delimiter.
        std.mo* result = abdb(yjv(_Istr), _Str, _Delim);
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yjo(std.ih* _Left, sbyte* _Right)
    {
        int num;
        // True only when yis reports equal contents and equal length.
        if (yis(_Left, _Right) == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    internal static unsafe void yju(avs* _Multiset)
    {
        // Follows the node chain from offset 4 until a null link. Nothing in the nodes is changed
        // or released.
        avs.CNode* ptr = *(avs.CNode**)((byte*)_Multiset + 4);
        while (ptr != null)
        {
            ptr = *(avs.CNode**)ptr;
        }
        *(int*)((byte*)_Multiset + 12) = 0;
        *(int*)((byte*)_Multiset + 16) = 0;
        *(int*)((byte*)_Multiset + 8) = 0;
        *(int*)((byte*)_Multiset + 4) = 0;
        // The value at offset 20 is passed to aadd before being zeroed, after the four fields at
        // offsets 4 to 16 are cleared.
        aadd(*(int*)((byte*)_Multiset + 20));
        *(int*)((byte*)_Multiset + 20) = 0;
    }

    internal static unsafe std.mo* yjv(std.mo* _Arg)
    {
        std.mo* result = _Arg;
        return result;
    }

    internal static unsafe void yjw(std.mo.sentry* pThis)
    {
        yjz((std.mo._Sentry_base*)pThis);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yjx(std.mo.sentry* pThis)
    {
        // The sentry counts as passed when field_4 is non-zero.
        bool result = pThis->field_4 != 0;
        return result;
    }

    internal static unsafe void ykd(CArchive* ar, int* pElements, int nCount)
    {
        int num;
        // A null pElements is accepted only when nCount is 0; any other null call ends in
        // AfxThrowInvalidArgException.
        if (nCount != 0 && pElements == null)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        if (num == 0)
        {
            AfxThrowInvalidArgException();
        }
        // qjw on the archive picks the branch: a non-zero result sends each chunk through aade,
        // zero sends it through qsj. Both loops step through the array the same way.
        if (qjw(ar) != 0)
        {
            uint num2 = unchecked((uint)nCount);
            int* cutOffArr = pElements;
            while (num2 > 0)
            {
                uint num3;
                // Chunks hold at most 536870911 ints, so chunk * 4 = 2147483644 bytes stays within
                // the checked uint product and below int.MaxValue.
                if (num2 >= 536870911u)
                {
                    num3 = 536870911u;
                }
                else
                {
                    num3 = num2;
                }
                uint num4 = num3;
                checked
                {
                    // Example: 600000000 elements run as a chunk of 536870911, then one of
                    // 63129089. The pointer advances by that many ints after each chunk, and
                    // nCount 0 makes no call.
                    aade(ar, cutOffArr, num4 * 4u);
                    num2 -= num4;
                    cutOffArr += num4;
                }
            }
        }
        else
        {
            uint num5 = unchecked((uint)nCount);
            int* ptr = pElements;
            while (num5 > 0)
            {
                uint num6;
                if (num5 >= 536870911u)
                {
                    num6 = 536870911u;
                }
                else
                {
                    num6 = num5;
                }
                uint num7 = num6;
                checked
                {
                    qsj(ar, ptr, num7 * 4u);
                    num5 -= num7;
                    ptr += num7;
                }
            }
        }
    }

    internal static unsafe void yke(CXSerializeContext* pThis, CXCHFile_Header* pHeader_p)
    {
        // Forwards to the three-argument overload with 0 as the last argument.
        yke(pThis, pHeader_p, 0);
    }

    /// <summary>
    /// Returns the same runtime class as ycn, since both call ufx.
    /// </summary>
    internal static unsafe CRuntimeClass* ykg()
    {
        CRuntimeClass* classCWebBrowserDoc = ufx();
        return classCWebBrowserDoc;
    }

    internal static unsafe void* ykm(CXCHFile_Header* pThis, uint flags)
    {
        toz(pThis);
        // toz always runs. The 12-byte block is freed only when bit 0 of flags is set, and the
        // pointer is returned in both cases.
        if ((flags & 1u) != 0u)
        {
            delete(pThis, 12u);
        }
        void* ThisAsVoid = pThis;
        return ThisAsVoid;
    }

    internal static unsafe int ykn(CDeclarationDoc* pThis)
    {
        int num;
        if ((long)ugh((CBaseDocument*)pThis) == 0L)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    internal static unsafe AFX_MSGMAP* yko(CDeclarationDoc* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ykp();
        return pThisMessageMap;
    }

    /// <summary>
    /// Copies other's contents into pThis through ylp on the shared base layout and returns pThis,
    /// so assignments can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CXCHFile_Header* ykr(CXCHFile_Header* pThis, CXCHFile_Header* other)
    {
        ylp((std.ig*)pThis, (std.ig*)other);
        return pThis;
    }

    internal static unsafe CSyVarEd* ylc(CDeclarationDoc* pThis)
    {
        // Returns null on every call; yld likewise always returns 1.
        CSyVarEd* result = null;
        return result;
    }

    internal static unsafe int yld(CDeclarationDoc* pThis)
    {
        int result = 1;
        return result;
    }

    internal static unsafe __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 yli(CDeclarationDoc* pThis)
    {
        __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 viewType = pThis->m_viewType;
        return viewType;
    }

    internal static unsafe COleServerItem* ylk(CDeclarationDoc* pThis)
    {
        COleServerItem* pServerItem = null;
        return pServerItem;
    }

    internal static unsafe void ylm(CDeclarationDoc* pThis)
    {
        // Takes the document's view from yky and passes the result of yns on that view to sot.
        CDeclarationView* cDeclarationView = yky(pThis);
        sot(yns(cDeclarationView));
    }

    internal static unsafe std.en* yln(std.ig* pThis, std.en* pResult)
    {
        // Builds an iterator at the pointer stored at offset 4 of the container data (abbu); ylo
        // does the same with the word at offset 0 (abbv).
        ylq(pResult, *abbu((std.ja*)pThis), (std._Container_base0*)abbw((std.ja*)pThis));
        return pResult;
    }

    internal static unsafe std.en* ylo(std.ig* pThis, std.en* pResult)
    {
        ylq(pResult, *abbv((std.ja*)pThis), (std._Container_base0*)abbw((std.ja*)pThis));
        return pResult;
    }

    internal static unsafe std.en* ylq(std.en* pThis, CXCHFile_Entry* _Parg, std._Container_base0* _Pvector)
    {
        // The iterator holds the element pointer in field_0, and sgi is then given the container
        // address.
        pThis->field_0 = _Parg;
        sgi((std._Iterator_base0*)pThis, (void*)_Pvector);
        return pThis;
    }

    internal static unsafe CXCHFile_Entry** abbu(std.ja* pThis)
    {
        // abbu and abbv expose adjacent words of the same block: abbv points at the first and abbu
        // at the one 4 bytes later. ylt subtracts the first from the second.
        CXCHFile_Entry** CXCHFile_EntryPtr = (CXCHFile_Entry**)((uint*)abbw(pThis) + 1u);
        return CXCHFile_EntryPtr;
    }

    internal static unsafe CXCHFile_Entry** abbv(std.ja* pThis)
    {
        CXCHFile_Entry** CXCHFile_EntryPtr = (CXCHFile_Entry**)abbw(pThis);
        return CXCHFile_EntryPtr;
    }

    internal static unsafe std.jb* abbw(std.ja* pThis)
    {
        std.jb* jbPtr = abby((std.ji*)pThis);
        return jbPtr;
    }

    internal static unsafe std.jc* abbx(std.ja* pThis)
    {
        std.jc* jcPtr = abbz((std.ji*)pThis);
        return jcPtr;
    }

    /// <summary>
    /// All three pointers are zeroed first, so a false result for _Capacity 0 leaves the container
    /// empty with no allocation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yls(std.ig* pThis, uint _Capacity)
    {
        *(int*)tpv((std.ja*)pThis) = 0;
        *(int*)tpu((std.ja*)pThis) = 0;
        *(int*)tpt((std.ja*)pThis) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // Requests above the limit from ylx (268435455 entries) go to ylw instead of
            // allocating.
            if (ylx(pThis) < _Capacity)
            {
                ylw(pThis);
            }
            else
            {
                *(CXCHFile_Entry**)tpv((std.ja*)pThis) = ylv(tpx((std.ja*)pThis), _Capacity);
                *(CXCHFile_Entry**)tpu((std.ja*)pThis) = *(CXCHFile_Entry**)tpv((std.ja*)pThis);
                *(CXCHFile_Entry**)tpt((std.ja*)pThis) = (CXCHFile_Entry*)((byte*)*(CXCHFile_Entry**)tpv((std.ja*)pThis) + (int)_Capacity * 16);
            }
            result = true;
        }
        return result;
    }

    internal static unsafe uint ylt(std.ig* pThis)
    {
        // Counts 16-byte entries between the two stored pointers: the byte difference is masked to
        // a multiple of 16 and shifted right by 4. For example, 48 bytes give 3.
        uint num = (uint)(((uint)((byte*)(*abbu((std.ja*)pThis)) - (byte*)(*abbv((std.ja*)pThis))) & 0xFFFFFFF0u) >> 4);
        return num;
    }

    internal static unsafe std.jb* abby(std.ji* pThis)
    {
        // abby and abbz only reinterpret the same address as a different view type; no offset is
        // applied.
        std.jb* jbPtr = (std.jb*)pThis;
        return jbPtr;
    }

    internal static unsafe std.jc* abbz(std.ji* pThis)
    {
        std.jc* jcPtr = (std.jc*)pThis;
        return jcPtr;
    }

    internal static unsafe std.jp* ylu(std.jp* pThis, std.jp* _Al)
    {
        yma(pThis, _Al);
        return pThis;
    }

    internal static unsafe CXCHFile_Entry* ylv(std.jc* pThis, uint _Count)
    {
        // Allocates room for _Count entries through ylz; no entries are initialized here.
        CXCHFile_Entry* result = ylz((std.jp*)pThis, _Count);
        return result;
    }

    internal static unsafe uint ylx(std.ig* pThis)
    {
        std._Nil nil = default(std._Nil);
        // The limit comes from the chain abbx → yly → ymb → ymc, which ends in the constant
        // 268435455.
        uint num = yly(abbx((std.ja*)pThis), nil);
        return num;
    }

    internal static unsafe uint yly(std.jc* pThis, std._Nil nil)
    {
        uint result = ymb((std.jp*)pThis);
        return result;
    }

    internal static unsafe CXCHFile_Entry* ylz(std.jp* pThis, uint _Count)
    {
        // Requests _Count items of 16 bytes each from qew with the flag true.
        CXCHFile_Entry* pCXCHFile_Entry = (CXCHFile_Entry*)qew(_Count, 16u, true);
        return pCXCHFile_Entry;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.jp* yma(std.jp* pThis, std.jp* _Arg)
    {
        return pThis;
    }

    internal static unsafe uint ymb(std.jp* _Al)
    {
        uint result = ymc(_Al);
        return result;
    }

    internal static unsafe uint ymc(std.jp* pThis)
    {
        // 268435455 * 16 = 4294967280, so the byte size of any allowed request still fits in 32
        // bits.
        uint result = 268435455u;
        return result;
    }

    /// <summary>
    /// ymi first sets up the allocator part through ymn and yma, which copy nothing. It then nulls
    /// all three pointers through ymm.
    /// </summary>
    internal static unsafe std.ja* ymd(std.ja* pThis, std.jc* _Al)
    {
        std._One_then_variadic_args_t _One_then_variadic_args = default(std._One_then_variadic_args_t);
        ymi((std.ji*)pThis, _One_then_variadic_args, ymh(_Al));
        return pThis;
    }

    internal static unsafe CXCHFile_Entry* yme(std.ig* pThis, std.en _First, std.en _Last, CXCHFile_Entry* _Ptr)
    {
        // Passes the range, the destination and the allocator obtained from tpx to ymj, and
        // returns ymj's result.
        CXCHFile_Entry* result = ymj(_First, _Last, _Ptr, tpx((std.ja*)pThis));
        return result;
    }

    internal static unsafe std.jc* ymf(std.jc* pThis, std.jp* _Right)
    {
        yma((std.jp*)pThis, ymk(_Right));
        return pThis;
    }

    internal static unsafe std.jc* ymh(std.jc* _Arg)
    {
        std.jc* result = _Arg;
        return result;
    }

    internal static unsafe std.ji* ymi(std.ji* pThis, std._One_then_variadic_args_t tag, std.jc* _Val1)
    {
        ymn((std.jc*)pThis, ymh(_Val1));
        ymm((std.jb*)pThis);
        return pThis;
    }

    internal static unsafe std.jp* ymk(std.jp* _Arg)
    {
        std.jp* result = _Arg;
        return result;
    }

    internal static unsafe CXCHFile_Entry* yml(std.en* pThis)
    {
        // Reads the element pointer stored in the iterator's first field.
        CXCHFile_Entry* result = *(CXCHFile_Entry**)pThis;
        return result;
    }

    internal static unsafe std.jb* ymm(std.jb* pThis)
    {
        // All three container pointers are nulled, giving an empty container with no storage.
        pThis->field_4 = null;
        pThis->field_0 = null;
        pThis->field_8 = null;
        return pThis;
    }

    internal static unsafe std.jc* ymn(std.jc* pThis, std.jc* _Right)
    {
        yma((std.jp*)pThis, (std.jp*)ymr(_Right));
        return pThis;
    }

    internal static unsafe CXCHFile_Entry* ymo(CXCHFile_Entry* _Src)
    {
        CXCHFile_Entry* result = _Src;
        return result;
    }

    internal static unsafe CXCHFile_Entry** ymq(CXCHFile_Entry** _Dest, CXCHFile_Entry* _Src)
    {
        *_Dest = _Src;
        CXCHFile_Entry** result = _Dest;
        return result;
    }

    internal static unsafe std.jc* ymr(std.jc* _Arg)
    {
        std.jc* result = _Arg;
        return result;
    }

    internal static unsafe std._Any_tag* ymu(std._Any_tag* pThis, std.ew* tag)
    {
        return pThis;
    }

    internal static unsafe void ymv(std.jc* pThis, CXCHFile_Entry* _Ptr, CXCHFile_Entry* _Count)
    {
        // ymw and ymx pass their pointers on unchanged, so the call reaches ymy with the same _Ptr
        // and _Count.
        ymx((std.jp*)pThis, _Ptr, ymw(_Count));
    }

    internal static unsafe CXCHFile_Entry* ymw(CXCHFile_Entry* _Arg)
    {
        CXCHFile_Entry* result = _Arg;
        return result;
    }

    internal static unsafe void ymx(std.jp* _Al, CXCHFile_Entry* _Ptr, CXCHFile_Entry* _Count)
    {
        ymy(_Al, _Ptr, ymw(_Count));
    }

    internal static unsafe void yna(CDeclarationView* pThis)
    {
    }

    internal static unsafe CRuntimeClass* ync()
    {
        // Returns the same runtime class as ybh, since both call aabt.
        CRuntimeClass* classCAxDocSrvView = aabt();
        return classCAxDocSrvView;
    }

    internal static unsafe void yni(CDeclarationView* pThis, CDataExchange* pDX)
    {
        qdw((CWnd*)pThis, pDX);
    }

    internal static unsafe AFX_MSGMAP* ynj(CDeclarationView* pThis)
    {
        AFX_MSGMAP* pThisMessageMap = ynk();
        return pThisMessageMap;
    }

    internal static unsafe void yno(CDeclarationView* pThis, CDC* pDC)
    {
    }

    internal static unsafe void ynq(CDeclarationView* pThis, uint nType, int cx, int cy)
    {
        // The base resize handling runs before ypc, so ypc runs after the window's own size
        // processing.
        qmc((CWnd*)pThis, nType, cx, cy);
        ypc(pThis);
    }

    internal static unsafe _GUID* ynr(CDeclarationView* pThis)
    {
        // The GUID is read from the CSyVarEd member at offset 368 of the view through wnf.
        _GUID* guidControlID = wnf((CSyVarEd*)((byte*)pThis + 368));
        return guidControlID;
    }
}
