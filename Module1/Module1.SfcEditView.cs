internal partial class Module1
{
    /// <summary>
    /// Returns the tag it was given and ignores the first and last arguments, so the result depends
    /// only on the tag passed in.
    /// </summary>
    internal static unsafe std._Really_trivial_ptr_iterator_tag* sjh(std._Really_trivial_ptr_iterator_tag* tag, CSfcDrawTextOp.CResultListItemType*** first, CSfcDrawTextOp.CResultListItemType*** last)
    {
        std._Really_trivial_ptr_iterator_tag* result = tag;
        return result;
    }

    /// <summary>
    /// Copies the pointer range [_First, _Last) to _Dest through sjp and returns the end of the
    /// written range. The tag parameter is not read.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType** sji(CSfcDrawTextOp.CResultListItemType** _First, CSfcDrawTextOp.CResultListItemType** _Last, CSfcDrawTextOp.CResultListItemType** _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
    {
        CSfcDrawTextOp.CResultListItemType** result = sjp(_First, _Last, _Dest);
        return result;
    }

    /// <summary>
    /// Builds one element at _Ptr from value. siw is applied to value here and again inside sjq
    /// before the 4-byte copy is made.
    /// </summary>
    internal static unsafe void sjj(std.ajj* _Al, CSfcDrawTextOp.CResultListItemType** _Ptr, CSfcDrawTextOp.CResultListItemType** value)
    {
        sjq(_Al, _Ptr, siw(value));
    }

    internal static unsafe void sjk(CSfcDrawTextOp.CResultListItemType** first, CSfcDrawTextOp.CResultListItemType** last, std.ajg* allocator, std.ew tag)
    {
    }

    /// <summary>
    /// Reads the element pointer stored in the first 4 bytes of the iterator object and returns it.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType** sjm(std.ajc* iterator)
    {
        CSfcDrawTextOp.CResultListItemType** result = *(CSfcDrawTextOp.CResultListItemType***)iterator;
        return result;
    }

    /// <summary>
    /// Overwrites the iterator's stored position with _Right and returns the same iterator, so
    /// calls can be chained.
    /// </summary>
    internal static unsafe std.ajc* sjn(std.ajc* iterator, CSfcDrawTextOp.CResultListItemType** _Right)
    {
        *(CSfcDrawTextOp.CResultListItemType***)iterator = _Right;
        std.ajc* result = iterator;
        return result;
    }

    /// <summary>
    /// Linear search that compares each 4-byte slot in [_First, _Last) with the 4-byte value at
    /// _Val. It advances 4 bytes per step, so it assumes 32-bit pointers. It returns the first
    /// match, or _Last when nothing matches or the range is empty. Example: slots {A, B, C} with
    /// *_Val == B stop on the second slot.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType** sjo(CSfcDrawTextOp.CResultListItemType** _First, CSfcDrawTextOp.CResultListItemType** _Last, CSfcDrawTextOp.CResultListItemType** _Val, std.ex __unnamed003)
    {
        while (_First != _Last && *(int*)_First != *(int*)_Val)
        {
            _First = (CSfcDrawTextOp.CResultListItemType**)((nint)_First + 4);
        }
        CSfcDrawTextOp.CResultListItemType** result = _First;
        return result;
    }

    /// <summary>
    /// Copies the range byte for byte with memmove, so overlapping source and destination ranges
    /// are handled. It returns the address just past the last byte written. Example: three 4-byte
    /// slots give a byteCount of 12 and a result of _Dest + 12. An empty range copies nothing and
    /// returns _Dest.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType** sjp(CSfcDrawTextOp.CResultListItemType** _First, CSfcDrawTextOp.CResultListItemType** _Last, CSfcDrawTextOp.CResultListItemType** _Dest)
    {
        uint byteCount;
        sbyte* destination;
        sbyte* source = (sbyte*)_First;
        CSfcDrawTextOp.CResultListItemType** end;
        sbyte* sourceEnd = (sbyte*)_Last;
        destination = (sbyte*)_Dest;
        // The byte distance is cut to 32 bits, so a range with _Last before _First would produce a
        // huge unsigned count.
        byteCount = (uint)((int)((nint)sourceEnd - (nint)source));
        memmove((void*)destination, (void*)source, byteCount);
        end = (CSfcDrawTextOp.CResultListItemType**)((nint)destination + (int)byteCount);
        return end;
    }

    internal static unsafe void sjq(std.ajj* allocator, CSfcDrawTextOp.CResultListItemType** _Ptr, CSfcDrawTextOp.CResultListItemType** value)
    {
        // Gets a 4-byte slot at _Ptr from @new and writes the value only when a non-null slot
        // comes back.
        CSfcDrawTextOp.CResultListItemType** element = (CSfcDrawTextOp.CResultListItemType**)@new(4u, (void*)_Ptr);
        if (element != null)
        {
            *(int*)element = *(int*)siw(value);
        }
    }

    internal static unsafe CSfcDrawTextOp.CResultListItemType** sjr(CSfcDrawTextOp.CResultListItemType** _Src)
    {
        CSfcDrawTextOp.CResultListItemType** result = _Src;
        return result;
    }

    /// <summary>
    /// Stores _Src through _Dest and returns _Dest, so the caller can use the updated location.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType*** sjt(CSfcDrawTextOp.CResultListItemType*** _Dest, CSfcDrawTextOp.CResultListItemType** _Src)
    {
        *_Dest = _Src;
        CSfcDrawTextOp.CResultListItemType*** result = _Dest;
        return result;
    }

    /// <summary>
    /// Same copy as sji. The allocator and tag arguments are ignored, and the work goes through
    /// sjp.
    /// </summary>
    internal static unsafe CSfcDrawTextOp.CResultListItemType** sju(CSfcDrawTextOp.CResultListItemType** _First, CSfcDrawTextOp.CResultListItemType** _Last, CSfcDrawTextOp.CResultListItemType** _Dest, std.ajg* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.ew __unnamed005)
    {
        CSfcDrawTextOp.CResultListItemType** result = sjp(_First, _Last, _Dest);
        return result;
    }

    /// <summary>
    /// Height is the value at offset 12 minus the value at offset 4 (bottom minus top). Example: a
    /// rect of {10, 20, 110, 70} gives 70 - 20 = 50. The result is negative when the rect is
    /// inverted.
    /// </summary>
    internal static unsafe int sjv(CRect* rect)
    {
        int height = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        return height;
    }

    /// <summary>
    /// Width is the value at offset 8 minus the value at offset 0 (right minus left). Example: {10,
    /// 20, 110, 70} gives 110 - 10 = 100.
    /// </summary>
    internal static unsafe int sjw(CRect* rect)
    {
        int width = *(int*)((nint)rect + 8) - *(int*)rect;
        return width;
    }

    /// <summary>
    /// Copies lpSrcRect into rect with CopyRect and returns rect, so it can be used inside an
    /// expression.
    /// </summary>
    internal static unsafe CRect* qmb(CRect* rect, tagRECT* lpSrcRect)
    {
        CopyRect((tagRECT*)rect, lpSrcRect);
        return rect;
    }

    /// <summary>
    /// Creates the control window through aadv, using sjx for the class argument. The name-like
    /// second parameter and the creation context are ignored, and the persistence arguments are
    /// passed as null/0/null.
    /// </summary>
    internal static unsafe int sjy(CSfceditcontrol* control, sbyte* __unnamed000, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* __unnamed006)
    {
        int result = aadv((CWnd*)control, sjx(control), lpszWindowName, dwStyle, rect, pParentWnd, nID, null, 0, null);
        return result;
    }

    internal static unsafe void skc(CSfceditcontrol* control)
    {
        aaak((CWnd*)control);
    }

    internal static unsafe CRuntimeClass* skd()
    {
        CRuntimeClass* runtimeClass = aaam();
        return runtimeClass;
    }

    /// <summary>
    /// The methods from here through sno all forward to aadu with the same trailing arguments 1, 0,
    /// 0, 0. They differ only in the first number, and aadu decides what that number selects.
    /// </summary>
    internal static unsafe void skg(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 1, 1, 0, 0, 0);
    }

    internal static unsafe void skh(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 2, 1, 0, 0, 0);
    }

    internal static unsafe void ski(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 3, 1, 0, 0, 0);
    }

    internal static unsafe void skj(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 4, 1, 0, 0, 0);
    }

    internal static unsafe void skl(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 6, 1, 0, 0, 0);
    }

    internal static unsafe void skm(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 7, 1, 0, 0, 0);
    }

    internal static unsafe void skn(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 8, 1, 0, 0, 0);
    }

    internal static unsafe void skt(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 14, 1, 0, 0, 0);
    }

    internal static unsafe void sku(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 15, 1, 0, 0, 0);
    }

    internal static unsafe void skv(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 16, 1, 0, 0, 0);
    }

    internal static unsafe void skw(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 17, 1, 0, 0, 0);
    }

    internal static unsafe void skx(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 18, 1, 0, 0, 0);
    }

    internal static unsafe void sky(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 19, 1, 0, 0, 0);
    }

    internal static unsafe void skz(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 20, 1, 0, 0, 0);
    }

    internal static unsafe void sla(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 21, 1, 0, 0, 0);
    }

    internal static unsafe void slb(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 22, 1, 0, 0, 0);
    }

    internal static unsafe void sld(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 24, 1, 0, 0, 0);
    }

    internal static unsafe void sle(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 25, 1, 0, 0, 0);
    }

    internal static unsafe void slg(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 27, 1, 0, 0, 0);
    }

    internal static unsafe void slh(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 28, 1, 0, 0, 0);
    }

    internal static unsafe void sli(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 29, 1, 0, 0, 0);
    }

    internal static unsafe void slj(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 30, 1, 0, 0, 0);
    }

    internal static unsafe void slk(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 31, 1, 0, 0, 0);
    }

    internal static unsafe void sll(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 32, 1, 0, 0, 0);
    }

    internal static unsafe void slm(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 33, 1, 0, 0, 0);
    }

    internal static unsafe void sln(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 34, 1, 0, 0, 0);
    }

    internal static unsafe void slo(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 35, 1, 0, 0, 0);
    }

    internal static unsafe void slp(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 36, 1, 0, 0, 0);
    }

    internal static unsafe void smj(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 56, 1, 0, 0, 0);
    }

    internal static unsafe void sms(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 65, 1, 0, 0, 0);
    }

    internal static unsafe void smt(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 66, 1, 0, 0, 0);
    }

    internal static unsafe void snh(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 80, 1, 0, 0, 0);
    }

    internal static unsafe void sni(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 81, 1, 0, 0, 0);
    }

    internal static unsafe void snn(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 86, 1, 0, 0, 0);
    }

    internal static unsafe void sno(CSfceditcontrol* control)
    {
        aadu((CWnd*)control, 87, 1, 0, 0, 0);
    }

    /// <summary>
    /// Points the converter's buffer field (offset 0) at the converter's own inline area starting
    /// at offset 4, then converts psz into it. The buffer field must start out this way, because
    /// soo and sor treat that inline address as the fixed buffer that must never be freed.
    /// </summary>
    internal static unsafe ATL.io* son(ATL.io* converter, char* psz, uint nCodePage)
    {
        *(int*)converter = (int)((nint)converter + 4);
        soq(converter, psz, nCodePage);
        return converter;
    }

    /// <summary>
    /// Makes *ppBuff able to hold nLength bytes. Up to nFixedBufferLength bytes it uses the
    /// caller's fixed buffer, and above that a zeroed heap block. Null pointers and a negative
    /// length are reported through qwy before any buffer is touched.
    /// </summary>
    internal static unsafe void soo(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            qwy(-2147024809);
        }
        if (nLength < 0)
        {
            qwy(-2147024809);
        }
        if (pszFixedBuffer == null)
        {
            qwy(-2147024809);
        }
        // The buffer is already on the heap, so it is either resized with _recalloc or freed in
        // favour of the fixed buffer. Example: with a 128-byte fixed buffer, a new length of 200
        // resizes the heap block and a length of 100 frees it and goes back inline.
        if (*ppBuff != pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                // The result goes to a temporary first. If _recalloc fails, the old heap block is
                // still owned through *ppBuff and is not lost.
                sbyte* newBuffer = (sbyte*)_recalloc(*ppBuff, (uint)nLength, 1u);
                if (newBuffer == null)
                {
                    qwy(-2147024882);
                }
                *ppBuff = newBuffer;
            }
            else
            {
                free(*ppBuff);
                *ppBuff = pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *ppBuff = (sbyte*)calloc((uint)nLength, 1u);
        }
        else
        {
            *ppBuff = pszFixedBuffer;
        }
        // This final check catches a failed calloc on the branch that started from the fixed
        // buffer.
        if (*ppBuff == null)
        {
            qwy(-2147024882);
        }
    }

    /// <summary>
    /// Turns the calling thread's last Win32 error into an HRESULT and reports it through qwy. It
    /// must be called right after the failing API, before anything else can change the last error.
    /// </summary>
    internal static void sop()
    {
        uint lastError = GetLastError();
        qwy(HRESULT_FROM_WIN32(lastError));
    }

    /// <summary>
    /// Converts the wide string psz to the code page nConvertCodePage. The result lands in the
    /// buffer soo manages, the 128-byte inline area at offset 4 or a heap block. A null psz stores
    /// a null buffer pointer and converts nothing.
    /// </summary>
    internal static unsafe void soq(ATL.io* converter, char* psz, uint nConvertCodePage)
    {
        if (psz == null)
        {
            *(int*)converter = 0;
        }
        else
        {
            int bufferSize;
            int length = (int)wcslen(psz) + 1;
            // The first guess allows 4 bytes per UTF-16 unit, terminator included. Example: "abc"
            // gives a length of 4 and 16 bytes. Any string of up to 31 characters fits in the
            // 128-byte inline buffer.
            bufferSize = length * 4;
            soo((sbyte**)converter, bufferSize, (sbyte*)((nint)converter + 4), 128);
            bool failed = 0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(sbyte**)converter, bufferSize, null, null);
            // Error 122 is the case that gets a second attempt. The code asks WideCharToMultiByte
            // for the exact size (null output, size 0), resizes the buffer and converts again. Any
            // other failure goes straight to error reporting.
            if (failed && GetLastError() == 122u)
            {
                bufferSize = WideCharToMultiByte(nConvertCodePage, 0u, psz, length, null, 0, null, null);
                soo((sbyte**)converter, bufferSize, (sbyte*)((nint)converter + 4), 128);
                failed = 0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(sbyte**)converter, bufferSize, null, null);
            }
            if (failed)
            {
                // After a failure, any heap buffer is released before the error is reported. The
                // inline buffer stays in place.
                sor(*(sbyte**)converter, (sbyte*)((nint)converter + 4), 128);
                sop();
            }
        }
    }

    /// <summary>
    /// Frees pBuff only when it is not the fixed buffer, because the fixed buffer lives inside its
    /// owning object and must never be passed to free.
    /// </summary>
    internal static unsafe void sor(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if ((nint)pBuff != (nint)pszFixedBuffer)
        {
            free((void*)pBuff);
        }
    }

    /// <summary>
    /// Releases the converter's buffer the same way the failure path in soq does. Calling it on a
    /// converter whose buffer is still inline does nothing.
    /// </summary>
    internal static unsafe void sos(ATL.io* converter)
    {
        sor(*(sbyte**)converter, (sbyte*)((nint)converter + 4), 128);
    }

    internal static unsafe void sot(CSyVarEd* editor)
    {
        aadu((CWnd*)editor, 38, 1, 0, 0, 0);
    }

    /// <summary>
    /// Returns the IRProject pointer held in the smart-pointer field at offset 48200 of the main
    /// frame. It does not add a reference.
    /// </summary>
    internal static unsafe IRProject* sou(CMainFrame* mainFrame)
    {
        IRProject* project = sro((ATL.fz*)((nint)mainFrame + 48200));
        return project;
    }

    /// <summary>
    /// The edit control is embedded in the view at offset 376 rather than held by pointer, so the
    /// address is computed, not loaded. The view methods below use this same offset directly.
    /// </summary>
    internal static unsafe CSfceditcontrol* sov(CSfceditView* view)
    {
        CSfceditcontrol* control = (CSfceditcontrol*)((nint)view + 376);
        return control;
    }

    /// <summary>
    /// Returns converter unchanged. other is not copied or read.
    /// </summary>
    internal static unsafe CPadtStringVoidConverter* soy(CPadtStringVoidConverter* converter, CPadtStringVoidConverter* other)
    {
        CPadtStringVoidConverter* result = converter;
        return result;
    }

    /// <summary>
    /// Runs the cleanup in sox, then releases the object's 4-byte memory only when bit 0 of flags
    /// is set. Without that bit the object is cleaned up but its storage stays with the caller. The
    /// original pointer is returned either way.
    /// </summary>
    internal static unsafe void* soz(CPadtStringVoidConverter* converter, uint flags)
    {
        sox(converter);
        if ((flags & 1u) != 0u)
        {
            delete((void*)converter, 4u);
        }
        void* result = (void*)converter;
        return result;
    }

    internal static unsafe CRuntimeClass* spc()
    {
        CRuntimeClass* runtimeClass = ufx();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* spf(CSfceditDoc* document)
    {
        AFX_MSGMAP* messageMap = spg();
        return messageMap;
    }

    internal static unsafe void spo(ATL.fw* pointer)
    {
        srk((ATL.fv*)pointer);
    }

    /// <summary>
    /// Returns 1 only when snc reports a nonzero state for the view's control and ugh then succeeds
    /// on the document. If snc returns 0, nothing else happens and the result is 0. Otherwise smr
    /// and aaha run first in that order, so their effects happen even when ugh then reports 0.
    /// </summary>
    internal static unsafe int spq(CSfceditDoc* document)
    {
        int result;
        CSfceditcontrol* control;
        CSfceditView* view = spw(document);
        control = sov(view);
        if (snc(control) == 0)
        {
            result = 0;
        }
        else
        {
            smr(control, 0);
            aaha((CDocument*)document, (CView*)view, 0, 0);
            if (ugh((CBaseDocument*)document) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Only the archive is passed to qjw. The document argument is not used.
    /// </summary>
    internal static unsafe void spt(CSfceditDoc* document, CArchive* ar)
    {
        qjw(ar);
    }

    internal static unsafe void sqh(ATL.ajn* pointer)
    {
        sqi((ATL.ajo*)pointer);
    }

    internal static unsafe void sqi(ATL.ajo* pointer)
    {
        sra((ATL.ajp*)pointer);
    }

    /// <summary>
    /// Always returns the fixed value 65536, whatever the document.
    /// </summary>
    internal static unsafe __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 sqk(CSfceditDoc* document)
    {
        __MIDL___MIDL_itf_cxprojdata_0000_0000_0001 result = (__MIDL___MIDL_itf_cxprojdata_0000_0000_0001)65536;
        return result;
    }

    /// <summary>
    /// Returns the data manager pointer stored at document offset 456, or null when that slot is
    /// zero. sqq does the same with offset 460.
    /// </summary>
    internal static unsafe CILOnlineDataMgr* sqp(CSfceditDoc* document)
    {
        CILOnlineDataMgr* dataMgr;
        if (0 != *(int*)((nint)document + 456))
        {
            dataMgr = *(CILOnlineDataMgr**)((nint)document + 456);
        }
        else
        {
            dataMgr = null;
        }
        return dataMgr;
    }

    internal static unsafe CSTOnlineDataMgr* sqq(CSfceditDoc* document)
    {
        CSTOnlineDataMgr* dataMgr;
        if (0 != *(int*)((nint)document + 460))
        {
            dataMgr = *(CSTOnlineDataMgr**)((nint)document + 460);
        }
        else
        {
            dataMgr = null;
        }
        return dataMgr;
    }

    internal static unsafe void sqt(ATL.ga* pointer)
    {
        srp((ATL.fz*)pointer);
    }

    /// <summary>
    /// Stores the new-document flag as a single byte at offset 452. sqx reads the same byte back.
    /// </summary>
    internal static unsafe void sqw(CSfceditDoc* document, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool m_fIsNew)
    {
        *(bool*)((nint)document + 452) = m_fIsNew;
    }

    internal static unsafe int sqx(CSfceditDoc* document)
    {
        int isNew = *(byte*)((nint)document + 452);
        return isNew;
    }

    /// <summary>
    /// sot runs on the result of wok(ugn(document)) before the language check, so it runs for every
    /// language. After that, only IL and ST get further steps: IL updates its view through tdb/tch
    /// and tdk/wsi, and ST calls spy and discards the result. Other languages stop after sot.
    /// </summary>
    internal static unsafe void sqy(CSfceditDoc* document)
    {
        sot(wok(ugn((CBaseDocument*)document)));
        CSfceditView* view = spw(document);
        tLanguageType language = (tLanguageType)sod(sov(view));
        if (language == tLanguageType.IL)
        {
            CSfcILEditView* ilView = spx(document);
            tch(tdb(ilView));
            wsi(tdk(ilView));
        }
        else if (language == tLanguageType.ST)
        {
            spy(document);
        }
    }

    internal static unsafe IRDataSrc* sqz(ATL.ajp* pointer)
    {
        IRDataSrc* dataSource = *(IRDataSrc**)pointer;
        return dataSource;
    }

    internal static unsafe ATL.ajn* srb(ATL.ajn* pointer, IRDataSrc* lp)
    {
        srr((ATL.ajo*)pointer, lp);
        return pointer;
    }

    /// <summary>
    /// The holder keeps a GCHandle as a 32-bit value. It is turned back into a GCHandle and its
    /// target cast to STEditor. The cast throws if the handle's target is some other type. sre does
    /// the same for ILEditor.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe NsSTEditor.STEditor srd(ajq* handleHolder)
    {
        NsSTEditor.STEditor editor;
        System.IntPtr handlePointer = new System.IntPtr(*(int*)handleHolder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        editor = (NsSTEditor.STEditor)handle.Target;
        return editor;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe NsSTEditor.ILEditor sre(ajr* handleHolder)
    {
        NsSTEditor.ILEditor editor;
        System.IntPtr handlePointer = new System.IntPtr(*(int*)handleHolder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        editor = (NsSTEditor.ILEditor)handle.Target;
        return editor;
    }

    /// <summary>
    /// The stored 32-bit interface pointer is zero-extended before being compared with pT. True
    /// means the holder currently points at pT. srg returns the negation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool srf(ATL.fv* pointer, IStrRDataSrc* pT)
    {
        bool isEqual = (nint)(nuint)(uint)*(int*)pointer == (nint)pT;
        return isEqual;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool srg(ATL.fv* pointer, IStrRDataSrc* pT)
    {
        bool isNotEqual = !srf(pointer, pT);
        return isNotEqual;
    }

    /// <summary>
    /// srh, sri and srj all read the same first field: srh and srj load the stored pointer as
    /// different types, and sri returns the field's address.
    /// </summary>
    internal static unsafe ATL.ajs* srh(ATL.fv* pointer)
    {
        ATL.ajs* result = *(ATL.ajs**)pointer;
        return result;
    }

    internal static unsafe IStrRDataSrc** sri(ATL.fv* pointer)
    {
        IStrRDataSrc** result = (IStrRDataSrc**)pointer;
        return result;
    }

    internal static unsafe IStrRDataSrc* srj(ATL.fv* pointer)
    {
        IStrRDataSrc* result = *(IStrRDataSrc**)pointer;
        return result;
    }

    internal static unsafe ATL.fw* srm(ATL.fw* pointer)
    {
        srt((ATL.fv*)pointer);
        return pointer;
    }

    internal static unsafe ATL.ajt* srn(ATL.fz* pointer)
    {
        ATL.ajt* result = *(ATL.ajt**)pointer;
        return result;
    }

    internal static unsafe IRProject* sro(ATL.fz* pointer)
    {
        IRProject* project = *(IRProject**)pointer;
        return project;
    }

    internal static unsafe ATL.ga* srq(ATL.ga* pointer, IRProject* lp)
    {
        sru((ATL.fz*)pointer, lp);
        return pointer;
    }

    internal static unsafe ATL.ajo* srr(ATL.ajo* pointer, IRDataSrc* lp)
    {
        srv((ATL.ajp*)pointer, lp);
        return pointer;
    }

    /// <summary>
    /// Swaps the stored interface pointers of the two holders without touching reference counts, so
    /// each holder keeps the reference it now points to.
    /// </summary>
    internal static unsafe void srs(ATL.fv* pointer, ATL.fv* other)
    {
        IStrRDataSrc* temp = *(IStrRDataSrc**)pointer;
        *(IStrRDataSrc**)pointer = *(IStrRDataSrc**)other;
        *(IStrRDataSrc**)other = temp;
    }

    /// <summary>
    /// Clears the stored pointer without any release, so whatever it pointed to is simply forgotten
    /// by this holder.
    /// </summary>
    internal static unsafe ATL.fv* srt(ATL.fv* pointer)
    {
        *(int*)pointer = 0;
        return pointer;
    }

    internal static unsafe ATL.fw* srm(ATL.fw* pointer, IStrRDataSrc* lp)
    {
        srt((ATL.fv*)pointer, lp);
        return pointer;
    }

    internal static unsafe void srw(CException* exception)
    {
        qbv((CObject*)exception);
    }

    /// <summary>
    /// Returns the 32-bit value at document offset 72.
    /// </summary>
    internal static unsafe int ssa(CDocument* document)
    {
        int result = *(int*)((nint)document + 72);
        return result;
    }

    /// <summary>
    /// Reads the window handle stored at offset 32, asks Win32 for its parent, and maps that handle
    /// back to a CWnd with aafx.
    /// </summary>
    internal static unsafe CWnd* ssb(CWnd* window)
    {
        CWnd* parent = aafx(GetParent(*(HWND__**)((nint)window + 32)));
        return parent;
    }

    /// <summary>
    /// Sends message 549 to the child window's parent, with the child's own window handle (offset
    /// 32) as wParam and 0 as lParam. SendMessage blocks until the parent has handled it.
    /// </summary>
    internal static unsafe void ssc(CMDIChildWnd* childWindow)
    {
        SendMessage(*(HWND__**)((nint)ssb((CWnd*)childWindow) + 32), 549u, (uint)(*(int*)((nint)childWindow + 32)), 0);
    }

    /// <summary>
    /// Returns the string pointer stored at offset 16 of the current module state.
    /// </summary>
    internal static unsafe sbyte* AfxGetAppName()
    {
        sbyte* appName = *(sbyte**)((nint)AfxGetModuleState() + 16);
        return appName;
    }

    /// <summary>
    /// Forwards to the ANSI MessageBoxA, so lpText and lpCaption must be narrow strings.
    /// </summary>
    internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        int result = MessageBoxA(hWnd, lpText, lpCaption, uType);
        return result;
    }

    /// <summary>
    /// Stores bEnable in the 32-bit field at document offset 252.
    /// </summary>
    internal static unsafe void ssd(COleDocument* document, int bEnable)
    {
        *(int*)((nint)document + 252) = bEnable;
    }

    internal static unsafe void sse(COleVariant* variant)
    {
        VariantClear((tagVARIANT*)variant);
    }

    /// <summary>
    /// Single-precision floor: -1.5f gives -2.0f, and 2.7f gives 2.0f.
    /// </summary>
    internal static float floor(float _Xx)
    {
        float result = floorf(_Xx);
        return result;
    }

    /// <summary>
    /// True when the byte at offset 384 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ssf(CBaseDocument* document)
    {
        bool result = *(byte*)((nint)document + 384) != 0;
        return result;
    }

    internal static unsafe int ssg(CSfceditDoc* document)
    {
        int result = *(int*)((nint)document + 428);
        return result;
    }

    /// <summary>
    /// Same creation path as the other sjy overload, but the persistence file, storage flag and
    /// license key are passed on to aadv instead of being fixed to null/0/null.
    /// </summary>
    internal static unsafe int sjy(CSfceditcontrol* control, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CFile* pPersist, int bStorage, char* bstrLicKey)
    {
        int result = aadv((CWnd*)control, sjx(control), lpszWindowName, dwStyle, rect, pParentWnd, nID, pPersist, bStorage, bstrLicKey);
        return result;
    }

    /// <summary>
    /// Returns the device context handle stored at offset 60 of the metafile object.
    /// </summary>
    internal static unsafe HDC__* ssh(CSfcEMetaFile* metaFile)
    {
        HDC__* deviceContext = *(HDC__**)((nint)metaFile + 60);
        return deviceContext;
    }

    /// <summary>
    /// Loads the document pointer stored at view offset 128. Many view handlers below start from
    /// this to reach the online data manager.
    /// </summary>
    internal static unsafe CSfceditDoc* ssi(CSfceditView* view)
    {
        CSfceditDoc* document = *(CSfceditDoc**)((nint)view + 128);
        return document;
    }

    internal static unsafe CRuntimeClass* ssk()
    {
        CRuntimeClass* runtimeClass = aabt();
        return runtimeClass;
    }

    internal static unsafe AFX_MSGMAP* sso(CSfceditView* view)
    {
        AFX_MSGMAP* messageMap = ssp();
        return messageMap;
    }

    /// <summary>
    /// Both calls act on the sub-object at offset 308: aahn first, then aahm on the same address
    /// taken as the base refresher type.
    /// </summary>
    internal static unsafe void ssv(CxOnlByChangeAndTimerRefresher* refresher)
    {
        aahn((CxOnlByChangeAndTimerRefresher*)((nint)refresher + 308));
        aahm((CxOnlRefresherBase*)((nint)refresher + 308));
    }

    /// <summary>
    /// Clears bit 0x4000 of the style field at offset 32 of the create structure (-16385 is
    /// ~0x4000) before handing it to aabs. Example: a style of 0x50004000 becomes 0x50000000.
    /// </summary>
    internal static unsafe int ssx(CSfceditView* view, tagCREATESTRUCTA* cs)
    {
        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) & -16385;
        int result = aabs((CView*)view, cs);
        return result;
    }

    internal static unsafe void ssy(CSfceditView* view, CDC* pDC)
    {
    }

    internal static unsafe void sta(CSfceditView* view)
    {
        umk((CBaseView*)view);
    }

    internal static unsafe void stb(CSfceditView* view)
    {
        umj((CBaseView*)view);
    }

    internal static unsafe void stf(CSfceditView* view)
    {
        aahh((CView*)view);
    }

    /// <summary>
    /// The base handler runs first. The embedded control is then moved to (0, 0, cx, cy) with flags
    /// 6, but only when the field at offset 368 is nonzero, so no resize reaches the control before
    /// that field is set.
    /// </summary>
    internal static unsafe void stj(CSfceditView* view, uint nType, int cx, int cy)
    {
        qmc((CWnd*)view, nType, cx, cy);
        if (*(int*)((nint)view + 368) != 0)
        {
            aadi((CWnd*)((nint)view + 376), (CWnd*)view, 0, 0, cx, cy, 6u);
        }
    }

    internal static unsafe void stk(CSfceditView* view)
    {
        skg((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stm(CSfceditView* view)
    {
        skh((CSfceditcontrol*)((nint)view + 376));
    }

    /// <summary>
    /// Setting the byte at offset 850 before forwarding stops swm from running swg afterwards. The
    /// handlers below that set this byte share that effect, and the ones that leave it alone do
    /// not.
    /// </summary>
    internal static unsafe void sto(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        sky((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stq(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skx((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stt(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skz((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stv(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skv((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stx(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skw((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void stz(CSfceditView* view)
    {
        sku((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sue(CSfceditView* view)
    {
        sld((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sug(CSfceditView* view)
    {
        slb((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sui(CSfceditView* view)
    {
        sle((CSfceditcontrol*)((nint)view + 376));
    }

    /// <summary>
    /// The command reaches the control only when there is no data manager or it does not report
    /// online, and swp returns 0. The byte at offset 850 is set in every case, including when the
    /// command is skipped.
    /// </summary>
    internal static unsafe void suk(CSfceditView* view)
    {
        bool isOnline;
        CSfcOnlineDataMgr* onlineDataMgr = sqm(ssi(view));
        if (onlineDataMgr != null)
        {
            isOnline = pzx((CBaseOnlineDataMgr*)onlineDataMgr);
        }
        else
        {
            isOnline = false;
        }
        if (!isOnline && swp(view) == 0)
        {
            sla((CSfceditcontrol*)((nint)view + 376));
        }
        *(sbyte*)((nint)view + 850) = 1;
    }

    internal static unsafe void sun(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skt((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sup(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skj((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sur(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        ski((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void sut(CSfceditView* view)
    {
        *(sbyte*)((nint)view + 850) = 1;
        skl((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void suv(CSfceditView* view)
    {
        skm((CSfceditcontrol*)((nint)view + 376));
    }

    /// <summary>
    /// Only calls pzx on the document's data manager when there is one. The result is discarded, so
    /// this handler does not change the view itself. suy behaves the same and never touches pCmdUI.
    /// </summary>
    internal static unsafe void sux(CSfceditView* view)
    {
        CSfcOnlineDataMgr* onlineDataMgr = sqm(ssi(view));
        if (onlineDataMgr != null)
        {
            pzx((CBaseOnlineDataMgr*)onlineDataMgr);
        }
    }

    internal static unsafe void suy(CSfceditView* view, CCmdUI* pCmdUI)
    {
        CSfcOnlineDataMgr* onlineDataMgr = sqm(ssi(view));
        if (onlineDataMgr != null)
        {
            pzx((CBaseOnlineDataMgr*)onlineDataMgr);
        }
    }

    internal static unsafe void suz(CSfceditView* view)
    {
        smj((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void svb(CSfceditView* view)
    {
        smt((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void svd(CSfceditView* view)
    {
        sms((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void svf(CSfceditView* view)
    {
        smw((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void svh(CSfceditView* view)
    {
        sna((CSfceditcontrol*)((nint)view + 376));
    }

    /// <summary>
    /// The three methods from here differ only in which control method they call (sml, smn, smm),
    /// each with the argument 1.
    /// </summary>
    internal static unsafe void svj(CSfceditView* view)
    {
        sml((CSfceditcontrol*)((nint)view + 376), 1);
    }

    internal static unsafe void svl(CSfceditView* view)
    {
        smn((CSfceditcontrol*)((nint)view + 376), 1);
    }

    internal static unsafe void svn(CSfceditView* view)
    {
        smm((CSfceditcontrol*)((nint)view + 376), 1);
    }

    internal static unsafe void svp(CSfceditView* view)
    {
        svq(view);
    }

    /// <summary>
    /// Passes the variable-set name to qas on the document's data manager without a null check, so
    /// this handler relies on the manager existing.
    /// </summary>
    internal static unsafe void svt(CSfceditView* view, sbyte* pszVariableSet_p)
    {
        qas((CBaseOnlineDataMgr*)sqm(ssi(view)), pszVariableSet_p);
    }

    internal static unsafe void svw(CSfceditView* view)
    {
        sno((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void svy(CSfceditView* view)
    {
        snn((CSfceditcontrol*)((nint)view + 376));
    }

    internal static unsafe void swc(CSfceditView* view, CCmdUI* pCmdUI)
    {
    }

    /// <summary>
    /// Creates the view window by passing every argument unchanged to aahp.
    /// </summary>
    internal static unsafe int swe(CSfceditView* view, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        int result = aahp((CWnd*)view, lpszClassName, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
        return result;
    }

    /// <summary>
    /// The language is read from the control of the view that spw returns for this view's document,
    /// not from this view's own control. It then picks the IL or ST editor view for the online
    /// switch. Languages other than IL and ST ignore the request.
    /// </summary>
    internal static unsafe void swi(CSfceditView* view, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fGoOnline)
    {
        CSfceditView* editView = spw(ssi(view));
        tLanguageType language = (tLanguageType)sod(sov(editView));
        if (language == tLanguageType.IL)
        {
            CSfcILEditView* ilView = spx(ssi(view));
            tdp(ilView, fGoOnline);
        }
        else if (language == tLanguageType.ST)
        {
            CSfcSTEditView* stView = spy(ssi(view));
            tgu(stView, fGoOnline);
        }
    }

    /// <summary>
    /// swg runs only while the byte at offset 850 is still zero. The byte at offset 849 is raised
    /// just for the duration of that call, so code that reads it during swg can tell it is in
    /// progress. Because 849 is reset after the call without an exception guard, a failure inside
    /// swg would leave it set.
    /// </summary>
    internal static unsafe void swm(CSfceditView* view)
    {
        if (*(byte*)((nint)view + 850) == 0)
        {
            *(sbyte*)((nint)view + 849) = 1;
            swg(view);
            *(sbyte*)((nint)view + 849) = 0;
        }
    }

    /// <summary>
    /// Stores the online state as a single byte at view offset 848.
    /// </summary>
    internal static unsafe void swo(CSfceditView* view, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool online)
    {
        *(bool*)((nint)view + 848) = online;
    }
}
