internal partial class Module1
{
    /// <summary>
    /// Native release entry point that takes an address and a byte count; cuh calls it with 80 as
    /// the size of the block it frees.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    /// <summary>
    /// Returns the same address viewed as void*; nothing is read or copied. The other one-line
    /// methods below that just return their argument work the same way for their own pointer types.
    /// </summary>
    internal static unsafe void* crc(boost.bimaps.relation.ig* _It)
    {
        return _It;
    }

    internal static unsafe boost.bimaps.relation.ig* crd(boost.bimaps.relation.ig* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* cre(boost.bimaps.relation.iw* _It)
    {
        return _It;
    }

    internal static unsafe boost.bimaps.relation.iw* crf(boost.bimaps.relation.iw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Tests whether the double in the first 8 bytes of that is exactly zero. Both 0.0 and -0.0
    /// give true, and NaN gives false because NaN never compares equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool crg(boost.polygon.detail.dd* that)
    {
        return ((*((double*)that) == default(double)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Turns the sign of value into an orientation: zero gives COLLINEAR, a negative value gives
    /// the enum value -1 and a positive value gives 1.
    /// </summary>
    internal static boost.polygon.detail.ck.orientation_test.Orientation crh(double value)
    {
        if ((((value == default(double)) ? 1 : 0) != 0))
        {
            return boost.polygon.detail.ck.orientation_test.Orientation.COLLINEAR;
        }
        
        // For -2.5 the flag is true and result stays -1; for 3.0 the flag is false and the
        // negation below makes it 1. NaN is neither zero nor below zero, so it also ends up as 1.
        bool flag = value < default(double);
        int result = -1;
        if ((!(flag ? true : false)))
        {
            result = (int)(-result);
        }
        
        return (boost.polygon.detail.ck.orientation_test.Orientation)result;
    }

    internal static unsafe std.td* crj(std.td* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* crm(std.rp* _It)
    {
        return _It;
    }

    internal static unsafe boost.polygon.detail.dd* crn(boost.polygon.detail.dd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer held in source into _Obj; the objects they point to are not touched.
    /// </summary>
    internal static unsafe void cro(std.sm** _Obj, std.sm** source)
    {
        *_Obj = *source;
    }

    /// <summary>
    /// Stores *_Val1 widened to double at offset 0, which is exact for every int, and stores *_Val2
    /// as an int at offset 8.
    /// </summary>
    internal static unsafe std.vf* crp(std.vf* self, int* _Val1, int* _Val2)
    {
        *((double*)self) = *_Val1;
        *((int*)((byte*)self + 8)) = *_Val2;
        return self;
    }

    /// <summary>
    /// Reads the element pointer stored in the slot that _It points to.
    /// </summary>
    internal static unsafe std.rp* crr(std.rp** _It)
    {
        return *_It;
    }

    internal static unsafe std.rs* crs(std.rs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Strict lexicographic less-than on two int pairs. The int at offset 0 is compared first, and
    /// the int at offset 4 only on a tie.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cru(std.vh* _Left, std.vh* _Right)
    {
        int leftFirst = *((int*)_Left);
        int rightFirst = *((int*)_Right);
        // Traced: (0,9) vs (1,0) skips this block and returns true. (2,0) vs (1,9) returns false
        // because rightFirst is smaller. (1,5) vs (1,7) reaches the second test, finds 5 < 7 and
        // returns true. Equal pairs return false, so the order stays strict.
        if (leftFirst >= rightFirst)
        {
            if (rightFirst < leftFirst || *((int*)((byte*)_Left + 4)) >= *((int*)((byte*)_Right + 4)))
            {
                return false;
            }
        }
        
        return true;
    }

    internal static unsafe std.qx* crv(std.qx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.un* crw(std.un* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.detail.rv* crz(boost.polygon.detail.rv** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Converts an element count into a byte size for 28-byte elements. 153391689 is the largest
    /// count whose product with 28 fits in a uint (4294967292), so larger counts reach aia before
    /// the multiplication could wrap.
    /// </summary>
    internal static uint csa(uint _Count)
    {
        if ((unchecked(_Count) > 153391689))
        {
            aia();
        }
        
        return unchecked(_Count * 28);
    }

    /// <summary>
    /// Reinterprets the relation at m as another view type at the same address; csc, cse, csf, csh
    /// and csi do the same for their types.
    /// </summary>
    internal static unsafe boost.bimaps.relation.qe* csb(boost.bimaps.relation.hr* m)
    {
        return ((boost.bimaps.relation.qe*)m);
    }

    internal static unsafe boost.bimaps.relation.qh* csc(boost.bimaps.relation.hr* m)
    {
        return ((boost.bimaps.relation.qh*)m);
    }

    /// <summary>
    /// Copies the int at offset 0 and the long at offset 8 of rel into self, and leaves bytes 4 to
    /// 7 of self unwritten. csg and csj copy the same two fields.
    /// </summary>
    internal static unsafe boost.bimaps.relation.detail.vm* csd(boost.bimaps.relation.detail.vm* self, boost.bimaps.relation.hr* rel)
    {
        *((int*)self) = *((int*)rel);
        *((long*)((byte*)self + 8)) = *((long*)((byte*)rel + 8));
        return self;
    }

    internal static unsafe boost.bimaps.relation.qk* cse(boost.bimaps.relation.ig* m)
    {
        return ((boost.bimaps.relation.qk*)m);
    }

    internal static unsafe boost.bimaps.relation.qn* csf(boost.bimaps.relation.ig* m)
    {
        return ((boost.bimaps.relation.qn*)m);
    }

    internal static unsafe boost.bimaps.relation.detail.vn* csg(boost.bimaps.relation.detail.vn* self, boost.bimaps.relation.ig* rel)
    {
        *((int*)self) = *((int*)rel);
        *((long*)((byte*)self + 8)) = *((long*)((byte*)rel + 8));
        return self;
    }

    internal static unsafe boost.bimaps.relation.qq* csh(boost.bimaps.relation.iw* m)
    {
        return ((boost.bimaps.relation.qq*)m);
    }

    internal static unsafe boost.bimaps.relation.qt* csi(boost.bimaps.relation.iw* m)
    {
        return ((boost.bimaps.relation.qt*)m);
    }

    internal static unsafe boost.bimaps.relation.detail.vo* csj(boost.bimaps.relation.detail.vo* self, boost.bimaps.relation.iw* rel)
    {
        *((int*)self) = *((int*)rel);
        *((long*)((byte*)self + 8)) = *((long*)((byte*)rel + 8));
        return self;
    }

    internal static unsafe std.rs* csn(std.rs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps the two bytes through a temporary.
    /// </summary>
    internal static unsafe void csq(sbyte* _Left, sbyte* _Right)
    {
        sbyte result = *_Left;
        *_Left = *_Right;
        *_Right = result;
    }

    /// <summary>
    /// Stores two ints back to back at offsets 0 and 4; cwa below does the same for the same type.
    /// </summary>
    internal static unsafe std.vh* csr(std.vh* self, int* _Val1, int* _Val2)
    {
        *((int*)self) = *_Val1;
        *((int*)((byte*)self + 4)) = *_Val2;
        return self;
    }

    /// <summary>
    /// Copies the pointer at offset 4 into offset 0 and returns it. csu sets both slots to the same
    /// _Dest, and calling this makes offset 0 equal to whatever offset 4 holds at that point.
    /// </summary>
    internal static unsafe boost.polygon.detail.rv* css(std.vp* self)
    {
        boost.polygon.detail.rv* ptr = *((boost.polygon.detail.rv**)((byte*)self + 4));
        *((boost.polygon.detail.rv**)self) = ptr;
        return ptr;
    }

    /// <summary>
    /// Has an empty body, so calling it leaves self unchanged. csz and cwg are the same for their
    /// types.
    /// </summary>
    internal static unsafe void cst(std.vp* self)
    {
    }

    /// <summary>
    /// Fills three 4-byte slots: _Dest twice, at offsets 0 and 4, then the allocator pointer at
    /// offset 8. The 4-byte spacing matches 32-bit pointers. cta and cwh build the same layout.
    /// </summary>
    internal static unsafe std.vp* csu(std.vp* self, boost.polygon.detail.rv* _Dest, std.ru* _Al_)
    {
        *((void**)self) = _Dest;
        *((void**)((byte*)self + 4)) = _Dest;
        *((void**)((byte*)self + 8)) = _Al_;
        return self;
    }

    /// <summary>
    /// Forwards to cuh by viewing the object as std.vr, so the release rule there applies; cug does
    /// the same.
    /// </summary>
    internal static unsafe void csv(std.vq* self)
    {
        cuh((std.vr*)self);
    }

    /// <summary>
    /// Hands the pointer at offset 4 to the caller and nulls the slot. A later cuh on the same
    /// object then sees zero and frees nothing.
    /// </summary>
    internal static unsafe std.sv* csw(std.vr* self)
    {
        std.sv* ptr = *((std.sv**)((byte*)self + 4));
        *((std.sv**)((byte*)self + 4)) = null;
        return ptr;
    }

    internal static unsafe boost.polygon.detail.uo* csx(std.un* _Val)
    {
        return ((boost.polygon.detail.uo*)_Val);
    }

    /// <summary>
    /// Performs the same slot copy as css, for std.rp pointers.
    /// </summary>
    internal static unsafe std.rp* csy(std.vt* self)
    {
        std.rp* ptr = *((std.rp**)((byte*)self + 4));
        *((std.rp**)self) = ptr;
        return ptr;
    }

    internal static unsafe void csz(std.vt* self)
    {
    }

    internal static unsafe std.vt* cta(std.vt* self, std.rp* _Dest, std.ro* _Al_)
    {
        *((void**)self) = _Dest;
        *((void**)((byte*)self + 4)) = _Dest;
        *((void**)((byte*)self + 8)) = _Al_;
        return self;
    }

    /// <summary>
    /// Clears the slot at offset 4 before asking bnk for one element from the allocator stored at
    /// offset 0, so the slot holds null rather than an older pointer while bnk runs.
    /// </summary>
    internal static unsafe void ctb(std.vg* self)
    {
        *((void**)((byte*)self + 4)) = null;
        *((void**)((byte*)self + 4)) = bnk(*((std.rq**)self), 1u);
    }

    /// <summary>
    /// Stores the allocator and starts with a null slot at offset 4; ctb later fills that slot.
    /// </summary>
    internal static unsafe std.vg* ctc(std.vg* self, std.rq* _Al_)
    {
        *((std.rq**)self) = _Al_;
        *((void**)((byte*)self + 4)) = null;
        return self;
    }

    /// <summary>
    /// Performs the same zero test as crg on the leading double.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ctd(boost.polygon.detail.dd* self)
    {
        return ((*((double*)self) == default(double)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Less-than on records holding one int point (x, y) at offset 0 and another at offset 8. A
    /// smaller x at offset 0 decides at once; x 3 against x 5 gives true without calling cck. Only
    /// on equal x do cck's results and the y values decide.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool brm(boost.polygon.detail.ck.cm* self, boost.polygon.detail.rv* lhs, boost.polygon.detail.rv* rhs)
    {
        int lhsX = *((int*)lhs);
        int rhsX = *((int*)rhs);
        if (lhsX != rhsX)
        {
            return lhsX < rhsX;
        }
        
        // When neither record passes cck, the y at offset 4 decides strictly. When only rhs
        // passes, lhs is less if rhs's two x values differ, or if they match and lhs's y is not
        // above rhs's y.
        if (!cck(lhs))
        {
            if (!cck(rhs))
            {
                return *((int*)((byte*)lhs + 4)) < *((int*)((byte*)rhs + 4));
            }
            
            if (*((int*)rhs) == *((int*)((byte*)rhs + 8)))
            {
                return *((int*)((byte*)lhs + 4)) <= *((int*)((byte*)rhs + 4));
            }
            
            return true;
        }
        
        // From here on lhs passes cck. If rhs's two points share an x, lhs is less only when its
        // own two x values also match and its y is strictly smaller.
        boost.polygon.detail.rv* rhsSecond = (boost.polygon.detail.rv*)((byte*)rhs + 8);
        if (*((int*)rhs) == *((int*)rhsSecond))
        {
            if (*((int*)lhs) == *((int*)((byte*)lhs + 8)))
            {
                return *((int*)((byte*)lhs + 4)) < *((int*)((byte*)rhs + 4));
            }
            
            return false;
        }
        
        boost.polygon.detail.rv* lhsSecond = (boost.polygon.detail.rv*)((byte*)lhs + 8);
        // An lhs whose two points share an x sorts first against any rhs whose two x values
        // differ.
        if (*((int*)lhs) == *((int*)lhsSecond))
        {
            return true;
        }
        
        int lhsY = *((int*)((byte*)lhs + 4));
        int rhsY = *((int*)((byte*)rhs + 4));
        // Equal y values fall through to the orientation test below.
        if (lhsY != rhsY)
        {
            return lhsY < rhsY;
        }
        
        // On a full tie, the result is true only when cll reports LEFT for lhs's second point,
        // lhs's first point and rhs's second point, in that argument order.
        return cll((boost.polygon.detail.tv*)lhsSecond, (boost.polygon.detail.tv*)lhs, (boost.polygon.detail.tv*)rhsSecond) == boost.polygon.detail.ck.orientation_test.Orientation.LEFT;
    }

    /// <summary>
    /// Steps 8 bytes into the record each iterator points at and compares the two with the
    /// double-based brm overload, passing it2's data first. The swap reverses the order, so the
    /// result is true when it2's entry sorts before it1's.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cte(boost.polygon.detail.cx.comparison* self, std.rp* it1, std.rp* it2)
    {
        byte* second = *((byte**)it2) + 8;
        byte* first = *((byte**)it1) + 8;
        return brm((boost.polygon.detail.ck.cm*)self, (boost.polygon.detail.sz*)second, (boost.polygon.detail.sz*)first);
    }

    /// <summary>
    /// Growth rule for a buffer of 12-byte elements. The current capacity is (offset 8 minus offset
    /// 0) / 12, grown by half. Capacity 10 with _Newsize 12 gives 15, and with _Newsize 20 gives
    /// 20. 357913941 is the largest count whose byte size fits in a uint, and the early return
    /// keeps half + capacity from passing it.
    /// </summary>
    internal static unsafe uint cth(std.pi* self, uint _Newsize)
    {
        uint capacity = (uint)((*((int*)((byte*)self + 8)) - *((int*)self)) / 12);
        uint half = capacity >> 1;
        if (capacity > 357913941u - half)
        {
            return 357913941u;
        }
        
        uint grown = half + capacity;
        return (grown >= _Newsize) ? grown : _Newsize;
    }

    /// <summary>
    /// cti, ctj and cuj all hand the range to cwc with self viewed as std.rr; cuj does not pass its
    /// tag argument on.
    /// </summary>
    internal static unsafe void cti(std.pi* self, std.rs* _First, std.rs* _Last, std.rs* _Dest)
    {
        cwc(_First, _Last, _Dest, (std.rr*)self);
    }

    internal static unsafe std.rs* ctj(std.pi* self, std.rs* _First, std.rs* _Last, std.rs* _Dest)
    {
        return cwc(_First, _Last, _Dest, (std.rr*)self);
    }

    /// <summary>
    /// Returns the same 12-byte-element limit as cth and cul.
    /// </summary>
    internal static unsafe uint ctk(std.pi* self)
    {
        return 357913941u;
    }

    /// <summary>
    /// Allocates room for _Count 12-byte elements. Counts past 357913941 reach aia first, so the
    /// byte size cannot wrap.
    /// </summary>
    internal static unsafe std.rs* ctl(std.rr* self, uint _Count)
    {
        if ((unchecked(_Count) > 357913941))
        {
            aia();
        }
        
        uint size = unchecked(_Count * 12u);
        void* result;
        // Requests of 4096 bytes or more go to bpb and smaller ones go to @new. A request of zero
        // bytes gives null without calling either. For example, 400 elements need 4800 bytes and
        // use bpb, while 10 elements need 120 bytes and use @new.
        if (size >= 4096u)
        {
            result = bpb(size);
        }
        else
        {
            if (size == 0) result = null;
            else result = @new(size);
        }
        
        return (std.rs*)result;
    }

    internal static unsafe void ctm(std.cu* self, boost.polygon.detail.rv* _It)
    {
        *((boost.polygon.detail.rv**)self) = _It;
    }

    /// <summary>
    /// True only when all four ints match: both ints of the point at offset 0 and both of the point
    /// at offset 8. A mismatch in the first point skips the second check.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cto(boost.polygon.detail.rv* self, boost.polygon.detail.rv* that)
    {
        bool firstEqual = *((int*)self) == *((int*)that) && *((int*)((byte*)self + 4)) == *((int*)((byte*)that + 4));
        if (firstEqual)
        {
            bool secondEqual = *((int*)((byte*)self + 8)) == *((int*)((byte*)that + 8)) && *((int*)((byte*)self + 8 + 4)) == *((int*)((byte*)that + 8 + 4));
            if (secondEqual)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Calls ain when the count at offset 8 equals 53687091, the same value that cum and cun
    /// return.
    /// </summary>
    internal static unsafe void ctp(std.pj* self)
    {
        if (53687091 == *((int*)((byte*)self + 8)))
        {
            ain();
        }
    }

    /// <summary>
    /// Reads the pointer stored at the start of self; ctr, ctt, ctu, ctw and ctx do the same for
    /// their types.
    /// </summary>
    internal static unsafe boost.multi_index.detail.jy* ctq(boost.multi_index.detail.cb* self)
    {
        return *((boost.multi_index.detail.jy**)self);
    }

    internal static unsafe boost.multi_index.detail.jz* ctr(boost.multi_index.detail.bi* self)
    {
        return *((boost.multi_index.detail.jz**)self);
    }

    /// <summary>
    /// Stores l as the pointer at offset 0 and copies the long that r points to into offset 8; ctv
    /// and cty do the same for their pointer types.
    /// </summary>
    internal static unsafe boost.bimaps.relation.detail.ti* cts(boost.bimaps.relation.detail.ti* self, boost.polygon.et* l, long* r)
    {
        *((boost.polygon.et**)self) = l;
        *((long*)((byte*)self + 8)) = *r;
        return self;
    }

    internal static unsafe boost.multi_index.detail.kf* ctt(boost.multi_index.detail.ce* self)
    {
        return *((boost.multi_index.detail.kf**)self);
    }

    internal static unsafe boost.multi_index.detail.kg* ctu(boost.multi_index.detail.bj* self)
    {
        return *((boost.multi_index.detail.kg**)self);
    }

    internal static unsafe boost.bimaps.relation.detail.tl* ctv(boost.bimaps.relation.detail.tl* self, boost.polygon.es* l, long* r)
    {
        *((boost.polygon.es**)self) = l;
        *((long*)((byte*)self + 8)) = *r;
        return self;
    }

    internal static unsafe boost.multi_index.detail.km* ctw(boost.multi_index.detail.ch* self)
    {
        return *((boost.multi_index.detail.km**)self);
    }

    internal static unsafe boost.multi_index.detail.kn* ctx(boost.multi_index.detail.bk* self)
    {
        return *((boost.multi_index.detail.kn**)self);
    }

    internal static unsafe boost.bimaps.relation.detail.tq* cty(boost.bimaps.relation.detail.tq* self, boost.polygon.er* l, long* r)
    {
        *((boost.polygon.er**)self) = l;
        *((long*)((byte*)self + 8)) = *r;
        return self;
    }

    /// <summary>
    /// Applies the same half-again growth as cth, for 24-byte elements, capped at 178956970, the
    /// largest count whose byte size fits in a uint. Capacity 100 grows to 150 unless _Newsize is
    /// larger.
    /// </summary>
    internal static unsafe uint ctz(std.fs* self, uint _Newsize)
    {
        uint capacity = (uint)((*((int*)((byte*)self + 8)) - *((int*)self)) / 24);
        uint half = capacity >> 1;
        if (capacity > 178956970u - half)
        {
            return 178956970u;
        }
        
        uint grown = half + capacity;
        return (grown >= _Newsize) ? grown : _Newsize;
    }

    /// <summary>
    /// Passes the range and destination to cba with self viewed as std.kq; cuc and cue forward to
    /// cbc and cbe in the same way.
    /// </summary>
    internal static unsafe boost.polygon.es* cua(std.fs* self, boost.polygon.es* _First, boost.polygon.es* _Last, boost.polygon.es* _Dest)
    {
        return cba(_First, _Last, _Dest, (std.kq*)self);
    }

    /// <summary>
    /// Uses the same rule and cap as ctz, for std.ft.
    /// </summary>
    internal static unsafe uint cub(std.ft* self, uint _Newsize)
    {
        uint capacity = (uint)((*((int*)((byte*)self + 8)) - *((int*)self)) / 24);
        uint half = capacity >> 1;
        if (capacity > 178956970u - half)
        {
            return 178956970u;
        }
        
        uint grown = half + capacity;
        return (grown >= _Newsize) ? grown : _Newsize;
    }

    internal static unsafe boost.polygon.er* cuc(std.ft* self, boost.polygon.er* _First, boost.polygon.er* _Last, boost.polygon.er* _Dest)
    {
        return cbc(_First, _Last, _Dest, (std.kr*)self);
    }

    /// <summary>
    /// Uses the same rule and cap as cth, for std.fu.
    /// </summary>
    internal static unsafe uint cud(std.fu* self, uint _Newsize)
    {
        uint capacity = (uint)((*((int*)((byte*)self + 8)) - *((int*)self)) / 12);
        uint half = capacity >> 1;
        if (capacity > 357913941u - half)
        {
            return 357913941u;
        }
        
        uint grown = half + capacity;
        return (grown >= _Newsize) ? grown : _Newsize;
    }

    internal static unsafe boost.polygon.et* cue(std.fu* self, boost.polygon.et* _First, boost.polygon.et* _Last, boost.polygon.et* _Dest)
    {
        return cbe(_First, _Last, _Dest, (std.ks*)self);
    }

    /// <summary>
    /// True when the pointers at offsets 0 and 4 are equal, so the range between them holds no
    /// elements.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cuf(std.fu* self)
    {
        return (((*((int*)self) == *((int*)((byte*)self + 4))) ? 1 : 0) != 0);
    }

    internal static unsafe void cug(std.vu* self)
    {
        cuh((std.vr*)self);
    }

    /// <summary>
    /// Frees the 80-byte block whose address is at offset 4, but only when that slot is nonzero. A
    /// slot emptied by csw or left null by cwl is skipped.
    /// </summary>
    internal static unsafe void cuh(std.vr* self)
    {
        uint num = (uint)(*((int*)((byte*)self + 4)));
        if ((num != default(uint)))
        {
            delete(((void*)(num)), 80u);
        }
    }

    /// <summary>
    /// Calls the double-based brm with swapped arguments, so the result is true when rhs sorts
    /// before lhs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cui(boost.polygon.db.event_comparison_type* self, std.td* lhs, std.td* rhs)
    {
        return brm((boost.polygon.detail.ck.cm*)self, (boost.polygon.detail.sz*)rhs, (boost.polygon.detail.sz*)lhs);
    }

    internal static unsafe std.rr* dbg(std.pi* self)
    {
        return ((std.rr*)self);
    }

    internal static unsafe void cuj(std.pi* self, std.rs* _First, std.rs* _Last, std.rs* _Dest, std.bz __unnamed003)
    {
        cwc(_First, _Last, _Dest, (std.rr*)self);
    }

    /// <summary>
    /// Gives the element count implied by offsets 0 and 8 for 12-byte elements, the same figure cth
    /// starts from.
    /// </summary>
    internal static unsafe uint cuk(std.pi* self)
    {
        return (uint)((*((int*)((byte*)self + 8)) - *((int*)self)) / 12);
    }

    internal static unsafe uint cul(std.rr* allocator)
    {
        return 357913941;
    }

    internal static unsafe uint cum(std.pj* self)
    {
        return 53687091;
    }

    /// <summary>
    /// Compares the double at offset 16 first and the one at offset 8 only on a tie. For lhs (1.0,
    /// 2.0) and rhs (0.5, 2.0), given as (offset 8, offset 16), offset 16 ties and the result is
    /// false because 1.0 is not below 0.5. A NaN at offset 16 on either side makes the first test
    /// unequal, so the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool brm(boost.polygon.detail.ck.cm* self, boost.polygon.detail.sz* lhs, boost.polygon.detail.sz* rhs)
    {
        double lhsValue = *((double*)((byte*)lhs + 16));
        double rhsValue = *((double*)((byte*)rhs + 16));
        if ((lhsValue != rhsValue))
        {
            return lhsValue < rhsValue;
        }
        
        return *((double*)((byte*)lhs + 8)) < *((double*)((byte*)rhs + 8));
    }

    internal static unsafe std.rr* dbl(std.sk* self)
    {
        return ((std.rr*)self);
    }

    /// <summary>
    /// Returns the address 4 bytes into self, viewed as std.qy.
    /// </summary>
    internal static unsafe std.qy* dbd(std.pj* self)
    {
        return ((std.qy*)((byte*)self + 4));
    }

    internal static unsafe uint cun(std.qy* allocator)
    {
        return 53687091;
    }

    internal static unsafe std.qy* dbh(std.rt* self)
    {
        return ((std.qy*)self);
    }

    internal static unsafe boost.polygon.detail.uo* cup(boost.polygon.detail.uo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.detail.um* cuq(boost.polygon.detail.um* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.vi* cur(std.vi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.detail.tv* cut(boost.polygon.detail.tv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.es** cuv(boost.polygon.es** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies two es pointers into consecutive 4-byte slots; cve does the same for rv pointers.
    /// </summary>
    internal static unsafe std.vj* cuw(std.vj* self, boost.polygon.es** _Val1, boost.polygon.es** _Val2)
    {
        *((boost.polygon.es**)self) = *_Val1;
        *((boost.polygon.es**)((byte*)self + 4)) = *_Val2;
        return self;
    }

    /// <summary>
    /// Copies the bytes of [_First, _Last) so that they end just before _Dest, and returns the new
    /// start. With two 28-byte records, 56 bytes land at _Dest - 56. memmove allows the source and
    /// destination to overlap, and cwn below does the same.
    /// </summary>
    internal static unsafe boost.polygon.detail.rv* cux(boost.polygon.detail.rv* _First, boost.polygon.detail.rv* _Last, boost.polygon.detail.rv* _Dest)
    {
        uint num = (uint)(int)((byte*)_Last - (byte*)_First);
        return ((boost.polygon.detail.rv*)memmove((void*)((byte*)_Dest - (int)num), (void*)(_First), num));
    }

    /// <summary>
    /// Steps back one 28-byte record; cvc steps forward one.
    /// </summary>
    internal static unsafe boost.polygon.detail.rv* cva(boost.polygon.detail.rv* _First)
    {
        return (boost.polygon.detail.rv*)((byte*)_First - 28);
    }

    /// <summary>
    /// Applies cwq to groups of three record positions. With 40 records or fewer, cwq runs once on
    /// _First, _Mid and _Last.
    /// </summary>
    internal static unsafe void cvb(boost.polygon.detail.rv* _First, boost.polygon.detail.rv* _Mid, boost.polygon.detail.rv* _Last, boost.polygon.detail.ck.cm _Pred)
    {
        int count = (int)(((byte*)_Last - (byte*)_First) / 28);
        // For more than 40 records the spacing is (count + 1) / 8 records. With 100 records the
        // step is 12 records, or 336 bytes. cwq sees triples that far apart around _First, _Mid
        // and _Last, then the three middle positions of those triples.
        if (40 < count)
        {
            int step = count + 1 >> 3;
            int twoSteps = (step << 1) * 28;
            int oneStep = step * 28;
            cwq(_First, (boost.polygon.detail.rv*)((byte*)_First + oneStep), (boost.polygon.detail.rv*)((byte*)_First + twoSteps), _Pred);
            cwq((boost.polygon.detail.rv*)((byte*)_Mid - oneStep), _Mid, (boost.polygon.detail.rv*)((byte*)_Mid + oneStep), _Pred);
            boost.polygon.detail.rv* ptr = (boost.polygon.detail.rv*)((byte*)_Last - oneStep);
            cwq((boost.polygon.detail.rv*)((byte*)_Last - twoSteps), ptr, _Last, _Pred);
            cwq((boost.polygon.detail.rv*)((byte*)_First + oneStep), _Mid, ptr, _Pred);
        }
        else
        {
            cwq(_First, _Mid, _Last, _Pred);
        }
    }

    internal static unsafe boost.polygon.detail.rv* cvc(boost.polygon.detail.rv* _First)
    {
        return (boost.polygon.detail.rv*)((byte*)_First + 28);
    }

    internal static unsafe std.vk* cve(std.vk* self, boost.polygon.detail.rv** _Val1, boost.polygon.detail.rv** _Val2)
    {
        *((boost.polygon.detail.rv**)self) = *_Val1;
        *((boost.polygon.detail.rv**)((byte*)self + 4)) = *_Val2;
        return self;
    }

    internal static unsafe boost.polygon.detail.rv** cvf(boost.polygon.detail.rv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.detail.rv** cvg(boost.polygon.detail.rv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* cvi(boost.polygon.es* _It)
    {
        return _It;
    }

    internal static unsafe void* cvj(boost.polygon.er* _It)
    {
        return _It;
    }

    internal static unsafe void* cvk(boost.polygon.et* _It)
    {
        return _It;
    }

    /// <summary>
    /// Performs the same zero test as the other crg, for a plain double.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool crg(double* that)
    {
        return ((*that == default(double)) ? 1 : 0) != 0;
    }

    internal static unsafe std.sm** cvn(std.sm** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* cvo(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.un* cvs(std.un* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.hr* cvv(boost.bimaps.relation.hr* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.ig* cvw(boost.bimaps.relation.ig* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.iw* cvx(boost.bimaps.relation.iw* o)
    {
        return o;
    }

    internal static unsafe void* cvy(std.rs* _It)
    {
        return _It;
    }

    internal static unsafe sbyte* cvz(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.vh* cwa(std.vh* self, int* _Val1, int* _Val2)
    {
        *((int*)self) = *_Val1;
        *((int*)((byte*)self + 4)) = *_Val2;
        return self;
    }

    /// <summary>
    /// Writes the new pointer into *_Val and returns the value it replaced.
    /// </summary>
    internal static unsafe std.sv* cwb(std.sv** _Val, void** _New_val)
    {
        std.sv* ptr = *_Val;
        *_Val = *((std.sv**)_New_val);
        return ptr;
    }

    internal static unsafe std.rs* cwd(std.rs** _It)
    {
        return *_It;
    }

    internal static unsafe boost.polygon.detail.rv* cwe(boost.polygon.detail.rv* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.rs* cwf(std.vw* self)
    {
        std.rs* ptr = *((std.rs**)((byte*)self + 4));
        *((std.rs**)self) = ptr;
        return ptr;
    }

    internal static unsafe void cwg(std.vw* self)
    {
    }

    internal static unsafe std.vw* cwh(std.vw* self, std.rs* _Dest, std.rr* _Al_)
    {
        *((void**)self) = _Dest;
        *((void**)((byte*)self + 4)) = _Dest;
        *((void**)((byte*)self + 8)) = _Al_;
        return self;
    }

    /// <summary>
    /// True when end2 comes before end1, comparing x at offset 0 and then y at offset 4, which
    /// reverses the argument order. For end1 (2, 5) and end2 (2, 3) the x values tie and 3 &lt; 5
    /// gives true; equal points give false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cwj(boost.polygon.db.end_point_comparison* self, std.rs* end1, std.rs* end2)
    {
        byte result;
        int x2 = *((int*)end2);
        int x1 = *((int*)end1);
        if ((x2 == x1))
        {
            result = ((*((int*)((byte*)end2 + 4)) < *((int*)((byte*)end1 + 4))) ? (byte)1 : (byte)0);
        }
        else
        {
            result = (x2 < x1) ? (byte)1 : (byte)0;
        }
        
        return (result != 0);
    }

    /// <summary>
    /// Works like ctb but takes its element from bsa, using the std.qy allocator at offset 0.
    /// </summary>
    internal static unsafe void cwk(std.vr* self)
    {
        *((void**)((byte*)self + 4)) = null;
        *((void**)((byte*)self + 4)) = bsa(*((std.qy**)self), 1u);
    }

    internal static unsafe std.vr* cwl(std.vr* self, std.qy* _Al_)
    {
        *((std.qy**)self) = _Al_;
        *((void**)((byte*)self + 4)) = null;
        return self;
    }

    internal static unsafe boost.polygon.detail.rv* cwn(boost.polygon.detail.rv* _First, boost.polygon.detail.rv* _Last, boost.polygon.detail.rv* _Dest)
    {
        uint num = (uint)(int)((byte*)_Last - (byte*)_First);
        return ((boost.polygon.detail.rv*)memmove((void*)((byte*)_Dest - (int)num), (void*)(_First), num));
    }

    internal static unsafe void* cwu(std.td* _It)
    {
        return _It;
    }

    /// <summary>
    /// True only when the byte at offset 13 of _Bound is zero and cmu returns false for self,
    /// _Keyval and the data at offset 16 of _Bound. cmu is not called when that byte is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cwv(std.pj* self, std.sv* _Bound, boost.polygon.detail.uo* _Keyval)
    {
        int result;
        if (*((sbyte*)((byte*)_Bound + 13)) == 0 && (!cmu((boost.polygon.detail.ck.cq*)self, _Keyval, (boost.polygon.detail.uo*)((byte*)_Bound + 16))))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        
        return (result != 0);
    }

    internal static unsafe void cwx(std.sv** _Obj, std.sv** source)
    {
        *_Obj = *source;
    }

    internal static unsafe boost.polygon.detail.uo* cwz(std.vi* _Val)
    {
        return ((boost.polygon.detail.uo*)_Val);
    }

    internal static unsafe boost.polygon.detail.tv* cxb(boost.polygon.detail.tv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cz* cxc(std.cz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* cxd(std.un* _It)
    {
        return _It;
    }

    internal static unsafe std.sv** cxe(std.sv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.polygon.detail.uo* cxh(boost.polygon.detail.uo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void delete(void* memory, void* location, ab.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Throws a ModuleLoadExceptionHandlerException that keeps both the first exception and the one
    /// raised after it.
    /// </summary>
    internal static void cxk(System.Exception innerException, System.Exception nestedException)
    {
        throw new h.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Both overloads throw ModuleLoadException and never return; the second one also keeps
    /// innerException.
    /// </summary>
    internal static void cxl(string errorMessage)
    {
        throw new h.ModuleLoadException(errorMessage);
    }

    internal static void cxl(string errorMessage, System.Exception innerException)
    {
        throw new h.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Registers handler with ModuleUninitializer; cyi uses this to register cyn.
    /// </summary>
    internal static void cxm(System.EventHandler handler)
    {
        h.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a System.Guid from the native 16-byte layout: a 32-bit value at offset 0, 16-bit
    /// values at offsets 4 and 6, then eight single bytes. Each multi-byte value is read in the
    /// host's byte order.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid cxn(_GUID* guid)
    {
        byte* bytes = (byte*)guid;
        System.Guid result = new System.Guid((uint)(*((int*)bytes)), *((ushort*)(bytes + 4)), *((ushort*)(bytes + 6)), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
        return result;
    }

    /// <summary>
    /// Returns false when the stored reason is 0 or 1, and true for any other value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint num = __scrt_native_dllmain_reason;
        if ((num == 0) || (num == 1))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns 0 whatever cookie holds.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int cxq(void* cookie)
    {
        System.GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when cxr holds and agq is clear, or when cxs holds, agx is clear and the native startup
    /// state is still uninitialized. cyl clears agq and agx and can reset that state.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cxt()
    {
        int result;
        if ((cxr() && !agq) || (cxs() && !agx && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_state_uninitialized))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (result != 0);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cxu()
    {
        return ago;
    }

    /// <summary>
    /// cxw through cyc each reset one static to zero, false or h.Progress._Off, and change nothing
    /// else.
    /// </summary>
    internal static void cxw()
    {
        ags = 0;
    }

    internal static void cxx()
    {
        agm = 0;
    }

    internal static void cxy()
    {
        agv = false;
    }

    internal static void cxz()
    {
        agw = h.Progress._Off;
    }

    internal static void cya()
    {
        agt = h.Progress._Off;
    }

    internal static void cyb()
    {
        agk = h.Progress._Off;
    }

    internal static void cyc()
    {
        agn = h.Progress._Off;
    }

    /// <summary>
    /// cyt receives this step's failure message before cxv runs; cyi follows the same order.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void cye(h.LanguageSupport* self)
    {
        cyt((aaj*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cxv();
    }

    /// <summary>
    /// After passing its message to cyt, registers cyn through cxm as the handler for the unload
    /// events.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void cyi(h.LanguageSupport* self)
    {
        cyt((aaj*)self, "The C++ module failed to load during registration for the unload events.\n");
        cxm(new System.EventHandler(cyn));
    }

    /// <summary>
    /// Runs the application exit callback and changes no flags.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void cyk()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Exit handler that runs _exit_callback and clears agq. Only when agu is set does it run
    /// _cexit, reset the native startup state to uninitialized and clear agu. agx is cleared in
    /// every case, and 0 is returned.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int cyl(void* cookie)
    {
        _exit_callback();
        agq = false;
        if (agu)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_state_uninitialized;
            agu = false;
        }
        agx = false;
        return 0;
    }
} // Module1
