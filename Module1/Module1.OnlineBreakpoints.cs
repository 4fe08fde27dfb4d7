internal partial class Module1 {
    /// <summary>
    /// Forwards to ReleaseAkkuStatusPtr, which passes the same address on to pyu. Each Init/Release
    /// pair in this class only recasts one address through its wrapper types and never moves it.
    /// </summary>
    internal static unsafe void ReleaseAkkuStatusQIPtr(ATL.au* ptr) {
        ReleaseAkkuStatusPtr((ATL.av*)ptr);
    }
    /// <summary>
    /// The release work is done by pyu on the innermost wrapper type; this layer adds nothing of
    /// its own.
    /// </summary>
    internal static unsafe void ReleaseAkkuStatusPtr(ATL.av* ptr) {
        pyu((ATL.aw*)ptr);
    }
    /// <summary>
    /// Returns the pointer it was given so the caller can chain the call. The work is zeroing the
    /// first word through InitAkkuStatusPtrBase.
    /// </summary>
    internal static unsafe ATL.au* InitAkkuStatusQIPtr(ATL.au* ptr) {
        InitAkkuStatusPtr((ATL.av*)ptr);
        return ptr;
    }
    /// <summary>
    /// Loads the interface pointer from the wrapper's first slot without a null check.
    /// HasAkkuStatusSession or IsAkkuStatusPtrNull should be consulted first when the slot may be
    /// empty.
    /// </summary>
    internal static unsafe IPadtOnlineAkkuStatusSession* GetAkkuStatusPointer(ATL.aw* ptr) {
        return *(IPadtOnlineAkkuStatusSession**)ptr;
    }
    internal static unsafe ATL.av* InitAkkuStatusPtr(ATL.av* ptr) {
        InitAkkuStatusPtrBase((ATL.aw*)ptr);
        return ptr;
    }
    /// <summary>
    /// Zeroes the first 4-byte word. GetAkkuStatusPointer, GetAkkuStatusArrow and
    /// IsAkkuStatusPtrNull all read that word, so a freshly initialised wrapper reads as holding no
    /// session.
    /// </summary>
    internal static unsafe ATL.aw* InitAkkuStatusPtrBase(ATL.aw* ptr) {
        *(int*)ptr = 0;
        return ptr;
    }
    /// <summary>
    /// Returns an address inside the app object at offset 288, not a pointer loaded from it. The
    /// result is therefore only usable while app itself is alive.
    /// </summary>
    internal static unsafe CGlobalOnlineMgr* GetGlobalOnlineMgr(CXeditApp* app) {
        return (CGlobalOnlineMgr*)((byte*)app + 288);
    }
    /// <summary>
    /// Reinterprets the int at offset 4 as the enum with no range check. Any stored value comes
    /// back as-is, even one with no named member.
    /// </summary>
    internal static unsafe tPADT_StatusValueFormat GetStatusValueFormat(CBaseOnlineDataMgr* manager) {
        return (tPADT_StatusValueFormat)(*(int*)((byte*)manager + 4));
    }
    internal static unsafe CRuntimeClass* GetOnlineDataMgrRuntimeClass() {
        return aaag();
    }
    internal static unsafe void ReleaseSessionQIPtr(ATL.db* ptr) {
        ReleaseSessionPtr((ATL.dd*)ptr);
    }
    internal static unsafe void ReleaseSessionPtr(ATL.dd* ptr) {
        qbf((ATL.de*)ptr);
    }
    /// <summary>
    /// Copies the three names into the manager's string slots with aaah: connection at 32, database
    /// at 28, instance at 24. It then sets the byte at 21 to 1 only when aaai gives a positive
    /// result for all three arguments. One failing name clears the flag even if the others pass,
    /// and IsConnectionInfoValid reads that flag back.
    /// </summary>
    internal static unsafe void SetConnectionInfo(CBaseOnlineDataMgr* manager, ATL.at* p_sConnectionName, ATL.at* p_sDatabaseName, ATL.at* p_sInstanceName) {
        aaah((ATL.at*)((byte*)manager + 32), p_sConnectionName);
        aaah((ATL.at*)((byte*)manager + 28), p_sDatabaseName);
        aaah((ATL.at*)((byte*)manager + 24), p_sInstanceName);
        // The checks run on the caller's arguments rather than on the copies just stored. The &&
        // chain stops at the first name that fails.
        bool isValid = aaai((ATL.ct*)p_sConnectionName) > 0 && aaai((ATL.ct*)p_sDatabaseName) > 0 && aaai((ATL.ct*)p_sInstanceName) > 0;
        *((byte*)manager + 21) = isValid ? (byte)1 : (byte)0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetBreakpoint(CBaseOnlineDataMgr* manager, int p_IL_LineNum, int p_VisualID) {
        return qcq(*(CBreakpointMgr**)((byte*)manager + 8), p_IL_LineNum, p_VisualID, (ATL.at*)((byte*)manager + 24));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResetBreakpoint(CBaseOnlineDataMgr* manager, int p_IL_LineNum) {
        return qcr(*(CBreakpointMgr**)((byte*)manager + 8), p_IL_LineNum);
    }
    internal static unsafe void ResetAllBreakpoints(CBaseOnlineDataMgr* manager) {
        CBreakpointMgr* breakpoints = *(CBreakpointMgr**)((byte*)manager + 8);
        // A null manager pointer makes this a silent no-op rather than a fault.
        if (breakpoints != null) {
            BreakpointMgrRemoveAll(breakpoints);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectionInfoValid(CBaseOnlineDataMgr* manager) {
        return *((byte*)manager + 21) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBreakpointSet(CBaseOnlineDataMgr* manager, int p_IL_LineNum) {
        return BreakpointMgrContains(*(CBreakpointMgr**)((byte*)manager + 8), p_IL_LineNum);
    }
    /// <summary>
    /// Asks qcu for an id tied to the stored instance name. Only when qcu answers -1 does it fall
    /// back to qcx with the same arguments, and whatever qcx returns is passed on unchecked.
    /// </summary>
    internal static unsafe int GetInstanceBreakpointId(CBaseOnlineDataMgr* manager) {
        CBreakpointMgr* breakpoints = *(CBreakpointMgr**)((byte*)manager + 8);
        ATL.at* instanceName = (ATL.at*)((byte*)manager + 24);
        int id = qcu(breakpoints, instanceName);
        if (id == -1) {
            id = qcx(breakpoints, instanceName);
        }
        return id;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnected(CBaseOnlineDataMgr* manager) {
        return *((byte*)manager + 20) != 0;
    }
    /// <summary>
    /// Delegates to BreakpointMgrGetVisualId, so both id 0 and an unknown id yield 0.
    /// </summary>
    internal static unsafe uint GetBreakpointVisualId(CBaseOnlineDataMgr* manager, uint nBreakPointID_p) {
        return BreakpointMgrGetVisualId(*(CBreakpointMgr**)((byte*)manager + 8), nBreakPointID_p);
    }
    internal static unsafe uint GetBreakpointCount(CBaseOnlineDataMgr* manager) {
        return BreakpointMgrGetCount(*(CBreakpointMgr**)((byte*)manager + 8));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBusy(CBaseOnlineDataMgr* manager) {
        return false;
    }
    /// <summary>
    /// Follows two levels: it loads the pointer at offset 16, steps 4 bytes into that object, and
    /// reads the interface pointer stored there. A null pointer at offset 16 is not guarded.
    /// </summary>
    internal static unsafe IPadtOnlineAkkuStatusSession* GetAkkuStatusSession(CBaseOnlineDataMgr* manager) {
        return GetAkkuStatusPointer((ATL.aw*)(*(byte**)((byte*)manager + 16) + 4));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasAkkuStatusSession(CBaseOnlineDataMgr* manager) {
        // Tests the same slot GetAkkuStatusSession reads, so a true result means that call returns
        // non-null.
        return !IsAkkuStatusPtrNull((ATL.aw*)(*(byte**)((byte*)manager + 16) + 4));
    }
    internal static unsafe IPadtOnlineVariableStatusSession* GetVariableStatusSession(CBaseOnlineDataMgr* manager) {
        // Same two-level pattern as the akku status path, but starting from the pointer at offset
        // 12.
        return GetVariableStatusPointer((ATL.dg*)(*(byte**)((byte*)manager + 12) + 4));
    }
    internal static unsafe void SetVariableRange(CBaseOnlineDataMgr* manager, sbyte* lpstrRange_p) {
        // Passes the word at offset 12 to sdy as an int. GetVariableStatusSession treats that same
        // word as a pointer.
        sdy(*(int*)((byte*)manager + 12), lpstrRange_p);
    }
    /// <summary>
    /// Unlike ResetAllBreakpoints, this only unlinks and frees list nodes through
    /// BreakpointListRemove. It never calls qcr for each line.
    /// </summary>
    internal static unsafe void ClearBreakpoints(CBaseOnlineDataMgr* manager) {
        CBreakpointMgr* breakpoints = *(CBreakpointMgr**)((byte*)manager + 8);
        if (breakpoints != null) {
            BreakpointMgrClear(breakpoints);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSessionPtrNull(ATL.de* ptr) {
        return *(void**)ptr == null;
    }
    /// <summary>
    /// Returns the raw stored pointer without a null check; callers test with IsSessionPtrNull
    /// first.
    /// </summary>
    internal static unsafe ATL.df* GetSessionArrow(ATL.de* ptr) {
        return *(ATL.df**)ptr;
    }
    internal static unsafe IPadtOnlineSession* GetSessionPointer(ATL.de* ptr) {
        return *(IPadtOnlineSession**)ptr;
    }
    /// <summary>
    /// Chains InitSessionPtr and InitSessionPtrBase, ending with the first word zeroed, and returns
    /// the original address.
    /// </summary>
    internal static unsafe ATL.db* InitSessionQIPtr(ATL.db* ptr) {
        InitSessionPtr((ATL.dd*)ptr);
        return ptr;
    }
    /// <summary>
    /// Like GetVariableStatusPointer, this reinterprets the first slot; no null check is made.
    /// </summary>
    internal static unsafe ATL.dh* GetVariableStatusArrow(ATL.dg* ptr) {
        return *(ATL.dh**)ptr;
    }
    internal static unsafe IPadtOnlineVariableStatusSession* GetVariableStatusPointer(ATL.dg* ptr) {
        return *(IPadtOnlineVariableStatusSession**)ptr;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAkkuStatusPtrNull(ATL.aw* ptr) {
        return *(void**)ptr == null;
    }
    internal static unsafe ATL.dj* GetAkkuStatusArrow(ATL.aw* ptr) {
        return *(ATL.dj**)ptr;
    }
    internal static unsafe ATL.dd* InitSessionPtr(ATL.dd* ptr) {
        InitSessionPtrBase((ATL.de*)ptr);
        return ptr;
    }
    internal static unsafe IPadtOnlineBreakpointSession* GetBreakpointSessionPointer(ATL.dl* ptr) {
        return *(IPadtOnlineBreakpointSession**)ptr;
    }
    internal static unsafe ATL.de* InitSessionPtrBase(ATL.de* ptr) {
        *(int*)ptr = 0;
        return ptr;
    }
    /// <summary>
    /// Dump, validity check and serialisation hooks for CObject have empty bodies and leave the
    /// object untouched.
    /// </summary>
    internal static unsafe void DumpObject(CObject* obj, CDumpContext* dc) {
    }
    internal static unsafe void AssertObjectValid(CObject* obj) {
    }
    internal static unsafe void SerializeObject(CObject* obj, CArchive* ar) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ATL.at* str1, ATL.at* str2) {
        return aaae(str1, aaaf((ATL.ct*)str2)) == 0;
    }
    /// <summary>
    /// Destroying does nothing; construction likewise just hands back the same pointer.
    /// </summary>
    internal static unsafe void DestroyObject(CObject* obj) {
    }
    internal static unsafe CObject* ConstructObject(CObject* obj) {
        return obj;
    }
    internal static unsafe void* AllocateObject(uint nSize) {
        return @new(nSize);
    }
    internal static unsafe void FreeObject(void* p) {
        delete(p);
    }
    /// <summary>
    /// The list keeps its head pointer at offset 4 and its count at 8. Each 16-byte node holds the
    /// line number at 0, breakpoint id at 4, visual id at 8 and next pointer at 12. This walks next
    /// pointers to the tail, returning null for an empty list.
    /// </summary>
    internal static unsafe BreakpointListNode* BreakpointListLast(CBreakpointList* list) {
        BreakpointListNode* node = *(BreakpointListNode**)((byte*)list + 4);
        if (node == null) {
            return null;
        }
        while (*(BreakpointListNode**)((byte*)node + 12) != null) {
            node = *(BreakpointListNode**)((byte*)node + 12);
        }
        return node;
    }
    internal static unsafe BreakpointListNode* BreakpointListFirst(CBreakpointList* list) {
        return *(BreakpointListNode**)((byte*)list + 4);
    }
    /// <summary>
    /// Returns the stored counter without walking nodes. It stays right only because
    /// BreakpointListRemove and BreakpointListRemoveAll update it.
    /// </summary>
    internal static unsafe int BreakpointListCount(CBreakpointList* list) {
        return *(int*)((byte*)list + 8);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BreakpointListContains(CBreakpointList* list, int pLineNumber_i) {
        for (BreakpointListNode* node = BreakpointListFirst(list); node != null; node = *(BreakpointListNode**)((byte*)node + 12)) {
            if (*(int*)node == pLineNumber_i) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Each pass walks from the head to the tail, remembering the node before it, frees the tail
    /// and cuts the link. That makes clearing n nodes quadratic, but no node is touched after it is
    /// freed. An empty list returns early with the counter left as it was.
    /// </summary>
    internal static unsafe void BreakpointListRemoveAll(CBreakpointList* list) {
        BreakpointListNode** head = (BreakpointListNode**)((byte*)list + 4);
        if (*head == null) {
            return;
        }
        do {
            BreakpointListNode* node = *head;
            BreakpointListNode* previous = null;
            while (*(BreakpointListNode**)((byte*)node + 12) != null) {
                previous = node;
                node = *(BreakpointListNode**)((byte*)node + 12);
            }
            // When the tail is the head, it was the last node, so the head slot itself is cleared
            // and the do-while ends.
            if (node == *head) {
                delete((void*)*head, 16u);
                *head = null;
            } else {
                delete((void*)node, 16u);
                *(BreakpointListNode**)((byte*)previous + 12) = null;
            }
        } while (*head != null);
        *(int*)((byte*)list + 8) = 0;
    }
    /// <summary>
    /// Removes only the first node whose line number matches and returns that node's breakpoint id.
    /// If no node matches it returns 0 and changes nothing.
    /// </summary>
    internal static unsafe int BreakpointListRemove(CBreakpointList* list, int pLineNumber_i) {
        BreakpointListNode* node = BreakpointListFirst(list);
        BreakpointListNode* previous = null;
        int breakpointId = 0;
        while (node != null) {
            // next is saved before the node can be freed, so relinking never reads freed memory.
            BreakpointListNode* next = *(BreakpointListNode**)((byte*)node + 12);
            if (*(int*)node == pLineNumber_i) {
                breakpointId = *(int*)((byte*)node + 4);
                // A match at the head has no predecessor, so the list's own head slot is rewired
                // instead of a node's next field.
                if (previous == null) {
                    *(BreakpointListNode**)((byte*)list + 4) = next;
                } else {
                    *(BreakpointListNode**)((byte*)previous + 12) = next;
                }
                delete((void*)node, 16u);
                *(int*)((byte*)list + 8) -= 1;
                break;
            }
            previous = node;
            node = next;
        }
        return breakpointId;
    }
    /// <summary>
    /// Hands out the first id not already marked -9999 and overwrites it with -9999, so each id is
    /// returned at most once. For ids 5, -9999, 7 the calls return 5, then 7, then 0. Returns 0
    /// when the list is empty or every id is marked.
    /// </summary>
    internal static unsafe int BreakpointListTakeNextId(CBreakpointList* list) {
        for (BreakpointListNode* node = BreakpointListFirst(list); node != null; node = *(BreakpointListNode**)((byte*)node + 12)) {
            int* id = (int*)((byte*)node + 4);
            if (*id != -9999) {
                int result = *id;
                *id = -9999;
                return result;
            }
        }
        return 0;
    }
    internal static unsafe void ReleaseBreakpointSessionQIPtr(ATL.dk* ptr) {
        ReleaseBreakpointSessionPtr((ATL.dp*)ptr);
    }
    internal static unsafe void ReleaseBreakpointSessionPtr(ATL.dp* ptr) {
        qdi((ATL.dl*)ptr);
    }
    /// <summary>
    /// Calls qcr with the current head's line number and re-reads the head each time instead of
    /// following next pointers. The loop ends only once qcr has left the list empty.
    /// </summary>
    internal static unsafe void BreakpointMgrRemoveAll(CBreakpointMgr* manager) {
        CBreakpointList* list = (CBreakpointList*)((byte*)manager + 8);
        BreakpointListNode* node = BreakpointListFirst(list);
        while (node != null) {
            qcr(manager, *(int*)node);
            node = BreakpointListFirst(list);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BreakpointMgrContains(CBreakpointMgr* manager, int p_IL_LineNum) {
        return BreakpointListContains((CBreakpointList*)((byte*)manager + 8), p_IL_LineNum);
    }
    /// <summary>
    /// Scans for the first node whose id equals the argument, comparing as signed int, and returns
    /// its visual id. Id 0 short-circuits to 0, and an unmatched id also yields 0, so callers
    /// cannot tell the two apart.
    /// </summary>
    internal static unsafe uint BreakpointMgrGetVisualId(CBreakpointMgr* manager, uint nBreakPointID_p) {
        if (nBreakPointID_p == 0u) {
            return 0u;
        }
        uint visualId = 0u;
        bool found = false;
        BreakpointListNode* node = BreakpointListFirst((CBreakpointList*)((byte*)manager + 8));
        while (node != null && !found) {
            if (*(int*)((byte*)node + 4) == (int)nBreakPointID_p) {
                visualId = (uint)(*(int*)((byte*)node + 8));
                found = true;
            }
            node = *(BreakpointListNode**)((byte*)node + 12);
        }
        return visualId;
    }
    /// <summary>
    /// The breakpoint list is embedded at offset 8 of CBreakpointMgr, unlike CBaseOnlineDataMgr,
    /// which holds a pointer at offset 8.
    /// </summary>
    internal static unsafe uint BreakpointMgrGetCount(CBreakpointMgr* manager) {
        return (uint)BreakpointListCount((CBreakpointList*)((byte*)manager + 8));
    }
    /// <summary>
    /// BreakpointListRemove removes the first node carrying the head's line number, which is the
    /// head itself. Each pass therefore shrinks the list by one, duplicates included, until it is
    /// empty.
    /// </summary>
    internal static unsafe void BreakpointMgrClear(CBreakpointMgr* manager) {
        CBreakpointList* list = (CBreakpointList*)((byte*)manager + 8);
        BreakpointListNode* node = BreakpointListFirst(list);
        while (node != null) {
            BreakpointListRemove(list, *(int*)node);
            node = BreakpointListFirst(list);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BreakpointSessionPtrEquals(ATL.dl* ptr, IPadtOnlineBreakpointSession* pT) {
        return *(IPadtOnlineBreakpointSession**)ptr == pT;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool BreakpointSessionPtrNotEquals(ATL.dl* ptr, IPadtOnlineBreakpointSession* pT) {
        return !BreakpointSessionPtrEquals(ptr, pT);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBreakpointSessionPtrNull(ATL.dl* ptr) {
        return *(void**)ptr == null;
    }
    /// <summary>
    /// Returns the stored pointer unchecked, like the other arrow accessors.
    /// </summary>
    internal static unsafe ATL.dq* GetBreakpointSessionArrow(ATL.dl* ptr) {
        return *(ATL.dq**)ptr;
    }
    /// <summary>
    /// As with the session and akku wrappers, the effect is zeroing the first word, and the same
    /// address comes back.
    /// </summary>
    internal static unsafe ATL.dk* InitBreakpointSessionQIPtr(ATL.dk* ptr) {
        InitBreakpointSessionPtr((ATL.dp*)ptr);
        return ptr;
    }
    internal static unsafe ATL.dp* InitBreakpointSessionPtr(ATL.dp* ptr) {
        InitBreakpointSessionPtrBase((ATL.dl*)ptr);
        return ptr;
    }
    internal static unsafe ATL.dl* InitBreakpointSessionPtrBase(ATL.dl* ptr) {
        *(int*)ptr = 0;
        return ptr;
    }
    internal static unsafe CRuntimeClass* GetCatalogWndRuntimeClass() {
        return aaam();
    }
    /// <summary>
    /// The window argument is ignored; the message map comes from qdt alone.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetCatalogWndMessageMap(CCatalogWnd* window) {
        return qdt();
    }
    /// <summary>
    /// The int at offset 32 is passed to Win32 EnableWindow as the window handle. 1 enables the
    /// control and 0 disables it.
    /// </summary>
    internal static unsafe void EnableWindowControl(CWnd* window) {
        EnableWindow(*(int*)((byte*)window + 32), 1);
    }
    internal static unsafe void DisableWindowControl(CWnd* window) {
        EnableWindow(*(int*)((byte*)window + 32), 0);
    }
    /// <summary>
    /// Data exchange has an empty body, so no control values are moved in either direction.
    /// </summary>
    internal static unsafe void DoDataExchange(CWnd* window, CDataExchange* pDX) {
    }
    /// <summary>
    /// Destruction and copying of std::exception_ptr are delegated to the runtime's
    /// __ExceptionPtrDestroy and __ExceptionPtrCopy.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* exception) {
        __ExceptionPtrDestroy((void*)exception);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* exception, std.exception_ptr* _Rhs) {
        __ExceptionPtrCopy((void*)exception, (void*)_Rhs);
        return exception;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base12* AssignContainerBase(std._Container_base12* container, std._Container_base12* other) {
        *(int*)container = 0;
        return container;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* iterator, std._Iterator_base12* _Right) {
        *(int*)iterator = 0;
        *(int*)((byte*)iterator + 4) = 0;
        qef(iterator, _Right);
        return iterator;
    }
    /// <summary>
    /// Copies the parent's container proxy pointer into the iterator's first word. A null parent
    /// leaves the iterator unchanged.
    /// </summary>
    internal static unsafe void AdoptIterator(std._Iterator_base12* iterator, std._Container_base12* _Parent) {
        if (_Parent != null) {
            *(std._Container_proxy**)iterator = *(std._Container_proxy**)_Parent;
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ft* AssignStdFt(std.ft* target, std.ft* other) {
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fu* AssignStdFu(std.fu* target, std.fu* other) {
        return target;
    }
    /// <summary>
    /// Reads the int at offset 43648 of the frame and reinterprets it as the enum.
    /// </summary>
    internal static unsafe tViewMode GetViewMode(CMainFrame* frame) {
        return (tViewMode)(*(int*)((byte*)frame + 43648));
    }
    internal static unsafe CRuntimeClass* GetCeOnlineDataMgrRuntimeClass() {
        return pzf();
    }
    /// <summary>
    /// Runs pzz and then qap on the same base pointer, in that order.
    /// </summary>
    internal static unsafe void DestroyCeOnlineDataMgr(CCEOnlineDataMgr* manager) {
        pzz((CBaseOnlineDataMgr*)manager);
        qap((CBaseOnlineDataMgr*)manager);
    }
    /// <summary>
    /// A zero count returns the destination without calling memcpy or touching either pointer.
    /// Ranges must not overlap; MoveChars covers that case.
    /// </summary>
    internal static unsafe sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        if (_Count == 0u) {
            return _First1;
        }
        return (sbyte*)memcpy((void*)_First1, (void*)_First2, _Count);
    }
    /// <summary>
    /// memmove handles overlap, as when StringErase shifts a string's tail left over its own start.
    /// </summary>
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        if (_Count == 0u) {
            return _First1;
        }
        return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
    }
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }
    /// <summary>
    /// Returns null for a zero count. aabo is called when _Count * _Sz would exceed uint.MaxValue,
    /// detected by dividing before multiplying. Blocks of 4096 bytes or more with the aligned flag
    /// get 35 extra bytes. The result is raised to a 32-byte boundary, and the raw pointer is
    /// stored just below it.
    /// </summary>
    internal static unsafe void* AllocateBytes(uint _Count, uint _Sz, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Try_aligned_allocation) {
        if (_Count == 0u) {
            return null;
        }
        if (uint.MaxValue / _Sz < _Count) {
            aabo();
        }
        uint bytes = _Count * _Sz;
        void* result;
        if (_Try_aligned_allocation && 4096u <= bytes) {
            uint total = bytes + 35u;
            // Unsigned wrap check: if adding 35 overflowed, the sum is not larger than bytes.
            if (total <= bytes) {
                aabo();
            }
            void* raw = @new(total);
            if (raw == null) {
                _invalid_parameter_noinfo_noreturn();
            }
            // The rounding puts result between 4 and 35 bytes past raw on a 32-byte boundary. With
            // raw 0x1000, 0x1023 rounds down to 0x1020, and raw is stored in the word just below.
            result = (void*)(((nuint)raw + 35u) & ~(nuint)31u);
            ((void**)result)[-1] = raw;
        } else {
            result = @new(bytes);
            if (result == null) {
                _invalid_parameter_noinfo_noreturn();
            }
        }
        return result;
    }
    /// <summary>
    /// std::runtime_error and std::bad_cast teardown both end in qdy on the std::exception base.
    /// </summary>
    internal static unsafe void DestroyRuntimeError(std.runtime_error* error) {
        qdy((std.exception*)error);
    }
    internal static unsafe void DestroyBadCast(std.bad_cast* error) {
        qdy((std.exception*)error);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetDocumentFlag(CBaseDocument* document) {
        return *((byte*)document + 404) != 0;
    }
    internal static unsafe void OnDocumentIdle(CBaseDocument* document) {
    }
    /// <summary>
    /// system_error and ios_base::failure destruction chain down to DestroyRuntimeError and so to
    /// qdy.
    /// </summary>
    internal static unsafe void DestroySystemErrorBase(std._System_error* error) {
        DestroyRuntimeError((std.runtime_error*)error);
    }
    internal static unsafe void DestroySystemError(std.system_error* error) {
        DestroySystemErrorBase((std._System_error*)error);
    }
    internal static unsafe void DestroyIosFailure(std.ios_base.failure* error) {
        DestroySystemError((std.system_error*)error);
    }
    internal static unsafe CRuntimeClass* GetEditDocRuntimeClass() {
        return ufx();
    }
    internal static unsafe AFX_MSGMAP* GetEditDocMessageMap(CCE_EditDoc* document) {
        return qfw();
    }
    /// <summary>
    /// Always returns the fixed value 65536, whatever the document.
    /// </summary>
    internal static unsafe __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 GetEditDocType(CCE_EditDoc* document) {
        return (__MIDL___MIDL_itf_cxprojdata_0000_0000_0001)65536;
    }
    /// <summary>
    /// Collapses any nonzero result from ugh to 1, so callers see only 0 or 1.
    /// </summary>
    internal static unsafe int IsEditDocModified(CCE_EditDoc* document) {
        return ugh((CBaseDocument*)document) == 0 ? 0 : 1;
    }
    /// <summary>
    /// Only the archive reaches qjw; the document is not used.
    /// </summary>
    internal static unsafe void SerializeEditDoc(CCE_EditDoc* document, CArchive* ar) {
        qjw(ar);
    }
    /// <summary>
    /// No embedded item is ever returned, and setting the reference string has an empty body.
    /// </summary>
    internal static unsafe COleServerItem* GetEmbeddedItem(CCE_EditDoc* document) {
        return null;
    }
    internal static unsafe void SetEditDocReference(CCE_EditDoc* document, ATL.at* strRef_p) {
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe jalvolio.Cec.CeEditorControl.CeEditorUserContol GetEditorControl(lt* handle) {
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)handle);
        return (jalvolio.Cec.CeEditorControl.CeEditorUserContol)gcHandle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeEditorHandle(lt* handle) {
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe lt* CopyEditorHandle(lt* handle, lt* r) {
        System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)r);
        System.IntPtr copy = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(source.Target);
        *(void**)handle = copy.ToPointer();
        return handle;
    }
    /// <summary>
    /// The destroy chain ends in DestroyStringBuffer, whose body is empty, so none of these calls
    /// frees character storage.
    /// </summary>
    internal static unsafe void DestroyString(std.je* text) {
        DestroyStringPair((std.jk*)text);
    }
    internal static unsafe void DestroyStringPair(std.jk* pair) {
        DestroyStringValue((std.jj*)pair);
    }
    internal static unsafe void DestroyStringValue(std.jj* value) {
        DestroyStringBuffer((std.jj._Bxty*)value);
    }
    internal static unsafe void DestroyStringBuffer(std.jj._Bxty* buffer) {
    }
    /// <summary>
    /// The string keeps a 16-byte buffer at offset 0, the size at 16 and the capacity at 20.
    /// </summary>
    internal static unsafe uint* StringSizeConst(std.je* text) {
        return (uint*)((byte*)StringValueConst(text) + 16);
    }
    /// <summary>
    /// The allocator has no storage of its own and shares the string's starting address.
    /// </summary>
    internal static unsafe std.iy* GetStringAllocatorConst(std.je* text) {
        return PairAllocatorConst((std.jk*)text);
    }
    internal static unsafe std.iy* GetStringAllocator(std.je* text) {
        return PairAllocator((std.jk*)text);
    }
    /// <summary>
    /// Both data accessors go through ValueData, so they follow the inline-versus-heap rule.
    /// </summary>
    internal static unsafe sbyte* StringDataConst(std.je* text) {
        return ValueDataConst(StringValueConst(text));
    }
    internal static unsafe sbyte* StringData(std.je* text) {
        return ValueData(StringValue(text));
    }
    /// <summary>
    /// If the string has been built and its capacity is at least 16, its characters live on the
    /// heap. The heap pointer is saved, qih runs on the buffer slot, and the first _Newsize
    /// characters are copied into the inline buffer. The heap block is then freed with capacity + 1
    /// bytes. Finally the capacity is reset to 15, the inline limit, and qho records the new size.
    /// _Newsize must therefore fit in the inline buffer.
    /// </summary>
    internal static unsafe void StringTidy(std.ih* text, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize) {
        std.je* core = (std.je*)text;
        if (_Built && 16u <= *StringCapacity(core)) {
            sbyte* heapBuffer = *(sbyte**)StringBuffer(core);
            qih(GetStringAllocator(core), ForwardCharPointer((sbyte**)StringBuffer(core)));
            if (0u < _Newsize) {
                CopyChars((sbyte*)StringBuffer(core), qii(heapBuffer), _Newsize);
            }
            // The +1 covers the terminator slot, which capacity does not count.
            DeallocateStringChars(GetStringAllocator(core), heapBuffer, *StringCapacity(core) + 1u);
        }
        *StringCapacity(core) = 15u;
        qho(text, _Newsize);
    }
    /// <summary>
    /// Checks the offset, then clamps _Count to what _Right holds past _Roff. Assigning a string to
    /// itself is done by erasing instead of copying.
    /// </summary>
    internal static unsafe std.ih* StringAssignRange(std.ih* text, std.ih* _Right, uint _Roff, uint _Count) {
        StringCheckOffset(_Right, _Roff);
        _Count = StringClampSize(_Right, _Roff, _Count);
        // The tail is erased before the head so _Roff stays valid. For "abcdefgh" with _Roff 2 and
        // _Count 3, erasing from 5 leaves "abcde", then erasing 0..2 leaves "cde".
        if (text == _Right) {
            StringErase(text, _Roff + _Count);
            StringErase(text, 0u, _Roff);
        } else if (StringGrow(text, _Count, false)) {
            CopyChars(StringData((std.je*)text), StringDataConst((std.je*)_Right) + _Roff, _Count);
            qho(text, _Count);
        }
        return text;
    }
    internal static unsafe std.iy* PairAllocatorConst(std.jk* pair) {
        return (std.iy*)pair;
    }
    internal static unsafe std.iy* PairAllocator(std.jk* pair) {
        return (std.iy*)pair;
    }
    /// <summary>
    /// A capacity of 16 or more means the first word is a heap pointer, passed through qii.
    /// Otherwise the characters sit inline at the start of the value.
    /// </summary>
    internal static unsafe sbyte* ValueDataConst(std.jj* value) {
        if (16u <= *(uint*)((byte*)value + 20)) {
            return qii(*(sbyte**)value);
        }
        return (sbyte*)value;
    }
    internal static unsafe sbyte* ValueData(std.jj* value) {
        if (16u <= *(uint*)((byte*)value + 20)) {
            return qii(*(sbyte**)value);
        }
        return (sbyte*)value;
    }
    internal static unsafe std.jm* CopyConstructAllocator(std.jm* allocator, std.jm* _Al) {
        AssignAllocator(allocator, _Al);
        return allocator;
    }
    internal static unsafe void DeallocateStringChars(std.iy* allocator, sbyte* _Ptr, uint _Count) {
        AllocatorDeallocate((std.jm*)allocator, _Ptr, _Count);
    }
    /// <summary>
    /// The capacity sits at offset 20 of the string value and the size at offset 16.
    /// </summary>
    internal static unsafe uint* StringCapacity(std.je* text) {
        return (uint*)((byte*)StringValue(text) + 20);
    }
    internal static unsafe uint* StringSize(std.je* text) {
        return (uint*)((byte*)StringValue(text) + 16);
    }
    internal static unsafe std.jj._Bxty* StringBuffer(std.je* text) {
        return (std.jj._Bxty*)StringValue(text);
    }
    internal static unsafe std.jj* StringValueConst(std.je* text) {
        return PairValueConst((std.jk*)text);
    }
    internal static unsafe std.jj* StringValue(std.je* text) {
        return PairValue((std.jk*)text);
    }
    /// <summary>
    /// An offset equal to the size is allowed, since it marks the end. Only an offset past the end
    /// reaches qhu.
    /// </summary>
    internal static unsafe void StringCheckOffset(std.ih* text, uint _Off) {
        if (*StringSizeConst((std.je*)text) < _Off) {
            qhu(text);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringGrow(std.ih* text, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim) {
        if (StringMaxSize(text) < _Newsize) {
            qhm(text);
        }
        std.je* core = (std.je*)text;
        if (*StringCapacity(core) < _Newsize) {
            qhv(text, _Newsize, *StringSize(core));
        } else if (_Trim && _Newsize < 16u) {
            uint keep = _Newsize < *StringSize(core) ? _Newsize : *StringSize(core);
            StringTidy(text, true, keep);
        } else if (_Newsize == 0u) {
            qho(text, 0u);
        }
        return 0u < _Newsize;
    }
    /// <summary>
    /// Returns min(_Size, size - _Off); _Off must already be checked, or the subtraction wraps.
    /// Size 10, _Off 4 and _Size 20 give 6.
    /// </summary>
    internal static unsafe uint StringClampSize(std.ih* text, uint _Off, uint _Size) {
        uint available = *StringSizeConst((std.je*)text) - _Off;
        return _Size <= available ? _Size : available;
    }
    /// <summary>
    /// If the count reaches the end, the string is just truncated at _Off. Otherwise the tail is
    /// shifted left with MoveChars. Size 10, _Off 2, _Count 3: the 5 characters after position 5
    /// move to position 2, and the size becomes 7.
    /// </summary>
    internal static unsafe std.ih* StringErase(std.ih* text, uint _Off, uint _Count) {
        StringCheckOffset(text, _Off);
        std.je* core = (std.je*)text;
        if (*StringSize(core) - _Off <= _Count) {
            qho(text, _Off);
        } else if (0u < _Count) {
            sbyte* start = StringData(core) + _Off;
            uint newSize = *StringSize(core) - _Count;
            MoveChars(start, start + _Count, newSize - _Off);
            qho(text, newSize);
        }
        return text;
    }
    /// <summary>
    /// Truncates at _Off after the offset check, dropping everything after it.
    /// </summary>
    internal static unsafe std.ih* StringErase(std.ih* text, uint _Off) {
        StringCheckOffset(text, _Off);
        qho(text, _Off);
        return text;
    }
    internal static unsafe std.jj* PairValueConst(std.jk* pair) {
        return (std.jj*)pair;
    }
    internal static unsafe std.jj* PairValue(std.jk* pair) {
        return (std.jj*)pair;
    }
    /// <summary>
    /// AllocatorMaxSizeValue returns uint.MaxValue, so StringMaxSize comes out as uint.MaxValue -
    /// 1. One slot is held back for the terminator.
    /// </summary>
    internal static unsafe uint AllocatorMaxSize(std.iy* allocator, std._Nil tag) {
        return AllocatorTraitsMaxSize((std.jm*)allocator);
    }
    /// <summary>
    /// Character allocation runs through AllocateBytes with element size 1 and the aligned flag
    /// set, so blocks of 4096 characters or more take the 32-byte-aligned path.
    /// </summary>
    internal static unsafe sbyte* AllocateStringChars(std.iy* allocator, uint _Count) {
        return AllocatorAllocate((std.jm*)allocator, _Count);
    }
    internal static unsafe uint StringMaxSize(std.ih* text) {
        uint maxSize = AllocatorMaxSize(GetStringAllocatorConst((std.je*)text), default(std._Nil));
        return maxSize <= 1u ? 1u : maxSize - 1u;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.jl* AssignStdJl(std.jl* target, std.jl* other) {
        return target;
    }
    /// <summary>
    /// Frees through qex with the count and element size 1, matching the size used to allocate.
    /// </summary>
    internal static unsafe void AllocatorDeallocate(std.jm* allocator, sbyte* _Ptr, uint _Count) {
        qex((void*)_Ptr, _Count, 1u);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.jm* AssignAllocator(std.jm* allocator, std.jm* other) {
        return allocator;
    }
    internal static unsafe uint AllocatorTraitsMaxSize(std.jm* _Al) {
        return AllocatorMaxSizeValue(_Al);
    }
    internal static unsafe sbyte* AllocatorAllocate(std.jm* allocator, uint _Count) {
        return (sbyte*)AllocateBytes(_Count, 1u, true);
    }
    internal static unsafe uint AllocatorMaxSizeValue(std.jm* allocator) {
        return uint.MaxValue;
    }
    internal static unsafe std.iy* ForwardAllocator(std.iy* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// qin forwards the allocator to qio, which builds the pair that AllocatorAllocate and
    /// PairValue later treat as the string's allocator and value.
    /// </summary>
    internal static unsafe std.je* ConstructStringCore(std.je* text, std.iy* _Al) {
        qio((std.jk*)text, default(std._One_then_variadic_args_t), qin(_Al));
        return text;
    }
    /// <summary>
    /// Copying an allocator carries no state, since AssignAllocator returns its target unchanged.
    /// </summary>
    internal static unsafe std.iy* ConstructAllocator(std.iy* allocator, std.jm* _Right) {
        AssignAllocator((std.jm*)allocator, qip(_Right));
        return allocator;
    }
    internal static unsafe sbyte** ForwardCharPointer(sbyte** _Val) {
        return _Val;
    }
}
