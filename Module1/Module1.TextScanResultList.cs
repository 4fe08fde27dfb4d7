/*
 * These unmanaged helpers read and write fields at fixed byte offsets of raw objects and forward
 * the rest to Win32 or runtime calls. The text-conversion helpers first point the object's first
 * word at an inline buffer four bytes in. ConvAllocMemory then keeps that buffer or replaces it
 * with heap memory sized to the text, and ConvFreeMemory tells the two apart by comparing
 * addresses. The metafile helpers work around a handle at offset 24: closing a recording stores
 * that handle, EMetaFileReadInfo fills the header, description and palette buffers, and
 * EMetaFileRelease frees them. The remaining methods implement a growable array of item pointers,
 * kept as three words (first, last, end), that the result list uses for counting and indexed
 * access.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads a single byte at offset 848 and widens it, so the result is always between 0 and 255.
	/// </summary>
	internal static unsafe int SfceditViewGetFlag(CSfceditView* self)
	{
		int flag = *(byte*)((nint)self + 848);
		return flag;
	}

	internal static unsafe void SfceditViewCallBase(CSfceditView* self)
	{
		// Only self is passed on, reinterpreted as the base view type.
		unm((CBaseView*)self);
	}

	/// <summary>
	/// The first word must point at the inline buffer four bytes in before CA2WInit runs.
	/// ConvAllocMemory compares the current pointer with that address to decide between inline and
	/// heap storage, so this order is required.
	/// </summary>
	internal static unsafe ATL.vo* CA2WConstruct(ATL.vo* self, sbyte* psz, uint nCodePage)
	{
		*(int*)self = (int)((nint)self + 4);
		CA2WInit(self, psz, nCodePage);
		return self;
	}

	/// <summary>
	/// Points *ppBuff at room for nLength two-byte chars. The inline buffer is used when nLength is
	/// at most nFixedBufferLength, and the heap otherwise. For example, with a fixed length of 128,
	/// a request of 100 keeps or returns to the inline buffer, while a request of 300 uses the
	/// heap. Pointers are stored as 32-bit ints.
	/// </summary>
	internal static unsafe void ConvAllocMemory(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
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
		// The current buffer is on the heap. It is either resized with _recalloc, or freed so that
		// the pointer can fall back to the inline buffer when the request now fits.
		if (*(int*)ppBuff != (nint)pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				// The result is checked before it replaces *ppBuff, so a failed resize does not
				// overwrite the old pointer here.
				char* reallocated = (char*)_recalloc(*(int*)ppBuff, (uint)nLength, 2);
				if (reallocated == null)
				{
					qwy(-2147024882);
				}
				*(int*)ppBuff = (int)reallocated;
			}
			else
			{
				// The heap block is released at exactly the point where the text shrinks back
				// within the fixed size.
				free(*(int*)ppBuff);
				*(int*)ppBuff = (int)pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*(int*)ppBuff = calloc((uint)nLength, 2);
		}
		else
		{
			*(int*)ppBuff = (int)pszFixedBuffer;
		}
		// This check also covers the calloc branch, which has no null check of its own.
		if (*(int*)ppBuff == 0)
		{
			qwy(-2147024882);
		}
	}

	/// <summary>
	/// Converts a null-terminated multibyte string to wide chars in the given code page. A null
	/// input sets the pointer word to 0 and allocates nothing. Otherwise the first buffer holds
	/// strlen + 1 chars, so the terminator is counted: "abc" gives 4.
	/// </summary>
	internal static unsafe void CA2WInit(ATL.vo* self, sbyte* psz, uint nCodePage)
	{
		if (psz == null)
		{
			*(int*)self = 0;
		}
		else
		{
			int sourceLength = (int)strlen(psz) + 1;
			int bufferLength = sourceLength;
			ConvAllocMemory((char**)self, bufferLength, (char*)((nint)self + 4), 128);
			// The converter returns 0 on failure. Passing a length that includes the terminator
			// means the wide output is terminated as well.
			bool failed = 0 == MultiByteToWideChar(nCodePage, 0, psz, sourceLength, *(int*)self, bufferLength);
			// An error of 122 after a failed call leads to one retry. A call with a zero-sized
			// output returns the needed length, the buffer is resized to that length, and the
			// conversion runs again.
			if (failed && GetLastError() == 122)
			{
				bufferLength = MultiByteToWideChar(nCodePage, 0, psz, sourceLength, 0, 0);
				ConvAllocMemory((char**)self, bufferLength, (char*)((nint)self + 4), 128);
				failed = 0 == MultiByteToWideChar(nCodePage, 0, psz, sourceLength, *(int*)self, bufferLength);
			}
			if (failed)
			{
				// On a final failure the buffer is released before sop is called.
				ConvFreeMemory((char*)*(int*)self, (char*)((nint)self + 4), 128);
				sop();
			}
		}
	}

	/// <summary>
	/// Uses the same setup as CA2WConstruct: the first word points at the inline buffer four bytes
	/// in, and then soq receives the source and the value returned by qmh.
	/// </summary>
	internal static unsafe ATL.io* CW2AConstruct(ATL.io* self, char* psz)
	{
		*(int*)self = (int)((nint)self + 4);
		soq(self, psz, qmh());
		return self;
	}

	internal static unsafe sbyte* CW2AGetString(ATL.io* self)
	{
		sbyte* text = (sbyte*)*(int*)self;
		return text;
	}

	/// <summary>
	/// Frees the buffer only when pBuff differs from the inline buffer's address, because the
	/// inline buffer lives inside the owning object. nFixedBufferLength is not read.
	/// </summary>
	internal static unsafe void ConvFreeMemory(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
	{
		if ((nint)pBuff != (nint)pszFixedBuffer)
		{
			free((void*)pBuff);
		}
	}

	/// <summary>
	/// A heap buffer is released; the inline 128-char buffer needs nothing.
	/// </summary>
	internal static unsafe void CA2WDestruct(ATL.vo* self)
	{
		ConvFreeMemory((char*)*(int*)self, (char*)((nint)self + 4), 128);
	}

	internal static unsafe char* CA2WGetString(ATL.vo* self)
	{
		char* text = (char*)*(int*)self;
		return text;
	}

	/// <summary>
	/// A null source leaves the string pointer at 0 and allocates nothing. Otherwise the text is
	/// copied with SysAllocString, qwx(self) is tested, and when it is true qwy receives the same
	/// code that ConvAllocMemory passes after a failed allocation.
	/// </summary>
	internal static unsafe ATL.CComBSTR* ComBstrConstruct(ATL.CComBSTR* self, char* pSrc)
	{
		if (pSrc == null)
		{
			*(int*)self = 0;
		}
		else
		{
			*(int*)self = SysAllocString(pSrc);
			if (qwx(self))
			{
				qwy(-2147024882);
			}
		}
		ATL.CComBSTR* result = self;
		return result;
	}

	internal static unsafe CDC* WndGetDC(CWnd* self)
	{
		// Takes the window handle stored at offset 32 and passes the resulting device context to
		// aahc.
		CDC* dc = aahc(GetDC(*(int*)((nint)self + 32)));
		return dc;
	}

	/// <summary>
	/// Tests the bit with value 8 in the flags word at offset 180 and returns 0 or 1 rather than
	/// the raw bit.
	/// </summary>
	internal static unsafe int FindReplaceIsFindNext(CFindReplaceDialog* self)
	{
		int isFindNext;
		if ((*(int*)((nint)self + 180) & 8) != 0)
		{
			isFindNext = 1;
		}
		else
		{
			isFindNext = 0;
		}
		return isFindNext;
	}

	/// <summary>
	/// Reads the same flags word at offset 180 but tests the bit with value 64.
	/// </summary>
	internal static unsafe int FindReplaceIsTerminating(CFindReplaceDialog* self)
	{
		int isTerminating;
		if ((*(int*)((nint)self + 180) & 64) != 0)
		{
			isTerminating = 1;
		}
		else
		{
			isTerminating = 0;
		}
		return isTerminating;
	}

	internal static unsafe uint MenuEnableItem(CMenu* self, uint nIDEnableItem, uint nEnable)
	{
		// Reads the menu handle at offset 4 and returns whatever EnableMenuItem reports.
		uint previousState = (uint)EnableMenuItem(*(int*)((nint)self + 4), nIDEnableItem, nEnable);
		return previousState;
	}

	internal static unsafe CPoint* RectTopLeft(CRect* self)
	{
		// Nothing is copied. The rect's first two ints are viewed as a point, so writes through
		// the result change the rect.
		CPoint* topLeft = (CPoint*)self;
		return topLeft;
	}

	/// <summary>
	/// x is stored at offset 0 and y at offset 4.
	/// </summary>
	internal static unsafe CPoint* PointConstruct(CPoint* self, int initX, int initY)
	{
		*(int*)self = initX;
		*(int*)((nint)self + 4) = initY;
		return self;
	}

	internal static unsafe CSize* RectSize(CRect* self, CSize* result)
	{
		// The width is the int at offset 8 minus the one at 0, and the height is the int at 12
		// minus the one at 4. For example, the values (10, 20, 110, 70) give a size of 100 by 50.
		qrg(result, *(int*)((nint)self + 8) - *(int*)self, *(int*)((nint)self + 12) - *(int*)((nint)self + 4));
		CSize* size = result;
		return size;
	}

	internal static unsafe void DCDeviceToLogicalRect(CDC* self, tagRECT* lpRect)
	{
		// Converts the rect in place as two points, using the DC handle at offset 8.
		DPtoLP(*(int*)((nint)self + 8), (tagPOINT*)lpRect, 2);
	}

	internal static unsafe CSize* SizeConstruct(CSize* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe void WndOnKeyDown(CWnd* self, uint nChar, uint nRepCnt, uint nFlags)
	{
		// Only self is forwarded; the key arguments are not.
		aabu(self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEqualsAnsi(ATL.at* str1, sbyte* psz2)
	{
		// Equality means aaae returned 0.
		bool equal = aaae(str1, psz2) == 0;
		return equal;
	}

	internal static float floorf(float _X)
	{
		// Rounds toward negative infinity through the double floor function: 2.7 gives 2 and -2.3
		// gives -3.
		float rounded = (float)floor((double)_X);
		return rounded;
	}

	/// <summary>
	/// The metafile handle at offset 24 is required; without it the method returns 1 and does
	/// nothing. Each getter is first called with a null buffer to get a size. Buffers are then
	/// allocated at 28 (header), 32 (description) and 36 (palette, four bytes per entry) and
	/// filled. The method returns 0 only when filling the header fails.
	/// </summary>
	internal static unsafe int EMetaFileReadInfo(CSfcEMetaFile* self)
	{
		if (*(int*)((nint)self + 24) != 0)
		{
			uint headerSize = GetEnhMetaFileHeader(*(int*)((nint)self + 24), 0, 0);
			uint descriptionSize = GetEnhMetaFileDescriptionA(*(int*)((nint)self + 24), 0, 0);
			uint paletteCount = GetEnhMetaFilePaletteEntries(*(int*)((nint)self + 24), 0, 0);
			if (headerSize != 0)
			{
				*(int*)((nint)self + 28) = malloc(headerSize);
			}
			if (descriptionSize != 0)
			{
				*(int*)((nint)self + 32) = malloc(descriptionSize);
			}
			if (paletteCount != 0)
			{
				*(int*)((nint)self + 36) = malloc(paletteCount * 4);
			}
			if (headerSize != 0)
			{
				if (GetEnhMetaFileHeader(*(int*)((nint)self + 24), headerSize, *(int*)((nint)self + 28)) == 0)
				{
					return 0;
				}
				if (descriptionSize != 0)
				{
					GetEnhMetaFileDescriptionA(*(int*)((nint)self + 24), descriptionSize, *(int*)((nint)self + 32));
				}
				if (paletteCount != 0)
				{
					// The entry count is stored at offset 40 after the fill and gives the length
					// of the buffer at 36.
					GetEnhMetaFilePaletteEntries(*(int*)((nint)self + 24), paletteCount, *(int*)((nint)self + 36));
					*(int*)((nint)self + 40) = (int)paletteCount;
				}
			}
		}
		return 1;
	}

	internal static unsafe void EMetaFileCopyToClipboard(CSfcEMetaFile* self)
	{
		// The clipboard is opened with no owner window.
		if (OpenClipboard(0) == 0)
		{
			return;
		}
		if (EmptyClipboard() == 0)
		{
			return;
		}
		// The bits are first sized with a null buffer, then copied out, and a new metafile is
		// built from them. The clipboard therefore receives a separate handle, not the one at
		// offset 24.
		uint size = GetEnhMetaFileBits(*(int*)((nint)self + 24), 0, 0);
		byte* bits = (byte*)malloc(size);
		if (bits != null && GetEnhMetaFileBits(*(int*)((nint)self + 24), size, bits) != 0)
		{
			HENHMETAFILE__* copy = SetEnhMetaFileBits(size, bits);
			// The new handle is placed on the clipboard under format 14.
			SetClipboardData(14, (void*)copy);
		}
		// The clipboard is closed before the temporary bits are freed; the buffer was only needed
		// to build the copy.
		CloseClipboard();
		if (bits != null)
		{
			free((void*)bits);
		}
	}

	internal static unsafe void EMetaFileCreateForSize(CSfcEMetaFile* self, uint dwMMX_p, uint dwMMY_p, uint dwDPI_p, HDC__* refHDC_p)
	{
		// The pixel size is the size times the DPI divided by about 25.4, truncated. For example,
		// 100 and 96 give 9600 / 25.4 ≈ 377.95, so 377. The first two values passed to sye are the
		// sizes times 100, so 100 becomes 10000.
		int widthPixels = (int)((double)(float)(double)dwMMX_p * (double)(float)(double)dwDPI_p / 25.399999618530273);
		int heightPixels = (int)((double)(float)(double)dwMMY_p * (double)(float)(double)dwDPI_p / 25.399999618530273);
		sye(self, dwMMX_p * 100, dwMMY_p * 100, (uint)widthPixels, (uint)heightPixels, refHDC_p);
	}

	internal static unsafe void EMetaFileCloseRecording(CSfcEMetaFile* self)
	{
		// Work is done only when a recording handle is stored at offset 60. Closing it produces
		// the finished metafile at 24, whose info is then read before syc runs. Offset 60 is
		// zeroed in every case, so a repeated call does nothing.
		if (*(int*)((nint)self + 60) != 0)
		{
			*(int*)((nint)self + 24) = ((int)(CloseEnhMetaFile(*(int*)((nint)self + 60))));
			EMetaFileReadInfo(self);
			syc(self);
		}
		*(int*)((nint)self + 60) = 0;
	}

	internal static unsafe void EMetaFileRelease(CSfcEMetaFile* self)
	{
		// Each buffer at 28, 32, 36 and 44, the GDI object at 56 and the metafile at 24 are
		// released only when their field is nonzero.
		if (*(int*)((nint)self + 28) != 0)
		{
			free(*(int*)((nint)self + 28));
		}
		if (*(int*)((nint)self + 32) != 0)
		{
			free(*(int*)((nint)self + 32));
		}
		if (*(int*)((nint)self + 36) != 0)
		{
			free(*(int*)((nint)self + 36));
		}
		if (*(int*)((nint)self + 44) != 0)
		{
			free(*(int*)((nint)self + 44));
		}
		if (*(int*)((nint)self + 56) != 0)
		{
			DeleteObject(*(int*)((nint)self + 56));
		}
		if (*(int*)((nint)self + 24) != 0)
		{
			DeleteEnhMetaFile(*(int*)((nint)self + 24));
		}
	}

	internal static unsafe int DCPlayEnhMetaFile(CDC* self, HENHMETAFILE__* hEnhMetaFile, tagRECT* lpBounds)
	{
		// Uses the DC handle at offset 4, unlike DPtoLP and GetDeviceCaps here, which read offset
		// 8.
		int played = PlayEnhMetaFile(*(int*)((nint)self + 4), hEnhMetaFile, lpBounds);
		return played;
	}

	internal static unsafe uint DCRealizePalette(CDC* self)
	{
		// Also reads the DC handle at offset 4.
		uint realized = RealizePalette(*(int*)((nint)self + 4));
		return realized;
	}

	internal static unsafe CPalette* PaletteFromHandle(HPALETTE__* hPalette)
	{
		CPalette* palette = (CPalette*)aadk((void*)hPalette);
		return palette;
	}

	internal static unsafe ATL.at* ResultItemGetText(CSfcFormatedTextScanOp.CResultListItemType* self)
	{
		// The text object sits at offset 0 of the item, so this cast returns it in place.
		ATL.at* text = (ATL.at*)self;
		return text;
	}

	internal static unsafe CSfcReportLineStyle* ResultItemGetLineStyle(CSfcFormatedTextScanOp.CResultListItemType* self)
	{
		// The line style starts at offset 4 of the item, directly after the text.
		CSfcReportLineStyle* lineStyle = (CSfcReportLineStyle*)((nint)self + 4);
		return lineStyle;
	}

	internal static unsafe int ResultItemDraw(CSfcFormatedTextScanOp.CResultListItemType* self, CDC* pDC, tagRECT* lpRect, uint nOrFormat, uint nAndFormat)
	{
		// szh receives the value at offset 24 together with the item and every drawing argument,
		// and its result is returned unchanged.
		int height = szh(*(int*)((nint)self + 24), self, pDC, lpRect, nOrFormat, nAndFormat);
		return height;
	}

	internal static unsafe uint ScanOpGetItemFormat(CSfcFormatedTextScanOp* self, CSfcFormatedTextScanOp.CResultListItemType* pItem)
	{
		// pItem is ignored, so every item gets the same fgo value.
		uint format = fgo;
		return format;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType* ResultItemAssign(CSfcFormatedTextScanOp.CResultListItemType* self, CSfcFormatedTextScanOp.CResultListItemType* other)
	{
		// Only the text is copied. The line style at offset 4 and the other fields of self stay as
		// they were.
		aaah((ATL.at*)self, ResultItemGetText(other));
		CSfcFormatedTextScanOp.CResultListItemType* result = self;
		return result;
	}

	/// <summary>
	/// The list is a single word pointing at the owning scan op. It owns nothing, so every list
	/// copy reads the same vector.
	/// </summary>
	internal static unsafe CSfcFormatedTextScanOp.CResultList* ResultListConstruct(CSfcFormatedTextScanOp.CResultList* self, CSfcFormatedTextScanOp* pSfcFormatedTextScanOp)
	{
		*(int*)self = ((int)pSfcFormatedTextScanOp);
		return self;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultList* ResultListConstruct(CSfcFormatedTextScanOp.CResultList* self, CSfcFormatedTextScanOp.CResultList* aList)
	{
		// A copy constructor that takes the other list's scan-op pointer through ResultListAssign.
		ResultListAssign(self, aList);
		return self;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType* ResultListGetItem(CSfcFormatedTextScanOp.CResultList* self, int iLineIndex)
	{
		// The pointer vector lives at offset 8 inside the scan op. No bounds check is made, so
		// callers must keep 0 <= iLineIndex < ResultListCount.
		CSfcFormatedTextScanOp.CResultListItemType* item = (CSfcFormatedTextScanOp.CResultListItemType*)*(int*)VectorAt((std.akp*)(*(int*)self + 8), (uint)iLineIndex);
		return item;
	}

	internal static unsafe int ResultListCount(CSfcFormatedTextScanOp.CResultList* self)
	{
		// The count is read live from the shared vector, so it reflects every push or clear made
		// through the scan op.
		int count = ((int)VectorSize((std.akp*)(*(int*)self + 8)));
		return count;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultList* ResultListAssign(CSfcFormatedTextScanOp.CResultList* self, CSfcFormatedTextScanOp.CResultList* other)
	{
		*(int*)self = *(int*)other;
		CSfcFormatedTextScanOp.CResultList* result = self;
		return result;
	}

	/// <summary>
	/// sze always runs on the item. The 28-byte block is freed only when bit 1 of flags is set, and
	/// self is returned in both cases.
	/// </summary>
	internal static unsafe void* ResultItemDelete(CSfcFormatedTextScanOp.CResultListItemType* self, uint flags)
	{
		sze(self);
		if ((flags & 1) != 0)
		{
			delete((void*)self, 28);
		}
		void* result = (void*)self;
		return result;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultList* ScanOpGetResultList(CSfcFormatedTextScanOp* self, CSfcFormatedTextScanOp.CResultList* result)
	{
		ResultListConstruct(result, self);
		CSfcFormatedTextScanOp.CResultList* list = result;
		return list;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** VectorAt(std.akp* self, uint _Pos)
	{
		// The slot address is first plus pos × 4, since each element is a 4-byte pointer. For
		// example, pos 3 is 12 bytes in.
		CSfcFormatedTextScanOp.CResultListItemType** element = (CSfcFormatedTextScanOp.CResultListItemType**)(*(int*)MyFirst((std.akr*)self) + ((int)(_Pos * 4)));
		return element;
	}

	internal static unsafe uint VectorSize(std.akp* self)
	{
		// The size is (last − first) / 4: words 20 bytes apart give 5.
		uint size = ((uint)((*(int*)MyLastConst((std.akr*)self) - *(int*)MyFirstConst((std.akr*)self)) >> 2));
		return size;
	}

	internal static unsafe std.akq* VectorEnd(std.akp* self, std.akq* result)
	{
		// The end iterator wraps the last pointer, which is one past the final element.
		IteratorConstruct(result, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self), (std._Container_base0*)GetData((std.akr*)self));
		std.akq* iterator = result;
		return iterator;
	}

	internal static unsafe std.akq* VectorBegin(std.akp* self, std.akq* result)
	{
		IteratorConstruct(result, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirst((std.akr*)self), (std._Container_base0*)GetData((std.akr*)self));
		std.akq* iterator = result;
		return iterator;
	}

	internal static unsafe void VectorDestruct(std.akp* self)
	{
		VectorTidy(self);
	}

	/// <summary>
	/// Appends one pointer and grows the storage only when last equals end. When _Val points into
	/// the vector's own storage, its index is taken first, because VectorReserve may move the
	/// storage. The value is then read back from the possibly new block at that index.
	/// </summary>
	internal static unsafe void VectorPushBack(std.akp* self, CSfcFormatedTextScanOp.CResultListItemType** _Val)
	{
		if (VectorInside(self, AddressOf(_Val)))
		{
			// The index is (address − first) / 4. For example, an address 8 bytes past first gives
			// index 1.
			uint index = (uint)(int)((nint)AddressOf(_Val) - (nint)Unfancy((CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirst((std.akr*)self)) >> 2);
			if (*(int*)MyLast((std.akr*)self) == *(int*)MyEnd((std.akr*)self))
			{
				VectorReserve(self, 1);
			}
			VectorOrphanRange(self, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self), (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self));
			// The source slot is recomputed from the current first, so it is valid even after
			// growth.
			AllocatorConstruct(GetAllocator((std.akr*)self), Unfancy((CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self)), Forward((CSfcFormatedTextScanOp.CResultListItemType**)(*(int*)MyFirst((std.akr*)self) + ((int)(index * 4)))));
			// Advancing last by 4 bytes commits the element only after it has been written.
			CSfcFormatedTextScanOp.CResultListItemType*** last = MyLast((std.akr*)self);
			*(int*)last = *(int*)last + 4;
		}
		else
		{
			if (*(int*)MyLast((std.akr*)self) == *(int*)MyEnd((std.akr*)self))
			{
				VectorReserve(self, 1);
			}
			VectorOrphanRange(self, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self), (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self));
			// An outside value cannot move when the storage grows, so _Val is used directly.
			AllocatorConstruct(GetAllocator((std.akr*)self), Unfancy((CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self)), Forward(_Val));
			CSfcFormatedTextScanOp.CResultListItemType*** last = MyLast((std.akr*)self);
			*(int*)last = *(int*)last + 4;
		}
	}

	internal static unsafe std.akp* VectorConstruct(std.akp* self)
	{
		VectorValConstruct((std.akr*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(std.akn* self, std.akn* _Right)
	{
		bool notEqual = !IteratorEquals(self, _Right);
		return notEqual;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(std.akn* self, std.akn* _Right)
	{
		IteratorCompat(self, _Right);
		// Iterators compare only by their stored pointer; the compatibility check has an empty
		// body.
		bool equal = *(int*)self == *(int*)_Right;
		return equal;
	}

	internal static unsafe std.akq* IteratorConstruct(std.akq* self, CSfcFormatedTextScanOp.CResultListItemType** _Parg, std._Container_base0* _Pvector)
	{
		IteratorBaseConstruct((std.akn*)self, _Parg, _Pvector);
		return self;
	}

	/// <summary>
	/// The data triple is laid out as first at 0, last at +4 and end at +8. The Const variants read
	/// the same words.
	/// </summary>
	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyEnd(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** end = (CSfcFormatedTextScanOp.CResultListItemType***)((nint)GetData(self) + 8);
		return end;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyLastConst(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** last = (CSfcFormatedTextScanOp.CResultListItemType***)((nint)GetDataConst(self) + 4);
		return last;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyLast(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** last = (CSfcFormatedTextScanOp.CResultListItemType***)((nint)GetData(self) + 4);
		return last;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyFirstConst(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** first = (CSfcFormatedTextScanOp.CResultListItemType***)GetDataConst(self);
		return first;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyFirst(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** first = (CSfcFormatedTextScanOp.CResultListItemType***)GetData(self);
		return first;
	}

	internal static unsafe std.aks* GetData(std.akr* self)
	{
		// GetData and GetAllocator both return the pair's own address.
		std.aks* data = PairGetSecond((std.akv*)self);
		return data;
	}

	internal static unsafe std.akt* GetAllocator(std.akr* self)
	{
		std.akt* allocator = PairGetFirst((std.akv*)self);
		return allocator;
	}

	internal static unsafe std.akr* VectorValConstruct(std.akr* self)
	{
		std._Zero_then_variadic_args_t tag = default;
		CompressedPairConstruct((std.akv*)self, tag);
		return self;
	}

	/// <summary>
	/// The body is empty, so calls to it have no effect.
	/// </summary>
	internal static unsafe void VectorOrphanRange(std.akp* self, CSfcFormatedTextScanOp.CResultListItemType** first, CSfcFormatedTextScanOp.CResultListItemType** last)
	{
	}

	/// <summary>
	/// Runs only when storage exists. It destroys the elements, frees a block of (end − first) / 4
	/// slots, then zeroes all three words so the vector is empty and can be reused.
	/// </summary>
	internal static unsafe void VectorTidy(std.akp* self)
	{
		if (*(int*)MyFirst((std.akr*)self) != 0)
		{
			VectorOrphanAll((std.akr*)self);
			VectorDestroy(self, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirst((std.akr*)self), (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self));
			AllocatorDeallocate(GetAllocator((std.akr*)self), (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirst((std.akr*)self), (uint)((*(int*)MyEnd((std.akr*)self) - *(int*)MyFirst((std.akr*)self)) >> 2));
			*(int*)MyFirst((std.akr*)self) = 0;
			*(int*)MyLast((std.akr*)self) = 0;
			*(int*)MyEnd((std.akr*)self) = 0;
		}
	}

	/// <summary>
	/// Ensures room for _Count more elements. tan is called when the new size would exceed
	/// VectorMaxSize, and tao then receives the capacity chosen by VectorGrowTo.
	/// </summary>
	internal static unsafe void VectorReserve(std.akp* self, uint _Count)
	{
		if (VectorUnusedCapacity(self) < _Count)
		{
			if ((VectorMaxSize(self) - VectorSize(self)) < _Count)
			{
				tan(self);
			}
			tao(self, VectorGrowTo(self, (VectorSize(self) + _Count)));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VectorInside(std.akp* self, CSfcFormatedTextScanOp.CResultListItemType** _Ptr)
	{
		// Uses the half-open test first <= ptr < last on unsigned addresses.
		bool inside = (nuint)(nint)_Ptr < (nuint)(nint)Unfancy((CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLastConst((std.akr*)self))
			&& (nuint)(nint)Unfancy((CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirstConst((std.akr*)self)) <= (nuint)(nint)_Ptr;
		return inside;
	}

	internal static unsafe void VectorDestroy(std.akp* self, CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last)
	{
		DestroyRange(_First, _Last, GetAllocator((std.akr*)self));
	}

	/// <summary>
	/// Elements are destroyed but the storage is kept. Setting last back to first gives a size of 0
	/// while leaving the capacity unchanged.
	/// </summary>
	internal static unsafe void VectorClear(std.akp* self)
	{
		VectorOrphanAll((std.akr*)self);
		VectorDestroy(self, (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyFirst((std.akr*)self), (CSfcFormatedTextScanOp.CResultListItemType**)*(int*)MyLast((std.akr*)self));
		*(int*)MyLast((std.akr*)self) = *(int*)MyFirst((std.akr*)self);
	}

	internal static unsafe std.aks* PairGetSecond(std.akv* self)
	{
		std.aks* second = (std.aks*)self;
		return second;
	}

	internal static unsafe std.akt* PairGetFirst(std.akv* self)
	{
		std.akt* first = (std.akt*)self;
		return first;
	}

	internal static unsafe void IteratorCompat(std.akn* self, std.akn* other)
	{
	}

	internal static unsafe std.akn* IteratorBaseConstruct(std.akn* self, CSfcFormatedTextScanOp.CResultListItemType** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = ((int)_Parg);
		sgi((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	internal static unsafe void AllocatorDeallocate(std.akt* self, CSfcFormatedTextScanOp.CResultListItemType** _Ptr, uint _Count)
	{
		RawAllocatorDeallocate((std.akw*)self, _Ptr, _Count);
	}

	internal static unsafe std.aks* GetDataConst(std.akr* self)
	{
		std.aks* data = PairGetSecondConst((std.akv*)self);
		return data;
	}

	internal static unsafe void VectorOrphanAll(std.akr* self)
	{
		sgh((std._Container_base0*)GetData(self));
	}

	/// <summary>
	/// The new capacity is 1.5 times the current one, or 0 when that would pass the maximum size,
	/// and never less than _Count. Capacity 4 needing 5 gives 6. Capacity 0 needing 1 gives 0,
	/// raised to 1. Capacity 1 needing 2 gives 1 + 0 = 1, raised to 2.
	/// </summary>
	internal static unsafe uint VectorGrowTo(std.akp* self, uint _Count)
	{
		uint capacity = VectorCapacity(self);
		int grown;
		if ((VectorMaxSize(self) - (capacity / 2)) < capacity)
		{
			grown = 0;
		}
		else
		{
			grown = ((int)(capacity + (capacity / 2)));
		}
		capacity = ((uint)grown);
		if (capacity < _Count)
		{
			capacity = _Count;
		}
		return capacity;
	}

	internal static unsafe uint VectorMaxSize(std.akp* self)
	{
		std._Nil nil = default;
		uint maxSize = AllocatorMaxSize(GetAllocatorConst((std.akr*)self), nil);
		return maxSize;
	}

	internal static unsafe uint VectorUnusedCapacity(std.akp* self)
	{
		// Unused capacity is (end − last) / 4.
		uint unused = ((uint)((*(int*)MyEndConst((std.akr*)self) - *(int*)MyLastConst((std.akr*)self)) >> 2));
		return unused;
	}

	internal static unsafe std.aks* PairGetSecondConst(std.akv* self)
	{
		std.aks* second = (std.aks*)self;
		return second;
	}

	internal static unsafe uint AllocatorMaxSize(std.akt* self, std._Nil tag)
	{
		uint maxSize = AllocatorTraitsMaxSize((std.akw*)self);
		return maxSize;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** AllocatorAllocate(std.akt* self, uint _Count)
	{
		CSfcFormatedTextScanOp.CResultListItemType** memory = RawAllocatorAllocate((std.akw*)self, _Count);
		return memory;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** MyEndConst(std.akr* self)
	{
		CSfcFormatedTextScanOp.CResultListItemType*** end = (CSfcFormatedTextScanOp.CResultListItemType***)((nint)GetDataConst(self) + 8);
		return end;
	}

	internal static unsafe std.akt* GetAllocatorConst(std.akr* self)
	{
		std.akt* allocator = PairGetFirstConst((std.akv*)self);
		return allocator;
	}

	internal static unsafe uint VectorCapacity(std.akp* self)
	{
		// Capacity is (end − first) / 4, so it counts used and unused slots together.
		uint capacity = ((uint)((*(int*)MyEndConst((std.akr*)self) - *(int*)MyFirstConst((std.akr*)self)) >> 2));
		return capacity;
	}

	internal static unsafe void RawAllocatorDeallocate(std.akw* self, CSfcFormatedTextScanOp.CResultListItemType** _Ptr, uint _Count)
	{
		qex((void*)_Ptr, _Count, 4);
	}

	internal static unsafe std.akt* PairGetFirstConst(std.akv* self)
	{
		std.akt* first = (std.akt*)self;
		return first;
	}

	internal static unsafe uint AllocatorTraitsMaxSize(std.akw* _Al)
	{
		uint maxSize = RawAllocatorMaxSize(_Al);
		return maxSize;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** RawAllocatorAllocate(std.akw* self, uint _Count)
	{
		// qew receives the element count and an element size of 4.
		CSfcFormatedTextScanOp.CResultListItemType** memory = (CSfcFormatedTextScanOp.CResultListItemType**)qew(_Count, 4, true);
		return memory;
	}

	internal static unsafe uint RawAllocatorMaxSize(std.akw* self)
	{
		// 1073741823 × 4 = 4294967292, the largest element count whose byte size still fits in 32
		// bits.
		uint maxSize = 1073741823;
		return maxSize;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** AddressOf(CSfcFormatedTextScanOp.CResultListItemType** _Val)
	{
		CSfcFormatedTextScanOp.CResultListItemType** address = _Val;
		return address;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** Unfancy(CSfcFormatedTextScanOp.CResultListItemType** _Ptr)
	{
		CSfcFormatedTextScanOp.CResultListItemType** pointer = _Ptr;
		return pointer;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** Forward(CSfcFormatedTextScanOp.CResultListItemType** _Arg)
	{
		CSfcFormatedTextScanOp.CResultListItemType** argument = _Arg;
		return argument;
	}

	internal static unsafe void AllocatorConstruct(std.akt* self, CSfcFormatedTextScanOp.CResultListItemType** _Ptr, CSfcFormatedTextScanOp.CResultListItemType** value)
	{
		AllocatorTraitsConstruct((std.akw*)self, _Ptr, Forward(value));
	}

	internal static unsafe std.akv* CompressedPairConstruct(std.akv* self, std._Zero_then_variadic_args_t tag)
	{
		// Allocator setup does no work; zeroing the three words makes a new vector empty with no
		// storage.
		WrapAllocatorInit((std.akt*)self);
		VectorValInit((std.aks*)self);
		return self;
	}

	internal static unsafe void DestroyRange(CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last, std.akt* _Al)
	{
		std.ew tag = default;
		DestroyRangeTrivial(_First, _Last, _Al, tag);
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** UninitializedMove(std.akp* self, CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last, CSfcFormatedTextScanOp.CResultListItemType** _Ptr)
	{
		CSfcFormatedTextScanOp.CResultListItemType** end = tbo(_First, _Last, _Ptr, GetAllocator((std.akr*)self));
		return end;
	}

	internal static unsafe std.aks* VectorValInit(std.aks* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe std.akt* WrapAllocatorInit(std.akt* self)
	{
		RawAllocatorInit((std.akw*)self);
		return self;
	}

	internal static unsafe std.akw* RawAllocatorInit(std.akw* self)
	{
		return self;
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* PointerCategory(std._Really_trivial_ptr_iterator_tag* self, CSfcFormatedTextScanOp.CResultListItemType*** first, CSfcFormatedTextScanOp.CResultListItemType*** last)
	{
		std._Really_trivial_ptr_iterator_tag* category = self;
		return category;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** CopyUnchecked(CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last, CSfcFormatedTextScanOp.CResultListItemType** _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
	{
		CSfcFormatedTextScanOp.CResultListItemType** end = CopyMemmove(_First, _Last, _Dest);
		return end;
	}

	internal static unsafe void AllocatorTraitsConstruct(std.akw* _Al, CSfcFormatedTextScanOp.CResultListItemType** _Ptr, CSfcFormatedTextScanOp.CResultListItemType** value)
	{
		RawAllocatorConstruct(_Al, _Ptr, Forward(value));
	}

	/// <summary>
	/// The body is empty, so destroying pointer elements leaves memory untouched and VectorClear
	/// only resets last.
	/// </summary>
	internal static unsafe void DestroyRangeTrivial(CSfcFormatedTextScanOp.CResultListItemType** first, CSfcFormatedTextScanOp.CResultListItemType** last, std.akt* allocator, std.ew tag)
	{
	}

	/// <summary>
	/// The byte count is last − first, and memmove allows the ranges to overlap. The result is dest
	/// + byteCount, so three pointers move 12 bytes and return dest + 12.
	/// </summary>
	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** CopyMemmove(CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last, CSfcFormatedTextScanOp.CResultListItemType** _Dest)
	{
		sbyte* source = (sbyte*)_First;
		sbyte* sourceEnd = (sbyte*)_Last;
		sbyte* destination = (sbyte*)_Dest;
		uint byteCount = ((uint)((int)((nint)sourceEnd - (nint)source)));
		memmove((void*)destination, (void*)source, byteCount);
		CSfcFormatedTextScanOp.CResultListItemType** end = (CSfcFormatedTextScanOp.CResultListItemType**)((nint)destination + ((int)byteCount));
		return end;
	}

	internal static unsafe void RawAllocatorConstruct(std.akw* self, CSfcFormatedTextScanOp.CResultListItemType** _Ptr, CSfcFormatedTextScanOp.CResultListItemType** value)
	{
		// The slot address comes from @new(4, _Ptr). When it is non-null, the pointer read from
		// value is stored there, so the vector holds item pointers, not items.
		CSfcFormatedTextScanOp.CResultListItemType** slot = (CSfcFormatedTextScanOp.CResultListItemType**)@new(4, (void*)_Ptr);
		if (slot != null)
		{
			*(int*)slot = *(int*)Forward(value);
		}
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** Unchecked(CSfcFormatedTextScanOp.CResultListItemType** _Src)
	{
		CSfcFormatedTextScanOp.CResultListItemType** pointer = _Src;
		return pointer;
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest.
	/// </summary>
	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType*** Rechecked(CSfcFormatedTextScanOp.CResultListItemType*** _Dest, CSfcFormatedTextScanOp.CResultListItemType** _Src)
	{
		*(int*)_Dest = ((int)_Src);
		CSfcFormatedTextScanOp.CResultListItemType*** destination = _Dest;
		return destination;
	}

	internal static unsafe CSfcFormatedTextScanOp.CResultListItemType** UninitializedCopyTrivial(CSfcFormatedTextScanOp.CResultListItemType** _First, CSfcFormatedTextScanOp.CResultListItemType** _Last, CSfcFormatedTextScanOp.CResultListItemType** _Dest, std.akt* allocator, std._Really_trivial_ptr_iterator_tag categoryTag, std.ew valueTag)
	{
		CSfcFormatedTextScanOp.CResultListItemType** end = CopyMemmove(_First, _Last, _Dest);
		return end;
	}

	internal static unsafe int DCGetDeviceCaps(CDC* self, int nIndex)
	{
		// Reads the DC handle at offset 8, the same one DPtoLP uses.
		int capability = GetDeviceCaps(*(int*)((nint)self + 8), nIndex);
		return capability;
	}

	internal static unsafe CRuntimeClass* GetThisRuntimeClass()
	{
		CRuntimeClass* runtimeClass = wst();
		return runtimeClass;
	}

	internal static unsafe int ILEditDocOnNewDocument(CSfcILEditDoc* self)
	{
		int created;
		// aaic's result is reduced to 0 or 1.
		if (aaic((CDocument*)self) == 0)
		{
			created = 0;
		}
		else
		{
			created = 1;
		}
		return created;
	}

	internal static unsafe AFX_MSGMAP* ILEditDocGetMessageMap(CSfcILEditDoc* self)
	{
		AFX_MSGMAP* messageMap = tcg();
		return messageMap;
	}

	internal static unsafe void ILEditDocSerialize(CSfcILEditDoc* self, CArchive* ar)
	{
		// Only the archive is forwarded; self is not used.
		qjw(ar);
	}

	/// <summary>
	/// Stores the view pointer at offset 648 without taking ownership.
	/// </summary>
	internal static unsafe void ILEditDocSetView(CSfcILEditDoc* self, CSfcILEditView* pSfcILEditView_i)
	{
		*(int*)((nint)self + 648) = ((int)pSfcILEditView_i);
	}

	internal static unsafe CILEditControl* ILEditDocGetEditControl(CSfcILEditDoc* self)
	{
		// The value from tcj(self) is passed to tdk, and its result is returned.
		CILEditControl* editControl = tdk(tcj(self));
		return editControl;
	}
}
