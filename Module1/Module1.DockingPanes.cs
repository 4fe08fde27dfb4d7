/*
 * Static helpers that stand in for member functions of native window, document, dialog, pane and
 * container types. Each one takes the object as a raw pointer and either reads or writes a field
 * at a fixed byte offset, or forwards to a Win32 call or to another helper here. Every pointer is
 * stored and read back as a 32-bit int, so all offsets assume a 32-bit layout. The window wrappers
 * take the native handle from offset 32 and send messages through SendMessage, which forwards to
 * SendMessageA. The serializers use ArchiveIsStoring to choose the write or read branch and
 * ArchiveEnsureRead to turn a short read into an exception. Getters and setters for one object
 * share fields, such as the style at 160 or the row mode at 376, so their offsets must stay in
 * step.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using jalvolio.Cec.CeEditorControl;

internal partial class Module1
{
	/// <summary>
	/// Destroys through AllocatorTraitsDestroy and then AllocatorDestroy; that chain ends in an
	/// empty body, so calling it changes nothing.
	/// </summary>
	internal unsafe static void AllocatorWrapDestroy(std.iy* self, sbyte** _Ptr)
	{
		AllocatorTraitsDestroy((std.jm*)self, _Ptr);
	}

	internal unsafe static sbyte* UnfancyPointer(sbyte* _Ptr)
	{
		sbyte* result = _Ptr;
		return result;
	}

	/// <summary>
	/// Reaches AllocatorConstruct through the traits layer, passing value through ForwardPointer
	/// unchanged at each step.
	/// </summary>
	internal unsafe static void AllocatorWrapConstruct(std.iy* self, sbyte** _Ptr, sbyte** value)
	{
		AllocatorTraitsConstruct((std.jm*)self, _Ptr, ForwardPointer(value));
	}

	internal unsafe static std.jj._Bxty* UnfancyBox(std.jj._Bxty* self)
	{
		std.jj._Bxty* result = self;
		return result;
	}

	internal unsafe static std.iy* MoveAllocator(std.iy* _Arg)
	{
		std.iy* result = _Arg;
		return result;
	}

	/// <summary>
	/// Move-assigns the allocator part first, then calls qil on the same address, and returns self
	/// for chaining; the tag argument is not read.
	/// </summary>
	internal unsafe static std.jk* CompressedPairConstruct(std.jk* self, std._One_then_variadic_args_t __unnamed000, std.iy* _Val1)
	{
		AllocatorMoveAssign((std.iy*)self, MoveAllocator(_Val1));
		qil((std.jj*)self);
		return self;
	}

	internal unsafe static std.jm* ForwardAllocator(std.jm* _Arg)
	{
		std.jm* result = _Arg;
		return result;
	}

	internal unsafe static void AllocatorTraitsDestroy(std.jm* _Al, sbyte** _Ptr)
	{
		AllocatorDestroy(_Al, _Ptr);
	}

	internal unsafe static sbyte** ForwardPointer(sbyte** _Arg)
	{
		sbyte** result = _Arg;
		return result;
	}

	internal unsafe static void AllocatorTraitsConstruct(std.jm* _Al, sbyte** _Ptr, sbyte** value)
	{
		AllocatorConstruct(_Al, _Ptr, ForwardPointer(value));
	}

	/// <summary>
	/// Hands qhz the target and the result of qid on the source, then returns the target so calls
	/// can be chained.
	/// </summary>
	internal unsafe static std.iy* AllocatorMoveAssign(std.iy* _Move, std.iy* _Right)
	{
		qhz((std.jm*)_Move, (std.jm*)qid(_Right));
		return _Move;
	}

	internal unsafe static void AllocatorDestroy(std.jm* self, sbyte** _Ptr)
	{
	}

	/// <summary>
	/// Placement new returns _Ptr unchanged, so the null test only skips the write when _Ptr itself
	/// is null; otherwise the four bytes at value are copied into the slot.
	/// </summary>
	internal unsafe static void AllocatorConstruct(std.jm* self, sbyte** _Ptr, sbyte** value)
	{
		sbyte** ptr = (sbyte**)@new(4u, (void*)_Ptr);
		if (ptr != null)
		{
			*(int*)ptr = *(int*)ForwardPointer(value);
		}
	}

	internal unsafe static void DocumentNoOp1(CDocument* self)
	{
	}

	internal unsafe static void DocumentNoOp2(CDocument* self)
	{
	}

	internal unsafe static void DocumentNoOp3(CDocument* self)
	{
	}

	internal unsafe static void DocumentNoOp4(CDocument* self)
	{
	}

	internal unsafe static void DocumentNoOp5(CDocument* self)
	{
	}

	/// <summary>
	/// Overwrites the int at offset 72 with the caller's value as given; nonzero values are not
	/// reduced to 1.
	/// </summary>
	internal unsafe static void DocumentSetModifiedFlag(CDocument* self, int bModified)
	{
		*(int*)((byte*)self + 72) = bModified;
	}

	internal unsafe static void DocumentNoOp6(CDocument* self)
	{
	}

	/// <summary>
	/// Reads the int at offset 8 of the adapter and returns it as an untyped pointer.
	/// </summary>
	internal unsafe static void* AdapterGetDocumentPointer(CDocument.CDocumentAdapter* self)
	{
		void* result = (void*)(*(int*)((byte*)self + 8));
		return result;
	}

	/// <summary>
	/// Placement form: allocates nothing and returns _Where, whatever _Size is.
	/// </summary>
	internal unsafe static void* @new(uint _Size, void* _Where)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// Returns 1 when the low bit of the int at offset 24 is clear. The serializers write through
	/// aade on 1 and read through ArchiveEnsureRead on 0. For example, a flags value of 6 gives 1
	/// and 7 gives 0.
	/// </summary>
	internal unsafe static int ArchiveIsStoring(CArchive* self)
	{
		int result = ((((ulong)(*(int*)((byte*)self + 24)) & 1uL) == 0L) ? 1 : 0);
		return result;
	}

	/// <summary>
	/// Returns the address of the field at offset 36, not a copy, so writes through the result
	/// change the document itself.
	/// </summary>
	internal unsafe static ATL.at* DocumentGetPathName(CDocument* self)
	{
		ATL.at* result = (ATL.at*)((byte*)self + 36);
		return result;
	}

	internal unsafe static void SingleLockDestroy(CSingleLock* self)
	{
		aabd(self);
	}

	internal unsafe static int XeditAppGetValue(CXeditApp* self)
	{
		int result = *(int*)((byte*)self + 352);
		return result;
	}

	/// <summary>
	/// Stores the flag as one byte at offset 404.
	/// </summary>
	internal unsafe static void BaseDocumentSetActivate(CBaseDocument* self, [MarshalAs(UnmanagedType.U1)] bool fActivate_p)
	{
		*(bool*)((byte*)self + 404) = fActivate_p;
	}

	internal unsafe static int BaseViewSupportsNative(CBaseView* self, int fNative_p)
	{
		return 1;
	}

	internal unsafe static int BaseViewClearSelection(CBaseView* self, int fUnselect, int fClearContent)
	{
		return 0;
	}

	internal unsafe static CRuntimeClass* GetViewBaseClass()
	{
		return aabt();
	}

	internal unsafe static AFX_MSGMAP* EditViewGetMessageMap(CCE_EditView* self)
	{
		return qku();
	}

	internal unsafe static int EditViewPreCreateWindow(CCE_EditView* self, tagCREATESTRUCTA* cs)
	{
		return aabs((CView*)self, cs);
	}

	internal unsafe static void EditViewOnDraw(CCE_EditView* self, CDC* pDC)
	{
		CCE_EditDoc* document = EditViewGetDocument(self);
	}

	internal unsafe static void EditViewNoOp(CCE_EditView* self)
	{
	}

	/// <summary>
	/// Both this and the const variant read the same int at offset 128 as the document pointer.
	/// </summary>
	internal unsafe static CCE_EditDoc* EditViewGetDocument(CCE_EditView* self)
	{
		CCE_EditDoc* result = (CCE_EditDoc*)(*(int*)((byte*)self + 128));
		return result;
	}

	internal unsafe static CCE_EditDoc* EditViewGetDocumentConst(CCE_EditView* self)
	{
		CCE_EditDoc* result = (CCE_EditDoc*)(*(int*)((byte*)self + 128));
		return result;
	}

	internal unsafe static int EditViewOnPreparePrinting(CCE_EditView* self, CPrintInfo* pInfo)
	{
		return aabq((CView*)self, pInfo);
	}

	internal unsafe static void EditViewOnBeginPrinting(CCE_EditView* self, CDC* pDC, CPrintInfo* pInfo)
	{
	}

	internal unsafe static void EditViewOnEndPrinting(CCE_EditView* self, CDC* pDC, CPrintInfo* pInfo)
	{
	}

	/// <summary>
	/// Only message 135 is claimed: handled is set and 4 is returned. For any other message handled
	/// keeps the value the caller passed and 0 is returned, so the message keeps its normal
	/// processing.
	/// </summary>
	internal static nint CE_Editor_ChildHwndSourceHook(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
	{
		if (msg == 135)
		{
			handled = true;
			return new IntPtr(4);
		}
		return new IntPtr(0);
	}

	/// <summary>
	/// The four bytes at _This hold a GCHandle value written by GcRootConstruct.
	/// GCHandle.FromIntPtr throws on a zero value, so Construct must run first. The cast throws if
	/// the target is some other type; a null target gives null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CeEditorUserContol GcRootGetTarget(lt* _This)
	{
		return (CeEditorUserContol)GCHandle.FromIntPtr(new IntPtr(*(int*)_This)).Target;
	}

	/// <summary>
	/// Swaps the target of the existing handle in place; no new handle is allocated and the stored
	/// value at _This stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static lt* GcRootSetTarget(lt* _This, CeEditorUserContol t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_This));
		handle.Target = t;
		return _This;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static lt* GcRootConstruct(lt* _This)
	{
		*(int*)_This = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
		return _This;
	}

	internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, sbyte* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return FormatMessageA(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	internal unsafe static tagRECT* RectToPointer(CRect* lpRect)
	{
		tagRECT* result = (tagRECT*)lpRect;
		return result;
	}

	/// <summary>
	/// Zeroes all four 4-byte coordinates; the overload further down fills them from arguments
	/// instead.
	/// </summary>
	internal unsafe static CRect* RectConstruct(CRect* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		return self;
	}

	internal unsafe static void WndOnSize(CWnd* self, uint nType, int cx, int cy)
	{
		aabu(self);
	}

	/// <summary>
	/// The only handle reader here that accepts a null object (it returns null); the other window
	/// helpers read offset 32 with no check, so self must be non-null.
	/// </summary>
	internal unsafe static HWND__* WndGetSafeHwnd(CWnd* self)
	{
		HWND__* result = ((self != null) ? ((HWND__*)(*(int*)((byte*)self + 32))) : ((HWND__*)null));
		return result;
	}

	internal unsafe static void WndGetClientRect(CWnd* self, tagRECT* lpRect)
	{
		GetClientRect((HWND__*)(*(int*)((byte*)self + 32)), lpRect);
	}

	internal unsafe static CWinApp* AfxGetApp()
	{
		// The application pointer is the int at offset 4 of the module state.
		CWinApp* result = (CWinApp*)(*(int*)((byte*)AfxGetModuleState() + 4));
		return result;
	}

	internal unsafe static void ComBstrFree(ATL.CComBSTR* self)
	{
		// Passes the first four bytes of the wrapper, read as an int, to SysFreeString.
		SysFreeString(*(int*)self);
	}

	internal unsafe static ATL.IAtlStringMgr* GetDefaultStringManager()
	{
		return AfxGetStringManager();
	}

	internal static uint GetFixedValue()
	{
		uint result = 3u;
		return result;
	}

	internal unsafe static CRuntimeClass* ChangeTypeDialogBaseClass()
	{
		CRuntimeClass* result = aacf();
		return result;
	}

	internal unsafe static void ChangeTypeDialogDoDataExchange(CChangeTypeDialog* self, CDataExchange* pDX)
	{
		qdw((CWnd*)self, pDX);
		DDX_Control(pDX, 1021, (CWnd*)((byte*)self + 168));
	}

	internal unsafe static AFX_MSGMAP* ChangeTypeDialogGetMessageMap(CChangeTypeDialog* self)
	{
		return qmr();
	}

	/// <summary>
	/// Copies into the field at 296 the string that aabx returns for it. Because FindString
	/// searches first and the add happens only on -1, the string is not added twice. The same
	/// string is then selected, and aaca runs on the combo box before the method returns 1.
	/// </summary>
	internal unsafe static int ChangeTypeDialogOnInitDialog(CChangeTypeDialog* self)
	{
		aacb((CDialog*)self);
		aaah((ATL.at*)((byte*)self + 296), aabx((ATL.at*)((byte*)self + 296)));
		if (ComboBoxFindString((CComboBox*)((byte*)self + 168), 0, aaaf((ATL.ct*)((byte*)self + 296))) == -1)
		{
			ComboBoxAddString((CComboBox*)((byte*)self + 168), aaaf((ATL.ct*)((byte*)self + 296)));
		}
		ComboBoxSelectString((CComboBox*)((byte*)self + 168), 0, aaaf((ATL.ct*)((byte*)self + 296)));
		aaca((CWnd*)((byte*)self + 168));
		return 1;
	}

	/// <summary>
	/// Hands the combo box at 168 and the string field at 296 (the one OnInitDialog filled) to
	/// aabz, and only then calls aaby.
	/// </summary>
	internal unsafe static void ChangeTypeDialogOnOK(CChangeTypeDialog* self)
	{
		aabz((CWnd*)((byte*)self + 168), (ATL.at*)((byte*)self + 296));
		aaby((CDialog*)self);
	}

	internal unsafe static int DialogCreate(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
	{
		return qmv(self, (ushort)nIDTemplate, pParentWnd);
	}

	internal unsafe static int ComboBoxSelectString(CComboBox* self, int nStartAfter, sbyte* lpszString)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 333u, (uint)nStartAfter, (int)lpszString);
	}

	internal unsafe static int ComboBoxAddString(CComboBox* self, sbyte* lpszString)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 323u, 0u, (int)lpszString);
	}

	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageA(hWnd, Msg, wParam, lParam);
	}

	internal unsafe static int ComboBoxFindString(CComboBox* self, int nStartAfter, sbyte* lpszString)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 332u, (uint)nStartAfter, (int)lpszString);
	}

	internal unsafe static CRuntimeClass* ConfigureUserRightsDialogBaseClass()
	{
		CRuntimeClass* result = aacf();
		return result;
	}

	internal unsafe static void ConfigureUserRightsDialogDoDataExchange(CConfigureUserRightsDialog* self, CDataExchange* pDX)
	{
		qdw((CWnd*)self, pDX);
	}

	internal unsafe static AFX_MSGMAP* ConfigureUserRightsDialogGetMessageMap(CConfigureUserRightsDialog* self)
	{
		return qnm();
	}

	/// <summary>
	/// Stores a 1-based index at 216 (selection + 1). Flags are per-entry bytes at 211 + (index -
	/// 1), and the two string sets are 4-byte slots at 184 and 196 + (index - 1) * 4. Example:
	/// selection 2 gives index 3, flag byte 213, and slots 192 and 204.
	/// </summary>
	internal unsafe static void ConfigureUserRightsDialogOnSelectionChanged(CConfigureUserRightsDialog* self)
	{
		*(int*)((byte*)self + 216) = ComboBoxGetCurSel(*(CComboBox**)((byte*)self + 176)) + 1;
		// The flag is read before the two aacl calls and written back after them, so those calls
		// cannot change it; OnFirstEditChanged is the method here that sets it to 1.
		bool modified = *(byte*)((byte*)self + 211 + (*(int*)((byte*)self + 216) - 1)) != 0;
		aacl(*(CWnd**)((byte*)self + 168), aaaf((ATL.ct*)((byte*)self + 184 + (*(int*)((byte*)self + 216) - 1) * 4)));
		aacl(*(CWnd**)((byte*)self + 172), aaaf((ATL.ct*)((byte*)self + 196 + (*(int*)((byte*)self + 216) - 1) * 4)));
		*(bool*)((byte*)self + 211 + (*(int*)((byte*)self + 216) - 1)) = modified;
	}

	/// <summary>
	/// Uses the index that OnSelectionChanged saved at 216 to choose the first-set slot, marks that
	/// entry's flag byte, and then calls qnt.
	/// </summary>
	internal unsafe static void ConfigureUserRightsDialogOnFirstEditChanged(CConfigureUserRightsDialog* self)
	{
		aabz(*(CWnd**)((byte*)self + 168), (ATL.at*)((byte*)self + 184 + (*(int*)((byte*)self + 216) - 1) * 4));
		*(sbyte*)((byte*)self + 211 + (*(int*)((byte*)self + 216) - 1)) = 1;
		qnt(self);
	}

	/// <summary>
	/// Same as the first-edit handler but with the control at 172 and the slot set at 196; this one
	/// leaves the entry's flag byte unchanged.
	/// </summary>
	internal unsafe static void ConfigureUserRightsDialogOnSecondEditChanged(CConfigureUserRightsDialog* self)
	{
		aabz(*(CWnd**)((byte*)self + 172), (ATL.at*)((byte*)self + 196 + (*(int*)((byte*)self + 216) - 1) * 4));
		qnt(self);
	}

	internal unsafe static int ComboBoxGetCurSel(CComboBox* self)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 327u, 0u, 0);
	}

	internal unsafe static long GetTime64(long* _Time)
	{
		return _time64(_Time);
	}

	internal unsafe static int ComboBoxSetCurSel(CComboBox* self, int nSelect)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 334u, (uint)nSelect, 0);
	}

	internal unsafe static void EditSetPasswordChar(CEdit* self, sbyte ch)
	{
		SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 204u, (uint)ch, 0);
	}

	/// <summary>
	/// Bounds come from the count at offset 8, and elements are 4-byte entries starting at the
	/// pointer stored at offset 4. With count 3, index 2 returns base + 8, while index 3 or -1
	/// throws.
	/// </summary>
	internal unsafe static ATL.at* StringArrayElementAt(CStringArray* self, int nIndex)
	{
		if (nIndex < 0 || nIndex >= *(int*)((byte*)self + 8))
		{
			AfxThrowInvalidArgException();
		}
		return (ATL.at*)(*(int*)((byte*)self + 4) + nIndex * 4);
	}

	internal unsafe static ATL.at* StringArrayGetAt(CStringArray* self, int nIndex)
	{
		ATL.at* result = StringArrayElementAt(self, nIndex);
		return result;
	}

	internal unsafe static int CustomToolGetFirstSetting(CCustomTool* self)
	{
		return *(int*)((byte*)self + 32);
	}

	internal unsafe static int CustomToolGetSecondSetting(CCustomTool* self)
	{
		return *(int*)((byte*)self + 44);
	}

	/// <summary>
	/// Copies the ints at 0, 20, 24, 28 and 40 directly. The fields at 4, 8, 12, 16, 32 and 36 go
	/// through aaah, pairing each offset with the same offset in source. Returns self.
	/// </summary>
	internal unsafe static CCustomTool.tToolData* ToolDataAssign(CCustomTool.tToolData* self, CCustomTool.tToolData* source)
	{
		*(int*)self = *(int*)source;
		aaah((ATL.at*)((byte*)self + 4), (ATL.at*)((byte*)source + 4));
		aaah((ATL.at*)((byte*)self + 8), (ATL.at*)((byte*)source + 8));
		aaah((ATL.at*)((byte*)self + 12), (ATL.at*)((byte*)source + 12));
		aaah((ATL.at*)((byte*)self + 16), (ATL.at*)((byte*)source + 16));
		*(int*)((byte*)self + 20) = *(int*)((byte*)source + 20);
		*(int*)((byte*)self + 24) = *(int*)((byte*)source + 24);
		*(int*)((byte*)self + 28) = *(int*)((byte*)source + 28);
		aaah((ATL.at*)((byte*)self + 32), (ATL.at*)((byte*)source + 32));
		aaah((ATL.at*)((byte*)self + 36), (ATL.at*)((byte*)source + 36));
		*(int*)((byte*)self + 40) = *(int*)((byte*)source + 40);
		return self;
	}

	internal unsafe static void CxMultiDocTemplateDestroy(CCxMultiDocTemplate* self)
	{
		aacx((CMultiDocTemplate*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CxMultiDocTemplateGetFlag(CCxMultiDocTemplate* self)
	{
		// Any nonzero byte at offset 176 counts as true.
		bool result = *(byte*)((byte*)self + 176) != 0;
		return result;
	}

	internal unsafe static CRuntimeClass* DebugControlBarBaseClass()
	{
		CRuntimeClass* result = aadq();
		return result;
	}

	internal unsafe static AFX_MSGMAP* DebugControlBarGetMessageMap(CDebugControlBar* self)
	{
		return qpc();
	}

	internal unsafe static void DebugControlBarNoOp(CDebugControlBar* self)
	{
	}

	internal unsafe static int DebugControlBarOnWndMsg(CDebugControlBar* self, uint message, uint wParam, int lParam, int* pResult)
	{
		return aadn((CWnd*)self, message, wParam, lParam, pResult);
	}

	/// <summary>
	/// Calls aaci on the actor at 1032 with null first. The same index 1 is then passed to the tab
	/// delete and to qpr on the container at 1000. Selection then moves to tab 0, and qpg runs last
	/// with zeros.
	/// </summary>
	internal unsafe static void DebugControlBarReset(CDebugControlBar* self)
	{
		aaci(*(CDebugActor**)((byte*)self + 1032), null);
		TabCtrlDeleteItem((CTabCtrl*)((byte*)self + 872), 1);
		qpr((jr*)((byte*)self + 1000), 1);
		TabCtrlSetCurSel((CTabCtrl*)((byte*)self + 872), 0);
		qpg(self, 0, 0);
	}

	internal unsafe static void DebugControlBarRemoveAllTabs(CDebugControlBar* self)
	{
		TabCtrlDeleteAllItems((CTabCtrl*)((byte*)self + 872));
	}

	internal unsafe static IProjectData* ComPtrGet(ATL.po* self)
	{
		IProjectData* result = (IProjectData*)(*(int*)self);
		return result;
	}

	/// <summary>
	/// The count at offset 12 is the same int that MapFreeAssoc decrements.
	/// </summary>
	internal unsafe static int MapGetCount(jr* self)
	{
		int result = *(int*)((byte*)self + 12);
		return result;
	}

	/// <summary>
	/// Writes the pointer, as an int, into the slot whose address qpq returns for the key.
	/// </summary>
	internal unsafe static void MapSetAt(jr* self, int key, CCatalogWnd* newValue)
	{
		*(int*)qpq(self, key) = (int)newValue;
	}

	/// <summary>
	/// Any existing table at offset 4 is passed to aaad and cleared first. The byte size saturates
	/// to uint.MaxValue when hashSize is above 1073741823, because hashSize * 4 would otherwise
	/// wrap past 2^32. The size at offset 8 is recorded even when bAllocNow is 0.
	/// </summary>
	internal unsafe static void MapInitHashTable(jr* self, uint hashSize, int bAllocNow)
	{
		if (*(int*)((byte*)self + 4) != 0)
		{
			aaad((void*)(*(int*)((byte*)self + 4)));
			*(int*)((byte*)self + 4) = 0;
		}
		if (bAllocNow != 0)
		{
			uint num = hashSize;
			uint num2 = ((num > 1073741823) ? uint.MaxValue : (num * 4));
			jr.CAssoc** ptr = (jr.CAssoc**)aadc(num2);
			*(int*)((byte*)self + 4) = (int)ptr;
			if ((nint)ptr == 0)
			{
				AfxThrowInvalidArgException();
			}
			memset((void*)(*(int*)((byte*)self + 4)), 0, hashSize * 4);
		}
		*(int*)((byte*)self + 8) = (int)hashSize;
	}

	/// <summary>
	/// Pushes the entry onto a free list: its link at offset 8 takes the old head from offset 16,
	/// and it becomes the new head. The count at 12 drops by one, and qpw runs once the count
	/// reaches zero.
	/// </summary>
	internal unsafe static void MapFreeAssoc(jr* self, jr.CAssoc* assoc)
	{
		*(int*)((byte*)assoc + 8) = *(int*)((byte*)self + 16);
		*(int*)((byte*)self + 16) = (int)assoc;
		*(int*)((byte*)self + 12) = *(int*)((byte*)self + 12) - 1;
		if (*(int*)((byte*)self + 12) == 0)
		{
			qpw(self);
		}
	}

	/// <summary>
	/// A null array is allowed only with a zero count. Each pointer takes 4 bytes, and work goes in
	/// chunks of at most 536870911 elements so that the byte count num2 * 4 stays below 2^32.
	/// Example: 3 elements move as one 12-byte block.
	/// </summary>
	internal unsafe static void SerializeCatalogWindows(CArchive* ar, CCatalogWnd** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if (ArchiveIsStoring(ar) != 0)
		{
			uint num = (uint)nCount;
			CCatalogWnd** ptr = pElements;
			while (num > 0)
			{
				uint num2 = ((num < 536870911) ? num : 536870911u);
				aade(ar, ptr, num2 * 4);
				num -= num2;
				ptr = (CCatalogWnd**)((byte*)ptr + num2 * 4);
			}
			return;
		}
		uint num3 = (uint)nCount;
		CCatalogWnd** ptr2 = pElements;
		while (num3 > 0)
		{
			uint num4 = ((num3 < 536870911) ? num3 : 536870911u);
			ArchiveEnsureRead(ar, ptr2, num4 * 4);
			num3 -= num4;
			ptr2 = (CCatalogWnd**)((byte*)ptr2 + num4 * 4);
		}
	}

	internal unsafe static jr.CAssoc* AssocConstruct(jr.CAssoc* _This, int key)
	{
		PairConstruct((jr.CPair*)_This, key);
		return _This;
	}

	internal unsafe static jr.CPair* PairConstruct(jr.CPair* _This, int keyval)
	{
		*(int*)_This = keyval;
		return _This;
	}

	internal unsafe static void DockablePaneOnPressButtons(CDockablePane* self, uint value)
	{
	}

	internal unsafe static uint DockablePaneGetStyle(CDockablePane* self)
	{
		// Returns the int at offset 808 reinterpreted as unsigned.
		return (uint)(*(int*)((byte*)self + 808));
	}

	/// <summary>
	/// Ignores self and reads through the static pointer pyc, so every pane gets the same value.
	/// </summary>
	internal unsafe static int DockablePaneGetSharedSetting(CDockablePane* self)
	{
		return *pyc;
	}

	internal unsafe static int DockablePaneGetCaptionSetting(CDockablePane* self)
	{
		return *(int*)((byte*)self + 736);
	}

	internal unsafe static int DockablePaneCanAcceptPane(CDockablePane* self)
	{
		return 1;
	}

	internal unsafe static int DockablePaneCanAutoHide(CDockablePane* self)
	{
		return 1;
	}

	internal unsafe static void RectSetEmpty(CRect* lpRect)
	{
		SetRectEmpty((tagRECT*)lpRect);
	}

	/// <summary>
	/// Both rectangles come back empty; no tab area is reported.
	/// </summary>
	internal unsafe static void DockablePaneGetTabArea(CDockablePane* self, CRect* rectTabAreaTop, CRect* rectTabAreaBottom)
	{
		RectSetEmpty(rectTabAreaTop);
		RectSetEmpty(rectTabAreaBottom);
	}

	internal unsafe static void PaneSetValueNoOp(CPane* self, int value)
	{
	}

	internal unsafe static void PaneAdjustValueNoOp(CPane* self, int* value)
	{
	}

	internal unsafe static void DockablePaneNoOp(CDockablePane* self)
	{
	}

	internal unsafe static int PaneOnMenuCommand(CPane* self, int nMenuResult)
	{
		return 1;
	}

	internal unsafe static int PaneOnShowMenu(CPane* self, CMenu* menu)
	{
		return 1;
	}

	/// <summary>
	/// Fills the caller's size with 0 by 0 and returns that same pointer; bVertDock is ignored.
	/// </summary>
	internal unsafe static CSize* PaneCalcSize(CPane* self, CSize* size, int bVertDock)
	{
		SizeConstruct(size, 0, 0);
		return size;
	}

	internal unsafe static int PaneGetExclusiveRowMode(CPane* self)
	{
		return *(int*)((byte*)self + 376);
	}

	internal unsafe static void PaneSetExclusiveRowMode(CPane* self, int bExclusive)
	{
		*(int*)((byte*)self + 376) = bExclusive;
	}

	internal unsafe static int PaneIsResizable(CPane* self)
	{
		return 1;
	}

	/// <summary>
	/// Returns the inverse of the exclusive-row field at 376, the same one GetExclusiveRowMode and
	/// SetExclusiveRowMode use: 0 gives 1, and any nonzero value gives 0.
	/// </summary>
	internal unsafe static int PaneAllowsSiblingBars(CPane* self)
	{
		return ((*(int*)((byte*)self + 376) == 0) ? 1 : 0);
	}

	internal unsafe static int PaneGetInvalidIndex(CPane* self)
	{
		return -1;
	}

	internal unsafe static int PaneGetRowValue(CPane* self)
	{
		return *(int*)((byte*)self + 372);
	}

	internal unsafe static void BasePaneSetValueNoOp(CBasePane* self, int value)
	{
	}

	internal unsafe static int DockablePaneIsDefaultOff(CDockablePane* self)
	{
		return 0;
	}

	internal unsafe static int BasePaneIsEnabled(CBasePane* self)
	{
		return 1;
	}

	internal unsafe static void BasePaneOnMiniFrameChanged(CBasePane* self, CPaneFrameWnd* pMiniFrame)
	{
	}

	internal unsafe static void BasePaneNoOp(CBasePane* self)
	{
	}

	internal unsafe static CSize* SizeConstruct(CSize* self, int initCX, int initCY)
	{
		*(int*)self = initCX;
		*(int*)((byte*)self + 4) = initCY;
		return self;
	}

	internal unsafe static CSize* BasePaneStretchPane(CBasePane* self, CSize* size, int nLength, int bVert)
	{
		SizeConstruct(size, 0, 0);
		return size;
	}

	internal unsafe static void BasePaneOnDividerChanged(CBasePane* self, CPaneDivider* divider)
	{
	}

	internal unsafe static void BasePaneSecondNoOp(CBasePane* self)
	{
	}

	/// <summary>
	/// The alignment at 152 is the field GetEnabledAlignment reads back.
	/// </summary>
	internal unsafe static void BasePaneSetEnabledAlignment(CBasePane* self, uint dwAlignment)
	{
		*(int*)((byte*)self + 152) = (int)dwAlignment;
	}

	internal unsafe static void BasePaneSetControlBarStyle(CBasePane* self, uint dwNewStyle)
	{
		*(int*)((byte*)self + 160) = (int)dwNewStyle;
	}

	/// <summary>
	/// Replaces the whole style int at 156, while SetPaneAlignment changes only part of that same
	/// field.
	/// </summary>
	internal unsafe static void BasePaneSetPaneStyle(CBasePane* self, uint dwNewStyle)
	{
		*(int*)((byte*)self + 156) = (int)dwNewStyle;
	}

	/// <summary>
	/// The mask -61441 clears the bits of 0xF000 (61440), and then the new value is ORed in
	/// unmasked. Example: style 0x5003 with alignment 0x2000 gives 0x2003.
	/// </summary>
	internal unsafe static void BasePaneSetPaneAlignment(CBasePane* self, uint dwAlignment)
	{
		*(int*)((byte*)self + 156) = *(int*)((byte*)self + 156) & -61441;
		*(int*)((byte*)self + 156) = *(int*)((byte*)self + 156) | (int)dwAlignment;
	}

	internal unsafe static int DockablePaneGetAutoHideValue(CDockablePane* self)
	{
		return *(int*)((byte*)self + 760);
	}

	internal unsafe static int BasePaneCanFloat(CBasePane* self)
	{
		return 1;
	}

	/// <summary>
	/// Returns the raw masked value, 4 or 0, rather than 1 or 0, so callers must test for nonzero.
	/// </summary>
	internal unsafe static int BasePaneCanBeResized(CBasePane* self)
	{
		return *(int*)((byte*)self + 160) & 4;
	}

	/// <summary>
	/// Returns 8 or 0 from the same control-bar style field at 160.
	/// </summary>
	internal unsafe static int BasePaneCanBeClosed(CBasePane* self)
	{
		return *(int*)((byte*)self + 160) & 8;
	}

	internal unsafe static uint BasePaneGetControlBarStyle(CBasePane* self)
	{
		return (uint)(*(int*)((byte*)self + 160));
	}

	internal unsafe static uint BasePaneGetPaneStyle(CBasePane* self)
	{
		return (uint)(*(int*)((byte*)self + 156));
	}

	/// <summary>
	/// bBigIcon goes as wParam, and the int reply is cast to an icon handle.
	/// </summary>
	internal unsafe static HICON__* WndGetIcon(CWnd* self, int bBigIcon)
	{
		return (HICON__*)SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 127u, (uint)bBigIcon, 0);
	}

	internal unsafe static HICON__* BasePaneGetIcon(CBasePane* self, int bBigIcon)
	{
		HICON__* result = WndGetIcon((CWnd*)self, bBigIcon);
		return result;
	}

	/// <summary>
	/// Restored state lives at 136 and recent state at 132; only the restored state has a setter
	/// here.
	/// </summary>
	internal unsafe static void BasePaneSetRestoredState(CBasePane* self, int bState)
	{
		*(int*)((byte*)self + 136) = bState;
	}

	internal unsafe static int BasePaneGetRestoredState(CBasePane* self)
	{
		return *(int*)((byte*)self + 136);
	}

	internal unsafe static int BasePaneGetRecentState(CBasePane* self)
	{
		return *(int*)((byte*)self + 132);
	}

	internal unsafe static CDockSite* BasePaneGetParentDockSite(CBasePane* self)
	{
		CDockSite* result = (CDockSite*)(*(int*)((byte*)self + 184));
		return result;
	}

	internal unsafe static int DockablePaneCanBeTabbed(CDockablePane* self)
	{
		return 1;
	}

	internal unsafe static uint BasePaneGetEnabledAlignment(CBasePane* self)
	{
		return (uint)(*(int*)((byte*)self + 152));
	}

	internal unsafe static int DockablePaneCanBeAttached(CDockablePane* self)
	{
		return 1;
	}

	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Block data starts 8 bytes past the block header.
	/// </summary>
	internal unsafe static void* PlexData(CPlex* self)
	{
		void* result = (byte*)self + 8;
		return result;
	}

	/// <summary>
	/// Any shortfall throws: asking for 12 bytes and getting 8 raises the archive exception with
	/// code 3.
	/// </summary>
	internal unsafe static void ArchiveEnsureRead(CArchive* self, void* lpBuf, uint nCount)
	{
		uint num = aadf(self, lpBuf, nCount);
		if (num != nCount)
		{
			AfxThrowArchiveException(3, 0);
		}
	}

	/// <summary>
	/// Same chunked scheme as SerializeCatalogWindows, here with 4-byte ints: a null array throws
	/// unless nCount is 0, and chunks stop at 536870911 elements.
	/// </summary>
	internal unsafe static void SerializeIntegers(CArchive* ar, int* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if (ArchiveIsStoring(ar) != 0)
		{
			uint num = (uint)nCount;
			int* ptr = pElements;
			while (num > 0)
			{
				uint num2 = ((num < 536870911) ? num : 536870911u);
				aade(ar, ptr, num2 * 4);
				num -= num2;
				ptr = (int*)((byte*)ptr + num2 * 4);
			}
			return;
		}
		uint num3 = (uint)nCount;
		int* ptr2 = pElements;
		while (num3 > 0)
		{
			uint num4 = ((num3 < 536870911) ? num3 : 536870911u);
			ArchiveEnsureRead(ar, ptr2, num4 * 4);
			num3 -= num4;
			ptr2 = (int*)((byte*)ptr2 + num4 * 4);
		}
	}

	/// <summary>
	/// Equality test, not an ordering: it returns 1 when the values match and 0 otherwise, and
	/// throws if either pointer is null.
	/// </summary>
	internal unsafe static int CompareIntegers(int* pElement1, int* pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		return ((*pElement1 == *pElement2) ? 1 : 0);
	}

	internal unsafe static int TabCtrlDeleteAllItems(CTabCtrl* self)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4873u, 0u, 0);
	}

	internal unsafe static int WndIsVisible(CWnd* self)
	{
		return IsWindowVisible((HWND__*)(*(int*)((byte*)self + 32)));
	}

	internal unsafe static int TabCtrlSetCurSel(CTabCtrl* self, int nItem)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4876u, (uint)nItem, 0);
	}

	internal unsafe static int TabCtrlDeleteItem(CTabCtrl* self, int nItem)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4872u, (uint)nItem, 0);
	}

	internal unsafe static void TabCtrlAdjustRect(CTabCtrl* self, int bLarger, tagRECT* lpRect)
	{
		SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4904u, (uint)bLarger, (int)lpRect);
	}

	internal unsafe static int TabCtrlInsertItem(CTabCtrl* self, int nItem, tagTCITEMA* pTabCtrlItem)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4871u, (uint)nItem, (int)pTabCtrlItem);
	}

	internal unsafe static int TabCtrlGetCurSel(CTabCtrl* self)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4875u, 0u, 0);
	}

	internal unsafe static CRect* RectConstruct(CRect* rect, int left, int top, int right, int bottom)
	{
		*(int*)rect = left;
		*(int*)((byte*)rect + 4) = top;
		*(int*)((byte*)rect + 8) = right;
		*(int*)((byte*)rect + 12) = bottom;
		return rect;
	}

	/// <summary>
	/// Converts edges to position and size: (10, 20, 110, 70) becomes x 10, y 20, width 100, height
	/// 50.
	/// </summary>
	internal unsafe static void WndMoveWindow(CWnd* self, tagRECT* lpRect, int bRepaint)
	{
		qsu(self, *(int*)lpRect, *(int*)((byte*)lpRect + 4), *(int*)((byte*)lpRect + 8) - *(int*)lpRect, *(int*)((byte*)lpRect + 12) - *(int*)((byte*)lpRect + 4), bRepaint);
	}

	internal unsafe static int TabCtrlGetItemRect(CTabCtrl* self, int nItem, tagRECT* lpRect)
	{
		return SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 4874u, (uint)nItem, (int)lpRect);
	}

	/// <summary>
	/// Null-tolerant: a null object gives a null handle; otherwise the handle is read from offset
	/// 4.
	/// </summary>
	internal unsafe static void* GdiObjectGetSafeHandle(CGdiObject* self)
	{
		void* result = ((self != null) ? ((void*)(*(int*)((byte*)self + 4))) : ((void*)null));
		return result;
	}

	/// <summary>
	/// The font handle goes as wParam and bRedraw as lParam.
	/// </summary>
	internal unsafe static void WndSetFont(CWnd* self, CFont* pFont, int bRedraw)
	{
		SendMessage((HWND__*)(*(int*)((byte*)self + 32)), 48u, (uint)GdiObjectGetSafeHandle((CGdiObject*)pFont), bRedraw);
	}

	internal unsafe static CFont* FontFromHandle(HFONT__* hFont)
	{
		CFont* result = (CFont*)aadk((void*)hFont);
		return result;
	}

	internal unsafe static CRuntimeClass* DialogYesNoBaseClass()
	{
		CRuntimeClass* result = aacf();
		return result;
	}

	/// <summary>
	/// aacl and aadt run first on the dialog. Each of the four strings at 172, 176, 180 and 184 is
	/// exchanged with controls 1017, 1, 2 and 1016 only when aabm returns false for it.
	/// </summary>
	internal unsafe static void DialogYesNoDoDataExchange(CDialogYesNoShowNoLonger* self, CDataExchange* pDX)
	{
		qdw((CWnd*)self, pDX);
		aacl((CWnd*)self, aaaf((ATL.ct*)((byte*)self + 168)));
		aadt((CWnd*)self, 1016, 0u);
		if (!aabm((ATL.ct*)((byte*)self + 172)))
		{
			DDX_Text(pDX, 1017, (ATL.at*)((byte*)self + 172));
		}
		if (!aabm((ATL.ct*)((byte*)self + 176)))
		{
			DDX_Text(pDX, 1, (ATL.at*)((byte*)self + 176));
		}
		if (!aabm((ATL.ct*)((byte*)self + 180)))
		{
			DDX_Text(pDX, 2, (ATL.at*)((byte*)self + 180));
		}
		if (!aabm((ATL.ct*)((byte*)self + 184)))
		{
			DDX_Text(pDX, 1016, (ATL.at*)((byte*)self + 184));
		}
	}

	internal unsafe static int DialogYesNoGetCheckState(CDialogYesNoShowNoLonger* self)
	{
		return *(int*)((byte*)self + 188);
	}

	/// <summary>
	/// OK and Cancel both store the result of aads for control 1016 at offset 188 before aaby or
	/// aadr runs, so GetCheckState returns it whichever button ends the dialog.
	/// </summary>
	internal unsafe static void DialogYesNoOnOK(CDialogYesNoShowNoLonger* self)
	{
		*(int*)((byte*)self + 188) = (int)aads((CWnd*)self, 1016);
		aaby((CDialog*)self);
	}

	internal unsafe static void DialogYesNoOnCancel(CDialogYesNoShowNoLonger* self)
	{
		*(int*)((byte*)self + 188) = (int)aads((CWnd*)self, 1016);
		aadr((CDialog*)self);
	}

	internal unsafe static AFX_MSGMAP* DialogYesNoGetMessageMap(CDialogYesNoShowNoLonger* self)
	{
		return qtm();
	}
}
