/*
 * Casts pointers, reads fields at fixed byte offsets and forwards calls for two text edit views, a
 * dialog, OLE items, an embedded control, a token stream and a vector of 16-byte entries. Both
 * edit views find their parent frame and get a view from it, then send search and go-to commands
 * to that view. Their PreTranslateMessage handles Shift+Alt letter keys and passes all other keys
 * to the base handler. The LD view keeps its control at offset 368 and turns each menu command
 * into one call with its own numeric id. The token helpers skip nested elements by counting open
 * and close tokens, and the vector teardown destroys each entry in place before freeing the whole
 * block.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	// CSfcILEditView

	internal static unsafe CRuntimeClass* CSfcILEditView_GetRuntimeClass()
	{
		return wuv();
	}

	internal static unsafe AFX_MSGMAP* CSfcILEditView_GetMessageMap(CSfcILEditView* view)
	{
		return tcw();
	}

	internal static unsafe void CSfcILEditView_OnDraw(CSfcILEditView* view, CDC* pDC)
	{
	}

	internal static unsafe CILEditControl* CSfcILEditView_GetEditControl(CSfcILEditView* view)
	{
		// The edit control is part of the view object at byte offset 368, so this returns a
		// pointer into the view and not a separate allocation. It is valid only as long as the
		// view is.
		return (CILEditControl*)((byte*)view + 368);
	}

	internal static unsafe void CSfcILEditView_OnSfcCommand(CSfcILEditView* view)
	{
		// Casts the parent frame to CChildFrameTripple and asks upn for the view it holds. Search
		// commands go to that view, and nothing happens when upn returns null.
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		if (sfcView != null)
		{
			svp(sfcView);
		}
	}

	internal static unsafe void CSfcILEditView_SearchNext(CSfcILEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		if (sfcView != null)
		{
			sta(sfcView);
		}
	}

	internal static unsafe void CSfcILEditView_SearchPrev(CSfcILEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		if (sfcView != null)
		{
			stb(sfcView);
		}
	}

	internal static unsafe void CSfcILEditView_GotoI(CSfcILEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		swj(sfcView);
	}

	internal static unsafe void CSfcILEditView_GotoN(CSfcILEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		swk(sfcView);
	}

	internal static unsafe void CSfcILEditView_OnKey(CSfcILEditView* view, uint nChar, uint nRepCnt, uint nFlags)
	{
		sxv((CWnd*)view, nChar, nRepCnt, nFlags);
	}

	// Shift + Alt + letter shortcuts are handled by the base view.
	internal static unsafe int CSfcILEditView_PreTranslateMessage(CSfcILEditView* view, tagMSG* pMsg)
	{
		// Walks up the chain of parent frames until aagv returns null. The body never reads frame,
		// so each pass repeats the same tests, and the chain length limits how many passes are
		// made. A matching letter ends the method with 1, which marks the message as consumed.
		for (CFrameWnd* frame = aagv((CWnd*)view); frame != null; frame = aagv((CWnd*)frame))
		{
			// Shortcuts are skipped for this pass whenever swp returns nonzero for the view
			// reached from this view's document through uhe and upn.
			if (swp(upn(uhe((CBaseDocument*)tdb(view)))) != 0)
			{
				continue;
			}
			// GetKeyState returns a short whose high bit is set while the key is down. Widened to
			// int, that value is negative, so masking the upper 16 bits tests the key state. Both
			// Shift (16) and Alt (18) must be held.
			if ((GetKeyState(16) & -65536) == 0 || (GetKeyState(18) & -65536) == 0)
			{
				continue;
			}
			// Reads offset 8 of the MSG, which is wParam in a 32-bit layout and holds the
			// virtual-key code for key messages. Letter keys use their uppercase character codes,
			// so Shift+Alt+E matches 'E'. The message type itself is not tested here.
			switch (*(int*)((byte*)pMsg + 8))
			{
				case 'E':
					unk((CBaseView*)view);
					return 1;
				case 'F':
					unc((CBaseView*)view);
					return 1;
				case 'G':
					una((CBaseView*)view);
					return 1;
				case 'I':
					une((CBaseView*)view);
					return 1;
				case 'L':
					umy((CBaseView*)view);
					return 1;
				case 'N':
					uni((CBaseView*)view);
					return 1;
				case 'O':
					ung((CBaseView*)view);
					return 1;
				case 'V':
					umw((CBaseView*)view);
					return 1;
			}
		}
		// Reached when no letter matched or the frame chain ran out. The message then goes to the
		// IL edit view's own translation, and its result is returned.
		return wux((CILEditView*)view, pMsg);
	}

	// CSfcOnlineDataMgr

	internal static unsafe CRuntimeClass* CSfcOnlineDataMgr_GetRuntimeClass()
	{
		return pzf();
	}

	internal static unsafe void CSfcOnlineDataMgr_Release(CSfcOnlineDataMgr* manager)
	{
		qap((CBaseOnlineDataMgr*)manager);
		pzz((CBaseOnlineDataMgr*)manager);
	}

	// CSfcSearchByPoeLineNumDlg

	internal static unsafe CRuntimeClass* CSfcSearchByPoeLineNumDlg_GetRuntimeClass()
	{
		return aacf();
	}

	internal static unsafe void CSfcSearchByPoeLineNumDlg_DoDataExchange(CSfcSearchByPoeLineNumDlg* dlg, CDataExchange* pDX)
	{
		qdw((CWnd*)dlg, pDX);
		// Control 1002 is exchanged with the int at offset 168 and control 1001 with the int at
		// offset 172. Each value is range-checked right after its exchange. When saving, a value
		// such as 0 or 10000000 fails DDV_MinMaxLong, and the exchange stops before the next
		// field.
		DDX_Text(pDX, 1002, (int*)((byte*)dlg + 168));
		DDV_MinMaxLong(pDX, *(int*)((byte*)dlg + 168), 1, 9999999);
		DDX_Text(pDX, 1001, (int*)((byte*)dlg + 172));
		DDV_MinMaxLong(pDX, *(int*)((byte*)dlg + 172), 1, 9999999);
	}

	internal static unsafe AFX_MSGMAP* CSfcSearchByPoeLineNumDlg_GetMessageMap(CSfcSearchByPoeLineNumDlg* dlg)
	{
		return ter();
	}

	internal static unsafe void CSfcSearchByPoeLineNumDlg_Activate(CSfcSearchByPoeLineNumDlg* dlg)
	{
		// Selects the whole text of edit 1002 (start 0, end -1) every time the dialog is
		// activated, so typing replaces the previous number.
		aaid((CWnd*)dlg, 1);
		aaca(aack((CWnd*)dlg, 1002));
		CEdit_SetSel((CEdit*)aack((CWnd*)dlg, 1002), 0, -1, 0);
		// The int at offset 180 is a message id to post to the window stored at offset 176. Zero
		// or a negative value turns this notification off. Because the message is posted rather
		// than sent, the receiver handles it after this method returns.
		int notifyMessage = *(int*)((byte*)dlg + 180);
		if (notifyMessage > 0)
		{
			CWnd_PostMessage(*(CWnd**)((byte*)dlg + 176), (uint)notifyMessage, 0u, 0);
		}
	}

	internal static unsafe int CSfcSearchByPoeLineNumDlg_Create(CSfcSearchByPoeLineNumDlg* dlg)
	{
		// Passes 137 and the window stored at offset 176 to qmv, then sets the same selection as
		// Activate does. The qmv result is returned after the selection calls have run.
		int result = qmv((CDialog*)dlg, 137u, *(CWnd**)((byte*)dlg + 176));
		aaci((CWnd*)dlg, 1);
		aaca(aack((CWnd*)dlg, 1002));
		CEdit_SetSel((CEdit*)aack((CWnd*)dlg, 1002), 0, -1, 0);
		return result;
	}

	internal static unsafe int CWnd_PostMessage(CWnd* wnd, uint message, uint wParam, int lParam)
	{
		// The window handle is stored at offset 32 of the CWnd object and goes to the ANSI
		// PostMessage. The call returns nonzero on success.
		return PostMessageA(*(int*)((byte*)wnd + 32), message, wParam, lParam);
	}

	// EM_SETSEL, then EM_SCROLLCARET unless scrolling is suppressed.
	internal static unsafe void CEdit_SetSel(CEdit* edit, int nStartChar, int nEndChar, int bNoScroll)
	{
		// A start of 0 with an end of -1 selects all the text. Any nonzero bNoScroll skips the
		// second message.
		SendMessage(*(int*)((byte*)edit + 32), 177u, (uint)nStartChar, nEndChar);
		if (bNoScroll == 0)
		{
			SendMessage(*(int*)((byte*)edit + 32), 183u, 0u, 0);
		}
	}

	// CSfcSTEditDoc

	internal static unsafe CRuntimeClass* CSfcSTEditDoc_GetRuntimeClass()
	{
		return xaz();
	}

	internal static unsafe AFX_MSGMAP* CSfcSTEditDoc_GetMessageMap(CSfcSTEditDoc* doc)
	{
		return tfg();
	}

	internal static unsafe int CSfcSTEditDoc_OnNewDocument(CSfcSTEditDoc* doc)
	{
		// Reduces the base result to 0 or 1, so any nonzero value from aaic becomes 1.
		return aaic((CDocument*)doc) == 0 ? 0 : 1;
	}

	internal static unsafe void CSfcSTEditDoc_Serialize(CSfcSTEditDoc* doc, CArchive* ar)
	{
		// Only qjw runs on the archive, whether loading or storing, so this document adds no data
		// of its own to the archive.
		qjw(ar);
	}

	internal static unsafe CSTEditControl* CSfcSTEditDoc_GetEditControl(CSfcSTEditDoc* doc)
	{
		// Gets the control through the view returned by tfl, so the result depends on that view.
		return xdt((CSTEditView*)tfl(doc));
	}

	// CSfcSTEditView

	internal static unsafe CRuntimeClass* CSfcSTEditView_GetRuntimeClass()
	{
		return xdf();
	}

	internal static unsafe AFX_MSGMAP* CSfcSTEditView_GetMessageMap(CSfcSTEditView* view)
	{
		return tft();
	}

	internal static unsafe void CSfcSTEditView_OnDraw(CSfcSTEditView* view, CDC* pDC)
	{
	}

	internal static unsafe CSfcSTEditDoc* CSfcSTEditView_GetDocument(CSfcSTEditView* view)
	{
		// The document pointer is stored at offset 128 of the view. A null pointer is returned at
		// once, and the flag is left untouched.
		CSfcSTEditDoc* doc = *(CSfcSTEditDoc**)((byte*)view + 128);
		if (doc == null)
		{
			return null;
		}
		// The int at offset 512 works as a latch. Once aacz reports a match against tfa, the flag
		// is set to 1 and later calls skip the test. While aacz returns zero, the flag stays 0 and
		// the test runs again on the next call.
		if (*(int*)((byte*)view + 512) == 0 && aacz((CObject*)doc, tfa()) != 0)
		{
			*(int*)((byte*)view + 512) = 1;
		}
		return doc;
	}

	internal static unsafe void CSfcSTEditView_LineUp(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_LineDown(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_PageUp(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_PageDown(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_PageRight(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_PageLeft(CSfcSTEditView* view)
	{
	}

	internal static unsafe void CSfcSTEditView_SearchNext(CSfcSTEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		if (sfcView != null)
		{
			sta(sfcView);
		}
	}

	internal static unsafe void CSfcSTEditView_SearchPrev(CSfcSTEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		if (sfcView != null)
		{
			stb(sfcView);
		}
	}

	internal static unsafe void CSfcSTEditView_GotoI(CSfcSTEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		swj(sfcView);
	}

	internal static unsafe void CSfcSTEditView_GotoN(CSfcSTEditView* view)
	{
		CSfceditView* sfcView = upn((CChildFrameTripple*)aagv((CWnd*)view));
		swk(sfcView);
	}

	// Shift + Alt + letter shortcuts are handled by the base view.
	internal static unsafe int CSfcSTEditView_PreTranslateMessage(CSfcSTEditView* view, tagMSG* pMsg)
	{
		for (CFrameWnd* frame = aagv((CWnd*)view); frame != null; frame = aagv((CWnd*)frame))
		{
			// Works like the IL view's handler, except that the document comes from
			// CSfcSTEditView_GetDocument. That call can also set the flag at offset 512 as a side
			// effect.
			if (swp(upn(uhe((CBaseDocument*)CSfcSTEditView_GetDocument(view)))) != 0)
			{
				continue;
			}
			if ((GetKeyState(16) & -65536) == 0 || (GetKeyState(18) & -65536) == 0)
			{
				continue;
			}
			switch (*(int*)((byte*)pMsg + 8))
			{
				case 'E':
					unk((CBaseView*)view);
					return 1;
				case 'F':
					unc((CBaseView*)view);
					return 1;
				case 'G':
					una((CBaseView*)view);
					return 1;
				case 'I':
					une((CBaseView*)view);
					return 1;
				case 'L':
					umy((CBaseView*)view);
					return 1;
				case 'N':
					uni((CBaseView*)view);
					return 1;
				case 'O':
					ung((CBaseView*)view);
					return 1;
				case 'V':
					umw((CBaseView*)view);
					return 1;
			}
		}
		// Keys that match no letter go to the ST edit view's handler.
		return xdh((CSTEditView*)view, pMsg);
	}

	// Server items

	internal static unsafe CSfceditDoc* CSfceditSrvrItem_GetDocument(CSfceditSrvrItem* item)
	{
		// Casts the document reached through the item's pointer at offset 32. No class check is
		// made.
		return (CSfceditDoc*)CDocObjectServerItem_GetDocument((CDocObjectServerItem*)item);
	}

	internal static unsafe CRuntimeClass* CSfceditSrvrItem_GetBaseClass()
	{
		return aaij();
	}

	internal static unsafe int COleServerItem_IsLinkedItem(COleServerItem* item)
	{
		// The document keeps one item pointer at offset 328. Only the item stored there returns 0,
		// and any other item counts as linked and returns 1.
		return *(COleServerItem**)((byte*)COleServerItem_GetDocument(item) + 328) != item ? 1 : 0;
	}

	internal static unsafe COleServerDoc* COleServerItem_GetDocument(COleServerItem* item)
	{
		// The owning document pointer is stored at offset 32 of the item. The client item getter
		// below reads the same offset.
		return *(COleServerDoc**)((byte*)item + 32);
	}

	internal static unsafe COleServerDoc* CDocObjectServerItem_GetDocument(CDocObjectServerItem* item)
	{
		return COleServerItem_GetDocument((COleServerItem*)item);
	}

	// CLdCtrlItem

	internal static unsafe CLdEditDoc* CLdCtrlItem_GetDocument(CLdCtrlItem* item)
	{
		return (CLdEditDoc*)COleClientItem_GetDocument((COleClientItem*)item);
	}

	internal static unsafe CRuntimeClass* CLdCtrlItem_GetRuntimeClass()
	{
		return aain();
	}

	internal static unsafe CArchive* ReadLdCtrlItem(CArchive* ar, CLdCtrlItem** pOb)
	{
		*pOb = (CLdCtrlItem*)aaep(ar, thv());
		return ar;
	}

	internal static unsafe void CLdCtrlItem_UpdateViews(CLdCtrlItem* item)
	{
		// Passes null as the sender, 1 as the hint and the item itself as the hint object.
		aaha((CDocument*)CLdCtrlItem_GetDocument(item), null, 1, (CObject*)item);
	}

	internal static unsafe void CLdCtrlItem_Destruct(CLdCtrlItem* item)
	{
	}

	internal static unsafe void CLdCtrlItem_OnChange(CLdCtrlItem* item, OLE_NOTIFICATION wNotification, uint dwParam)
	{
	}

	internal static unsafe int CLdCtrlItem_OnChangeItemPosition(CLdCtrlItem* item, CRect* rectPos)
	{
		// Accepts every new position by returning 1, without storing the rectangle.
		return 1;
	}

	internal static unsafe void CLdCtrlItem_OnActivate(CLdCtrlItem* item)
	{
	}

	internal static unsafe void CLdCtrlItem_OnDeactivateUI(CLdCtrlItem* item, int bUndoable)
	{
	}

	internal static unsafe void CLdCtrlItem_Serialize(CLdCtrlItem* item, CArchive* ar)
	{
		// Base serialization runs first, then qjw on the archive, then the views are updated. The
		// views are therefore told about the item only after its data has been read or written.
		aaik((COleClientItem*)item, ar);
		qjw(ar);
		CLdCtrlItem_UpdateViews(item);
	}

	internal static unsafe void CRect_SetRect(CRect* rect, int x1, int y1, int x2, int y2)
	{
		SetRect((tagRECT*)rect, x1, y1, x2, y2);
	}

	internal static unsafe COleDocument* COleClientItem_GetDocument(COleClientItem* item)
	{
		return *(COleDocument**)((byte*)item + 32);
	}

	// CLdeditcontrol

	internal static unsafe int CLdeditcontrol_Create(
	  CLdeditcontrol* ctrl,
	  sbyte* lpszClassName,
	  sbyte* lpszWindowName,
	  uint dwStyle,
	  tagRECT* rect,
	  CWnd* pParentWnd,
	  uint nID,
	  CCreateContext* pContext)
	{
		// The class name and create context passed in are not used. The control's class id comes
		// from til, and this overload passes no persistence file, storage flag 0 and no licence
		// key.
		return aadv((CWnd*)ctrl, til(ctrl), lpszWindowName, dwStyle, rect, pParentWnd, nID, null, 0, null);
	}

	internal static unsafe int CLdeditcontrol_Create(
	  CLdeditcontrol* ctrl,
	  sbyte* lpszWindowName,
	  uint dwStyle,
	  tagRECT* rect,
	  CWnd* pParentWnd,
	  uint nID,
	  CFile* pPersist,
	  int bStorage,
	  char* bstrLicKey)
	{
		// Same as the overload above, but it forwards the caller's persistence file, storage flag
		// and licence key.
		return aadv((CWnd*)ctrl, til(ctrl), lpszWindowName, dwStyle, rect, pParentWnd, nID, pPersist, bStorage, bstrLicKey);
	}

	internal static unsafe void CLdeditcontrol_Hide(CLdeditcontrol* ctrl)
	{
		aaak((CWnd*)ctrl);
	}

	internal static unsafe CRuntimeClass* CLdeditcontrol_GetRuntimeClass()
	{
		return aaam();
	}

	internal static unsafe void CLdeditcontrol_Refresh(CLdeditcontrol* ctrl)
	{
		// Each command wrapper below differs only in the first numeric id passed to aadu, and the
		// arguments 1, 0, null, null are shared. Adding a command therefore needs only a new id
		// and a new wrapper.
		aadu((CWnd*)ctrl, 3, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_Xdo(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 8, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_Hoe(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 9, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_XLinAxis(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 10, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_YTanLed(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 11, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_XLineXl(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 12, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_XCircuLd(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 13, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_Column(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 16, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_Cases(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 17, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_Trend(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 23, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_XLaetRd(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 54, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_LinkeSeite(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 79, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_AnzRegHinter(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 83, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_EndwDarLiRe(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 84, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_EndwDarReLi(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, 85, 1, 0, null, null);
	}

	internal static unsafe void CLdeditcontrol_AboutBox(CLdeditcontrol* ctrl)
	{
		aadu((CWnd*)ctrl, -552, 1, 0, null, null);
	}

	// Serialization buffer and token stream

	internal static unsafe void CXSerializeBuffer_Destroy(CXSerializeBuffer* buffer)
	{
		aajk(buffer);
	}

	internal static unsafe int CXSerializeBuffer_InBufferLength(CXSerializeBuffer* buffer)
	{
		// Adds the int at offset 24 to the difference between the ints at offsets 48 and 28. For
		// example, 100, 20 and 60 at offsets 24, 28 and 48 give 100 + (60 - 20) = 140.
		return *(int*)((byte*)buffer + 24) + (*(int*)((byte*)buffer + 48) - *(int*)((byte*)buffer + 28));
	}

	internal static unsafe int CXSerializeTokenStream_TokenBufferPosition(CXSerializeTokenStream* stream)
	{
		return *(int*)((byte*)stream + 88);
	}

	internal static unsafe void CXSerializeTokenStream_MarkItem(CXSerializeTokenStream* stream)
	{
		tmo((CXSerializeBuffer*)stream, 39);
	}

	internal static unsafe void CXSerializeTokenStream_OpenElement(CXSerializeTokenStream* stream)
	{
		// Writes token 60 through tmo and raises the counter at offset 92 by one. Nothing in this
		// code lowers that counter, so it grows with every element opened on the stream.
		tmo((CXSerializeBuffer*)stream, 60);
		*(int*)((byte*)stream + 92) = *(int*)((byte*)stream + 92) + 1;
	}

	internal static unsafe void CXSerializeContext_SetElementName(CXSerializeContext* context, ATL.at* sName_p)
	{
		// Hands the context's string field at offset 100 and the new name to aaah.
		aaah((ATL.at*)((byte*)context + 100), sName_p);
	}

	internal static unsafe void CXSerializeContext_CreateTextOptionElement(CXSerializeContext* context, sbyte* pszOption_p)
	{
		// The order matters: the element is opened first, aajf then writes the option text, and
		// the item mark comes last.
		CXSerializeTokenStream_OpenElement((CXSerializeTokenStream*)context);
		aajf(context, pszOption_p);
		CXSerializeTokenStream_MarkItem((CXSerializeTokenStream*)context);
	}

	internal static unsafe void CXSerializeContext_SkipOptionalTag(CXSerializeContext* context)
	{
		tmv((CXSerializeTokenStream*)context);
	}

	internal static unsafe void CXSerializeContext_SkipUnknownElement(CXSerializeContext* context)
	{
		// Opens an element before tmv skips through its content.
		CXSerializeTokenStream_OpenElement((CXSerializeTokenStream*)context);
		tmv((CXSerializeTokenStream*)context);
	}

	internal static unsafe void CXSerializeContext_SkipUnknownInnerElements(CXSerializeContext* context)
	{
		while (true)
		{
			// Each pass calls tmr with 65538 and then reads the next token. A 65539 ends the loop,
			// and any other token has its content skipped up to the matching close.
			tmr((CXSerializeTokenStream*)context, 65538);
			if (aaji((CXSerializeTokenStream*)context) == 65539)
			{
				break;
			}
			CXSerializeContext_SkipInnerUntilElementEnd(context);
		}
	}

	internal static unsafe void CXSerializeContext_ExpectCloseTag(CXSerializeContext* context)
	{
		tmr((CXSerializeTokenStream*)context, 65539);
	}

	internal static unsafe void CXSerializeContext_SkipInnerUntilElementEnd(CXSerializeContext* context)
	{
		// Tracks nesting depth: 65538 adds one, 65539 subtracts one, and other tokens leave the
		// depth unchanged. The loop ends on the first 65539 that takes the depth below zero. For
		// the tokens 65538, 7, 65539, 65539 the depth goes 1, 1, 0, -1, so the loop stops at the
		// second 65539.
		int depth = 0;
		while (true)
		{
			int token = aaji((CXSerializeTokenStream*)context);
			if (token == 65538)
			{
				depth = depth + 1;
			}
			else if (token == 65539)
			{
				depth = depth - 1;
				if (depth < 0)
				{
					break;
				}
			}
		}
	}

	internal static unsafe void CXSerializeArchiveContext_StoreOptionalStreamSize(CXSerializeArchiveContext* context)
	{
		tnk((CXSerializeFileContext*)context);
	}

	// CLdEditDoc

	internal static unsafe CRuntimeClass* CLdEditDoc_GetRuntimeClass()
	{
		return ufx();
	}

	internal static unsafe AFX_MSGMAP* CLdEditDoc_GetMessageMap(CLdEditDoc* doc)
	{
		return toc();
	}

	internal static unsafe int CLdEditDoc_DoSave(CLdEditDoc* doc, sbyte* lpszPathName, int bReplace)
	{
		// tpj runs before the base save, and tpi runs afterwards with the value aaaf reads from
		// offset 36. tpi runs whatever the save returned, and the base result is passed back
		// unchanged.
		tpj(doc);
		int result = aaiv((COleDocument*)doc, lpszPathName, bReplace);
		tpi(doc, aaaf((ATL.ct*)((byte*)doc + 36)));
		return result;
	}

	internal static unsafe uint CNiceArchiveStream_GetStatus(CNiceArchiveStream* stream)
	{
		// Returns 1 whatever state the stream is in.
		return 1u;
	}

	internal static unsafe void CXCHFile_Header_Destroy(CXCHFile_Header* header)
	{
		// Casts the header to the entry vector and releases the vector's storage through Tidy.
		XCHFileEntryVector_Destruct((std.ig*)header);
	}

	internal static unsafe CLdEditSrvrItem* CLdEditDoc_GetEmbeddedItem(CLdEditDoc* doc)
	{
		return (CLdEditSrvrItem*)aaio((COleServerDoc*)doc);
	}

	internal static unsafe CLdeditcontrol* CLdEditDoc_GetEditControl(CLdEditDoc* doc)
	{
		return CLdEditView_GetEditControl(tpb(doc));
	}

	internal static unsafe void CLdEditDoc_EndeAbgleich(CLdEditDoc* doc)
	{
	}

	internal static unsafe void CLdEditDoc_RegionsNach(CLdEditDoc* doc)
	{
		sot(wok(ugn((CBaseDocument*)doc)));
	}

	// Vector of CXCHFile_Entry

	internal static unsafe void XCHFileEntryVector_Destruct(std.ig* vector)
	{
		XCHFileEntryVector_Tidy(vector);
	}

	internal static unsafe CXCHFile_Entry** XCHFileEntryVector_MyEnd(std.ja* vector)
	{
		// The vector's three pointers sit at offsets 0, 4 and 8. They hold the first element, one
		// past the last element, and the end of capacity.
		return (CXCHFile_Entry**)((byte*)XCHFileEntryVector_GetData(vector) + 8);
	}

	internal static unsafe CXCHFile_Entry** XCHFileEntryVector_MyLast(std.ja* vector)
	{
		return (CXCHFile_Entry**)((byte*)XCHFileEntryVector_GetData(vector) + 4);
	}

	internal static unsafe CXCHFile_Entry** XCHFileEntryVector_MyFirst(std.ja* vector)
	{
		return (CXCHFile_Entry**)XCHFileEntryVector_GetData(vector);
	}

	internal static unsafe std.jb* XCHFileEntryVector_GetData(std.ja* vector)
	{
		// The data pointer and the allocator pointer are both the vector's own address, because
		// the two VectorValue helpers only recast it.
		return VectorValue_GetData((std.ji*)vector);
	}

	internal static unsafe std.jc* XCHFileEntryVector_GetAllocator(std.ja* vector)
	{
		return VectorValue_GetAllocator((std.ji*)vector);
	}

	internal static unsafe void XCHFileEntryVector_Tidy(std.ig* vector)
	{
		std.ja* entries = (std.ja*)vector;
		// A null first pointer means there is no storage, so nothing is done. Clearing all three
		// pointers at the end makes a second Tidy call do nothing as well.
		if (*XCHFileEntryVector_MyFirst(entries) != null)
		{
			XCHFileEntryVector_OrphanAll(entries);
			// Entries are destroyed before the block is freed. The three pointers are read again
			// from the vector at each step.
			XCHFileEntryVector_DestroyRange(vector, *XCHFileEntryVector_MyFirst(entries), *XCHFileEntryVector_MyLast(entries));
			// The capacity in entries is the byte span from first to end shifted right by 4,
			// because each entry takes 16 bytes. For example, first 0x1000 and end 0x1040 give 64
			// bytes, which is 4 entries.
			XCHFileEntryAllocator_Deallocate(
			  XCHFileEntryVector_GetAllocator(entries),
			  *XCHFileEntryVector_MyFirst(entries),
			  (uint)(((byte*)*XCHFileEntryVector_MyEnd(entries) - (byte*)*XCHFileEntryVector_MyFirst(entries)) >> 4));
			*XCHFileEntryVector_MyFirst(entries) = null;
			*XCHFileEntryVector_MyLast(entries) = null;
			*XCHFileEntryVector_MyEnd(entries) = null;
		}
	}

	internal static unsafe void XCHFileEntryVector_DestroyRange(std.ig* vector, CXCHFile_Entry* first, CXCHFile_Entry* last)
	{
		XCHFileEntry_DestroyRange(first, last, XCHFileEntryVector_GetAllocator((std.ja*)vector));
	}

	internal static unsafe std.jb* VectorValue_GetData(std.ji* value)
	{
		return (std.jb*)value;
	}

	internal static unsafe std.jc* VectorValue_GetAllocator(std.ji* value)
	{
		return (std.jc*)value;
	}

	internal static unsafe void XCHFileEntryAllocator_Deallocate(std.jc* allocator, CXCHFile_Entry* _Ptr, uint _Count)
	{
		XCHFileEntryAllocator_Free((std.jp*)allocator, _Ptr, _Count);
	}

	internal static unsafe void XCHFileEntryVector_OrphanAll(std.ja* vector)
	{
		sgh((std._Container_base0*)XCHFileEntryVector_GetData(vector));
	}

	internal static unsafe void XCHFileEntryAllocator_Free(std.jp* allocator, CXCHFile_Entry* _Ptr, uint _Count)
	{
		// Frees _Count entries of 16 bytes each through qex.
		qex((void*)_Ptr, _Count, 16u);
	}

	internal static unsafe CXCHFile_Entry* XCHFileEntry_AddressOf(CXCHFile_Entry* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void XCHFileEntry_DestroyRange(CXCHFile_Entry* first, CXCHFile_Entry* last, std.jc* allocator)
	{
		XCHFileEntry_DestroyRange(first, last, allocator, default(std.ex));
	}

	internal static unsafe void XCHFileEntry_DestroyRange(CXCHFile_Entry* first, CXCHFile_Entry* last, std.jc* allocator, std.ex tag)
	{
		// Steps 16 bytes at a time from first up to, but not including, last. Equal pointers mean
		// an empty range, and nothing is destroyed.
		for (; first != last; first = (CXCHFile_Entry*)((byte*)first + 16))
		{
			XCHFileEntryAllocator_Destroy(allocator, XCHFileEntry_AddressOf(first));
		}
	}

	internal static unsafe void XCHFileEntryAllocator_Destroy(std.jc* allocator, CXCHFile_Entry* _Ptr)
	{
		XCHFileEntry_DestroyWithAllocator((std.jp*)allocator, _Ptr);
	}

	internal static unsafe void XCHFileEntry_DestroyWithAllocator(std.jp* _Al, CXCHFile_Entry* _Ptr)
	{
		XCHFileAllocator_DestroyEntry(_Al, _Ptr);
	}

	internal static unsafe void XCHFileAllocator_DestroyEntry(std.jp* allocator, CXCHFile_Entry* _Ptr)
	{
		// Flags 0 runs the entry's cleanup without freeing its memory. Tidy frees the whole block
		// afterwards.
		CXCHFile_Entry_Delete(_Ptr, 0u);
	}

	internal static unsafe void* CXCHFile_Entry_Delete(CXCHFile_Entry* entry, uint flags)
	{
		tmw(entry);
		// Bit 0 of flags decides whether the entry's 16 bytes are also freed. The pointer is
		// returned in either case.
		if ((flags & 1u) != 0u)
		{
			delete((void*)entry, 16u);
		}
		return (void*)entry;
	}

	// Window, GUID and file helpers

	internal static unsafe void CWnd_ShowCaret(CWnd* wnd)
	{
		ShowCaret(*(int*)((byte*)wnd + 32));
	}

	internal static unsafe void CWnd_UpdateWindow(CWnd* wnd)
	{
		UpdateWindow(*(int*)((byte*)wnd + 32));
	}

	internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		// Compares the 16 raw bytes of both GUIDs and returns 1 only when all of them are equal.
		return memcmp((void*)rguid1, (void*)rguid2, 16u) == 0 ? 1 : 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidEquals(_GUID* guidOne, _GUID* guidOther)
	{
		// Turns the int result into a bool that is marshalled as a single byte.
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	internal static unsafe int MoveFile(sbyte* lpExistingFileName, sbyte* lpNewFileName)
	{
		// Calls the ANSI variant, so both paths are byte strings in the current code page.
		return MoveFileA(lpExistingFileName, lpNewFileName);
	}

	internal static unsafe int DeleteFile(sbyte* lpFileName)
	{
		return DeleteFileA(lpFileName);
	}

	internal static unsafe CWnd* CWnd_GetActiveWindow()
	{
		return aafx(GetActiveWindow());
	}

	internal static unsafe CWnd* CWnd_SetActiveWindow(CWnd* wnd)
	{
		return aafx(SetActiveWindow(*(int*)((byte*)wnd + 32)));
	}

	internal static unsafe CFile* CArchive_GetFile(CArchive* ar)
	{
		return *(CFile**)((byte*)ar + 36);
	}

	internal static unsafe int CArchive_IsLoading(CArchive* ar)
	{
		// Bit 0 of the flag word at offset 24 marks loading. Any other bits in that word are
		// ignored.
		return (*(int*)((byte*)ar + 24) & 1) != 0 ? 1 : 0;
	}

	internal static unsafe CLdEditDoc* CLdEditSrvrItem_GetDocument(CLdEditSrvrItem* item)
	{
		return (CLdEditDoc*)CDocObjectServerItem_GetDocument((CDocObjectServerItem*)item);
	}

	internal static unsafe CRuntimeClass* CLdEditSrvrItem_GetBaseClass()
	{
		return aaij();
	}

	internal static unsafe IRNode* CXInsertPOUDlg_GetViewTree(CXInsertPOUDlg* dlg)
	{
		return qyk((ATL.lu*)((byte*)dlg + 172));
	}

	internal static unsafe IPadtOnlineAkkuStatusSession* CxOnlAccuState_GetStatusSession(CxOnlAccuState* state)
	{
		return *(IPadtOnlineAkkuStatusSession**)((byte*)state + 24);
	}

	// CLdEditView

	internal static unsafe CRuntimeClass* CLdEditView_GetRuntimeClass()
	{
		return aabt();
	}

	internal static unsafe AFX_MSGMAP* CLdEditView_GetMessageMap(CLdEditView* view)
	{
		return trq();
	}

	internal static unsafe int CLdEditView_PreCreateWindow(CLdEditView* view, tagCREATESTRUCTA* cs)
	{
		return aabs((CView*)view, cs);
	}

	internal static unsafe int CLdEditView_Create(
	  CLdEditView* view,
	  sbyte* lpszClassName,
	  sbyte* lpszWindowName,
	  uint dwStyle,
	  tagRECT* rect,
	  CWnd* pParentWnd,
	  uint nID,
	  CCreateContext* pContext)
	{
		return aahp((CWnd*)view, lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
	}

	internal static unsafe void CLdEditView_OnSize(CLdEditView* view, uint nType, int cx, int cy)
	{
		qmc((CWnd*)view, nType, cx, cy);
		// The control at offset 368 is sized only while the int at offset 496 is nonzero. It gets
		// the view, origin 0,0, the new width and height, and flags 6.
		if (*(int*)((byte*)view + 496) != 0)
		{
			aadi((CWnd*)((byte*)view + 368), (CWnd*)view, 0, 0, cx, cy, 6u);
		}
	}

	internal static unsafe _GUID* CLdEditView_GetControlClsid(CLdEditView* view)
	{
		// The class id comes from the embedded control, and CLdeditcontrol_Create uses the same id
		// when it creates the window.
		return til((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe CLdEditDoc* CLdEditView_GetDocument(CLdEditView* view)
	{
		// Both document getters read the same pointer at offset 128 and make no class check.
		return *(CLdEditDoc**)((byte*)view + 128);
	}

	internal static unsafe CLdEditDoc* CLdEditView_GetLdDocument(CLdEditView* view)
	{
		return *(CLdEditDoc**)((byte*)view + 128);
	}

	internal static unsafe CLdeditcontrol* CLdEditView_GetEditControl(CLdEditView* view)
	{
		return (CLdeditcontrol*)((byte*)view + 368);
	}

	internal static unsafe void CLdEditView_OnXdo(CLdEditView* view)
	{
		// Each menu handler below forwards to the embedded control at offset 368. Some go through
		// the id-based wrappers, and others call tjt, tjs, tju, tjv or tjr.
		CLdeditcontrol_Xdo((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnHoe(CLdEditView* view)
	{
		CLdeditcontrol_Hoe((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnColumn(CLdEditView* view)
	{
		CLdeditcontrol_Column((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnCases(CLdEditView* view)
	{
		CLdeditcontrol_Cases((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnFnvDialog(CLdEditView* view)
	{
		tjt((CLdeditcontrol*)((byte*)view + 368), 0);
	}

	internal static unsafe void CLdEditView_OnFKeysDialog(CLdEditView* view)
	{
		tjs((CLdeditcontrol*)((byte*)view + 368), 0);
	}

	internal static unsafe void CLdEditView_OnMemory(CLdEditView* view)
	{
		tju((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnRefresh(CLdEditView* view)
	{
		CLdeditcontrol_Refresh((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnBus(CLdEditView* view)
	{
		tjv((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnTrend(CLdEditView* view)
	{
		CLdeditcontrol_Trend((CLdeditcontrol*)((byte*)view + 368));
	}

	internal static unsafe void CLdEditView_OnParameterPosition(CLdEditView* view)
	{
		tjr((CLdeditcontrol*)((byte*)view + 368), 1);
	}
}
