// The native value types of the engine and of the C++ standard library under it. The code only
// takes their address and reads fixed byte offsets of their 32-bit layouts, so each is declared
// with the size that the code gives it.
using System.Runtime.InteropServices;

internal static class std
{
    /// <summary>
    /// Appears only as a by-value parameter of UninitializedMoveUnchecked, which never reads it.
    /// </summary>
    internal struct _Any_tag { }
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    /// <summary>
    /// DequeConstruct allocates exactly these 8 bytes and stores the deque's address in the first
    /// word, so Dereference can go from an iterator's proxy to its deque.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Container_proxy { }
    /// <summary>
    /// Another by-value parameter that UninitializedMoveUnchecked takes and ignores.
    /// </summary>
    internal struct _General_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
    internal struct _Nil { }
    internal struct _Really_trivial_ptr_iterator_tag { }
    internal struct _Trivially_copyable_ptr_iterator_tag { }
    internal struct _Zero_then_variadic_args_t { }
    /// <summary>
    /// Sixteen bytes of inline characters, then the length at +16 and the capacity at +20. With
    /// 2-byte characters the inline limit is 16 / 2 = 8, so StringConstruct and Tidy set capacity 7
    /// (seven characters plus the zero), and StringData treats capacity 7 as inline and 8 or more
    /// as a heap pointer at +0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct wstring { }
    /// <summary>
    /// Same 24-byte layout as wstring but with 1-byte characters: StringConstruct sets capacity 15,
    /// and only capacity 16 or more moves the text out to the heap.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct basic_string_char { }
    internal struct _String_alloc_wchar { }
    internal struct _Compressed_pair_String_val_wchar { }
    internal struct allocator_wchar { }
    internal struct _Wrap_alloc_wchar { }
    internal struct bv { }
    internal struct ca { }
    /// <summary>
    /// Three pointers, begin, last and end, over 28-byte TValueTable elements; VectorDestroyNamed
    /// divides the byte span by 28 to get the count it frees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TValueTable { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TValueTable { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_TValueTable { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Compressed_pair_Vector_val_TValueTable { }
    internal struct true_type { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TEncoderBasePtr { }
    /// <summary>
    /// The five deque words: proxy, map, map size, first offset and count. Subscript places four
    /// 4-byte pointers in each 16-byte block, so element 5 after an offset of 2 is absolute 7,
    /// block 1, slot 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct deque_TAudioFilePtr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ct { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TEncoderBasePtr { }
    internal struct _Wrap_alloc_TAudioFilePtr { }
    internal struct _Deque_alloc_TAudioFilePtr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_TEncoderBasePtr { }
    internal struct da { }
    internal struct dc { }
    internal struct _Wrap_alloc_TAudioFilePtrPtr { }
    internal struct allocator_TAudioFilePtr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Compressed_pair_Vector_val_TEncoderBasePtr { }
    internal struct allocator_TAudioFilePtrPtr { }
    internal struct ei { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
    internal struct false_type { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _String_iterator_wchar { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _String_const_iterator_wchar { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct queue_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TClickNoiseCheckerPtr { }
    /// <summary>
    /// Same five words as the other deque, but each block holds one 24-byte wstring, so every map
    /// entry points at a single string that Clear must Tidy before DequeFree.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct deque_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TPhaseGap { }
    /// <summary>
    /// Its elements are themselves 12-byte vectors, which is why Reserve passes 12 as the element
    /// size to VectorGrow.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_vector_TNoiseFramePos { }
    /// <summary>
    /// Holds 8-byte TNoiseFramePos elements; the copy constructor duplicates them with one memmove
    /// of count * 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TNoiseFramePos { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TClickNoiseCheckerPtr { }
    internal struct _Wrap_alloc_TClickNoiseCheckerPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct _Deque_alloc_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TNoiseFramePos { }
    internal struct _Wrap_alloc_TEncoderBasePtr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TPhaseGap { }
    internal struct _Wrap_alloc_TPhaseGap { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_vector_TNoiseFramePos { }
    internal struct _Compressed_pair_Deque_val_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Deque_iterator_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Deque_val_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Deque_const_iterator_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Compressed_pair_Vector_val_TClickNoiseCheckerPtr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_TClickNoiseCheckerPtr { }
    internal struct _Wrap_alloc_wstringPtr { }
    internal struct _Wrap_alloc_wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_TNoiseFramePos { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Compressed_pair_Vector_val_TPhaseGap { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_TPhaseGap { }
    internal struct _Wrap_alloc_vector_TNoiseFramePos { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_vector_TNoiseFramePos { }
    internal struct _Wrap_alloc_Container_proxy { }
    internal struct allocator_TClickNoiseCheckerPtr { }
    internal struct allocator_wstringPtr { }
    internal struct allocator_wstring { }
    internal struct _Compressed_pair_Vector_val_TNoiseFramePos { }
    internal struct allocator_TEncoderBasePtr { }
    internal struct allocator_TPhaseGap { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Compressed_pair_Vector_val_vector_TNoiseFramePos { }
    internal struct allocator_vector_TNoiseFramePos { }
    internal struct allocator_Container_proxy { }
    internal struct _Wrap_alloc_TNoiseFramePos { }
    internal struct allocator_TNoiseFramePos { }
    internal struct _Wrap_alloc_TValueTable { }
    internal struct allocator_TValueTable { }
    internal struct mb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct md { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct me { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_TRepairNoisePtr { }
    /// <summary>
    /// Elements are 24-byte narrow strings; VectorDestroyNamed frees each string's heap text before
    /// freeing the array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct vector_string { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mi { }
    internal struct mj { }
    internal struct mk { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mm { }
    internal struct mn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_string { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_alloc_TRepairNoisePtr { }
    internal struct _Wrap_alloc_TRepairNoisePtr { }
    internal struct nothrow_t { }
}

[StructLayout(LayoutKind.Sequential, Size = 656)] internal struct TAudioFileProcess { }
[StructLayout(LayoutKind.Sequential, Size = 376)] internal struct TAudioFile { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct TAudioFileFormat { }
internal struct TWaveFileReader { }
internal struct TFileReader { }
internal struct TFileWriter { }
internal struct TAudioFilterReader { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TEncoderBase { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct TACMEncoder { }
[StructLayout(LayoutKind.Sequential, Size = 432)] internal struct TBladeEncoder { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct TGainFilter { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct TClickNoiseChecker { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TAverageOfLong { }
/// <summary>
/// Copied as raw bytes by memmove, so it must hold no owned pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TNoiseFramePos { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TRepairNoise { }
/// <summary>
/// Moved by a single memmove whose length is the byte distance between the first and last pointers,
/// so the 12-byte size sets how far each step reaches.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TPhaseGap { }
/// <summary>
/// A 24-byte narrow string at +0 and a 4-byte value at +24; ValueTableCopyConstruct builds a fresh
/// string and copies the value word, and UninitializedCopy steps by these 28 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct TValueTable { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TByteBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TLongBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TCriticalSection { }
/// <summary>
/// Ten bytes, the length of an ID3v2 tag header.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 10)] internal struct ID3_V2_HEAD { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
internal struct _iobuf { }
internal struct _stat64i32 { }
internal struct _MMCKINFO { }
internal struct _MMIOINFO { }
internal struct tACMFORMATCHOOSEW { }
/// <summary>
/// Each handle type is one 4-byte word, matching a pointer in the 32-bit layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HMMIO__ { }
internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TNoiseFramePosMultiCh { internal struct Less { } }
/// <summary>
/// Ten bytes, the size of an IEEE 754 80-bit extended-precision value.
/// </summary>
internal static class IEEE { [StructLayout(LayoutKind.Sequential, Size = 10)] internal struct extended80 { } }
internal static class CrtImplementationDetails { internal struct Progress { } }
