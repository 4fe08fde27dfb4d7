/*
 * Thin helpers for a document view that hosts a dispatch control, an options property sheet, a
 * help-document picker dialog, and several pointer and list wrappers. Most view handlers get the
 * control pointer stored at offset 436 through zjy and forward to one call on it; many first check
 * the byte at offset 369 and do nothing while it is zero. The picker dialog keeps the address of
 * its embedded list control at offset 584, per-column values from offset 588, the last notified
 * column at 612 and a caller-supplied result pointer at 616. Linked-list helpers treat the first
 * word of a node as the next link and the payload as starting 8 bytes in. The wrappers taking awk,
 * qw or lu keep one 32-bit pointer in their first field.
 */
using System;
using System.Runtime.InteropServices;
using ATL;

internal partial class Module1
{
	/// <summary>
	/// Forwards to yxd on ysg's result only while the byte at offset 369 is nonzero; the next four
	/// helpers follow the same guard with other targets.
	/// </summary>
	internal unsafe static void zfe(CFBDView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxd(ysg(b));
		}
	}

	internal unsafe static void zfg(CFBDView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxe(ysg(b));
		}
	}

	internal unsafe static void zfk(CFBDView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxk(ysg(b));
		}
	}

	internal unsafe static void zfl(CFBDView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxm(ysg(b));
		}
	}

	internal unsafe static void zfo(CFBDView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxl(ysg(b));
		}
	}

	/// <summary>
	/// Returns the negation of zfy, so it is true when the stored pointer differs from pT.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zfs(qw* b, IRDeclNode* pT)
	{
		int v;
		if (!zfy(b, pT))
		{
			v = 1;
		}
		else
		{
			v = 0;
		}
		bool result = (byte)v != 0;
		return result;
	}

	/// <summary>
	/// True when the stored 32-bit value is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zft(lu* b)
	{
		int v;
		if (*(int*)b == 0)
		{
			v = 1;
		}
		else
		{
			v = 0;
		}
		bool result = (byte)v != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zfu(awk* b, int @null)
	{
		int v;
		if (!zga(b, @null))
		{
			v = 1;
		}
		else
		{
			v = 0;
		}
		bool result = (byte)v != 0;
		return result;
	}

	/// <summary>
	/// Raises through _com_issue_error before the cast when the stored pointer is zero; zfw below
	/// performs the same read without that check.
	/// </summary>
	internal unsafe static Font* zfv(awk* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		Font* result = (Font*)(*(int*)b);
		return result;
	}

	internal unsafe static Font* zfw(awk* b)
	{
		Font* result = (Font*)(*(int*)b);
		return result;
	}

	internal unsafe static void zfx(awk* b)
	{
		zfz(b);
	}

	/// <summary>
	/// Zero-extends the stored 32-bit value before comparing it with pT, so a stored 0 matches only
	/// a null pT.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zfy(qw* b, IRDeclNode* pT)
	{
		int v;
		if (!((nint)(uint)(*(int*)b) != (nint)pT))
		{
			v = 1;
		}
		else
		{
			v = 0;
		}
		bool result = (byte)v != 0;
		return result;
	}

	internal unsafe static qp* qyc(qp* b, qp* lp)
	{
		qyr((qy*)b, *(int*)lp);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zga(awk* b, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		int v;
		if (*(int*)b == 0)
		{
			v = 1;
		}
		else
		{
			v = 0;
		}
		bool result = (byte)v != 0;
		return result;
	}

	/// <summary>
	/// The stored pointer is zeroed before zgc runs, so zgc always starts from an empty wrapper.
	/// Any negative code from zgc raises, except the single value tested here, which is passed over
	/// and leaves the pointer as zgc left it.
	/// </summary>
	internal unsafe static awk* zgb(awk* b, IFontDisp* p)
	{
		*(int*)b = 0;
		int num = zgc(b, p);
		if (num < 0 && num != -2147467262)
		{
			_com_issue_error(num);
		}
		awk* result = b;
		return result;
	}

	/// <summary>
	/// zfz runs while the old pointer is still in place; reversing the two steps would hand zfz the
	/// new pointer instead of the previous one.
	/// </summary>
	internal unsafe static void zgd(awk* b, Font* pInterface)
	{
		zfz(b);
		*(int*)b = (int)pInterface;
	}

	internal unsafe static _GUID* zgf()
	{
		_GUID* result = zgh();
		return result;
	}

	internal unsafe static int zgj(CByteArray* b)
	{
		int result = *(int*)((nint)b + 8L);
		return result;
	}

	/// <summary>
	/// Appends at the index equal to the current size read from offset 8 and returns that index.
	/// With a size of 5, the element goes to index 5 and 5 is returned.
	/// </summary>
	internal unsafe static int zgk(CByteArray* b, byte newElement)
	{
		int num = *(int*)((nint)b + 8L);
		aazd(b, num, newElement);
		int result = num;
		return result;
	}

	internal unsafe static void zgl(CByteArray* b)
	{
		aaze(b, 0, -1);
	}

	internal static int abs(int _X)
	{
		int result = labs(_X);
		return result;
	}

	internal unsafe static int GetObject(void* h, int c, void* pv)
	{
		int result = GetObjectA(h, c, pv);
		return result;
	}

	/// <summary>
	/// The font handle is read from offset 4, and GetObjectA is limited to 60 bytes, the size of a
	/// LOGFONTA.
	/// </summary>
	internal unsafe static int zgm(CFont* b, tagLOGFONTA* pLogFont)
	{
		int num = GetObject((void*)(*(int*)((nint)b + 4L)), 60, pLogFont);
		int result = num;
		return result;
	}

	/// <summary>
	/// A negative size calls qwy with one code, and a zero size stores a null string without
	/// allocating. Any other size allocates nSize uninitialized characters with SysAllocStringLen,
	/// and if qwx reports on the result, qwy is called with a second code.
	/// </summary>
	internal unsafe static CComBSTR* qws(CComBSTR* b, int nSize)
	{
		if (nSize < 0)
		{
			qwy(-2147024809);
		}
		if (nSize == 0)
		{
			*(int*)b = 0;
		}
		else
		{
			*(int*)b = (int)SysAllocStringLen(0, (uint)nSize);
			if (qwx(b))
			{
				qwy(-2147024882);
			}
		}
		CComBSTR* result = b;
		return result;
	}

	internal unsafe static void zgq(CWnd* b, int bRedraw)
	{
		// The window handle sits at offset 32 of the CWnd, and bRedraw is passed as wParam.
		SendMessage(*(int*)((nint)b + 32L), 11u, (uint)bRedraw, 0);
	}

	internal unsafe static HENHMETAFILE__* zgr(CMetaFileDC* b)
	{
		HENHMETAFILE__* result = CloseEnhMetaFile(aazl((CDC*)b));
		return result;
	}

	/// <summary>
	/// Returns a null handle for a null CDC, so zgt can pass a missing reference DC straight
	/// through to CreateEnhMetaFileA.
	/// </summary>
	internal unsafe static HDC__* zgs(CDC* b)
	{
		int v;
		if (b == null)
		{
			v = 0;
		}
		else
		{
			v = *(int*)((nint)b + 4L);
		}
		HDC__* result = (HDC__*)v;
		return result;
	}

	/// <summary>
	/// Creates the enhanced metafile against pDCRef's handle, or against no reference DC when
	/// pDCRef is null, then passes the new handle to aazm together with b.
	/// </summary>
	internal unsafe static int zgt(CMetaFileDC* b, CDC* pDCRef, sbyte* lpszFileName, tagRECT* lpBounds, sbyte* lpszDescription)
	{
		int result = aazm((CDC*)b, CreateEnhMetaFileA(zgs(pDCRef), lpszFileName, lpBounds, lpszDescription));
		return result;
	}

	internal unsafe static CRuntimeClass* zgu()
	{
		CRuntimeClass* result = aazv();
		return result;
	}

	/// <summary>
	/// Sets bit 128 in the int at offset 132 before adding the embedded page at offset 224 to the
	/// sheet.
	/// </summary>
	internal unsafe static void zha(CCFCOptionsDialog* b)
	{
		*(int*)((nint)b + 132L) |= 128;
		aazs((CPropertySheet*)b, (CPropertyPage*)((nint)b + 224L));
	}

	internal unsafe static AFX_MSGMAP* zhb(CCFCOptionsDialog* b)
	{
		AFX_MSGMAP* result = zhc();
		return result;
	}

	/// <summary>
	/// Runs the base initialization first, then adjusts the style of child window 9 through aaxi.
	/// The base result is returned unchanged.
	/// </summary>
	internal unsafe static int zhd(CCFCOptionsDialog* b)
	{
		int result;
		CButton* pWndCtrl;
		int num = aazr((CPropertySheet*)b);
		pWndCtrl = (CButton*)aack((CWnd*)b, 9);
		aaxi((CWnd*)pWndCtrl, 0u, 134217728u, 0u);
		result = num;
		return result;
	}

	internal unsafe static int zhe(CPropertySheet* b)
	{
		int result = 1;
		return result;
	}

	internal unsafe static int zhf(CPropertySheet* b, HWND__* A_0)
	{
		int result = 0;
		return result;
	}

	internal unsafe static CRuntimeClass* zhg()
	{
		CRuntimeClass* result = abaa();
		return result;
	}

	/// <summary>
	/// Each of the two edit values, stored at offsets 192 and 196, is exchanged and then checked
	/// against 1..1000. zhq gives the spin controls the same limits, so the spinners cannot produce
	/// a value that fails this check.
	/// </summary>
	internal unsafe static void zhm(CCFCOptionsPropPageWidths* b, CDataExchange* pDX)
	{
		qdw((CWnd*)b, pDX);
		abdf(pDX, 1042, (int*)((nint)b + 192L));
		DDV_MinMaxInt(pDX, *(int*)((nint)b + 192L), 1, 1000);
		abdf(pDX, 1041, (int*)((nint)b + 196L));
		DDV_MinMaxInt(pDX, *(int*)((nint)b + 196L), 1, 1000);
	}

	internal unsafe static AFX_MSGMAP* zhn(CCFCOptionsPropPageWidths* b)
	{
		AFX_MSGMAP* result = zho();
		return result;
	}

	/// <summary>
	/// Base dialog initialization runs before the two spin controls, 1039 and 1040, get their
	/// 1..1000 ranges. Returning 1 follows the usual dialog-init convention.
	/// </summary>
	internal unsafe static int zhq(CCFCOptionsPropPageWidths* b)
	{
		aacb((CDialog*)b);
		zhr((CSpinButtonCtrl*)aack((CWnd*)b, 1039), 1, 1000);
		zhr((CSpinButtonCtrl*)aack((CWnd*)b, 1040), 1, 1000);
		int result = 1;
		return result;
	}

	/// <summary>
	/// Packs nLower into wParam and nUpper into lParam of one message sent to the spin control's
	/// handle.
	/// </summary>
	internal unsafe static void zhr(CSpinButtonCtrl* b, int nLower, int nUpper)
	{
		SendMessage(*(int*)((nint)b + 32L), 1135u, (uint)nLower, nUpper);
	}

	internal unsafe static CRuntimeClass* zhs()
	{
		CRuntimeClass* result = aacf();
		return result;
	}

	/// <summary>
	/// Binds control 1027 to the embedded window at offset 168 after the base exchange.
	/// </summary>
	internal unsafe static void zhy(CCuCloseDlg* b, CDataExchange* pDX)
	{
		qdw((CWnd*)b, pDX);
		DDX_Control(pDX, 1027, (CWnd*)((nint)b + 168L));
	}

	internal unsafe static AFX_MSGMAP* zhz(CCuCloseDlg* b)
	{
		AFX_MSGMAP* result = zia();
		return result;
	}

	internal unsafe static CListCtrl* zid(CSelectHelpDocDLG* b)
	{
		CListCtrl* result = (CListCtrl*)(*(int*)((nint)b + 584L));
		return result;
	}

	/// <summary>
	/// Per-column values form an int array from offset 588. Column 3, for example, lives at 588 +
	/// 3*4 = 600.
	/// </summary>
	internal unsafe static int zie(CSelectHelpDocDLG* b, int nColum)
	{
		int result = *(int*)((nint)b + 588L + (nint)nColum * 4L);
		return result;
	}

	internal unsafe static void zif(CSelectHelpDocDLG* b, int nColum, int nSorting)
	{
		*(int*)((nint)b + 588L + (nint)nColum * 4L) = nSorting;
	}

	internal unsafe static int zig(CSelectHelpDocDLG* b)
	{
		int result = *(int*)((nint)b + 612L);
		return result;
	}

	internal unsafe static CRuntimeClass* zii()
	{
		CRuntimeClass* result = aacf();
		return result;
	}

	/// <summary>
	/// Binds the list at 200 and buttons 2 and 1 to the embedded windows at 328 and 456. zjb later
	/// enables or disables the one at 456.
	/// </summary>
	internal unsafe static void zio(CSelectHelpDocDLG* b, CDataExchange* pDX)
	{
		qdw((CWnd*)b, pDX);
		DDX_Control(pDX, 1026, (CWnd*)((nint)b + 200L));
		DDX_Control(pDX, 2, (CWnd*)((nint)b + 328L));
		DDX_Control(pDX, 1, (CWnd*)((nint)b + 456L));
	}

	internal unsafe static AFX_MSGMAP* zip(CSelectHelpDocDLG* b)
	{
		AFX_MSGMAP* result = ziq();
		return result;
	}

	/// <summary>
	/// Offset 584 must hold the list address before zjn dereferences it here and before zis, zix or
	/// zjc run. The sequence ends by passing the list pointer and 1 to aaid, and returns 1.
	/// </summary>
	internal unsafe static int zir(CSelectHelpDocDLG* b)
	{
		aacb((CDialog*)b);
		*(int*)((nint)b + 584L) = (int)((nint)b + 200L);
		zis(b);
		ziy(b, 4u);
		zjn((CListCtrl*)(*(int*)((nint)b + 584L)), 32u);
		zix(b);
		zjc(b);
		aaid(*(int*)((nint)b + 584L), 1);
		int result = 1;
		return result;
	}

	/// <summary>
	/// Stores the caller's int pointer at 616 before aake runs, so the handlers that run while the
	/// dialog is open can see it.
	/// </summary>
	internal unsafe static int zit(CSelectHelpDocDLG* b, int* nSelectedHelpIndex)
	{
		*(int*)((nint)b + 616L) = (int)nSelectedHelpIndex;
		int result = aake((CDialog*)b);
		return result;
	}

	/// <summary>
	/// On OK, zje runs before the dialog ends with code 1. Cancel, below, instead zeroes the
	/// pointer at 616 and ends with code 2.
	/// </summary>
	internal unsafe static void ziu(CSelectHelpDocDLG* b)
	{
		zje(b);
		aalb((CDialog*)b, 1);
	}

	internal unsafe static void ziv(CSelectHelpDocDLG* b)
	{
		*(int*)((nint)b + 616L) = 0;
		aalb((CDialog*)b, 2);
	}

	/// <summary>
	/// Keeps only the list pointer at offset 192; the list itself is neither copied nor freed here.
	/// </summary>
	internal unsafe static void ziw(CSelectHelpDocDLG* b, aqb* tXMLHelpTableDataList)
	{
		*(int*)((nint)b + 192L) = (int)tXMLHelpTableDataList;
	}

	/// <summary>
	/// Copies the int at offset 16 of the list-view notification into offset 612, where zig reads
	/// it back, then reruns zjc and reports 0.
	/// </summary>
	internal unsafe static void zja(CSelectHelpDocDLG* b, tagNMHDR* pNMHDR, int* pResult)
	{
		tagNMLISTVIEW* ptr = (tagNMLISTVIEW*)pNMHDR;
		*(int*)((nint)b + 612L) = *(int*)((nint)ptr + 16L);
		zjc(b);
		*pResult = 0;
	}

	/// <summary>
	/// The button at offset 456 is enabled only when zjl returns exactly 1; any other count,
	/// including 0, disables it.
	/// </summary>
	internal unsafe static void zjb(CSelectHelpDocDLG* b, tagNMHDR* pNMHDR, int* pResult)
	{
		int num = (int)zjl((CListCtrl*)(*(int*)((nint)b + 584L)));
		if (1 == num)
		{
			aach((CWnd*)((nint)b + 456L), 1);
		}
		else
		{
			aach((CWnd*)((nint)b + 456L), 0);
		}
	}

	/// <summary>
	/// The head node pointer is at offset 4 of the list. Pass it to zjg repeatedly, and iteration
	/// ends when the position becomes null.
	/// </summary>
	internal unsafe static __POSITION* zjf(aqb* b)
	{
		__POSITION* result = (__POSITION*)(*(int*)((nint)b + 4L));
		return result;
	}

	/// <summary>
	/// Advances the caller's position to the node's next link, its first word, and returns the
	/// payload 8 bytes into the current node.
	/// </summary>
	internal unsafe static XMLHelpTableData* zjg(aqb* b, __POSITION** rPosition)
	{
		aqb.CNode* ptr = (aqb.CNode*)(*rPosition);
		*(int*)rPosition = *(int*)ptr;
		XMLHelpTableData* result = (XMLHelpTableData*)((nint)ptr + 8L);
		return result;
	}

	/// <summary>
	/// Positions store an item index plus one, so a position of 0 ends the walk. The stored index
	/// is recovered by subtracting 1, and the following item from zji, matched with flag 2, is
	/// stored plus one. If the first item found is 3, zjj gives position 4 and this call returns 3;
	/// a -1 from zji then yields position 0.
	/// </summary>
	internal unsafe static int zjh(CListCtrl* b, __POSITION** pos)
	{
		uint num = (uint)(*(int*)pos - 1);
		*(int*)pos = zji(b, (int)num, 2) + 1;
		int result = (int)num;
		return result;
	}

	/// <summary>
	/// Only the low 16 bits of nFlags are sent as lParam.
	/// </summary>
	internal unsafe static int zji(CListCtrl* b, int nItem, int nFlags)
	{
		int result = SendMessage(*(int*)((nint)b + 32L), 4108u, (uint)nItem, (ushort)((uint)nFlags & 0xFFFFu));
		return result;
	}

	/// <summary>
	/// Starts the walk with zji searching from item -1, so the first matching item is returned; the
	/// +1 turns a -1 result into a zero position.
	/// </summary>
	internal unsafe static __POSITION* zjj(CListCtrl* b)
	{
		__POSITION* result = (__POSITION*)(zji(b, -1, 2) + 1);
		return result;
	}

	internal unsafe static uint zjl(CListCtrl* b)
	{
		uint result = (uint)SendMessage(*(int*)((nint)b + 32L), 4146u, 0u, 0);
		return result;
	}

	/// <summary>
	/// Sets item data only: the mask value 4 is passed to abac together with dwData, and the other
	/// fields are zero.
	/// </summary>
	internal unsafe static int zjm(CListCtrl* b, int nItem, uint dwData)
	{
		int result = abac(b, nItem, 0, 4u, 0, 0, 0u, 0u, (int)dwData);
		return result;
	}

	internal unsafe static uint zjn(CListCtrl* b, uint dwNewStyle)
	{
		uint result = (uint)SendMessage(*(int*)((nint)b + 32L), 4150u, 0u, (int)dwNewStyle);
		return result;
	}

	internal unsafe static COleServerItem* zjs(CNewCFCDoc* b)
	{
		COleServerItem* result = null;
		return result;
	}

	internal unsafe static void zjt(CNewCFCDoc* b, at* strRef_p)
	{
	}

	/// <summary>
	/// Invokes dispatch member 359 as a method (flag 1) with no return value and no arguments; the
	/// other single-id wrappers below differ only in the member number.
	/// </summary>
	internal unsafe static int zjx(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 359, 1, 0, null, null);
		return result;
	}

	internal unsafe static CFCFBDOCXLib._DCFCFBDOCX* zjy(CNewCFCView* b)
	{
		CFCFBDOCXLib._DCFCFBDOCX* result = (CFCFBDOCXLib._DCFCFBDOCX*)(*(int*)((nint)b + 436L));
		return result;
	}

	internal unsafe static CRuntimeClass* zka()
	{
		CRuntimeClass* result = ufx();
		return result;
	}

	internal unsafe static AFX_MSGMAP* zkd(CNewCFCDoc* b)
	{
		AFX_MSGMAP* result = zke();
		return result;
	}

	internal unsafe static CRuntimeClass* zlg()
	{
		CRuntimeClass* result = pzf();
		return result;
	}

	/// <summary>
	/// Calls the three base cleanup steps in a fixed order: qap, qab, then pzz.
	/// </summary>
	internal unsafe static void zln(CNewCFCOnlineDataMgr* b)
	{
		qap((CBaseOnlineDataMgr*)b);
		qab((CBaseOnlineDataMgr*)b);
		pzz((CBaseOnlineDataMgr*)b);
	}

	/// <summary>
	/// Sets dispatch property 129 to _val as variant type 3 (VT_I4); the next four wrappers do the
	/// same for properties 135 through 138.
	/// </summary>
	internal unsafe static void zlo(CFCFBDOCXLib._DCFCFBDOCX* b, uint _val)
	{
		_com_dispatch_propput((IDispatch*)b, 129, 3, _val);
	}

	internal unsafe static void zlp(CFCFBDOCXLib._DCFCFBDOCX* b, uint _val)
	{
		_com_dispatch_propput((IDispatch*)b, 135, 3, _val);
	}

	internal unsafe static void zlq(CFCFBDOCXLib._DCFCFBDOCX* b, uint _val)
	{
		_com_dispatch_propput((IDispatch*)b, 136, 3, _val);
	}

	internal unsafe static void zlr(CFCFBDOCXLib._DCFCFBDOCX* b, uint _val)
	{
		_com_dispatch_propput((IDispatch*)b, 137, 3, _val);
	}

	internal unsafe static void zls(CFCFBDOCXLib._DCFCFBDOCX* b, uint _val)
	{
		_com_dispatch_propput((IDispatch*)b, 138, 3, _val);
	}

	internal unsafe static CNewCFCSettings* zlt(CNewCFCSettings* b)
	{
		return b;
	}

	internal unsafe static void zlu(CNewCFCSettings* b)
	{
	}

	internal unsafe static sbyte* strchr(sbyte* _String, int _Ch)
	{
		sbyte* result = abdd(_String, _Ch);
		return result;
	}

	internal unsafe static int zlx(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 9, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zly(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 12, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zmc(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 326, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zme(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 330, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zmk(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 353, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zml(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 358, 1, 0, null, null);
		return result;
	}

	internal unsafe static int zms(CFCFBDOCXLib._DCFCFBDOCX* b)
	{
		int result = _com_dispatch_method((IDispatch*)b, 366, 1, 0, null, null);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zna(CMacroInformation* b)
	{
		bool result = *(sbyte*)((nint)b + 61L) != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znb(CMacroInformation* b)
	{
		bool result = *(sbyte*)((nint)b + 62L) != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znc(CMacroInformation* b)
	{
		bool result = *(sbyte*)((nint)b + 63L) != 0;
		return result;
	}

	/// <summary>
	/// The macro information object is reached through the pointer at offset 352. This one reads
	/// its byte at 63, and the two that follow read bytes 62 and 61.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znd(CBaseView* b)
	{
		bool flag = znc((CMacroInformation*)(*(int*)((nint)b + 352L)));
		return flag;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zne(CBaseView* b)
	{
		bool flag = znb((CMacroInformation*)(*(int*)((nint)b + 352L)));
		return flag;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znf(CBaseView* b)
	{
		bool flag = zna((CMacroInformation*)(*(int*)((nint)b + 352L)));
		return flag;
	}

	internal unsafe static CNewCFCDoc* zng(CNewCFCView* b)
	{
		CNewCFCDoc* result = (CNewCFCDoc*)(*(int*)((nint)b + 128L));
		return result;
	}

	internal unsafe static CRuntimeClass* zni()
	{
		CRuntimeClass* result = aabt();
		return result;
	}

	internal unsafe static AFX_MSGMAP* znl(CNewCFCView* b)
	{
		AFX_MSGMAP* result = znm();
		return result;
	}

	internal unsafe static int znt(CNewCFCView* b, tagCREATESTRUCTA* cs)
	{
		int result = aabs((CView*)b, cs);
		return result;
	}

	internal unsafe static void znu(CNewCFCView* b, CDC* pDC)
	{
		CNewCFCDoc* ptr = zng(b);
	}

	/// <summary>
	/// Pushes the three macro flags to the control as shorts 1 or 0: zmh gets offset 61, zmv gets
	/// 62 and zmw gets 63.
	/// </summary>
	internal unsafe static void znz(CNewCFCView* b)
	{
		zmh(zjy(b), (short)(znf((CBaseView*)b) ? 1 : 0));
		zmv(zjy(b), (short)(zne((CBaseView*)b) ? 1 : 0));
		zmw(zjy(b), (short)(znd((CBaseView*)b) ? 1 : 0));
	}

	/// <summary>
	/// After the base step, redraw is switched on again by sending 1 through zgq.
	/// </summary>
	internal unsafe static void zoc(CNewCFCView* b, CDC* pDC, CPrintInfo* pInfo)
	{
		umf((CBaseView*)b, pDC, pInfo);
		zgq((CWnd*)b, 1);
	}

	/// <summary>
	/// The base resize runs first. While the byte at 369 is set, the embedded window at 440 is then
	/// sized to fill the client area from 0,0 to cx by cy, with a final argument of 1.
	/// </summary>
	internal unsafe static void zoe(CNewCFCView* b, uint nType, int cx, int cy)
	{
		qmc((CWnd*)b, nType, cx, cy);
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			qsu((CWnd*)((nint)b + 440L), 0, 0, cx, cy, 1);
		}
	}

	/// <summary>
	/// Offset 472 is offset 32 within the embedded window at 440, the handle field the other
	/// helpers pass to SendMessage; aaca runs on that window only if its handle still names a live
	/// window.
	/// </summary>
	internal unsafe static void zof(CNewCFCView* b, CWnd* pOldWnd)
	{
		if (IsWindow(*(int*)((nint)b + 472L)) != 0)
		{
			aaca((CWnd*)((nint)b + 440L));
		}
		aahb((CWnd*)b, pOldWnd);
	}

	internal unsafe static void zog(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yvp(zjy(b));
		}
	}

	internal unsafe static void zoi(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yuf(zjy(b));
		}
	}

	internal unsafe static void zok(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			zlx(zjy(b));
		}
	}

	internal unsafe static void zou(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yug(zjy(b));
		}
	}

	internal unsafe static void zow(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yuh(zjy(b));
		}
	}

	internal unsafe static void zoy(CNewCFCView* b)
	{
	}

	/// <summary>
	/// Unlike zow, this and the handlers up to zqr forward to the control without checking the byte
	/// at 369.
	/// </summary>
	internal unsafe static void zoz(CNewCFCView* b)
	{
		yuh(zjy(b));
	}

	internal unsafe static void zpb(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yuc(zjy(b));
		}
	}

	internal unsafe static void zpe(CNewCFCView* b)
	{
		yum(zjy(b));
	}

	internal unsafe static void zpg(CNewCFCView* b)
	{
		yul(zjy(b));
	}

	internal unsafe static void zpi(CNewCFCView* b)
	{
		yun(zjy(b));
	}

	internal unsafe static void zpk(CNewCFCView* b)
	{
		yuk(zjy(b));
	}

	internal unsafe static void zpm(CNewCFCView* b)
	{
		yvi(zjy(b));
	}

	internal unsafe static void zpo(CNewCFCView* b)
	{
		yud(zjy(b));
	}

	internal unsafe static void zpq(CNewCFCView* b)
	{
		yue(zjy(b));
	}

	internal unsafe static void zps(CNewCFCView* b)
	{
		zml(zjy(b));
	}

	internal unsafe static void zpu(CNewCFCView* b)
	{
		yvg(zjy(b), 1);
	}

	internal unsafe static void zpw(CNewCFCView* b)
	{
		yvg(zjy(b), -1);
	}

	internal unsafe static void zpy(CNewCFCView* b)
	{
		yui(zjy(b));
	}

	/// <summary>
	/// Reads the control value through yxy, adds 10 and writes it back through yxz; zqj subtracts
	/// 10 the same way. The value is not clamped here.
	/// </summary>
	internal unsafe static void zqh(CNewCFCView* b)
	{
		int num = yxy(zjy(b));
		num += 10;
		yxz(zjy(b), num);
	}

	internal unsafe static void zqj(CNewCFCView* b)
	{
		int num = yxy(zjy(b));
		num -= 10;
		yxz(zjy(b), num);
	}

	/// <summary>
	/// Same read-modify-write through yya and yyb in steps of 1.
	/// </summary>
	internal unsafe static void zql(CNewCFCView* b)
	{
		int num = yya(zjy(b));
		num++;
		yyb(zjy(b), num);
	}

	internal unsafe static void zqn(CNewCFCView* b)
	{
		int num = yya(zjy(b));
		num--;
		yyb(zjy(b), num);
	}

	internal unsafe static void zqp(CNewCFCView* b)
	{
		yvu(zjy(b));
	}

	internal unsafe static void zqr(CNewCFCView* b)
	{
		yvw(zjy(b));
	}

	internal unsafe static void zqv(CNewCFCView* b)
	{
		aahh((CView*)b);
		aaci(ssb((CWnd*)b), 3);
	}

	internal unsafe static int zqw(CNewCFCView* b, CDC* pDC)
	{
		int result = 1;
		return result;
	}

	/// <summary>
	/// A nonzero value at 388 is first passed to rkl. The mode at 432 becomes 1 when yvb reports
	/// nonzero or the mode was 2. Otherwise yve runs and the mode drops to 0, so invoking this
	/// again while in mode 1 with yvb at zero switches the mode off.
	/// </summary>
	internal unsafe static void zre(CNewCFCView* b)
	{
		if (*(int*)((nint)b + 388L) != 0)
		{
			rkl((CWnd*)b, (uint)(*(int*)((nint)b + 388L)));
		}

		if (yvb(zjy(b)) != 0 || *(int*)((nint)b + 432L) == 2)
		{
			*(int*)((nint)b + 432L) = 1;
			yvd(zjy(b), *(int*)((nint)b + 432L), 0);
		}
		else
		{
			yve(zjy(b));
			*(int*)((nint)b + 432L) = 0;
		}
	}

	/// <summary>
	/// Mirror of zre with the modes swapped: this sets mode 2, and it switches from mode 1 instead
	/// of mode 2.
	/// </summary>
	internal unsafe static void zrg(CNewCFCView* b)
	{
		if (*(int*)((nint)b + 388L) != 0)
		{
			rkl((CWnd*)b, (uint)(*(int*)((nint)b + 388L)));
		}

		if (yvb(zjy(b)) != 0 || *(int*)((nint)b + 432L) == 1)
		{
			*(int*)((nint)b + 432L) = 2;
			yvd(zjy(b), *(int*)((nint)b + 432L), 0);
		}
		else
		{
			yve(zjy(b));
			*(int*)((nint)b + 432L) = 0;
		}
	}

	/// <summary>
	/// Hands the addresses of the four ints at 372, 376, 380 and 384 to ywl, which can write
	/// results straight into the view.
	/// </summary>
	internal unsafe static void zrk(CNewCFCView* b)
	{
		ywl(zjy(b), (int*)((nint)b + 372L), (int*)((nint)b + 376L), (int*)((nint)b + 380L), (int*)((nint)b + 384L));
	}

	internal unsafe static void zrp(CNewCFCView* b)
	{
	}

	internal unsafe static void zrt(CNewCFCView* b)
	{
		ywr(zjy(b));
	}

	/// <summary>
	/// Toggles the flag: a nonzero yyg result sends 0 to yyh, and zero sends 1.
	/// </summary>
	internal unsafe static void zrv(CNewCFCView* b)
	{
		short num;
		int v = ((yyg(zjy(b)) != 0) ? 1 : 0);
		if (v == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		yyh(zjy(b), num);
	}

	internal unsafe static void zrx(CNewCFCView* b)
	{
	}

	internal unsafe static void zrz(CNewCFCView* b)
	{
		int num = yws(zjy(b), 1, 0);
	}

	internal unsafe static void zsb(CNewCFCView* b)
	{
	}

	internal unsafe static void zsi(CNewCFCView* b)
	{
		zoq(b);
	}

	/// <summary>
	/// _splitpath writes into buffers from aada sized 3 for the drive and 256 for each other part,
	/// and each string is then passed to aafk with -1. For C:\dir\name.txt, the parts are C:,
	/// \dir\, name and .txt.
	/// </summary>
	internal unsafe static void NewCFCSplitPath(at* sPath, at* sDrive, at* sDir, at* sFName, at* sExt)
	{
		_splitpath(aaaf((ct*)sPath), aada((ct*)sDrive, 3), aada((ct*)sDir, 256), aada((ct*)sFName, 256), aada((ct*)sExt, 256));
		aafk((ct*)sDrive, -1);
		aafk((ct*)sDir, -1);
		aafk((ct*)sFName, -1);
		aafk((ct*)sExt, -1);
	}

	/// <summary>
	/// Chooses zoo when bIsBlock is true and zop otherwise.
	/// </summary>
	internal unsafe static void zss(CNewCFCView* b, [MarshalAs(UnmanagedType.U1)] bool bIsBlock)
	{
		if (!bIsBlock)
		{
			zop(b);
		}
		else
		{
			zoo(b);
		}
	}

	internal unsafe static void zst(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yvu(zjy(b));
		}
	}

	internal unsafe static void zsv(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yvw(zjy(b));
		}
	}

	internal unsafe static void zsx(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			ywa(zjy(b));
		}
	}

	/// <summary>
	/// Returns 0 whenever ywn reports zero, without calling ywz. Otherwise it returns 1 only if ywz
	/// succeeds with the given flags.
	/// </summary>
	internal unsafe static int zsz(CNewCFCView* b, int fUnselect, int fClearContent)
	{
		byte b2;
		bool result = false;
		if (ywn(zjy(b)) != 0)
		{
			if (ywz(zjy(b), fUnselect, fClearContent) != 0)
			{
				b2 = 1;
			}
			else
			{
				b2 = 0;
			}
			result = (byte)b2 != 0;
		}
		int result2 = (result ? 1 : 0);
		return result2;
	}

	internal unsafe static void zte(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxj(zjy(b));
		}
	}

	internal unsafe static void ztg(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yvp(zjy(b));
		}
	}

	internal unsafe static void zti(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yuj(zjy(b));
		}
	}

	internal unsafe static void ztk(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			zly(zjy(b));
		}
	}

	internal unsafe static void ztm(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxf(zjy(b));
		}
	}

	internal unsafe static void zto(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxd(zjy(b));
		}
	}

	internal unsafe static void ztq(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxe(zjy(b));
		}
	}

	internal unsafe static void zts(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxm(zjy(b));
		}
	}

	internal unsafe static void ztu(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxk(zjy(b));
		}
	}

	internal unsafe static void ztw(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			zme(zjy(b));
		}
	}

	internal unsafe static void ztz(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			yxl(zjy(b));
		}
	}

	internal unsafe static void zub(CNewCFCView* b)
	{
		if (*(sbyte*)((nint)b + 369L) != 0)
		{
			zmc(zjy(b));
		}
	}

	internal unsafe static void zue(CNewCFCView* b)
	{
		aals((CView*)b);
	}

	internal unsafe static void zuf(CNewCFCView* b, CDC* pDC, CPrintInfo* pInfo, tagPOINT pt, CPreviewView* pView)
	{
		abaf((CView*)b, pDC, pInfo, pt, pView);
	}

	/// <summary>
	/// The element count is stored at offset 12.
	/// </summary>
	internal unsafe static int zui(aqc* b)
	{
		int result = *(int*)((nint)b + 12L);
		return result;
	}

	/// <summary>
	/// Clears each node's string at offset 8 while following next links from the head at offset 4.
	/// It then zeroes the count, the two list pointers at 8 and 16 and the head, passes the block
	/// pointer at 20 to aadd and zeroes it too.
	/// </summary>
	internal unsafe static void zuk(aqc* b)
	{
		aqc.CNode* ptr = (aqc.CNode*)(*(int*)((nint)b + 4L));
		while (ptr != null)
		{
			ryl((at*)((nint)ptr + 8L), 0u);
			ptr = (aqc.CNode*)(*(int*)ptr);
		}

		*(int*)((nint)b + 12L) = 0;
		*(int*)((nint)b + 16L) = 0;
		*(int*)((nint)b + 8L) = 0;
		*(int*)((nint)b + 4L) = 0;
		aadd(*(int*)((nint)b + 20L));
		*(int*)((nint)b + 20L) = 0;
	}

	internal unsafe static at* zul(aqc* b, __POSITION* position)
	{
		aqc.CNode* ptr = (aqc.CNode*)position;
		at* result = (at*)((nint)ptr + 8L);
		return result;
	}

	/// <summary>
	/// Returns null for an index below 0 or at or above the count. Otherwise it follows next links
	/// from the head nIndex times: index 2 in a five-node list takes two hops and lands on the
	/// third node.
	/// </summary>
	internal unsafe static __POSITION* zum(aqc* b, int nIndex)
	{
		__POSITION* result;
		if (nIndex < *(int*)((nint)b + 12L) && nIndex >= 0)
		{
			aqc.CNode* ptr = (aqc.CNode*)(*(int*)((nint)b + 4L));
			while (nIndex-- > 0)
			{
				ptr = (aqc.CNode*)(*(int*)ptr);
			}

			result = (__POSITION*)ptr;
		}
		else
		{
			result = null;
		}

		return result;
	}

	internal unsafe static IUnknown* zur(CXeditApp* b)
	{
		IUnknown* result = (IUnknown*)(*(int*)((nint)b + 3152L));
		return result;
	}

	internal unsafe static IPMEditorControl* zux(CPowerMapView* b)
	{
		IPMEditorControl* result = (IPMEditorControl*)(*(int*)((nint)b + 368L));
		return result;
	}
}
