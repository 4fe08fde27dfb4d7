/*
 * Connects native MFC views, documents and dialogs to managed editors and an ActiveX control by
 * reading fields at fixed byte offsets from raw pointers. Declaration-view commands get the hosted
 * AvalonEdit editor by passing the field at offset 504 to sds, then forward clipboard, search,
 * undo and focus actions to it. OPC-view commands reach a PIVEditor through xzp on the apk field
 * at offset 548, and the PivEditorHandle functions manage the GCHandle kept inside an apk.
 * FBD-view commands read the control's IDispatch pointer from offset 436 and call FbdControl
 * wrappers that invoke fixed dispatch IDs, and many of them run only while the byte at offset 369
 * is nonzero. Pointers and handles are read and stored as four-byte ints.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using ATL;
using CFCFBDOCXLib;
using ICSharpCode.AvalonEdit;
using NsPIVEditor;

internal partial class Module1
{
    /// <summary>
    /// Returns a pointer to the object embedded at offset 368 of the view, but only while the int
    /// at offset 496 is nonzero. Otherwise it returns null, so callers must check the result before
    /// using it.
    /// </summary>
    internal static unsafe CSyVarEd* GetSyVarEditor(CDeclarationView* b)
    {
        CSyVarEd* varEditor;
        if ((*(((int*) ((byte*) b + 496)))) == 0)
        {
            varEditor = null;
        }
        else
        {
            // The editor is embedded in the view rather than pointed to, so the result is the view
            // address plus 368 and not a value loaded from memory.
            varEditor = (CSyVarEd*) ((byte*) b + 368);
        }
        return varEditor;
    }

    /// <summary>
    /// Chooses between two native handlers. A WM_KEYDOWN (0x100) for the Delete key (0x2e) with
    /// Ctrl not held goes to aahd. Every other message goes to aagk, including Ctrl+Delete and all
    /// non-keydown messages.
    /// </summary>
    internal static unsafe int DeclarationView_PreTranslateMessage(CDeclarationView* b, tagMSG* pMsg)
    {
        int num;
        // The message id lives at offset 4 of the MSG structure and wParam at offset 8, which
        // matches the 32-bit MSG layout.
        if ((*(((int*) ((byte*) pMsg + 4))) == 0x100))
        {
            byte num2;
            // GetKeyState(0x11) queries the Ctrl key. A nonzero high byte of the result means the
            // key is currently down.
            uint num3 = (uint) GetKeyState(0x11);
            if ((((byte) ((num3 >> 8) & 0xff)) != 0))
            {
                num2 = 1;
            }
            else
            {
                num2 = 0;
            }
            // The early return skips aagk, so a plain Delete key press never reaches the default
            // pre-translation path.
            if ((num2 == 0) && ((*(((int*) ((byte*) pMsg + 8))) == 0x2e)))
            {
                num = aahd((CWnd*) b, pMsg);
                return num;
            }
        }
        num = aagk((CWnd*) b, pMsg);
        return num;
    }

    /// <summary>
    /// Both insert-datatype handlers share DeclarationEditor_InsertDatatype. The true argument
    /// selects the elementary-type variant here, and false selects the defined-type variant below.
    /// </summary>
    internal static void DeclarationEditor_OnInsertElementaryDatatypeRequested()
    {
        DeclarationEditor_InsertDatatype(true);
    }

    internal static void DeclarationEditor_OnInsertDefinedDatatypeRequested()
    {
        DeclarationEditor_InsertDatatype(false);
    }

    /// <summary>
    /// Each declaration-view command looks up the editor object through sds on the field at offset
    /// 504 and calls it. Delete, Undo, Redo and SelectAll go through an explicit TextEditor cast,
    /// while Copy, Cut, Paste, Find, FindReplace and ConfigureFontAndColor are called on sds's own
    /// return type.
    /// </summary>
    internal static unsafe void DeclarationView_Delete(CDeclarationView* b)
    {
        ((TextEditor) sds((aim*) ((byte*) b + 504))).Delete();
    }

    internal static unsafe void DeclarationView_Copy(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).Copy();
    }

    internal static unsafe void DeclarationView_Cut(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).Cut();
    }

    internal static unsafe void DeclarationView_Paste(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).Paste();
    }

    internal static unsafe void DeclarationView_Find(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).Find();
    }

    internal static unsafe void DeclarationView_FindReplace(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).FindReplace();
    }

    internal static unsafe void DeclarationView_Undo(CDeclarationView* b)
    {
        ((TextEditor) sds((aim*) ((byte*) b + 504))).Undo();
    }

    internal static unsafe void DeclarationView_Redo(CDeclarationView* b)
    {
        ((TextEditor) sds((aim*) ((byte*) b + 504))).Redo();
    }

    /// <summary>
    /// Runs the native focus handling through aahb first, then gives WPF keyboard focus to the
    /// hosted editor so typing goes to it and not to the MFC window.
    /// </summary>
    internal static unsafe void DeclarationView_OnSetFocus(CDeclarationView* b, CWnd* pOldWnd)
    {
        aahb((CWnd*) b, pOldWnd);
        ((UIElement) sds((aim*) ((byte*) b + 504))).Focus();
    }

    internal static unsafe void DeclarationView_SelectAll(CDeclarationView* b)
    {
        ((TextEditor) sds((aim*) ((byte*) b + 504))).SelectAll();
    }

    /// <summary>
    /// Adds no routing of its own and returns whatever aavt reports for the command id, code and
    /// handler info.
    /// </summary>
    internal static unsafe int DeclarationView_OnCmdMsg(CDeclarationView* b, uint nID, int nCode, [In] void* pExtra, [In] AFX_CMDHANDLERINFO* pHandlerInfo)
    {
        int num;
        int num2 = aavt((CView*) b, nID, nCode, pExtra, pHandlerInfo);
        num = num2;
        return num;
    }

    internal static unsafe void DeclarationView_ConfigureFontAndColor(CDeclarationView* b)
    {
        sds((aim*) ((byte*) b + 504)).ConfigureFontAndColor();
    }

    /// <summary>
    /// Forwards the accessibility child lookup unchanged to aayr on the window base.
    /// </summary>
    internal static unsafe int DeclarationView_GetAccessibleChild(CDeclarationView* b, tagVARIANT varChild)
    {
        int num = aayr((CWnd*) b, varChild);
        return num;
    }

    /// <summary>
    /// Answers WM_GETDLGCODE (0x87) with DLGC_WANTALLKEYS (4) and marks it handled, so dialog
    /// navigation keys such as Tab and Enter reach the hosted editor. For any other message it
    /// returns 0 and leaves handled false, so WPF processes the message normally.
    /// </summary>
    internal static IntPtr DeclarationEditor_ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if ((msg == 0x87))
        {
            handled = true;
            IntPtr ptr = new IntPtr(4);
            return ptr;
        }
        IntPtr ptr2 = new IntPtr(0);
        return ptr2;
    }

    /// <summary>
    /// Returns the IsModified flag of the object that xzp yields for the apk field at offset 548.
    /// The attribute marshals the bool as a one-byte value for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OpcView_IsModified(COpcView* b)
    {
        bool isModified = xzp((apk*) ((byte*) b + 548)).IsModified;
        return isModified;
    }

    internal static unsafe int OpcView_GetStatus(COpcView* b)
    {
        int num2 = 0;
        if ((*(((int*) ((byte*) b + 368)))) == 0)
        {
            num2 = 0;
        }
        return num2;
    }

    internal static unsafe CRuntimeClass* OpcDoc_GetBaseClass()
    {
        // The OPC and FBD documents both return ufx() as their base runtime class, so they report
        // the same base class.
        CRuntimeClass* runtimeClass = ufx();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* OpcDoc_GetMessageMap(COpcDoc* b)
    {
        AFX_MSGMAP* messageMap = ypo();
        return messageMap;
    }

    internal static unsafe void OpcDoc_Serialize(COpcDoc* b, CArchive* ar)
    {
    }

    /// <summary>
    /// Gets the embedded item from the COleServerDoc base through aaio and reinterprets it as the
    /// OPC server item type.
    /// </summary>
    internal static unsafe COpcSrvrItem* OpcDoc_GetEmbeddedItem(COpcDoc* b)
    {
        COpcSrvrItem* item = (COpcSrvrItem*) aaio((COleServerDoc*) b);
        return item;
    }

    /// <summary>
    /// Normalizes the result of ugh to exactly 0 or 1. For example, a return value of 7 yields 1.
    /// </summary>
    internal static unsafe int OpcDoc_QueryBase(COpcDoc* b)
    {
        int num;
        if ((ugh((CBaseDocument*) b) == 0))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    internal static unsafe void OpcDoc_GetReference(COpcDoc* b, at* strRef_p)
    {
    }

    /// <summary>
    /// Delegates the update to ugz on the shared document base.
    /// </summary>
    internal static unsafe void OpcDoc_Update(COpcDoc* b)
    {
        ugz((CBaseDocument*) b);
    }

    /// <summary>
    /// Reports the document as modified only when it has a view, found through ypp, and that view's
    /// editor is modified. With a null view it returns 0 and does not touch editor state.
    /// </summary>
    internal static unsafe int OpcDoc_IsModified(COpcDoc* b)
    {
        int num;
        COpcView* view = ypp(b);
        if ((view != null))
        {
            if (OpcView_IsModified(view))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
        }
        else
        {
            num = 0;
        }
        return num;
    }

    /// <summary>
    /// Asks the CDocObjectServerItem base for its document through thr and casts the result to the
    /// OPC document type.
    /// </summary>
    internal static unsafe COpcDoc* OpcSrvrItem_GetDocument(COpcSrvrItem* b)
    {
        COpcDoc* document = (COpcDoc*) thr((CDocObjectServerItem*) b);
        return document;
    }

    internal static unsafe CRuntimeClass* OpcSrvrItem_GetBaseClass()
    {
        CRuntimeClass* runtimeClass = aaij();
        return runtimeClass;
    }

    internal static unsafe void OpcView_Reset(COpcView* b)
    {
    }

    /// <summary>
    /// The OPC and FBD views both return aabt() as their base runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* OpcView_GetBaseClass()
    {
        CRuntimeClass* runtimeClass = aabt();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* OpcView_GetMessageMap(COpcView* b)
    {
        AFX_MSGMAP* messageMap = yqu();
        return messageMap;
    }

    /// <summary>
    /// Same WM_GETDLGCODE handling as DeclarationEditor_ChildHwndSourceHook: it returns 4 and sets
    /// handled for message 0x87, and returns 0 otherwise.
    /// </summary>
    internal static IntPtr ChildHwndSourceHook_GE(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if ((msg == 0x87))
        {
            handled = true;
            IntPtr ptr = new IntPtr(4);
            return ptr;
        }
        IntPtr ptr2 = new IntPtr(0);
        return ptr2;
    }

    internal static unsafe void OpcView_SelectRow(COpcView* b, int nRow)
    {
    }

    internal static unsafe void OpcView_SelectTag(COpcView* b, sbyte* sFQTagname)
    {
    }

    /// <summary>
    /// The document pointer is read as a four-byte int at offset 128 of the view.
    /// OpcView_GetDocumentAlt and FbdView_GetDocument read the same offset.
    /// </summary>
    internal static unsafe COpcDoc* OpcView_GetDocument(COpcView* b)
    {
        COpcDoc* pDocument = (COpcDoc*) *(((int*) ((byte*) b + 128)));
        return pDocument;
    }

    internal static unsafe COpcDoc* OpcView_GetDocumentAlt(COpcView* b)
    {
        COpcDoc* pDocument = (COpcDoc*) *(((int*) ((byte*) b + 128)));
        return pDocument;
    }

    internal static unsafe void OpcView_OnCommandA(COpcView* b)
    {
    }

    internal static unsafe void OpcView_OnCommandB(COpcView* b)
    {
    }

    /// <summary>
    /// Both clipboard commands forward to the PIVEditor that xzp returns for the apk at offset 548.
    /// </summary>
    internal static unsafe void OpcView_EditPaste(COpcView* b)
    {
        xzp((apk*) ((byte*) b + 548)).EditPaste();
    }

    internal static unsafe void OpcView_EditCopy(COpcView* b)
    {
        xzp((apk*) ((byte*) b + 548)).EditCopy();
    }

    internal static unsafe void OpcView_OnCommandC(COpcView* b)
    {
    }

    internal static unsafe void OpcView_OnUpdateCommand(COpcView* b, CCmdUI* pCmdUI)
    {
    }

    /// <summary>
    /// Returns 0 without touching the editor when the int at offset 368 is zero. Otherwise it
    /// converts the native path to a managed string and returns 1 or 0 depending on SaveAsXMLfile's
    /// result.
    /// </summary>
    internal static unsafe int OpcView_SaveAsXmlFile(COpcView* b, sbyte* pszFilePath_p)
    {
        int num;
        if ((*(((int*) ((byte*) b + 368)))) == 0)
        {
            num = 0;
        }
        else
        {
            // new string(sbyte*) reads the path up to its terminating zero byte.
            if (xzp((apk*) ((byte*) b + 548)).SaveAsXMLfile(new string((sbyte*) pszFilePath_p)))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
        }
        return num;
    }

    /// <summary>
    /// The first four bytes of an apk hold a GCHandle value. This method rebuilds the handle from
    /// that int and casts its target to PIVEditor. The target is null until PivEditorHandle_Set has
    /// stored an editor.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PIVEditor PivEditorHandle_Get(apk* b)
    {
        PIVEditor editor;
        IntPtr ptr = new IntPtr(*(((int*) b)));
        GCHandle handle = (GCHandle) ptr;
        editor = (PIVEditor) handle.Target;
        return editor;
    }

    /// <summary>
    /// Replaces the target of the existing handle and does not allocate a new one.
    /// PivEditorHandle_Alloc must have run first, and the method returns b so calls can be chained.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe apk* PivEditorHandle_Set(apk* b, PIVEditor t)
    {
        IntPtr ptr = new IntPtr(*(((int*) b)));
        GCHandle handle = (GCHandle) ptr;
        handle.Target = t;
        return b;
    }

    /// <summary>
    /// Frees the handle and zeroes the stored int. After this, Get and Set on the same apk must not
    /// be called until PivEditorHandle_Alloc runs again.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void PivEditorHandle_Free(apk* b)
    {
        IntPtr ptr = new IntPtr(*(((int*) b)));
        ((GCHandle) ptr).Free();
        *(((int*) b)) = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value in the first four bytes
    /// of b. This allocation is the step that Set, Get and Free rely on.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    internal static unsafe apk* PivEditorHandle_Alloc(apk* b)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(((int*) b)) = (int) ptr.ToPointer();
        return b;
    }

    /// <summary>
    /// The FBD document reports no embedded server item and always returns null.
    /// </summary>
    internal static unsafe COleServerItem* FbdDoc_GetEmbeddedItem(CFBDDoc* b)
    {
        COleServerItem* item = null;
        return item;
    }

    /// <summary>
    /// Each FbdControl_MethodN wrapper invokes dispatch id N with DISPATCH_METHOD (1) and VT_EMPTY
    /// (0) as the return type, so no result value is converted. The returned int is the status of
    /// the call, and the FbdView callers in this file discard it.
    /// </summary>
    internal static unsafe int FbdControl_Method76(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 76, 1, 0, 0, 0);
        return num;
    }

    /// <summary>
    /// Each FbdControl_SetPropertyN wrapper performs a property put on dispatch id N. The VARIANT
    /// type matches the parameter: 3 is VT_I4 for int and uint values, 11 is VT_BOOL for short
    /// values, and 9 is VT_DISPATCH for the font.
    /// </summary>
    internal static unsafe void FbdControl_SetProperty141(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 141, 11, _val);
    }

    internal static unsafe _DCFCFBDOCX* FbdView_GetControl(CFBDView* b)
    {
        // The control's interface pointer is stored as a four-byte int at offset 436 of the view.
        // Every FbdView command reaches the control through this read.
        _DCFCFBDOCX* dcfcfbdocx = (_DCFCFBDOCX*) *(((int*) ((byte*) b + 436)));
        return dcfcfbdocx;
    }

    internal static unsafe CRuntimeClass* FbdDoc_GetBaseClass()
    {
        CRuntimeClass* runtimeClass = ufx();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* FbdDoc_GetMessageMap(CFBDDoc* b)
    {
        AFX_MSGMAP* messageMap = ysm();
        return messageMap;
    }

    /// <summary>
    /// Passes the result of ugn on the document through wok and then hands that result to sot.
    /// </summary>
    internal static unsafe void FbdDoc_Notify(CFBDDoc* b)
    {
        sot(wok(ugn((CBaseDocument*) b)));
    }

    internal static unsafe CRuntimeClass* FbdOnlineDataMgr_GetBaseClass()
    {
        CRuntimeClass* runtimeClass = pzf();
        return runtimeClass;
    }

    /// <summary>
    /// Runs three calls on the online-data-manager base in a fixed order: qap, then qab, then pzz.
    /// </summary>
    internal static unsafe void FbdOnlineDataMgr_Reset(CFBDOnlineDataMgr* b)
    {
        qap((CBaseOnlineDataMgr*) b);
        qab((CBaseOnlineDataMgr*) b);
        pzz((CBaseOnlineDataMgr*) b);
    }

    /// <summary>
    /// Construction and destruction are both delegated to the CNewCFCSettings base. Construct
    /// returns b, as a native constructor would.
    /// </summary>
    internal static unsafe CFBDSettings* FbdSettings_Construct(CFBDSettings* b)
    {
        zlt((CNewCFCSettings*) b);
        return b;
    }

    internal static unsafe void FbdSettings_Destruct(CFBDSettings* b)
    {
        zlu((CNewCFCSettings*) b);
    }

    /// <summary>
    /// Reads the one-byte flag at offset 428 and treats any nonzero value as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FbdDoc_IsInsertionProhibited(CFBDDoc* b)
    {
        bool flag = *(((byte*) b + 428)) != 0;
        return flag;
    }

    /// <summary>
    /// Writes the modified flag as a single byte at offset 429, next to the insertion flag at 428.
    /// </summary>
    internal static unsafe void FbdDoc_SetModified(CFBDDoc* b, [In, MarshalAs(UnmanagedType.U1)] bool fModified)
    {
        *((bool*) ((byte*) b + 429)) = fModified;
    }

    internal static unsafe int FbdControl_Method1(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 1, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method3(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 3, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method4(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 4, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method5(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 5, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method6(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 6, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method7(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 7, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method10(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 10, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method11(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 11, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method13(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 13, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method14(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 14, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method15(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 15, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method16(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 16, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method38(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 38, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method45(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 45, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method48(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 48, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method56(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 56, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method61(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 61, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method69(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 69, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method71(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 71, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method73(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 73, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method75(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 75, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method87(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 87, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method89(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 89, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method104(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 104, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method315(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 315, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method316(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 316, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method317(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 317, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method324(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 324, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method329(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 329, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method333(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 333, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe int FbdControl_Method350(_DCFCFBDOCX* b)
    {
        int num = _com_dispatch_method((IDispatch*) b, 350, 1, 0, 0, 0);
        return num;
    }

    internal static unsafe void FbdControl_SetProperty120(_DCFCFBDOCX* b, IFontDisp* _val)
    {
        _com_dispatch_propput((IDispatch*) b, 120, 9, _val);
    }

    internal static unsafe void FbdControl_SetProperty121(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 121, 11, _val);
    }

    internal static unsafe void FbdControl_SetProperty127(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 127, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty131(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 131, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty132(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 132, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty133(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 133, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty134(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 134, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty139(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 139, 11, _val);
    }

    internal static unsafe void FbdControl_SetProperty149(_DCFCFBDOCX* b, int _val)
    {
        _com_dispatch_propput((IDispatch*) b, 149, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty150(_DCFCFBDOCX* b, int _val)
    {
        _com_dispatch_propput((IDispatch*) b, 150, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty152(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 152, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty153(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 153, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty154(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 154, 11, _val);
    }

    internal static unsafe void FbdControl_SetProperty155(_DCFCFBDOCX* b, uint _val)
    {
        _com_dispatch_propput((IDispatch*) b, 155, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty156(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 156, 11, _val);
    }

    internal static unsafe void FbdControl_SetProperty161(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 161, 11, _val);
    }

    internal static unsafe void FbdControl_SetProperty167(_DCFCFBDOCX* b, int _val)
    {
        _com_dispatch_propput((IDispatch*) b, 167, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty168(_DCFCFBDOCX* b, int _val)
    {
        _com_dispatch_propput((IDispatch*) b, 168, 3, _val);
    }

    internal static unsafe void FbdControl_SetProperty169(_DCFCFBDOCX* b, short _val)
    {
        _com_dispatch_propput((IDispatch*) b, 169, 11, _val);
    }

    internal static unsafe CFBDDoc* FbdView_GetDocument(CFBDView* b)
    {
        CFBDDoc* pDocument = (CFBDDoc*) *(((int*) ((byte*) b + 128)));
        return pDocument;
    }

    /// <summary>
    /// The two replace dialogs keep their value at different offsets: 200 for the function-block
    /// dialog and 204 for the function dialog.
    /// </summary>
    internal static unsafe int ReplaceFunBlockDlg_GetValue(CXReplaceFunBlockDlg* b)
    {
        int num = *(((int*) ((byte*) b + 200)));
        return num;
    }

    internal static unsafe int ReplaceFunctionDlg_GetValue(CXReplaceFunctionDlg* b)
    {
        int num = *(((int*) ((byte*) b + 204)));
        return num;
    }

    internal static unsafe CRuntimeClass* FbdView_GetBaseClass()
    {
        CRuntimeClass* runtimeClass = aabt();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* FbdView_GetMessageMap(CFBDView* b)
    {
        AFX_MSGMAP* messageMap = yyu();
        return messageMap;
    }

    /// <summary>
    /// Forwards window-creation parameters unchanged to the CView base through aabs.
    /// </summary>
    internal static unsafe int FbdView_PreCreateWindow(CFBDView* b, tagCREATESTRUCTA* cs)
    {
        int num = aabs((CView*) b, cs);
        return num;
    }

    internal static unsafe void FbdView_OnDraw(CFBDView* b, CDC* pDC)
    {
        CFBDDoc* pDocument = FbdView_GetDocument(b);
    }

    /// <summary>
    /// Runs umf on the base view first and then zgq with argument 1, in that order.
    /// </summary>
    internal static unsafe void FbdView_OnPrint(CFBDView* b, CDC* pDC, CPrintInfo* pInfo)
    {
        umf((CBaseView*) b, pDC, pInfo);
        zgq((CWnd*) b, 1);
    }

    /// <summary>
    /// Lets qmc handle the resize first. Then, only if the byte at 369 is nonzero, it passes the
    /// embedded window at offset 440 to qsu with origin 0,0 and the new width and height.
    /// </summary>
    internal static unsafe void FbdView_OnSize(CFBDView* b, uint nType, int cx, int cy)
    {
        qmc((CWnd*) b, nType, cx, cy);
        if (((*(((byte*) b + 369))) != 0))
        {
            qsu((CWnd*) ((byte*) b + 440), 0, 0, cx, cy, 1);
        }
    }

    internal static unsafe void FbdView_Call48(CFBDView* b)
    {
        FbdControl_Method48(FbdView_GetControl(b));
    }

    /// <summary>
    /// Calls aaca on the embedded window at offset 440 only when the int at offset 472, which lies
    /// 32 bytes into that window object, is a valid window handle. Next it calls ugp on the
    /// document when ssf returns true. The base focus handling through aahb runs last.
    /// </summary>
    internal static unsafe void FbdView_OnSetFocus(CFBDView* b, CWnd* pOldWnd)
    {
        bool flag = true;
        if ((IsWindow(*(((int*) ((byte*) b + 472)))) != 0))
        {
            aaca((CWnd*) ((byte*) b + 440));
        }
        if ((flag == ssf((CBaseDocument*) FbdView_GetDocument(b))))
        {
            ugp((CBaseDocument*) FbdView_GetDocument(b));
        }
        aahb((CWnd*) b, pOldWnd);
    }

    /// <summary>
    /// The CallIfActive wrappers check the byte at offset 369 before calling the control, so they
    /// do nothing while that byte is zero. The plain Call wrappers skip this check.
    /// </summary>
    internal static unsafe void FbdView_CallIfActive56(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method56(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive5(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method5(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive6(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method6(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive7(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method7(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_OnCommandA(CFBDView* b)
    {
    }

    internal static unsafe void FbdView_Call7(CFBDView* b)
    {
        FbdControl_Method7(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_CallIfActive1(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method1(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_Call15(CFBDView* b)
    {
        FbdControl_Method15(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call14(CFBDView* b)
    {
        FbdControl_Method14(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call16(CFBDView* b)
    {
        FbdControl_Method16(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call10(CFBDView* b)
    {
        FbdControl_Method10(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call13(CFBDView* b)
    {
        FbdControl_Method13(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call45(CFBDView* b)
    {
        FbdControl_Method45(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call3(CFBDView* b)
    {
        FbdControl_Method3(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call4(CFBDView* b)
    {
        FbdControl_Method4(FbdView_GetControl(b));
    }

    /// <summary>
    /// StepForward and StepBack both call yvg on the control and differ only in the direction
    /// argument, +1 or -1.
    /// </summary>
    internal static unsafe void FbdView_StepForward(CFBDView* b)
    {
        yvg(FbdView_GetControl(b), 1);
    }

    internal static unsafe void FbdView_StepBack(CFBDView* b)
    {
        yvg(FbdView_GetControl(b), -1);
    }

    /// <summary>
    /// Runs the dialog through uuz on the common-dialog base and discards its result.
    /// </summary>
    internal static unsafe void FontDialog_DoModal(CFontDialog* b)
    {
        uuz((CCommonDialog*) b);
    }

    /// <summary>
    /// Reads the current value through yxy, changes it by 10 and writes it back through dispatch
    /// property 149. For example, 100 becomes 110 here and 90 in DecreaseValue149.
    /// </summary>
    internal static unsafe void FbdView_IncreaseValue149(CFBDView* b)
    {
        int num = yxy(FbdView_GetControl(b));
        num = num + 10;
        FbdControl_SetProperty149(FbdView_GetControl(b), num);
    }

    internal static unsafe void FbdView_DecreaseValue149(CFBDView* b)
    {
        int num = yxy(FbdView_GetControl(b));
        num = num - 10;
        FbdControl_SetProperty149(FbdView_GetControl(b), num);
    }

    /// <summary>
    /// Same read-modify-write as the 149 pair, but it reads through yya, writes property 150 and
    /// steps by 1, so 5 becomes 6 or 4.
    /// </summary>
    internal static unsafe void FbdView_IncreaseValue150(CFBDView* b)
    {
        int num = yya(FbdView_GetControl(b));
        num = num + 1;
        FbdControl_SetProperty150(FbdView_GetControl(b), num);
    }

    internal static unsafe void FbdView_DecreaseValue150(CFBDView* b)
    {
        int num = yya(FbdView_GetControl(b));
        num = num - 1;
        FbdControl_SetProperty150(FbdView_GetControl(b), num);
    }

    internal static unsafe void FbdView_Call73(CFBDView* b)
    {
        FbdControl_Method73(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call75(CFBDView* b)
    {
        FbdControl_Method75(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call69(CFBDView* b)
    {
        FbdControl_Method69(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call71(CFBDView* b)
    {
        FbdControl_Method71(FbdView_GetControl(b));
    }

    /// <summary>
    /// Runs aahh on the view and then calls aaci with argument 3 on the result of ssb for the view.
    /// </summary>
    internal static unsafe void FbdView_Activate(CFBDView* b)
    {
        aahh((CView*) b);
        aaci(ssb((CWnd*) b), 3);
    }

    /// <summary>
    /// Returning nonzero tells Windows the background is already erased. This prevents the default
    /// erase, so the area under the control is not painted over before it draws.
    /// </summary>
    internal static unsafe int FbdView_OnEraseBkgnd(CFBDView* b, CDC* pDC)
    {
        int num = 1;
        return num;
    }

    internal static unsafe void FbdView_Call76(CFBDView* b)
    {
        FbdControl_Method76(FbdView_GetControl(b));
    }

    /// <summary>
    /// The int at offset 432 holds the current mode: 0, 1 or 2. When the int at 388 is nonzero it
    /// is first passed to rkl. If yvb returns nonzero, or the mode is 2, the mode becomes 1 and is
    /// sent to the control through yvd. Otherwise Method38 runs and the mode resets to 0. Traced
    /// from mode 1 with yvb returning 0, the result is Method38 and mode 0, so a second press
    /// toggles the mode off.
    /// </summary>
    internal static unsafe void FbdView_ToggleMode1(CFBDView* b)
    {
        if ((*(((int*) ((byte*) b + 388)))) != 0)
        {
            rkl((CWnd*) b, (uint) (*(((int*) ((byte*) b + 388)))));
        }
        if (((yvb(FbdView_GetControl(b)) != 0) || ((*(((int*) ((byte*) b + 432)))) == 2)))
        {
            (*(((int*) ((byte*) b + 432)))) = 1;
            yvd(FbdView_GetControl(b), (*(((int*) ((byte*) b + 432)))), 0);
        }
        else
        {
            FbdControl_Method38(FbdView_GetControl(b));
            (*(((int*) ((byte*) b + 432)))) = 0;
        }
    }

    /// <summary>
    /// Mirror of ToggleMode1 with modes 1 and 2 swapped. From mode 1 it switches to 2, and from
    /// mode 2 with yvb returning 0 it calls Method38 and resets to 0.
    /// </summary>
    internal static unsafe void FbdView_ToggleMode2(CFBDView* b)
    {
        if ((*(((int*) ((byte*) b + 388)))) != 0)
        {
            rkl((CWnd*) b, (uint) (*(((int*) ((byte*) b + 388)))));
        }
        if (((yvb(FbdView_GetControl(b)) != 0) || ((*(((int*) ((byte*) b + 432)))) == 1)))
        {
            (*(((int*) ((byte*) b + 432)))) = 2;
            yvd(FbdView_GetControl(b), (*(((int*) ((byte*) b + 432)))), 0);
        }
        else
        {
            FbdControl_Method38(FbdView_GetControl(b));
            (*(((int*) ((byte*) b + 432)))) = 0;
        }
    }

    /// <summary>
    /// Sets property 121 to 1 and then writes a fixed value into each of properties 134, 133, 155,
    /// 127, 132 and 131. Properties 152 and 153 both receive the same last value.
    /// </summary>
    internal static unsafe void FbdView_SetDefaultColors(CFBDView* b)
    {
        FbdControl_SetProperty121(FbdView_GetControl(b), 1);
        uint num = 230;
        FbdControl_SetProperty134(FbdView_GetControl(b), num);
        num = 0xffff00;
        FbdControl_SetProperty133(FbdView_GetControl(b), num);
        num = 0xfff0ff;
        FbdControl_SetProperty155(FbdView_GetControl(b), num);
        num = 0x1ef0f0;
        FbdControl_SetProperty127(FbdView_GetControl(b), num);
        num = 0xc800c8;
        FbdControl_SetProperty132(FbdView_GetControl(b), num);
        num = 0xff;
        FbdControl_SetProperty131(FbdView_GetControl(b), num);
        num = 0xff0000;
        FbdControl_SetProperty152(FbdView_GetControl(b), num);
        FbdControl_SetProperty153(FbdView_GetControl(b), num);
    }

    /// <summary>
    /// Asks the control through ywl for four ints and lets it write them straight into the view
    /// fields at offsets 372, 376, 380 and 384.
    /// </summary>
    internal static unsafe void FbdView_GetBounds(CFBDView* b)
    {
        ywl(FbdView_GetControl(b), (int*) ((byte*) b + 372), (int*) ((byte*) b + 376), (int*) ((byte*) b + 380), (int*) ((byte*) b + 384));
    }

    internal static unsafe void FbdView_OnCommandB(CFBDView* b)
    {
    }

    internal static unsafe void FbdView_Call104(CFBDView* b)
    {
        FbdControl_Method104(FbdView_GetControl(b));
    }

    /// <summary>
    /// Inverts the state read through yyg and writes it back as property 156. A nonzero reading
    /// writes 0, and a zero reading writes 1.
    /// </summary>
    internal static unsafe void FbdView_ToggleProperty156(CFBDView* b)
    {
        short num;
        byte num2;
        if ((yyg(FbdView_GetControl(b)) != 0))
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        if (num2 == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        FbdControl_SetProperty156(FbdView_GetControl(b), num);
    }

    internal static unsafe void FbdView_OnCommandC(CFBDView* b)
    {
    }

    internal static unsafe void FbdView_Call89(CFBDView* b)
    {
        FbdControl_Method89(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_Call87(CFBDView* b)
    {
        FbdControl_Method87(FbdView_GetControl(b));
    }

    internal static unsafe void FbdView_CallSelection(CFBDView* b)
    {
        int num = yws(FbdView_GetControl(b), 1, 0);
    }

    internal static unsafe void FbdView_OnCommandD(CFBDView* b)
    {
    }

    /// <summary>
    /// Passes the whole view to yzt.
    /// </summary>
    internal static unsafe void FbdView_Forward(CFBDView* b)
    {
        yzt(b);
    }

    /// <summary>
    /// Splits sPath with the CRT _splitpath into the four output strings. The buffers are sized 3
    /// for the drive and 256 for the directory, file name and extension, which match the CRT limits
    /// for those parts. After the split, aafk is called with -1 on each output.
    /// </summary>
    internal static unsafe void SplitPath(at* sPath, at* sDrive, at* sDir, at* sFName, at* sExt)
    {
        _splitpath(aaaf((ct*) sPath), aada((ct*) sDrive, 3), aada((ct*) sDir, 0x100), aada((ct*) sFName, 0x100), aada((ct*) sExt, 0x100));
        aafk((ct*) sDrive, -1);
        aafk((ct*) sDir, -1);
        aafk((ct*) sFName, -1);
        aafk((ct*) sExt, -1);
    }

    /// <summary>
    /// A true bIsBlock goes to yzr and false goes to yzs. The view is the only argument in both
    /// cases.
    /// </summary>
    internal static unsafe void FbdView_Replace(CFBDView* b, [In, MarshalAs(UnmanagedType.U1)] bool bIsBlock)
    {
        if (bIsBlock)
        {
            yzr(b);
        }
        else
        {
            yzs(b);
        }
    }

    internal static unsafe void FbdView_CallIfActive69(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method69(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive71(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method71(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive73(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method73(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive75(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method75(FbdView_GetControl(b));
        }
    }

    /// <summary>
    /// Returns 1 only when ywn reports nonzero and ywz with the given unselect and clear flags also
    /// returns nonzero. If ywn returns 0, ywz is never called and the result is 0.
    /// </summary>
    internal static unsafe int FbdView_TryClear(CFBDView* b, int fUnselect, int fClearContent)
    {
        byte num;
        bool flag = false;
        if ((ywn(FbdView_GetControl(b)) != 0))
        {
            if ((ywz(FbdView_GetControl(b), fUnselect, fClearContent) != 0))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            flag = num != 0;
        }
        int num2 = flag ? 1 : 0;
        return num2;
    }

    internal static unsafe void FbdView_CallIfActive324(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method324(FbdView_GetControl(b));
        }
    }

    /// <summary>
    /// Performs the same check and dispatch-56 call as FbdView_CallIfActive56.
    /// </summary>
    internal static unsafe void FbdView_CallIfActive56B(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method56(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive11(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method11(FbdView_GetControl(b));
        }
    }

    internal static unsafe void FbdView_CallIfActive317(CFBDView* b)
    {
        if ((*(((byte*) b + 369))) != 0)
        {
            FbdControl_Method317(FbdView_GetControl(b));
        }
    }
}
