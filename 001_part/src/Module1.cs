/*
 * Static helpers that work on native objects laid out in raw memory: they read and write fields at
 * fixed byte offsets, with pointers stored as 32-bit ints. Vectors of points, segments, cells,
 * edges and vertices are kept as a begin pointer at offset 0 and an end pointer at offset 4.
 * Callers build input vectors with the Construct*, Add* and Clear* helpers and drive a
 * boost.Voronoi object with ProcessVoronoi. They read the result through the count functions, the
 * Begin/End iterator helpers and the cell, edge and vertex accessors, then reset the object with
 * ClearVoronoi or release it with DeleteVoronoi. The statics marked FixedAddressValueType are the
 * state shared across calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the app
    /// domain, so native code holding a pointer to one keeps seeing the same storage.
    /// </summary>
    [FixedAddressValueType]
    internal static Native.Progress progressHandler;

    [FixedAddressValueType]
    internal static int progressCount;

    [FixedAddressValueType]
    internal static Native.Progress progressHandler2;

    [FixedAddressValueType]
    internal static int progressCount2;

    [FixedAddressValueType]
    internal static Native.Progress progressHandler3;

    [FixedAddressValueType]
    internal static bool progressActive;

    [FixedAddressValueType]
    internal static Native.Progress progressHandler4;

    /// <summary>
    /// The exit-list begin and end pointers, the list size and the cookie are plain statics with no
    /// code in this class touching them, so any logic that reads or writes them sits outside these
    /// helpers.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal unsafe static void* appDomainCookie;

    [FixedAddressValueType]
    internal static int appDomainInitialized;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Kernel32 DecodePointer reverses EncodePointer, so a value has to pass through EncodePointer
    /// before it can be decoded back to its original address.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer([In] void* _Ptr);

    /// <summary>
    /// Kernel32 EncodePointer returns an encoded form of the pointer that only DecodePointer in the
    /// same process turns back into the original value.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer([In] void* _Ptr);

    /// <summary>
    /// Each extern below is resolved at run time, and its declared calling convention has to match
    /// the native function exactly, or the stack and arguments are misread.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject([In] void* p0, [In] int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject([In] void* p0, [In] void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxExceptionFilter([In] void* p0, [In] void* p1, [In] int p2, [In] void* p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ThrowNativeError([In] sbyte* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// One-argument allocator that Allocate forwards to. The two-argument overload further down is
    /// a different method that allocates nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new([In] uint p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void _CxxThrowException([In] void* p0, [In][Out] _s__ThrowInfo* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrCopy([In][Out] void* p0, [In] void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrDestroy([In][Out] void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeNative([In] void* p0, [In] uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete([In] void* p0, [In] uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_destroy([In][Out] __std_exception_data* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_copy([In] __std_exception_data* p0, [In][Out] __std_exception_data* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* memmove([In][Out] void* p0, [In] void* p1, [In] uint p2);

    /// <summary>
    /// C ldexp returns p0 multiplied by 2 raised to p1, for example ldexp(0.75, 4) = 12.0.
    /// ConvertExtendedExponent relies on it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ldexp([In] double p0, [In] int p1);

    /// <summary>
    /// C frexp splits p0 into a mantissa in [0.5, 1) that it returns and an exponent that it writes
    /// through p1. For 12.0 it returns 0.75 and stores 4, the reverse of ldexp.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern double frexp([In] double p0, [In][Out] int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Win32 Sleep suspends the calling thread for p0 milliseconds.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep([In] uint p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void** __current_exception_context();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void** __current_exception();

    /// <summary>
    /// Placement overload: it ignores _Size and returns _Where unchanged, so the caller owns the
    /// storage, which has to be at least _Size bytes for whatever is built in it.
    /// </summary>
    internal unsafe static void* @new([In] uint _Size, [In] void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Returns int.MaxValue, 2147483647.
    /// </summary>
    internal static int MaxInt()
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Hands the exception_ptr storage to __ExceptionPtrDestroy. The storage is not read through
    /// this pointer after that call.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr([In] std.exception_ptr* a)
    {
        __ExceptionPtrDestroy((void*)(nint)a);
    }

    /// <summary>
    /// Copies _Rhs into a with __ExceptionPtrCopy, then returns a so assignments can chain, as with
    /// the other Assign* helpers.
    /// </summary>
    [SpecialName]
    internal unsafe static std.exception_ptr* AssignExceptionPtr([In][Out] std.exception_ptr* a, [In] std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)(nint)a, (void*)(nint)_Rhs);
        return a;
    }

    internal unsafe static void* Allocate([In] uint _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// The four _Container_base0 and _Iterator_base0 helpers here have empty bodies and change no
    /// memory.
    /// </summary>
    internal unsafe static void OrphanAll([In] std._Container_base0* a)
    {
    }

    internal unsafe static void SwapContainers([In] std._Container_base0* a, [In] std._Container_base0* other)
    {
    }

    internal unsafe static void AllocProxy([In] std._Container_base0* a, [In] std._Fake_allocator* allocator)
    {
    }

    internal unsafe static void AdoptIterator([In][Out] std._Iterator_base0* a, [In] void* parent)
    {
    }

    /// <summary>
    /// Returns null for every input and does not read a.
    /// </summary>
    internal unsafe static std._Container_base0* GetContainer([In] std._Iterator_base0* a)
    {
        return null;
    }

    /// <summary>
    /// Clears the int at offset 4 of a before copying the first int from _Right, so a keeps nothing
    /// of its old second field. CopyIteratorProxy below copies only the first int and leaves offset
    /// 4 as it was.
    /// </summary>
    [SpecialName]
    internal unsafe static std._Iterator_base12* AssignIterator([In][Out] std._Iterator_base12* a, [In] std._Iterator_base12* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)(nint)a = *(int*)(nint)_Right;
        return a;
    }

    internal unsafe static std._Iterator_base12* CopyIteratorProxy([In][Out] std._Iterator_base12* a, [In] std._Iterator_base12* _Right)
    {
        *(int*)(nint)a = *(int*)(nint)_Right;
        return a;
    }

    /// <summary>
    /// Returns a without writing to it or reading allocator and container.
    /// </summary>
    internal unsafe static std._Fake_proxy_ptr_impl* CreateFakeProxy([In][Out] std._Fake_proxy_ptr_impl* a, [In] std._Fake_allocator* allocator, [In] std._Container_base0* container)
    {
        return a;
    }

    internal unsafe static void ReleaseFakeProxy([In] std._Fake_proxy_ptr_impl* a)
    {
    }

    /// <summary>
    /// Returns a without copying anything, because empty_type carries no data to assign.
    /// </summary>
    [SpecialName]
    internal unsafe static std.empty_type* AssignEmpty([In][Out] std.empty_type* a, [In] std.empty_type* other)
    {
        return a;
    }

    /// <summary>
    /// The orientation and direction Assign* overloads copy one 4-byte int, either from another
    /// object or from an enum value. The result is the same whichever source is used.
    /// </summary>
    [SpecialName]
    internal unsafe static boost.polygon.direction_1d* AssignDirection1d([In][Out] boost.polygon.direction_1d* a, [In] boost.polygon.direction_1d* that)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)that);
        return a;
    }

    internal unsafe static boost.polygon.direction_1d* AssignDirection1d([In][Out] boost.polygon.direction_1d* a, [In] boost.polygon.direction_1d_enum val)
    {
        *(int*)(nint)a = (int)val;
        return a;
    }

    /// <summary>
    /// Reinterprets the stored int as unsigned, so a stored -1 comes back as 4294967295.
    /// </summary>
    internal unsafe static uint Direction1dToInt([In] boost.polygon.direction_1d* a)
    {
        return (uint)(*(int*)(nint)a);
    }

    [SpecialName]
    internal unsafe static boost.polygon.orientation_2d* AssignOrientation2d([In][Out] boost.polygon.orientation_2d* a, [In] boost.polygon.orientation_2d* ori)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)ori);
        return a;
    }

    internal unsafe static boost.polygon.orientation_2d* AssignOrientation2d([In][Out] boost.polygon.orientation_2d* a, [In] boost.polygon.orientation_2d_enum val)
    {
        *(int*)(nint)a = (int)val;
        return a;
    }

    /// <summary>
    /// Two orientations are equal exactly when their single int fields match. No other state takes
    /// part in the comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Orientation2dEquals([In] boost.polygon.orientation_2d* a, [In] boost.polygon.orientation_2d* that)
    {
        return (*(int*)(nint)a == *(int*)(nint)that) ? true : false;
    }

    [SpecialName]
    internal unsafe static boost.polygon.direction_2d* AssignDirection2d([In][Out] boost.polygon.direction_2d* a, [In] boost.polygon.direction_2d* that)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)that);
        return a;
    }

    /// <summary>
    /// DestroyDirection2d and DestroyDirection3d have empty bodies, because these types hold only
    /// an int.
    /// </summary>
    internal unsafe static void DestroyDirection2d([In] boost.polygon.direction_2d* a)
    {
    }

    [SpecialName]
    internal unsafe static boost.polygon.orientation_3d* AssignOrientation3d([In][Out] boost.polygon.orientation_3d* a, [In] boost.polygon.orientation_3d* ori)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)ori);
        return a;
    }

    [SpecialName]
    internal unsafe static boost.polygon.direction_3d* AssignDirection3d([In][Out] boost.polygon.direction_3d* a, [In] boost.polygon.direction_3d* that)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)that);
        return a;
    }

    internal unsafe static void DestroyDirection3d([In] boost.polygon.direction_3d* a)
    {
    }

    /// <summary>
    /// Treats that as a double mantissa at offset 0 and an int exponent at offset 8 and returns
    /// mantissa times 2^exponent through ldexp. A mantissa of 0.75 with exponent 4 gives 12.0.
    /// </summary>
    internal unsafe static double ConvertExtendedExponent([In] boost.polygon.detail.type_converter_fpt* a, [In] boost.polygon.detail.extended_exponent_fpt* that)
    {
        return ldexp(*(double*)(nint)that, *(int*)((nint)that + 8));
    }

    /// <summary>
    /// Unsigned right shift by 3 drops the low three bits of the source category before comparing.
    /// Category 8 shifts to 1 and matches geometry category 1, and categories 0 through 7 all shift
    /// to 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool BelongsTo(boost.polygon.SourceCategory source_category, boost.polygon.GeometryCategory geometry_category)
    {
        return ((int)source_category >>> 3 == (int)geometry_category) ? true : false;
    }

    /// <summary>
    /// AssignVersionType and AssignCollectionSize each copy one 4-byte int from the right operand
    /// into a and return a.
    /// </summary>
    [SpecialName]
    internal unsafe static boost.serialization.version_type* AssignVersionType([In][Out] boost.serialization.version_type* a, [In] boost.serialization.version_type* t_)
    {
        *(int*)(nint)a = (int)(*(int*)(nint)t_);
        return a;
    }

    internal unsafe static void DestroyException([In] std.exception* value)
    {
    }

    /// <summary>
    /// Writes 1 into the first byte of the guard. AssignScopeGuard writes the same value into its
    /// source.
    /// </summary>
    internal unsafe static void DismissScopeGuard([In][Out] boost.multi_index.detail.scope_guard_impl_base* a)
    {
        *(sbyte*)a = 1;
    }

    /// <summary>
    /// Copies other's flag byte into a, then writes 1 into other, so after assignment other holds
    /// the same value that DismissScopeGuard writes and only a keeps the original flag.
    /// </summary>
    [SpecialName]
    internal unsafe static boost.multi_index.detail.scope_guard_impl_base* AssignScopeGuard([In][Out] boost.multi_index.detail.scope_guard_impl_base* a, [In][Out] boost.multi_index.detail.scope_guard_impl_base* other)
    {
        *(byte*)a = *(byte*)other;
        *(sbyte*)other = 1;
        return a;
    }

    [SpecialName]
    internal unsafe static boost.serialization.collection_size_type* AssignCollectionSize([In][Out] boost.serialization.collection_size_type* a, [In] boost.serialization.collection_size_type* t_)
    {
        *(int*)(nint)a = *(int*)(nint)t_;
        return a;
    }

    /// <summary>
    /// Returns a and ignores other, so nothing is copied.
    /// </summary>
    [SpecialName]
    internal unsafe static boost.multi_index.detail.unbounded_helper* AssignUnboundedHelper([In] boost.multi_index.detail.unbounded_helper* a, [In] boost.multi_index.detail.unbounded_helper* other)
    {
        return a;
    }

    /// <summary>
    /// A Point is two doubles, x at offset 0 and y at offset 8. GetCoordinate reads the same layout
    /// back.
    /// </summary>
    internal unsafe static Point* ConstructPoint([In] Point* a, [In] double x, [In] double y)
    {
        *(double*)(nint)a = x;
        *(double*)((nint)a + 8) = y;
        return a;
    }

    /// <summary>
    /// A Segment is four doubles in the order x1, y1, x2, y2 at offsets 0, 8, 16 and 24, so it is
    /// laid out as two Points one after the other.
    /// </summary>
    internal unsafe static Segment* ConstructSegment([In] Segment* a, [In] double x1, [In] double y1, [In] double x2, [In] double y2)
    {
        *(double*)(nint)a = x1;
        *(double*)((nint)a + 8) = y1;
        *(double*)((nint)a + 16) = x2;
        *(double*)((nint)a + 16 + 8) = y2;
        return a;
    }

    /// <summary>
    /// An orientation int of 0 selects x, and any other value selects y. The (int) cast truncates
    /// toward zero, so 2.7 gives 2 and -2.7 gives -2.
    /// </summary>
    internal unsafe static int GetCoordinate([In] Point* point, [In] boost.polygon.orientation_2d* orient)
    {
        return (int)((*(int*)(nint)orient == 0) ? (*(double*)(nint)point) : (*(double*)((nint)point + 8)));
    }

    /// <summary>
    /// Resets a Voronoi object in place: it empties the three index containers first, then the
    /// embedded diagram, then two more vectors.
    /// </summary>
    internal unsafe static void ClearVoronoi([In][Out] boost.Voronoi* a)
    {
        // The header pointers sit as 32-bit ints at offsets 8, 92 and 176. Each non-null header
        // becomes a container address 9 bytes lower, and null becomes 0. The Clear*MapView helpers
        // make the same conversion at offset 8 of a view.
        var cellHeader = (boost.multi_index.detail.cell_index_header*)(nint)(*(int*)((nint)a + 8));
        nint value = (cellHeader != null) ? ((nint)cellHeader - 9) : 0;
        awi((boost.multi_index.cell_index_container*)value);
        var edgeHeader = (boost.multi_index.detail.edge_index_header*)(nint)(*(int*)((nint)a + 92));
        nint ptr2 = (edgeHeader != null) ? ((nint)edgeHeader - 9) : 0;
        avu((boost.multi_index.edge_index_container*)ptr2);
        var vertexHeader = (boost.multi_index.detail.vertex_index_header*)(nint)(*(int*)((nint)a + 176));
        nint ptr3 = (vertexHeader != null) ? ((nint)vertexHeader - 9) : 0;
        avg((boost.multi_index.vertex_index_container*)ptr3);
        // The diagram lives at offset 276, which is why the Count* functions read offsets 276, 288
        // and 300. The two stores after this call set the end pointer equal to the begin pointer
        // at offsets 252 and 264, which empties those vectors without freeing their storage.
        ClearDiagram((boost.polygon.voronoi_diagram*)((nint)a + 276));
        *(int*)((nint)a + 252 + 4) = *(int*)((nint)a + 252);
        *(int*)((nint)a + 264 + 4) = *(int*)((nint)a + 264);
    }

    /// <summary>
    /// ClearCellMap, ClearEdgeMap and ClearVertexMap each pass the container at offset 24 of their
    /// map to ans, ann and ani respectively.
    /// </summary>
    internal unsafe static void ClearCellMap([In][Out] boost.bimaps.cell_map* a)
    {
        ans((boost.multi_index.cell_index_container*)((nint)a + 24));
    }

    internal unsafe static void ClearEdgeMap([In][Out] boost.bimaps.edge_map* a)
    {
        ann((boost.multi_index.edge_index_container*)((nint)a + 24));
    }

    internal unsafe static void ClearVertexMap([In][Out] boost.bimaps.vertex_map* a)
    {
        ani((boost.multi_index.vertex_index_container*)((nint)a + 24));
    }

    /// <summary>
    /// Same calculation as NumVertices on the diagram at offset 276: end minus begin, divided by
    /// the 24-byte vertex size. A 72-byte span gives 3. The uint cast widens to a non-negative
    /// long.
    /// </summary>
    internal unsafe static long CountVertices([In] boost.Voronoi* a)
    {
        return (uint)((*(int*)((nint)a + 288 + 4) - *(int*)((nint)a + 288)) / 24);
    }

    internal unsafe static long CountEdges([In] boost.Voronoi* a)
    {
        return (uint)((*(int*)((nint)a + 300 + 4) - *(int*)((nint)a + 300)) / 24);
    }

    /// <summary>
    /// Cells are 12 bytes, the same step IncrementCellIterator uses, so a 36-byte span counts 3
    /// cells.
    /// </summary>
    internal unsafe static long CountCells([In] boost.Voronoi* a)
    {
        return (uint)((*(int*)((nint)a + 276 + 4) - *(int*)((nint)a + 276)) / 12);
    }

    /// <summary>
    /// Calls aky, akz and ala on the same object in this order, one after another.
    /// </summary>
    internal unsafe static void ProcessVoronoi([In][Out] boost.Voronoi* a)
    {
        aky((boost.Voronoi*)(nint)a);
        akz((boost.Voronoi*)(nint)a);
        ala((boost.Voronoi*)(nint)a);
    }

    /// <summary>
    /// Calls akq first. If bit 0 of flags is set, it then releases the 316 bytes of the object with
    /// delete. With flags 0 the storage stays allocated. It returns a either way, so after a
    /// freeing call the result must not be dereferenced.
    /// </summary>
    internal unsafe static void* DeleteVoronoi([In] boost.Voronoi* a, [In] uint flags)
    {
        akq((boost.Voronoi*)(nint)a);
        if ((flags & 1u) != 0u)
            delete(a, 316u);
        return a;
    }

    /// <summary>
    /// The Construct*Relation helpers store the left pointer as an int at offset 0 and copy the
    /// 8-byte value from r into offset 8. Bytes 4 to 7 are left as they were.
    /// </summary>
    internal unsafe static boost.bimaps.relation.cell_relation* ConstructCellRelation([In][Out] boost.bimaps.relation.cell_relation* a, [In] boost.polygon.voronoi_cell* l, [In] long* r)
    {
        *(int*)(nint)a = (int)l;
        *(long*)((nint)a + 8) = *r;
        return a;
    }

    /// <summary>
    /// A cell stores its source index at offset 0, its incident-edge pointer at offset 4 and its
    /// flag bits at offset 8.
    /// </summary>
    internal unsafe static boost.polygon.voronoi_edge* GetIncidentEdge([In] boost.polygon.voronoi_cell* a)
    {
        return (boost.polygon.voronoi_edge*)(nint)(*(int*)((nint)a + 4));
    }

    /// <summary>
    /// A cell counts as degenerate exactly when its incident-edge pointer at offset 4 is null. In
    /// that case GetIncidentEdge returns null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDegenerateCell([In] boost.polygon.voronoi_cell* a)
    {
        return (*(int*)((nint)a + 4) == 0) ? true : false;
    }

    /// <summary>
    /// Keeps only the low five bits of the flags, so 0x29 gives 9. BelongsTo can then test the
    /// result.
    /// </summary>
    internal unsafe static boost.polygon.SourceCategory GetSourceCategory([In] boost.polygon.voronoi_cell* a)
    {
        return (boost.polygon.SourceCategory)((int)(*(uint*)((nint)a + 8)) & 31);
    }

    internal unsafe static uint GetSourceIndex([In] boost.polygon.voronoi_cell* a)
    {
        return (uint)(*(int*)(nint)a);
    }

    /// <summary>
    /// Masks flag bits 3 and 4 (value 24) and checks for 8. Flags 0x09 give 8, a segment. Flags
    /// 0x01 give 0, which ContainsPoint reports as a point, and a value of 16 or 24 makes both
    /// functions false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContainsSegment([In] boost.polygon.voronoi_cell* a)
    {
        return ((*(int*)((nint)a + 8) & 24) == 8) ? true : false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContainsPoint([In] boost.polygon.voronoi_cell* a)
    {
        return ((*(int*)((nint)a + 8) & 24) == 0) ? true : false;
    }

    /// <summary>
    /// Cell iterators hold a raw cell pointer, so equality is pointer equality and the loop ends
    /// when the iterator reaches the pointer CellsEnd would give.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CellIteratorNotEquals([In] std.cell_iterator* a, [In] std.cell_iterator* _Right)
    {
        return (*(int*)(nint)a != *(int*)(nint)_Right) ? true : false;
    }

    /// <summary>
    /// Steps forward by one 12-byte cell. Moving past the end pointer is not checked here.
    /// </summary>
    internal unsafe static std.cell_iterator* IncrementCellIterator([In][Out] std.cell_iterator* a)
    {
        *(int*)(nint)a = *(int*)(nint)a + 12;
        return a;
    }

    internal unsafe static boost.polygon.voronoi_cell* DereferenceCellIterator([In] std.cell_iterator* a)
    {
        return (boost.polygon.voronoi_cell*)(nint)(*(int*)(nint)a);
    }

    internal unsafe static boost.bimaps.relation.edge_relation* ConstructEdgeRelation([In][Out] boost.bimaps.relation.edge_relation* a, [In] boost.polygon.voronoi_edge* l, [In] long* r)
    {
        *(int*)(nint)a = (int)l;
        *(long*)((nint)a + 8) = *r;
        return a;
    }

    /// <summary>
    /// An edge keeps its flags at offset 20. Bit 1 marks primary edges and bit 0 marks linear ones,
    /// so flags 3 mean both, and flags 2 mean primary but not linear.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPrimaryEdge([In] boost.polygon.voronoi_edge* a)
    {
        return (*(uint*)((nint)a + 20) >> 1 & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLinearEdge([In] boost.polygon.voronoi_edge* a)
    {
        return ((*(byte*)((nint)a + 20) & 1) != 0);
    }

    /// <summary>
    /// Edge fields are the cell pointer at 0, the vertex0 pointer at 4, the twin pointer at 8 and
    /// the next pointer at 12, each a 32-bit int turned back into a pointer.
    /// </summary>
    internal unsafe static boost.polygon.voronoi_edge* GetNextEdge([In] boost.polygon.voronoi_edge* a)
    {
        return (boost.polygon.voronoi_edge*)(nint)(*(int*)((nint)a + 12));
    }

    internal unsafe static boost.polygon.voronoi_edge* GetTwinEdge([In] boost.polygon.voronoi_edge* a)
    {
        return (boost.polygon.voronoi_edge*)(nint)(*(int*)((nint)a + 8));
    }

    internal unsafe static boost.polygon.voronoi_vertex* GetVertex0([In] boost.polygon.voronoi_edge* a)
    {
        return (boost.polygon.voronoi_vertex*)(nint)(*(int*)((nint)a + 4));
    }

    internal unsafe static boost.polygon.voronoi_cell* GetEdgeCell([In] boost.polygon.voronoi_edge* a)
    {
        return (boost.polygon.voronoi_cell*)(nint)(*(int*)(nint)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EdgeIteratorNotEquals([In] std.edge_iterator* a, [In] std.edge_iterator* _Right)
    {
        return (*(int*)(nint)a != *(int*)(nint)_Right) ? true : false;
    }

    /// <summary>
    /// Edge and vertex iterators step by 24 bytes, the element size that NumEdges and NumVertices
    /// divide by.
    /// </summary>
    internal unsafe static std.edge_iterator* IncrementEdgeIterator([In][Out] std.edge_iterator* a)
    {
        *(int*)(nint)a = *(int*)(nint)a + 24;
        return a;
    }

    internal unsafe static boost.polygon.voronoi_edge* DereferenceEdgeIterator([In] std.edge_iterator* a)
    {
        return (boost.polygon.voronoi_edge*)(nint)(*(int*)(nint)a);
    }

    internal unsafe static boost.bimaps.relation.vertex_relation* ConstructVertexRelation([In][Out] boost.bimaps.relation.vertex_relation* a, [In] boost.polygon.voronoi_vertex* l, [In] long* r)
    {
        *(int*)(nint)a = (int)l;
        *(long*)((nint)a + 8) = *r;
        return a;
    }

    /// <summary>
    /// GetVertexX and GetVertexY return pointers into the vertex, x at offset 0 and y at offset 8,
    /// so a write through the result changes the vertex itself.
    /// </summary>
    internal unsafe static double* GetVertexY([In] boost.polygon.voronoi_vertex* a)
    {
        return (double*)((nint)a + 8);
    }

    internal unsafe static double* GetVertexX([In] boost.polygon.voronoi_vertex* a)
    {
        return (double*)(nint)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VertexIteratorNotEquals([In] std.vertex_iterator* a, [In] std.vertex_iterator* _Right)
    {
        return (*(int*)(nint)a != *(int*)(nint)_Right) ? true : false;
    }

    internal unsafe static std.vertex_iterator* IncrementVertexIterator([In][Out] std.vertex_iterator* a)
    {
        *(int*)(nint)a = *(int*)(nint)a + 24;
        return a;
    }

    internal unsafe static boost.polygon.voronoi_vertex* DereferenceVertexIterator([In] std.vertex_iterator* a)
    {
        return (boost.polygon.voronoi_vertex*)(nint)(*(int*)(nint)a);
    }

    /// <summary>
    /// The *Begin and *End helpers copy the vector's begin pointer (offset 0) or end pointer
    /// (offset 4) into the caller's iterator b and return b. They allocate nothing.
    /// </summary>
    internal unsafe static std.segment_vector_iterator* SegmentsEnd([In] std.segment_vector* a, [In] std.segment_vector_iterator* b)
    {
        *(int*)(nint)b = *(int*)((nint)a + 4);
        return b;
    }

    internal unsafe static std.segment_vector_iterator* SegmentsBegin([In] std.segment_vector* a, [In] std.segment_vector_iterator* b)
    {
        *(int*)(nint)b = *(int*)(nint)a;
        return b;
    }

    /// <summary>
    /// Sets end equal to begin, so the vector becomes empty while its storage stays allocated.
    /// DestroySegments is what hands the vector to apm.
    /// </summary>
    internal unsafe static void ClearSegments([In][Out] std.segment_vector* a)
    {
        *(int*)((nint)a + 4) = *(int*)(nint)a;
    }

    /// <summary>
    /// AddSegment forwards to ams, and AddPoint forwards to ana, passing the vector and the element
    /// pointer unchanged.
    /// </summary>
    internal unsafe static void AddSegment([In][Out] std.segment_vector* a, [In] Segment* _Val)
    {
        ams(a, _Val);
    }

    internal unsafe static void DestroySegments([In] std.segment_vector* a)
    {
        apm(a);
    }

    /// <summary>
    /// Zeroing all three ints makes begin equal end, so a new vector reports zero elements until
    /// something is added.
    /// </summary>
    internal unsafe static std.segment_vector* ConstructSegmentVector([In][Out] std.segment_vector* a)
    {
        *(int*)(nint)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal unsafe static std.point_vector_iterator* PointsEnd([In] std.point_vector* a, [In] std.point_vector_iterator* b)
    {
        *(int*)(nint)b = *(int*)((nint)a + 4);
        return b;
    }

    internal unsafe static std.point_vector_iterator* PointsBegin([In] std.point_vector* a, [In] std.point_vector_iterator* b)
    {
        *(int*)(nint)b = *(int*)(nint)a;
        return b;
    }

    /// <summary>
    /// Same end-equals-begin reset as ClearSegments, used for the point vector.
    /// </summary>
    internal unsafe static void ClearPoints([In][Out] std.point_vector* a)
    {
        *(int*)((nint)a + 4) = *(int*)(nint)a;
    }

    internal unsafe static void AddPoint([In][Out] std.point_vector* a, [In] Point* _Val)
    {
        ana(a, _Val);
    }

    /// <summary>
    /// Passes the vector to apq. After this the vector's storage is not reused.
    /// </summary>
    internal unsafe static void DestroyPoints([In] std.point_vector* a)
    {
        apq(a);
    }

    internal unsafe static std.point_vector* ConstructPointVector([In][Out] std.point_vector* a)
    {
        *(int*)(nint)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// The three Clear*MapView helpers read a header pointer at offset 8 of the view, subtract 9
    /// unless it is null, and pass the result to avg, avu or awi. These are the same calls
    /// ClearVoronoi makes.
    /// </summary>
    internal unsafe static void ClearVertexMapView([In] boost.bimaps.container_adaptor.vertex_map_view* a)
    {
        var header = (boost.multi_index.detail.vertex_index_header*)(nint)(*(int*)((nint)a + 8));
        nint value = (header != null) ? ((nint)header - 9) : 0;
        avg((boost.multi_index.vertex_index_container*)value);
    }

    /// <summary>
    /// ConstructVertexMapViewBase, ConstructEdgeMapViewBase and ConstructCellMapViewBase return a
    /// without writing any field.
    /// </summary>
    internal unsafe static std.vertex_map_view_base* ConstructVertexMapViewBase([In][Out] std.vertex_map_view_base* a)
    {
        return a;
    }

    internal unsafe static void ClearEdgeMapView([In] boost.bimaps.container_adaptor.edge_map_view* a)
    {
        var header = (boost.multi_index.detail.edge_index_header*)(nint)(*(int*)((nint)a + 8));
        nint value = (header != null) ? ((nint)header - 9) : 0;
        avu((boost.multi_index.edge_index_container*)value);
    }

    internal unsafe static std.edge_map_view_base* ConstructEdgeMapViewBase([In][Out] std.edge_map_view_base* a)
    {
        return a;
    }

    internal unsafe static void ClearCellMapView([In] boost.bimaps.container_adaptor.cell_map_view* a)
    {
        var header = (boost.multi_index.detail.cell_index_header*)(nint)(*(int*)((nint)a + 8));
        nint value = (header != null) ? ((nint)header - 9) : 0;
        awi((boost.multi_index.cell_index_container*)value);
    }

    internal unsafe static std.cell_map_view_base* ConstructCellMapViewBase([In][Out] std.cell_map_view_base* a)
    {
        return a;
    }

    /// <summary>
    /// The diagram holds three vectors in a row: cells at offset 0, vertices at offset 12 and edges
    /// at offset 24. Each count is (end - begin) / element size.
    /// </summary>
    internal unsafe static uint NumVertices([In] boost.polygon.voronoi_diagram* a)
    {
        return (uint)((*(int*)((nint)a + 12 + 4) - *(int*)((nint)a + 12)) / 24);
    }

    internal unsafe static uint NumEdges([In] boost.polygon.voronoi_diagram* a)
    {
        return (uint)((*(int*)((nint)a + 24 + 4) - *(int*)((nint)a + 24)) / 24);
    }

    /// <summary>
    /// Divides by the 12-byte cell size. An empty diagram, where begin equals end, gives 0.
    /// </summary>
    internal unsafe static uint NumCells([In] boost.polygon.voronoi_diagram* a)
    {
        return (uint)((*(int*)((nint)a + 4) - *(int*)(nint)a) / 12);
    }

    /// <summary>
    /// GetEdges, GetVertices and GetCells return addresses inside the diagram, not copies, so they
    /// stay valid only while the diagram does.
    /// </summary>
    internal unsafe static std.edge_vector* GetEdges([In] boost.polygon.voronoi_diagram* a)
    {
        return (std.edge_vector*)((nint)a + 24);
    }

    internal unsafe static std.vertex_vector* GetVertices([In] boost.polygon.voronoi_diagram* a)
    {
        return (std.vertex_vector*)((nint)a + 12);
    }

    internal unsafe static std.cell_vector* GetCells([In] boost.polygon.voronoi_diagram* a)
    {
        return (std.cell_vector*)(nint)a;
    }

    /// <summary>
    /// Empties all three diagram vectors by setting each end pointer to its begin pointer, without
    /// freeing memory. ClearVoronoi calls this on the diagram it embeds.
    /// </summary>
    internal unsafe static void ClearDiagram([In][Out] boost.polygon.voronoi_diagram* a)
    {
        *(int*)((nint)a + 4) = *(int*)(nint)a;
        *(int*)((nint)a + 12 + 4) = *(int*)((nint)a + 12);
        *(int*)((nint)a + 24 + 4) = *(int*)((nint)a + 24);
    }

    /// <summary>
    /// EdgesEnd and EdgesBegin fill b with the edge vector's end or begin pointer. A loop from
    /// begin to end, using IncrementEdgeIterator, visits every edge.
    /// </summary>
    internal unsafe static std.edge_iterator* EdgesEnd([In] std.edge_vector* a, [In] std.edge_iterator* b)
    {
        *(int*)(nint)b = *(int*)((nint)a + 4);
        return b;
    }

    internal unsafe static std.edge_iterator* EdgesBegin([In] std.edge_vector* a, [In] std.edge_iterator* b)
    {
        *(int*)(nint)b = *(int*)(nint)a;
        return b;
    }

    /// <summary>
    /// Hands the edge vector to arc.
    /// </summary>
    internal unsafe static void DestroyEdges([In] std.edge_vector* a)
    {
        arc(a);
    }

    /// <summary>
    /// Writes the vertex vector's end pointer into b. Comparing against it with
    /// VertexIteratorNotEquals ends a vertex loop.
    /// </summary>
    internal unsafe static std.vertex_iterator* VerticesEnd([In] std.vertex_vector* a, [In] std.vertex_iterator* b)
    {
        *(int*)(nint)b = *(int*)((nint)a + 4);
        return b;
    }
}
