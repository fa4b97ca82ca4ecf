internal partial class Module1
{
    /// <summary>
    /// Stores node_ as the only pointer-sized field at the start of the iterator at a and returns
    /// a, so the iterator is just that node address.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ch* ConstructIterator(boost.multi_index.detail.ch* a, boost.multi_index.detail.km* node_)
    {
        *(boost.multi_index.detail.km**)a = node_;
        return a;
    }

    internal static unsafe std.sm* AllocateListNodes(std.rq* a, uint _Count)
    {
        // 0x5555555 is the largest count whose byte total fits in 32 bits: 48 × 0x5555555 =
        // 0xFFFFFFF0. Any larger count is sent to aia before the multiplication.
        if (_Count > 0x5555555)
            aia();
        uint byteCount = 48 * _Count;
        void* memory;
        // Example: 100 nodes need 4800 bytes, which is at least 0x1000, so they take the aligned
        // path; 10 nodes need 480 bytes and go straight to @new.
        if (byteCount >= 0x1000)
            memory = AllocateAligned(byteCount);
        else if (byteCount != 0)
            memory = (void*)@new(byteCount);
        else
            memory = null;
        return (std.sm*)memory;
    }

    /// <summary>
    /// Returns the same pointer. The source argument is never read, so converting between these
    /// allocator types carries no state.
    /// </summary>
    internal static unsafe std.lm* ConvertAllocator(std.lm* a, std.fa* A_0)
    {
        return a;
    }

    internal static unsafe std.lt* ConvertAllocator(std.lt* a, std.fg* A_0)
    {
        return a;
    }

    internal static unsafe std.ma* ConvertAllocator(std.ma* a, std.fm* A_0)
    {
        return a;
    }

    /// <summary>
    /// Two iterators are equal when their first 32-bit fields hold the same value, which is the
    /// stored pointer. The overloads below use the same rule.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.sn* lhs, boost.iterators.sn* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.so* lhs, boost.iterators.so* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.sp* lhs, boost.iterators.sp* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.sq* lhs, boost.iterators.sq* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.sr* lhs, boost.iterators.sr* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(boost.iterators.ss* lhs, boost.iterators.ss* rhs)
    {
        return *(int*)lhs == *(int*)rhs;
    }

    internal static unsafe void* ToVoidPointer(Segment* _It)
    {
        return _It;
    }

    internal static unsafe void* ToVoidPointer(Point* _It)
    {
        return _It;
    }

    /// <summary>
    /// Adjusts the pointer by one byte to reach this base part of the object. A null input stays
    /// null, so the offset is never applied to a null pointer.
    /// </summary>
    internal static unsafe boost.bimaps.relation.detail.hq* GetRelationBase(boost.bimaps.container_adaptor.detail.nm* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.relation.detail.hq*)((byte*)a + 1);
    }

    /// <summary>
    /// Same null-preserving adjustment as GetRelationBase, but with a two-byte offset.
    /// </summary>
    internal static unsafe boost.bimaps.container_adaptor.detail.ho* GetAdaptorBase(boost.bimaps.container_adaptor.detail.nm* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.ho*)((byte*)a + 2);
    }

    /// <summary>
    /// Pass-through: returns its argument unchanged. The other Forward, Identity, Move and
    /// AddressOf overloads here do the same.
    /// </summary>
    internal static unsafe boost.bimaps.detail.hp* Forward(boost.bimaps.detail.hp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* Forward(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.detail.ie* GetRelationBase(boost.bimaps.container_adaptor.detail.np* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.relation.detail.ie*)((byte*)a + 1);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.ic* GetAdaptorBase(boost.bimaps.container_adaptor.detail.np* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.ic*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.detail.id* Forward(boost.bimaps.detail.id* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.detail.iv* GetRelationBase(boost.bimaps.container_adaptor.detail.ns* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.relation.detail.iv*)((byte*)a + 1);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.it* GetAdaptorBase(boost.bimaps.container_adaptor.detail.ns* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.it*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.detail.iu* Forward(boost.bimaps.detail.iu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jh* Forward(std.jh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.eu* Identity(boost.bimaps.relation.eu* o)
    {
        return o;
    }

    internal static unsafe boost.multi_index.detail.bi* Forward(boost.multi_index.detail.bi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.ew* Identity(boost.bimaps.relation.ew* o)
    {
        return o;
    }

    internal static unsafe boost.multi_index.detail.bj* Forward(boost.multi_index.detail.bj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.bimaps.relation.ex* Identity(boost.bimaps.relation.ex* o)
    {
        return o;
    }

    internal static unsafe boost.multi_index.detail.bk* Forward(boost.multi_index.detail.bk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** AddressOf(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe void* ToVoidPointer(sbyte** _It)
    {
        return _It;
    }

    internal static unsafe sbyte** Forward(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** Move(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Over-allocates by 35 bytes so the result can be moved up to a 32-byte boundary. The original
    /// block address is kept in the 4 bytes just below the returned pointer.
    /// </summary>
    internal static unsafe void* AllocateAligned(uint _Bytes)
    {
        uint blockSize = _Bytes + 35;
        // If adding 35 wraps around 32 bits, the sum is no larger than _Bytes. Such a request is
        // routed to aia instead of allocating a short block.
        if (blockSize <= _Bytes)
            aia();
        byte* block = (byte*)@new(blockSize);
        if (block != null)
        {
            // Rounding block + 35 down to a multiple of 32 always gives at least block + 4, which
            // leaves room for the back pointer, and at most block + 35, so _Bytes still fit.
            // Example: block 0x1004 gives 0x1027 & ~31 = 0x1020, and the original address goes at
            // 0x101C.
            void* aligned = (void*)(((uint)block + 35) & 0xFFFFFFE0);
            *((int*)aligned - 1) = (int)block;
            return aligned;
        }
        // Reached only when @new gives null. In that case the method calls
        // _invalid_parameter_noinfo_noreturn and then returns null.
        _invalid_parameter_noinfo_noreturn();
        return null;
    }

    /// <summary>
    /// Builds a pair: the pointer goes at offset 0 and the bool at offset 4. The two overloads
    /// below use the same layout.
    /// </summary>
    internal static unsafe std.kb* ConstructPair(std.kb* a, boost.multi_index.detail.jy** _Val1, bool* _Val2)
    {
        *(boost.multi_index.detail.jy**)a = *_Val1;
        *(bool*)((byte*)a + 4) = *_Val2;
        return a;
    }

    internal static unsafe std.ki* ConstructPair(std.ki* a, boost.multi_index.detail.kf** _Val1, bool* _Val2)
    {
        *(boost.multi_index.detail.kf**)a = *_Val1;
        *(bool*)((byte*)a + 4) = *_Val2;
        return a;
    }

    internal static unsafe std.kp* ConstructPair(std.kp* a, boost.multi_index.detail.km** _Val1, bool* _Val2)
    {
        *(boost.multi_index.detail.km**)a = *_Val1;
        *(bool*)((byte*)a + 4) = *_Val2;
        return a;
    }

    /// <summary>
    /// The second parameter is only an overload tag; the method just returns the pointer stored at
    /// p.
    /// </summary>
    internal static unsafe boost.multi_index.detail.mh* Dereference(boost.multi_index.detail.mh** p, boost.mpl.bx __unnamed001)
    {
        return *p;
    }

    internal static unsafe Segment* Dereference(Segment** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Returns the byte count for _Count 32-byte elements. Counts above 0x7FFFFFF are routed to aia
    /// first, since 32 × 0x7FFFFFF = 0xFFFFFFE0 is the last product that fits in 32 bits.
    /// </summary>
    internal static uint CheckedByteCount32(uint _Count)
    {
        if ( _Count > 0x7FFFFFF )
            aia();
        return 32 * _Count;
    }

    internal static unsafe Point* Dereference(Point** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Returns the byte count for 16-byte elements. The limit 0xFFFFFFF keeps 16 × count at or
    /// below 0xFFFFFFF0.
    /// </summary>
    internal static uint CheckedByteCount16(uint _Count)
    {
        if ( _Count > 0xFFFFFFF )
            aia();
        return 16 * _Count;
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.qz* GetAdaptorBase(boost.bimaps.container_adaptor.nb* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.qz*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.rb* GetAdaptorBase(boost.bimaps.container_adaptor.nc* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.rb*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.rd* GetAdaptorBase(boost.bimaps.container_adaptor.nd* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.rd*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.rf* GetAdaptorBase(boost.bimaps.container_adaptor.ne* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.rf*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.rh* GetAdaptorBase(boost.bimaps.container_adaptor.nf* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.rh*)((byte*)a + 2);
    }

    internal static unsafe boost.bimaps.container_adaptor.detail.rj* GetAdaptorBase(boost.bimaps.container_adaptor.ng* a)
    {
        if (a == null)
            return null;
        return (boost.bimaps.container_adaptor.detail.rj*)((byte*)a + 2);
    }

    /// <summary>
    /// Returns the byte count for 4-byte elements. The limit 0x3FFFFFFF keeps 4 × count at or below
    /// 0xFFFFFFFC.
    /// </summary>
    internal static uint CheckedByteCount4(uint _Count)
    {
        if ( _Count > 0x3FFFFFFF )
            aia();
        return 4 * _Count;
    }

    /// <summary>
    /// Frees _Ptr with a size of 0x30, which is one 48-byte node as counted by AllocateListNodes.
    /// </summary>
    internal static unsafe void DeallocateListNodes(std.rq* _Al, std.sm* _Ptr)
    {
        @delete(_Ptr, 0x30u);
    }

    /// <summary>
    /// Zeroes three consecutive 32-bit fields, the begin, end and capacity pointers. This gives a
    /// container with no storage, where begin equals end.
    /// </summary>
    internal static unsafe std.sk* InitializeEmpty(std.sk* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    internal static unsafe std.qx* AddressOf(std.qx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.sl* InitializeEmpty(std.sl* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    /// <summary>
    /// Reads the pointer stored at offset 0 of f. GetValue on the same type reads the same field.
    /// </summary>
    internal static unsafe boost.bimaps.relation.qe* Extract(boost.bimaps.detail.qc* f)
    {
        return *(boost.bimaps.relation.qe**)f;
    }

    internal static unsafe boost.bimaps.relation.qe* Identity(boost.bimaps.relation.qe* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.qh* Extract(boost.bimaps.detail.qf* f)
    {
        return *(boost.bimaps.relation.qh**)f;
    }

    internal static unsafe boost.bimaps.relation.qh* Identity(boost.bimaps.relation.qh* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.qk* Extract(boost.bimaps.detail.qi* f)
    {
        return *(boost.bimaps.relation.qk**)f;
    }

    internal static unsafe boost.bimaps.relation.qk* Identity(boost.bimaps.relation.qk* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.qn* Extract(boost.bimaps.detail.ql* f)
    {
        return *(boost.bimaps.relation.qn**)f;
    }

    internal static unsafe boost.bimaps.relation.qn* Identity(boost.bimaps.relation.qn* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.qq* Extract(boost.bimaps.detail.qo* f)
    {
        return *(boost.bimaps.relation.qq**)f;
    }

    internal static unsafe boost.bimaps.relation.qq* Identity(boost.bimaps.relation.qq* o)
    {
        return o;
    }

    internal static unsafe boost.bimaps.relation.qt* Extract(boost.bimaps.detail.qr* f)
    {
        return *(boost.bimaps.relation.qt**)f;
    }

    internal static unsafe boost.bimaps.relation.qt* Identity(boost.bimaps.relation.qt* o)
    {
        return o;
    }

    /// <summary>
    /// The body is empty, so no per-element work runs over the range or through the allocator.
    /// </summary>
    internal static unsafe void DestroyRange(std.rp* _First, std.rp* _Last, std.ro* _Al)
    {
    }

    internal static unsafe std.si* InitializeEmpty(std.si* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    /// <summary>
    /// This type has only two 32-bit fields, so only two are zeroed.
    /// </summary>
    internal static unsafe std.sj* InitializeEmpty(std.sj* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        return a;
    }

    internal static unsafe void DestroyRange(std.rs* _First, std.rs* _Last, std.rr* _Al)
    {
    }

    internal static unsafe void DestroyRange(boost.polygon.detail.rv* _First, boost.polygon.detail.rv* _Last, std.ru* _Al)
    {
    }

    /// <summary>
    /// Copies the node pointer held at a into _Obj.
    /// </summary>
    internal static unsafe void Assign(std.sm** _Obj, std.sm** a)
    {
        *_Obj = *a;
    }

    /// <summary>
    /// Creates a node that links to itself. One 80-byte node is allocated, all three link fields at
    /// offsets 0, 4 and 8 point back to the node, and the flag bytes at 12 and 13 are set to 1.
    /// This self-linked head lets the code treat a tree with no other nodes as empty.
    /// </summary>
    internal static unsafe std.sv* BuyHeadNode(std.qy* _Al)
    {
        // The result of AllocateTreeNodes is used without a null check before its fields are
        // written.
        std.sv* node = AllocateTreeNodes(_Al, 1u);
        *(std.sv**)node = node;
        *(std.sv**)((byte*)node + 4) = node;
        *(std.sv**)((byte*)node + 8) = node;
        *((sbyte*)node + 12) = 1;
        *((sbyte*)node + 13) = 1;
        return node;
    }

    /// <summary>
    /// Sets the first pointer equal to the current last pointer and returns it. Once they match,
    /// the guarded range is empty and there is nothing left to undo.
    /// </summary>
    internal static unsafe Point* ReleaseBackout(std.sx* a)
    {
        Point* last = *((Point**)a + 1);
        *(Point**)a = last;
        return last;
    }

    /// <summary>
    /// The body is empty: whatever lies between the two pointers is not destroyed here.
    /// </summary>
    internal static unsafe void DestroyBackout(std.sx* a)
    {
    }

    /// <summary>
    /// Starts a guard over an empty range at _Dest: the first and last pointers both equal _Dest,
    /// and the allocator is kept at offset 8. The caller then advances the last pointer as elements
    /// are built.
    /// </summary>
    internal static unsafe std.sx* ConstructBackout(std.sx* a, Point* _Dest, std.hj* _Al_)
    {
        *(Point**)a = _Dest;
        *((Point**)a + 1) = _Dest;
        *(std.hj**)((byte*)a + 8) = _Al_;
        return a;
    }

    internal static unsafe Segment* ReleaseBackout(std.sy* a)
    {
        Segment* last = *((Segment**)a + 1);
        *(Segment**)a = last;
        return last;
    }

    internal static unsafe void DestroyBackout(std.sy* a)
    {
    }

    internal static unsafe std.sy* ConstructBackout(std.sy* a, Segment* _Dest, std.hi* _Al_)
    {
        *(Segment**)a = _Dest;
        *((Segment**)a + 1) = _Dest;
        *(std.hi**)((byte*)a + 8) = _Al_;
        return a;
    }

    /// <summary>
    /// Clears the single 32-bit field of the link record. The other two overloads are identical.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ix.link_info* InitializeLinkInfo(boost.multi_index.detail.ix.link_info* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe boost.multi_index.detail.ih.link_info* InitializeLinkInfo(boost.multi_index.detail.ih.link_info* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe boost.multi_index.detail.hs.link_info* InitializeLinkInfo(boost.multi_index.detail.hs.link_info* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Reads the byte at offset 24 as a bool; any nonzero value counts as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetFlag(boost.polygon.detail.sz* a)
    {
        return *((byte*)a + 24) != 0;
    }

    internal static unsafe std.ta* InitializeEmpty(std.ta* a)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    internal static unsafe std.ro* ConstructAllocator(std.ro* a)
    {
        return a;
    }

    internal static unsafe std.tb* InitializeEmpty(std.tb* a)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        return a;
    }

    internal static unsafe std.rq* ConstructAllocator(std.rq* a)
    {
        return a;
    }

    /// <summary>
    /// True when the two leading 32-bit fields hold the same value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEndsEqual(boost.polygon.detail.cx* a)
    {
        return *(int*)a == *((int*)a + 1);
    }

    internal static unsafe std.te* InitializeEmpty(std.te* a)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    internal static unsafe std.rr* ConstructAllocator(std.rr* a)
    {
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.cu* a, std.cu* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe boost.polygon.detail.rv* Dereference(std.cu* a)
    {
        return *(boost.polygon.detail.rv**)a;
    }

    /// <summary>
    /// Empties the tree while keeping its head node. The tree's fields start 4 bytes into a: the
    /// head pointer comes first, then the element count.
    /// </summary>
    internal static unsafe void ClearTree(std.pj* a)
    {
        std.qx* tree = (std.qx*)((byte*)a + 4);
        std.sv* head = *(std.sv**)tree;
        // bzc receives the link at head offset 4 before the links are reset. Resetting first would
        // hand it the head itself and lose the nodes hanging from that link.
        bzc(tree, (std.qy*)tree, *(std.sv**)((byte*)head + 4));
        *(std.sv**)((byte*)head + 4) = head;
        *(std.sv**)head = head;
        *(std.sv**)((byte*)head + 8) = head;
        *(int*)((byte*)tree + 4) = 0;
    }

    internal static unsafe std.sv* AllocateTreeNodes(std.qy* a, uint _Count)
    {
        if (_Count > 0x3333333)
            aia();
        uint byteCount = 80 * _Count;
        void* memory;
        if (byteCount >= 0x1000)
            memory = AllocateAligned(byteCount);
        else if (byteCount != 0)
            memory = (void*)@new(byteCount);
        else
            memory = null;
        return (std.sv*)memory;
    }

    internal static unsafe std.tf* InitializeEmpty(std.tf* a)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    /// <summary>
    /// Element count equals (end − begin) / 28, where 28 is the byte size of one element. Example:
    /// begin 0x1000 and end 0x1070 give 112 / 28 = 4 elements.
    /// </summary>
    internal static unsafe uint Size(std.pk* a)
    {
        return (uint)((*((int*)a + 1) - *(int*)a) / 28);
    }

    /// <summary>
    /// Writes the vector's end pointer, its second field, into the iterator b and returns b.
    /// </summary>
    internal static unsafe std.ct* End(std.pk* a, std.ct* b)
    {
        *(int*)b = *((int*)a + 1);
        return b;
    }

    internal static unsafe std.ru* ConstructAllocator(std.ru* a)
    {
        return a;
    }

    /// <summary>
    /// Steps the iterator forward by one 32-byte element.
    /// </summary>
    internal static unsafe std.bg* Increment(std.bg* a)
    {
        *(int*)a = *(int*)a + 32;
        return a;
    }

    internal static unsafe Segment* Dereference(std.bg* a)
    {
        return *(Segment**)a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(std.hg* a, std.hg* _Right)
    {
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Steps the iterator forward by one 16-byte element.
    /// </summary>
    internal static unsafe std.bh* Increment(std.bh* a)
    {
        *(int*)a = *(int*)a + 16;
        return a;
    }

    internal static unsafe Point* Dereference(std.bh* a)
    {
        return *(Point**)a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(std.hh* a, std.hh* _Right)
    {
        return *(int*)a != *(int*)_Right;
    }

    internal static unsafe boost.bimaps.relation.qe* GetValue(boost.bimaps.detail.qc* a)
    {
        return *(boost.bimaps.relation.qe**)a;
    }

    internal static unsafe boost.polygon.et* GetKey(boost.bimaps.container_adaptor.detail.tg* a, boost.polygon.et** k)
    {
        return *k;
    }

    internal static unsafe boost.bimaps.relation.qh* GetValue(boost.bimaps.detail.qf* a)
    {
        return *(boost.bimaps.relation.qh**)a;
    }

    /// <summary>
    /// Returns the address of the 64-bit field at offset 8 of x. The parameter a is not read.
    /// </summary>
    internal static unsafe long* GetMember(boost.multi_index.detail.th* a, boost.bimaps.relation.detail.ti* x)
    {
        return (long*)((byte*)x + 8);
    }

    internal static unsafe boost.bimaps.relation.qk* GetValue(boost.bimaps.detail.qi* a)
    {
        return *(boost.bimaps.relation.qk**)a;
    }

    internal static unsafe boost.polygon.es* GetKey(boost.bimaps.container_adaptor.detail.tj* a, boost.polygon.es** k)
    {
        return *k;
    }

    internal static unsafe boost.bimaps.relation.qn* GetValue(boost.bimaps.detail.ql* a)
    {
        return *(boost.bimaps.relation.qn**)a;
    }

    internal static unsafe long* GetMember(boost.multi_index.detail.tk* a, boost.bimaps.relation.detail.tl* x)
    {
        return (long*)((byte*)x + 8);
    }

    /// <summary>
    /// Returns the 64-bit key that k points to.
    /// </summary>
    internal static unsafe long GetKey(boost.bimaps.container_adaptor.detail.tn* a, long* k)
    {
        return *k;
    }

    internal static unsafe boost.bimaps.relation.qq* GetValue(boost.bimaps.detail.qo* a)
    {
        return *(boost.bimaps.relation.qq**)a;
    }

    internal static unsafe boost.polygon.er* GetKey(boost.bimaps.container_adaptor.detail.to* a, boost.polygon.er** k)
    {
        return *k;
    }

    internal static unsafe boost.bimaps.relation.qt* GetValue(boost.bimaps.detail.qr* a)
    {
        return *(boost.bimaps.relation.qt**)a;
    }

    internal static unsafe long* GetMember(boost.multi_index.detail.tp* a, boost.bimaps.relation.detail.tq* x)
    {
        return (long*)((byte*)x + 8);
    }

    /// <summary>
    /// Reserves room in three containers from one site count: the first gets num_sites, the one at
    /// offset 12 gets twice that, and the one at offset 24 gets six times it. Example: 10 sites
    /// reserve 10, 20 and 60 entries.
    /// </summary>
    internal static unsafe void ReserveDiagram(boost.polygon.eq* a, uint num_sites)
    {
        bvp((std.fu*)a, num_sites);
        // Shifting left by one doubles the count. This can wrap for counts of 0x80000000 or more,
        // as can 6 × num_sites on the next line.
        bvo((std.ft*)((byte*)a + 12), num_sites << 1);
        Reserve((std.fs*)((byte*)a + 24), 6 * num_sites);
    }

    /// <summary>
    /// Stores only the element pointer; the container argument is ignored.
    /// </summary>
    internal static unsafe std.ct* ConstructIterator(std.ct* a, boost.polygon.detail.rv* A_0, std._Container_base0* A_1)
    {
        *(boost.polygon.detail.rv**)a = A_0;
        return a;
    }

    /// <summary>
    /// Steps the iterator forward by one 12-byte element.
    /// </summary>
    internal static unsafe std.tr* Increment(std.tr* a)
    {
        *(int*)a = *(int*)a + 12;
        return a;
    }

    internal static unsafe boost.polygon.et* Dereference(std.tr* a)
    {
        return *(boost.polygon.et**)a;
    }

    /// <summary>
    /// Steps the iterator forward by one 24-byte element.
    /// </summary>
    internal static unsafe std.ts* Increment(std.ts* a)
    {
        *(int*)a = *(int*)a + 24;
        return a;
    }

    internal static unsafe boost.polygon.er* Dereference(std.ts* a)
    {
        return *(boost.polygon.er**)a;
    }

    internal static unsafe boost.polygon.er* Arrow(std.ts* a)
    {
        return *(boost.polygon.er**)a;
    }

    /// <summary>
    /// Moves the iterator by _Off 24-byte elements. A negative offset moves it backwards, for
    /// example −2 moves it back 48 bytes.
    /// </summary>
    internal static unsafe std.tt* Advance(std.tt* a, int _Off)
    {
        *(int*)a = *(int*)a + 24 * _Off;
        return a;
    }

    internal static unsafe std.tt* Increment(std.tt* a)
    {
        *(int*)a = *(int*)a + 24;
        return a;
    }

    internal static unsafe boost.polygon.es* Dereference(std.tt* a)
    {
        return *(boost.polygon.es**)a;
    }

    internal static unsafe boost.polygon.es* Arrow(std.tt* a)
    {
        return *(boost.polygon.es**)a;
    }

    internal static unsafe void IgnoreUnused(boost.sw* a, void* A_0)
    {
    }

    /// <summary>
    /// Reads the double stored at offset 16, which sits ahead of the flag byte at offset 24 read by
    /// GetFlag.
    /// </summary>
    internal static unsafe double GetDoubleValue(boost.polygon.detail.sz* a)
    {
        return *(double*)((byte*)a + 16);
    }

    /// <summary>
    /// The wrapper holds a node pointer; the node's value begins 8 bytes into that node.
    /// </summary>
    internal static unsafe std.td* GetNodeValue(std.rp* a)
    {
        return (std.td*)(*(byte**)a + 8);
    }

    /// <summary>
    /// Removes one entry from a container of 4-byte pointers. The comparison object is at offset
    /// 12, the begin pointer at 0 and the end pointer at 4.
    /// </summary>
    internal static unsafe void Pop(std.oz* a)
    {
        boost.polygon.detail.cx.comparison comparison = *(boost.polygon.detail.cx.comparison*)((byte*)a + 12);
        std.rp** last = (std.rp**)((byte*)a + 4);
        // ckc sees the whole range, including the last slot, and only then is that slot dropped.
        // Reversing the order would hide the last element from ckc.
        ckc(*(std.rp**)a, *last, comparison);
        *(int*)last = *(int*)last - 4;
    }

    /// <summary>
    /// Returns the element in the first slot, at the begin pointer. The container must not be
    /// empty, which IsEmpty checks.
    /// </summary>
    internal static unsafe std.rp* Dereference(std.oz* a)
    {
        return *(std.rp**)a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.oz* a)
    {
        return *(int*)a == *((int*)a + 1);
    }

    /// <summary>
    /// The body is empty, so no compatibility check is actually made.
    /// </summary>
    internal static unsafe void VerifyCompatible(std.cu* a, std.cu* _Right)
    {
    }

    internal static unsafe std.cu* ConstructIterator(std.cu* a, boost.polygon.detail.rv* _Parg, std._Container_base0* _Pvector)
    {
        *(boost.polygon.detail.rv**)a = _Parg;
        return a;
    }

    internal static unsafe void DestroyNode(std.qx* a, std.sv* _Ptr)
    {
    }

    /// <summary>
    /// Writes index into the 32-bit field at offset 16 and returns the same element so calls can be
    /// chained.
    /// </summary>
    internal static unsafe boost.polygon.detail.rv* SetIndex(boost.polygon.detail.rv* a, uint index)
    {
        *(int*)((byte*)a + 16) = (int)index;
        return a;
    }

    internal static unsafe int GetFirstValue(boost.polygon.detail.rv* a)
    {
        return *(int*)a;
    }

    /// <summary>
    /// Returns the element at _Pos, where each element is 28 bytes. No bounds check is made against
    /// the vector's size.
    /// </summary>
    internal static unsafe boost.polygon.detail.rv* At(std.pk* a, uint _Pos)
    {
        return (boost.polygon.detail.rv*)(*(byte**)a + 28 * _Pos);
    }

    internal static unsafe std.ct* Begin(std.pk* a, std.ct* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Copies the single 32-bit field of x into a, replacing the whole stored value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.multi_index.detail.mg.parent_ref* AssignParent(boost.multi_index.detail.mg.parent_ref* a, boost.multi_index.detail.mg.parent_ref* x)
    {
        *(int*)a = *(int*)x;
        return a;
    }

    /// <summary>
    /// The incident-edge pointer of this type sits at offset 4.
    /// </summary>
    internal static unsafe void SetIncidentEdge(boost.polygon.et* a, boost.polygon.es* e)
    {
        *(boost.polygon.es**)((byte*)a + 4) = e;
    }

    internal static unsafe boost.polygon.es* GetIncidentEdge(boost.polygon.et* a)
    {
        return *(boost.polygon.es**)((byte*)a + 4);
    }

    /// <summary>
    /// In this edge type, offset 0 holds the cell pointer, 4 the vertex, 8 the twin, 12 next and 16
    /// previous. The setters and getters below each touch exactly one of these.
    /// </summary>
    internal static unsafe void SetPrev(boost.polygon.es* a, boost.polygon.es* e)
    {
        *(boost.polygon.es**)((byte*)a + 16) = e;
    }

    internal static unsafe boost.polygon.es* GetPrev(boost.polygon.es* a)
    {
        return *(boost.polygon.es**)((byte*)a + 16);
    }

    internal static unsafe void SetNext(boost.polygon.es* a, boost.polygon.es* e)
    {
        *(boost.polygon.es**)((byte*)a + 12) = e;
    }

    internal static unsafe boost.polygon.es* GetNext(boost.polygon.es* a)
    {
        return *(boost.polygon.es**)((byte*)a + 12);
    }

    internal static unsafe void SetTwin(boost.polygon.es* a, boost.polygon.es* e)
    {
        *(boost.polygon.es**)((byte*)a + 8) = e;
    }

    internal static unsafe void SetVertex0(boost.polygon.es* a, boost.polygon.er* v)
    {
        *(boost.polygon.er**)((byte*)a + 4) = v;
    }

    internal static unsafe boost.polygon.et* GetCell(boost.polygon.es* a)
    {
        return *(boost.polygon.et**)a;
    }

    /// <summary>
    /// In this vertex type, the incident-edge pointer sits at offset 16, not at 4 as in the cell
    /// type.
    /// </summary>
    internal static unsafe void SetIncidentEdge(boost.polygon.er* a, boost.polygon.es* e)
    {
        *(boost.polygon.es**)((byte*)a + 16) = e;
    }

    internal static unsafe boost.polygon.es* GetIncidentEdge(boost.polygon.er* a)
    {
        return *(boost.polygon.es**)((byte*)a + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.hg* a, std.hg* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe std.hg* Increment(std.hg* a)
    {
        *(int*)a = *(int*)a + 32;
        return a;
    }

    internal static unsafe Segment* Dereference(std.hg* a)
    {
        return *(Segment**)a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.hh* a, std.hh* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe std.hh* Increment(std.hh* a)
    {
        *(int*)a = *(int*)a + 16;
        return a;
    }

    internal static unsafe Point* Dereference(std.hh* a)
    {
        return *(Point**)a;
    }

    /// <summary>
    /// The wrapper and its base start at the same address, so only the pointer type changes.
    /// </summary>
    internal static unsafe boost.multi_index.detail.cb* GetBase(boost.iterators.rw* a)
    {
        return (boost.multi_index.detail.cb*)a;
    }

    /// <summary>
    /// Reads the relation pointer stored at offset 0.
    /// </summary>
    internal static unsafe boost.bimaps.relation.hr* GetRelation(boost.multi_index.detail.cb* a)
    {
        return *(boost.bimaps.relation.hr**)a;
    }

    internal static unsafe boost.multi_index.detail.bi* GetBase(boost.iterators.ry* a)
    {
        return (boost.multi_index.detail.bi*)a;
    }

    internal static unsafe boost.bimaps.relation.hr* GetRelation(boost.multi_index.detail.bi* a)
    {
        return *(boost.bimaps.relation.hr**)a;
    }

    /// <summary>
    /// Same as GetMember: the address of the 64-bit field at offset 8 of x.
    /// </summary>
    internal static unsafe long* GetConstMember(boost.multi_index.detail.th* a, boost.bimaps.relation.detail.ti* x)
    {
        return (long*)((byte*)x + 8);
    }

    internal static unsafe boost.multi_index.detail.ce* GetBase(boost.iterators.sa* a)
    {
        return (boost.multi_index.detail.ce*)a;
    }

    internal static unsafe boost.bimaps.relation.ig* GetRelation(boost.multi_index.detail.ce* a)
    {
        return *(boost.bimaps.relation.ig**)a;
    }

    internal static unsafe boost.multi_index.detail.bj* GetBase(boost.iterators.sc* a)
    {
        return (boost.multi_index.detail.bj*)a;
    }

    internal static unsafe boost.bimaps.relation.ig* GetRelation(boost.multi_index.detail.bj* a)
    {
        return *(boost.bimaps.relation.ig**)a;
    }

    internal static unsafe long* GetConstMember(boost.multi_index.detail.tk* a, boost.bimaps.relation.detail.tl* x)
    {
        return (long*)((byte*)x + 8);
    }

    internal static unsafe boost.multi_index.detail.ch* GetBase(boost.iterators.se* a)
    {
        return (boost.multi_index.detail.ch*)a;
    }

    internal static unsafe boost.bimaps.relation.iw* GetRelation(boost.multi_index.detail.ch* a)
    {
        return *(boost.bimaps.relation.iw**)a;
    }

    internal static unsafe boost.multi_index.detail.bk* GetBase(boost.iterators.sg* a)
    {
        return (boost.multi_index.detail.bk*)a;
    }

    internal static unsafe boost.bimaps.relation.iw* GetRelation(boost.multi_index.detail.bk* a)
    {
        return *(boost.bimaps.relation.iw**)a;
    }

    internal static unsafe long* GetConstMember(boost.multi_index.detail.tp* a, boost.bimaps.relation.detail.tq* x)
    {
        return (long*)((byte*)x + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.fs* a)
    {
        return *(int*)a == *((int*)a + 1);
    }

    internal static unsafe std.tt* End(std.fs* a, std.tt* b)
    {
        *(int*)b = *((int*)a + 1);
        return b;
    }

    internal static unsafe std.tt* Begin(std.fs* a, std.tt* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Capacity counts 24-byte elements between begin and the capacity pointer, the third field.
    /// Example: a 240-byte block holds 10 elements.
    /// </summary>
    internal static unsafe void Reserve(std.fs* a, uint _Newcapacity)
    {
        // The method only ever grows storage: a request at or below the current capacity does
        // nothing.
        if (_Newcapacity > (uint)((*((int*)a + 2) - *(int*)a) / 24))
        {
            // 0xAAAAAAA × 24 = 0xFFFFFFF0, so any larger request is routed to bwn before bwq is
            // asked to reallocate.
            if ( _Newcapacity > 0xAAAAAAA )
                bwn();
            bwq(a, _Newcapacity);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.ft* a)
    {
        return *(int*)a == *((int*)a + 1);
    }

    /// <summary>
    /// Writes the end pointer of this vector into the iterator b and returns b.
    /// </summary>
    internal static unsafe std.ts* End(std.ft* a, std.ts* b)
    {
        *(int*)b = *((int*)a + 1);
        return b;
    }
}
