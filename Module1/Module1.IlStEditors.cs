/*
 * Bridges MFC document, view, control and online-data-manager objects for three editor kinds (IL,
 * ST and Cfc) to their implementations. Most methods read fields at fixed byte offsets of raw
 * pointers and forward to helper routines. Each view reaches a managed WPF editor through a root
 * slot that holds a GCHandle value: Init creates the handle, Set attaches the editor, Get reads it
 * back and Free releases it, so Init must run first and Free leaves the slot at zero. Editing
 * commands go from a view to that managed editor, while build, clean and go go to the document's
 * online data manager. The numbered wrappers call automation members of a hosted control by
 * numeric dispatch id.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Input;

internal partial class Module1
{
    /// <summary>
    /// Reports the generic window runtime class as the base of the IL edit control; the ST and Cfc
    /// control variants return the same value.
    /// </summary>
    internal static unsafe CRuntimeClass* ILEditControlGetBaseClass()
    {
        CRuntimeClass* result = WndGetThisClass();
        return result;
    }

    /// <summary>
    /// Invokes dispatch id 6 on the hosted control, passing null for the two trailing pointer
    /// arguments. Each numbered wrapper below differs only in the id it passes, so a wrong id calls
    /// a different member of the control.
    /// </summary>
    internal static unsafe void ILEditControlDispatch06(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 6, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch11(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 11, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch12(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 12, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch19(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 19, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch25(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 25, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch28(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 28, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch32(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 32, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch33(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 33, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch35(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 35, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch36(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 36, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch41(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 41, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch42(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 42, 1, 0, null, null);
    }

    /// <summary>
    /// Has the same call shape as the numbered wrappers but passes the negative id -552 instead of
    /// a small positive one.
    /// </summary>
    internal static unsafe void ILEditControlAboutBox(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, -552, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch43(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 43, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch44(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 44, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch46(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 46, 1, 0, null, null);
    }

    internal static unsafe void ILEditControlDispatch47(CILEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 47, 1, 0, null, null);
    }

    /// <summary>
    /// Writes the name into the string member at byte offset 4 and leaves the members at offsets 0
    /// and 8 unchanged.
    /// </summary>
    internal static unsafe void XpouInfoSetName(CXPOU_Info* info, sbyte* pszName_p)
    {
        StringAssign((ATL.StringA*)((byte*)info + 4), pszName_p);
    }

    /// <summary>
    /// Copies the three string members one by one at offsets 0, 4 and 8, which fit the 12-byte size
    /// freed by XpouInfoDelete. It returns the target so assignments can be chained.
    /// </summary>
    internal static unsafe CXPOU_Info* XpouInfoAssign(CXPOU_Info* info, CXPOU_Info* source)
    {
        StringAssign((ATL.StringA*)info, (ATL.StringA*)source);
        StringAssign((ATL.StringA*)((byte*)info + 4), (ATL.StringA*)((byte*)source + 4));
        StringAssign((ATL.StringA*)((byte*)info + 8), (ATL.StringA*)((byte*)source + 8));
        return info;
    }

    /// <summary>
    /// Returns the address of the info block embedded at offset 28 inside the content object, not a
    /// copy. Writes through the result change the content itself, and the pointer is only usable
    /// while the content lives.
    /// </summary>
    internal static unsafe CXPOU_Info* XpouContentGetInfo(CXPOU_Content* content)
    {
        return (CXPOU_Info*)((byte*)content + 28);
    }

    /// <summary>
    /// The IL, ST and Cfc documents all name the base document class as their base.
    /// </summary>
    internal static unsafe CRuntimeClass* ILEditDocGetBaseClass()
    {
        CRuntimeClass* result = BaseDocumentGetThisClass();
        return result;
    }

    /// <summary>
    /// Maps the base result to exactly 0 or 1, so any nonzero success value, for example 7, becomes
    /// 1.
    /// </summary>
    internal static unsafe int ILEditDocOnNewDocument(CILEditDoc* document)
    {
        int result;
        if (BaseDocumentOnNewDocument((CBaseDocument*)document) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Runs the destructor, then frees the 12-byte block only when bit 0 of flags is set. Flags 1
    /// or 3 free the block; flags 0 or 2 only destroy it in place. The pointer is returned either
    /// way, and after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* XpouInfoDelete(CXPOU_Info* info, uint flags)
    {
        XpouInfoDestroy(info);
        if ((flags & 1u) != 0u)
        {
            delete((void*)info, 12u);
        }
        return (void*)info;
    }

    /// <summary>
    /// Returns the IL document's own message map whatever document is passed in.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ILEditDocGetMessageMap(CILEditDoc* document)
    {
        AFX_MSGMAP* result = ILEditDocGetThisMessageMap();
        return result;
    }

    /// <summary>
    /// Hides the view with show state 0 before the base open runs. If the base open returns 0, this
    /// method returns 0 at once and skips the type read, activation and content load.
    /// </summary>
    internal static unsafe int ILEditDocOnOpenDocument(CILEditDoc* document, sbyte* lpszPathName)
    {
        WndShowWindow((CWnd*)ILEditDocGetView(document), 0);
        int result;
        // On success the POU type read from the file is stored at offset 372 before the frame is
        // activated, so the type is already in place when ILEditDocLoadContent runs.
        if (BaseDocumentOnOpenDocument((CBaseDocument*)document, lpszPathName) == 0)
        {
            result = 0;
        }
        else
        {
            *(int*)((byte*)document + 372) = (int)GetOpenPCSIecPouTypeFromFile(lpszPathName);
            MdiChildActivate((CMDIChildWnd*)BaseDocumentGetFrame((CBaseDocument*)document));
            FrameSetActiveView((CFrameWnd*)BaseDocumentGetFrame((CBaseDocument*)document), (CView*)ILEditDocGetView(document), 1);
            // Focus moves to the view before the content is loaded from the same path that the
            // base open accepted.
            WndSetFocus((CWnd*)ILEditDocGetView(document));
            ILEditDocLoadContent(document, lpszPathName);
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Reinterprets the server document's embedded item as the IL server item type; the cast is not
    /// checked.
    /// </summary>
    internal static unsafe CILEditSrvrItem* ILEditDocGetEmbeddedItem(CILEditDoc* document)
    {
        return (CILEditSrvrItem*)ServerDocGetEmbeddedItem((COleServerDoc*)document);
    }

    /// <summary>
    /// Goes through the view, because the edit control is embedded in the view at offset 368. The
    /// document must therefore already have a view.
    /// </summary>
    internal static unsafe CILEditControl* ILEditDocGetEditControl(CILEditDoc* document)
    {
        CILEditControl* result = ILEditViewGetEditControl(ILEditDocGetView(document));
        return result;
    }

    internal static unsafe void ILEditDocSetVersion(CILEditDoc* document, sbyte* csVer_p)
    {
        // The IL document keeps its version text in a string member at offset 428;
        // ILEditDocGetVersion reads the same field.
        StringAssign((ATL.StringA*)((byte*)document + 428), csVer_p);
    }

    /// <summary>
    /// Returns the text of the field that ILEditDocSetVersion writes.
    /// </summary>
    internal static unsafe sbyte* ILEditDocGetVersion(CILEditDoc* document)
    {
        return StringGetText((ATL.SimpleStringA*)((byte*)document + 428));
    }

    /// <summary>
    /// Reports 1 only when both ints, at offsets 464 and 468, are nonzero. For example, 5 and 0
    /// yield 0, while 5 and 9 yield 1.
    /// </summary>
    internal static unsafe int ILEditDocIsInitialized(CILEditDoc* document)
    {
        int result;
        if (*(int*)((byte*)document + 464) == 0 || *(int*)((byte*)document + 468) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// The bool is marshaled as a single byte and is true exactly when the online data manager's
    /// rebuild succeeds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ILEditDocRebuild(CILEditDoc* document)
    {
        bool result;
        if (!OnlineDataMgrRebuild(BaseDocumentGetOnlineDataMgr((CBaseDocument*)document)))
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reaches the managed editor through the root slot at offset 512 of the view and removes its
    /// breakpoint-reached highlight.
    /// </summary>
    internal static unsafe void ILEditDocClearBreakpointReachedHighlight(CILEditDoc* document)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)ILEditDocGetView(document) + 512))).ClearBreakpointReachedHighlight();
    }

    /// <summary>
    /// Refreshes the context owner first, then invokes dispatch id 47 on the edit control.
    /// </summary>
    internal static unsafe void ILEditDocRefresh(CILEditDoc* document)
    {
        OwnerRefresh(ContextGetOwner(BaseDocumentGetContext((CBaseDocument*)document)));
        ILEditControlDispatch47(ILEditDocGetEditControl(document));
    }

    /// <summary>
    /// Makes the same call as ILEditDocClearBreakpointReachedHighlight and clears the managed
    /// editor's breakpoint-reached highlight.
    /// </summary>
    internal static unsafe void ILEditDocClearErrorReachedHighlight(CILEditDoc* document)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)ILEditDocGetView(document) + 512))).ClearBreakpointReachedHighlight();
    }

    /// <summary>
    /// Wraps the ANSI Win32 file copy. A nonzero bFailIfExists makes the copy fail when the target
    /// already exists. The result is nonzero on success and zero on failure.
    /// </summary>
    internal static unsafe int CopyFile(sbyte* lpExistingFileName, sbyte* lpNewFileName, int bFailIfExists)
    {
        int result = CopyFileA(lpExistingFileName, lpNewFileName, bFailIfExists);
        return result;
    }

    /// <summary>
    /// Casts the server item's document to the IL document type; the cast is not checked.
    /// </summary>
    internal static unsafe CILEditDoc* ILEditSrvrItemGetDocument(CILEditSrvrItem* item)
    {
        return (CILEditDoc*)ServerItemGetDocument((CDocObjectServerItem*)item);
    }

    internal static unsafe CRuntimeClass* ILEditSrvrItemGetBaseClass()
    {
        CRuntimeClass* result = ServerItemGetThisClass();
        return result;
    }

    /// <summary>
    /// Returns the session held by the smart pointer stored at offset 36 of the manager.
    /// </summary>
    internal static unsafe IPadtOnlineSession* BaseOnlineDataMgrGetSession(CBaseOnlineDataMgr* manager)
    {
        return OnlineSessionPtrGet((ATL.OnlineSessionPtr*)((byte*)manager + 36));
    }

    internal static unsafe CRuntimeClass* ILEditViewGetBaseClass()
    {
        CRuntimeClass* result = BaseViewGetThisClass();
        return result;
    }

    internal static unsafe AFX_MSGMAP* ILEditViewGetMessageMap(CILEditView* view)
    {
        AFX_MSGMAP* result = ILEditViewGetThisMessageMap();
        return result;
    }

    /// <summary>
    /// Takes the class id from the embedded edit control rather than from the view itself.
    /// </summary>
    internal static unsafe _GUID* ILEditViewGetClsid(CILEditView* view)
    {
        return ILEditControlGetClsid(ILEditViewGetEditControl(view));
    }

    /// <summary>
    /// Reads a 32-bit pointer stored at offset 128. ILEditViewDocument below reads the same field
    /// and returns the same value.
    /// </summary>
    internal static unsafe CILEditDoc* ILEditViewGetDocument(CILEditView* view)
    {
        return (CILEditDoc*)*(int*)((byte*)view + 128);
    }

    internal static unsafe CILEditDoc* ILEditViewDocument(CILEditView* view)
    {
        return (CILEditDoc*)*(int*)((byte*)view + 128);
    }

    /// <summary>
    /// The control is embedded in the view, unlike the document, so this returns an address instead
    /// of reading a pointer. A view at address 1000 gives a control at 1368.
    /// </summary>
    internal static unsafe CILEditControl* ILEditViewGetEditControl(CILEditView* view)
    {
        return (CILEditControl*)((byte*)view + 368);
    }

    /// <summary>
    /// Runs the base view focus handling first, then gives keyboard focus to the WPF element in the
    /// root slot at offset 512. That element must be a UIElement, or the cast throws.
    /// </summary>
    internal static unsafe void ILEditViewOnSetFocus(CILEditView* view, CWnd* pOldWnd)
    {
        ViewOnSetFocus((CWnd*)view, pOldWnd);
        ((UIElement)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Focus();
    }

    /// <summary>
    /// Editing commands forward to the managed editor. The same object is cast to BaseEditor for
    /// copy, cut and paste, and to the AvalonEdit TextEditor for delete, select-all, undo and redo.
    /// It must be usable as both, or the cast throws InvalidCastException.
    /// </summary>
    internal static unsafe void ILEditViewCopy(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Copy();
    }

    internal static unsafe void ILEditViewCut(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Cut();
    }

    internal static unsafe void ILEditViewPaste(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Paste();
    }

    internal static unsafe void ILEditViewDelete(CILEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Delete();
    }

    internal static unsafe void ILEditViewSelectAll(CILEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).SelectAll();
    }

    internal static unsafe void ILEditViewUndo(CILEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Undo();
    }

    internal static unsafe void ILEditViewRedo(CILEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Redo();
    }

    /// <summary>
    /// Clears the breakpoint-reached highlight, then builds only if the document has an online data
    /// manager. With no manager, only the highlight is cleared.
    /// </summary>
    internal static unsafe void ILEditViewBuild(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).ClearBreakpointReachedHighlight();
        if (BaseDocumentGetOnlineDataMgr((CBaseDocument*)ILEditViewGetDocument(view)) != null)
        {
            OnlineDataMgrBuild(BaseDocumentGetOnlineDataMgr((CBaseDocument*)ILEditViewGetDocument(view)));
        }
    }

    /// <summary>
    /// Clears the highlight and rebuilds through the document, discarding the success flag that
    /// ILEditDocRebuild returns.
    /// </summary>
    internal static unsafe void ILEditViewRebuild(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).ClearBreakpointReachedHighlight();
        ILEditDocRebuild(ILEditViewGetDocument(view));
    }

    /// <summary>
    /// Unlike Build and Rebuild, the IL Clean and Go leave the breakpoint-reached highlight as it
    /// is and call the manager directly.
    /// </summary>
    internal static unsafe void ILEditViewClean(CILEditView* view)
    {
        OnlineDataMgrClean(BaseDocumentGetOnlineDataMgr((CBaseDocument*)ILEditViewGetDocument(view)));
    }

    internal static unsafe void ILEditViewGo(CILEditView* view)
    {
        OnlineDataMgrGo(BaseDocumentGetOnlineDataMgr((CBaseDocument*)ILEditViewGetDocument(view)));
    }

    /// <summary>
    /// Steps run in this order: the frame is raised, the view is made active and focused, then the
    /// line is highlighted and scrolled into view. The uint line is cast to int, so in an unchecked
    /// context 3000000000 becomes -1294967296.
    /// </summary>
    internal static unsafe void ILEditViewSetNextStLine(CILEditView* view, uint nSTLine_p)
    {
        WndBringToTop((CWnd*)BaseDocumentGetFrame((CBaseDocument*)ILEditViewGetDocument(view)));
        FrameSetActiveView((CFrameWnd*)BaseDocumentGetFrame((CBaseDocument*)ILEditViewGetDocument(view)), (CView*)view, 1);
        WndSetFocus((CWnd*)view);
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).SetBreakpointReachedHighlight((int)nSTLine_p);
        ((ICSharpCode.AvalonEdit.TextEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).ScrollToLine((int)nSTLine_p);
    }

    /// <summary>
    /// Passes the variable text to the manager reached through ILEditDocGetOnlineDataMgr, which is
    /// a different route from the BaseDocumentGetOnlineDataMgr call that Build uses.
    /// </summary>
    internal static unsafe void ILEditViewSetOnlineVariables(CILEditView* view, sbyte* sOnlineVariables_p)
    {
        OnlineDataMgrSetOnlineVariables((CBaseOnlineDataMgr*)ILEditDocGetOnlineDataMgr(ILEditViewGetDocument(view)), sOnlineVariables_p);
    }

    /// <summary>
    /// Delegates to the base view's collection of online variables.
    /// </summary>
    internal static unsafe void ILEditViewGetOnlineVariables(CILEditView* view)
    {
        BaseViewGetOnlineVariables((CBaseView*)view);
    }

    /// <summary>
    /// The find, replace, bookmark and font commands each forward unchanged to the BaseEditor in
    /// the root slot.
    /// </summary>
    internal static unsafe void ILEditViewFind(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).Find();
    }

    internal static unsafe void ILEditViewFindReplace(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).FindReplace();
    }

    internal static unsafe void ILEditViewToggleBookmark(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).ToggleBookmark();
    }

    internal static unsafe void ILEditViewNextBookmark(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).NextBookmark();
    }

    internal static unsafe void ILEditViewConfigureFontAndColor(CILEditView* view)
    {
        ((NsSTEditor.BaseEditor)ILEditorRootDeref((ILEditorRoot*)((byte*)view + 512))).ConfigureFontAndColor();
    }

    /// <summary>
    /// WPF source hook for the hosted editor window. For message 135 it marks the message handled
    /// and returns 4. Any other message returns 0 and leaves handled untouched, so normal
    /// processing continues.
    /// </summary>
    internal static IntPtr ILEditor_ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        IntPtr result;

        if (msg == 135)
        {
            handled = true;
            result = new IntPtr(4);
        }
        else
        {
            result = new IntPtr(0);
        }
        return result;
    }

    /// <summary>
    /// Reads the handle value stored as a 32-bit int in the root slot and returns its target cast
    /// to ILEditor. The slot must hold a live handle from ILEditorRootInit. A target still null
    /// from Init gives null, and a target of another type makes the cast throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe NsSTEditor.ILEditor ILEditorRootGet(ILEditorRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        return (NsSTEditor.ILEditor)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. No new handle is allocated, so the slot
    /// value stays the same, and the root is returned for chaining.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ILEditorRoot* ILEditorRootSet(ILEditorRoot* root, NsSTEditor.ILEditor value)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = (object)value;
        return root;
    }

    /// <summary>
    /// Releases the handle and zeroes the slot. It must be paired with exactly one Init, because
    /// afterwards the slot no longer refers to a handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void ILEditorRootFree(ILEditorRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target and stores its value in the slot as a 32-bit int, the
    /// form that Get, Set and Free read back. The editor is attached later through Set.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ILEditorRoot* ILEditorRootInit(ILEditorRoot* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Both the IL and ST online data managers report the same base runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* ILOnlineDataMgrGetBaseClass()
    {
        CRuntimeClass* result = BaseOnlineDataMgrGetThisClass();
        return result;
    }

    /// <summary>
    /// Tears down in this order: the breakpoint list is checked off, observation of in/out
    /// variables stops, and only then is the online connection closed.
    /// </summary>
    internal static unsafe void ILOnlineDataMgrDestroy(CILOnlineDataMgr* manager)
    {
        OnlineDataMgrCheckOffBpList((CBaseOnlineDataMgr*)manager);
        OnlineDataMgrStopObserveInOutVars((CBaseOnlineDataMgr*)manager);
        OnlineDataMgrCloseOnlineConnection((CBaseOnlineDataMgr*)manager);
    }

    /// <summary>
    /// Creates the control from its class id. The class name and create context arguments are not
    /// passed on, and the result of WndCreateControl is returned unchanged.
    /// </summary>
    internal static unsafe int STEditControlCreate(CSTEditControl* control, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        return WndCreateControl((CWnd*)control, STEditControlGetClsid(control), lpszWindowName, dwStyle, rect, pParentWnd, nID, null, 0, null);
    }

    internal static unsafe void STEditControlDestroy(CSTEditControl* control)
    {
        WndDestroy((CWnd*)control);
    }

    internal static unsafe CRuntimeClass* STEditControlGetBaseClass()
    {
        CRuntimeClass* result = WndGetThisClass();
        return result;
    }

    /// <summary>
    /// The numbered ST wrappers mirror the IL ones: each sends one fixed dispatch id with null for
    /// the two trailing pointer arguments.
    /// </summary>
    internal static unsafe void STEditControlDispatch10(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 10, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch11(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 11, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch12(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 12, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch19(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 19, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch28(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 28, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch31(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 31, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch37(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 37, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch38(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 38, 1, 0, null, null);
    }

    internal static unsafe void STEditControlAboutBox(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, -552, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch43(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 43, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch44(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 44, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch51(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 51, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch45(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 45, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch52(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 52, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch46(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 46, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch47(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 47, 1, 0, null, null);
    }

    internal static unsafe void STEditControlDispatch48(CSTEditControl* control)
    {
        WndInvokeHelper((CWnd*)control, 48, 1, 0, null, null);
    }

    /// <summary>
    /// Returns the int at offset 84 of the token stream, unchanged, as its state.
    /// </summary>
    internal static unsafe int TokenStreamGetState(CXSerializeTokenStream* stream)
    {
        return *(int*)((byte*)stream + 84);
    }

    /// <summary>
    /// Names the base document class as the base, as the IL and Cfc documents do.
    /// </summary>
    internal static unsafe CRuntimeClass* STEditDocGetBaseClass()
    {
        CRuntimeClass* result = BaseDocumentGetThisClass();
        return result;
    }

    internal static unsafe int STEditDocOnNewDocument(CSTEditDoc* document)
    {
        int result;
        if (BaseDocumentOnNewDocument((CBaseDocument*)document) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe AFX_MSGMAP* STEditDocGetMessageMap(CSTEditDoc* document)
    {
        AFX_MSGMAP* result = STEditDocGetThisMessageMap();
        return result;
    }

    /// <summary>
    /// Follows the same flow as ILEditDocOnOpenDocument, but does not hide the view beforehand or
    /// set focus before loading. On failure it returns 0 and nothing else runs.
    /// </summary>
    internal static unsafe int STEditDocOnOpenDocument(CSTEditDoc* document, sbyte* lpszPathName)
    {
        int result;
        if (BaseDocumentOnOpenDocument((CBaseDocument*)document, lpszPathName) == 0)
        {
            result = 0;
        }
        else
        {
            *(int*)((byte*)document + 372) = (int)GetOpenPCSIecPouTypeFromFile(lpszPathName);
            MdiChildActivate((CMDIChildWnd*)BaseDocumentGetFrame((CBaseDocument*)document));
            FrameSetActiveView((CFrameWnd*)BaseDocumentGetFrame((CBaseDocument*)document), (CView*)STEditDocGetView(document), 1);
            STEditDocLoadContent(document, lpszPathName);
            result = 1;
        }
        return result;
    }

    internal static unsafe CSTEditSrvrItem* STEditDocGetEmbeddedItem(CSTEditDoc* document)
    {
        return (CSTEditSrvrItem*)ServerDocGetEmbeddedItem((COleServerDoc*)document);
    }

    /// <summary>
    /// The ST document keeps its version string at offset 456; STEditDocGetVersion reads the same
    /// field.
    /// </summary>
    internal static unsafe void STEditDocSetVersion(CSTEditDoc* document, sbyte* csVer_p)
    {
        StringAssign((ATL.StringA*)((byte*)document + 456), csVer_p);
    }

    internal static unsafe sbyte* STEditDocGetVersion(CSTEditDoc* document)
    {
        return StringGetText((ATL.SimpleStringA*)((byte*)document + 456));
    }

    /// <summary>
    /// Returns 1 only when the ints at offsets 428 and 424 are both nonzero; if either is 0 the
    /// result is 0.
    /// </summary>
    internal static unsafe int STEditDocIsInitialized(CSTEditDoc* document)
    {
        int result;
        if (*(int*)((byte*)document + 428) == 0 || *(int*)((byte*)document + 424) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// The ST view keeps its editor root at offset 508, four bytes lower than the IL view's 512, so
    /// the two offsets cannot be swapped between view types.
    /// </summary>
    internal static unsafe void STEditDocClearBreakpointReachedHighlight(CSTEditDoc* document)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)STEditDocGetView(document) + 508))).ClearBreakpointReachedHighlight();
    }

    internal static unsafe void STEditDocEmptyCommand(CSTEditDoc* document)
    {
    }

    /// <summary>
    /// Clears the breakpoint-reached highlight with the same call that
    /// STEditDocClearBreakpointReachedHighlight makes.
    /// </summary>
    internal static unsafe void STEditDocClearErrorReachedHighlight(CSTEditDoc* document)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)STEditDocGetView(document) + 508))).ClearBreakpointReachedHighlight();
    }

    /// <summary>
    /// Passes the line and column to the editor's MarkError unchanged.
    /// </summary>
    internal static unsafe void STEditDocMarkError(CSTEditDoc* document, int lLine_i, int lColumn_i)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)STEditDocGetView(document) + 508))).MarkError(lLine_i, lColumn_i);
    }

    internal static unsafe CSTEditDoc* STEditSrvrItemGetDocument(CSTEditSrvrItem* item)
    {
        return (CSTEditDoc*)ServerItemGetDocument((CDocObjectServerItem*)item);
    }

    internal static unsafe CRuntimeClass* STEditSrvrItemGetBaseClass()
    {
        CRuntimeClass* result = ServerItemGetThisClass();
        return result;
    }

    internal static unsafe void STEditViewOnDraw(CSTEditView* view, CDC* pDC)
    {
    }

    internal static unsafe CRuntimeClass* STEditViewGetBaseClass()
    {
        CRuntimeClass* result = BaseViewGetThisClass();
        return result;
    }

    /// <summary>
    /// Sends a message with id 256 at offset 4, key code 46 at offset 8, and the control key up to
    /// the view's pre-translation. Every other message goes to the window's pre-translation.
    /// </summary>
    internal static unsafe int STEditViewPreTranslateMessage(CSTEditView* view, tagMSG* pMsg)
    {
        int result;
        bool deleteWithoutControl = false;

        if (*(int*)((byte*)pMsg + 4) == 256)
        {
            // GetKeyState sets the high-order bit while the key is down. A returned 0xFF80 becomes
            // 0xFFFFFF80 as uint, and shifting by 8 then masking gives 255, so controlDown is
            // true. A return of 0 or 1 masks to 0.
            uint keyState = (uint)GetKeyState(17);
            bool controlDown = (byte)(keyState >> 8 & 255u) != 0;
            if (!controlDown && *(int*)((byte*)pMsg + 8) == 46)
            {
                deleteWithoutControl = true;
            }
        }

        // The flag stays false for any message other than id 256, so those messages always take
        // the window path.
        if (deleteWithoutControl)
        {
            result = ViewPreTranslateMessage((CWnd*)view, pMsg);
        }
        else
        {
            result = WndPreTranslateMessage((CWnd*)view, pMsg);
        }
        return result;
    }

    internal static unsafe void STEditViewDoDataExchange(CSTEditView* view, CDataExchange* pDX)
    {
        ViewDoDataExchange((CWnd*)view, pDX);
    }

    internal static unsafe AFX_MSGMAP* STEditViewGetMessageMap(CSTEditView* view)
    {
        AFX_MSGMAP* result = STEditViewGetThisMessageMap();
        return result;
    }

    /// <summary>
    /// Reads the class id from the control embedded at offset 368 of the view, the same address
    /// that STEditViewGetEditControl returns.
    /// </summary>
    internal static unsafe _GUID* STEditViewGetClsid(CSTEditView* view)
    {
        return STEditControlGetClsid((CSTEditControl*)((byte*)view + 368));
    }

    /// <summary>
    /// Reads the document pointer at offset 128; STEditViewDocument returns the same field.
    /// </summary>
    internal static unsafe CSTEditDoc* STEditViewGetDocument(CSTEditView* view)
    {
        return (CSTEditDoc*)*(int*)((byte*)view + 128);
    }

    internal static unsafe CSTEditDoc* STEditViewDocument(CSTEditView* view)
    {
        return (CSTEditDoc*)*(int*)((byte*)view + 128);
    }

    internal static unsafe CSTEditControl* STEditViewGetEditControl(CSTEditView* view)
    {
        return (CSTEditControl*)((byte*)view + 368);
    }

    internal static void STEditor_KeyUp(object sender, KeyEventArgs e)
    {
        _ = e.Key;
    }

    /// <summary>
    /// Base focus handling runs first, then WPF focus moves to the element in the root slot at
    /// offset 508.
    /// </summary>
    internal static unsafe void STEditViewOnSetFocus(CSTEditView* view, CWnd* pOldWnd)
    {
        ViewOnSetFocus((CWnd*)view, pOldWnd);
        ((UIElement)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Focus();
    }

    /// <summary>
    /// Copy, cut and paste go through BaseEditor, while delete, select-all, undo and redo go
    /// through the AvalonEdit TextEditor, all on the same object in the slot.
    /// </summary>
    internal static unsafe void STEditViewCopy(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Copy();
    }

    internal static unsafe void STEditViewCut(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Cut();
    }

    internal static unsafe void STEditViewPaste(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Paste();
    }

    internal static unsafe void STEditViewDelete(CSTEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Delete();
    }

    internal static unsafe void STEditViewSelectAll(CSTEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).SelectAll();
    }

    internal static unsafe void STEditViewUndo(CSTEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Undo();
    }

    internal static unsafe void STEditViewRedo(CSTEditView* view)
    {
        ((ICSharpCode.AvalonEdit.TextEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Redo();
    }

    /// <summary>
    /// Clears the highlight, then builds only when the document's online data manager is non-null.
    /// </summary>
    internal static unsafe void STEditViewBuild(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ClearBreakpointReachedHighlight();
        if (STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)) != null)
        {
            OnlineDataMgrBuild((CBaseOnlineDataMgr*)STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)));
        }
    }

    /// <summary>
    /// Rebuild, Clean and Go each clear the breakpoint-reached highlight first and then call the
    /// manager; the rebuild result is discarded.
    /// </summary>
    internal static unsafe void STEditViewRebuild(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ClearBreakpointReachedHighlight();
        OnlineDataMgrRebuild((CBaseOnlineDataMgr*)STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)));
    }

    internal static unsafe void STEditViewClean(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ClearBreakpointReachedHighlight();
        OnlineDataMgrClean((CBaseOnlineDataMgr*)STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)));
    }

    internal static unsafe void STEditViewGo(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ClearBreakpointReachedHighlight();
        OnlineDataMgrGo((CBaseOnlineDataMgr*)STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)));
    }

    /// <summary>
    /// Follows the same sequence as the IL variant, then sets focus on the view again after the
    /// line is scrolled into view. The uint line is cast to int, so in an unchecked context values
    /// above 2147483647 wrap to negatives.
    /// </summary>
    internal static unsafe void STEditViewSetNextStLine(CSTEditView* view, uint nSTLine_p)
    {
        WndBringToTop((CWnd*)BaseDocumentGetFrame((CBaseDocument*)STEditViewGetDocument(view)));
        FrameSetActiveView((CFrameWnd*)BaseDocumentGetFrame((CBaseDocument*)STEditViewGetDocument(view)), (CView*)view, 1);
        WndSetFocus((CWnd*)view);
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).SetBreakpointReachedHighlight((int)nSTLine_p);
        ((ICSharpCode.AvalonEdit.TextEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ScrollToLine((int)nSTLine_p);
        WndSetFocus((CWnd*)view);
    }

    internal static unsafe void STEditViewSetOnlineVariables(CSTEditView* view, sbyte* sOnlineVariables_p)
    {
        OnlineDataMgrSetOnlineVariables((CBaseOnlineDataMgr*)STEditDocGetOnlineDataMgr(STEditViewGetDocument(view)), sOnlineVariables_p);
    }

    internal static unsafe void STEditViewGetOnlineVariables(CSTEditView* view)
    {
        BaseViewGetOnlineVariables((CBaseView*)view);
    }

    internal static unsafe void STEditViewFind(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).Find();
    }

    internal static unsafe void STEditViewFindReplace(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).FindReplace();
    }

    internal static unsafe void STEditViewToggleBookmark(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ToggleBookmark();
    }

    internal static unsafe void STEditViewNextBookmark(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).NextBookmark();
    }

    internal static unsafe void STEditViewConfigureFontAndColor(CSTEditView* view)
    {
        ((NsSTEditor.BaseEditor)STEditorRootDeref((STEditorRoot*)((byte*)view + 508))).ConfigureFontAndColor();
    }

    /// <summary>
    /// Behaves like ILEditor_ChildHwndSourceHook: message 135 is marked handled with result 4, and
    /// all other messages return 0 and stay unhandled.
    /// </summary>
    internal static IntPtr STEditor_ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        IntPtr result;

        if (msg == 135)
        {
            handled = true;
            result = new IntPtr(4);
        }
        else
        {
            result = new IntPtr(0);
        }
        return result;
    }

    /// <summary>
    /// Reads the slot as a handle and casts its target to STEditor. STEditorRootInit must have run
    /// first.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe NsSTEditor.STEditor STEditorRootGet(STEditorRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        return (NsSTEditor.STEditor)handle.Target;
    }

    /// <summary>
    /// Swaps the handle's target without allocating, so the slot value stays unchanged.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe STEditorRoot* STEditorRootSet(STEditorRoot* root, NsSTEditor.STEditor value)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = (object)value;
        return root;
    }

    /// <summary>
    /// Frees the handle and clears the slot to 0. It must be paired with exactly one
    /// STEditorRootInit.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void STEditorRootFree(STEditorRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target; the editor is attached later through STEditorRootSet.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe STEditorRoot* STEditorRootInit(STEditorRoot* root)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        *(int*)root = (int)handle.ToPointer();
        return root;
    }

    /// <summary>
    /// Builds the smart pointer by running its base constructor with lp, then returns the same
    /// pointer.
    /// </summary>
    internal static unsafe ATL.NodeColPtr* NodeColPtrConstruct(ATL.NodeColPtr* pointer, IRNodeCol* lp)
    {
        NodeColPtrBaseConstruct((ATL.NodeColPtrBase*)pointer, lp);
        return pointer;
    }

    internal static unsafe CRuntimeClass* STOnlineDataMgrGetBaseClass()
    {
        CRuntimeClass* result = BaseOnlineDataMgrGetThisClass();
        return result;
    }

    /// <summary>
    /// Uses the same three-step tear-down as the IL manager, in the same order.
    /// </summary>
    internal static unsafe void STOnlineDataMgrDestroy(CSTOnlineDataMgr* manager)
    {
        OnlineDataMgrCheckOffBpList((CBaseOnlineDataMgr*)manager);
        OnlineDataMgrStopObserveInOutVars((CBaseOnlineDataMgr*)manager);
        OnlineDataMgrCloseOnlineConnection((CBaseOnlineDataMgr*)manager);
    }

    /// <summary>
    /// Creates the Cfc control from its class id and, like the ST control, does not pass on the
    /// class name or create context.
    /// </summary>
    internal static unsafe int CfcControlCreate(CCFC* control, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        return WndCreateControl((CWnd*)control, CfcControlGetClsid(control), lpszWindowName, dwStyle, rect, pParentWnd, nID, null, 0, null);
    }

    internal static unsafe void CfcControlDestroy(CCFC* control)
    {
        WndDestroy((CWnd*)control);
    }

    /// <summary>
    /// Reports the generic window class as the base, as the IL and ST controls do.
    /// </summary>
    internal static unsafe CRuntimeClass* CfcControlGetBaseClass()
    {
        CRuntimeClass* result = WndGetThisClass();
        return result;
    }

    /// <summary>
    /// Returns 0 without touching the control when the int at offset 368 is 0. Otherwise the
    /// control embedded at offset 376 loads the file, and its result is returned.
    /// </summary>
    internal static unsafe int CfcViewLoadFile(CCfcView* view, sbyte* pszFilePath_p)
    {
        int result;
        if (*(int*)((byte*)view + 368) == 0)
        {
            result = 0;
        }
        else
        {
            result = CfcControlLoadFile((CCFC*)((byte*)view + 376), pszFilePath_p);
        }
        return result;
    }

    /// <summary>
    /// Uses the same offset-368 check as CfcViewLoadFile. When that int is nonzero, the control at
    /// 376 saves the file and its result is returned.
    /// </summary>
    internal static unsafe int CfcViewSaveFile(CCfcView* view, sbyte* pszFilePath_p)
    {
        int result;
        if (*(int*)((byte*)view + 368) == 0)
        {
            result = 0;
        }
        else
        {
            result = CfcControlSaveFile((CCFC*)((byte*)view + 376), pszFilePath_p);
        }
        return result;
    }

    internal static unsafe CRuntimeClass* CfcDocGetBaseClass()
    {
        CRuntimeClass* result = BaseDocumentGetThisClass();
        return result;
    }

    internal static unsafe AFX_MSGMAP* CfcDocGetMessageMap(CCfcDoc* document)
    {
        AFX_MSGMAP* result = CfcDocGetThisMessageMap();
        return result;
    }

    internal static unsafe void CfcDocSerialize(CCfcDoc* document, CArchive* ar)
    {
    }

    internal static unsafe CCfcSrvrItem* CfcDocGetEmbeddedItem(CCfcDoc* document)
    {
        return (CCfcSrvrItem*)ServerDocGetEmbeddedItem((COleServerDoc*)document);
    }

    /// <summary>
    /// Maps the base result to 0 or 1, as the IL and ST documents do.
    /// </summary>
    internal static unsafe int CfcDocOnNewDocument(CCfcDoc* document)
    {
        int result;
        if (BaseDocumentOnNewDocument((CBaseDocument*)document) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe void CfcDocGetReference(CCfcDoc* document, ATL.StringA* strRef_p)
    {
    }

    /// <summary>
    /// Chooses CONSUMEDDOCFLAG only when the int at offset 424 equals 2; any other value, such as 0
    /// or 3, gives COMMONFLAGS.
    /// </summary>
    internal static unsafe __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 CfcDocGetEditorFlags(CCfcDoc* document)
    {
        __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 result;

        if (*(int*)((byte*)document + 424) != 2)
            result = __MIDL___MIDL_itf_cxprojdata_0000_0000_0001.COMMONFLAGS;
        else
            result = __MIDL___MIDL_itf_cxprojdata_0000_0000_0001.CONSUMEDDOCFLAG;
        return result;
    }

    /// <summary>
    /// Closes the connection first, then checks off the breakpoint list. Unlike the IL and ST
    /// managers, it does not stop observing in/out variables.
    /// </summary>
    internal static unsafe void CfcOnlineDataMgrDestroy(CCfcOnlineDataMgr* manager)
    {
        OnlineDataMgrCloseOnlineConnection((CBaseOnlineDataMgr*)manager);
        OnlineDataMgrCheckOffBpList((CBaseOnlineDataMgr*)manager);
    }

    /// <summary>
    /// Casts the server item's document to the Cfc document type; the cast is not checked.
    /// </summary>
    internal static unsafe CCfcDoc* CfcSrvrItemGetDocument(CCfcSrvrItem* item)
    {
        return (CCfcDoc*)ServerItemGetDocument((CDocObjectServerItem*)item);
    }

    /// <summary>
    /// The server items of all three editors report the same base runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* CfcSrvrItemGetBaseClass()
    {
        CRuntimeClass* result = ServerItemGetThisClass();
        return result;
    }
}
