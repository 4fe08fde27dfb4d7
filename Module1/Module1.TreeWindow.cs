/*
 * Thin wrappers that route calls from several window, view and document types to a small set of
 * shared helpers, mostly through raw byte offsets into the native objects. Many CCFC and
 * CBrwTreeCtrl methods differ only in the number they pass to aadu. CCfcView and CXTreeWindow
 * reach those wrappers through a child object embedded at a fixed offset, 376 and 872
 * respectively, and CCfcView usually checks an int flag at offset 368 first. COpcView bridges to a
 * managed PIVEditor found through a GCHandle stored at offset 548, converting sbyte strings on the
 * way. The rest manages a CPtrArray of CAXDocInfo records, whose elements are destroyed before the
 * array is emptied, and forwards OLE client item and document calls.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Creates the control by passing the class value from xgy and all creation arguments unchanged
	/// to aadv, including lpszWindowName, and returns aadv's result.
	/// </summary>
	internal static int xgz(CCFC* self, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CFile* pPersist, int bStorage, char* bstrLicKey)
	{
		return aadv((CWnd*)self, xgy(self), lpszWindowName, dwStyle, rect, pParentWnd, nID, pPersist, bStorage, bstrLicKey);
	}

	/// <summary>
	/// Each CCFC wrapper from here calls aadu with only its own number changed (3, then 4 through
	/// 20 without 13, then 45 and 63) and the same trailing 1, 0, 0, 0.
	/// </summary>
	internal static void xjd(CCFC* self)
	{
		aadu((CWnd*)self, 3u, 1, 0u, 0u, 0u);
	}

	internal static void xje(CCFC* self)
	{
		aadu((CWnd*)self, 4u, 1, 0u, 0u, 0u);
	}

	internal static void xjf(CCFC* self)
	{
		aadu((CWnd*)self, 5u, 1, 0u, 0u, 0u);
	}

	internal static void xjg(CCFC* self)
	{
		aadu((CWnd*)self, 6u, 1, 0u, 0u, 0u);
	}

	internal static void xjh(CCFC* self)
	{
		aadu((CWnd*)self, 7u, 1, 0u, 0u, 0u);
	}

	internal static void xji(CCFC* self)
	{
		aadu((CWnd*)self, 8u, 1, 0u, 0u, 0u);
	}

	internal static void xjj(CCFC* self)
	{
		aadu((CWnd*)self, 9u, 1, 0u, 0u, 0u);
	}

	internal static void xjk(CCFC* self)
	{
		aadu((CWnd*)self, 10u, 1, 0u, 0u, 0u);
	}

	internal static void xjl(CCFC* self)
	{
		aadu((CWnd*)self, 11u, 1, 0u, 0u, 0u);
	}

	internal static void xjm(CCFC* self)
	{
		aadu((CWnd*)self, 12u, 1, 0u, 0u, 0u);
	}

	internal static void xjn(CCFC* self)
	{
		aadu((CWnd*)self, 14u, 1, 0u, 0u, 0u);
	}

	internal static void xjo(CCFC* self)
	{
		aadu((CWnd*)self, 15u, 1, 0u, 0u, 0u);
	}

	internal static void xjp(CCFC* self)
	{
		aadu((CWnd*)self, 16u, 1, 0u, 0u, 0u);
	}

	internal static void xjq(CCFC* self)
	{
		aadu((CWnd*)self, 17u, 1, 0u, 0u, 0u);
	}

	internal static void xjr(CCFC* self)
	{
		aadu((CWnd*)self, 18u, 1, 0u, 0u, 0u);
	}

	internal static void xjs(CCFC* self)
	{
		aadu((CWnd*)self, 19u, 1, 0u, 0u, 0u);
	}

	internal static void xjt(CCFC* self)
	{
		aadu((CWnd*)self, 20u, 1, 0u, 0u, 0u);
	}

	internal static void xko(CCFC* self)
	{
		aadu((CWnd*)self, 45u, 1, 0u, 0u, 0u);
	}

	internal static void xkx(CCFC* self)
	{
		aadu((CWnd*)self, 63u, 1, 0u, 0u, 0u);
	}

	internal static CRuntimeClass* xkz()
	{
		return aabt();
	}

	/// <summary>
	/// Returns without using pDC, so painting this view draws nothing of its own here.
	/// </summary>
	internal static void xlf(CCfcView* self, CDC* pDC)
	{
	}

	internal static void xlg(CCfcView* self)
	{
		aahh((CView*)self);
	}

	/// <summary>
	/// qmc handles the size change first. Then, only when the int at offset 368 is nonzero, the
	/// child at offset 376 is stretched from (0,0) to (cx,cy); for example, a resize to 800x600
	/// places it at 0,0,800,600.
	/// </summary>
	internal static void xlj(CCfcView* self, uint nType, int cx, int cy)
	{
		qmc((CWnd*)self, nType, cx, cy);
		// Most methods below test this nonzero int at offset 368 before touching the child at 376;
		// while it is zero, the child is left alone.
		if (*(int*)((byte*)self + 368) != 0)
		{
			qsu((CWnd*)((byte*)self + 376), 0, 0, cx, cy, 1);
		}
	}

	/// <summary>
	/// Runs aahb with pOldWnd. It then calls qfd on this view's document only when the int 32 bytes
	/// into the child at 376 is nonzero, and it does not test the flag at 368.
	/// </summary>
	internal static void xlk(CCfcView* self, CWnd* pOldWnd)
	{
		aahb((CWnd*)self, pOldWnd);
		if (*(int*)((byte*)self + 376 + 32) != 0)
		{
			qfd((CBaseDocument*)xll(self));
		}
	}

	/// <summary>
	/// Reads the document as a 32-bit pointer stored at offset 128 of the view; abda below reads
	/// the same slot and returns the same pointer.
	/// </summary>
	internal static CCfcDoc* xll(CCfcView* self)
	{
		return (CCfcDoc*)*(int*)((byte*)self + 128);
	}

	internal static CCfcDoc* abda(CCfcView* self)
	{
		return (CCfcDoc*)*(int*)((byte*)self + 128);
	}

	internal static AFX_MSGMAP* xlm(CCfcView* self)
	{
		return xln();
	}

	/// <summary>
	/// Each of these guarded handlers forwards to one CCFC wrapper on the child at 376 only when
	/// the flag at 368 is set; for example, xlv reaches aadu number 17 through xjq.
	/// </summary>
	internal static void xlv(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjq((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xlx(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjr((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xlz(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjs((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmb(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjt((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmd(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjm((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmf(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjn((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmh(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjo((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmj(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjp((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xml(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjf((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmn(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjg((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmp(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjl((CCFC*)((byte*)self + 376));
		}
	}

	/// <summary>
	/// This handler reaches number 3 through xjd, although it comes after the handlers for 17 to 20
	/// and 5 to 16, so the order of these handlers does not follow the numbers.
	/// </summary>
	internal static void xmr(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjd((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmt(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xje((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmv(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjh((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmx(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xji((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xmz(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjj((CCFC*)((byte*)self + 376));
		}
	}

	internal static void xnb(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xjk((CCFC*)((byte*)self + 376));
		}
	}

	/// <summary>
	/// Looks up the online data manager through the document and returns at once when it is null.
	/// sOnlineConnectors is passed to qas only if pzx reports true for the manager.
	/// </summary>
	internal static void xng(CCfcView* self, sbyte* sOnlineConnectors)
	{
		CCfcOnlineDataMgr* onlineDataMgr = xig(xll(self));
		if (onlineDataMgr == null)
		{
			return;
		}
		if (pzx((CBaseOnlineDataMgr*)xig(xll(self))))
		{
			qas((CBaseOnlineDataMgr*)xig(xll(self)), sOnlineConnectors);
		}
	}

	/// <summary>
	/// Calls xkq on the child at 376 without testing the flag at 368; xnr reaches the same call.
	/// </summary>
	internal static void xnm(CCfcView* self)
	{
		xkq((CCFC*)((byte*)self + 376));
	}

	internal static void xno(CCfcView* self)
	{
	}

	internal static void xnq(CCfcView* self)
	{
		xni(self);
	}

	internal static void xnr(CCfcView* self)
	{
		xnm(self);
	}

	/// <summary>
	/// Like xnm, this calls into the child at 376 without testing the flag at 368.
	/// </summary>
	internal static void xnu(CCfcView* self)
	{
		xks((CCFC*)((byte*)self + 376));
	}

	internal static void xnw(CCfcView* self)
	{
		if (*(int*)((byte*)self + 368) != 0)
		{
			xkx((CCFC*)((byte*)self + 376));
		}
	}

	/// <summary>
	/// On a 32-bit tagMSG, offsets 4, 8 and 12 are the message, wParam and lParam. When the flag is
	/// set, the message is 256 and wParam is 17, those three go to qwq on the child and 1 is
	/// returned; every other message goes to aagk, whose result is returned.
	/// </summary>
	internal static int xny(CCfcView* self, tagMSG* pMsg)
	{
		if (*(int*)((byte*)self + 368) != 0 && 256 == *(int*)((byte*)pMsg + 4) && 17 == *(int*)((byte*)pMsg + 8))
		{
			qwq((CWnd*)((byte*)self + 376), (uint)(*(int*)((byte*)pMsg + 4)), (uint)(*(int*)((byte*)pMsg + 8)), *(int*)((byte*)pMsg + 12));
			return 1;
		}
		return aagk((CWnd*)self, pMsg);
	}

	/// <summary>
	/// Ignores lpszClassName, lpszWindowName and pContext. It creates through aadv with the class
	/// from xoa, a null window name, null persistence, zero storage and no license key.
	/// </summary>
	internal static int xob(CBrwTreeCtrl* self, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
	{
		return aadv((CWnd*)self, xoa(self), null, dwStyle, rect, pParentWnd, nID, null, 0, null);
	}

	internal static void xof(CBrwTreeCtrl* self)
	{
		aaak((CWnd*)self);
	}

	internal static CRuntimeClass* xog()
	{
		return aaam();
	}

	/// <summary>
	/// This overload forwards persistence, storage and license key to aadv but still passes a null
	/// window name, unlike xgz, which forwards lpszWindowName.
	/// </summary>
	internal static int xob(CBrwTreeCtrl* self, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CFile* pPersist, int bStorage, char* bstrLicKey)
	{
		return aadv((CWnd*)self, xoa(self), null, dwStyle, rect, pParentWnd, nID, pPersist, bStorage, bstrLicKey);
	}

	/// <summary>
	/// The CBrwTreeCtrl wrappers follow the same aadu shape as the CCFC ones, using numbers from 4
	/// to 102 with gaps; CXTreeWindow reaches most of them through the tree control at its offset
	/// 872.
	/// </summary>
	internal static void xol(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 4u, 1, 0u, 0u, 0u);
	}

	internal static void xon(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 6u, 1, 0u, 0u, 0u);
	}

	internal static void xos(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 11u, 1, 0u, 0u, 0u);
	}

	internal static void xov(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 14u, 1, 0u, 0u, 0u);
	}

	internal static void xoz(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 18u, 1, 0u, 0u, 0u);
	}

	internal static void xpa(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 19u, 1, 0u, 0u, 0u);
	}

	internal static void xpc(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 21u, 1, 0u, 0u, 0u);
	}

	internal static void xpd(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 22u, 1, 0u, 0u, 0u);
	}

	internal static void xpg(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 25u, 1, 0u, 0u, 0u);
	}

	internal static void xpi(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 27u, 1, 0u, 0u, 0u);
	}

	internal static void xpj(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 28u, 1, 0u, 0u, 0u);
	}

	internal static void xpm(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 31u, 1, 0u, 0u, 0u);
	}

	internal static void xpo(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 33u, 1, 0u, 0u, 0u);
	}

	internal static void xpp(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 34u, 1, 0u, 0u, 0u);
	}

	internal static void xpq(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 35u, 1, 0u, 0u, 0u);
	}

	internal static void xpr(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 36u, 1, 0u, 0u, 0u);
	}

	internal static void xqj(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 52u, 1, 0u, 0u, 0u);
	}

	internal static void xql(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 54u, 1, 0u, 0u, 0u);
	}

	internal static void xqm(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 55u, 1, 0u, 0u, 0u);
	}

	internal static void xqq(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 59u, 1, 0u, 0u, 0u);
	}

	internal static void xqu(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 63u, 1, 0u, 0u, 0u);
	}

	internal static void xqv(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 65u, 1, 0u, 0u, 0u);
	}

	internal static void xqw(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 67u, 1, 0u, 0u, 0u);
	}

	internal static void xqx(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 68u, 1, 0u, 0u, 0u);
	}

	internal static void xqy(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 69u, 1, 0u, 0u, 0u);
	}

	internal static void xqz(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 72u, 1, 0u, 0u, 0u);
	}

	internal static void xra(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 73u, 1, 0u, 0u, 0u);
	}

	internal static void xrb(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 74u, 1, 0u, 0u, 0u);
	}

	internal static void xre(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 77u, 1, 0u, 0u, 0u);
	}

	internal static void xrf(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 78u, 1, 0u, 0u, 0u);
	}

	internal static void xri(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 81u, 1, 0u, 0u, 0u);
	}

	internal static void xrl(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 84u, 1, 0u, 0u, 0u);
	}

	internal static void xrm(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 85u, 1, 0u, 0u, 0u);
	}

	internal static void xrq(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 94u, 1, 0u, 0u, 0u);
	}

	internal static void xrr(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 95u, 1, 0u, 0u, 0u);
	}

	internal static void xrs(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 96u, 1, 0u, 0u, 0u);
	}

	internal static void xrw(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 100u, 1, 0u, 0u, 0u);
	}

	internal static void xrx(CBrwTreeCtrl* self)
	{
		aadu((CWnd*)self, 102u, 1, 0u, 0u, 0u);
	}

	/// <summary>
	/// Stores the pFieldBus pointer as a 32-bit int at offset 3152 of the application object,
	/// replacing the previous value.
	/// </summary>
	internal static void xsg(CXeditApp* self, IUnknown* pFieldBus)
	{
		*(int*)((byte*)self + 3152) = (int)pFieldBus;
	}

	/// <summary>
	/// Returns the table window pointer held at offset 1028 of the control bar.
	/// </summary>
	internal static COpcTableWnd* xsh(CDebugControlBar* self)
	{
		return (COpcTableWnd*)*(int*)((byte*)self + 1028);
	}

	/// <summary>
	/// The debug control bar is embedded in the main frame at offset 47144, so this reaches the
	/// table window through a fixed offset from the frame.
	/// </summary>
	internal static COpcTableWnd* xsi(CMainFrame* self)
	{
		return xsh((CDebugControlBar*)((byte*)self + 47144));
	}

	internal static void xsj(CBaseView* self)
	{
		umk(self);
	}

	/// <summary>
	/// Returns 0 without touching the editor when the flag at 368 is zero. Otherwise it converts
	/// both sbyte strings to managed strings and maps fReadonly to a bool, so any nonzero value
	/// such as 2 becomes true. It then calls AddOpcTag on the PIVEditor behind offset 548 and
	/// returns 1.
	/// </summary>
	internal static int xsk(COpcView* self, sbyte* sOPCTagName, sbyte* sTagtype, int fReadonly)
	{
		if (*(int*)((byte*)self + 368) == 0)
		{
			return 0;
		}
		byte isReadonly;
		if (fReadonly != 0)
		{
			isReadonly = 1;
		}
		else
		{
			isReadonly = 0;
		}
		xzp((apk*)((byte*)self + 548)).AddOpcTag(new string(sOPCTagName), new string(sTagtype), (int)isReadonly != 0);
		return 1;
	}

	/// <summary>
	/// Uses the same gate and conversions as xsk but calls AssignToOpcTag. The result reports only
	/// whether the flag allowed the call, not what the editor did.
	/// </summary>
	internal static int xsl(COpcView* self, sbyte* sOPCTagName, sbyte* sTagtype, int fReadonly)
	{
		if (*(int*)((byte*)self + 368) == 0)
		{
			return 0;
		}
		byte isReadonly;
		if (fReadonly != 0)
		{
			isReadonly = 1;
		}
		else
		{
			isReadonly = 0;
		}
		xzp((apk*)((byte*)self + 548)).AssignToOpcTag(new string(sOPCTagName), new string(sTagtype), (int)isReadonly != 0);
		return 1;
	}

	/// <summary>
	/// Returns 0 when the flag at 368 is clear; otherwise it passes the converted network type
	/// string to SetTagNetworkType and returns 1.
	/// </summary>
	internal static int xsm(COpcView* self, sbyte* sNetworkType)
	{
		if (*(int*)((byte*)self + 368) == 0)
		{
			return 0;
		}
		xzp((apk*)((byte*)self + 548)).SetTagNetworkType(new string(sNetworkType));
		return 1;
	}

	/// <summary>
	/// True when the byte at offset 32 is nonzero.
	/// </summary>
	internal static bool xud(COnlineUpdateMgr* self)
	{
		return *(sbyte*)((byte*)self + 32) != 0;
	}

	internal static CRuntimeClass* xuf()
	{
		return aadq();
	}

	internal static AFX_MSGMAP* xul(CXTreeWindow* self)
	{
		return xum();
	}

	/// <summary>
	/// Calls vvh on the window returned by AfxGetMainWnd, cast to CMainFrame; self is not used.
	/// </summary>
	internal static void xvb(CXTreeWindow* self)
	{
		CMainFrame* mainFrame = (CMainFrame*)AfxGetMainWnd();
		vvh(mainFrame);
	}

	/// <summary>
	/// CXTreeWindow methods from here operate on the CBrwTreeCtrl embedded at offset 872 and pass
	/// its result back unchanged, except where noted.
	/// </summary>
	internal static void xvd(CXTreeWindow* self)
	{
		xol((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xvj(CXTreeWindow* self)
	{
		return xoo((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// xvn and xvo differ only in calling xou with 0 and 1 respectively.
	/// </summary>
	internal static void xvn(CXTreeWindow* self)
	{
		xou((CBrwTreeCtrl*)((byte*)self + 872), 0);
	}

	internal static void xvo(CXTreeWindow* self)
	{
		xou((CBrwTreeCtrl*)((byte*)self + 872), 1);
	}

	internal static int xvs(CXTreeWindow* self)
	{
		return xow((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xvt(CXTreeWindow* self)
	{
		xov((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xvu(CXTreeWindow* self)
	{
		xrw((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xvv(CXTreeWindow* self)
	{
		return xox((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xvw(CXTreeWindow* self)
	{
		return xoy((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xvx(CXTreeWindow* self)
	{
		return xrk((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xvy(CXTreeWindow* self)
	{
		xoz((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xvz(CXTreeWindow* self)
	{
		xpa((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xwa(CXTreeWindow* self)
	{
		return xpb((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwb(CXTreeWindow* self)
	{
		xpc((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwc(CXTreeWindow* self, int fIncremental_i)
	{
		xpe((CBrwTreeCtrl*)((byte*)self + 872), fIncremental_i);
	}

	internal static void xwd(CXTreeWindow* self)
	{
		xpd((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwf(CXTreeWindow* self)
	{
		xpg((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xwg(CXTreeWindow* self)
	{
		return xph((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xwh(CXTreeWindow* self)
	{
		return xsc((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwi(CXTreeWindow* self)
	{
		xpi((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwj(CXTreeWindow* self)
	{
		xpj((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwm(CXTreeWindow* self)
	{
		xpm((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwo(CXTreeWindow* self)
	{
		xpo((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xwp(CXTreeWindow* self)
	{
		xpp((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxf(CXTreeWindow* self)
	{
		xpq((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxg(CXTreeWindow* self)
	{
		xpr((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xxh(CXTreeWindow* self)
	{
		return xps((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xxi(CXTreeWindow* self)
	{
		return xqi((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxj(CXTreeWindow* self)
	{
		xqj((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// Narrows xqk's int result to short by keeping the low 16 bits; for example, 65541 (0x10005)
	/// becomes 5.
	/// </summary>
	internal static short xxk(CXTreeWindow* self)
	{
		return (short)xqk((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxl(CXTreeWindow* self)
	{
		xql((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxm(CXTreeWindow* self)
	{
		xqm((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xxq(CXTreeWindow* self)
	{
		return xqp((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxr(CXTreeWindow* self)
	{
		xqq((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// Unlike its neighbours, this forwards to xut on the window itself rather than to the embedded
	/// tree control; xxt does the same with xvm.
	/// </summary>
	internal static void xxs(CXTreeWindow* self, sbyte* strFilePath_p, short sOperateMode_p)
	{
		xut(self, strFilePath_p, sOperateMode_p);
	}

	internal static void xxt(CXTreeWindow* self, short sBrwRequest_i)
	{
		xvm(self, sBrwRequest_i);
	}

	internal static int xxw(CXTreeWindow* self)
	{
		return xqt((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxx(CXTreeWindow* self)
	{
		xqu((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xxy(CXTreeWindow* self)
	{
		return vrr((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xxz(CXTreeWindow* self)
	{
		xqv((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xya(CXTreeWindow* self)
	{
		return vrs((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyb(CXTreeWindow* self)
	{
		return xrj((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyc(CXTreeWindow* self)
	{
		xqw((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyd(CXTreeWindow* self)
	{
		xqx((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xye(CXTreeWindow* self)
	{
		xqy((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyf(CXTreeWindow* self)
	{
		return vrt((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyg(CXTreeWindow* self)
	{
		return vru((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyh(CXTreeWindow* self)
	{
		xqz((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyi(CXTreeWindow* self)
	{
		xra((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyj(CXTreeWindow* self)
	{
		xrb((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyk(CXTreeWindow* self)
	{
		return xrc((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyl(CXTreeWindow* self)
	{
		return xrd((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xym(CXTreeWindow* self)
	{
		xre((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyn(CXTreeWindow* self)
	{
		xrf((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyo(CXTreeWindow* self, bool fStateMainDirwatcher)
	{
		xrg((CBrwTreeCtrl*)((byte*)self + 872), fStateMainDirwatcher);
	}

	internal static void xyp(CXTreeWindow* self)
	{
		xri((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyq(CXTreeWindow* self)
	{
		xrl((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyr(CXTreeWindow* self)
	{
		xrm((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// Converts xro's int result to bool, with any nonzero value giving true.
	/// </summary>
	internal static bool xyu(CXTreeWindow* self, uint ulShowDialog)
	{
		return xro((CBrwTreeCtrl*)((byte*)self + 872), ulShowDialog) != 0;
	}

	internal static void xyv(CXTreeWindow* self)
	{
		xrq((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyw(CXTreeWindow* self)
	{
		return xrp((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static int xyx(CXTreeWindow* self)
	{
		return xse((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xyy(CXTreeWindow* self, bool fDblClickReset)
	{
		xsf((CBrwTreeCtrl*)((byte*)self + 872), fDblClickReset);
	}

	internal static void xyz(CXTreeWindow* self)
	{
		xrr((CBrwTreeCtrl*)((byte*)self + 872));
	}

	internal static void xza(CXTreeWindow* self)
	{
		xrs((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// Fills the caller-supplied CTime through qyz from xrv's result widened to long. It returns
	/// the same pointer so the call can be used as an expression.
	/// </summary>
	internal static ATL.CTime* xzc(CXTreeWindow* self, ATL.CTime* time)
	{
		qyz(time, (long)xrv((CBrwTreeCtrl*)((byte*)self + 872)));
		return time;
	}

	internal static void xzh(CXTreeWindow* self)
	{
		xrx((CBrwTreeCtrl*)((byte*)self + 872));
	}

	/// <summary>
	/// Recovers the managed PIVEditor from a GCHandle whose value is stored as a 32-bit int at the
	/// start of self. The cast throws if the handle's target is some other type.
	/// </summary>
	internal static NsPIVEditor.PIVEditor xzp(apk* self)
	{
		nint handle = new IntPtr(*(int*)self);
		return (NsPIVEditor.PIVEditor)((GCHandle)handle).Target;
	}

	/// <summary>
	/// Passes the path and buffer straight to _stat64i32, reinterpreting the stat buffer as that
	/// layout, and returns its result.
	/// </summary>
	internal static int xzq(sbyte* _FileName, stat* _Stat)
	{
		return _stat64i32(_FileName, (_stat64i32*)_Stat);
	}

	/// <summary>
	/// Hands lpszTitle to aaah on the ATL.at member at offset 240 of the frame.
	/// </summary>
	internal static void xzr(CFrameWnd* self, sbyte* lpszTitle)
	{
		aaah((ATL.at*)((byte*)self + 240), lpszTitle);
	}

	/// <summary>
	/// Destroys and frees every non-null CAXDocInfo in the array, then empties the array with yab.
	/// The count is re-read from vlv on each pass, and null slots are skipped but still removed by
	/// the final clear.
	/// </summary>
	internal static void xzs(CAXDocInfoArray* self)
	{
		int index = 0;
		while (true)
		{
			if (index < vlv((CPtrArray*)self))
			{
				CAXDocInfo* info = xzy((aq*)self, index);
				if (info != null)
				{
					// Flag 1 makes xzt free the element's memory after cleanup, so the slot holds
					// a freed pointer until yab clears the array.
					xzt(info, 1u);
				}
				index++;
				continue;
			}
			yab((CPtrArray*)self);
			break;
		}
	}

	/// <summary>
	/// Runs the cleanup in xzu, then frees the 20-byte object only when the lowest bit of flags is
	/// set; with flags 0 the object is cleaned but its memory is kept. Returns self in both cases.
	/// </summary>
	internal static void* xzt(CAXDocInfo* self, uint flags)
	{
		xzu(self);
		if ((flags & 1u) != 0)
		{
			delete(self, 20u);
		}
		return self;
	}

	/// <summary>
	/// Runs aaab on the ATL.at member at offset 16 of the record.
	/// </summary>
	internal static void xzu(CAXDocInfo* self)
	{
		aaab((ATL.at*)((byte*)self + 16));
	}

	/// <summary>
	/// Runs aaac on the ATL.at member at offset 16 and returns self for chaining.
	/// </summary>
	internal static CAXDocInfo* xzw(CAXDocInfo* self)
	{
		aaac((ATL.at*)((byte*)self + 16));
		return self;
	}

	internal static int xzx(aq* self, CAXDocInfo* newElement)
	{
		return yaa((CPtrArray*)self, newElement);
	}

	/// <summary>
	/// Casts whatever xzz returns for nIndex to CAXDocInfo without any type check.
	/// </summary>
	internal static CAXDocInfo* xzy(aq* self, int nIndex)
	{
		return (CAXDocInfo*)xzz((CPtrArray*)self, nIndex);
	}

	/// <summary>
	/// Appends by inserting at an index equal to the current count read from offset 8, and returns
	/// that index; for example, with 3 elements the new one goes to index 3 and 3 is returned.
	/// </summary>
	internal static int yaa(CPtrArray* self, void* newElement)
	{
		int count = *(int*)((byte*)self + 8);
		aawh(self, count, newElement);
		return count;
	}

	/// <summary>
	/// Calls aawi with arguments 0 and -1; xzs calls this after freeing the elements.
	/// </summary>
	internal static void yab(CPtrArray* self)
	{
		aawi(self, 0, -1);
	}

	internal static CRuntimeClass* yad()
	{
		return aawo();
	}

	internal static AFX_MSGMAP* yaj(CAxDocSrvClientItem* self)
	{
		return yak();
	}

	/// <summary>
	/// Normalises aawl's result to exactly 0 or 1.
	/// </summary>
	internal static int yal(CAxDocSrvClientItem* self, CRect* rectPos)
	{
		if (aawl((COleClientItem*)self, rectPos) == 0)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// The base handler processes the notification first. Then aaha is called on the item's
	/// document from tik with null and zero arguments.
	/// </summary>
	internal static void yan(CAxDocSrvClientItem* self, OLE_NOTIFICATION nCode, uint dwParam)
	{
		aawj((COleClientItem*)self, nCode, dwParam);
		aaha((CDocument*)tik((COleClientItem*)self), null, 0, null);
	}

	/// <summary>
	/// Has no body, so strRef_p and the document are left unchanged.
	/// </summary>
	internal static void yao(CAxDocSrvDoc* self, ATL.at* strRef_p)
	{
	}

	internal static CRuntimeClass* yaq()
	{
		return ufx();
	}

	internal static AFX_MSGMAP* yat(CAxDocSrvDoc* self)
	{
		return yau();
	}
}
