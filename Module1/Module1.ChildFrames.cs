partial class Module1
{
    internal static unsafe void SwapProjectDataPtr(ATL.po* self, ATL.po* other)
    {
        IProjectData* temp = *(IProjectData**)(self);
        *(IProjectData**)(self) = *(IProjectData**)(other);
        *(IProjectData**)(other) = temp;
    }
    /// <summary>
    /// Compares the wrapper's stored interface pointer with pT by address only, so two different
    /// pointers to the same object compare unequal. The U1 marshalling makes the result a one-byte
    /// bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameProjectDataPtr(ATL.po* self, IProjectData* pT)
    {
        int equal;
        if ((*(IProjectData**)(self) == pT))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    /// <summary>
    /// Clears the wrapper's stored pointer by writing 0 into its first int, then returns the same
    /// wrapper so InitConnectionPointContainerPtr can use it as an initializer.
    /// </summary>
    internal static unsafe ATL.um* ResetConnectionPointContainerPtr(ATL.um* self)
    {
        *(int*)(self) = 0;
        return self;
    }
    internal static unsafe ATL.sa* InitConnectionPointContainerPtr(ATL.sa* self)
    {
        ResetConnectionPointContainerPtr((ATL.um*)(self));
        return self;
    }
    internal static unsafe void DestroyConnectionPointContainerPtr(ATL.sa* self)
    {
        // Teardown is handed to ufj on the same memory, read as the base wrapper type.
        ufj((ATL.um*)(self));
    }
    /// <summary>
    /// Same reset-and-return pattern as the container variant; InitConnectionPointPtr and
    /// DestroyConnectionPointPtr pair with it the same way.
    /// </summary>
    internal static unsafe ATL.uk* ResetConnectionPointPtr(ATL.uk* self)
    {
        *(int*)(self) = 0;
        return self;
    }
    internal static unsafe ATL.sb* InitConnectionPointPtr(ATL.sb* self)
    {
        ResetConnectionPointPtr((ATL.uk*)(self));
        return self;
    }
    internal static unsafe void DestroyConnectionPointPtr(ATL.sb* self)
    {
        ufn((ATL.uk*)(self));
    }
    /// <summary>
    /// Returns the address of the stored pointer itself, the wrapper's first field, so a caller can
    /// write a new interface pointer into it. GetConnectionPointContainerTarget instead reads the
    /// pointer out of that field.
    /// </summary>
    internal static unsafe IConnectionPointContainer** GetConnectionPointContainerAddress(ATL.um* self)
    {
        IConnectionPointContainer** address = (IConnectionPointContainer**)(self);
        return address;
    }
    internal static unsafe ATL.un* GetConnectionPointContainerTarget(ATL.um* self)
    {
        ATL.un* target = *(ATL.un**)(self);
        return target;
    }
    internal static unsafe IConnectionPoint** GetConnectionPointAddress(ATL.uk* self)
    {
        IConnectionPoint** address = (IConnectionPoint**)(self);
        return address;
    }
    internal static unsafe ATL.ul* GetConnectionPointTarget(ATL.uk* self)
    {
        ATL.ul* target = *(ATL.ul**)(self);
        return target;
    }
    /// <summary>
    /// Takes the message text and ignores it; nothing is stored.
    /// </summary>
    internal static unsafe void BaseDocumentSetMessageText(CBaseDocument* document, ATL.at* csMsgText_p)
    {
    }
    /// <summary>
    /// Default query answers: this one returns 0, while BaseDocumentDefaultEnabled and
    /// BaseDocumentDefaultAvailable return 1.
    /// </summary>
    internal static unsafe int BaseDocumentDefaultDisabled(CBaseDocument* document)
    {
        int result = 0;
        return result;
    }
    internal static unsafe CRuntimeClass* GetBaseDocumentBaseClass()
    {
        CRuntimeClass* runtimeClass = aakz();
        return runtimeClass;
    }
    internal static unsafe AFX_MSGMAP* BaseDocumentGetMessageMap(CBaseDocument* document)
    {
        AFX_MSGMAP* messageMap = ugf();
        return messageMap;
    }
    internal static unsafe IDispatch* BaseDocumentGetDispatch(CBaseDocument* document)
    {
        IDispatch* dispatch = null;
        return dispatch;
    }
    /// <summary>
    /// Returns the fixed value 268435455 (0x0FFFFFFF) for every document.
    /// </summary>
    internal static unsafe __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 BaseDocumentGetObjectKind(CBaseDocument* document)
    {
        __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 kind = (__MIDL___MIDL_itf_cxprojdata_0000_0000_0001)268435455;
        return kind;
    }
    /// <summary>
    /// The document keeps three raw pointers at fixed byte offsets: this view at 408, the
    /// declaration view at 412 and the online data manager at 416. Every setter and getter here
    /// must agree on these offsets. A setter only overwrites the pointer.
    /// </summary>
    internal static unsafe void SetSyVarEdView(CBaseDocument* document, CSyVarEdView* pSyVarEdView_p)
    {
        *(CSyVarEdView**)((sbyte*)(document) + 408) = pSyVarEdView_p;
    }
    internal static unsafe void SetDeclarationView(CBaseDocument* document, CDeclarationView* pDeclarationView_p)
    {
        *(CDeclarationView**)((sbyte*)(document) + 412) = pDeclarationView_p;
    }
    internal static unsafe CSyVarEdView* GetSyVarEdView(CBaseDocument* document)
    {
        CSyVarEdView* view = *(CSyVarEdView**)((sbyte*)(document) + 408);
        return view;
    }
    internal static unsafe CDeclarationView* GetDeclarationView(CBaseDocument* document)
    {
        CDeclarationView* view = *(CDeclarationView**)((sbyte*)(document) + 412);
        return view;
    }
    /// <summary>
    /// Returns 0 when no online data manager is attached, so pzt is never called with null.
    /// Otherwise the truth value of pzt becomes 1 or 0. The manager is read twice, once for the
    /// test and once for the call.
    /// </summary>
    internal static unsafe int IsOnlineDataActive(CBaseDocument* document)
    {
        int result;
        if ((GetOnlineDataMgr(document) == null))
        {
            result = 0;
        }
        else
        {
            int active = pzt(GetOnlineDataMgr(document)) ? 1 : 0;
            result = active;
        }
        return result;
    }
    internal static unsafe int BaseDocumentDefaultEnabled(CBaseDocument* document)
    {
        int result = 1;
        return result;
    }
    internal static unsafe int BaseDocumentDefaultAvailable(CBaseDocument* document)
    {
        int result = 1;
        return result;
    }
    internal static unsafe CBaseOnlineDataMgr* GetOnlineDataMgr(CBaseDocument* document)
    {
        CBaseOnlineDataMgr* manager = *(CBaseOnlineDataMgr**)((sbyte*)(document) + 416);
        return manager;
    }
    internal static unsafe void BaseDocumentEmptyHandler1(CBaseDocument* document)
    {
    }
    /// <summary>
    /// Each of these handlers forwards one fixed format code (0, 1, 3 or 4) to qar on the online
    /// data manager. Unlike IsOnlineDataActive they pass the manager with no null test, so they
    /// need one to be attached.
    /// </summary>
    internal static unsafe void SelectStatusValueFormat0(CBaseDocument* document)
    {
        qar(GetOnlineDataMgr(document), ((tPADT_StatusValueFormat)(0)));
    }
    internal static unsafe void SelectStatusValueFormat1(CBaseDocument* document)
    {
        qar(GetOnlineDataMgr(document), ((tPADT_StatusValueFormat)(1)));
    }
    internal static unsafe void SelectStatusValueFormat3(CBaseDocument* document)
    {
        qar(GetOnlineDataMgr(document), ((tPADT_StatusValueFormat)(3)));
    }
    internal static unsafe void SelectStatusValueFormat4(CBaseDocument* document)
    {
        qar(GetOnlineDataMgr(document), ((tPADT_StatusValueFormat)(4)));
    }
    internal static unsafe void BaseDocumentEmptyHandler2(CBaseDocument* document)
    {
    }
    internal static unsafe void BaseDocumentEmptyHandler3(CBaseDocument* document)
    {
    }
    /// <summary>
    /// Returns the address of the stored node pointer, the wrapper's first field, so it can be
    /// filled as an out parameter.
    /// </summary>
    internal static unsafe IRDeclNode** GetDeclNodeAddress(ATL.qw* self)
    {
        IRDeclNode** address = (IRDeclNode**)(self);
        return address;
    }
    /// <summary>
    /// Exchanges the stored node-collection pointers of two wrappers, the same way
    /// SwapProjectDataPtr does.
    /// </summary>
    internal static unsafe void SwapNodeColPtr(ATL.qy* self, ATL.qy* other)
    {
        IRNodeCol* temp = *(IRNodeCol**)(self);
        *(IRNodeCol**)(self) = *(IRNodeCol**)(other);
        *(IRNodeCol**)(other) = temp;
    }
    /// <summary>
    /// Reads the element count at offset 12. An empty map yields a null position, so iteration ends
    /// at once. A non-empty map yields the non-null sentinel -1 rather than the address of any
    /// element.
    /// </summary>
    internal static unsafe __POSITION* GetMapStartPosition(CMapStringToString* map)
    {
        int start;
        if ((*(int*)((sbyte*)(map) + 12) == 0))
        {
            start = 0;
        }
        else
        {
            start = -1;
        }
        __POSITION* position = (__POSITION*)(start);
        return position;
    }
    /// <summary>
    /// Returns the address of the string member at offset 32, not a copy, so writes through it
    /// change the document's own field.
    /// </summary>
    internal static unsafe ATL.at* GetDocumentNameField(CDocument* document)
    {
        ATL.at* field = (ATL.at*)((sbyte*)(document) + 32);
        return field;
    }
    internal static unsafe CRuntimeClass* GetGotoDlgBaseClass()
    {
        CRuntimeClass* runtimeClass = aacf();
        return runtimeClass;
    }
    /// <summary>
    /// Runs the base exchange first. It then binds control 1011 to the int at offset 168 and checks
    /// that the value lies in 1..9999999, so a value of 0 or 10000000 fails DDV_MinMaxLong.
    /// </summary>
    internal static unsafe void GotoDlgDoDataExchange(CBaseGotoDlg* dialog, CDataExchange* pDX)
    {
        qdw((CWnd*)(dialog), pDX);
        DDX_Text(pDX, 1011, (int*)((sbyte*)(dialog) + 168));
        DDV_MinMaxLong(pDX, *(int*)((sbyte*)(dialog) + 168), 1, 9999999);
    }
    internal static unsafe AFX_MSGMAP* GotoDlgGetMessageMap(CBaseGotoDlg* dialog)
    {
        AFX_MSGMAP* messageMap = uiq();
        return messageMap;
    }
    /// <summary>
    /// Runs the base init, looks up edit control 1011, passes it to tex with 0 and -1, then to
    /// aaca. Returning 0 from dialog initialization tells Windows not to assign the default focus
    /// itself.
    /// </summary>
    internal static unsafe int GotoDlgOnInitDialog(CBaseGotoDlg* dialog)
    {
        aacb((CDialog*)(dialog));
        CEdit* lineEdit = (CEdit*)(aack((CWnd*)(dialog), 1011));
        tex(lineEdit, 0, -1, 0);
        aaca((CWnd*)(lineEdit));
        int result = 0;
        return result;
    }
    /// <summary>
    /// The upload, overview and new-project dialogs report the same runtime class, from aacf, as
    /// the goto dialog.
    /// </summary>
    internal static unsafe CRuntimeClass* GetUploadDlgBaseClass()
    {
        CRuntimeClass* runtimeClass = aacf();
        return runtimeClass;
    }
    /// <summary>
    /// After the base exchange, binds control 1022 to the string member at offset 168.
    /// </summary>
    internal static unsafe void UploadDlgDoDataExchange(CBaseUploadDlg* dialog, CDataExchange* pDX)
    {
        qdw((CWnd*)(dialog), pDX);
        DDX_Text(pDX, 1022, (ATL.at*)((sbyte*)(dialog) + 168));
    }
    internal static unsafe AFX_MSGMAP* UploadDlgGetMessageMap(CBaseUploadDlg* dialog)
    {
        AFX_MSGMAP* messageMap = ujc();
        return messageMap;
    }
    /// <summary>
    /// 344 is CB_FINDSTRINGEXACT: the whole item text must match. It returns the zero-based match
    /// index, or CB_ERR when nothing matches.
    /// The search starts after nIndexStart.
    /// </summary>
    internal static unsafe int ComboBoxFindStringExact(CComboBox* comboBox, int nIndexStart, sbyte* lpszFind)
    {
        // The window handle is the int at offset 32, the same slot WndGetSafeHwnd reads.
        int index = SendMessage(*(int*)((sbyte*)(comboBox) + 32), 344u, (uint)(nIndexStart), lpszFind);
        return index;
    }
    internal static unsafe CRuntimeClass* GetUploadFilesOverviewDlgBaseClass()
    {
        CRuntimeClass* runtimeClass = aacf();
        return runtimeClass;
    }
    internal static unsafe void UploadFilesOverviewDlgDoDataExchange(CBaseUploadFilesOverviewDlg* dialog, CDataExchange* pDX)
    {
        qdw((CWnd*)(dialog), pDX);
    }
    internal static unsafe AFX_MSGMAP* UploadFilesOverviewDlgGetMessageMap(CBaseUploadFilesOverviewDlg* dialog)
    {
        AFX_MSGMAP* messageMap = ujq();
        return messageMap;
    }
    /// <summary>
    /// The Yes and No handlers close the dialog through aalb with 6 and 7, so the two buttons yield
    /// distinct result codes.
    /// </summary>
    internal static unsafe void UploadFilesOverviewDlgOnYes(CBaseUploadFilesOverviewDlg* dialog)
    {
        aalb((CDialog*)(dialog), 6);
    }
    internal static unsafe void UploadFilesOverviewDlgOnNo(CBaseUploadFilesOverviewDlg* dialog)
    {
        aalb((CDialog*)(dialog), 7);
    }
    /// <summary>
    /// Throws for a negative index or one not below the count at offset 8; for example, index 3 in
    /// a 3-element array throws. The element address is the data pointer at offset 4 plus 4 bytes
    /// per index, so index 2 lies 8 bytes in.
    /// </summary>
    internal static unsafe ATL.at* StringArrayElementAt(CStringArray* array, int nIndex)
    {
        if ((nIndex < 0 || nIndex >= *(int*)((sbyte*)(array) + 8)))
        {
            AfxThrowInvalidArgException();
        }
        ATL.at* element = (ATL.at*)(*(sbyte**)((sbyte*)(array) + 4) + nIndex * 4);
        return element;
    }
    internal static unsafe int ListCtrlInsertItem(CListCtrl* list, int nItem, sbyte* lpszItem)
    {
        // Passes 1 as the second argument, with nItem, the text and zeros for every other
        // argument, and returns whatever ujv reports.
        int index = ujv(list, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
        return index;
    }
    internal static unsafe int StringArrayGetSize(CStringArray* array)
    {
        int size = *(int*)((sbyte*)(array) + 8);
        return size;
    }
    /// <summary>
    /// Reads the count first and passes it to aale as the target index, so the element goes right
    /// after the last one. It returns that index: with 5 elements, the new one sits at index 5.
    /// </summary>
    internal static unsafe int StringArrayAdd(CStringArray* array, ATL.at* newElement)
    {
        int size = *(int*)((sbyte*)(array) + 8);
        aale(array, size, newElement);
        int index = size;
        return index;
    }
    internal static unsafe CRuntimeClass* GetUploadNewProjectDlgBaseClass()
    {
        CRuntimeClass* runtimeClass = aacf();
        return runtimeClass;
    }
    /// <summary>
    /// After the base exchange, binds controls 1025 and 1026 to the string members at offsets 168
    /// and 172, in that order.
    /// </summary>
    internal static unsafe void UploadNewProjectDlgDoDataExchange(CBaseUploadNewProjectDlg* dialog, CDataExchange* pDX)
    {
        qdw((CWnd*)(dialog), pDX);
        DDX_Text(pDX, 1025, (ATL.at*)((sbyte*)(dialog) + 168));
        DDX_Text(pDX, 1026, (ATL.at*)((sbyte*)(dialog) + 172));
    }
    internal static unsafe AFX_MSGMAP* UploadNewProjectDlgGetMessageMap(CBaseUploadNewProjectDlg* dialog)
    {
        AFX_MSGMAP* messageMap = uki();
        return messageMap;
    }
    /// <summary>
    /// For each edit, aacl receives aaaf of the companion member at offset 176 or 180. Then tex
    /// receives the same aaai result for both position arguments. The first edit goes to aaca last,
    /// and returning 0 keeps Windows from assigning the default focus.
    /// </summary>
    internal static unsafe int UploadNewProjectDlgOnInitDialog(CBaseUploadNewProjectDlg* dialog)
    {
        aacb((CDialog*)(dialog));
        CEdit* firstEdit = (CEdit*)(aack((CWnd*)(dialog), 1025));
        CEdit* secondEdit = (CEdit*)(aack((CWnd*)(dialog), 1026));
        aacl((CWnd*)(firstEdit), aaaf((ATL.ct*)((sbyte*)(dialog) + 176)));
        tex(firstEdit, aaai((ATL.ct*)((sbyte*)(dialog) + 176)), aaai((ATL.ct*)((sbyte*)(dialog) + 176)), 0);
        aacl((CWnd*)(secondEdit), aaaf((ATL.ct*)((sbyte*)(dialog) + 180)));
        tex(secondEdit, aaai((ATL.ct*)((sbyte*)(dialog) + 180)), aaai((ATL.ct*)((sbyte*)(dialog) + 180)), 0);
        aaca((CWnd*)(firstEdit));
        int result = 0;
        return result;
    }
    /// <summary>
    /// Forwards to the ANSI Win32 call. A nonzero result means the directory was created; zero
    /// means failure, with details in the thread's last error.
    /// </summary>
    internal static unsafe int CreateDirectory(sbyte* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        int result = CreateDirectoryA(lpPathName, lpSecurityAttributes);
        return result;
    }
    internal static unsafe int WndMessageBox(CWnd* window, sbyte* lpszText, sbyte* lpszCaption, uint nType)
    {
        int result = aalf(window, lpszText, lpszCaption, nType);
        return result;
    }
    /// <summary>
    /// A zero count returns 0 (equal) without calling memcmp, so the pointers are not read in that
    /// case. Otherwise the sign of memcmp's result decides the order.
    /// </summary>
    internal static unsafe int CharTraitsCompare(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        int comparison;
        if ((_Count == 0u))
        {
            comparison = 0;
        }
        else
        {
            comparison = memcmp((void*)(_First1), (void*)(_First2), _Count);
        }
        int result = comparison;
        return result;
    }
    /// <summary>
    /// An empty string returns 0 at once without calling strlen. Otherwise strlen's result is
    /// narrowed to int and then reinterpreted as unsigned.
    /// </summary>
    internal static unsafe uint CharTraitsLength(sbyte* _First)
    {
        int length;
        if ((*_First == 0))
        {
            length = 0;
        }
        else
        {
            length = unchecked((int)strlen(_First));
        }
        uint result = (uint)(length);
        return result;
    }
    /// <summary>
    /// Compares only the first character of each string. StringReverseFind uses it as a cheap first
    /// test before CharTraitsCompare checks the full pattern.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CharTraitsEqual(sbyte* _Left, sbyte* _Right)
    {
        int equal;
        if ((*_Left == *_Right))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }
    internal static unsafe IRNode* InsertNodeDlgGetNode(CXInsertNodeDlg* dialog)
    {
        IRNode* node = qyk((ATL.lu*)((sbyte*)(dialog) + 172));
        return node;
    }
    /// <summary>
    /// The flag is the byte at offset 60; any nonzero byte counts as set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsMacroFlagSet(CMacroInformation* macro)
    {
        bool result = *(byte*)((sbyte*)(macro) + 60) != 0;
        return result;
    }
    internal static unsafe void BaseViewEmptyHandler1(CBaseView* view)
    {
    }
    /// <summary>
    /// Increments the reference count at offset 4 and returns the new value, so a count of 1
    /// becomes 2.
    /// </summary>
    internal static unsafe uint OleCallbackAddRef(REOLECallback* callback)
    {
        *(int*)((sbyte*)(callback) + 4) = *(int*)((sbyte*)(callback) + 4) + 1;
        uint count = (uint)(*(int*)((sbyte*)(callback) + 4));
        return count;
    }
    /// <summary>
    /// Decrements the count and stores it back first. When the count reaches 0, the object is
    /// destroyed with flag 1 so its memory is freed. The returned value comes from a local, so
    /// nothing reads the object after it may have been deleted. A count of 2 returns 1 and keeps
    /// the object.
    /// </summary>
    internal static unsafe uint OleCallbackRelease(REOLECallback* callback)
    {
        REOLECallback* target;
        uint count = (uint)(*(int*)((sbyte*)(callback) + 4) - 1);
        *(int*)((sbyte*)(callback) + 4) = (int)(count);
        if ((count == 0u))
        {
            target = callback;
            void* deleted;
            if ((target != null))
            {
                deleted = OleCallbackDestroy(target, 1u);
            }
            else
            {
                deleted = null;
            }
        }
        return count;
    }
    /// <summary>
    /// This callback and most others here return the same negative HRESULT, which reports failure
    /// to the caller. OleCallbackQueryInsertObject is the only one that returns 0.
    /// </summary>
    internal static unsafe int OleCallbackContextSensitiveHelp(REOLECallback* callback, int fEnterMode)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackDeleteObject(REOLECallback* callback, IOleObject* lpoleobj)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackGetClipboardData(REOLECallback* callback, _charrange* lpchrg, uint reco, IDataObject** lplpdataobj)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackGetContextMenu(REOLECallback* callback, ushort seltype, IOleObject* lpoleobj, _charrange* lpchrg, HMENU__** lphmenu)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackGetDragDropEffect(REOLECallback* callback, int fDrag, uint grfKeyState, uint* pdwEffect)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackGetInPlaceContext(REOLECallback* callback, IOleInPlaceFrame** lplpFrame, IOleInPlaceUIWindow** lplpDoc, tagOIFI* lpFrameInfo)
    {
        int result = -2147467263;
        return result;
    }
    internal static unsafe int OleCallbackQueryAcceptData(REOLECallback* callback, IDataObject* lpdataobj, ushort* lpcfFormat, uint reco, int fReally, void* hMetaPict)
    {
        int result = -2147467263;
        return result;
    }
    /// <summary>
    /// Returns 0, the success code, so every insertion request is accepted.
    /// </summary>
    internal static unsafe int OleCallbackQueryInsertObject(REOLECallback* callback, _GUID* lpclsid, IStorage* lpstg, int cp)
    {
        int result = 0;
        return result;
    }
    internal static unsafe int OleCallbackShowContainerUI(REOLECallback* callback, int fShow)
    {
        int result = -2147467263;
        return result;
    }
    /// <summary>
    /// Calls rqv on the interface viewed as IUnknown and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe IRichEditOleCallback* InitRichEditOleCallback(IRichEditOleCallback* callback)
    {
        rqv((IUnknown*)(callback));
        return callback;
    }
    /// <summary>
    /// Runs ukx on the object, then frees its 8-byte block only when bit 0 of flags is set. It
    /// returns the pointer either way; after a free, that pointer no longer refers to live memory.
    /// </summary>
    internal static unsafe void* OleCallbackDestroy(REOLECallback* callback, uint flags)
    {
        ukx(callback);
        if ((flags & 1u) != 0u)
        {
            delete((void*)(callback), 8u);
        }
        void* result = (void*)(callback);
        return result;
    }
    internal static unsafe AFX_MSGMAP* BaseViewGetMessageMap(CBaseView* view)
    {
        AFX_MSGMAP* messageMap = ult();
        return messageMap;
    }
    /// <summary>
    /// Draws nothing for any graph page.
    /// </summary>
    internal static unsafe void BaseViewPrintGraphPage(CBaseView* view, CDC* __unnamed000, int nNumberGraphPage)
    {
    }
    internal static unsafe void BaseViewEmptyHandler2(CBaseView* view)
    {
    }
    /// <summary>
    /// Maps a document page to a graph page, using the int at offset 308 as the boundary. With
    /// boundary 3, page 5 gives 2, while page 3 or below gives -1. BaseViewToTextPage is the
    /// complement, so each page gets -1 from exactly one of the two mappings.
    /// </summary>
    internal static unsafe int BaseViewToGraphPage(CBaseView* view, int iDocPage)
    {
        int difference = iDocPage - *(int*)((sbyte*)(view) + 308);
        int page;
        if ((difference > 0))
        {
            page = difference;
        }
        else
        {
            page = -1;
        }
        int result = page;
        return result;
    }
    /// <summary>
    /// With boundary 3, pages up to 3 are returned unchanged, and page 4 onward gives -1.
    /// </summary>
    internal static unsafe int BaseViewToTextPage(CBaseView* view, int iDocPage)
    {
        int page;
        if ((iDocPage > *(int*)((sbyte*)(view) + 308)))
        {
            page = -1;
        }
        else
        {
            page = iDocPage;
        }
        return page;
    }
    internal static unsafe int BaseViewOnPreparePrinting(CBaseView* view, CPrintInfo* pInfo)
    {
        int result = aabq((CView*)(view), pInfo);
        return result;
    }
    /// <summary>
    /// Same destroy pattern: cleanup through aalu, then an 8-byte free when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* SvgPrinterDestroy(CSVGPrinter* printer, uint flags)
    {
        aalu(printer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)(printer), 8u);
        }
        void* result = (void*)(printer);
        return result;
    }
    /// <summary>
    /// Cleanup through aalt, then an 80-byte free when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* MacroInformationDestroy(CMacroInformation* macro, uint flags)
    {
        aalt(macro);
        if ((flags & 1u) != 0u)
        {
            delete((void*)(macro), 80u);
        }
        void* result = (void*)(macro);
        return result;
    }
    /// <summary>
    /// Both accessors read the document pointer at offset 128 and return it without any type check.
    /// </summary>
    internal static unsafe CBaseDocument* BaseViewGetDocument(CBaseView* view)
    {
        CBaseDocument* document = *(CBaseDocument**)((sbyte*)(view) + 128);
        return document;
    }
    internal static unsafe CBaseDocument* BaseViewGetDocumentConst(CBaseView* view)
    {
        CBaseDocument* document = *(CBaseDocument**)((sbyte*)(view) + 128);
        return document;
    }
    /// <summary>
    /// When the device context is printing, the print dialog pointer is taken from the first field
    /// of pInfo. Its device mode, obtained through aalo, is applied with DcResetDC so the context
    /// uses those settings. The base preparation in aaln then runs in every case.
    /// </summary>
    internal static unsafe void BaseViewOnPrepareDC(CBaseView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        if ((DcIsPrinting(pDC) != 0))
        {
            _devicemodeA* devMode;
            CPrintDialog* printDialog = *(CPrintDialog**)(pInfo);
            devMode = aalo(printDialog);
            DcResetDC(pDC, devMode);
        }
        aaln((CView*)(view), pDC, pInfo);
    }
    internal static unsafe void BaseViewOnDraw(CBaseView* view, CDC* pDC)
    {
    }
    internal static unsafe void BaseViewOnActivateView(CBaseView* view, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
    }
    /// <summary>
    /// Supplies the set's length from CharTraitsLength and delegates to the four-argument overload.
    /// </summary>
    internal static unsafe uint StringFindLastOf(std.ih* self, sbyte* _Ptr, uint _Off)
    {
        uint position = StringFindLastOf(self, _Ptr, _Off, CharTraitsLength(_Ptr));
        return position;
    }
    internal static unsafe std.ih* StringAssignOperator(std.ih* self, sbyte* _Ptr)
    {
        std.ih* result = StringAssign(self, _Ptr);
        return result;
    }
    /// <summary>
    /// Builds the storage through InitCompressedPair with an empty tag. That chain ends in
    /// InitContainerBase, which does nothing, so the only other work is the qil call.
    /// </summary>
    internal static unsafe std.je* InitStringStorage(std.je* self)
    {
        std._Zero_then_variadic_args_t tag = default(std._Zero_then_variadic_args_t);
        InitCompressedPair((std.jk*)(self), tag);
        return self;
    }
    /// <summary>
    /// Scans backwards for the last position whose character ukp reports a hit for, against the
    /// first _Count characters of _Ptr. The start is _Off clamped to length minus 1, and the scan
    /// walks down to index 0 inclusive. An empty set, an empty string or no hit returns bkz. The
    /// length is read through qgz and the buffer through qhb on each use.
    /// </summary>
    internal static unsafe uint StringFindLastOf(std.ih* self, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint result;
        if (((0u < _Count) && (0u < (uint)(*(int*)(qgz((std.je*)(self)))))))
        {
            uint start;
            if ((_Off < (uint)(*(int*)(qgz((std.je*)(self))))))
            {
                start = _Off;
            }
            else
            {
                start = (uint)(*(int*)(qgz((std.je*)(self))) - 1);
            }
            sbyte* current = (sbyte*)(qhb((std.je*)(self))) + start;
            while (true)
            {
                if ((ukp(_Ptr, _Count, current) != null))
                {
                    result = (uint)(current - (sbyte*)(qhb((std.je*)(self))));
                    return result;
                }
                // Testing for the buffer start before decrementing ends the scan at index 0
                // without stepping the pointer before the buffer.
                if ((current == (sbyte*)(qhb((std.je*)(self)))))
                {
                    break;
                }
                current = current - 1;
            }
        }
        result = bkz;
        return result;
    }
    /// <summary>
    /// Finds the last occurrence of _Ptr's first _Count characters starting at or before _Off. An
    /// empty pattern returns _Off clamped to the length, and a pattern longer than the string
    /// returns bkz. Otherwise the start is clamped to length minus _Count so the pattern fits. For
    /// "abcab", "ab" and a large _Off, the scan starts at 3 and returns 3.
    /// </summary>
    internal static unsafe uint StringReverseFind(std.ih* self, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint result;
        if ((_Count == 0u))
        {
            uint position;
            if ((_Off < (uint)(*(int*)(qgz((std.je*)(self))))))
            {
                position = _Off;
            }
            else
            {
                position = (uint)(*(int*)(qgz((std.je*)(self))));
            }
            result = position;
        }
        else
        {
            if ((_Count <= (uint)(*(int*)(qgz((std.je*)(self))))))
            {
                uint start;
                if ((_Off < (uint)(*(int*)(qgz((std.je*)(self))) - (int)_Count)))
                {
                    start = _Off;
                }
                else
                {
                    start = (uint)(*(int*)(qgz((std.je*)(self)))) - _Count;
                }
                sbyte* current = (sbyte*)(qhb((std.je*)(self))) + start;
                while (true)
                {
                    // The single-character test runs first, so CharTraitsCompare on the whole
                    // pattern is only called when the first characters agree.
                    if ((CharTraitsEqual(current, _Ptr) && (CharTraitsCompare(current, _Ptr, _Count) == 0)))
                    {
                        result = (uint)(current - (sbyte*)(qhb((std.je*)(self))));
                        return result;
                    }
                    if ((current == (sbyte*)(qhb((std.je*)(self)))))
                    {
                        break;
                    }
                    current = current - 1;
                }
            }
            result = bkz;
        }
        return result;
    }
    /// <summary>
    /// Measures _Ptr with CharTraitsLength, then passes the pointer and length to qhd and returns
    /// its result.
    /// </summary>
    internal static unsafe std.ih* StringAssign(std.ih* self, sbyte* _Ptr)
    {
        std.ih* result = qhd(self, _Ptr, CharTraitsLength(_Ptr));
        return result;
    }
    /// <summary>
    /// True only when _Ptr is non-null and lies in the half-open range from the abax buffer start
    /// to start plus the size read through abav. A pointer exactly at the end counts as outside.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringContainsPointer(std.ih* self, sbyte* _Ptr)
    {
        bool inside;
        if ((_Ptr == null || _Ptr < (sbyte*)(abax((std.je*)(self))) || (sbyte*)(abax((std.je*)(self))) + *(int*)(abav((std.je*)(self))) <= _Ptr))
        {
            inside = false;
        }
        else
        {
            inside = true;
        }
        return inside;
    }
    /// <summary>
    /// Initialises the value part through InitStringValue, then calls qil on the same memory; the
    /// tag argument is not read.
    /// </summary>
    internal static unsafe std.jk* InitCompressedPair(std.jk* self, std._Zero_then_variadic_args_t tag)
    {
        InitStringValue((std.iy*)(self));
        qil((std.jj*)(self));
        return self;
    }
    internal static unsafe std.iy* InitStringValue(std.iy* self)
    {
        InitContainerBase((std.jm*)(self));
        return self;
    }
    internal static unsafe std.jm* InitContainerBase(std.jm* self)
    {
        return self;
    }
    /// <summary>
    /// Same append as the other StringArrayAdd overload, but passes a raw character pointer to
    /// aale.
    /// </summary>
    internal static unsafe int StringArrayAdd(CStringArray* array, sbyte* newElement)
    {
        int size = *(int*)((sbyte*)(array) + 8);
        aale(array, size, newElement);
        int index = size;
        return index;
    }
    internal static unsafe int DcDrawText(CDC* dc, ATL.at* str, tagRECT* lpRect, uint nFormat)
    {
        int result = unz(dc, str, lpRect, nFormat);
        return result;
    }
    /// <summary>
    /// Resets the handle at offset 8 with the new device mode. A non-null return from ResetDCA maps
    /// to 1, and null maps to 0.
    /// </summary>
    internal static unsafe int DcResetDC(CDC* dc, _devicemodeA* lpDevMode)
    {
        int reset;
        if ((ResetDCA(*(int*)((sbyte*)(dc) + 8), lpDevMode) != null))
        {
            reset = 1;
        }
        else
        {
            reset = 0;
        }
        int result = reset;
        return result;
    }
    /// <summary>
    /// Returns the int at offset 12 as the printing flag; any nonzero value counts as printing.
    /// </summary>
    internal static unsafe int DcIsPrinting(CDC* dc)
    {
        int printing = *(int*)((sbyte*)(dc) + 12);
        return printing;
    }
    /// <summary>
    /// These rich edit wrappers send their message to the control's window handle at offset 32 and
    /// return SendMessage's result.
    /// </summary>
    internal static unsafe int RichEditDisplayBand(CRichEditCtrl* richEdit, tagRECT* pDisplayRect)
    {
        int result = SendMessage(*(int*)((sbyte*)(richEdit) + 32), 1075u, 0u, pDisplayRect);
        return result;
    }
    internal static unsafe int RichEditFormatRange(CRichEditCtrl* richEdit, _formatrange* pfr, int bDisplay)
    {
        int result = SendMessage(*(int*)((sbyte*)(richEdit) + 32), 1081u, (uint)(bDisplay), pfr);
        return result;
    }
    /// <summary>
    /// The target device is passed as the int at offset 4 of the device context, not the offset-8
    /// handle used by DcResetDC and DcLPtoDP.
    /// </summary>
    internal static unsafe int RichEditSetTargetDevice(CRichEditCtrl* richEdit, CDC* dc, int lLineWidth)
    {
        int result = SendMessage(*(int*)((sbyte*)(richEdit) + 32), 1096u, (uint)(*(int*)((sbyte*)(dc) + 4)), lLineWidth);
        return result;
    }
    /// <summary>
    /// A RECT is laid out as two POINTs, so a count of 2 converts both the top-left and
    /// bottom-right corners in place.
    /// </summary>
    internal static unsafe void DcLPtoDP(CDC* dc, tagRECT* lpRect)
    {
        LPtoDP(*(int*)((sbyte*)(dc) + 8), (tagPOINT*)(lpRect), 2);
    }
    internal static unsafe int RichEditStreamIn(CRichEditCtrl* richEdit, int nFormat, _editstream* es)
    {
        int result = SendMessage(*(int*)((sbyte*)(richEdit) + 32), 1097u, (uint)(nFormat), es);
        return result;
    }
    internal static unsafe int RichEditSetOleCallback(CRichEditCtrl* richEdit, IRichEditOleCallback* pCallback)
    {
        int result = SendMessage(*(int*)((sbyte*)(richEdit) + 32), 1094u, 0u, pCallback);
        return result;
    }
    /// <summary>
    /// Stores the 64-bit value in the first eight bytes and returns the same object.
    /// </summary>
    internal static unsafe ATL.CTime* InitTime(ATL.CTime* time, long value)
    {
        *(long*)(time) = value;
        return time;
    }
    /// <summary>
    /// _time64 with a null argument returns the current time, which InitTime then stores.
    /// </summary>
    internal static unsafe ATL.CTime* InitCurrentTime(ATL.CTime* time)
    {
        InitTime(time, _time64(0));
        ATL.CTime* result = time;
        return result;
    }
    /// <summary>
    /// Writes fSet into the int at offset 500.
    /// </summary>
    internal static unsafe void ILEditViewSetFlag(CILEditView* view, int fSet)
    {
        *(int*)((sbyte*)(view) + 500) = fSet;
    }
    internal static unsafe CRuntimeClass* GetChildFrameTrippleBaseClass()
    {
        CRuntimeClass* runtimeClass = uqm();
        return runtimeClass;
    }
    internal static unsafe AFX_MSGMAP* ChildFrameTrippleGetMessageMap(CChildFrameTripple* frame)
    {
        AFX_MSGMAP* messageMap = uov();
        return messageMap;
    }
    /// <summary>
    /// Accepts the command update and changes nothing.
    /// </summary>
    internal static unsafe void ChildFrameTrippleOnUpdateCommand(CChildFrameTripple* frame, CCmdUI* pCmdUI_p)
    {
    }
    /// <summary>
    /// The frame keeps two modified flags, the first at offset 2024 and the second at 2028; each
    /// setter and getter pairs by these offsets.
    /// </summary>
    internal static unsafe void ChildFrameTrippleSetModifiedSecond(CChildFrameTripple* frame, int isModified)
    {
        *(int*)((sbyte*)(frame) + 2028) = isModified;
    }
    internal static unsafe int ChildFrameTrippleGetModifiedSecond(CChildFrameTripple* frame)
    {
        int modified = *(int*)((sbyte*)(frame) + 2028);
        return modified;
    }
    internal static unsafe void ChildFrameTrippleSetModifiedFirst(CChildFrameTripple* frame, int isModified)
    {
        *(int*)((sbyte*)(frame) + 2024) = isModified;
    }
    internal static unsafe int ChildFrameTrippleGetModifiedFirst(CChildFrameTripple* frame)
    {
        int modified = *(int*)((sbyte*)(frame) + 2024);
        return modified;
    }
    /// <summary>
    /// Forwards every argument unchanged to aams, with the frame viewed as a plain MDI child.
    /// </summary>
    internal static unsafe int ChildFrameTrippleCreate(CChildFrameTripple* frame, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CMDIFrameWnd* pParentWnd, CCreateContext* pContext)
    {
        int result = aams((CMDIChildWnd*)(frame), lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, pContext);
        return result;
    }
    /// <summary>
    /// Returns 0 if aamr rejects the create structure. Otherwise it clears bit 0x4000 of the style
    /// field at offset 32 (the mask -16385 is that bit's complement) and returns 1.
    /// </summary>
    internal static unsafe int ChildFrameTripplePreCreateWindow(CChildFrameTripple* frame, tagCREATESTRUCTA* cs)
    {
        int result;
        if ((aamr((CMDIChildWndEx*)(frame), cs) == 0))
        {
            result = 0;
        }
        else
        {
            *(int*)((sbyte*)(cs) + 32) = *(int*)((sbyte*)(cs) + 32) & -16385;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// The splitter is embedded at offset 1760. Before any bounds test, the pane at row 1, column 0
    /// is fetched and passed to aait with 1, so this happens even when the result is null. The
    /// result is null when row exceeds the row count or col exceeds the column count.
    /// </summary>
    internal static unsafe CWnd* ChildFrameTrippleGetPane(CChildFrameTripple* frame, int row, int col)
    {
        CWnd* pane;
        CSfceditView* editView = (CSfceditView*)(aamy((CSplitterWnd*)((sbyte*)(frame) + 1760), 1, 0));
        aait((CFrameWnd*)(frame), (CView*)(editView), 1);
        if ((row > SplitterGetRowCount((CSplitterWnd*)((sbyte*)(frame) + 1760))))
        {
            pane = null;
        }
        else
        {
            if ((col > SplitterGetColumnCount((CSplitterWnd*)((sbyte*)(frame) + 1760))))
            {
                pane = null;
            }
            else
            {
                pane = aamy((CSplitterWnd*)((sbyte*)(frame) + 1760), row, col);
            }
        }
        return pane;
    }
    /// <summary>
    /// Returns the pane at row 1, column 0 as the edit view, without checking its type.
    /// </summary>
    internal static unsafe CSfceditView* ChildFrameTrippleGetEditView(CChildFrameTripple* frame)
    {
        CSfceditView* result;
        CSfceditView* editView = (CSfceditView*)(aamy((CSplitterWnd*)((sbyte*)(frame) + 1760), 1, 0));
        result = editView;
        return result;
    }
    /// <summary>
    /// Returns the address of the splitter embedded in the frame, not a separate object.
    /// </summary>
    internal static unsafe CSplitterWnd* ChildFrameTrippleGetSplitter(CChildFrameTripple* frame)
    {
        CSplitterWnd* splitter = (CSplitterWnd*)((sbyte*)(frame) + 1760);
        return splitter;
    }
    internal static unsafe void ChildFrameTrippleOnMenu(CChildFrameTripple* frame, int menu_id)
    {
    }
    /// <summary>
    /// Passes the edit view from row 1, column 0 to sxb.
    /// </summary>
    internal static unsafe void ChildFrameTrippleRefreshEditView(CChildFrameTripple* frame)
    {
        sxb(ChildFrameTrippleGetEditView(frame));
    }
    /// <summary>
    /// When the message field at offset 4 is 0x100, its parameter at offset 8 is 0x75, and
    /// GetKeyState for key 16 reports it held down, upb runs on the frame. The message then still
    /// goes to aamq in every case, so the key is not consumed here.
    /// </summary>
    internal static unsafe int ChildFrameTripplePreTranslateMessage(CChildFrameTripple* frame, tagMSG* pMsg)
    {
        if ((*(int*)((sbyte*)(pMsg) + 4) == 0x100) && (*(int*)((sbyte*)(pMsg) + 8) == 0x75))
        {
            if (((GetKeyState(16) & unchecked((int)0xffff0000)) != 0))
            {
                upb(frame);
            }
        }
        int result = aamq((CMDIChildWndEx*)(frame), pMsg);
        return result;
    }
    /// <summary>
    /// Supplies no bitmap for either preview, so callers always get null.
    /// </summary>
    internal static unsafe HBITMAP__* MdiChildGetIconicLivePreviewBitmap(CMDIChildWndEx* frame, int bIsMDIChildActive, CPoint* ptLocation)
    {
        HBITMAP__* bitmap = null;
        return bitmap;
    }
    internal static unsafe HBITMAP__* MdiChildGetIconicThumbnail(CMDIChildWndEx* frame, int nWidth, int nHeight)
    {
        HBITMAP__* bitmap = null;
        return bitmap;
    }
    /// <summary>
    /// Fixed query answers: both Enabled variants return 1, while MdiChildQueryDisabled and the
    /// toolbar button query return 0.
    /// </summary>
    internal static unsafe int MdiChildQueryEnabledFirst(CMDIChildWndEx* frame)
    {
        int result = 1;
        return result;
    }
    internal static unsafe int MdiChildQueryDisabled(CMDIChildWndEx* frame)
    {
        int result = 0;
        return result;
    }
    internal static unsafe int MdiChildQueryEnabledSecond(CMDIChildWndEx* frame)
    {
        int result = 1;
        return result;
    }
    internal static unsafe int MdiChildQueryToolBarButton(CMDIChildWndEx* frame, CMFCToolBarButton* button, ATL.at* text)
    {
        int result = 0;
        return result;
    }
    /// <summary>
    /// The splitter's column count is the int at offset 176, and its row count is at 172.
    /// </summary>
    internal static unsafe int SplitterGetColumnCount(CSplitterWnd* splitter)
    {
        int count = *(int*)((sbyte*)(splitter) + 176);
        return count;
    }
    internal static unsafe int SplitterGetRowCount(CSplitterWnd* splitter)
    {
        int count = *(int*)((sbyte*)(splitter) + 172);
        return count;
    }
    /// <summary>
    /// Zeroes all 20 bytes, so every field of the context starts null or zero.
    /// </summary>
    internal static unsafe CCreateContext* InitCreateContext(CCreateContext* context)
    {
        memset((void*)(context), 0, 20u);
        return context;
    }
    /// <summary>
    /// Fetches the system menu for the window handle at offset 32 and returns aamu's result for it.
    /// </summary>
    internal static unsafe CMenu* WndGetSystemMenu(CWnd* window, int bRevert)
    {
        CMenu* menu = aamu(GetSystemMenu(*(int*)((sbyte*)(window) + 32), bRevert));
        return menu;
    }
    /// <summary>
    /// A null menu yields a null handle; otherwise the handle is the int at offset 4.
    /// </summary>
    internal static unsafe HMENU__* MenuGetSafeHandle(CMenu* menu)
    {
        int handleValue;
        if ((menu != null))
        {
            handleValue = *(int*)((sbyte*)(menu) + 4);
        }
        else
        {
            handleValue = 0;
        }
        HMENU__* handle = (HMENU__*)(handleValue);
        return handle;
    }
    /// <summary>
    /// Finds the module holding the resource with AfxFindResourceHandle and loads the menu with
    /// LoadMenuW, using the ID as an integer resource name. It passes the loaded handle to aamv and
    /// returns aamv's result.
    /// </summary>
    internal static unsafe int MenuLoadMenu(CMenu* menu, uint nIDResource)
    {
        int result = aamv(menu, LoadMenuW(AfxFindResourceHandle((ushort)(nIDResource), 4), (ushort)(nIDResource)));
        return result;
    }
    internal static unsafe CRuntimeClass* GetChildFrameBaseClass()
    {
        CRuntimeClass* runtimeClass = aani();
        return runtimeClass;
    }
    internal static unsafe AFX_MSGMAP* ChildFrameGetMessageMap(CChildFrame* frame)
    {
        AFX_MSGMAP* messageMap = uqp();
        return messageMap;
    }
    internal static unsafe int ChildFrameCreate(CChildFrame* frame, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CMDIFrameWnd* pParentWnd, CCreateContext* pContext)
    {
        int result = aams((CMDIChildWnd*)(frame), lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, pContext);
        return result;
    }
    /// <summary>
    /// Applies the same style adjustment as ChildFrameTripplePreCreateWindow.
    /// </summary>
    internal static unsafe int ChildFramePreCreateWindow(CChildFrame* frame, tagCREATESTRUCTA* cs)
    {
        int result;
        if ((aamr((CMDIChildWndEx*)(frame), cs) == 0))
        {
            result = 0;
        }
        else
        {
            *(int*)((sbyte*)(cs) + 32) = *(int*)((sbyte*)(cs) + 32) & -16385;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// A message 0x105 whose parameter is 18 triggers aaca on the frame and returns 1, so aamq
    /// never sees it. Every other message goes to aamq.
    /// </summary>
    internal static unsafe int ChildFramePreTranslateMessage(CChildFrame* frame, tagMSG* pMsg)
    {
        int result;
        if ((*(int*)((sbyte*)(pMsg) + 4) == 0x105) && (18 == *(int*)((sbyte*)(pMsg) + 8)))
        {
            aaca((CWnd*)(frame));
            result = 1;
        }
        else
        {
            result = aamq((CMDIChildWndEx*)(frame), pMsg);
        }
        return result;
    }
    /// <summary>
    /// A null window yields a null handle; otherwise the handle is the int at offset 32.
    /// </summary>
    internal static unsafe HWND__* WndGetSafeHwnd(CWnd* window)
    {
        int handleValue;
        if ((window != null))
        {
            handleValue = *(int*)((sbyte*)(window) + 32);
        }
        else
        {
            handleValue = 0;
        }
        HWND__* handle = (HWND__*)(handleValue);
        return handle;
    }
    /// <summary>
    /// Calls aand on the application object. The cursor object is never written and is returned
    /// unchanged.
    /// </summary>
    internal static unsafe CWaitCursor* InitWaitCursor(CWaitCursor* cursor)
    {
        aand((CCmdTarget*)(AfxGetApp()));
        return cursor;
    }
    internal static unsafe CRuntimeClass* GetChildFrmSingleViewBaseClass()
    {
        CRuntimeClass* runtimeClass = aani();
        return runtimeClass;
    }
    internal static unsafe int ChildFrmSingleViewOnCreateClient(CChildFrmSingleView* frame, tagCREATESTRUCTA* lpcs, CCreateContext* pContext)
    {
        int result;
        int created = aanm((CFrameWnd*)(frame), lpcs, pContext);
        result = created;
        return result;
    }
    internal static unsafe int ChildFrmSingleViewCreate(CChildFrmSingleView* frame, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CMDIFrameWnd* pParentWnd, CCreateContext* pContext)
    {
        int result = aams((CMDIChildWnd*)(frame), lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, pContext);
        return result;
    }
    /// <summary>
    /// Any result from aanl other than -1 becomes 0, so callers only ever see -1 or 0.
    /// </summary>
    internal static unsafe int ChildFrmSingleViewOnCreate(CChildFrmSingleView* frame, tagCREATESTRUCTA* lpCreateStruct)
    {
        int result;
        if ((aanl((CMDIChildWndEx*)(frame), lpCreateStruct) == -1))
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Unlike the other two frames, this one leaves the style untouched and only maps aamr's result
    /// to 0 or 1.
    /// </summary>
    internal static unsafe int ChildFrmSingleViewPreCreateWindow(CChildFrmSingleView* frame, tagCREATESTRUCTA* cs)
    {
        int result;
        if ((aamr((CMDIChildWndEx*)(frame), cs) == 0))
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
    /// These three frame handlers forward to aaet, aank and aanj respectively.
    /// </summary>
    internal static unsafe void ChildFrmSingleViewFrameHandlerFirst(CChildFrmSingleView* frame)
    {
        aaet((CFrameWnd*)(frame));
    }
    internal static unsafe void ChildFrmSingleViewFrameHandlerSecond(CChildFrmSingleView* frame)
    {
        aank((CFrameWnd*)(frame));
    }
    internal static unsafe void ChildFrmSingleViewChildHandler(CChildFrmSingleView* frame)
    {
        aanj((CMDIChildWndEx*)(frame));
    }
    internal static unsafe AFX_MSGMAP* ChildFrmSingleViewGetMessageMap(CChildFrmSingleView* frame)
    {
        AFX_MSGMAP* messageMap = usc();
        return messageMap;
    }
}
