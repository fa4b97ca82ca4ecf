internal partial class Module1
{
    /// <summary>
    /// Returns the part of the adaptor that starts one byte into it, typed as ie. A null self stays
    /// null instead of becoming address 1, so callers can pass an absent adaptor through and test
    /// the result. For example, self at address A gives A + 1.
    /// </summary>
    internal static unsafe boost.bimaps.relation.detail.ie* AdaptorToRelationBase(boost.bimaps.container_adaptor.fh* self)
    {
        return (boost.bimaps.relation.detail.ie*)(((self) != (null)) ? (((sbyte*)self) + 1) : (null));
    }

    /// <summary>
    /// Same conversion as the ie overload, but at offset 2. Offsets 1 and 2 are where the two views
    /// sit inside an fh in this layout, so changing one here without changing the layout would make
    /// callers read the wrong bytes.
    /// </summary>
    internal static unsafe boost.bimaps.container_adaptor.detail.ic* AdaptorToContainerBase(boost.bimaps.container_adaptor.fh* self)
    {
        return (boost.bimaps.container_adaptor.detail.ic*)(((self) != (null)) ? (((sbyte*)self) + 2) : (null));
    }

    /// <summary>
    /// Both index accessors for fp return the same address, m + 9, and differ only in the pointer
    /// type. Unlike the adaptor conversions there is no null test, so m must be non-null: a null m
    /// would give address 9.
    /// </summary>
    internal static unsafe boost.multi_index.detail.iq* ToSecondIndex(boost.multi_index.fp* m)
    {
        return (boost.multi_index.detail.iq*)(((sbyte*)m) + 9);
    }

    internal static unsafe boost.multi_index.detail.gm* ToFirstIndex(boost.multi_index.fp* m)
    {
        return (boost.multi_index.detail.gm*)(((sbyte*)m) + 9);
    }

    /// <summary>
    /// Same layout as the fh overload: the ie-style part sits at offset 1, and a null self maps to
    /// null.
    /// </summary>
    internal static unsafe boost.bimaps.relation.detail.iv* AdaptorToRelationBase(boost.bimaps.container_adaptor.fn* self)
    {
        return (boost.bimaps.relation.detail.iv*)(((self) != (null)) ? (((sbyte*)self) + 1) : (null));
    }

    /// <summary>
    /// Offset 2 within fn, with the same null rule as the fh overload.
    /// </summary>
    internal static unsafe boost.bimaps.container_adaptor.detail.it* AdaptorToContainerBase(boost.bimaps.container_adaptor.fn* self)
    {
        return (boost.bimaps.container_adaptor.detail.it*)(((self) != (null)) ? (((sbyte*)self) + 2) : (null));
    }

    /// <summary>
    /// An identity step: the pointer comes back unchanged, and nothing is copied or moved.
    /// </summary>
    internal static unsafe std.oi* Forward(std.oi* _Val)
    {
        return _Val;
    }

    internal static unsafe std.oj* Forward(std.oj* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ok* Forward(std.ok* _Val)
    {
        return _Val;
    }

    internal static unsafe std.jh* Forward(std.jh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does no work for each element. Neither the range ends nor the allocator is read, so any pair
    /// of pointers, null included, returns at once.
    /// </summary>
    internal static unsafe void DestroyRange(Segment* _First, Segment* _Last, std.hi* _Al)
    {
    }

    internal static unsafe void DestroyRange(Point* _First, Point* _Last, std.hj* _Al)
    {
    }

    /// <summary>
    /// Reinterprets m as hr at the same address, with no offset and no null test.
    /// </summary>
    internal static unsafe boost.bimaps.relation.hr* ToRelationView(boost.bimaps.relation.eu* m)
    {
        return (boost.bimaps.relation.hr*)(m);
    }

    /// <summary>
    /// Returns self without writing to it and without reading source, so construction leaves no
    /// allocator state in the object.
    /// </summary>
    internal static unsafe boost.om* ConstructFromAllocator(boost.om* self, std.fa* source)
    {
        return (self);
    }

    /// <summary>
    /// Also leaves self untouched. The allocator argument is never read.
    /// </summary>
    internal static unsafe std.fa* ConstructAllocator(std.fa* self, std.lm* allocator)
    {
        return (self);
    }

    internal static unsafe boost.bimaps.relation.ig* ToRelationView(boost.bimaps.relation.ew* m)
    {
        return (boost.bimaps.relation.ig*)(m);
    }

    internal static unsafe boost.oo* ConstructFromAllocator(boost.oo* self, std.fg* source)
    {
        return (self);
    }

    internal static unsafe std.fg* ConstructAllocator(std.fg* self, std.lt* allocator)
    {
        return (self);
    }

    internal static unsafe boost.bimaps.relation.iw* ToRelationView(boost.bimaps.relation.ex* m)
    {
        return (boost.bimaps.relation.iw*)(m);
    }

    internal static unsafe boost.op* ConstructFromAllocator(boost.op* self, std.fm* source)
    {
        return (self);
    }

    internal static unsafe std.fm* ConstructAllocator(std.fm* self, std.ma* allocator)
    {
        return (self);
    }

    /// <summary>
    /// Zeroes the three 4-byte words at offsets 0, 4 and 8, twelve bytes in all, so the pair starts
    /// out empty. The tag value is never read; it only selects this overload. Returns self so the
    /// call can be chained.
    /// </summary>
    internal static unsafe std.md* InitializeCompressedPair(std.md* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    internal static unsafe std.me* InitializeCompressedPair(std.me* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    internal static unsafe std.mf* InitializeCompressedPair(std.mf* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// No-op. A stored pointer needs no teardown, which is why AssignPointer can overwrite a slot
    /// directly.
    /// </summary>
    internal static unsafe void DestroyPointer(sbyte** _Obj)
    {
    }

    /// <summary>
    /// Compares the two pointed-to values as unsigned 32-bit numbers and returns the pointer, not
    /// the value. A tie returns _Left because the test is _Right &gt;= _Left. For example, 5 and 5
    /// give _Left, and 7 against 3 gives _Right. A stored -1 reads as 4294967295, so it loses to
    /// any small positive value.
    /// </summary>
    internal static unsafe uint* MinByValue(uint* _Left, uint* _Right)
    {
        return (((uint)((*(int*)_Right)) >= (uint)((*(int*)_Left))) ? (_Left) : (_Right));
    }

    /// <summary>
    /// Copies just the 4-byte pointer value from source into _Obj. This matches the rest of this
    /// code, which stores addresses as 32-bit ints.
    /// </summary>
    internal static unsafe void ConstructPointer(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    /// <summary>
    /// Identity: the pointer is already a raw address, so nothing needs unwrapping.
    /// </summary>
    internal static unsafe sbyte* UnfancyPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Overwrites the slot with source's 4-byte value. The old value is not destroyed first, which
    /// matches DestroyPointer doing nothing.
    /// </summary>
    internal static unsafe void AssignPointer(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    /// <summary>
    /// No per-element teardown for this range or the two overloads that follow. The allocator and
    /// both ends are ignored.
    /// </summary>
    internal static unsafe void DestroyRange(boost.polygon.es* _First, boost.polygon.es* _Last, std.kq* _Al)
    {
    }

    internal static unsafe void DestroyRange(boost.polygon.er* _First, boost.polygon.er* _Last, std.kr* _Al)
    {
    }

    internal static unsafe void DestroyRange(boost.polygon.et* _First, boost.polygon.et* _Last, std.ks* _Al)
    {
    }

    /// <summary>
    /// Forward and Move on hc both return the pointer unchanged. Any transfer of contents is up to
    /// the caller.
    /// </summary>
    internal static unsafe std.hc* Forward(std.hc* _Val)
    {
        return _Val;
    }

    internal static unsafe std.hc* Move(std.hc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Each element is one byte, so the count is already the byte size. With a multiplier of 1 no
    /// overflow check is needed.
    /// </summary>
    internal static uint ByteSizeOfBytes(uint _Count)
    {
        return _Count;
    }

    internal static unsafe void* AllocateBytes(uint _Bytes)
    {
        return ((_Bytes < 4096) ? (((_Bytes != 0) ? @new((_Bytes)) : (null))) : (bpb(_Bytes)));
    }

    /// <summary>
    /// The head of the mn tuple sits at the tuple's own address, so this is a pure
    /// reinterpretation.
    /// </summary>
    internal static unsafe boost.multi_index.oq* GetTupleHead(boost.tuples.mn* c)
    {
        return (boost.multi_index.oq*)(c);
    }

    /// <summary>
    /// The tail starts one byte past the head, at c + 1. Each GetTupleTail below uses the same +1
    /// rule.
    /// </summary>
    internal static unsafe std.mb* GetTupleTail(boost.tuples.mn* c)
    {
        return (std.mb*)(((sbyte*)c) + 1);
    }

    internal static unsafe boost.multi_index.os* GetTupleHead(boost.tuples.ml* c)
    {
        return (boost.multi_index.os*)(c);
    }

    internal static unsafe std.mb* GetTupleTail(boost.tuples.ml* c)
    {
        return (std.mb*)(((sbyte*)c) + 1);
    }

    internal static unsafe boost.multi_index.ot* GetTupleHead(boost.tuples.mj* c)
    {
        return (boost.multi_index.ot*)(c);
    }

    internal static unsafe std.mb* GetTupleTail(boost.tuples.mj* c)
    {
        return (std.mb*)(((sbyte*)c) + 1);
    }

    /// <summary>
    /// Returns the node pointer stored at p. p must point at a valid slot, because it is read
    /// without a check.
    /// </summary>
    internal static unsafe boost.multi_index.detail.mh* Dereference(boost.multi_index.detail.mh** p)
    {
        boost.mpl.bx just_to_force_aff_instantiation = *(boost.mpl.bx*)aff;
        return *p;
    }

    /// <summary>
    /// Items are 48 bytes each. Counts above 89478485 go to aia before the multiply, because
    /// 89478485 * 48 = 4294967280 is the largest multiple of 48 that fits in 32 bits. A count of
    /// 89478486 would wrap to 32.
    /// </summary>
    internal static uint ByteSizeOfLargeItems(uint _Count)
    {
        if (_Count > 89478485)
        {
            aia();
        }

        return (_Count * 48);
    }

    /// <summary>
    /// Same head and tail layout as the earlier tuples: the head at offset 0 and the tail at offset
    /// 1. Only the types change.
    /// </summary>
    internal static unsafe boost.multi_index.ou* GetTupleHead(boost.tuples.mz* c)
    {
        return (boost.multi_index.ou*)(c);
    }

    internal static unsafe std.ln* GetTupleTail(boost.tuples.mz* c)
    {
        return (std.ln*)(((sbyte*)c) + 1);
    }

    internal static unsafe boost.multi_index.ov* GetTupleHead(boost.tuples.my* c)
    {
        return (boost.multi_index.ov*)(c);
    }

    internal static unsafe std.lu* GetTupleTail(boost.tuples.my* c)
    {
        return (std.lu*)(((sbyte*)c) + 1);
    }

    internal static unsafe boost.multi_index.ow* GetTupleHead(boost.tuples.mx* c)
    {
        return (boost.multi_index.ow*)(c);
    }

    internal static unsafe std.mc* GetTupleTail(boost.tuples.mx* c)
    {
        return (std.mc*)(((sbyte*)c) + 1);
    }

    /// <summary>
    /// Identity: the object's address is the pointer itself.
    /// </summary>
    internal static unsafe boost.bimaps.relation.hr* AddressOf(boost.bimaps.relation.hr* o)
    {
        return (o);
    }

    /// <summary>
    /// Does nothing to the hr element. The allocator is not read, and neither this nor the two
    /// DestroyObject overloads below free memory.
    /// </summary>
    internal static unsafe void DestroyObject(std.lm* allocator, boost.bimaps.relation.hr* _Ptr)
    {
    }

    internal static unsafe boost.bimaps.relation.ig* AddressOf(boost.bimaps.relation.ig* o)
    {
        return (o);
    }

    internal static unsafe void DestroyObject(std.lt* allocator, boost.bimaps.relation.ig* _Ptr)
    {
    }

    internal static unsafe boost.bimaps.relation.iw* AddressOf(boost.bimaps.relation.iw* o)
    {
        return (o);
    }

    internal static unsafe void DestroyObject(std.ma* allocator, boost.bimaps.relation.iw* _Ptr)
    {
    }

    /// <summary>
    /// Hands the member at offset 0, typed as pi, to bje. Release(pi) calls bje on its own self, so
    /// both reach the same routine.
    /// </summary>
    internal static unsafe void Release(std.ox* self)
    {
        bje(((std.pi*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// Passes the same address, self + 4, twice: once typed as qx and once as qy. The two parts
    /// share those bytes, as GetAllocatorPart and GetValuePart on pj also show.
    /// </summary>
    internal static unsafe void Release(std.oy* self)
    {
        bpj(((std.qx*)(((sbyte*)self) + 4)), ((std.qy*)(((sbyte*)self) + 4)));
    }

    /// <summary>
    /// Hands the first member, typed as pg, to bja. This is the same call that Release(pg) makes.
    /// </summary>
    internal static unsafe void Release(std.oz* self)
    {
        bja(((std.pg*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// Both index views of fp sit at x + 9, the same address used by ToFirstIndex and
    /// ToSecondIndex. There is no null test, so x must be non-null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.gm* ToFirstIndexView(boost.multi_index.fp* x)
    {
        return (boost.multi_index.detail.gm*)(((sbyte*)x) + 9);
    }

    internal static unsafe boost.multi_index.detail.iq* ToSecondIndexView(boost.multi_index.fp* x)
    {
        return (boost.multi_index.detail.iq*)(((sbyte*)x) + 9);
    }

    /// <summary>
    /// Same +9 offset for fj. The first and second index views again share one address.
    /// </summary>
    internal static unsafe boost.multi_index.detail.gh* ToFirstIndexView(boost.multi_index.fj* x)
    {
        return (boost.multi_index.detail.gh*)(((sbyte*)x) + 9);
    }

    internal static unsafe boost.multi_index.detail.ia* ToSecondIndexView(boost.multi_index.fj* x)
    {
        return (boost.multi_index.detail.ia*)(((sbyte*)x) + 9);
    }

    /// <summary>
    /// Same +9 offset for fd. Begin further down reverses this by subtracting 9.
    /// </summary>
    internal static unsafe boost.multi_index.detail.gc* ToFirstIndexView(boost.multi_index.fd* x)
    {
        return (boost.multi_index.detail.gc*)(((sbyte*)x) + 9);
    }

    internal static unsafe boost.multi_index.detail.hm* ToSecondIndexView(boost.multi_index.fd* x)
    {
        return (boost.multi_index.detail.hm*)(((sbyte*)x) + 9);
    }

    /// <summary>
    /// Delegates the whole teardown to bja.
    /// </summary>
    internal static unsafe void Release(std.pg* self)
    {
        bja((self));
    }

    /// <summary>
    /// Releasing this list means running DestroyList on it, which works on its head node.
    /// </summary>
    internal static unsafe void Release(std.ph* self)
    {
        DestroyList((self));
    }

    internal static unsafe void Release(std.pi* self)
    {
        bje((self));
    }

    /// <summary>
    /// Same calls as Release(oy): bpj gets the +4 part under both types.
    /// </summary>
    internal static unsafe void Release(std.pj* self)
    {
        bpj(((std.qx*)(((sbyte*)self) + 4)), ((std.qy*)(((sbyte*)self) + 4)));
    }

    internal static unsafe void Release(std.pk* self)
    {
        bjk((self));
    }

    /// <summary>
    /// The tail cons starts one byte into the tuple, as in GetTupleTail. mj, ml and mn all map
    /// their tails to na.
    /// </summary>
    internal static unsafe boost.tuples.nh* GetTupleTailCons(boost.tuples.mx* tup)
    {
        return (boost.tuples.nh*)(((sbyte*)tup) + 1);
    }

    /// <summary>
    /// Identity. The tuple itself serves as its own head-plus-tail view.
    /// </summary>
    internal static unsafe boost.tuples.mx* TupleSelf(boost.tuples.mx* tup)
    {
        return (tup);
    }

    internal static unsafe boost.tuples.ni* GetTupleTailCons(boost.tuples.my* tup)
    {
        return (boost.tuples.ni*)(((sbyte*)tup) + 1);
    }

    internal static unsafe boost.tuples.my* TupleSelf(boost.tuples.my* tup)
    {
        return (tup);
    }

    internal static unsafe boost.tuples.nj* GetTupleTailCons(boost.tuples.mz* tup)
    {
        return (boost.tuples.nj*)(((sbyte*)tup) + 1);
    }

    internal static unsafe boost.tuples.mz* TupleSelf(boost.tuples.mz* tup)
    {
        return (tup);
    }

    internal static unsafe boost.tuples.na* GetTupleTailCons(boost.tuples.mj* tup)
    {
        return (boost.tuples.na*)(((sbyte*)tup) + 1);
    }

    internal static unsafe boost.tuples.mj* TupleSelf(boost.tuples.mj* tup)
    {
        return (tup);
    }

    internal static unsafe boost.tuples.na* GetTupleTailCons(boost.tuples.ml* tup)
    {
        return (boost.tuples.na*)(((sbyte*)tup) + 1);
    }

    internal static unsafe boost.tuples.ml* TupleSelf(boost.tuples.ml* tup)
    {
        return (tup);
    }

    internal static unsafe boost.tuples.na* GetTupleTailCons(boost.tuples.mn* tup)
    {
        return (boost.tuples.na*)(((sbyte*)tup) + 1);
    }

    internal static unsafe boost.tuples.mn* TupleSelf(boost.tuples.mn* tup)
    {
        return (tup);
    }

    /// <summary>
    /// Empties the object by zeroing words 0, 4 and 8, the same 12-byte pattern as the other
    /// InitializeEmpty overloads.
    /// </summary>
    internal static unsafe std.oe* InitializeEmpty(std.oe* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// Computes the next capacity for 32-byte Segment storage. The current capacity grows by half,
    /// but never below _Newsize and never above 134217727. For example, capacity 10 gives 15, and
    /// if _Newsize is 20 the result is 20.
    /// </summary>
    internal static unsafe uint CalculateGrowth(std.ey* self, uint _Newsize)
    {
        // The byte distance from word 0 to word 8, shifted right by 5, counts whole 32-byte slots.
        // A distance of 320 bytes gives 10.
        uint _Capacity = ((uint)((*(int*)(((sbyte*)self) + 8)) - (*(int*)(((sbyte*)self) + 0))) >> 5);
        uint _Delta = (uint)(_Capacity >> 1);
        // The test subtracts from the limit instead of adding to capacity, so the sum cannot wrap.
        // Capacity 100000000 has delta 50000000 and exceeds 84217727, so the limit is returned.
        if (_Capacity > 134217727 - _Delta)
        {
            return (134217727);
        }

        uint _Grown_capacity = (uint)(_Capacity + _Delta);
        // Takes the larger of the grown size and the requested size, so one call always makes room
        // for at least _Newsize.
        return ((_Grown_capacity >= _Newsize) ? (_Grown_capacity) : (_Newsize));
    }

    /// <summary>
    /// Passes the range to bpk with the allocator at offset 0. The allocator shares the vector's
    /// address, as GetAllocator(ey) also shows.
    /// </summary>
    internal static unsafe void MoveRange(std.ey* self, Segment* _First, Segment* _Last, Segment* _Dest)
    {
        bpk(_First, _Last, _Dest, ((std.hi*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// Same call as MoveRange, but returns bpk's result to the caller.
    /// </summary>
    internal static unsafe Segment* MoveRangeAndReturnEnd(std.ey* self, Segment* _First, Segment* _Last, Segment* _Dest)
    {
        return (bpk(_First, _Last, _Dest, ((std.hi*)(((sbyte*)self) + 0))));
    }

    /// <summary>
    /// 134217727 * 32 = 4294967264 still fits in 32 bits, while one more element would not. This
    /// value matches the limit in Allocate and CalculateGrowth.
    /// </summary>
    internal static unsafe uint MaxSize(std.ey* self)
    {
        return 134217727;
    }

    internal static unsafe Segment* Allocate(std.hi* self, uint _Count)
    {
        if (_Count > 134217727)
        {
            aia();
        }

        uint _Bytes = (uint)(_Count * 32);
        return ((Segment*)((_Bytes < 4096) ? (((_Bytes != 0) ? @new((_Bytes)) : (null))) : (bpb(_Bytes))));
    }

    /// <summary>
    /// Identity. This allocator object is its own allocator.
    /// </summary>
    internal static unsafe std.hi* GetAllocator(std.hi* self)
    {
        return self;
    }

    /// <summary>
    /// Zeroes the three words at 0, 4 and 8 to give an empty state.
    /// </summary>
    internal static unsafe std.og* InitializeEmpty(std.og* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// Same growth rule as the Segment version, but for 16-byte Points: shift by 4 and a limit of
    /// 268435455. For example, 4 elements grow to 6, or to _Newsize if that is larger.
    /// </summary>
    internal static unsafe uint CalculateGrowth(std.ez* self, uint _Newsize)
    {
        // Byte span divided by 16 gives the Point count. A span of 160 bytes gives 10.
        uint _Capacity = ((uint)((*(int*)(((sbyte*)self) + 8)) - (*(int*)(((sbyte*)self) + 0))) >> 4);
        uint _Delta = (uint)(_Capacity >> 1);
        // As in the Segment version, the test subtracts from the limit so capacity + delta never
        // wraps.
        if (_Capacity > 268435455 - _Delta)
        {
            return (268435455);
        }

        uint _Grown_capacity = (uint)(_Capacity + _Delta);
        return ((_Grown_capacity >= _Newsize) ? (_Grown_capacity) : (_Newsize));
    }

    /// <summary>
    /// Delegates to bpn, passing the allocator that sits at offset 0 of the vector.
    /// </summary>
    internal static unsafe void MoveRange(std.ez* self, Point* _First, Point* _Last, Point* _Dest)
    {
        bpn(_First, _Last, _Dest, ((std.hj*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// Same as MoveRange, but passes back bpn's result.
    /// </summary>
    internal static unsafe Point* MoveRangeAndReturnEnd(std.ez* self, Point* _First, Point* _Last, Point* _Dest)
    {
        return (bpn(_First, _Last, _Dest, ((std.hj*)(((sbyte*)self) + 0))));
    }

    /// <summary>
    /// 268435455 * 16 = 4294967280 fits in 32 bits. This is the same limit that Allocate(hj)
    /// enforces.
    /// </summary>
    internal static unsafe uint MaxSize(std.ez* self)
    {
        return 268435455;
    }

    internal static unsafe Point* Allocate(std.hj* self, uint _Count)
    {
        if (_Count > 268435455)
        {
            aia();
        }

        uint _Bytes = (uint)(_Count * 16);
        return ((Point*)((_Bytes < 4096) ? (((_Bytes != 0) ? @new((_Bytes)) : (null))) : (bpb(_Bytes))));
    }

    internal static unsafe std.hj* GetAllocator(std.hj* self)
    {
        return self;
    }

    /// <summary>
    /// Steps back 18 bytes from the embedded part to the object that contains it. Null maps to
    /// null. The other ToView overloads use the same -18 offset.
    /// </summary>
    internal static unsafe boost.bimaps.views.hk* ToView(boost.bimaps.detail.oa* self)
    {
        return (boost.bimaps.views.hk*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    /// <summary>
    /// The iterator holds one 4-byte address at offset 0. This reads it and returns it typed as qe.
    /// </summary>
    internal static unsafe boost.bimaps.relation.qe* Dereference(boost.iterators.detail.qd* self)
    {
        return (boost.bimaps.relation.qe*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.views.hl* ToView(boost.bimaps.detail.od* self)
    {
        return (boost.bimaps.views.hl*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    internal static unsafe boost.bimaps.relation.qh* Dereference(boost.iterators.detail.qg* self)
    {
        return (boost.bimaps.relation.qh*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.views.hy* ToView(boost.bimaps.detail.nz* self)
    {
        return (boost.bimaps.views.hy*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    internal static unsafe boost.bimaps.relation.qk* Dereference(boost.iterators.detail.qj* self)
    {
        return (boost.bimaps.relation.qk*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.views.hz* ToView(boost.bimaps.detail.oc* self)
    {
        return (boost.bimaps.views.hz*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    internal static unsafe boost.bimaps.relation.qn* Dereference(boost.iterators.detail.qm* self)
    {
        return (boost.bimaps.relation.qn*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.views.io* ToView(boost.bimaps.detail.ny* self)
    {
        return (boost.bimaps.views.io*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    internal static unsafe boost.bimaps.relation.qq* Dereference(boost.iterators.detail.qp* self)
    {
        return (boost.bimaps.relation.qq*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.views.ip* ToView(boost.bimaps.detail.ob* self)
    {
        return (boost.bimaps.views.ip*)((((self) != (null)) ? ((sbyte*)self + -18) : (null)));
    }

    internal static unsafe boost.bimaps.relation.qt* Dereference(boost.iterators.detail.qs* self)
    {
        return (boost.bimaps.relation.qt*)((*(int*)self));
    }

    /// <summary>
    /// Zeroes words 0, 4 and 8, as the other InitializeEmpty overloads do.
    /// </summary>
    internal static unsafe std.oi* InitializeEmpty(std.oi* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// The allocator holds no state to set up, so self comes back untouched.
    /// </summary>
    internal static unsafe std.kq* InitializeAllocator(std.kq* self)
    {
        return (self);
    }

    internal static unsafe std.oj* InitializeEmpty(std.oj* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    internal static unsafe std.kr* InitializeAllocator(std.kr* self)
    {
        return (self);
    }

    internal static unsafe std.ok* InitializeEmpty(std.ok* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    internal static unsafe std.ks* InitializeAllocator(std.ks* self)
    {
        return (self);
    }

    /// <summary>
    /// Always returns the shared aff object typed as bx. self is never read, so every qu gets the
    /// same instance.
    /// </summary>
    internal static unsafe boost.mpl.bx* GetInstance(boost.qu* self)
    {
        return (boost.mpl.bx*)(aff);
    }

    /// <summary>
    /// Builds the qv member at offset 4. Construct(qv) does nothing, so in effect this only returns
    /// self.
    /// </summary>
    internal static unsafe boost.polygon.detail.ck.cp* Construct(boost.polygon.detail.ck.cp* self)
    {
        Construct(((boost.polygon.detail.qv*)(((sbyte*)self) + 4)));
        return (self);
    }

    /// <summary>
    /// Here the qv member sits at offset 0, unlike cp, where it is at offset 4.
    /// </summary>
    internal static unsafe boost.polygon.detail.ck.co* Construct(boost.polygon.detail.ck.co* self)
    {
        Construct(((boost.polygon.detail.qv*)(((sbyte*)self) + 0)));
        return (self);
    }

    internal static unsafe boost.polygon.detail.ck.cs* Construct(boost.polygon.detail.ck.cs* self)
    {
        Construct(((boost.polygon.detail.qv*)(((sbyte*)self) + 0)));
        return (self);
    }

    /// <summary>
    /// No fields are set. Callers get self back unchanged.
    /// </summary>
    internal static unsafe boost.polygon.detail.qv* Construct(boost.polygon.detail.qv* self)
    {
        return (self);
    }

    internal static unsafe boost.polygon.detail.qw* Construct(boost.polygon.detail.qw* self)
    {
        return (self);
    }

    /// <summary>
    /// Calls bpx with the allocator at offset 0 and the head pointer stored in word 0. Only after
    /// that does it free the block at word 0 with a size of 48. bpx gets the head before the block
    /// is deleted.
    /// </summary>
    internal static unsafe void DestroyList(std.ph* self)
    {
        bpx(((std.rq*)(((sbyte*)self) + 0)), *(int*)self);
        delete((void*)(*(int*)self), ((uint)(48)));
    }

    /// <summary>
    /// Zeroes all three words, so the object starts out empty.
    /// </summary>
    internal static unsafe std.pi* InitializeEmpty(std.pi* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// This object has a single 4-byte word, so one zero write empties it.
    /// </summary>
    internal static unsafe std.cu* InitializeEmpty(std.cu* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        return (self);
    }

    /// <summary>
    /// The allocator part and the value part of pj both live at self + 4 and differ only in type.
    /// </summary>
    internal static unsafe std.qx* GetAllocatorPart(std.pj* self)
    {
        return (std.qx*)(((sbyte*)self) + 4);
    }

    internal static unsafe std.qy* GetValuePart(std.pj* self)
    {
        return (std.qy*)(((sbyte*)self) + 4);
    }

    /// <summary>
    /// Same 12-byte zeroing as the other three-word objects.
    /// </summary>
    internal static unsafe std.pk* InitializeEmpty(std.pk* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    /// <summary>
    /// The allocator sits at offset 0, so the vector's address is the allocator's address. This
    /// matches MoveRange, which passes self + 0.
    /// </summary>
    internal static unsafe std.hi* GetAllocator(std.ey* self)
    {
        return (std.hi*)(self);
    }

    /// <summary>
    /// The tag is never read; it only selects this overload. The work is the same bpk call as
    /// MoveRange.
    /// </summary>
    internal static unsafe void MoveRange(std.ey* self, Segment* _First, Segment* _Last, Segment* _Dest, std.bz tag)
    {
        bpk(_First, _Last, _Dest, ((std.hi*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// The same slot count used inside CalculateGrowth: bytes from word 0 to word 8, divided by 32.
    /// </summary>
    internal static unsafe uint Capacity(std.ey* self)
    {
        return ((uint)((*(int*)(((sbyte*)self) + 8)) - (*(int*)(((sbyte*)self) + 0))) >> 5);
    }

    /// <summary>
    /// The same limit as MaxSize(ey) and Allocate(hi), so all size checks for Segment storage
    /// agree.
    /// </summary>
    internal static unsafe uint MaxSize(std.hi* allocator)
    {
        return 134217727;
    }

    internal static unsafe std.hj* GetAllocator(std.ez* self)
    {
        return (std.hj*)(self);
    }

    /// <summary>
    /// The same bpn call as the tagless overload. The tag only picks this version.
    /// </summary>
    internal static unsafe void MoveRange(std.ez* self, Point* _First, Point* _Last, Point* _Dest, std.bz tag)
    {
        bpn(_First, _Last, _Dest, ((std.hj*)(((sbyte*)self) + 0)));
    }

    /// <summary>
    /// Bytes from word 0 to word 8, divided by 16. For example, a span of 64 bytes gives 4 Points.
    /// </summary>
    internal static unsafe uint Capacity(std.ez* self)
    {
        return ((uint)((*(int*)(((sbyte*)self) + 8)) - (*(int*)(((sbyte*)self) + 0))) >> 4);
    }

    internal static unsafe uint MaxSize(std.hj* allocator)
    {
        return 268435455;
    }

    /// <summary>
    /// The adaptor stores the base container's address at offset 8 and reads it as a pointer,
    /// instead of holding the container inline.
    /// </summary>
    internal static unsafe boost.multi_index.detail.gc* GetBaseContainer(boost.bimaps.container_adaptor.nb* self)
    {
        return (boost.multi_index.detail.gc*)((*(int*)(((sbyte*)self) + 8)));
    }

    /// <summary>
    /// Reinterprets the iterator at the same address, since its base has no offset.
    /// </summary>
    internal static unsafe boost.bimaps.detail.qc* ToIteratorBase(boost.iterators.detail.qd* self)
    {
        return (boost.bimaps.detail.qc*)(self);
    }

    /// <summary>
    /// Gives the same result as Dereference on qd: the node address held in the iterator's first
    /// word.
    /// </summary>
    internal static unsafe boost.bimaps.relation.qe* DereferenceBase(boost.iterators.detail.qd* self)
    {
        return (boost.bimaps.relation.qe*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qe* AddressOf(boost.bimaps.relation.qe* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.hm* GetBaseContainer(boost.bimaps.container_adaptor.nc* self)
    {
        return (boost.multi_index.detail.hm*)((*(int*)(((sbyte*)self) + 8)));
    }

    internal static unsafe boost.bimaps.detail.qf* ToIteratorBase(boost.iterators.detail.qg* self)
    {
        return (boost.bimaps.detail.qf*)(self);
    }

    internal static unsafe boost.bimaps.relation.qh* DereferenceBase(boost.iterators.detail.qg* self)
    {
        return (boost.bimaps.relation.qh*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qh* AddressOf(boost.bimaps.relation.qh* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.bi* ToIteratorBase(boost.iterators.lk* self)
    {
        return (boost.multi_index.detail.bi*)(self);
    }

    /// <summary>
    /// Subtracts 9 to get from the index view back to its container, reversing the +9 in
    /// ToFirstIndexView. It then copies the word at offset 4 of that container into result. A null
    /// self gives a null x, which is then read, so self must be non-null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.cb* Begin(boost.multi_index.detail.hs* self, boost.multi_index.detail.cb* result)
    {
        boost.multi_index.detail.hs* x = ((((self) != (null)) ? (boost.multi_index.detail.hs*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    /// <summary>
    /// Same back-step of 9 and the same read of word 4, written into a bi iterator instead of a cb
    /// one.
    /// </summary>
    internal static unsafe boost.multi_index.detail.bi* Begin(boost.multi_index.detail.ht* self, boost.multi_index.detail.bi* result)
    {
        boost.multi_index.detail.ht* x = ((((self) != (null)) ? (boost.multi_index.detail.ht*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    /// <summary>
    /// Reads the base container pointer held at offset 8, as in the nb overload.
    /// </summary>
    internal static unsafe boost.multi_index.detail.gh* GetBaseContainer(boost.bimaps.container_adaptor.nd* self)
    {
        return (boost.multi_index.detail.gh*)((*(int*)(((sbyte*)self) + 8)));
    }

    internal static unsafe boost.bimaps.detail.qi* ToIteratorBase(boost.iterators.detail.qj* self)
    {
        return (boost.bimaps.detail.qi*)(self);
    }

    internal static unsafe boost.bimaps.relation.qk* DereferenceBase(boost.iterators.detail.qj* self)
    {
        return (boost.bimaps.relation.qk*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qk* AddressOf(boost.bimaps.relation.qk* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.ia* GetBaseContainer(boost.bimaps.container_adaptor.ne* self)
    {
        return (boost.multi_index.detail.ia*)((*(int*)(((sbyte*)self) + 8)));
    }

    internal static unsafe boost.bimaps.detail.ql* ToIteratorBase(boost.iterators.detail.qm* self)
    {
        return (boost.bimaps.detail.ql*)(self);
    }

    internal static unsafe boost.bimaps.relation.qn* DereferenceBase(boost.iterators.detail.qm* self)
    {
        return (boost.bimaps.relation.qn*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qn* AddressOf(boost.bimaps.relation.qn* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.bj* ToIteratorBase(boost.iterators.lr* self)
    {
        return (boost.multi_index.detail.bj*)(self);
    }

    /// <summary>
    /// Same pattern as Begin on hs: back 9 bytes, then the word at offset 4 becomes the iterator
    /// value.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ce* Begin(boost.multi_index.detail.ih* self, boost.multi_index.detail.ce* result)
    {
        boost.multi_index.detail.ih* x = ((((self) != (null)) ? (boost.multi_index.detail.ih*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    internal static unsafe boost.multi_index.detail.bj* Begin(boost.multi_index.detail.ii* self, boost.multi_index.detail.bj* result)
    {
        boost.multi_index.detail.ii* x = ((((self) != (null)) ? (boost.multi_index.detail.ii*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    internal static unsafe boost.multi_index.detail.gm* GetBaseContainer(boost.bimaps.container_adaptor.nf* self)
    {
        return (boost.multi_index.detail.gm*)((*(int*)(((sbyte*)self) + 8)));
    }

    internal static unsafe boost.bimaps.detail.qo* ToIteratorBase(boost.iterators.detail.qp* self)
    {
        return (boost.bimaps.detail.qo*)(self);
    }

    internal static unsafe boost.bimaps.relation.qq* DereferenceBase(boost.iterators.detail.qp* self)
    {
        return (boost.bimaps.relation.qq*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qq* AddressOf(boost.bimaps.relation.qq* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.iq* GetBaseContainer(boost.bimaps.container_adaptor.ng* self)
    {
        return (boost.multi_index.detail.iq*)((*(int*)(((sbyte*)self) + 8)));
    }

    internal static unsafe boost.bimaps.detail.qr* ToIteratorBase(boost.iterators.detail.qs* self)
    {
        return (boost.bimaps.detail.qr*)(self);
    }

    internal static unsafe boost.bimaps.relation.qt* DereferenceBase(boost.iterators.detail.qs* self)
    {
        return (boost.bimaps.relation.qt*)((*(int*)self));
    }

    internal static unsafe boost.bimaps.relation.qt* AddressOf(boost.bimaps.relation.qt* x)
    {
        return x;
    }

    internal static unsafe boost.multi_index.detail.bk* ToIteratorBase(boost.iterators.ly* self)
    {
        return (boost.multi_index.detail.bk*)(self);
    }

    /// <summary>
    /// Again subtracts 9 from self and copies the container's word at offset 4 into result.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ch* Begin(boost.multi_index.detail.ix* self, boost.multi_index.detail.ch* result)
    {
        boost.multi_index.detail.ix* x = ((((self) != (null)) ? (boost.multi_index.detail.ix*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    internal static unsafe boost.multi_index.detail.bk* Begin(boost.multi_index.detail.iy* self, boost.multi_index.detail.bk* result)
    {
        boost.multi_index.detail.iy* x = ((((self) != (null)) ? (boost.multi_index.detail.iy*)((sbyte*)self + -9) : (null)));
        *(int*)result = ((*(int*)(((sbyte*)x) + 4)));
        return (result);
    }

    /// <summary>
    /// The hc buffer holds a single 4-byte word here, and zero marks it empty.
    /// </summary>
    internal static unsafe std.hc._Bxty* InitializeEmpty(std.hc._Bxty* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        return (self);
    }

    /// <summary>
    /// The allocator is at offset 0 of pg, so the cast keeps the same address.
    /// </summary>
    internal static unsafe std.ro* GetAllocator(std.pg* self)
    {
        return (std.ro*)(self);
    }

    /// <summary>
    /// Elements need no per-item teardown, so the range is ignored.
    /// </summary>
    internal static unsafe void DestroyItems(std.pg* self, std.rp* _First, std.rp* _Last)
    {
    }

    internal static unsafe std.pg* InitializeEmpty(std.pg* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        *(int*)(((sbyte*)self) + 8) = 0;
        return (self);
    }

    internal static unsafe std.rq* GetAllocator(std.ph* self)
    {
        return (std.rq*)(self);
    }

    /// <summary>
    /// Clears words 0 and 4. BuyHeadNode then replaces word 0 with a new node, while word 4 stays
    /// 0.
    /// </summary>
    internal static unsafe std.ph* InitializeList(std.ph* self)
    {
        *(int*)(((sbyte*)self) + 0) = 0;
        *(int*)(((sbyte*)self) + 4) = 0;
        BuyHeadNode(self);
        return (self);
    }

    internal static unsafe std.rr* GetAllocator(std.pi* self)
    {
        return (std.rr*)(self);
    }

    internal static unsafe void DestroyItems(std.pi* self, std.rs* _First, std.rs* _Last)
    {
    }

    internal static unsafe std.qy* GetAllocator(std.rt* self)
    {
        return (std.qy*)(self);
    }

    internal static unsafe std.ru* GetAllocator(std.pk* self)
    {
        return (std.ru*)(self);
    }

    internal static unsafe void DestroyItems(std.pk* self, boost.polygon.detail.rv* _First, boost.polygon.detail.rv* _Last)
    {
    }

    internal static unsafe std.hi* GetAllocator(std.jt* self)
    {
        return (std.hi*)(self);
    }

    internal static unsafe std.hj* GetAllocator(std.ju* self)
    {
        return (std.hj*)(self);
    }

    internal static unsafe boost.multi_index.detail.cb* ToIteratorBase(boost.iterators.rx* self)
    {
        return (boost.multi_index.detail.cb*)(self);
    }

    internal static unsafe boost.multi_index.detail.bi* ToIteratorBase(boost.iterators.rz* self)
    {
        return (boost.multi_index.detail.bi*)(self);
    }

    /// <summary>
    /// Stores the node's address as the iterator's only word. The container argument is not read.
    /// </summary>
    internal static unsafe boost.multi_index.detail.cb* MakeIterator(boost.multi_index.detail.hs* self, boost.multi_index.detail.cb* result, boost.multi_index.detail.jy* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe boost.multi_index.detail.bi* MakeIterator(boost.multi_index.detail.ht* self, boost.multi_index.detail.bi* result, boost.multi_index.detail.jz* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe boost.multi_index.detail.ce* ToIteratorBase(boost.iterators.sb* self)
    {
        return (boost.multi_index.detail.ce*)(self);
    }

    internal static unsafe boost.multi_index.detail.bj* ToIteratorBase(boost.iterators.sd* self)
    {
        return (boost.multi_index.detail.bj*)(self);
    }

    internal static unsafe boost.multi_index.detail.ce* MakeIterator(boost.multi_index.detail.ih* self, boost.multi_index.detail.ce* result, boost.multi_index.detail.kf* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe boost.multi_index.detail.bj* MakeIterator(boost.multi_index.detail.ii* self, boost.multi_index.detail.bj* result, boost.multi_index.detail.kg* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe boost.multi_index.detail.ch* ToIteratorBase(boost.iterators.sf* self)
    {
        return (boost.multi_index.detail.ch*)(self);
    }

    internal static unsafe boost.multi_index.detail.bk* ToIteratorBase(boost.iterators.sh* self)
    {
        return (boost.multi_index.detail.bk*)(self);
    }

    internal static unsafe boost.multi_index.detail.ch* MakeIterator(boost.multi_index.detail.ix* self, boost.multi_index.detail.ch* result, boost.multi_index.detail.km* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe boost.multi_index.detail.bk* MakeIterator(boost.multi_index.detail.iy* self, boost.multi_index.detail.bk* result, boost.multi_index.detail.kn* node)
    {
        *(int*)result = (int)node;
        return (result);
    }

    internal static unsafe std.ro* GetAllocator(std.si* self)
    {
        return (std.ro*)(self);
    }

    internal static unsafe std.rq* GetAllocator(std.sj* self)
    {
        return (std.rq*)(self);
    }

    /// <summary>
    /// Gets one node from bnk using the allocator at offset 0. It writes the node's own address
    /// into the node's words 0 and 4, so both of the head's links point back to itself. Finally it
    /// records the node in word 0 of the list.
    /// </summary>
    internal static unsafe void BuyHeadNode(std.ph* self)
    {
        std.sm* _Newvec = (std.sm*)(bnk(((std.rq*)(((sbyte*)self) + 0)), 1));
        *(int*)_Newvec = (int)_Newvec;
        *(int*)(((sbyte*)_Newvec) + 4) = (int)_Newvec;
        *(int*)self = (int)_Newvec;
    }

    internal static unsafe std.rr* GetAllocator(std.sk* self)
    {
        return (std.rr*)(self);
    }

    /// <summary>
    /// Passes the +4 part, typed as qy, to bqv. bqv's result then overwrites that same word.
    /// </summary>
    internal static unsafe void InitializeHead(std.pj* self)
    {
        *(int*)(((sbyte*)self) + 4) = (int)bqv(((std.qy*)(((sbyte*)self) + 4)));
    }

    internal static unsafe std.ru* GetAllocator(std.sl* self)
    {
        return (std.ru*)(self);
    }

    /// <summary>
    /// An iterator is just the node address. It is written into the iterator's first word and the
    /// same iterator is returned.
    /// </summary>
    internal static unsafe boost.multi_index.detail.cb* InitializeIterator(boost.multi_index.detail.cb* self, boost.multi_index.detail.jy* node_)
    {
        *(int*)self = (int)node_;
        return (self);
    }

    /// <summary>
    /// Same single-word iterator setup for ce as for cb.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ce* InitializeIterator(boost.multi_index.detail.ce* self, boost.multi_index.detail.kf* node_)
    {
        *(int*)self = (int)node_;
        return (self);
    }
}
