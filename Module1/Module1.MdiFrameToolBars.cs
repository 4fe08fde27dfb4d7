/*
 * Manages an ordered node tree keyed by ATL.at pointers, and also provides thin frame, toolbar,
 * pane and editor-view entry points that read fields at fixed byte offsets. Tree nodes are 24-byte
 * blocks from qew that carry a byte at offset 12 and a flag byte at offset 13, which wfa exposes
 * and which stops the descents in wey and wez. wex and wha step an iterator back and forward, wff
 * finds a bound for a key, wge builds and inserts a node, and wgy destroys a node's value before
 * wdz releases the node. Many frame and toolbar overrides here return fixed values or do nothing,
 * while others forward to the frame implementation at offset 848 or the docking manager at offset
 * 352. The SyVarEd view sends its editing commands to a managed editor reached through a GCHandle
 * kept in the aim wrapper at offset 344.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Steps the tree iterator one node back; from the head node (flag byte at offset 13 non-zero)
	/// it moves to that node's wek link, the rightmost node.
	/// </summary>
	internal unsafe static std.art* wex(std.art* pThis)
	{
		// Holds the last parent read by the climb loop, so the final assignment after the loop can
		// use it.
		std.aru* parent;
		// The iterator's first field is the current node pointer; every branch below reads it and
		// rewrites it in place.
		if (*wfa(*(std.aru**)pThis) != 0)
		{
			*(std.aru**)pThis = *(std.aru**)wek(*(std.aru**)pThis);
		}
		else if (*wfa(*(std.aru**)wei(*(std.aru**)pThis)) == 0)
		{
			*(std.aru**)pThis = wey(*(std.aru**)wei(*(std.aru**)pThis));
		}
		else
		{
			// Climbs while the current node is the wei child of a parent whose flag is clear. For
			// example, with a chain A→B→C where C is B's wei child and B is A's wei child, the
			// loop moves from C to B to A and then stops at A's parent.
			for (;;)
			{
				parent = *(std.aru**)wej(*(std.aru**)pThis);
				// Stops either at a flagged parent or at the first parent the current node hangs
				// from through its wek link; that parent is the predecessor.
				if (*wfa(parent) != 0 || *(std.aru**)pThis != *(std.aru**)wei(parent))
				{
					break;
				}
				*(std.aru**)pThis = parent;
			}
			*(std.aru**)pThis = parent;
		}
		// The iterator is changed in place and returned so calls can be chained.
		return pThis;
	}

	/// <summary>
	/// Follows wek links from _Pnode until the next node has the flag at offset 13 set, and returns
	/// the last unflagged node; wex uses it to find the extreme node of a subtree.
	/// </summary>
	internal unsafe static std.aru* wey(std.aru* _Pnode)
	{
		while (*wfa(*(std.aru**)wek(_Pnode)) == 0)
		{
			_Pnode = *(std.aru**)wek(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Mirror of wey along wei links; wha uses it to reach the first node of a subtree.
	/// </summary>
	internal unsafe static std.aru* wez(std.aru* _Pnode)
	{
		while (*wfa(*(std.aru**)wei(_Pnode)) == 0)
		{
			_Pnode = *(std.aru**)wei(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// The byte at offset 13 of a node is the flag that the walks test; any non-zero value counts
	/// as set.
	/// </summary>
	internal unsafe static sbyte* wfa(std.aru* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 13);
	}

	/// <summary>
	/// Gives the address of the byte at offset 12 of a node, the other per-node byte next to the
	/// flag.
	/// </summary>
	internal unsafe static sbyte* wfb(std.aru* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 12);
	}

	/// <summary>
	/// Allocation passes straight through to wfd, which ignores the allocator object.
	/// </summary>
	internal unsafe static std.aru* wfc(std.asb* pThis, uint _Count)
	{
		return wfd((std.asc*)pThis, _Count);
	}

	internal unsafe static std.arv* abcp(std.arw* pThis)
	{
		return abct(abcr((std.arz*)pThis));
	}

	internal unsafe static std.asa* abcr(std.arz* pThis)
	{
		return (std.asa*)pThis;
	}

	internal unsafe static std.arv* abct(std.asa* pThis)
	{
		return (std.arv*)pThis;
	}

	/// <summary>
	/// Requests _Count blocks of 24 bytes each from qew; the node layout assumed by wfa, wfb and
	/// wgj fits within that size.
	/// </summary>
	internal unsafe static std.aru* wfd(std.asc* pThis, uint _Count)
	{
		return (std.aru*)qew(_Count, 24u, true);
	}

	internal unsafe static std.asd* wfe(std.arp* pThis, std.asd* result, ATL.at* _Keyval)
	{
		wfp(pThis, result, _Keyval);
		return result;
	}

	/// <summary>
	/// Descends from the node stored at wet, starting with the bound set to the pointer stored at
	/// abco, so when no node qualifies the starting bound is returned.
	/// </summary>
	internal unsafe static std.aru* wff(std.ars* pThis, ATL.at* _Keyval)
	{
		std.aru* node = *(std.aru**)wet(pThis);
		std.aru* bound = *(std.aru**)abco((std.arw*)pThis);
		// The loop stops when weq reports a set flag, meaning the descent has left the real nodes.
		while (*weq(node) == 0)
		{
			// When wfo orders the node's key before _Keyval, the node cannot be the bound and the
			// search continues through wec.
			if (wfo(pThis, wcz(pThis, node), _Keyval))
			{
				node = *(std.aru**)wec(node);
			}
			else
			{
				// Otherwise the node is the best candidate so far, and the search continues
				// through wee to look for an earlier one.
				bound = node;
				node = *(std.aru**)wee(node);
			}
		}
		// For example, with keys 10, 20 and 30 and a search for 20 under a less-than comparison,
		// the bound ends at the node holding 20; a search for 35 keeps the starting bound.
		return bound;
	}

	internal unsafe static std.arr* wfg(std.arr* _Val)
	{
		return _Val;
	}

	internal unsafe static std.aru** wfh(std.aru** _Val)
	{
		return _Val;
	}

	internal unsafe static void wfi(std.asb* pThis, std.aru** _Ptr)
	{
		wfq((std.asc*)pThis, _Ptr);
	}

	/// <summary>
	/// Only the allocator-and-storage half is built: _Val1 is passed through wfr and discarded, and
	/// wft zeroes the storage.
	/// </summary>
	internal unsafe static std.arz* wfj(std.arz* pThis, std._One_then_variadic_args_t tag, std.arx* _Val1, std._Zero_then_variadic_args_t* _Val2_pack_0)
	{
		wfr(_Val1);
		wft((std.asa*)pThis, *wfs(_Val2_pack_0));
		return pThis;
	}

	internal unsafe static ATL.at* wfk(std.arr* _Val)
	{
		return (ATL.at*)_Val;
	}

	internal unsafe static void wfm(std.asb* pThis, std.arr* _Ptr)
	{
		wfv((std.asc*)pThis, _Ptr);
	}

	internal unsafe static void wfn(std.asb* pThis, std.aru** _Ptr, std.aru** _Count)
	{
		wfx((std.asc*)pThis, _Ptr, wfw(_Count));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wfo(std.ars* pThis, ATL.at* _Left, ATL.at* _Right)
	{
		return wdd(abcq((std.arw*)pThis), _Left, _Right);
	}

	internal unsafe static std.arx* abcq(std.arw* pThis)
	{
		return abcs((std.arz*)pThis);
	}

	internal unsafe static std.arx* abcs(std.arz* pThis)
	{
		return (std.arx*)pThis;
	}

	internal unsafe static void wfq(std.asc* _Al, std.aru** _Ptr)
	{
		wgh(_Al, _Ptr);
	}

	internal unsafe static std.arx* wfr(std.arx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Zero_then_variadic_args_t* wfs(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Order matters: the allocator part is set up first, then wfy clears the two int fields at
	/// offsets 0 and 4, so the head pointer and the element count both start at zero.
	/// </summary>
	internal unsafe static std.asa* wft(std.asa* pThis, std._Zero_then_variadic_args_t tag)
	{
		wfz((std.asb*)pThis);
		wfy((std.arv*)pThis);
		return pThis;
	}

	internal unsafe static sbyte* wfu(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void wfv(std.asc* _Al, std.arr* _Ptr)
	{
		wgi(_Al, _Ptr);
	}

	internal unsafe static std.aru** wfw(std.aru** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void wfx(std.asc* _Al, std.aru** _Ptr, std.aru** _Count)
	{
		wgj(_Al, _Ptr, wfw(_Count));
	}

	/// <summary>
	/// After this call wgz reads 0, because abcw points at the int at offset 4 that is cleared
	/// here.
	/// </summary>
	internal unsafe static std.arv* wfy(std.arv* pThis)
	{
		*(int*)((byte*)pThis) = 0;
		*(int*)((byte*)pThis + 4) = 0;
		return pThis;
	}

	internal unsafe static std.asb* wfz(std.asb* pThis)
	{
		wga((std.asc*)pThis);
		return pThis;
	}

	internal unsafe static std.asc* wga(std.asc* pThis)
	{
		return pThis;
	}

	internal unsafe static ATL.at* wgb(ATL.at* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the key pointer from the tuple element into the object through wgm.
	/// </summary>
	internal unsafe static std.asg* wgc(std.asg* pThis, ATL.at* _Val0)
	{
		wgm(pThis, wgb(_Val0));
		return pThis;
	}

	internal unsafe static std.fu* wgd(std.fu* pThis)
	{
		qei(pThis);
		return pThis;
	}

	/// <summary>
	/// Builds a node from the piecewise arguments first and only then links it in at _Where, so a
	/// failure inside wgq leaves the tree unchanged.
	/// </summary>
	internal unsafe static std.arq* wge(std.ars* pThis, std.arq* result, std.arm _Where, std.piecewise_construct_t* _Val1_pack_0, std.asg* _Val1_pack_1, std.fu* _Val1_pack_2)
	{
		std.aru* newNode = wgq((std.arw*)pThis, wgn(_Val1_pack_0), wgo(_Val1_pack_1), wgp(_Val1_pack_2));
		// wgr receives both the node's value pointer from wdr and the node itself, and writes the
		// position result into result.
		wgr(pThis, result, _Where, wdr(newNode), newNode);
		return result;
	}

	/// <summary>
	/// Destroying a link pointer is a no-op, so wfi and wfq only forward to here.
	/// </summary>
	internal unsafe static void wgh(std.asc* pThis, std.aru** _Ptr)
	{
	}

	/// <summary>
	/// Calls the value's teardown with flags 0, so wgk runs wgl but does not free the 8-byte block,
	/// which belongs to the node.
	/// </summary>
	internal unsafe static void wgi(std.asc* pThis, std.arr* _Ptr)
	{
		wgk(_Ptr, 0u);
	}

	/// <summary>
	/// Uses placement new to build a 4-byte link at _Ptr and copies the pointer value from _Args_0.
	/// </summary>
	internal unsafe static void wgj(std.asc* pThis, std.aru** _Ptr, std.aru** _Args_0)
	{
		std.aru** slot = (std.aru**)@new(4u, (void*)_Ptr);
		// The copy is skipped if @new returns null.
		if (slot != null)
		{
			*(int*)((byte*)slot) = *(int*)((byte*)wfw(_Args_0));
		}
	}

	/// <summary>
	/// Runs the value's teardown through wgl; bit 0 of flags decides whether the 8-byte storage is
	/// also released. With flags 1 it is deleted, with 0 it is kept. Either way the original
	/// pointer is returned.
	/// </summary>
	internal unsafe static void* wgk(std.arr* pThis, uint flags)
	{
		wgl(pThis);
		if ((flags & 1u) != 0u)
		{
			delete((void*)((ulong)pThis), 8u);
		}
		return (void*)((ulong)pThis);
	}

	internal unsafe static std.piecewise_construct_t* wgn(std.piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.asg* wgo(std.asg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.fu* wgp(std.fu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.arq* wgs(std.arq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* wgt(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.arq* wgu(std.arq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.arm* wgv(std.arm* pThis)
	{
		wha((std.art*)pThis);
		return pThis;
	}

	internal unsafe static std.arm* wdn(std.arm* pThis)
	{
		wdx((std.art*)pThis);
		return pThis;
	}

	/// <summary>
	/// Frees a node whose value needs no teardown: the three link fields are destroyed through wfi
	/// first, then wdz releases a single node through the allocator from wea.
	/// </summary>
	internal unsafe static void wgw(std.arw* pThis, std.aru* _Pnode)
	{
		wfi(wea(pThis), wfh(wee(_Pnode)));
		wfi(wea(pThis), wfh(wed(_Pnode)));
		wfi(wea(pThis), wfh(wec(_Pnode)));
		wdz(wea(pThis), _Pnode, 1u);
	}

	/// <summary>
	/// Frees a node holding a value: the value at wdr is torn down in place first, then the node
	/// itself is released, one node.
	/// </summary>
	internal unsafe static void wgy(std.ars* pThis, std.aru* _Newnode)
	{
		wfm(wea((std.arw*)pThis), wfg(wdr(_Newnode)));
		wdz(wea((std.arw*)pThis), _Newnode, 1u);
	}

	/// <summary>
	/// Reads the element count kept in the int at offset 4 of the storage part.
	/// </summary>
	internal unsafe static uint wgz(std.ars* pThis)
	{
		return (uint)(*(int*)((byte*)abcw((std.arw*)pThis)));
	}

	/// <summary>
	/// Steps the iterator forward; it mirrors wex with wei and wek swapped.
	/// </summary>
	internal unsafe static std.art* wha(std.art* pThis)
	{
		std.aru* parent;
		// From a flagged node the iterator moves to that node's wei link.
		if (*wfa(*(std.aru**)pThis) != 0)
		{
			*(std.aru**)pThis = *(std.aru**)wei(*(std.aru**)pThis);
		}
		else if (*wfa(*(std.aru**)wek(*(std.aru**)pThis)) == 0)
		{
			*(std.aru**)pThis = wez(*(std.aru**)wek(*(std.aru**)pThis));
		}
		else
		{
			// Climbs while the current node is the wek child of an unflagged parent. The node
			// reached at that point is the successor, unless the climb ended on a flagged node.
			for (;;)
			{
				parent = *(std.aru**)wej(*(std.aru**)pThis);
				if (*wfa(parent) != 0 || *(std.aru**)pThis != *(std.aru**)wek(parent))
				{
					break;
				}
				*(std.aru**)pThis = parent;
			}
			// The parent is taken only when the node reached by the climb has a clear flag; on a
			// flagged node the iterator stays where it is.
			if (*wfa(*(std.aru**)pThis) == 0)
			{
				*(std.aru**)pThis = parent;
			}
		}
		return pThis;
	}

	internal unsafe static std.art* wdx(std.art* pThis)
	{
		*(int*)((byte*)pThis) = 0;
		return pThis;
	}

	/// <summary>
	/// The count field sits 4 bytes after the head pointer in the storage part.
	/// </summary>
	internal unsafe static uint* abcw(std.arw* pThis)
	{
		return (uint*)((byte*)abcp(pThis) + 4);
	}

	internal unsafe static std.fu* whb(std.fu* pThis, std._Exact_args_t tag)
	{
		return pThis;
	}

	/// <summary>
	/// Keeps only the low 32 bits of the key pointer in the first field.
	/// </summary>
	internal unsafe static std.ash* whc(std.ash* pThis, ATL.at* _Arg)
	{
		*(int*)((byte*)pThis) = (int)wgb(_Arg);
		return pThis;
	}

	internal unsafe static void whd(std.asb* pThis, std.arr* _Ptr, std.piecewise_construct_t* _Val2_pack_0, std.asg* _Val2_pack_1, std.fu* _Val2_pack_2)
	{
		whm((std.asc*)pThis, _Ptr, wgn(_Val2_pack_0), wgo(_Val2_pack_1), wgp(_Val2_pack_2));
	}

	internal unsafe static std.arr* whe(std.arr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.arq* whh(std.arq* pThis)
	{
		wgv((std.arm*)pThis);
		return pThis;
	}

	/// <summary>
	/// The maximum element count comes through the allocator chain whj, whk and whl down to a fixed
	/// constant.
	/// </summary>
	internal unsafe static uint whi(std.ars* pThis)
	{
		return whj(abcu((std.arw*)pThis), default(std._Nil));
	}

	internal unsafe static uint whj(std.asb* pThis, std._Nil nil)
	{
		return whk((std.asc*)pThis);
	}

	internal unsafe static std.asb* abcu(std.arw* pThis)
	{
		return abcv(abcr((std.arz*)pThis));
	}

	internal unsafe static std.asb* abcv(std.asa* pThis)
	{
		return (std.asb*)pThis;
	}

	internal unsafe static uint whk(std.asc* _Al)
	{
		return whl(_Al);
	}

	/// <summary>
	/// The limit is a constant and does not depend on pThis.
	/// </summary>
	internal unsafe static uint whl(std.asc* pThis)
	{
		return 178956970u;
	}

	internal unsafe static void whm(std.asc* _Al, std.arr* _Ptr, std.piecewise_construct_t* _Val2_pack_0, std.asg* _Val2_pack_1, std.fu* _Val2_pack_2)
	{
		who(_Al, _Ptr, wgn(_Val2_pack_0), wgo(_Val2_pack_1), wgp(_Val2_pack_2));
	}

	internal unsafe static std.aru* whn(std.ars* pThis, std.aru* _Node, std.arr* value)
	{
		return _Node;
	}

	/// <summary>
	/// Builds the stored value from the two tuple pieces through whr; the two default tag objects
	/// only pick the overload.
	/// </summary>
	internal unsafe static std.arr* whq(std.arr* pThis, std.piecewise_construct_t tag, std.asg* _Val1, std.fu* _Val2)
	{
		std.arn arn = default(std.arn);
		std.aro aro = default(std.aro);
		whr(pThis, _Val1, _Val2, aro, arn);
		return pThis;
	}

	internal unsafe static std.asg* whs(std.asg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the key pointer stored as the tuple's first field.
	/// </summary>
	internal unsafe static ATL.at* wht(std.asg* _Tuple)
	{
		return wgb(*(ATL.at**)_Tuple);
	}

	/// <summary>
	/// The overrides from here through wjw mostly return fixed values or are empty; the ones that
	/// read an object field or forward elsewhere have their own notes.
	/// </summary>
	internal unsafe static int whu(CMDIFrameWndEx* pThis, CDockablePane* pBar)
	{
		return 1;
	}

	internal unsafe static int whv(CMDIFrameWndEx* pThis, CPaneFrameWnd* pMiniFrame)
	{
		return 1;
	}

	internal unsafe static int whw(CMDIFrameWndEx* pThis, CMFCPopupMenu* pMenuPopup, CPane* pTearOffBar)
	{
		return 1;
	}

	internal unsafe static void whx(CMDIFrameWndEx* pThis, CDC* pDC, CMFCPopupMenu* pMenu, CRect* rectImage)
	{
	}

	internal unsafe static void why(CMDIFrameWndEx* pThis, CRect* rectMenu, CRect* rectExclude)
	{
	}

	internal unsafe static int whz(CMDIFrameWndEx* pThis, CDC* pDC)
	{
		return 0;
	}

	internal unsafe static int wia(CMDIFrameWndEx* pThis, CMFCToolBarButton* pButton, ATL.at* strText)
	{
		return 0;
	}

	internal unsafe static int wib(CMDIFrameWndEx* pThis, CMFCToolBarButton* pButton, tagTOOLINFOA* pToolInfo)
	{
		return 0;
	}

	/// <summary>
	/// Passes the menu and toolbar ID to the frame implementation object at offset 848 and always
	/// reports 1.
	/// </summary>
	internal unsafe static int wic(CMDIFrameWndEx* pThis, CMFCPopupMenu* pMenuPane, uint uiToolbarID)
	{
		aati((CFrameImpl*)((byte*)pThis + 848), pMenuPane, uiToolbarID);
		return 1;
	}

	/// <summary>
	/// Returns the int at offset 328 of the frame unchanged.
	/// </summary>
	internal unsafe static int wid(CMDIFrameWndEx* pThis)
	{
		return *(int*)((byte*)pThis + 328);
	}

	internal unsafe static int wie(CMFCToolBar* pThis, CMFCToolBarButton* pButton)
	{
		return *(int*)((byte*)pThis + 2988);
	}

	internal unsafe static int wif(CMFCToolBar* pThis, CMFCToolBarButton* pButton)
	{
		return 0;
	}

	internal unsafe static int wig(CMFCToolBar* pThis)
	{
		return 1;
	}

	/// <summary>
	/// Reverses the flag at offset 2948: 0 gives 1, and any non-zero value gives 0.
	/// </summary>
	internal unsafe static int wii(CMFCToolBar* pThis)
	{
		int result;
		if (*(int*)((byte*)pThis + 2948) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static void wij(CMFCMenuBar* pThis, HMENU__* hMenu)
	{
	}

	internal unsafe static int wik(CMFCToolBar* pThis)
	{
		return 1;
	}

	internal unsafe static int wil(CMFCToolBar* pThis, uint nID)
	{
		return 0;
	}

	internal unsafe static int wim(CMFCToolBar* pThis)
	{
		return 0;
	}

	internal unsafe static int win(CMFCToolBar* pThis)
	{
		return 1;
	}

	internal unsafe static int wio(CMFCToolBar* pThis)
	{
		return 0;
	}

	/// <summary>
	/// When the int at offset 92 is non-zero it is used as a handle and mapped to a window through
	/// aafx; otherwise ssb is asked.
	/// </summary>
	internal unsafe static CWnd* wip(CWnd* pThis)
	{
		CWnd* result;
		if (*(int*)((byte*)pThis + 92) != 0)
		{
			result = Module1.aafx(*(int*)((byte*)pThis + 92));
		}
		else
		{
			result = Module1.ssb(pThis);
		}
		return result;
	}

	internal unsafe static void wir(CMFCToolBar* pThis, CDC* pDC)
	{
	}

	internal unsafe static void wis(CMFCToolBar* pThis)
	{
	}

	internal unsafe static int wit(CMFCToolBar* pThis, CMFCToolBarButton* pButton, uint nFlags)
	{
		return 1;
	}

	internal unsafe static int wiu(CMFCMenuBar* pThis)
	{
		return 0;
	}

	internal unsafe static int wiv(CMFCToolBar* pThis)
	{
		return *(int*)((byte*)pThis + 2960);
	}

	internal unsafe static int wiw(CMFCMenuBar* pThis)
	{
		return 0;
	}

	internal unsafe static int wix(CMFCToolBar* pThis)
	{
		return 1;
	}

	internal unsafe static void wjc(CPane* pThis, tagRECT* rectWindow, tagRECT* rectClient)
	{
	}

	internal unsafe static int wjd(CMFCBaseToolBar* pThis, CPoint pnt)
	{
		return 0;
	}

	internal unsafe static void wje(CPane* pThis)
	{
	}

	internal unsafe static CPane* wjf(CPane* pThis, int* bWasDocked)
	{
		*bWasDocked = 0;
		return pThis;
	}

	internal unsafe static int wjg(CMFCMenuBar* pThis)
	{
		return 0;
	}

	/// <summary>
	/// A non-zero int at offset 376 short-circuits to 65535 without calling aatl.
	/// </summary>
	internal unsafe static int wjh(CMFCMenuBar* pThis)
	{
		int result;
		if (*(int*)((byte*)pThis + 376) != 0)
		{
			result = 65535;
		}
		else
		{
			result = Module1.aatl((CPane*)pThis);
		}
		return result;
	}

	internal unsafe static int wjj(CBasePane* pThis)
	{
		return 1;
	}

	internal unsafe static int wjk(CPane* pThis, uint dwAlignment, tagRECT* lpRect, uint dwDockFlags, CBasePane* pRelativeBar, int nRelativeIndex, int bOuterEdge)
	{
		return 0;
	}

	internal unsafe static void wjl(CBasePane* pThis, int bEnable)
	{
	}

	internal unsafe static int wjm(CBasePane* pThis)
	{
		return 0;
	}

	internal unsafe static int wjn(CMFCToolBar* pThis)
	{
		return 0;
	}

	/// <summary>
	/// Masks bit value 2 of the int at offset 160, so the result is 0 or 2, not 0 or 1; for example
	/// 0x6 gives 2.
	/// </summary>
	internal unsafe static int wjo(CBasePane* pThis)
	{
		return *(int*)((byte*)pThis + 160) & 2;
	}

	internal unsafe static int wjp(CMFCMenuBar* pThis)
	{
		return 0;
	}

	internal unsafe static AFX_DOCK_TYPE wjq(CMFCBaseToolBar* pThis)
	{
		return AFX_DOCK_TYPE.DT_IMMEDIATE;
	}

	internal unsafe static int wjr(CPane* pThis)
	{
		return 0;
	}

	internal unsafe static int wjs(CBasePane* pThis)
	{
		return 0;
	}

	internal unsafe static int wjt(CBasePane* pThis)
	{
		return 0;
	}

	internal unsafe static int wju(CBasePane* pThis, CBasePane* pBar)
	{
		return 0;
	}

	internal unsafe static int wjv(CPane* pThis)
	{
		return 0;
	}

	internal unsafe static int wjw(CMFCToolBar* pThis)
	{
		return *(int*)((byte*)pThis + 2968);
	}

	/// <summary>
	/// Starts with the field at offset 4 set to 0 and the field at offset 8 set to 1, then stores
	/// the result of aatp(s) at offset 0.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* sfv(_bstr_t.Data_t* pThis, sbyte* s)
	{
		*(int*)((byte*)pThis + 4) = 0;
		*(int*)((byte*)pThis + 8) = 1;
		*(int*)((byte*)pThis) = (int)aatp(s);
		return pThis;
	}

	/// <summary>
	/// Sends message 549 to the window handle at offset 288 of the frame, with the handle at offset
	/// 32 of pWnd as wParam and 0 as lParam.
	/// </summary>
	internal unsafe static void wjx(CMDIFrameWnd* pThis, CWnd* pWnd)
	{
		Module1.SendMessage(*(int*)((byte*)pThis + 288), 549u, (uint)(*(int*)((byte*)pWnd + 32)), 0);
	}

	/// <summary>
	/// Looks up the related window handle with GetWindow and maps it to a window object through
	/// aafx.
	/// </summary>
	internal unsafe static CWnd* wjy(CWnd* pThis, uint nCmd)
	{
		return Module1.aafx(Module1.GetWindow(*(int*)((byte*)pThis + 32), nCmd));
	}

	internal unsafe static HICON__* wjz(CWinApp* pThis, sbyte* lpszCursorName)
	{
		return Module1.LoadCursorA(0, lpszCursorName);
	}

	/// <summary>
	/// Calls aarq with 0 and -1 on the array.
	/// </summary>
	internal unsafe static void wka(CStringArray* pThis)
	{
		Module1.aarq(pThis, 0, -1);
	}

	internal unsafe static int wkb(CMFCBaseTabCtrl* pThis)
	{
		return *(int*)((byte*)pThis + 312);
	}

	/// <summary>
	/// Reads the resource instance handle stored at offset 12 of the current module state.
	/// </summary>
	internal unsafe static HINSTANCE__* AfxGetResourceHandle()
	{
		return (HINSTANCE__*)(*(int*)((byte*)Module1.AfxGetModuleState() + 12));
	}

	internal unsafe static CObList* wkc(CMFCToolBar* pThis)
	{
		return (CObList*)((byte*)pThis + 3132);
	}

	internal unsafe static int wkd(CObList* pThis)
	{
		return *(int*)((byte*)pThis + 12);
	}

	internal unsafe static void wkf(CWnd* pThis, tagRECT* lpRect)
	{
		Module1.GetWindowRect(*(int*)((byte*)pThis + 32), lpRect);
	}

	internal unsafe static uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
	{
		return Module1.GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
	}

	internal unsafe static CDocument* wkh(CView* pThis)
	{
		return (CDocument*)(*(int*)((byte*)pThis + 128));
	}

	internal unsafe static void wkj(CWnd* pThis, uint message, uint wParam, int lParam, int bDeep, int bOnlyPerm)
	{
		Module1.wkj(*(int*)((byte*)pThis + 32), message, wParam, lParam, bDeep, bOnlyPerm);
	}

	/// <summary>
	/// Stores the view-menu entry ID at offset 24 and the flag at offset 56 of the frame
	/// implementation.
	/// </summary>
	internal unsafe static void wkk(CFrameImpl* pThis, uint uiViewMenuEntryID, int bViewMenuShowsToolbarsOnly)
	{
		*(int*)((byte*)pThis + 24) = (int)uiViewMenuEntryID;
		*(int*)((byte*)pThis + 56) = bViewMenuShowsToolbarsOnly;
	}

	/// <summary>
	/// Sets up toolbar customization in two steps: the docking manager at offset 352 gets the
	/// command, label and context-menu flag, then the frame implementation at offset 848 gets the
	/// view-menu settings.
	/// </summary>
	internal unsafe static void wkl(CMDIFrameWndEx* pThis, int bEnable, uint uiCustomizeCmd, ATL.at* strCustomizeLabel, uint uiViewToolbarsMenuEntryID, int bContextMenuShowsToolbarsOnly, int bViewMenuShowsToolbarsOnly)
	{
		aauo((CDockingManager*)((byte*)pThis + 352), bEnable, uiCustomizeCmd, strCustomizeLabel, bContextMenuShowsToolbarsOnly);
		Module1.wkk((CFrameImpl*)((byte*)pThis + 848), uiViewToolbarsMenuEntryID, bViewMenuShowsToolbarsOnly);
	}

	/// <summary>
	/// Passes the registry entry and the user toolbar ID range to the frame implementation at
	/// offset 848.
	/// </summary>
	internal unsafe static void wkn(CMDIFrameWndEx* pThis, sbyte* lpszRegEntry, uint uiUserToolbarFirst, uint uiUserToolbarLast)
	{
		aaux((CFrameImpl*)((byte*)pThis + 848), lpszRegEntry, uiUserToolbarFirst, uiUserToolbarLast);
	}

	/// <summary>
	/// Writes the value into the int that pyo points to.
	/// </summary>
	internal unsafe static void wko(int bValue)
	{
		*Module1.pyo = bValue;
	}

	internal unsafe static CMFCTabCtrl* wkq(CMDIClientAreaWnd* pThis)
	{
		return (CMFCTabCtrl*)((byte*)pThis + 128);
	}

	/// <summary>
	/// The client-area window sits at offset 1112 of the frame, and its tab control sits at offset
	/// 128 within that.
	/// </summary>
	internal unsafe static CMFCTabCtrl* wkr(CMDIFrameWndEx* pThis)
	{
		return Module1.wkq((CMDIClientAreaWnd*)((byte*)pThis + 1112));
	}

	internal unsafe static int wks(CWnd* pThis)
	{
		return Module1.IsIconic(*(int*)((byte*)pThis + 32));
	}

	/// <summary>
	/// nHitTest and point are ignored; only aabu(pThis) runs.
	/// </summary>
	internal unsafe static void wkt(CWnd* pThis, uint nHitTest, CPoint point)
	{
		aabu(pThis);
	}

	/// <summary>
	/// Sets up the same fields as the sbyte overload, then either copies the string or keeps the
	/// given pointer as it is.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* sfv(_bstr_t.Data_t* pThis, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
	{
		*(int*)((byte*)pThis + 4) = 0;
		*(int*)((byte*)pThis + 8) = 1;
		// A copy is made only when fCopy is true and bstr is not null; in every other case the
		// pointer is stored directly, so a null bstr leaves a null at offset 0.
		if (fCopy && bstr != null)
		{
			*(int*)((byte*)pThis) = (int)Module1.SysAllocStringByteLen((sbyte*)bstr, Module1.SysStringByteLen(bstr));
			// A zero result from SysAllocStringByteLen raises a COM error through
			// _com_issue_error.
			if (*(int*)((byte*)pThis) == 0)
			{
				Module1._com_issue_error(-2147024882);
			}
		}
		else
		{
			*(int*)((byte*)pThis) = (int)bstr;
		}
		return pThis;
	}

	internal static void wnd()
	{
		dec = rdx();
	}

	internal static void wne()
	{
		dfo = rep();
	}

	/// <summary>
	/// lpszClassName and pContext are ignored; the class argument comes from wnf(pThis) and the
	/// last three arguments are zero.
	/// </summary>
	internal unsafe static int wng(CSyVarEd* pThis, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
	{
		return Module1.aadv((CWnd*)pThis, Module1.wnf(pThis), lpszWindowName, dwStyle, rect, pParentWnd, nID, 0, 0, 0);
	}

	internal unsafe static void wnk(CSyVarEd* pThis)
	{
		Module1.aaak((CWnd*)pThis);
	}

	internal unsafe static CRuntimeClass* wnl()
	{
		return Module1.aaam();
	}

	internal unsafe static void wnq(CSyVarEd* pThis)
	{
		Module1.aadu((CWnd*)pThis, 19, 1, 0, 0, 0);
	}

	internal unsafe static CRuntimeClass* wnu()
	{
		return Module1.aawc();
	}

	internal unsafe static void woa(CSyVarEdView* pThis, CDataExchange* pDX)
	{
		Module1.qdw((CWnd*)pThis, pDX);
	}

	internal unsafe static AFX_MSGMAP* wob(CSyVarEdView* pThis)
	{
		return Module1.woc();
	}

	internal unsafe static void wog(CSyVarEdView* pThis, CDC* pDC)
	{
	}

	/// <summary>
	/// Lets the scroll-view base handle the resize before wps adjusts the view.
	/// </summary>
	internal unsafe static void woi(CSyVarEdView* pThis, uint nType, int cx, int cy)
	{
		aavy((CScrollView*)pThis, nType, cx, cy);
		Module1.wps(pThis);
	}

	internal unsafe static _GUID* woj(CSyVarEdView* pThis)
	{
		return Module1.wnf(Module1.wok(pThis));
	}

	internal unsafe static CSyVarEd* wok(CSyVarEdView* pThis)
	{
		return (CSyVarEd*)((byte*)pThis + 208);
	}

	/// <summary>
	/// Only one case is routed to aahd: message 256 with wParam 46 while the high byte of
	/// GetKeyState(17) is zero. Everything else, including the same key with that byte non-zero,
	/// goes to aagk.
	/// </summary>
	internal unsafe static int wol(CSyVarEdView* pThis, tagMSG* pMsg)
	{
		if (*(int*)((byte*)pMsg + 4) == 256)
		{
			// GetKeyState reports the key as down through its high-order bit, which is why the
			// code shifts out the high byte of the low word.
			uint keyState = (uint)Module1.GetKeyState(17);
			bool controlDown = (byte)(keyState >> 8 & 255u) != 0;
			if (!controlDown && *(int*)((byte*)pMsg + 8) == 46)
			{
				return Module1.aahd((CWnd*)pThis, pMsg);
			}
		}
		return Module1.aagk((CWnd*)pThis, pMsg);
	}

	internal static void SyVarEd_OnInsertElementaryDatatypeRequested()
	{
		SyVarEd_InsertDatatype(true);
	}

	internal static void SyVarEd_OnInsertDefinedDatatypeRequested()
	{
		SyVarEd_InsertDatatype(false);
	}

	/// <summary>
	/// The editor commands below all reach the managed editor through sds on the aim wrapper at
	/// offset 344, and some of them cast it to TextEditor.
	/// </summary>
	internal unsafe static void won(CSyVarEdView* pThis)
	{
		((ICSharpCode.AvalonEdit.TextEditor)sds((aim*)((byte*)pThis + 344))).Delete();
	}

	internal unsafe static void wop(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).Copy();
	}

	internal unsafe static void wor(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).Cut();
	}

	internal unsafe static void wot(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).Paste();
	}

	internal unsafe static void wov(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).Find();
	}

	internal unsafe static void wox(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).FindReplace();
	}

	internal unsafe static void woz(CSyVarEdView* pThis)
	{
		((ICSharpCode.AvalonEdit.TextEditor)sds((aim*)((byte*)pThis + 344))).Undo();
	}

	internal unsafe static void wpb(CSyVarEdView* pThis)
	{
		((ICSharpCode.AvalonEdit.TextEditor)sds((aim*)((byte*)pThis + 344))).Redo();
	}

	internal unsafe static void wpf(CSyVarEdView* pThis)
	{
		Module1.wnq(Module1.wok(pThis));
	}

	/// <summary>
	/// The base form view handles the focus change first, then keyboard focus is moved into the
	/// managed editor element.
	/// </summary>
	internal unsafe static void wph(CSyVarEdView* pThis, CWnd* pOldWnd)
	{
		aavu((CFormView*)pThis, pOldWnd);
		((System.Windows.UIElement)sds((aim*)((byte*)pThis + 344))).Focus();
	}

	internal unsafe static void wpi(CSyVarEdView* pThis)
	{
		((ICSharpCode.AvalonEdit.TextEditor)sds((aim*)((byte*)pThis + 344))).SelectAll();
	}

	internal unsafe static void wpn(CSyVarEdView* pThis)
	{
	}

	internal unsafe static void wpp(CSyVarEdView* pThis)
	{
		sds((aim*)((byte*)pThis + 344)).ConfigureFontAndColor();
	}

	/// <summary>
	/// For message 135 the hook marks the message handled and returns 4. For any other message,
	/// handled is left as it was and 0 is returned.
	/// </summary>
	internal static IntPtr SyVarEditor_ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if (msg == 135)
		{
			handled = true;
			return new IntPtr(4);
		}
		return new IntPtr(0);
	}

	/// <summary>
	/// The aim wrapper keeps a GCHandle as an int at offset 0; this resolves it and casts the
	/// target to SyVarEditor.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static NsSTEditor.SyVarEditor wpv(aim* pThis)
	{
		return (NsSTEditor.SyVarEditor)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)pThis))).Target;
	}

	/// <summary>
	/// Replaces the target of the handle already stored by wpy; no new handle is allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static aim* wpw(aim* pThis, NsSTEditor.SyVarEditor t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)pThis)));
		handle.Target = t;
		return pThis;
	}

	/// <summary>
	/// Frees the handle and zeroes the field. After that, wpv and wpw must not run until wpy stores
	/// a new handle, because GCHandle.FromIntPtr rejects a zero pointer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void wpx(aim* pThis)
	{
		GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)pThis))).Free();
		*(int*)((byte*)pThis) = 0;
	}

	/// <summary>
	/// Allocates a handle with a null target and stores it as an int; wpw then fills in the editor,
	/// and wpx must later free the handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static aim* wpy(aim* pThis)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)((byte*)pThis) = (int)intPtr;
		return pThis;
	}

	internal unsafe static int wpz(CFormView* pThis, int xLeft, int yTop, tagVARIANT* pvarChild)
	{
		return Module1.aavn((CWnd*)pThis, xLeft, yTop, pvarChild);
	}

	internal unsafe static int wqa(CFormView* pThis, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, tagVARIANT varChild)
	{
		return Module1.aavo((CWnd*)pThis, varChild, pxLeft, pyTop, pcxWidth, pcyHeight);
	}

	internal unsafe static int wqb(CFormView* pThis, tagVARIANT varChild, char** pszName)
	{
		return Module1.aavp((CWnd*)pThis, varChild, pszName);
	}

	internal unsafe static int wqc(CFormView* pThis, tagVARIANT varChild, IDispatch** ppdispChild)
	{
		return Module1.aavq((CWnd*)pThis, varChild, ppdispChild);
	}

	/// <summary>
	/// Writes the child count from aavr into the out parameter and always returns 0.
	/// </summary>
	internal unsafe static int wqd(CFormView* pThis, int* pcountChildren)
	{
		*pcountChildren = Module1.aavr((CWnd*)pThis);
		return 0;
	}

	internal unsafe static void wqe(CWnd* pThis, CWnd* pNewWnd)
	{
		aabu(pThis);
	}

	/// <summary>
	/// As in wng, the class name comes from wqf(pThis) instead of lpszClassName, and pContext is
	/// not used.
	/// </summary>
	internal unsafe static int wqg(CILEditControl* pThis, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
	{
		return Module1.aadv((CWnd*)pThis, Module1.wqf(pThis), lpszWindowName, dwStyle, rect, pParentWnd, nID, 0, 0, 0);
	}

	internal unsafe static void wqk(CILEditControl* pThis)
	{
		Module1.aaak((CWnd*)pThis);
	}
}
