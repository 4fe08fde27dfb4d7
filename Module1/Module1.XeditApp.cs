internal partial class Module1
{
    /// <summary>
    /// Intercepts one key message before normal pre-translation. When the message code is 261 and
    /// wParam is 18, the frame hands the message to ForwardChildToParent and returns 1, so
    /// CMDIChildWndEx.PreTranslateMessage never sees it. Every other message goes through the base
    /// class, and its result is returned unchanged.
    /// </summary>
    internal static unsafe int usi(CChildFrmSingleView* pThis, tagMSG* pMsg)
    {
        int num;
        if (pMsg->message == 261 && 18 == pMsg->wParam)
        {
            ForwardChildToParent((CWnd*)pThis);
            num = 1;
        }
        else
        {
            num = CMDIChildWndEx.PreTranslateMessage((CMDIChildWndEx*)pThis, pMsg);
        }
        return num;
    }

    internal static unsafe CRuntimeClass* usm()
    {
        // Reports CXMessageEditCtrl's own runtime class, so type queries on this control resolve
        // to that class.
        CRuntimeClass* result = CXMessageEditCtrl.GetRuntimeClass();
        return result;
    }

    internal static unsafe AFX_MSGMAP* usp(CXMessageEditCtrl* pThis)
    {
        // pThis is not read; the message map is the same for every instance.
        AFX_MSGMAP* result = CXMessageEditCtrl.GetThisMessageMap();
        return result;
    }

    internal static unsafe int usr(CXMessageEditCtrl* pThis, CPoint point)
    {
        // utm only calls CWnd.Default, so the point is ignored and the default handling of the
        // current message supplies the result.
        int result = utm((CWnd*)pThis, point);
        return result;
    }

    /// <summary>
    /// Create handler. Default creation runs first through utl, and a result of -1 from it aborts
    /// creation by returning -1 before any font or style is touched. On success the control gets
    /// its font and an extra style bit, and 0 is returned so creation continues.
    /// </summary>
    internal static unsafe int uss(CXMessageEditCtrl* pThis, tagCREATESTRUCTA* lpCreateStruct)
    {
        int result;
        if (utl((CWnd*)pThis, lpCreateStruct) == -1)
        {
            result = -1;
        }
        else
        {
            // The font object is embedded in the control at byte offset 128, so it lives exactly
            // as long as the control; the final 1 asks for an immediate redraw with the new font.
            CWnd.SetFont((CWnd*)pThis, (CFont*)((nint)pThis + 128), 1);
            // Reading the current value at index -20 and ORing 512 into it keeps every bit already
            // set; writing 512 alone would clear them.
            SetWindowLongA(pThis->m_hWnd, -20, GetWindowLongA(pThis->m_hWnd, -20) | 512);
            result = 0;
        }

        return result;
    }

    internal static unsafe int usv(CXMessageEditCtrl* pThis, uint nID, int nCode, void* pExtra, AFX_CMDHANDLERINFO* pHandlerInfo)
    {
        // Command routing goes straight to CCmdTarget, skipping any intermediate class handling.
        int result = CCmdTarget.OnCmdMsg((CCmdTarget*)pThis, nID, nCode, pExtra, pHandlerInfo);
        return result;
    }

    internal static unsafe void usw(CXMessageEditCtrl* pThis)
    {
        // Copies only the current selection; MessageEditCopyAll is the variant that selects
        // everything first.
        RichEditCopy((CRichEditCtrl*)pThis);
    }

    internal static unsafe void MessageEditCopyAll(CXMessageEditCtrl* pThis)
    {
        // The range 0 to -1 selects the whole text before the copy, and that selection is left in
        // place afterwards.
        SetSel((CRichEditCtrl*)pThis, 0, -1);
        RichEditCopy((CRichEditCtrl*)pThis);
    }

    internal static unsafe void MessageEditClearAll(CXMessageEditCtrl* pThis)
    {
        // Everything is selected so the clear below removes all text rather than just the previous
        // selection.
        SetSel((CRichEditCtrl*)pThis, 0, -1);
        // The clear is sent only while the control is writable. The control always ends up
        // read-only (1) after this call, whatever its state was before.
        RichEditSetReadOnly((CRichEditCtrl*)pThis, 0);
        RichEditClear((CRichEditCtrl*)pThis);
        RichEditSetReadOnly((CRichEditCtrl*)pThis, 1);
    }

    internal static unsafe void uta(CXMessageEditCtrl* pThis, uint nFlags, CPoint point)
    {
        // nFlags is dropped; usz receives the control itself as the window argument together with
        // the point.
        usz(pThis, (CWnd*)pThis, point);
    }

    internal static unsafe int utb(CXMessageEditCtrl* pThis, CWnd* pWnd, tagCOPYDATASTRUCT* pCopyDataStruct)
    {
        // utc only calls CWnd.Default, so the copy-data structure is never examined here.
        int result = utc((CWnd*)pThis, pWnd, pCopyDataStruct);
        return result;
    }

    internal static unsafe int utc(CWnd* pThis, CWnd* pWnd, tagCOPYDATASTRUCT* pCopyDataStruct)
    {
        int result = CWnd.Default(pThis);
        return result;
    }

    internal static unsafe CMenu* MenuGetSubMenu(CMenu* pThis, int nPos)
    {
        // GetSubMenu yields no handle when the position holds no popup. FromHandlePermanent only
        // returns an object already mapped to the handle, so callers must check for null.
        CMenu* result = CMenu.FromHandlePermanent(GetSubMenu(pThis->m_hMenu, nPos));
        return result;
    }

    internal static unsafe void WndClientToScreen(CWnd* pThis, tagPOINT* lpPoint)
    {
        // Converts the point in place; the caller's structure is overwritten with screen
        // coordinates.
        ClientToScreen(pThis->m_hWnd, lpPoint);
    }

    internal static unsafe int RichEditGetLineCount(CRichEditCtrl* pThis)
    {
        // The result of the message sent with code 186 is returned as is; no parameters are
        // passed.
        int result = SendMessage(pThis->m_hWnd, 186u, 0u, 0);
        return result;
    }

    internal static unsafe void RichEditClear(CRichEditCtrl* pThis)
    {
        // Sends code 771 with no parameters; the result is discarded.
        SendMessage(pThis->m_hWnd, 771u, 0u, 0);
    }

    internal static unsafe int RichEditSetReadOnly(CRichEditCtrl* pThis, int bReadOnly)
    {
        // The flag travels in wParam, so 0 and 1 pass straight through as the message argument.
        int result = SendMessage(pThis->m_hWnd, 207u, (uint)bReadOnly, 0);
        return result;
    }

    internal static unsafe void RichEditCopy(CRichEditCtrl* pThis)
    {
        // Sends code 769 with no parameters; it acts on the current selection, which
        // MessageEditCopyAll sets up beforehand.
        SendMessage(pThis->m_hWnd, 769u, 0u, 0);
    }

    internal static unsafe int RichEditLineFromChar(CRichEditCtrl* pThis, int nIndex)
    {
        // The character index goes in lParam while wParam stays 0.
        int result = SendMessage(pThis->m_hWnd, 1078u, 0u, nIndex);
        return result;
    }

    internal static unsafe int utl(CWnd* pThis, tagCREATESTRUCTA* lpCreateStruct)
    {
        // Like utm, utn, uto and utp, this ignores its own arguments and lets the default window
        // procedure handle the current message.
        int result = CWnd.Default(pThis);
        return result;
    }

    internal static unsafe int utm(CWnd* pThis, CPoint point)
    {
        int result = CWnd.Default(pThis);
        return result;
    }

    internal static unsafe void utn(CWnd* pThis, uint nChar, uint nRepCnt, uint nFlags)
    {
        CWnd.Default(pThis);
    }

    internal static unsafe void uto(CWnd* pThis, uint nFlags, CPoint point)
    {
        CWnd.Default(pThis);
    }

    internal static unsafe void utp(CWnd* pThis, uint nFlags, CPoint point)
    {
        CWnd.Default(pThis);
    }

    internal static unsafe int FontCreateFont(CFont* pThis, int nHeight, int nWidth, int nEscapement, int nOrientation, int nWeight, byte bItalic, byte bUnderline, byte cStrikeOut, byte nCharSet, byte nOutPrecision, byte nClipPrecision, byte nQuality, byte nPitchAndFamily, sbyte* lpszFacename)
    {
        // The new font handle is attached straight to the CFont wrapper, and the result is
        // whatever Attach reports. If CreateFontA produces no handle, that empty handle is what
        // gets attached.
        int result = CGdiObject.Attach((CGdiObject*)pThis, CreateFontA(nHeight, nWidth, nEscapement, nOrientation, nWeight, bItalic, bUnderline, cStrikeOut, nCharSet, nOutPrecision, nClipPrecision, nQuality, nPitchAndFamily, lpszFacename));
        return result;
    }

    internal static unsafe int PrinterDataGetLeftMargin(CXDocPrinterData* pThis)
    {
        // Margin values are stored in the same units that PrinterDataGetBodyRect and
        // PrinterDataGetMarginRect subtract from the scaled page size.
        int result = pThis->m_nLeftMargin;
        return result;
    }

    /// <summary>
    /// Returns the previous value. For example, a stored 500 set to 700 returns 500 and leaves 700
    /// stored.
    /// </summary>
    internal static unsafe int PrinterDataSetLeftMargin(CXDocPrinterData* pThis, int p)
    {
        int result;
        int nLeftMargin = pThis->m_nLeftMargin;
        pThis->m_nLeftMargin = p;
        result = nLeftMargin;
        return result;
    }

    internal static unsafe int PrinterDataGetRightMargin(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nRightMargin;
        return result;
    }

    /// <summary>
    /// Same swap pattern as the left margin: store the new value, return the old one.
    /// </summary>
    internal static unsafe int PrinterDataSetRightMargin(CXDocPrinterData* pThis, int p)
    {
        int result;
        int nRightMargin = pThis->m_nRightMargin;
        pThis->m_nRightMargin = p;
        result = nRightMargin;
        return result;
    }

    internal static unsafe int PrinterDataGetTopMargin(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nTopMargin;
        return result;
    }

    /// <summary>
    /// Same swap pattern: store the new value, return the old one.
    /// </summary>
    internal static unsafe int PrinterDataSetTopMargin(CXDocPrinterData* pThis, int p)
    {
        int result;
        int nTopMargin = pThis->m_nTopMargin;
        pThis->m_nTopMargin = p;
        result = nTopMargin;
        return result;
    }

    internal static unsafe int PrinterDataGetBottomMargin(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nBottomMargin;
        return result;
    }

    /// <summary>
    /// Same swap pattern: store the new value, return the old one.
    /// </summary>
    internal static unsafe int PrinterDataSetBottomMargin(CXDocPrinterData* pThis, int p)
    {
        int result;
        int nBottomMargin = pThis->m_nBottomMargin;
        pThis->m_nBottomMargin = p;
        result = nBottomMargin;
        return result;
    }

    /// <summary>
    /// Header and footer values have no setters here; serialization is the only shown path that
    /// writes them.
    /// </summary>
    internal static unsafe int PrinterDataGetHeaderMargin(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nHeaderMargin;
        return result;
    }

    internal static unsafe int PrinterDataGetHeaderSpace(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nHeaderSpace;
        return result;
    }

    internal static unsafe int PrinterDataGetFooterMargin(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nFooterMargin;
        return result;
    }

    internal static unsafe int PrinterDataGetFooterSpace(CXDocPrinterData* pThis)
    {
        int result = pThis->m_nFooterSpace;
        return result;
    }

    /// <summary>
    /// Loading and storing handle the same eight fields in the same order. Changing the order, or
    /// adding a field to only one branch, breaks reading archives written by the other branch.
    /// </summary>
    internal static unsafe void PrinterDataSerialize(CXDocPrinterData* pThis, CArchive* ar)
    {
        if (!CArchive.IsStoring(ar))
        {
            // Loading writes directly into the fields, overwriting any values set earlier.
            CArchive.op_RightShift(ar, &pThis->m_nLeftMargin);
            CArchive.op_RightShift(ar, &pThis->m_nRightMargin);
            CArchive.op_RightShift(ar, &pThis->m_nTopMargin);
            CArchive.op_RightShift(ar, &pThis->m_nBottomMargin);
            CArchive.op_RightShift(ar, &pThis->m_nHeaderMargin);
            CArchive.op_RightShift(ar, &pThis->m_nHeaderSpace);
            CArchive.op_RightShift(ar, &pThis->m_nFooterMargin);
            CArchive.op_RightShift(ar, &pThis->m_nFooterSpace);
        }
        else
        {
            CArchive.op_LeftShift(ar, pThis->m_nLeftMargin);
            CArchive.op_LeftShift(ar, pThis->m_nRightMargin);
            CArchive.op_LeftShift(ar, pThis->m_nTopMargin);
            CArchive.op_LeftShift(ar, pThis->m_nBottomMargin);
            CArchive.op_LeftShift(ar, pThis->m_nHeaderMargin);
            CArchive.op_LeftShift(ar, pThis->m_nHeaderSpace);
            CArchive.op_LeftShift(ar, pThis->m_nFooterMargin);
            CArchive.op_LeftShift(ar, pThis->m_nFooterSpace);
        }
    }

    /// <summary>
    /// Computes the printable body area. The right and bottom edges start at the device-capability
    /// values 4 and 6, each times 100, and are pulled in by the margins, while the left and top
    /// edges start at 0 and are pushed out. Example: capabilities 210 and 297 give 21000 and 29700;
    /// with left/right margins of 1000, top 1500, header space 300, header margin 500, bottom 1500,
    /// footer margin 500 and footer space 300, the result is (1000, 2300, 20000, 27400).
    /// </summary>
    internal static unsafe CRect* PrinterDataGetBodyRect(CXDocPrinterData* pThis, CRect* _Result, CDC* pDC)
    {
        int num = CDC.GetDeviceCaps(pDC, 4) * 100;
        int num2 = CDC.GetDeviceCaps(pDC, 6) * 100;
        int num3 = 0;
        int num4 = 0;
        num4 = num4 + PrinterDataGetLeftMargin(pThis);
        num -= PrinterDataGetRightMargin(pThis);
        // The top edge moves down past the top margin, the header space and the header margin. The
        // bottom edge moves up by the bottom margin, the footer margin and the footer space.
        num3 = num3 + PrinterDataGetTopMargin(pThis);
        num3 = num3 + PrinterDataGetHeaderSpace(pThis);
        num3 = num3 + PrinterDataGetHeaderMargin(pThis);
        num2 -= PrinterDataGetBottomMargin(pThis);
        num2 = num2 - PrinterDataGetFooterMargin(pThis) - PrinterDataGetFooterSpace(pThis);
        // The result is written into the caller's buffer, and that same pointer is returned so
        // calls can be chained.
        tagRECT.SetRect(_Result, num4, num3, num, num2);

        CRect* result = _Result;
        return result;
    }

    /// <summary>
    /// Like the body rectangle but with only the four page margins, so header and footer space stay
    /// inside the result. Here num3 holds the left edge and num4 the top, which SetRect still
    /// receives in left, top, right, bottom order.
    /// </summary>
    internal static unsafe CRect* PrinterDataGetMarginRect(CXDocPrinterData* pThis, CRect* _Result, CDC* pDC)
    {
        int num = CDC.GetDeviceCaps(pDC, 4) * 100;
        int num2 = CDC.GetDeviceCaps(pDC, 6) * 100;
        int num3 = 0;
        int num4 = 0;
        num3 = num3 + PrinterDataGetLeftMargin(pThis);
        num -= PrinterDataGetRightMargin(pThis);
        num4 = num4 + PrinterDataGetTopMargin(pThis);
        num2 -= PrinterDataGetBottomMargin(pThis);
        tagRECT.SetRect(_Result, num3, num4, num, num2);

        CRect* result = _Result;
        return result;
    }

    internal static unsafe CRect* RectMillimetersToHundredths(CRect* _Result, CRect* rect)
    {
        // Each edge is scaled by 100; for example 25 becomes 2500.
        tagRECT.SetRect(_Result, rect->left * 100, rect->top * 100, rect->right * 100, rect->bottom * 100);

        CRect* result = _Result;
        return result;
    }

    internal static unsafe CRect* RectHundredthsToMillimeters(CRect* _Result, CRect* rect)
    {
        // Integer division truncates toward zero: 2599 becomes 25 and -150 becomes -1. A round
        // trip through both helpers can therefore lose up to 99 units per edge.
        tagRECT.SetRect(_Result, rect->left / 100, rect->top / 100, rect->right / 100, rect->bottom / 100);

        CRect* result = _Result;
        return result;
    }

    internal static unsafe void uux(CPageSetupDialog* pThis)
    {
        // Delegates to the common-dialog handler that applies print settings.
        CCommonDialog.OnApplyPrintSettings((CCommonDialog*)pThis);
    }

    /// <summary>
    /// Dialog paint hook. For message 1027 it reads wParam as a device context and lParam as a
    /// rectangle pointer, draws that rectangle with a one-pixel pen of style 3 in system colour 13,
    /// and returns 1 to mark the message handled. Every other message returns 0.
    /// </summary>
    internal static unsafe uint PaintHook(HWND__* hwndDlg, uint uMsg, uint wParam, int lParam)
    {
        tagRECT* ptr;
        HDC__* hdc;
        uint result;
        if (uMsg == 1027)
        {
            hdc = (HDC__*)wParam;
            ptr = (tagRECT*)lParam;
            void* value;
            uint sysColor = GetSysColor(13);
            value = (void*)SelectObject(hdc, (void*)CreatePen(3, 1, sysColor));
            Rectangle(hdc, ptr->left, ptr->top, ptr->right, ptr->bottom);
            // Putting the previously selected object back leaves the device context as it was
            // received.
            SelectObject(hdc, value);
            result = 1u;
        }
        else
        {
            result = 0u;
        }
        return result;
    }

    internal static unsafe void uve(aq* pThis)
    {
        // Tears down the object through its pointer-array base.
        CPtrArray.Dtor((CPtrArray*)pThis);
    }

    internal static unsafe bool uvh(CXeditApp* pThis)
    {
        // Any nonzero flag counts as true.
        bool result = pThis->m_bNewProjectIsNecessary != 0;
        return result;
    }

    internal static unsafe int uvj(CCuCloseDlg* pThis)
    {
        int result = pThis->m_nCloseSelection;
        return result;
    }

    internal static unsafe void uvk(CBrwTreeCtrl* pThis)
    {
        // PostMessageA queues code 91 with wParam 1 and returns before the tree control processes
        // it.
        CWnd.PostMessageA((CWnd*)pThis, 91u, 1u, 0);
    }

    internal static unsafe void uvl(CBrwTreeCtrl* pThis)
    {
        // Same as uvk but posts code 90.
        CWnd.PostMessageA((CWnd*)pThis, 90u, 1u, 0);
    }

    internal static unsafe void uvn(CXTreeWindow* pThis)
    {
        // The tree control is embedded in CXTreeWindow at byte offset 872, and uvn, uvo and uvp
        // all reach it through that offset.
        uvk((CBrwTreeCtrl*)((nint)pThis + 872));
    }

    internal static unsafe void uvo(CXTreeWindow* pThis)
    {
        uvl((CBrwTreeCtrl*)((nint)pThis + 872));
    }

    internal static unsafe int uvp(CXTreeWindow* pThis)
    {
        int result = uvm((CBrwTreeCtrl*)((nint)pThis + 872));
        return result;
    }

    internal static unsafe void uvq()
    {
        // Destroys the settings singleton held in ebk, using flag 1 so it is destroyed and freed.
        // ebk is then cleared, so a second call finds null and does nothing.
        CSettingsSingleton* obj = ebk;
        void* ptr;
        if (obj != null)
        {
            ptr = uvr(obj, 1u);
        }
        else
        {
            ptr = (void*)0;
        }
        ebk = null;
    }

    /// <summary>
    /// The destructor always runs, but the memory is freed only when bit 0 of _Flags is set. The
    /// original pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* uvr(CSettingsSingleton* pThis, uint _Flags)
    {
        CSettingsSingleton.Dtor(pThis);
        if ((_Flags & 1) != 0)
        {
            operator_delete((void*)pThis);
        }
        void* result = pThis;
        return result;
    }

    internal static unsafe sbyte* qev(sbyte* _First, uint _Count, sbyte _Ch)
    {
        // Fills _Count bytes with _Ch and returns _First, following memset.
        sbyte* result = (sbyte*)memset((void*)_First, _Ch, _Count);
        return result;
    }

    internal static unsafe sbyte uvs(int* _Meta)
    {
        // Keeps only the low 8 bits as a signed value; for example 200 becomes -56.
        sbyte result = (sbyte)(*_Meta);
        return result;
    }

    internal static unsafe int uvt(sbyte* _Ch)
    {
        // The byte is read as unsigned, so -56 becomes 200. This is the reverse of uvs for values
        // in the range 0 to 255.
        int result = (byte)(*_Ch);
        return result;
    }

    /// <summary>
    /// True exactly when the two pointed-to values are equal.
    /// </summary>
    internal static unsafe bool uvu(int* _Left, int* _Right)
    {
        int num;
        if (*_Left == *_Right)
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

    /// <summary>
    /// uvw supplies -1 as a special value. Any other input is returned unchanged (65 stays 65). For
    /// -1 the result is 1 only if uvw() were 0, so with the shown uvw it is 0.
    /// </summary>
    internal static unsafe int uvv(int* _Meta)
    {
        int result;
        if (*_Meta != uvw())
        {
            result = *_Meta;
        }
        else
        {
            int num;
            if (uvw() == 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }

            result = num;
        }
        return result;
    }

    internal static int uvw()
    {
        int result = -1;
        return result;
    }

    internal static unsafe bool uvx(CMainFrame* pThis)
    {
        byte b;
        // Any nonzero setting counts as true.
        if (pThis->m_nShowToolTips != 0)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        bool result = b != 0;
        return result;
    }

    /// <summary>
    /// fgetc returns -1 at end of file or on error. In that case the result is false and *_Byte is
    /// left untouched; otherwise the low 8 bits are stored and the result is true.
    /// </summary>
    internal static unsafe bool uwa(sbyte* _Byte, _iobuf* _File)
    {
        bool result;
        int num = fgetc(_File);
        if (num == -1)
        {
            result = false;
        }
        else
        {
            *_Byte = (sbyte)num;
            result = true;
        }

        return result;
    }

    internal static unsafe bool uwb(sbyte _Byte, _iobuf* _File)
    {
        int num;
        // True unless fputc reports -1.
        if (fputc(_Byte, (_iobuf*)_File) != -1)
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

    internal static unsafe bool uwc(sbyte* _Byte, _iobuf* _File)
    {
        int num;
        // The cast to byte passes the character as 0 to 255, so a negative char such as -1 is
        // pushed back as 255 instead of being taken as the -1 that ungetc refuses.
        if (ungetc((byte)(*_Byte), (_iobuf*)_File) != -1)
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

    internal static unsafe int uwf(CXApplicationImpl* pThis, _GUID* iid, void** ppvObject)
    {
        // The interface lookup uses the entry table returned by uwg, with the object itself as the
        // base address.
        int result = CXApplicationImpl.InternalQueryInterface((void*)pThis, uwg(), iid, ppvObject);
        return result;
    }

    internal static unsafe ATL.amz* uwh(ATL.amz* _This)
    {
        // Runs the IDispatch destructor on the object through uwi and returns the same pointer.
        uwi((IOpenPCS*)_This);
        return _This;
    }

    internal static unsafe IOpenPCS* uwi(IOpenPCS* _This)
    {
        IDispatch.Dtor((IDispatch*)_This);
        return _This;
    }

    internal static unsafe void uwj(CCxMultiDocTemplate* pThis, sbyte* lpstrStrings)
    {
        // Assigns the strings to the string member at byte offset 132 of the template.
        ATL.at.Assign((ATL.at*)((nint)pThis + 132), lpstrStrings);
    }

    internal static unsafe void uyf(CXEditModule* pThis)
    {
        ATL.CComModule.Dtor((ATL.CComModule*)pThis);
    }

    internal static unsafe int uyh(CXEditModule* pThis)
    {
        // Always reports 0 after unlocking, independent of the remaining lock count.
        AfxOleUnlockApp();
        int result = 0;
        return result;
    }

    internal static unsafe int uyi(CXEditModule* pThis)
    {
        // Always reports 1 after locking.
        AfxOleLockApp();
        int result = 1;
        return result;
    }

    /// <summary>
    /// Scans p1 for the first character that also appears in the set p2, and returns a pointer just
    /// past that match via CharNextA. For example, p1 "ab;cd" with p2 ";," returns a pointer to
    /// "cd". The result is null when p1 is empty or nothing matches.
    /// </summary>
    internal static unsafe sbyte* uyj(CXEditModule* pThis, sbyte* p1, sbyte* p2)
    {
        sbyte* ptr2;
        while (*p1 != 0)
        {
            ptr2 = p2;
            while (*ptr2 != 0)
            {
                if (*p1 == *ptr2)
                {
                    return CharNextA(p1);
                }
                ptr2 = CharNextA(ptr2);
            }
            p1 = (sbyte*)((nint)p1 + 1);
        }
        return null;
    }

    internal static unsafe AFX_MSGMAP* uyk(CXeditApp* pThis)
    {
        // pThis is not read; the map is shared by all instances.
        AFX_MSGMAP* result = CXeditApp.GetThisMessageMap();
        return result;
    }

    internal static unsafe void uyp(COleTemplateServer* pThis)
    {
        COleObjectFactory.Dtor((COleObjectFactory*)pThis);
    }

    internal static unsafe int uyt(CXeditApp* pThis, CException* e, tagMSG* pMsg)
    {
        // Message filtering is left entirely to CWinApp.
        int result = CWinApp.ProcessMessageFilter((CWinApp*)pThis, e, pMsg);
        return result;
    }

    internal static unsafe void uzj(CXeditApp* pThis, ATL.at* sPCDFilePath_o, ATL.at* sConnectionName_o)
    {
        // Copies the two strings stored at byte offsets 280 and 284 into the caller's output
        // strings.
        ATL.at.Assign(sPCDFilePath_o, (ATL.at*)((nint)pThis + 280));
        ATL.at.Assign(sConnectionName_o, (ATL.at*)((nint)pThis + 284));
    }

    internal static unsafe void uzs(CXeditApp* pThis)
    {
        // vby runs before uzt, and uzt's return value is discarded.
        vby(pThis);
        uzt(pThis);
    }

    internal static unsafe void vaa(CXeditApp* pThis)
    {
        // The printer data is embedded in the application object at byte offset 364.
        uuw((CXDocPrinterData*)((nint)pThis + 364));
    }

    internal static unsafe int vat(CXeditApp* pThis, bool fUpdateCatalogs)
    {
        int result;
        // The menu manager is initialized only while the global fInitialize_g is false; otherwise
        // success (1) is reported without calling it.
        if (!fInitialize_g)
        {
            result = CXMenuManager.DmWizInitialize(pThis->m_pMenuManager, fUpdateCatalogs);
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe int vau(CXeditApp* pThis)
    {
        int result = 1;
        return result;
    }

    internal static unsafe uint vay(CXeditApp* pThis, uint dwData, uint nCmd)
    {
        // The data value comes back unchanged, whatever the command.
        uint result = dwData;
        return result;
    }

    internal static unsafe void vbb(CXeditApp* pThis, CMenu* pMainMenu_i)
    {
        // Goes through the top-level positions of the main menu and, for each one with a popup,
        // looks at that popup's last item.
        int num4 = GetMenuItemCount(pMainMenu_i);
        for (int num = 0; num < num4; num++)
        {
            CMenu* ptr = MenuGetSubMenu(pMainMenu_i, num);
            // Positions without a popup are skipped.
            if (0 != (nint)ptr)
            {
                int num2 = GetMenuItemCount(ptr);
                int num3 = num2 - 1;
                while (num3 >= 0)
                {
                    uint nState = GetMenuState(ptr, (uint)(num2 - 1), 1024u);
                    uint nItemId = GetMenuItemID(ptr, num2 - 1);
                    // The loop keeps removing only while the last item's state is 2051 or its ID
                    // is 0; any other item stops it.
                    if (2051 != nState && 0 != nItemId)
                    {
                        break;
                    }
                    DeleteMenu(ptr, (uint)num3, 1024u);
                    num--;
                }
            }
        }
    }

    internal static unsafe CXTreeWindow* vbf(CXeditApp* pThis)
    {
        CXTreeWindow* result = pThis->m_pWndTree;
        return result;
    }

    internal static unsafe int vbg(CXeditApp* pThis)
    {
        int result;
        // The int at byte offset 92 acts as a handle, and 0 means none is present. In that case
        // vbg and vbi return 0 and vbh returns 1 without calling further.
        if (0 != *(int*)((nint)pThis + 92))
        {
            result = vqo(*(int*)((nint)pThis + 92));
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe int vbh(CXeditApp* pThis)
    {
        int num = 1;
        if (0 != *(int*)((nint)pThis + 92))
        {
            num = vqp(*(int*)((nint)pThis + 92));
            // vbr runs only when the handle is present, after vqp has produced the result.
            vbr(pThis);
        }
        int result = num;
        return result;
    }

    internal static unsafe int vbi(CXeditApp* pThis, int nDocTemplateId)
    {
        int result;
        if (0 != *(int*)((nint)pThis + 92))
        {
            result = vqq(*(int*)((nint)pThis + 92), nDocTemplateId);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe void vbn(std.apc* pThis)
    {
        // The member at offset 112 is cleaned up by vfw before its destructor runs.
        vfw((std.apc*)((nint)pThis + 112));
        std.mq.Dtor((std.mq*)((nint)pThis + 112));
    }

    internal static unsafe int vbp(CXeditApp* pThis, bool fAlwaysOpenAproject)
    {
        int result;
        // When a project must be opened, uzt is called again as long as it returns 2, and the
        // result is 1 whatever the final value. For example, returns of 2, 2, 0 mean three calls
        // and a result of 1. The loop does not end while uzt keeps returning 2.
        if (fAlwaysOpenAproject)
        {
            do
            {
            }
            while (2 == uzt(pThis));
            result = 1;
        }
        else
        {
            int num;
            // Without the forced mode, uzt is called once and success means it returned exactly 1.
            if (1 == uzt(pThis))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = num;
        }
        return result;
    }

    internal static unsafe void vbw(CXeditApp* pThis)
    {
        vbx(pThis);
    }

    internal static unsafe void vcc(CXeditApp* pThis)
    {
        // The int at byte offset 32 is passed through vwe before the call; the handlers up to vet
        // below follow the same pattern, each with a different target function.
        xwf(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vcf(CXeditApp* pThis)
    {
        uvp(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vci(CXeditApp* pThis)
    {
        xvu(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vcl(CXeditApp* pThis)
    {
        xwj(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vco(ATL.apd* pThis)
    {
        vfd((ATL.apg*)pThis);
    }

    internal static unsafe void vcr(CXeditApp* pThis)
    {
        xwm(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vct(CXeditApp* pThis)
    {
        xwo(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vcv(CXeditApp* pThis)
    {
        xwp(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vcx(CXeditApp* pThis)
    {
        // Both checks are independent: xxg runs when xxh is nonzero, then xxi is checked after
        // that, so both actions can happen in one call.
        CMainFrame* ptr = pThis->m_pMainWnd;
        if (xxh(vwe(ptr)) != 0)
        {
            xxg(vwe(ptr));
        }
        if (xxi(vwe(ptr)) != 0)
        {
            xxf(vwe(ptr));
        }
    }

    internal static unsafe void vcz(CXeditApp* pThis)
    {
        xxj(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vdd(CXeditApp* pThis)
    {
        xxm(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe int vdi(CXeditApp* pThis)
    {
        // Reads a 16-bit value at byte offset 2 of the global project settings and sign-extends
        // it, so 0xFFFF becomes -1.
        int result = *(short*)((nint)pProjectSettings_g + 2);
        return result;
    }

    internal static unsafe void vdl(CXeditApp* pThis)
    {
        xxx(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vdn(CXeditApp* pThis)
    {
        xyi(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vdq(CXeditApp* pThis)
    {
        xyj(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe int vdt(CXeditApp* pThis, sbyte* lpszCommand)
    {
        int result;
        // Short-circuit order matters: OnDDECommand runs only when a main window exists and vvl
        // reports 0 for it. The result is 1 only when the command was handled.
        if ((nint)pThis->m_pMainWnd != 0 && 0 == vvl(pThis->m_pMainWnd) && CWinApp.OnDDECommand((CWinApp*)pThis, lpszCommand) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe void vdx(CXeditApp* pThis)
    {
        xyq(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vdy(CXeditApp* pThis)
    {
        xyr(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void ved(CXeditApp* pThis)
    {
        // The object at byte offset 3104 serves both ved and vee.
        vjv((bb*)((nint)pThis + 3104));
    }

    internal static unsafe int vee(CXeditApp* pThis)
    {
        int result = vjs((bb*)((nint)pThis + 3104));
        return result;
    }

    internal static unsafe void veg(CXeditApp* pThis)
    {
        uvo(vbf(pThis));
    }

    internal static unsafe void veh(CXeditApp* pThis)
    {
        uvn(vbf(pThis));
    }

    /// <summary>
    /// Splits sPath into its parts, with the drive buffer sized 3 and the others 256. For example,
    /// "C:\dir\file.txt" gives "C:", "\dir\", "file" and ".txt".
    /// </summary>
    internal static unsafe void ven(CXeditApp* pThis, ATL.at* sPath, ATL.at* sDrive, ATL.at* sDirectory, ATL.at* sFileName, ATL.at* sExtention)
    {
        _splitpath(ATL.at.op_string(sPath), ATL.at.GetBuffer(sDrive, 3), ATL.at.GetBuffer(sDirectory, 256), ATL.at.GetBuffer(sFileName, 256), ATL.at.GetBuffer(sExtention, 256));
        // ReleaseBuffer(-1) recomputes each length from the terminating null; it must run before
        // the strings are used again.
        ATL.at.ReleaseBuffer(sDrive, -1);
        ATL.at.ReleaseBuffer(sDirectory, -1);
        ATL.at.ReleaseBuffer(sFileName, -1);
        ATL.at.ReleaseBuffer(sExtention, -1);
    }

    internal static unsafe void veo(CXeditApp* pThis, ATL.at* sPath, ATL.at* sDrive, ATL.at* sDirectory, ATL.at* sFileName, ATL.at* sExtention)
    {
        // The reverse of ven: the parts are joined into a 260-character buffer, which is then
        // released so its length matches the new text.
        _makepath(ATL.at.GetBuffer(sPath, 260), ATL.at.op_string(sDrive), ATL.at.op_string(sDirectory), ATL.at.op_string(sFileName), ATL.at.op_string(sExtention));
        ATL.at.ReleaseBuffer(sPath, -1);
    }

    internal static unsafe void vet(CXeditApp* pThis)
    {
        xzh(vwe(*(int*)((nint)pThis + 32)));
    }

    internal static unsafe void vex(std.ape* pThis)
    {
        // Same cleanup order as vbn, but for the member at offset 120.
        vft((std.ape*)((nint)pThis + 120));
        std.mq.Dtor((std.mq*)((nint)pThis + 120));
    }

    internal static unsafe ATL.apf* vez(ATL.ajp* _This)
    {
        // Returns the interface pointer stored in the first 4 bytes of the wrapper.
        ATL.apf* result = (ATL.apf*)(*(int*)_This);
        return result;
    }

    internal static unsafe IRDataSrc** vfa(ATL.ajp* _This)
    {
        // Returns the address of the stored pointer slot itself rather than its value, so a callee
        // can write a new interface into it.
        IRDataSrc** result = (IRDataSrc**)_This;
        return result;
    }

    internal static unsafe ATL.ajo* srr(ATL.ajo* _This)
    {
        // Construction only zeroes the stored pointer, through srv.
        srv((ATL.ajp*)_This);
        return _This;
    }

    internal static unsafe ATL.aph* vfb(ATL.apg* _This)
    {
        // Reads the stored pointer the same way as vez.
        ATL.aph* result = (ATL.aph*)(*(int*)_This);
        return result;
    }

    internal static unsafe IUserNode** vfc(ATL.apg* _This)
    {
        // Returns the slot's address, like vfa.
        IUserNode** result = (IUserNode**)_This;
        return result;
    }

    internal static unsafe ATL.apd* vfe(ATL.apd* _This)
    {
        // Initialization zeroes the slot through vgx.
        vgx((ATL.apg*)_This);
        return _This;
    }

    internal static unsafe OpenPCSLib.IOpenPCS* vfh(apj* _This)
    {
        // An empty pointer raises a COM error with the fixed code instead of returning null.
        if (*(int*)_This == 0)
        {
            _com_issue_error(-2147467261);
        }
        OpenPCSLib.IOpenPCS* result = (OpenPCSLib.IOpenPCS*)(*(int*)_This);
        return result;
    }

    internal static unsafe void vfi(apj* pThis)
    {
        vgy(pThis);
    }

    internal static unsafe apj* vfj(apj* pThis)
    {
        *(int*)pThis = 0;
        return pThis;
    }

    internal static unsafe IProjectData** vfk(ATL.po* _This)
    {
        // Returns the slot's address so it can receive an interface.
        IProjectData** result = (IProjectData**)_This;
        return result;
    }

    internal static unsafe ATL.pq* tzq(ATL.pq* _This)
    {
        // Initialization zeroes the slot through tzs.
        tzs((ATL.po*)_This);
        return _This;
    }

    internal static unsafe int vfo(ATL.amz* _This, uint* pctinfo)
    {
        int result;
        // A null output pointer gets the fixed error code; otherwise 1 is written and 0 (success)
        // is returned.
        if (pctinfo == null)
        {
            result = -2147467261;
        }
        else
        {
            *pctinfo = 1;
            result = 0;
        }
        return result;
    }

    internal static unsafe int vfp(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        // A null pv is routed to vha, which receives null explicitly; anything else goes to vgz.
        if (pv == null)
        {
            result = vha(null, riid, ppv);
        }
        else
        {
            result = vgz(pv, riid, ppv);
        }

        int result2 = result;
        return result2;
    }

    internal static unsafe sbyte* vfq()
    {
        sbyte* result = null;
        return result;
    }

    internal static unsafe void vfy(std.app* pThis, std.locale* _Loc)
    {
        // Applies the locale by passing what vjz derives from _Loc to vhh.
        vhh(pThis, vjz(_Loc));
    }

    internal static unsafe std.mp* vga(std.app* pThis, sbyte* _Buffer, long _Count)
    {
        std.mp* result = null;
        // Nothing happens unless a file is attached at byte offset 76; in that case null is
        // returned.
        if (*(int*)((nint)pThis + 76) != 0)
        {
            int num;
            // Buffering mode 4 is chosen only when both the buffer is null and the count is 0; any
            // other combination uses mode 0.
            if (_Buffer == null && _Count == 0L)
            {
                num = 4;
            }
            else
            {
                num = 0;
            }
            // The 64-bit count is cut to 32 bits here. Only when setvbuf succeeds (returns 0) is
            // the stream reinitialized and returned; on failure the result stays null.
            if (setvbuf(*(int*)((nint)pThis + 76), _Buffer, num, (uint)_Count) == 0)
            {
                vhj(pThis, *(int*)((nint)pThis + 76), std.app._Initfl._Openfl);
                result = (std.mp*)pThis;
            }
        }
        return result;
    }

    internal static unsafe void vgh(std.app* pThis)
    {
        // Unlocking is skipped when no file is attached; vgi below guards locking the same way.
        if (*(int*)((nint)pThis + 76) != 0)
        {
            _unlock_file(*(int*)((nint)pThis + 76));
        }
    }

    internal static unsafe void vgi(std.app* pThis)
    {
        if (*(int*)((nint)pThis + 76) != 0)
        {
            _lock_file(*(int*)((nint)pThis + 76));
        }
    }

    internal static unsafe long vgk(std.nd* _This)
    {
        // The result is the sum of the two 64-bit values at offsets 0 and 8.
        long result = *(long*)_This + *(long*)((nint)_This + 8);
        return result;
    }

    internal static unsafe bool vgm(apq* pThis, int @null)
    {
        // Any nonzero argument raises the fixed COM error, so only a comparison against 0 is
        // accepted; the result is true when the stored pointer is 0.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        int num;
        if (*(int*)pThis == 0)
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

    internal static unsafe Siemens_PTD_Sicam_PAS_ControlUnit.IControlUnitOpenPcs* vgn(apq* _This)
    {
        // Same guard as vfh: an empty pointer raises the error.
        if (*(int*)_This == 0)
        {
            _com_issue_error(-2147467261);
        }
        Siemens_PTD_Sicam_PAS_ControlUnit.IControlUnitOpenPcs* result = (Siemens_PTD_Sicam_PAS_ControlUnit.IControlUnitOpenPcs*)(*(int*)_This);
        return result;
    }

    internal static unsafe void vgo(apq* pThis)
    {
        vhq(pThis);
    }

    internal static unsafe apq* vgp(apq* pThis, int @null)
    {
        // Like vgm, a nonzero argument raises the error; otherwise vhr is called with 0.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        apq* result = vhr(pThis, 0);
        return result;
    }

    internal static unsafe apq* vgq(apq* pThis)
    {
        *(int*)pThis = 0;
        return pThis;
    }

    internal static unsafe CAXDocInfo** vgr(aq* pThis, int nIndex)
    {
        // Returns the address of element nIndex, looked up through vlj, so the caller can read or
        // replace the entry.
        CAXDocInfo** result = (CAXDocInfo**)vlj((CPtrArray*)pThis, nIndex);
        return result;
    }

    internal static unsafe void vgs(apb* pThis)
    {
        vht(pThis);
    }

    internal static unsafe apb* vgt(apb* pThis, IDispatch* pInterface, bool fAddRef)
    {
        *(int*)pThis = (int)pInterface;
        if (fAddRef)
        {
            vhs(pThis);
        }
        return pThis;
    }

    internal static unsafe bool rhx(sbyte* psz1, ATL.at* str2)
    {
        int num;
        // True when Compare reports a difference, meaning the strings are not equal.
        if (ATL.at.Compare(str2, psz1) != 0)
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

    internal static unsafe ATL.ajp* srv(ATL.ajp* _This)
    {
        *(int*)_This = 0;
        return _This;
    }

    internal static unsafe ATL.apg* vgx(ATL.apg* _This)
    {
        *(int*)_This = 0;
        return _This;
    }

    internal static unsafe ATL.po* tzs(ATL.po* _This)
    {
        *(int*)_This = 0;
        return _This;
    }

    internal static unsafe sbyte* vhb(std.apt* _This)
    {
        // Converts through vij.
        sbyte* result = vij((std.apx*)_This);
        return result;
    }

    internal static unsafe uint vhc(std.ih* _This)
    {
        // Returns the 32-bit value that qgz yields for this string.
        uint result = (uint)(*(int*)qgz((std.je*)_This));
        return result;
    }

    internal static unsafe std.apt* vhd(std.ih* _This, std.apt* _Result)
    {
        // Builds the result iterator from abaw's value combined with abaz(ptr), with ptr as the
        // container base, and returns the caller's buffer.
        std.jj* ptr = abba((std.je*)_This);
        vik(_Result, vil(abaw((std.je*)_This), abaz(ptr)), (std._Container_base0*)ptr);
        std.apt* result = _Result;
        return result;
    }

    internal static unsafe std.ih* qhd(std.ih* _This, uint _Count, sbyte _Ch)
    {
        // Assigns _Count copies of _Ch. A count equal to bkz triggers qhm first.
        if (_Count == bkz)
        {
            qhm(_This);
        }
        // The fill and size update happen only when qhn grants storage. For example, a count of 3
        // with 'x' gives "xxx" at positions 0 to 2.
        if (qhn(_This, _Count, false))
        {
            vim(_This, 0u, _Count, _Ch);
            qho(_This, _Count);
        }
        std.ih* result = _This;
        return result;
    }

    internal static unsafe std.ih* vhe(std.ih* _This, uint _Count, sbyte _Ch)
    {
        // Appends _Count copies of _Ch. The guard compares the room left below bkz with _Count and
        // calls qhm before anything changes.
        if ((uint)((int)bkz - *(int*)abav((std.je*)_This)) <= _Count)
        {
            qhm(_This);
        }
        uint num = (uint)(*(int*)abav((std.je*)_This)) + _Count;
        // A count of 0 changes nothing. Otherwise, with size 5 and count 3, positions 5 to 7 are
        // filled and the size becomes 8.
        if (0u < _Count && qhn(_This, num, false))
        {
            vim(_This, (uint)(*(int*)abav((std.je*)_This)), _Count, _Ch);
            qho(_This, num);
        }
        std.ih* result = _This;
        return result;
    }
}
