/*
 * Thin helpers over raw 32-bit memory layouts: message handlers for a table window and a dialog, a
 * scoped critical-section guard, pieces of _bstr_t and COM smart pointers, list walkers, and a
 * growable vector of result-list item pointers. Every table-window command except toggle and the
 * two window commands first checks IsReady (fields at offsets 128 and 136 both nonzero), and the
 * document queries all go through the pointer kept at offset 132. A result list holds only its
 * draw-text op pointer and reads its count and items from the vector at offset 36 of that op. The
 * vector helpers keep a first/last/end pointer triple at offsets 0, 4 and 8, and turn byte
 * distances into element counts by shifting right by 2, because each slot is 4 bytes. All pointers
 * are stored as 32-bit ints, so every offset here assumes 32-bit addresses.
 */
using System;

internal unsafe partial class Module1 
{ internal static AFX_MSGMAP* ToolArgumentsDlg_GetMessageMap(CToolArgumentsDlg* self)
{
// The result comes from rzp alone; self is never read, so every instance gets the same map.
AFX_MSGMAP* result = rzp();
 return result ;
} 
 internal static void ToolArgumentsDlg_OnOK(CToolArgumentsDlg* self)
{
// aagj gets 1019 and the address of the field at offset 168 of the dialog. It runs before aaby, so
// whatever aagj writes into that field is already in place when aaby is reached.
aagj((CWnd*)(self), 1019, (ATL.at*)((nint)(self) + 168));

aaby((CDialog*)(self));
} 
 internal static ATL.at* PadtTuiDoc_GetDataSource(CPadtTuiDoc* self)
{
// The data source is embedded in the document at offset 216 rather than pointed to, so the
// returned pointer is only valid while the document itself lives.
ATL.at* result = (ATL.at*)((nint)(self) + 216);
 return result ;
} 
 internal static void TuiTableWnd_SetDataSource(CTuiTableWnd* self, ATL.at* sDataSrc)
{
// Only aaab is called with the argument; self is not used, so nothing is recorded in the window.
aaab(sDataSrc);
} 
 internal static void TuiTableWnd_ResetView(CTuiTableWnd* self)
{
} 
 internal static COnlProtectedSection* ProtectedSection_Construct(COnlProtectedSection* self, _RTL_CRITICAL_SECTION* pCrit_p)
{
*(int*)(self) = (int)(pCrit_p);
*(int*)((nint)(self) + 4) = 0;

// The critical-section pointer is stored at offset 0 and the left flag at offset 4 starts at 0.
// The section is entered during construction, so creating the guard blocks until the calling
// thread owns it.
EnterCriticalSection((_RTL_CRITICAL_SECTION*)(*(int*)(self)));
COnlProtectedSection* result = self;
 return result ;
} 
 internal static void ProtectedSection_Destruct(COnlProtectedSection* self)
{
// Destruction just delegates to Leave, so a guard that was already left early is not left a second
// time.
ProtectedSection_Leave(self);
} 
 internal static void ProtectedSection_Leave(COnlProtectedSection* self)
{
// The section is left only while the flag is still 0. Setting the flag to 1 afterwards makes later
// Leave calls and the destructor do nothing. For example, an explicit Leave followed by
// destruction leaves the section exactly once.
if (*(int*)((nint)(self) + 4) == 0)
{

LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(*(int*)(self)));
}
*(int*)((nint)(self) + 4) = 1;
} 
 internal static CRuntimeClass* GetTuiTableWndBaseClass()
{
// The same qdn call also serves GetVariableTableWndBaseClass, so both window types report the same
// base class.
CRuntimeClass* result = qdn();
 return result ;
} 
 internal static AFX_MSGMAP* TuiTableWnd_GetMessageMap(CTuiTableWnd* self)
{
AFX_MSGMAP* result = saz();
 return result ;
} 
 internal static CPadtTuiDoc* TuiTableWnd_GetDocument(CTuiTableWnd* self)
{
// The value at offset 132 is returned as is, with no null check here. The flag queries below test
// it for 0 themselves before using it.
CPadtTuiDoc* result = (CPadtTuiDoc*)(*(int*)((nint)(self) + 132));
 return result ;
} 
 internal static void TuiTableWnd_Activate(CTuiTableWnd* self)
{
} 
 internal static void TuiTableWnd_SetProjectData(CTuiTableWnd* self, IProjectData* pPD_p)
{
} 
 internal static int TuiTableWnd_IsReady(CTuiTableWnd* self)
{
int ready;
// Both fields must be nonzero. For example, offset 128 set with offset 136 still 0 yields 0.
// Loading, the insert, delete, edit and extra commands, and the Enter-key path all depend on this
// result.
if (*(int*)((nint)(self) + 128) != 0 && *(int*)((nint)(self) + 136) != 0)
{
ready = 1;
}
else
{
ready = 0;
}
int result = ready;
 return result ;
} 
 internal static void TuiTableWnd_LoadFromDocument(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
CPadtTuiDoc* document = TuiTableWnd_GetDocument(self);

// The document's embedded data source is passed through aaaf, and that result is handed to rzv.
// When the window is not ready, nothing happens and no error is raised.
rzv(self, aaaf((ATL.ct*)(PadtTuiDoc_GetDataSource(document))));
}
} 
 internal static int TuiTableWnd_IsModified(CTuiTableWnd* self)
{
// The window always reports itself as unmodified.
int result = 0;
 return result ;
} 
 internal static void TuiTableWnd_Close(CTuiTableWnd* self)
{
sal(self);
} 
 internal static void TuiTableWnd_OnUpdate(CTuiTableWnd* self, CView* pSender, int lHint, CObject* pHint)
{
// The sender, hint number and hint object are all ignored, so every update reloads from the
// document whenever the window is ready.
TuiTableWnd_LoadFromDocument(self);
} 
 internal static void TuiTableWnd_OnInsertKind3(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
// The four insert handlers differ only in the number passed to sae (3, 0, 1 or 4). Each one does
// nothing while the window is not ready.
sae(self, 3);
}
} 
 internal static void TuiTableWnd_OnInsertKind0(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
sae(self, 0);
}
} 
 internal static void TuiTableWnd_OnInsertKind1(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
sae(self, 1);
}
} 
 internal static void TuiTableWnd_OnInsertKind4(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
sae(self, 4);
}
} 
 internal static void TuiTableWnd_OnDelete(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
// Delete, edit and the two extra commands follow the same pattern: their routine runs only when
// IsReady holds, and otherwise the command is dropped silently.
sac(self);
}
} 
 internal static void TuiTableWnd_OnEdit(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
// Edit is also reached from PreTranslateMessage, so keyboard and menu paths share this readiness
// rule.
saa(self);
}
} 
 internal static void TuiTableWnd_OnExtraCommand1(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
sam(self);
}
} 
 internal static void TuiTableWnd_OnExtraCommand2(CTuiTableWnd* self)
{
if (TuiTableWnd_IsReady(self) != 0)
{
san(self);
}
} 
 internal static void TuiTableWnd_OnUpdateCommandUI(CTuiTableWnd* self, CCmdUI* pCmdUI)
{
// Unlike the command handlers, there is no readiness check here; scc receives the CCmdUI
// unchanged.
scc(self, pCmdUI);
} 
 internal static void TuiTableWnd_OnToggleView(CTuiTableWnd* self)
{
// Toggling requires only the field at offset 128, not the full IsReady test, so it can run while
// offset 136 is still 0.
if (*(int*)((nint)(self) + 128) != 0)
{
int newState;
// The state returned by sah is inverted before sag stores it: 0 becomes 1, and any nonzero value
// becomes 0.
if (sah(self) == 0)
{
newState = 1;
}
else
{
newState = 0;
}

sag(self, newState);
}
} 
 internal static void TuiTableWnd_OnWindowCommand1(CTuiTableWnd* self)
{
// Like toggling, both window commands check only the field at offset 128.
if (*(int*)((nint)(self) + 128) != 0)
{
rzw(self);
}
} 
 internal static void TuiTableWnd_OnWindowCommand2(CTuiTableWnd* self)
{
if (*(int*)((nint)(self) + 128) != 0)
{
rzx(self);
}
} 
 internal static int TuiTableWnd_PreTranslateMessage(CTuiTableWnd* self, tagMSG* pMsg)
{
// In the 32-bit tagMSG layout the message field sits at offset 4 and wParam at offset 8.
uint message = (uint)(*(int*)((nint)(pMsg) + 4));
switch (message)
{
// For message 256, only wParam 13 is handled. It runs edit when the window is ready and returns 1
// even when it is not, so that key is consumed either way. Any other wParam breaks out to the
// default path.
case 256:
if (*(int*)((nint)(pMsg) + 8) != 13)
{
break;
}
if (TuiTableWnd_IsReady(self) != 0)
{
saa(self);
}
return 1;
// For message 257 with wParam 46, OnDelete runs its own readiness check, and the message is
// consumed by returning 1.
case 257:
if (*(int*)((nint)(pMsg) + 8) != 46)
{
break;
}
TuiTableWnd_OnDelete(self);
return 1;
}

 // Every other message, plus 256 and 257 with other wParam values, goes to aagk, whose result is
 // returned unchanged.
 return aagk((CWnd*)(self), pMsg);
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TuiTableWnd_IsDocumentFlagSet(CTuiTableWnd* self)
{
bool result;
// Without a document the answer is false; otherwise yip decides, given 0 and 32.
if (*(int*)((nint)(self) + 132) == 0)
{
result = false;
}
else
{
result = yip(*(int*)((nint)(self) + 132), 0U, 32U);
}
 return result ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TuiTableWnd_IsProjectFlagSet(CTuiTableWnd* self)
{
bool result;
// Thanks to short-circuiting, yim is only called when the document field is nonzero. A zero field
// or a null result from yim gives false; otherwise yip is asked with 1 and 2.
if (*(int*)((nint)(self) + 132) == 0 || yim(*(int*)((nint)(self) + 132)) == null)
{
result = false;
}
else
{
result = yip(*(int*)((nint)(self) + 132), 1U, 2U);
}
 return result ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TuiTableWnd_DocumentQueryFirst(CTuiTableWnd* self)
{
bool result;
// Returns false when no document is attached; otherwise the answer comes from yiq.
if (*(int*)((nint)(self) + 132) == 0)
{
result = false;
}
else
{
result = yiq(*(int*)((nint)(self) + 132));
}
 return result ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool TuiTableWnd_DocumentQuerySecond(CTuiTableWnd* self)
{
bool result;
// Same guard as the first query, with yir supplying the answer.
if (*(int*)((nint)(self) + 132) == 0)
{
result = false;
}
else
{
result = yir(*(int*)((nint)(self) + 132));
}
 return result ;
} 
 internal static void EmptyHandler()
{
} 
 /// <summary>
 /// The flag is written as a single byte at offset 384; the U1 marshalling on the parameter matches
 /// that one-byte field.
 /// </summary>
 internal static void BaseDocument_SetMFlag(CBaseDocument* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool fMFlag)
{
*(bool*)((nint)(self) + 384) = fMFlag;
} 
 internal static CRuntimeClass* GetVariableTableWndBaseClass()
{
CRuntimeClass* result = qdn();
 return result ;
} 
 internal static AFX_MSGMAP* VariableTableWnd_GetMessageMap(CVariableTableWnd* self)
{
AFX_MSGMAP* result = sdg();
 return result ;
} 
 internal static void VariableTableWnd_SendCode2(CVariableTableWnd* self)
{

// aadu gets 2 followed by 1, 0, 0, 0. SendCode4 differs only in passing 4 as its first argument.
aadu((CWnd*)(self), 2, 1, 0, 0, 0);
} 
 internal static void VariableTableWnd_SendCode4(CVariableTableWnd* self)
{

aadu((CWnd*)(self), 4, 1, 0, 0, 0);
} 
 [global::System.Security.SecuritySafeCritical]
internal static NsSTEditor.SyVarEditor VarEditorHandle_GetTarget(aim* self)
{
NsSTEditor.SyVarEditor editor;
// The first 32-bit field holds the IntPtr form of a GCHandle. Converting it back and reading
// Target yields the managed editor. A null Target returns null, and a Target of another type makes
// the cast throw InvalidCastException.
nint handlePointer = new System.IntPtr(*(int*)(self));

System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer ;
editor = (NsSTEditor.SyVarEditor)handle.Target ;
 return editor ;
} 
 internal static void ComPtr_Destruct(ATL.di* self)
{
// Destruction runs from the smart pointer to its base and ends in sec on the raw holder.
ComPtrBase_Destruct((ATL.aip*)(self));
} 
 internal static void ComPtrBase_Destruct(ATL.aip* self)
{
sec((ATL.dg*)(self));
} 
 internal static ATL.di* ComPtr_Construct(ATL.di* self)
{
ComPtrBase_Construct((ATL.aip*)(self));
 return self ;
} 
 internal static ATL.aip* ComPtrBase_Construct(ATL.aip* self)
{
// Construction mirrors destruction and ends in ComPtrRaw_Construct, which writes 0 to the single
// field, so a new holder starts empty.
ComPtrRaw_Construct((ATL.dg*)(self));
 return self ;
} 
 internal static ATL.dg* ComPtrRaw_Construct(ATL.dg* self)
{
*(int*)(self) = 0;
 return self ;
} 
 internal static char* T2BSTR(sbyte* lp)
{
// Passing -1 as the length makes A2WBSTR treat the input as terminated rather than counted.
char* result = A2WBSTR(lp, -1);
 return result ;
} 
 internal static tagCxComParameterDataStructInitProject* XeditApp_GetInitProjectData(CXeditApp* self)
{
// The init-project data is embedded at offset 534 of the application object, an address that is
// not 4-aligned. The pointer points into the object and is not a separate allocation.
tagCxComParameterDataStructInitProject* result = (tagCxComParameterDataStructInitProject*)((nint)(self) + 534);
 return result ;
} 
 internal static tProgAndPosition* ProgAndPosition_Construct(tProgAndPosition* self)
{

// Only the list at offset 4 is initialized, with 10 passed to sfm; the field at offset 0 is left
// untouched.
sfm((aix*)((nint)(self) + 4), 10);
 return self ;
} 
 internal static void CfcPtr_Destruct(ATL.aiu* self)
{
sff((ATL.aiv*)(self));
} 
 internal static ATL.aiw* CfcPtrBase_GetArrow(ATL.aiv* self)
{
// Both accessors read the same 32-bit field and differ only in the returned pointer type. Neither
// one adds a reference.
ATL.aiw* result = (ATL.aiw*)(*(int*)(self));
 return result ;
} 
 internal static CFCFBDOCXLib.IInvisibleCFC* CfcPtrBase_Get(ATL.aiv* self)
{
CFCFBDOCXLib.IInvisibleCFC* result = (CFCFBDOCXLib.IInvisibleCFC*)(*(int*)(self));
 return result ;
} 
 internal static ATL.aiu* CfcPtr_Construct(ATL.aiu* self)
{
CfcPtrBase_Construct((ATL.aiv*)(self));
 return self ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool CfcPtrBase_NotEquals(ATL.aiv* self, CFCFBDOCXLib.IInvisibleCFC* pT)
{
int notEqual;
// NotEquals is defined as the negation of Equals, so the two always agree.
if (!(CfcPtrBase_Equals(self, pT)))
{
notEqual = 1;
}
else
{
notEqual = 0;
}
bool result = notEqual != 0;
 return result ;
} 
 internal static void CfcPtrBase_Swap(ATL.aiv* self, ATL.aiv* other)
{
// The raw values are exchanged with no reference counting, so ownership moves with each value.
CFCFBDOCXLib.IInvisibleCFC* temp = (CFCFBDOCXLib.IInvisibleCFC*)(*(int*)(self));
*(int*)(self) = *(int*)(other);
*(int*)(other) = (int)(temp);
} 
 internal static ATL.aiv* CfcPtrBase_Construct(ATL.aiv* self)
{
*(int*)(self) = 0;
 return self ;
} 
 internal static ATL.aiu* CfcPtr_Construct(ATL.aiu* self, CFCFBDOCXLib.IInvisibleCFC* lp)
{

// The assigning constructor delegates storing lp entirely to sfk.
sfk((ATL.aiv*)(self), lp);
 return self ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool CfcPtrBase_Equals(ATL.aiv* self, CFCFBDOCXLib.IInvisibleCFC* pT)
{
int equal;
// The stored 32-bit value is zero-extended and compared with pT. The pointers count as equal when
// the addresses match, including when both are null.
if (!((nint)(nuint)(uint)(*(int*)(self)) != (nint)pT))
{
equal = 1;
}
else
{
equal = 0;
}
bool result = equal != 0;
 return result ;
} 
 internal static __POSITION* IntList_GetHeadPosition(aix* self)
{
// The head position is the node pointer at offset 4; an empty list yields 0.
__POSITION* result = (__POSITION*)(*(int*)((nint)(self) + 4));
 return result ;
} 
 internal static int* IntList_GetNext(aix* self, __POSITION** rPosition)
{
// A position is a node pointer. The node's first field links to the next node and becomes the new
// position, and the element lives at offset 8. At the last node the position becomes 0, which ends
// a GetHeadPosition/GetNext loop. No null check is made, so callers must stop at 0.
aix.CNode* node = (aix.CNode*)(*(int*)(rPosition));
*(int*)(rPosition) = *(int*)(node);
int* result = (int*)((nint)(node) + 8);
 return result ;
} 
 internal static void IntList_RemoveAll(aix* self)
{
// The loop visits each node without changing it. The fields at offsets 12, 16, 8 and 4 are then
// zeroed, and the value at offset 20 is handed to aadd and cleared.
aix.CNode* node = (aix.CNode*)(*(int*)((nint)(self) + 4));
while (node != null)
{
node = (aix.CNode*)(*(int*)(node));
}

*(int*)((nint)(self) + 12) = 0;
*(int*)((nint)(self) + 16) = 0;
*(int*)((nint)(self) + 8) = 0;
*(int*)((nint)(self) + 4) = 0;

aadd(*(int*)((nint)(self) + 20));
*(int*)((nint)(self) + 20) = 0;
} 
 internal static _bstr_t.Data_t* BstrData_Construct(_bstr_t.Data_t* self, char* s)
{
*(int*)((nint)(self) + 4) = 0;
*(int*)((nint)(self) + 8) = 1;

*(int*)(self) = (int)(SysAllocString(s));
// The narrow copy at offset 4 starts as 0 and the count at offset 8 starts at 1. A null result
// only counts as failure when s was non-null, since SysAllocString returns null for null input; in
// that case _com_issue_error is raised with the fixed HRESULT.
if (*(int*)(self) == 0 && s != null)
{

_com_issue_error(-2147024882);
}
_bstr_t.Data_t* result = self;
 return result ;
} 
 internal static void* * PtrList_GetNext(CPtrList* self, __POSITION** rPosition)
{
CPtrList.CNode* node = (CPtrList.CNode*)(*(int*)(rPosition));
// Unlike IntList_GetNext, a null position raises AfxThrowInvalidArgException before the node is
// read.
if (node == null)
{
AfxThrowInvalidArgException();
}
*(int*)(rPosition) = *(int*)(node);
void* * result = (void* *)((nint)(node) + 8);
 return result ;
} 
 internal static __POSITION* PtrList_GetHeadPosition(CPtrList* self)
{
__POSITION* result = (__POSITION*)(*(int*)((nint)(self) + 4));
 return result ;
} 
 internal static char* * BstrData_GetString(_bstr_t.Data_t* self)
{
// The wide string pointer is the first field, so the Data_t address is also the address of that
// pointer.
char* * result = (char* *)(self);
 return result ;
} 
 internal static char* Bstr_GetString(_bstr_t* self)
{
int stringAddress;
// A _bstr_t with no data yields a null string instead of dereferencing 0.
if (*(int*)(self) != 0)
{
stringAddress = *(int*)(BstrData_GetString((_bstr_t.Data_t*)(*(int*)(self))));
}
else
{
stringAddress = 0;
}
char* result = (char*)stringAddress;
 return result ;
} 
 internal static void BstrData_Free(_bstr_t.Data_t* self)
{
// The wide string at offset 0 is freed with SysFreeString and the narrow copy at offset 4 is
// passed to aaad. Each field is zeroed afterwards, so a second call does nothing.
if (*(int*)(self) != 0)
{

SysFreeString(*(int*)(self));
*(int*)(self) = 0;
}
if (*(int*)((nint)(self) + 4) != 0)
{

aaad(*(int*)((nint)(self) + 4));
*(int*)((nint)(self) + 4) = 0;
}
} 
 internal static void BstrData_Destruct(_bstr_t.Data_t* self)
{
BstrData_Free(self);
} 
 internal static void* BstrData_DeletingDestruct(_bstr_t.Data_t* self, uint flags)
{
BstrData_Destruct(self);
// Bit 0 of flags decides whether the 12-byte block itself is also deleted. With flags 1, the
// strings are freed and then the block; with flags 0, only the strings are freed.
if ((flags & 1) != 0)
{

delete((void*)(self), 12);
}
void* result = (void*)(self);
 return result ;
} 
 internal static void Bstr_Release(_bstr_t* self)
{
// sgd receives the Data_t pointer. Clearing the field afterwards makes repeated Release or
// destruction harmless.
if (*(int*)(self) != 0)
{

sgd(*(int*)(self));
*(int*)(self) = 0;
}
} 
 internal static void Bstr_Destruct(_bstr_t* self)
{
Bstr_Release(self);
} 
 internal static void* AllocateMemory(uint sz)
{
void* result = @new(sz);
 return result ;
} 
 /// <summary>
 /// Both container tracking hooks are empty, so the orphan and adopt calls made by the vector code
 /// have no effect.
 /// </summary>
 internal static void ContainerBase_OrphanAll(std._Container_base0* self)
{
} 
 internal static void IteratorBase_Adopt(std._Iterator_base0* self, void* container)
{
} 
 internal static CSfcDrawTextOp.CResultListItemType* ResultListItem_Construct(CSfcDrawTextOp.CResultListItemType* self, int iItemIndex, CSfcDrawTextOp* pSfcDrawTextOp)
{
*(int*)(self) = iItemIndex;
*(int*)((nint)(self) + 4) = (int)(pSfcDrawTextOp);
 // An item holds its index at offset 0 and its owning draw-text op at offset 4.
 return self ;
} 
 [System.Runtime.CompilerServices.SpecialName]
internal static CSfcDrawTextOp.CResultListItemType* ResultListItem_Construct(CSfcDrawTextOp.CResultListItemType* self, CSfcDrawTextOp.CResultListItemType* aItem)
{

// The copy constructor copies both fields through Assign; nothing is counted or duplicated.
ResultListItem_Assign(self, aItem);
 return self ;
} 
 internal static int ResultListItem_GetIndex(CSfcDrawTextOp.CResultListItemType* self)
{
int result = *(int*)(self);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* ResultListItem_Assign(CSfcDrawTextOp.CResultListItemType* self, CSfcDrawTextOp.CResultListItemType* other)
{
*(int*)(self) = ResultListItem_GetIndex(other);
*(int*)((nint)(self) + 4) = *(int*)((nint)(other) + 4);
CSfcDrawTextOp.CResultListItemType* result = self;
 return result ;
} 
 internal static void ResultListItem_Release(CSfcDrawTextOp.CResultListItemType* self)
{

// Release hands the owning op pointer from offset 4, together with the item itself, to sgw.
sgw(*(int*)((nint)(self) + 4), self);
} 
 internal static CSfcDrawTextOp.CResultList* ResultList_Construct(CSfcDrawTextOp.CResultList* self, CSfcDrawTextOp* pSfcDrawTextOp)
{
*(int*)(self) = (int)(pSfcDrawTextOp);
 return self ;
} 
 [System.Runtime.CompilerServices.SpecialName]
internal static CSfcDrawTextOp.CResultList* ResultList_Construct(CSfcDrawTextOp.CResultList* self, CSfcDrawTextOp.CResultList* aList)
{

ResultList_Assign(self, aList);
 return self ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* ResultList_GetItem(CSfcDrawTextOp.CResultList* self, int iLineIndex)
{
CSfcDrawTextOp.CResultListItemType* result;
// The item vector sits at offset 36 of the op that the list points to. No range check is made, so
// callers must keep 0 <= iLineIndex < ResultList_GetCount.
CSfcDrawTextOp.CResultListItemType* item = (CSfcDrawTextOp.CResultListItemType*)(*(int*)(ItemVec_At((std.ajd*)(*(int*)(self) + 36), (uint)(iLineIndex))));
result = item;
 return result ;
} 
 internal static int ResultList_GetCount(CSfcDrawTextOp.CResultList* self)
{
// The count is the vector size. For example, first 0x1000 and last 0x100C give (0xC >> 2) = 3.
int result = (int)(ItemVec_Size((std.ajd*)(*(int*)(self) + 36)));
 return result ;
} 
 internal static CSfcDrawTextOp.CResultList* ResultList_Assign(CSfcDrawTextOp.CResultList* self, CSfcDrawTextOp.CResultList* other)
{
*(int*)(self) = *(int*)(other);
CSfcDrawTextOp.CResultList* result = self;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultList* DrawTextOp_GetResultList(CSfcDrawTextOp* self, CSfcDrawTextOp.CResultList* list)
{

// The list is built in storage the caller provides and only points back at the op, so later
// changes to the op's vector show through it.
ResultList_Construct(list, self);
CSfcDrawTextOp.CResultList* result = list;
 return result ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool ItemIter_NotEquals(std.ajb* self, std.ajb* _Right)
{
int notEqual;
// Defined as the negation of the const-iterator comparison, which compares raw slot addresses.
if (!(ItemConstIter_Equals(self, _Right)))
{
notEqual = 1;
}
else
{
notEqual = 0;
}
bool result = notEqual != 0;
 return result ;
} 
 internal static std.ajc* ItemIter_Increment(std.ajc* self)
{

// Incrementing moves the underlying slot pointer by 4 bytes, one element.
ItemConstIter_Increment((std.ajb*)(self));
std.ajc* result = self;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemIter_Deref(std.ajc* self)
{

CSfcDrawTextOp.CResultListItemType* * result = ItemConstIter_Deref((std.ajb*)(self));
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemVec_At(std.ajd* self, uint _Pos)
{

// The slot address is first + pos * 4. For example, pos 2 gives first + 8. The position is not
// checked against the size.
CSfcDrawTextOp.CResultListItemType* * result = (CSfcDrawTextOp.CResultListItemType* *)(*(int*)(ItemVecVal_MyFirst((std.aje*)(self))) + (int)((_Pos) * 4));
 return result ;
} 
 internal static uint ItemVec_Size(std.ajd* self)
{

// Size is the byte distance from first to last shifted right by 2. For example, 12 bytes gives 3
// elements.
uint result = (uint)(*(int*)(ItemVecVal_MyLastConst((std.aje*)(self))) - *(int*)(ItemVecVal_MyFirstConst((std.aje*)(self))) >> 2);
 return result ;
} 
 internal static std.ajc* ItemVec_End(std.ajd* self, std.ajc* iterator)
{

// End wraps the last pointer, which is one slot past the final element, so iteration stops before
// it.
ItemIter_Construct(iterator, *ItemVecVal_MyLast((std.aje*)(self)), (std._Container_base0*)(ItemVecVal_GetData((std.aje*)(self))));
std.ajc* result = iterator;
 return result ;
} 
 internal static std.ajc* ItemVec_Begin(std.ajd* self, std.ajc* iterator)
{

ItemIter_Construct(iterator, *ItemVecVal_MyFirst((std.aje*)(self)), (std._Container_base0*)(ItemVecVal_GetData((std.aje*)(self))));
std.ajc* result = iterator;
 return result ;
} 
 internal static void ItemVec_Destruct(std.ajd* self)
{

ItemVec_Tidy(self);
} 
 internal static void ItemVec_PushBack(std.ajd* self, CSfcDrawTextOp.CResultListItemType* * _Val)
{
// The pushed value may live inside this vector's own buffer. In that case its index is recorded
// first, because Reserve can move the buffer, and the value is then read again at first + index *
// 4. For example, a value at first + 8 has index 2.
if (ItemVec_Inside(self, ItemPtr_AddressOf(_Val)))
{
uint index = (uint)(int)((nint)ItemPtr_AddressOf(_Val) - (nint)ItemPtr_Unfancy(*ItemVecVal_MyFirst((std.aje*)(self))) >> 2);
if (*(int*)(ItemVecVal_MyLast((std.aje*)(self))) == *(int*)(ItemVecVal_MyEnd((std.aje*)(self))))
{

ItemVec_Reserve(self, 1);
}

// Orphaning does nothing. The value is constructed at last, and last then advances by 4 bytes.
ItemVec_OrphanRange(self, *ItemVecVal_MyLast((std.aje*)(self)), *ItemVecVal_MyLast((std.aje*)(self)));

ItemAlloc_Construct(ItemVecVal_GetAllocator((std.aje*)(self)), ItemPtr_Unfancy(*ItemVecVal_MyLast((std.aje*)(self))), ItemPtr_Forward((CSfcDrawTextOp.CResultListItemType* *)(*(int*)(ItemVecVal_MyFirst((std.aje*)(self))) + (int)((index) * 4))));
CSfcDrawTextOp.CResultListItemType* * * last = ItemVecVal_MyLast((std.aje*)(self));
*(int*)(last) = *(int*)(last) + 4;
}
else
{
// For a value outside the buffer, growth cannot move it, so the original pointer is used directly.
if (*(int*)(ItemVecVal_MyLast((std.aje*)(self))) == *(int*)(ItemVecVal_MyEnd((std.aje*)(self))))
{

ItemVec_Reserve(self, 1);
}

ItemVec_OrphanRange(self, *ItemVecVal_MyLast((std.aje*)(self)), *ItemVecVal_MyLast((std.aje*)(self)));

ItemAlloc_Construct(ItemVecVal_GetAllocator((std.aje*)(self)), ItemPtr_Unfancy(*ItemVecVal_MyLast((std.aje*)(self))), ItemPtr_Forward(_Val));
CSfcDrawTextOp.CResultListItemType* * * last = ItemVecVal_MyLast((std.aje*)(self));
*(int*)(last) = *(int*)(last) + 4;
}
} 
 internal static std.ajd* ItemVec_Construct(std.ajd* self)
{

ItemVecVal_Construct((std.aje*)(self));
 return self ;
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool ItemConstIter_Equals(std.ajb* self, std.ajb* _Right)
{

ItemConstIter_Compat(self, _Right);
int equal;
if (*(int*)(self) == *(int*)(_Right))
{
equal = 1;
}
else
{
equal = 0;
}
bool result = equal != 0;
 return result ;
} 
 internal static std.ajb* ItemConstIter_Increment(std.ajb* self)
{
*(int*)(self) = *(int*)(self) + 4;
std.ajb* result = self;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemConstIter_Deref(std.ajb* self)
{

CSfcDrawTextOp.CResultListItemType* * result = (CSfcDrawTextOp.CResultListItemType* *)(*(int*)(self));
 return result ;
} 
 internal static std.ajc* ItemIter_Construct(std.ajc* self, CSfcDrawTextOp.CResultListItemType* * _Parg, std._Container_base0* _Pvector)
{

ItemConstIter_Construct((std.ajb*)(self), _Parg, _Pvector);
 return self ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyEnd(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)((nint)(ItemVecVal_GetData(self)) + 8);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyLastConst(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)((nint)(ItemVecVal_GetDataConst(self)) + 4);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyLast(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)((nint)(ItemVecVal_GetData(self)) + 4);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyFirstConst(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)(ItemVecVal_GetDataConst(self));
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyFirst(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)(ItemVecVal_GetData(self));
 return result ;
} 
 internal static std.ajf* ItemVecVal_GetData(std.aje* self)
{
std.ajf* result = ItemPair_GetSecond((std.aji*)(self));
 return result ;
} 
 internal static std.ajg* ItemVecVal_GetAllocator(std.aje* self)
{
std.ajg* result = ItemPair_GetFirst((std.aji*)(self));
 return result ;
} 
 internal static std.aje* ItemVecVal_Construct(std.aje* self)
{
std._Zero_then_variadic_args_t tag = default(std._Zero_then_variadic_args_t);

ItemPair_Construct((std.aji*)(self), tag);
 return self ;
} 
 internal static void ItemVec_OrphanRange(std.ajd* self, CSfcDrawTextOp.CResultListItemType* * first, CSfcDrawTextOp.CResultListItemType* * last)
{
} 
 internal static void ItemVec_Tidy(std.ajd* self)
{
// Tidying happens only when storage exists. It destroys the elements, releases capacity (end -
// first) >> 2 slots, and zeroes all three pointers, so the vector matches a freshly constructed
// one.
if (*(int*)(ItemVecVal_MyFirst((std.aje*)(self))) != 0)
{

ItemVecVal_OrphanAll((std.aje*)(self));

ItemVec_Destroy(self, *ItemVecVal_MyFirst((std.aje*)(self)), *ItemVecVal_MyLast((std.aje*)(self)));

ItemAlloc_Deallocate(ItemVecVal_GetAllocator((std.aje*)(self)), *ItemVecVal_MyFirst((std.aje*)(self)), (uint)(int)(*(int*)(ItemVecVal_MyEnd((std.aje*)(self))) - *(int*)(ItemVecVal_MyFirst((std.aje*)(self))) >> 2));
*(int*)(ItemVecVal_MyFirst((std.aje*)(self))) = 0;
*(int*)(ItemVecVal_MyLast((std.aje*)(self))) = 0;
*(int*)(ItemVecVal_MyEnd((std.aje*)(self))) = 0;
}
} 
 internal static void ItemVec_Reserve(std.ajd* self, uint _Count)
{
// Growth happens only when fewer than _Count slots remain. sig is called when size plus _Count
// would exceed MaxSize, before sih receives the computed capacity.
if (ItemVec_UnusedCapacity(self) < _Count)
{
if (ItemVec_MaxSize(self) - ItemVec_Size(self) < _Count)
{

sig(self);
}

sih(self, ItemVec_CalculateGrowth(self, ItemVec_Size(self) + _Count));
}
} 
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool ItemVec_Inside(std.ajd* self, CSfcDrawTextOp.CResultListItemType* * _Ptr)
{
int inside;
// The test is the half-open range [first, last) on unsigned addresses, so an empty vector contains
// nothing.
if ((nuint)(nint)(_Ptr) < (nuint)(nint)(ItemPtr_Unfancy(*ItemVecVal_MyLastConst((std.aje*)(self)))) && (nuint)(nint)(ItemPtr_Unfancy(*ItemVecVal_MyFirstConst((std.aje*)(self)))) <= (nuint)(nint)(_Ptr))
{
inside = 1;
}
else
{
inside = 0;
}
bool result = inside != 0;
 return result ;
} 
 internal static void ItemVec_Destroy(std.ajd* self, CSfcDrawTextOp.CResultListItemType* * _First, CSfcDrawTextOp.CResultListItemType* * _Last)
{

ItemRange_Destroy(_First, _Last, ItemVecVal_GetAllocator((std.aje*)(self)));
} 
 internal static void ItemVec_Clear(std.ajd* self)
{

ItemVecVal_OrphanAll((std.aje*)(self));

ItemVec_Destroy(self, *ItemVecVal_MyFirst((std.aje*)(self)), *ItemVecVal_MyLast((std.aje*)(self)));
*(int*)(ItemVecVal_MyLast((std.aje*)(self))) = *(int*)(ItemVecVal_MyFirst((std.aje*)(self)));
} 
 internal static std.ajf* ItemPair_GetSecond(std.aji* self)
{
// GetFirst and GetSecond return the same address, so the allocator takes no space and the
// first/last/end triple starts at offset 0.
std.ajf* result = (std.ajf*)(self);
 return result ;
} 
 internal static std.ajg* ItemPair_GetFirst(std.aji* self)
{
std.ajg* result = (std.ajg*)(self);
 return result ;
} 
 internal static void ItemConstIter_Compat(std.ajb* self, std.ajb* other)
{
} 
 internal static std.ajb* ItemConstIter_Construct(std.ajb* self, CSfcDrawTextOp.CResultListItemType* * _Parg, std._Container_base0* _Pvector)
{
*(int*)(self) = (int)(_Parg);

// The iterator is just the slot pointer; adopting the container does nothing.
IteratorBase_Adopt((std._Iterator_base0*)(self), (void*)(_Pvector));
 return self ;
} 
 internal static void ItemAlloc_Deallocate(std.ajg* self, CSfcDrawTextOp.CResultListItemType* * _Ptr, uint _Count)
{

ItemStdAlloc_Deallocate((std.ajj*)(self), _Ptr, _Count);
} 
 internal static std.ajf* ItemVecVal_GetDataConst(std.aje* self)
{
std.ajf* result = ItemPair_GetSecondConst((std.aji*)(self));
 return result ;
} 
 internal static void ItemVecVal_OrphanAll(std.aje* self)
{

ContainerBase_OrphanAll((std._Container_base0*)(ItemVecVal_GetData(self)));
} 
 internal static uint ItemVec_CalculateGrowth(std.ajd* self, uint _Count)
{
uint capacity = ItemVec_Capacity(self);
int grown;
// Capacity grows by half. For example, 4 becomes 6 and 0 stays 0. If adding half would pass
// MaxSize, the grown value becomes 0. In either case a result below _Count is raised to _Count, so
// capacity 0 with a request of 1 gives 1.
if (ItemVec_MaxSize(self) - (capacity) / 2 < capacity)
{
grown = 0;
}
else
{
grown = (int)(capacity + (capacity) / 2);
}
capacity = (uint)(grown);
if (capacity < _Count)
{
capacity = _Count;
}
uint result = capacity;
 return result ;
} 
 internal static uint ItemVec_MaxSize(std.ajd* self)
{
uint result = ItemAlloc_MaxSize(ItemVecVal_GetAllocatorConst((std.aje*)(self)), default(std._Nil));
 return result ;
} 
 internal static uint ItemVec_UnusedCapacity(std.ajd* self)
{
// Unused capacity is (end - last) >> 2. For example, 8 spare bytes gives 2 slots.
uint result = (uint)(int)(*(int*)(ItemVecVal_MyEndConst((std.aje*)(self))) - *(int*)(ItemVecVal_MyLastConst((std.aje*)(self))) >> 2);
 return result ;
} 
 internal static std.ajf* ItemPair_GetSecondConst(std.aji* self)
{
std.ajf* result = (std.ajf*)(self);
 return result ;
} 
 internal static uint ItemAlloc_MaxSize(std.ajg* self, std._Nil unused)
{
uint result = ItemAllocTraits_MaxSize((std.ajj*)(self));
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemAlloc_Allocate(std.ajg* self, uint _Count)
{

CSfcDrawTextOp.CResultListItemType* * result = ItemStdAlloc_Allocate((std.ajj*)(self), _Count);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * * ItemVecVal_MyEndConst(std.aje* self)
{

CSfcDrawTextOp.CResultListItemType* * * result = (CSfcDrawTextOp.CResultListItemType* * *)((nint)(ItemVecVal_GetDataConst(self)) + 8);
 return result ;
} 
 internal static std.ajg* ItemVecVal_GetAllocatorConst(std.aje* self)
{
std.ajg* result = ItemPair_GetFirstConst((std.aji*)(self));
 return result ;
} 
 internal static uint ItemVec_Capacity(std.ajd* self)
{
uint result = (uint)(int)(*(int*)(ItemVecVal_MyEndConst((std.aje*)(self))) - *(int*)(ItemVecVal_MyFirstConst((std.aje*)(self))) >> 2);
 return result ;
} 
 internal static void ItemStdAlloc_Deallocate(std.ajj* self, CSfcDrawTextOp.CResultListItemType* * _Ptr, uint _Count)
{

// qex receives the pointer, the count and the element size 4.
qex((void*)(_Ptr), _Count, 4);
} 
 internal static std.ajg* ItemPair_GetFirstConst(std.aji* self)
{
std.ajg* result = (std.ajg*)(self);
 return result ;
} 
 internal static uint ItemAllocTraits_MaxSize(std.ajj* _Al)
{

uint result = ItemStdAlloc_MaxSize(_Al);
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemStdAlloc_Allocate(std.ajj* self, uint _Count)
{

// qew receives the count, the element size 4 and true.
CSfcDrawTextOp.CResultListItemType* * result = (CSfcDrawTextOp.CResultListItemType* *)qew(_Count, 4, true);
 return result ;
} 
 internal static uint ItemStdAlloc_MaxSize(std.ajj* self)
{
// 1073741823 is 2^30 - 1, so that count times the 4-byte slot size still fits in 32 bits.
uint result = 1073741823U;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemPtr_AddressOf(CSfcDrawTextOp.CResultListItemType* * _Val)
{
// This helper, Unfancy and Forward all return their argument unchanged.
CSfcDrawTextOp.CResultListItemType* * result = _Val;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemPtr_Unfancy(CSfcDrawTextOp.CResultListItemType* * _Ptr)
{
CSfcDrawTextOp.CResultListItemType* * result = _Ptr;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemPtr_Forward(CSfcDrawTextOp.CResultListItemType* * _Arg)
{
CSfcDrawTextOp.CResultListItemType* * result = _Arg;
 return result ;
} 
 internal static void ItemAlloc_Construct(std.ajg* self, CSfcDrawTextOp.CResultListItemType* * _Ptr, CSfcDrawTextOp.CResultListItemType* * value)
{

// sjj performs the actual placement of the value into the slot.
sjj((std.ajj*)(self), _Ptr, ItemPtr_Forward(value));
} 
 internal static std.aji* ItemPair_Construct(std.aji* self, std._Zero_then_variadic_args_t tag)
{

// The allocator carries no state. After it is set up, the triple is zeroed, giving an empty vector
// with no buffer.
ItemAlloc_Init((std.ajg*)(self));

ItemVecData_Construct((std.ajf*)(self));
 return self ;
} 
 internal static void ItemRange_Destroy(CSfcDrawTextOp.CResultListItemType* * _First, CSfcDrawTextOp.CResultListItemType* * _Last, std.ajg* _Al)
{
std.ew category = default(std.ew);

// sjk receives the range, the allocator and a default category value.
sjk(_First, _Last, _Al, category);
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemVec_MoveRange(std.ajd* self, CSfcDrawTextOp.CResultListItemType* * _First, CSfcDrawTextOp.CResultListItemType* * _Last, CSfcDrawTextOp.CResultListItemType* * _Ptr)
{

// sjl receives the source range, the destination and the vector's allocator, and its returned
// pointer is passed back unchanged.
CSfcDrawTextOp.CResultListItemType* * result = sjl(_First, _Last, _Ptr, ItemVecVal_GetAllocator((std.aje*)(self)));
 return result ;
} 
 internal static std.ajf* ItemVecData_Construct(std.ajf* self)
{
*(int*)(self) = 0;
*(int*)((nint)(self) + 4) = 0;
*(int*)((nint)(self) + 8) = 0;
 return self ;
} 
 internal static std.ajg* ItemAlloc_Init(std.ajg* self)
{

ItemStdAlloc_Init((std.ajj*)(self));
std.ajg* result = self;
 return result ;
} 
 internal static std.ajj* ItemStdAlloc_Init(std.ajj* self)
{
std.ajj* result = self;
 return result ;
} 
 internal static CSfcDrawTextOp.CResultListItemType* * ItemRange_Find(CSfcDrawTextOp.CResultListItemType* * _First, CSfcDrawTextOp.CResultListItemType* * _Last, CSfcDrawTextOp.CResultListItemType* * _Val)
{

CSfcDrawTextOp.CResultListItemType* * result;
std.ex category = default(std.ex);

// sjo searches the range for _Val, given a default category value.
result = sjo(_First, _Last, _Val, category);
 return result ;
} 
 internal static std.ajc* ItemIter_Rechecked(std.ajc* _Iter, CSfcDrawTextOp.CResultListItemType* * _Right)
{

// sjn receives the iterator and the raw pointer, and its result is returned as is.
std.ajc* result = sjn(_Iter, _Right);
 return result ;
} 
} 
