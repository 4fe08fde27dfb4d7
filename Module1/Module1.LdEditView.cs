/*
 * Wrappers and helpers behind an edit view and its COM and MFC surroundings. Most CLdEditView
 * methods reach into the CLdeditcontrol embedded at byte offset 368, the view's document (from
 * tsh), or the object returned by tsi, and pass a fixed flag or argument through. A group of
 * std.alx routines keeps a growable array of ints as three pointers (first, last, end of storage),
 * with appending, reserving, clearing and freeing built on small accessor and allocator helpers.
 * The rest are one-step COM and MFC helpers: interface lookup forwarding, type-info counts, BSTR
 * and SAFEARRAY access, list traversal, and a checked byte copy.
 */
using System;
using System.Runtime.InteropServices;

unsafe partial class Module1
{

    /// <summary>
    /// From here to the three-argument ttt, each wrapper treats the bytes at offset 368 of the view
    /// as its CLdeditcontrol and forwards to that control. Some wrappers add a fixed 0 or 1
    /// argument, and the others pass their string arguments through.
    /// </summary>
    internal static void tte(CLdEditView* b)
    {
        Module1.tjr((CLdeditcontrol*)((byte*)b + 368), 0);
    }

    internal static void ttf(CLdEditView* b)
    {
        Module1.tkb((CLdeditcontrol*)((byte*)b + 368), 1);
    }

    internal static void tth(CLdEditView* b)
    {
        Module1.tjy((CLdeditcontrol*)((byte*)b + 368), 1);
    }

    internal static void ttj(CLdEditView* b)
    {
        Module1.tka((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void ttl(CLdEditView* b)
    {
        Module1.tjz((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void ttn(CLdEditView* b)
    {
        Module1.tjw((CLdeditcontrol*)((byte*)b + 368), 1);
    }

    internal static void ttp(CLdEditView* b)
    {
        Module1.tjx((CLdeditcontrol*)((byte*)b + 368), 1);
    }

    internal static void ttr(CLdEditView* b, sbyte* lpcsFunTypeName_p)
    {
        Module1.tkq((CLdeditcontrol*)((byte*)b + 368), lpcsFunTypeName_p);
    }

    internal static void ttt(CLdEditView* b, sbyte* lpcsFBTypeName_p)
    {
        Module1.tkk((CLdeditcontrol*)((byte*)b + 368), lpcsFBTypeName_p);
    }

    internal static void ttt(CLdEditView* b, sbyte* lpcsVarName_p, sbyte* lpcsFBTypeName_p)
    {
        Module1.tkm((CLdeditcontrol*)((byte*)b + 368), lpcsVarName_p, lpcsFBTypeName_p);
    }

    /// <summary>
    /// Here the view itself is passed on along with the CCmdUI pointer, not the embedded control.
    /// </summary>
    internal static void ttw(CLdEditView* b, CCmdUI* A_0)
    {
        Module1.tts(b, A_0);
    }

    internal static void tty(CLdEditView* b, CCmdUI* A_0)
    {
        Module1.ttu(b, A_0);
    }

    /// <summary>
    /// Scales originalSize per axis: each axis is divided by the int pair at offset 188 and
    /// multiplied by the pair at offset 196. The work is done in double and then truncated to int.
    /// For example, cx 100 with 50 at 188 and 75 at 196 gives 100/50*75 = 150. tuf runs the same
    /// mapping in reverse. The result is written into c, which is also returned.
    /// </summary>
    internal static CSize* tue(CLdEditView* b, CSize* c, CSize* originalSize)
    {
        Module1.qrg(c, (int)((double)(*(int*)((byte*)originalSize + 0)) / (double)(*(int*)((byte*)b + 188)) * *(int*)((byte*)b + 196 + 0)), (int)((double)(*(int*)((byte*)originalSize + 4)) / (double)(*(int*)((byte*)b + 188 + 4)) * *(int*)((byte*)b + 196 + 4)));
        CSize* e = c;

        return e;
    }

    /// <summary>
    /// Inverse of tue: MulDiv(scaled, pair at 188, pair at 196) computes each axis with a 64-bit
    /// intermediate and rounds. Tracing 150 with 50 and 75 gives 150*50/75 = 100, which recovers
    /// tue's input. A truncated tue result may not map back to exactly the original value.
    /// </summary>
    internal static CSize* tuf(CLdEditView* b, CSize* c, CSize* scaledSize)
    {
        Module1.qrg(c, MulDiv(*(int*)((byte*)scaledSize + 0), *(int*)((byte*)b + 188 + 0), *(int*)((byte*)b + 196 + 0)), MulDiv(*(int*)((byte*)scaledSize + 4), *(int*)((byte*)b + 188 + 4), *(int*)((byte*)b + 196 + 4)));
        CSize* e = c;

        return e;
    }

    /// <summary>
    /// Calls the single-argument ttr and ttt overloads, not the string overloads in this file.
    /// </summary>
    internal static void tum(CLdEditView* b)
    {
        Module1.ttr(b);
    }

    internal static void tun(CLdEditView* b)
    {
        Module1.ttt(b);
    }

    /// <summary>
    /// fNative_p is narrowed to short before the call, so only its low 16 bits reach tla. For
    /// example, 0x10001 arrives as 1.
    /// </summary>
    internal static int tuq(CLdEditView* b, int fNative_p)
    {
        int c = Module1.tla((Module1.tsi(b)), ((short)fNative_p));
        return c;
    }

    /// <summary>
    /// Runs aahb with the previous window first, then acts on the embedded control and the
    /// document.
    /// </summary>
    internal static void tur(CLdEditView* b, CWnd* pOldWnd)
    {
        bool c = true;
        Module1.aahb(((CWnd*)b), pOldWnd);
        // Offset 32 of the embedded control is the same CWnd field that tzc passes to
        // InvalidateRect as the window handle. aaca is called only when that field is nonzero.
        if (*(int*)((byte*)b + 368 + 32) != 0)
        {
            Module1.aaca(((CWnd*)((byte*)b + 368)));
        }
        // ugp is called only when ssf reports true for the view's document.
        if (c == Module1.ssf(((CBaseDocument*)Module1.tsh(b))))
        {
            Module1.ugp(((CBaseDocument*)Module1.tsh(b)));
        }
    }

    internal static void tus(CLdEditView* b)
    {
        Module1.tlz((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void tuu(CLdEditView* b)
    {
        Module1.tma((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void tuw(CLdEditView* b)
    {
        Module1.tli((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void tuy(CLdEditView* b)
    {
        Module1.tlh((CLdeditcontrol*)((byte*)b + 368));
    }

    internal static void tva(CLdEditView* b)
    {
        Module1.tlj((CLdeditcontrol*)((byte*)b + 368));
    }

    /// <summary>
    /// Returns true only when ugq on the view's document yields exactly 1. Any other value,
    /// including other nonzero ones, gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tvc(CLdEditView* b)
    {

        int e;
        if (Module1.ugq(((CBaseDocument*)Module1.tsh(b))) == 1)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool c = e != 0;

        return c;
    }

    /// <summary>
    /// aajq with the range runs only if all four checks pass, in this order: aajr on the window,
    /// qfd on the document, tvp on the view, and trk on the int stored at offset 1140. Both trk and
    /// aajq receive that stored int.
    /// </summary>
    internal static void tvg(CLdEditView* b, int nStart, int nEnd)
    {
        if ((Module1.aajr(((CWnd*)b))) != 0)
        {
            if (Module1.qfd(((CBaseDocument*)Module1.tsh(b))) && Module1.tvp(b))
            {
                if (Module1.trk(*(int*)((byte*)b + 1140)) != null)
                {
                    Module1.aajq(*(int*)((byte*)b + 1140), nStart, nEnd);
                }
            }
        }
    }

    internal static void tvj(CLdEditView* b)
    {
        Module1.tls((Module1.tsi(b)));
    }

    internal static void tvl(CLdEditView* b)
    {
        Module1.tlu((Module1.tsi(b)));
    }

    internal static void tvn(CLdEditView* b)
    {
        Module1.tlv((Module1.tsi(b)));
    }

    /// <summary>
    /// Appends *_Val to the array. The branch handles the case where _Val points at an element of
    /// the array itself, because growing the storage would free the memory that _Val points to.
    /// </summary>
    internal static void tvx(std.alx* b, int* _Val)
    {
        if (Module1.tws(b, (Module1.txq(_Val))))
        {
            // The element's index is computed before any reallocation. The value is later read
            // from first + index*4 in the new storage, not through the stale _Val.
            uint c = (uint)(((byte*)Module1.txq(_Val) - (byte*)Module1.txr(*Module1.abcf((std.alz*)b))) >> 2);
            // The array is full when last equals the end of storage; twr(b, 1) then ensures room
            // for one more element before anything is constructed.
            if (*Module1.abce((std.alz*)b) == *Module1.twj((std.alz*)b))
            {
                Module1.twr(b, 1);
            }
            Module1.twp(b, *Module1.abce((std.alz*)b), *Module1.abce((std.alz*)b));
            // The value is constructed in place at the old last pointer, and last is then advanced
            // by one element.
            Module1.txs(Module1.twn((std.alz*)b), Module1.txr(*Module1.abce((std.alz*)b)), (int*)((byte*)(*Module1.abcf((std.alz*)b)) + c * 4));
            int** e = Module1.abce((std.alz*)b);
            *e = *e + 1;
        }
        else
        {
            if (*Module1.abce((std.alz*)b) == *Module1.twj((std.alz*)b))
            {
                Module1.twr(b, 1);
            }
            Module1.twp(b, *Module1.abce((std.alz*)b), *Module1.abce((std.alz*)b));
            Module1.txt(Module1.twn((std.alz*)b), Module1.txr(*Module1.abce((std.alz*)b)), _Val);
            int** h = Module1.abce((std.alz*)b);
            *h = *h + 1;
        }
    }

    /// <summary>
    /// Returns a pointer to the element at _Pos, found as first plus _Pos*4 bytes. For example,
    /// _Pos 3 is 12 bytes past first.
    /// </summary>
    internal static int* tvy(std.alx* b, uint _Pos)
    {
        int* c = (int*)((byte*)(*Module1.abcf((std.alz*)b)) + _Pos * 4);
        return c;
    }

    /// <summary>
    /// Same address as tvy: twl and abcf both resolve to the first pointer of the same
    /// three-pointer block.
    /// </summary>
    internal static int* abcc(std.alx* b, uint _Pos)
    {
        int* c = (int*)((byte*)(*Module1.twl((std.alz*)b)) + _Pos * 4);
        return c;
    }

    /// <summary>
    /// Element count: (last - first) in bytes shifted right by 2, since elements are 4-byte ints.
    /// </summary>
    internal static uint tvz(std.alx* b)
    {
        uint c = (uint)(((byte*)(*Module1.twk((std.alz*)b)) - (byte*)(*Module1.twl((std.alz*)b))) >> 2);
        return c;
    }

    /// <summary>
    /// Builds an iterator in c at the last pointer (the end of the stored elements), tied to the
    /// container.
    /// </summary>
    internal static std.aly* twb(std.alx* b, std.aly* c)
    {

        Module1.twi(c, *Module1.abce((std.alz*)b), (std._Container_base0*)Module1.twm(((std.alz*)b)));
        std.aly* e = c;

        return e;
    }

    /// <summary>
    /// Builds an iterator in c at the first pointer, tied to the container.
    /// </summary>
    internal static std.aly* twc(std.alx* b, std.aly* c)
    {

        Module1.twi(c, *Module1.abcf((std.alz*)b), (std._Container_base0*)Module1.twm(((std.alz*)b)));
        std.aly* e = c;

        return e;
    }

    internal static void twd(std.alx* b)
    {
        Module1.twq(b);
    }

    /// <summary>
    /// Same append logic as tvx, but the new element's value is taken through txv and txw and
    /// constructed by txx.
    /// </summary>
    internal static void abcb(std.alx* b, int* _Val)
    {
        if (Module1.tws(b, (Module1.txv(_Val))))
        {
            uint c = (uint)(((byte*)Module1.txv(_Val) - (byte*)Module1.txr(*Module1.abcf((std.alz*)b))) >> 2);
            if (*Module1.abce((std.alz*)b) == *Module1.twj((std.alz*)b))
            {
                Module1.twr(b, 1);
            }
            Module1.twp(b, *Module1.abce((std.alz*)b), *Module1.abce((std.alz*)b));
            Module1.txx(Module1.twn((std.alz*)b), Module1.txr(*Module1.abce((std.alz*)b)), Module1.txw((int*)((byte*)(*Module1.abcf((std.alz*)b)) + c * 4)));
            int** e = Module1.abce((std.alz*)b);
            *e = *e + 1;
        }
        else
        {
            if (*Module1.abce((std.alz*)b) == *Module1.twj((std.alz*)b))
            {
                Module1.twr(b, 1);
            }
            Module1.twp(b, *Module1.abce((std.alz*)b), *Module1.abce((std.alz*)b));
            Module1.txx(Module1.twn((std.alz*)b), Module1.txr(*Module1.abce((std.alz*)b)), Module1.txw(_Val));
            int** h = Module1.abce((std.alz*)b);
            *h = *h + 1;
        }
    }

    /// <summary>
    /// Constructs the array through two, which zeroes all three pointers, so a new array has size
    /// and capacity 0.
    /// </summary>
    internal static std.alx* twe(std.alx* b)
    {
        Module1.two(((std.alz*)b));
        return b;
    }

    internal static sbyte* twf(std.ih* b)
    {

        sbyte* c = (Module1.qhb((std.je*)b));
        return c;
    }

    /// <summary>
    /// Inequality: the negation of twh.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool twg(std.alw* b, std.alw* _Right)
    {

        int e;
        if (!(Module1.twh(b, _Right)))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool c = e != 0;

        return c;
    }

    /// <summary>
    /// Two iterators are equal when their stored int pointers (the first field of each) match. twz
    /// performs no check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool twh(std.alw* b, std.alw* _Right)
    {
        Module1.twz(b, _Right);
        int e;
        if (*(int*)b == *(int*)_Right)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool c = e != 0;

        return c;
    }

    internal static std.aly* twi(std.aly* b, int* _Parg, std._Container_base0* _Pvector)
    {
        Module1.txa(((std.alw*)b), _Parg, _Pvector);
        return b;
    }

    /// <summary>
    /// Pointer accessors over the same three-pointer block: abcf/twl read offset 0 (first),
    /// abce/twk read offset 4 (last), and twj/abcd read offset 8 (end of storage). twm and abcg
    /// both reinterpret the object itself.
    /// </summary>
    internal static int** twj(std.alz* b)
    {
        int** c = (int**)((byte*)Module1.twm(b) + 8);
        return c;
    }

    internal static int** twk(std.alz* b)
    {
        int** c = (int**)((byte*)Module1.abcg(b) + 4);
        return c;
    }

    internal static int** abce(std.alz* b)
    {
        int** c = (int**)((byte*)Module1.twm(b) + 4);
        return c;
    }

    internal static int** twl(std.alz* b)
    {
        int** c = (int**)Module1.abcg(b);
        return c;
    }

    internal static int** abcf(std.alz* b)
    {
        int** c = (int**)Module1.twm(b);
        return c;
    }

    internal static std.ama* twm(std.alz* b)
    {

        std.ama* c = Module1.twx((std.amd*)b);
        return c;
    }

    internal static std.amb* twn(std.alz* b)
    {

        std.amb* c = Module1.twy((std.amd*)b);
        return c;
    }

    /// <summary>
    /// The tag argument c is never read. txy only uses its type to pick the constructor that zeroes
    /// the pointers.
    /// </summary>
    internal static std.alz* two(std.alz* b)
    {

        std._Zero_then_variadic_args_t c;
        Module1.txy(((std.amd*)b), c);
        return b;
    }

    internal static void twp(std.alx* b, int* A_0, int* A_1)
    {
    }

    /// <summary>
    /// Frees storage only if the first pointer is non-null. txb receives the capacity, (end -
    /// first)/4, as the element count, and all three pointers are nulled afterwards so a second
    /// call does nothing.
    /// </summary>
    internal static void twq(std.alx* b)
    {
        if (*Module1.abcf((std.alz*)b) != null)
        {
            Module1.txc(((std.alz*)b));
            Module1.twt(b, *Module1.abcf((std.alz*)b), *Module1.abce((std.alz*)b));
            Module1.txb(Module1.twn(((std.alz*)b)), *Module1.abcf((std.alz*)b), (uint)(((byte*)(*Module1.twj((std.alz*)b)) - (byte*)(*Module1.abcf((std.alz*)b))) >> 2));
            *Module1.abcf(((std.alz*)b)) = null;
            *Module1.abce(((std.alz*)b)) = null;
            *Module1.twj(((std.alz*)b)) = null;
        }
    }

    /// <summary>
    /// Ensures room for _Count more elements. Nothing happens if the unused capacity (end - last)
    /// already suffices. txd runs when max size minus the current size is below _Count. Otherwise
    /// the storage is reset through txe to the size txf computes for size + _Count.
    /// </summary>
    internal static void twr(std.alx* b, uint _Count)
    {
        if (Module1.txh(b) < _Count)
        {
            if (Module1.txg(b) - Module1.tvz(b) < _Count)
            {
                Module1.txd(b);
            }
            Module1.txe(b, Module1.txf(b, (Module1.tvz(b) + _Count)));
        }
    }

    /// <summary>
    /// True when _Ptr lies in the half-open range [first, last) of the stored elements. This is
    /// what tvx and abcb use to detect self-referencing appends.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tws(std.alx* b, int* _Ptr)
    {
        int c;
        if ((nuint)_Ptr < (nuint)Module1.txr(*Module1.twk(((std.alz*)b))) && (nuint)Module1.txr(*Module1.twl(((std.alz*)b))) <= (nuint)_Ptr)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool e = c != 0;

        return e;
    }

    internal static void twt(std.alx* b, int* _First, int* _Last)
    {
        Module1.txz(_First, _Last, Module1.twn(((std.alz*)b)));
    }

    /// <summary>
    /// Clears the array by destroying [first, last) and setting last back to first. Capacity and
    /// storage are kept.
    /// </summary>
    internal static void twu(std.alx* b)
    {
        Module1.txc(((std.alz*)b));
        Module1.twt(b, *Module1.abcf((std.alz*)b), *Module1.abce((std.alz*)b));
        *Module1.abce(((std.alz*)b)) = *Module1.abcf(((std.alz*)b));
    }

    /// <summary>
    /// Removes the last _Count elements by moving last back _Count*4 bytes. The caller must ensure
    /// _Count does not exceed the size.
    /// </summary>
    internal static void twv(std.alx* b, uint _Count)
    {
        int* c = (int*)((byte*)(*Module1.abce((std.alz*)b)) - _Count * 4);
        Module1.twt(b, c, *Module1.abce((std.alz*)b));
        *Module1.abce((std.alz*)b) = c;
    }

    internal static std.ama* twx(std.amd* b)
    {
        std.ama* c = (std.ama*)b;
        return c;
    }

    internal static std.amb* twy(std.amd* b)
    {
        std.amb* c = (std.amb*)b;
        return c;
    }

    internal static void twz(std.alw* b, std.alw* A_0)
    {
    }

    internal static std.alw* txa(std.alw* b, int* _Parg, std._Container_base0* _Pvector)
    {
        *(int**)b = _Parg;
        Module1.sgi((std._Iterator_base0*)b, (void*)_Pvector);
        return b;
    }

    internal static void txb(std.amb* b, int* _Ptr, uint _Count)
    {
        Module1.txl((std.ame*)b, _Ptr, _Count);
    }

    internal static std.ama* abcg(std.alz* b)
    {
        std.ama* c = Module1.abci((std.amd*)b);
        return c;
    }

    /// <summary>
    /// Passes the container base to sgh before storage is released or cleared.
    /// </summary>
    internal static void txc(std.alz* b)
    {
        Module1.sgh(((std._Container_base0*)Module1.twm(b)));
    }

    /// <summary>
    /// New capacity: 1.5 times the current capacity, or 0 when c + c/2 would pass the max size, and
    /// then raised to at least _Count. For example, capacity 4 needing 5 gives 6; capacity 0
    /// needing 1 gives 0, then 1.
    /// </summary>
    internal static uint txf(std.alx* b, uint _Count)
    {

        uint c = Module1.txk(b);
        int h;
        if (Module1.txg(b) - c / 2 < c)
        {
            h = 0;
        }
        else
        {
            h = (int)(c + c / 2);
        }
        c = (uint)h;
        if (c < _Count)
        {
            c = _Count;
        }
        uint e = c;

        return e;
    }

    /// <summary>
    /// Maximum element count, obtained through txi, txm and txo.
    /// </summary>
    internal static uint txg(std.alx* b)
    {
        uint c;
        std._Nil e;
        c = Module1.txi(Module1.abch(((std.alz*)b)), e);
        return c;
    }

    /// <summary>
    /// Unused capacity: (end of storage - last) / 4.
    /// </summary>
    internal static uint txh(std.alx* b)
    {
        uint c = (uint)(((byte*)(*Module1.abcd((std.alz*)b)) - (byte*)(*Module1.twk((std.alz*)b))) >> 2);
        return c;
    }

    internal static std.ama* abci(std.amd* b)
    {
        std.ama* c = (std.ama*)b;
        return c;
    }

    internal static uint txi(std.amb* b, std._Nil A_0)
    {
        uint c = Module1.txm((std.ame*)b);
        return c;
    }

    internal static int* txj(std.amb* b, uint _Count)
    {
        int* c = Module1.txn((std.ame*)b, _Count);
        return c;
    }

    internal static int** abcd(std.alz* b)
    {
        int** c = (int**)((byte*)Module1.abcg(b) + 8);
        return c;
    }

    internal static std.amb* abch(std.alz* b)
    {
        std.amb* c = Module1.abcj((std.amd*)b);
        return c;
    }

    /// <summary>
    /// Capacity: (end of storage - first) / 4.
    /// </summary>
    internal static uint txk(std.alx* b)
    {
        uint c = (uint)(((byte*)(*Module1.abcd((std.alz*)b)) - (byte*)(*Module1.twl((std.alz*)b))) >> 2);
        return c;
    }

    /// <summary>
    /// Releases a block holding _Count 4-byte elements through qex. The allocator object b is not
    /// used.
    /// </summary>
    internal static void txl(std.ame* b, int* _Ptr, uint _Count)
    {
        Module1.qex((void*)_Ptr, _Count, 4);
    }

    internal static std.amb* abcj(std.amd* b)
    {
        std.amb* c = (std.amb*)b;
        return c;
    }

    internal static uint txm(std.ame* _Al)
    {
        uint b = Module1.txo(_Al);
        return b;
    }

    /// <summary>
    /// Allocates room for _Count 4-byte elements through qew, passing true as the third argument.
    /// </summary>
    internal static int* txn(std.ame* b, uint _Count)
    {
        int* c = (int*)Module1.qew(_Count, 4, true);
        return c;
    }

    /// <summary>
    /// The max element count is 2^30 - 1, so count*4 stays within a 32-bit uint (at most 2^32 - 4
    /// bytes).
    /// </summary>
    internal static uint txo(std.ame* b)
    {
        uint c = 1073741823;
        return c;
    }

    internal static int* txq(int* _Val)
    {
        int* b = _Val;
        return b;
    }

    internal static int* txr(int* _Ptr)
    {
        int* b = _Ptr;
        return b;
    }

    internal static void txs(std.amb* b, int* _Ptr, int* c)
    {
        Module1.tyh((std.ame*)b, _Ptr, Module1.tyg(c));
    }

    internal static void txt(std.amb* b, int* _Ptr, int* c)
    {
        Module1.tyj((std.ame*)b, _Ptr, Module1.tyi(c));
    }

    internal static void txu(int* _First, uint _Count, std.amb* _Al)
    {
        std.ew b;
        Module1.tyk(_First, _Count, _Al, b);
    }

    internal static int* txv(int* _Val)
    {
        int* b = _Val;
        return b;
    }

    internal static int* txw(int* _Arg)
    {
        int* b = _Arg;
        return b;
    }

    internal static void txx(std.amb* b, int* _Ptr, int* c)
    {
        Module1.tyl((std.ame*)b, _Ptr, Module1.txw(c));
    }

    internal static std.amd* txy(std.amd* b, std._Zero_then_variadic_args_t A_0)
    {
        Module1.tyc(((std.amb*)b));
        Module1.tyb(((std.ama*)b));
        return b;
    }

    internal static void txz(int* _First, int* _Last, std.amb* _Al)
    {
        std.ew b;
        Module1.tym(_First, _Last, _Al, b);
    }

    internal static int* tya(std.alx* b, int* _First, int* _Last, int* _Ptr)
    {

        int* c = Module1.tyn(_First, _Last, _Ptr, Module1.twn(((std.alz*)b)));
        return c;
    }

    /// <summary>
    /// Zeroes the three consecutive pointer slots: first, last and end of storage.
    /// </summary>
    internal static std.ama* tyb(std.ama* b)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4 * 1) = 0;
        *(int*)((byte*)b + 4 * 2) = 0;
        return b;
    }

    internal static std.amb* tyc(std.amb* b)
    {
        Module1.tyd(((std.ame*)b));
        return b;
    }

    internal static std.ame* tyd(std.ame* b)
    {
        return b;
    }

    internal static std._Really_trivial_ptr_iterator_tag* tye(std._Really_trivial_ptr_iterator_tag* b, int** A_0, int** A_1)
    {
        std._Really_trivial_ptr_iterator_tag* c = b;
        return c;
    }

    internal static int* tyf(int* _First, int* _Last, int* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
    {
        int* b = Module1.tyo(_First, _Last, _Dest);
        return b;
    }

    internal static int* tyg(int* _Arg)
    {
        int* b = _Arg;
        return b;
    }

    internal static void tyh(std.ame* _Al, int* _Ptr, int* b)
    {
        Module1.typ(_Al, _Ptr, Module1.tyg(b));
    }

    internal static int* tyi(int* _Arg)
    {
        int* b = _Arg;
        return b;
    }

    internal static void tyj(std.ame* _Al, int* _Ptr, int* b)
    {
        Module1.tyq(_Al, _Ptr, Module1.tyi(b));
    }

    /// <summary>
    /// Zero-fills _Count ints starting at _First (count*4 bytes).
    /// </summary>
    internal static void tyk(int* _First, uint _Count, std.amb* __unnamed002, std.ew __unnamed003)
    {
        memset(_First, 0, _Count * 4);
    }

    internal static void tyl(std.ame* _Al, int* _Ptr, int* b)
    {
        Module1.tyr(_Al, _Ptr, Module1.txw(b));
    }

    internal static void tym(int* A_0, int* A_1, std.amb* A_2, std.ew A_3)
    {
    }

    /// <summary>
    /// Copies the bytes of [_First, _Last) to _Dest with memmove, so overlapping ranges are
    /// handled. It returns _Dest advanced by the same byte count, the end of the copied range.
    /// </summary>
    internal static int* tyo(int* _First, int* _Last, int* _Dest)
    {
        uint b;
        sbyte* c;
        sbyte* @e = (sbyte*)_First;
        int* @h;
        sbyte* @i = (sbyte*)_Last;
        c = ((sbyte*)(_Dest));
        b = (uint)(@i - @e);
        memmove(c, @e, b);
        @h = (int*)(c + b);
        return @h;
    }

    internal static void typ(std.ame* b, int* _Ptr, int* c)
    {
        int* @e = (int*)@new(4, (void*)_Ptr);
        int* h;
        if (@e != null)
        {
            *(int*)@e = *Module1.tyg(c);
            h = @e;
        }
        else
        {
            h = ((int*)0);
        }
    }

    internal static void tyq(std.ame* b, int* _Ptr, int* c)
    {
        int* @e = (int*)@new(4, (void*)_Ptr);
        int* h;
        if (@e != null)
        {
            *(int*)@e = *Module1.tyi(c);
            h = @e;
        }
        else
        {
            h = ((int*)0);
        }
    }

    internal static void tyr(std.ame* b, int* _Ptr, int* c)
    {
        int* @e = (int*)@new(4, (void*)_Ptr);
        int* h;
        if (@e != null)
        {
            *(int*)@e = *Module1.txw(c);
            h = @e;
        }
        else
        {
            h = ((int*)0);
        }
    }

    internal static int* tys(int* _Src)
    {
        int* b = _Src;
        return b;
    }

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest.
    /// </summary>
    internal static int** tyu(int** _Dest, int* _Src)
    {
        *_Dest = _Src;
        int** b = _Dest;
        return b;
    }

    internal static int* tyv(int* _First, int* _Last, int* _Dest, std.amb* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.ew __unnamed005)
    {
        int* b = Module1.tyo(_First, _Last, _Dest);
        return b;
    }

    /// <summary>
    /// Reinterprets the rectangle as a point, giving its first two ints, the left and top
    /// coordinates.
    /// </summary>
    internal static CPoint* abbl(CRect* b)
    {
        CPoint* c = (CPoint*)b;
        return c;
    }

    /// <summary>
    /// Reads the pointer-sized value at offset 8 of the VARIANT that tyz clears, and returns
    /// SafeArrayGetDim for it.
    /// </summary>
    internal static uint tyy(COleSafeArray* b)
    {
        uint c = SafeArrayGetDim(*(int*)((byte*)b + 8 * 1));
        return c;
    }

    internal static void tyz(COleSafeArray* b)
    {
        VariantClear(((tagVARIANT*)b));
    }

    internal static void tza(COleSafeArray* b)
    {
        Module1.tyz(b);
    }

    /// <summary>
    /// Length in characters of the BSTR held in the first field, as SysStringLen reports it.
    /// </summary>
    internal static uint tzb(ATL.CComBSTR* b)
    {
        uint c = SysStringLen(*(int*)b);
        return c;
    }

    /// <summary>
    /// Invalidates the whole client area (null rectangle) of the window whose handle is stored at
    /// offset 32.
    /// </summary>
    internal static void tzc(CWnd* b, int bErase)
    {
        InvalidateRect(*(int*)((byte*)b + 32), null, bErase);
    }

    internal static void tzd(CWnd* b)
    {
        Module1.aabu(b);
    }

    internal static void tze(CXInsertPOUDlg* b, INodeTreeCtrl* pTreeControl)
    {
    }

    internal static void tzi(ATL.pq* b)
    {
        Module1.tzp((ATL.po*)b);
    }

    internal static void tzj(ATL.amw* b)
    {
        Module1.tzr((ATL.amx*)b);
    }

    internal static AFX_MSGMAP* tzl(CLdInsertFunctionDlg* b)
    {

        AFX_MSGMAP* c = Module1.tzm();
        return c;
    }

    internal static ATL.pq* tzq(ATL.pq* b, IProjectData* lp)
    {
        Module1.tzs(((ATL.po*)b), lp);
        return b;
    }

    /// <summary>
    /// tzx, tzy and tzz each set one of three adjacent bool flags, at offsets 224, 225 and 226.
    /// </summary>
    internal static void tzx(CLdInsertLocalVar* b, [MarshalAs(UnmanagedType.U1)] bool bEnable_p)
    {
        *(bool*)((byte*)b + 224) = bEnable_p;
    }

    internal static void tzy(CLdInsertLocalVar* b, [MarshalAs(UnmanagedType.U1)] bool bEnable_p)
    {
        *(bool*)((byte*)b + 225) = bEnable_p;
    }

    internal static void tzz(CLdInsertLocalVar* b, [MarshalAs(UnmanagedType.U1)] bool bEnable_p)
    {
        *(bool*)((byte*)b + 226) = bEnable_p;
    }

    internal static AFX_MSGMAP* uaa(CLdInsertLocalVar* b)
    {

        AFX_MSGMAP* c = Module1.uab();
        return c;
    }

    internal static CRuntimeClass* uad()
    {

        CRuntimeClass* b = Module1.pzf();
        return b;
    }

    internal static int uaj(CxOpenPCSInterfaceImpl* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.rqu((void*)b, Module1.uak(), iid, ppvObject);
        return c;
    }

    /// <summary>
    /// Always returns 0 and never writes to ppVal.
    /// </summary>
    internal static int ual(CXApplicationImpl* b, IDispatch** ppVal)
    {
        int c = ((int)0);
        return c;
    }

    /// <summary>
    /// Always returns a negative (failure) HRESULT and never writes to ppVal.
    /// </summary>
    internal static int uam(CXApplicationImpl* b, IDispatch** ppVal)
    {
        int c = (int)(-2147418113);
        return c;
    }

    /// <summary>
    /// Adds one to the int at offset 4 for each call and always returns true. pDoc is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool uat(CXApplicationImpl.CEnumDocCount* b, CBaseDocument* pDoc)
    {
        *(int*)((byte*)b + 1 * 4) = *(int*)((byte*)b + 1 * 4) + 1;
        bool c = true;
        return c;
    }

    /// <summary>
    /// Reports a type-info count: a null pctinfo gives a negative failure HRESULT; otherwise it
    /// writes 1 and returns 0. ucv, udz and ufc behave the same way.
    /// </summary>
    internal static int ubc(ATL.ana* b, uint* pctinfo)
    {

        int c;
        if (pctinfo == null)
        {
            c = (int)(-2147467261);
        }
        else
        {
            *(int*)(pctinfo) = 1;
            c = 0;
        }
        return c;
    }

    internal static int ubd(ATL.anb* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.uaj((CxOpenPCSInterfaceImpl*)b, iid, ppvObject);
        return c;
    }

    /// <summary>
    /// Returns whatever rqr yields for the object at offset 4. ucy and uec do the same for their
    /// types.
    /// </summary>
    internal static uint ubf(ATL.anb* b)
    {

        uint c = Module1.rqr(((ATL.zv*)((byte*)b + 4)));
        return c;
    }

    /// <summary>
    /// Checked copy of _SourceSize bytes. A zero size returns 0 without touching anything. A null
    /// destination sets errno 22 and returns 22.
    /// </summary>
    internal static int ubl(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {

        int b;
        if (_SourceSize == 0)
        {
            b = 0;
        }
        else
        {
            int i;
            if (_Destination != null)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            int c;
            int @e;
            int h = i;
            if (h == 0)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                b = 22;
            }
            else
            {
                int @l;
                if (_Source != null)
                {
                    @l = 1;
                }
                else
                {
                    @l = 0;
                }
                // When the source is null or the destination is too small, the whole destination
                // is zeroed first. Then a null source gives 22, and a short destination gives
                // errno and return 34. For example, destination 8 and source 16 gives a zeroed
                // destination and 34.
                if (@l == 0 || _DestinationSize < _SourceSize)
                {
                    memset(_Destination, 0, _DestinationSize);
                    @e = @l;
                    if (@e == 0)
                    {
                        *_errno() = 22;
                        _invalid_parameter_noinfo();
                        b = 22;
                    }
                    else
                    {
                        int @n;
                        if (_DestinationSize >= _SourceSize)
                        {
                            @n = 1;
                        }
                        else
                        {
                            @n = 0;
                        }
                        c = @n;
                        if (c == 0)
                        {
                            *_errno() = 34;
                            _invalid_parameter_noinfo();
                            b = 34;
                        }
                        else
                        {
                            b = 22;
                        }
                    }
                }
                else
                {
                    // Normal path: both pointers are non-null and the destination is large enough,
                    // so memcpy copies exactly _SourceSize bytes and the function returns 0.
                    memcpy(_Destination, _Source, _SourceSize);
                    b = 0;
                }
            }
        }
        return b;
    }

    internal static int ubn(CxOpenPCSNodeListImpl* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.rqu((void*)b, Module1.ubo(), iid, ppvObject);
        return c;
    }

    internal static ATL.anj* ubp(ATL.anj* b)
    {

        Module1.ubq((IOpenPCSNodeList*)b);
        return b;
    }

    internal static IOpenPCSNodeList* ubq(IOpenPCSNodeList* b)
    {

        Module1.rmq(((IDispatch*)b));
        return b;
    }

    internal static CDocManager* ubr(CXeditApp* b)
    {

        CDocManager* c = *(CDocManager**)((byte*)b + 92);
        return c;
    }

    internal static tUserRole ubs(CXeditApp* b)
    {

        tUserRole c = ((tUserRole)(*(int*)((byte*)b + 3156)));
        return c;
    }

    internal static ATL.ana* ubu(ATL.ana* b)
    {

        Module1.ubv((IOpenPCSRemoteCtl*)b);
        return b;
    }

    internal static IOpenPCSRemoteCtl* ubv(IOpenPCSRemoteCtl* b)
    {

        Module1.rmq(((IDispatch*)b));
        return b;
    }

    internal static int ucv(ATL.anj* b, uint* pctinfo)
    {

        int c;
        if (pctinfo == null)
        {
            c = (int)(-2147467261);
        }
        else
        {
            *(int*)(pctinfo) = 1;
            c = 0;
        }
        return c;
    }

    internal static int ucw(ATL.ank* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.ubn((CxOpenPCSNodeListImpl*)b, iid, ppvObject);
        return c;
    }

    internal static uint ucy(ATL.ank* b)
    {

        uint c = Module1.rqr(((ATL.zv*)((byte*)b + 4)));
        return c;
    }

    /// <summary>
    /// Returns the current list node's data slot (offset 8) and moves rPosition to that node's
    /// first field, the next node. A null position throws through AfxThrowInvalidArgException
    /// before any dereference.
    /// </summary>
    internal static CObject** ude(CObList* b, __POSITION** rPosition)
    {

        CObList.CNode* c = *(CObList.CNode**)(rPosition);
        if (c == null)
        {
            AfxThrowInvalidArgException();
        }
        *(void**)(rPosition) = *(void**)(c);
        CObject** e = (CObject**)((byte*)c + 8);
        return e;
    }

    /// <summary>
    /// Head position of the list, read from offset 4. It is null when the list is empty.
    /// </summary>
    internal static __POSITION* udf(CObList* b)
    {

        __POSITION* c = *(__POSITION**)((byte*)b + 4);
        return c;
    }

    /// <summary>
    /// String stored in the head node, at offset 8 of the node pointed to by offset 4. The list
    /// must not be empty.
    /// </summary>
    internal static ATL.at* udg(CStringList* b)
    {

        ATL.at* c = (ATL.at*)(*(byte**)((byte*)b + 4) + 8);
        return c;
    }

    /// <summary>
    /// Element count, read from offset 12.
    /// </summary>
    internal static int udh(CStringList* b)
    {

        int c = *(int*)((byte*)b + 12);
        return c;
    }

    /// <summary>
    /// Always resolves to the ANSI GetClassNameA entry point.
    /// </summary>
    internal static int GetClassName(HWND__* hWnd, sbyte* lpClassName, int nMaxCount)
    {
        int b = GetClassNameA(hWnd, lpClassName, nMaxCount);
        return b;
    }

    /// <summary>
    /// Frees the current BSTR and replaces it with a conversion of the whole null-terminated pSrc
    /// (length -1). When qwx reports on the result and pSrc was non-null, qwy receives a failure
    /// HRESULT. A null pSrc does not trigger that call.
    /// </summary>
    internal static ATL.CComBSTR* rys(ATL.CComBSTR* b, sbyte* pSrc)
    {
        SysFreeString(*(int*)b);
        *(int*)b = (A2WBSTR(pSrc, -1));
        if (Module1.qwx(b) && (pSrc) != null)
        {
            Module1.qwy(-2147024882);
        }
        ATL.CComBSTR* c = b;
        return c;
    }

    internal static int udo(CxOpenPCSNodeImpl* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.rqu((void*)b, Module1.udp(), iid, ppvObject);
        return c;
    }

    internal static ATL.anp* udr(ATL.anp* b)
    {

        Module1.uds((IOpenPCSNode*)b);
        return b;
    }

    internal static IOpenPCSNode* uds(IOpenPCSNode* b)
    {

        Module1.rmq(((IDispatch*)b));
        return b;
    }

    internal static int udz(ATL.anp* b, uint* pctinfo)
    {

        int c;
        if (pctinfo == null)
        {
            c = (int)(-2147467261);
        }
        else
        {
            *(int*)(pctinfo) = 1;
            c = 0;
        }
        return c;
    }

    internal static int uea(ATL.anr* b, _GUID* iid, void** ppvObject)
    {

        int c = Module1.udo((CxOpenPCSNodeImpl*)b, iid, ppvObject);
        return c;
    }

    internal static uint uec(ATL.anr* b)
    {

        uint c = Module1.rqr(((ATL.zv*)((byte*)b + 4)));
        return c;
    }

    internal static void uem(CMyCommandLineInfo* b, sbyte* m_lpCmdLine_p)
    {
        Module1.uen(b, m_lpCmdLine_p);
    }

    /// <summary>
    /// Compares the strings case-insensitively as multibyte strings through _mbsicmp.
    /// </summary>
    internal static int _tcsicmp(sbyte* _String1, sbyte* _String2)
    {
        int b = _mbsicmp(((byte*)(_String1)), ((byte*)(_String2)));
        return b;
    }

    /// <summary>
    /// Finds the IUnknown subobject by adding to the object address the int stored at offset 4 of
    /// the block returned by ueq.
    /// </summary>
    internal static IUnknown* ueo(_CPDBEventSink* b)
    {

        IUnknown* c = ((IUnknown*)((byte*)b + *(int*)((byte*)Module1.ueq() + 4)));
        return c;
    }

    internal static IUnknown* uep(_CPDBEventSink* b)
    {

        IUnknown* c = (IUnknown*)(Module1.ueo((_CPDBEventSink*)b));
        return c;
    }

    /// <summary>
    /// Ignores the event ID and always returns 0.
    /// </summary>
    internal static int uer(_CPDBEventSink* b, int nEventID_p)
    {
        int c = ((int)0);
        return c;
    }

    internal static ATL.anu* uet(ATL.anu* b)
    {

        Module1.ueu((DPDBChangeEvent*)b);
        return b;
    }

    internal static DPDBChangeEvent* ueu(DPDBChangeEvent* b)
    {

        Module1.rmq(((IDispatch*)b));
        return b;
    }

    internal static int ufc(ATL.anu* b, uint* pctinfo)
    {

        int c;
        if (pctinfo == null)
        {
            c = (int)(-2147467261);
        }
        else
        {
            *(int*)(pctinfo) = 1;
            c = 0;
        }
        return c;
    }

    /// <summary>
    /// Returns the negation of uff for the same pointer pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ufd(ATL.po* b, IProjectData* pT)
    {

        int e;
        if (!(Module1.uff(b, pT)))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        bool c = e != 0;

        return c;
    }
}
