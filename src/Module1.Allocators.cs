/*
 * Provides fixed-offset helpers for 32-bit container records that hold 4-byte pointer slots,
 * 12-byte records and 24-byte std.wstring blocks. Vector records are three 4-byte words at +0, +4
 * and +8. ConstructPair and ConstructVectorData zero them, Capacity, UnusedCapacity and
 * CalculateGrowth read them, and GetMyEnd exposes the +8 word. Deque records keep a proxy pointer
 * at +0 and further words up to +16, which the accessors, GetBlock, IsEmpty and PopBack read or
 * update. Allocate and Deallocate overloads turn element counts into calls on the shared Allocate
 * and Deallocate with a fixed element size. Ranges of plain pointers move with one memmove of
 * their byte distance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Binds the C runtime memmove, which copies count bytes correctly even when source and
	/// destination overlap. SuppressUnmanagedCodeSecurity skips the per-call security stack walk.
	/// The count is a uint, so a single copy cannot exceed what 32 bits can express.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", EntryPoint = "memmove", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* memmove(void* destination, void* source, uint count);

	/// <summary>
	/// Returns the new capacity, in 4-byte slots, for a vector that must hold _Count elements. It
	/// tries one and a half times the current capacity and keeps the larger of that and _Count.
	/// Example: 10 slots give half 5 and geometric 15, so _Count 12 yields 15 while _Count 20
	/// yields 20. A vector whose three words are still zero has capacity 0, so the result is
	/// exactly _Count.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.vector_TClickNoiseCheckerPtr* self, uint _Count)
	{
		// The capacity here is (word at +8 minus word at +0) shifted right by 2, which is the
		// number of 4-byte pointer slots between those two addresses.
		uint oldCapacity = (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
		// Halving rounds down, so a capacity of 7 gives half 3 and grows to 10.
		uint half = oldCapacity >> 1;
		uint geometric;
		// This test is written as a subtraction so it cannot wrap: 1073741823 - half < oldCapacity
		// holds exactly when oldCapacity + half would go over the limit.
		if (1073741823u - half < oldCapacity)
		{
			// With geometric at zero, the final comparison always picks _Count, so near the limit
			// growth falls back to exactly the requested size. Example: capacity 1000000000 gives
			// half 500000000, and 573741823 is less than 1000000000, so the result is _Count.
			geometric = 0u;
		}
		else
		{
			geometric = half + oldCapacity;
		}

		return geometric >= _Count ? geometric : _Count;
	}

	/// <summary>
	/// 1073741823 times 4 bytes is 4294967292, just under 2^32, so a slot count up to this value
	/// keeps its byte size within 32 bits. CalculateGrowth tests against the same constant.
	/// </summary>
	internal unsafe static uint MaxSize(std.vector_TClickNoiseCheckerPtr* self)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Because this subtracts +4 from +8, the +4 word marks the end of the used slots and +8 the
	/// end of the reserved ones; GetMyEnd returns that +8 word. Example: +4 at 0x1030 and +8 at
	/// 0x1040 give 16 bytes, which is 4 free slots.
	/// </summary>
	internal unsafe static uint UnusedCapacity(std.vector_TClickNoiseCheckerPtr* self)
	{
		// UnusedCapacity counts 4-byte slots from the word at +4 to the word at +8. Capacity, by
		// contrast, measures from +0, so the two use different start words.
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 4) >> 2);
	}

	/// <summary>
	/// Reinterprets the mutable iterator as its const form and returns whatever Dereference yields
	/// for it, so both iterator kinds share one lookup.
	/// </summary>
	internal unsafe static std.wstring* GetElementPointer(std._Deque_iterator_wstring* self)
	{
		return Dereference((std._Deque_const_iterator_wstring*)self);
	}

	/// <summary>
	/// Element sizes passed to Deallocate and Allocate must match each other for a given container:
	/// 4 for pointer slots, 8 for proxies, 12 for gap records, and 24 for std.wstring blocks.
	/// </summary>
	internal unsafe static void Deallocate(std._Wrap_alloc_wstringPtr* self, std.wstring** _Ptr, uint _Count)
	{
		// These slots hold std.wstring pointers, so the size is 4 even though each string block is
		// 24 bytes. It must match the 4 used by Allocate for std._Wrap_alloc_wstringPtr.
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_wstring* self, std.wstring* _Ptr, uint _Count)
	{
		// Pairs with Allocate for std._Wrap_alloc_wstring, which also uses 24 bytes per element; a
		// count of 2 frees 48 bytes.
		Deallocate(_Ptr, _Count, 24u);
	}

	/// <summary>
	/// The count is in elements of 24 bytes, so a count of 3 requests 72 bytes. The true flag is
	/// passed on every Allocate call in this file.
	/// </summary>
	internal unsafe static std.wstring* Allocate(std._Wrap_alloc_wstring* self, uint _Count)
	{
		return (std.wstring*)Allocate(_Count, 24u, true);
	}

	/// <summary>
	/// Deque record words: +0 proxy pointer (GetProxy, FreeProxy), +4 map (GetMap), +8 map size
	/// (GetMapSize, GetBlock), +12 offset (GetMyOffset) and +16 size. IsEmpty tests the word at the
	/// same +16 offset on std.deque_wstring.
	/// </summary>
	internal unsafe static uint* GetMySize(std._Deque_alloc_wstring* self)
	{
		return (uint*)((nint)self + 16);
	}

	internal unsafe static uint* GetMySizeConst(std._Deque_alloc_wstring* self)
	{
		// Same address as GetMySize; the const form differs only in which callers may use it.
		return (uint*)((nint)self + 16);
	}

	internal unsafe static uint* GetMyOffset(std._Deque_alloc_wstring* self)
	{
		return (uint*)((nint)self + 12);
	}

	/// <summary>
	/// GetBlock masks offsets with this word minus one. That equals the remainder by the map size
	/// only when the word is a power of two.
	/// </summary>
	internal unsafe static uint* GetMapSize(std._Deque_alloc_wstring* self)
	{
		return (uint*)((nint)self + 8);
	}

	internal unsafe static std.wstring*** GetMap(std._Deque_alloc_wstring* self)
	{
		// The +4 word is read as a pointer to an array of std.wstring block pointers, one level
		// above the blocks themselves.
		return (std.wstring***)((nint)self + 4);
	}

	/// <summary>
	/// The allocator view starts at the same address as the record, which is also where GetProxy
	/// finds the proxy pointer; no separate allocator storage is read.
	/// </summary>
	internal unsafe static std._Wrap_alloc_wstring* GetAllocator(std._Deque_alloc_wstring* self)
	{
		return (std._Wrap_alloc_wstring*)self;
	}

	internal unsafe static void OrphanAll(std._Deque_alloc_wstring* self)
	{
	}

	internal unsafe static void FreeProxy(std._Deque_alloc_wstring* self)
	{
		// Frees the single 8-byte block whose pointer sits in the first word, then clears that
		// word so it no longer holds the freed address. The count 1 and size 8 match Allocate for
		// std._Wrap_alloc_Container_proxy.
		Deallocate(*(void**)self, 1u, 8u);
		*(void**)self = null;
	}

	/// <summary>
	/// Masks _Off with the map size minus one. Example: map size 8 gives mask 7, so offset 13 maps
	/// to 5 and offset 16 to 0. A map size of 0 gives a mask of all ones and returns _Off
	/// unchanged.
	/// </summary>
	internal unsafe static uint GetBlock(std._Deque_alloc_wstring* self, uint _Off)
	{
		return (uint)(*(int*)((nint)self + 8) - 1) & _Off;
	}

	/// <summary>
	/// Tests the +16 size word and is true only when that word is exactly 0; MarshalAs U1 passes
	/// the result as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmpty(std.deque_wstring* self)
	{
		return (byte)((*(int*)((nint)self + 16) == 0) ? 1u : 0u) != 0;
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* GetData(std._Vector_alloc_TNoiseFramePos* self)
	{
		return (std._Vector_val_TNoiseFramePos*)self;
	}

	/// <summary>
	/// The allocator shares the pair's start address; GetAllocatorConst for the same pair returns
	/// the same pointer.
	/// </summary>
	internal unsafe static std._Wrap_alloc_TEncoderBasePtr* GetAllocator(std._Compressed_pair_Vector_val_TEncoderBasePtr* self)
	{
		return (std._Wrap_alloc_TEncoderBasePtr*)self;
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_TEncoderBasePtr* self, TEncoderBase** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static void OrphanAll(std._Vector_alloc_TEncoderBasePtr* self)
	{
	}

	/// <summary>
	/// Same growth rule and three-word layout as the TClickNoiseCheckerPtr vector. Example:
	/// capacity 4 gives half 2 and geometric 6, so a request of 5 yields 6 and a request of 9
	/// yields 9.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.vector_TEncoderBasePtr* self, uint _Count)
	{
		uint oldCapacity = (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
		uint half = oldCapacity >> 1;
		uint geometric;
		if (1073741823u - half < oldCapacity)
		{
			geometric = 0u;
		}
		else
		{
			geometric = half + oldCapacity;
		}

		return geometric >= _Count ? geometric : _Count;
	}

	internal unsafe static void OrphanRange(std.vector_TEncoderBasePtr* self, TEncoderBase** _First, TEncoderBase** _Last)
	{
	}

	internal unsafe static uint MaxSize(std.vector_TEncoderBasePtr* self)
	{
		return 1073741823u;
	}

	internal unsafe static uint UnusedCapacity(std.vector_TEncoderBasePtr* self)
	{
		// Zero when the +4 and +8 words are equal, as they are right after ConstructPair.
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 4) >> 2);
	}

	/// <summary>
	/// Adds one to the int at +8 and returns self so the call can be chained; no other word of the
	/// record is touched.
	/// </summary>
	internal unsafe static std.ct* Increment(std.ct* self)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
		return self;
	}

	/// <summary>
	/// Each element here is a TAudioFile pointer, so the size is 4 per element.
	/// </summary>
	internal unsafe static void Deallocate(std._Wrap_alloc_TAudioFilePtr* self, TAudioFile** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static void FreeProxy(std._Deque_alloc_TAudioFilePtr* self)
	{
		// Same release as the std.wstring deque: one 8-byte proxy block freed, then its pointer
		// word cleared.
		Deallocate(*(void**)self, 1u, 8u);
		*(void**)self = null;
	}

	internal unsafe static void PopBack(std.deque_TAudioFilePtr* self)
	{
		// Removes from the back only by lowering the size word at +16; nothing is destroyed or
		// freed. The count must be nonzero on entry, which is what IsEmpty reports from the same
		// word.
		int count = *(int*)((nint)self + 16) - 1;
		*(int*)((nint)self + 16) = count;
		// Only when the count reaches zero is the +12 word cleared as well. Example: count 1
		// becomes 0 and clears +12, while count 3 becomes 2 and leaves +12 as it was.
		if (count == 0)
		{
			*(int*)((nint)self + 12) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmpty(std.deque_TAudioFilePtr* self)
	{
		return (byte)((*(int*)((nint)self + 16) == 0) ? 1u : 0u) != 0;
	}

	internal unsafe static std._Wrap_alloc_TPhaseGap* GetAllocator(std._Compressed_pair_Vector_val_TPhaseGap* self)
	{
		return (std._Wrap_alloc_TPhaseGap*)self;
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_TPhaseGap* self, TPhaseGap* _Ptr, uint _Count)
	{
		// 12 bytes per TPhaseGap, matching Allocate for TPhaseGap and the division by 12 in
		// Capacity.
		Deallocate(_Ptr, _Count, 12u);
	}

	internal unsafe static std._Vector_val_TPhaseGap* GetData(std._Vector_alloc_TPhaseGap* self)
	{
		return (std._Vector_val_TPhaseGap*)self;
	}

	internal unsafe static std._Vector_val_TPhaseGap* GetDataConst(std._Vector_alloc_TPhaseGap* self)
	{
		return (std._Vector_val_TPhaseGap*)self;
	}

	/// <summary>
	/// Same growth rule for 12-byte elements, with capacity taken as the byte span divided by 12.
	/// Example: +0 at 0x2000 and +8 at 0x2030 give 48 bytes, so 4 elements, half 2 and geometric 6.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.vector_TPhaseGap* self, uint _Count)
	{
		uint oldCapacity = (uint)((*(int*)((nint)self + 8) - (int)(*(int*)self)) / 12);
		uint half = oldCapacity >> 1;
		uint geometric;
		// 357913941 times 12 is 4294967292, so this test keeps the grown capacity's byte size
		// within 32 bits.
		if (357913941u - half < oldCapacity)
		{
			geometric = 0u;
		}
		else
		{
			geometric = half + oldCapacity;
		}

		return geometric >= _Count ? geometric : _Count;
	}

	internal unsafe static uint MaxSize(std.vector_TPhaseGap* self)
	{
		return 357913941u;
	}

	internal unsafe static uint UnusedCapacity(std.vector_TPhaseGap* self)
	{
		// Division is used here because 12 is not a power of two; the byte span between the words
		// must be a multiple of 12.
		return (uint)((*(int*)((nint)self + 8) - *(int*)((nint)self + 4)) / 12);
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _Ptr, uint _Count)
	{
		// vector_TNoiseFramePos records are 12 bytes, the same step DestroyRange uses when walking
		// them.
		Deallocate(_Ptr, _Count, 12u);
	}

	internal unsafe static std.vector_TNoiseFramePos** GetMyEnd(std._Vector_alloc_vector_TNoiseFramePos* self)
	{
		// Returns the +8 word, the reserved end that the capacity helpers subtract from.
		return (std.vector_TNoiseFramePos**)((nint)self + 8);
	}

	internal unsafe static std._Vector_val_vector_TNoiseFramePos* GetData(std._Vector_alloc_vector_TNoiseFramePos* self)
	{
		return (std._Vector_val_vector_TNoiseFramePos*)self;
	}

	internal unsafe static std._Vector_val_vector_TNoiseFramePos* GetDataConst(std._Vector_alloc_vector_TNoiseFramePos* self)
	{
		return (std._Vector_val_vector_TNoiseFramePos*)self;
	}

	internal unsafe static std._Wrap_alloc_vector_TNoiseFramePos* GetAllocator(std._Vector_alloc_vector_TNoiseFramePos* self)
	{
		return (std._Wrap_alloc_vector_TNoiseFramePos*)self;
	}

	/// <summary>
	/// Stores only the char pointer in the first word. _Pstring is not recorded, so the iterator
	/// carries no link to its string. GetPointer, AreEqual and Difference read this word back.
	/// </summary>
	internal unsafe static std._String_iterator_wchar* ConstructIterator(std._String_iterator_wchar* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)self = _Parg;
		return self;
	}

	internal unsafe static char* Address(std._Wrap_alloc_wchar* self, char* _Val)
	{
		return _Val;
	}

	internal unsafe static char* Unfancy(char* _Val)
	{
		return _Val;
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_Container_proxy* self, std._Container_proxy* _Ptr, uint _Count)
	{
		// Proxies are 8-byte blocks; FreeProxy reaches the same size through the three-argument
		// Deallocate with a count of 1.
		Deallocate(_Ptr, _Count, 8u);
	}

	internal unsafe static std._Container_proxy* Allocate(std._Wrap_alloc_Container_proxy* self, uint _Count)
	{
		// A count of 1 requests the 8 bytes of a single proxy.
		return (std._Container_proxy*)Allocate(_Count, 8u, true);
	}

	internal unsafe static std._Container_proxy* Address(std._Wrap_alloc_Container_proxy* self, std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal unsafe static std._Vector_val_TClickNoiseCheckerPtr* GetData(std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* self)
	{
		return (std._Vector_val_TClickNoiseCheckerPtr*)self;
	}

	internal unsafe static std._Vector_val_TClickNoiseCheckerPtr* GetDataConst(std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* self)
	{
		return (std._Vector_val_TClickNoiseCheckerPtr*)self;
	}

	/// <summary>
	/// The _Nil argument is not read; the limit is the same 4-byte-slot constant used elsewhere.
	/// </summary>
	internal unsafe static uint MaxSize(std._Wrap_alloc_TClickNoiseCheckerPtr* self, std._Nil nil)
	{
		return 1073741823u;
	}

	internal unsafe static TClickNoiseChecker** Allocate(std._Wrap_alloc_TClickNoiseCheckerPtr* self, uint _Count)
	{
		return (TClickNoiseChecker**)Allocate(_Count, 4u, true);
	}

	internal unsafe static TClickNoiseChecker*** GetMyEnd(std._Vector_alloc_TClickNoiseCheckerPtr* self)
	{
		return (TClickNoiseChecker***)((nint)self + 8);
	}

	internal unsafe static std._Wrap_alloc_TClickNoiseCheckerPtr* GetAllocator(std._Vector_alloc_TClickNoiseCheckerPtr* self)
	{
		return (std._Wrap_alloc_TClickNoiseCheckerPtr*)self;
	}

	internal unsafe static uint Capacity(std.vector_TClickNoiseCheckerPtr* self)
	{
		// The int difference is shifted arithmetically before the cast. Example: +0 at 0x3000 and
		// +8 at 0x3020 give 32 bytes, so 8 slots.
		return (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
	}

	internal unsafe static void Deallocate(std.allocator_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static std._Wrap_alloc_wstring* GetAllocator(std._Compressed_pair_Deque_val_wstring* self)
	{
		return (std._Wrap_alloc_wstring*)self;
	}

	/// <summary>
	/// Moves the iterator back by lowering its +8 int by _Off; a negative _Off moves it forward.
	/// Example: offset 10 with _Off 3 becomes 7.
	/// </summary>
	internal unsafe static std._Deque_iterator_wstring* SubtractAssign(std._Deque_iterator_wstring* self, int _Off)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) - _Off;
		return self;
	}

	internal unsafe static uint GetBlock(std._Deque_val_wstring* self, uint _Off)
	{
		// Same mask as the allocator-record GetBlock. GetData returns the same address for both
		// views, so the +8 word is the same map size.
		return (uint)(*(int*)((nint)self + 8) - 1) & _Off;
	}

	internal unsafe static std.wstring** Allocate(std._Wrap_alloc_wstringPtr* self, uint _Count)
	{
		// Pairs with the 4-byte Deallocate for std.wstring pointer slots; a count of 5 requests 20
		// bytes.
		return (std.wstring**)Allocate(_Count, 4u, true);
	}

	internal unsafe static void Deallocate(std.allocator_wstringPtr* self, std.wstring** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static std._Deque_val_wstring* GetData(std._Deque_alloc_wstring* self)
	{
		// The value record and the allocator record share one address, so the deque accessor
		// offsets apply to either view.
		return (std._Deque_val_wstring*)self;
	}

	internal unsafe static std._Deque_val_wstring* GetDataConst(std._Deque_alloc_wstring* self)
	{
		return (std._Deque_val_wstring*)self;
	}

	internal unsafe static std._Container_proxy** GetProxy(std._Deque_alloc_wstring* self)
	{
		// The proxy pointer is the record's first word, the same word FreeProxy frees and clears.
		return (std._Container_proxy**)self;
	}

	/// <summary>
	/// The limit for 24-byte std.wstring elements is 178956970, which is about 2^32 / 24.
	/// </summary>
	internal unsafe static uint MaxSize(std.deque_wstring* self)
	{
		return 178956970u;
	}

	internal unsafe static std.wstring* Allocate(std.allocator_wstring* self, uint _Count)
	{
		// Same 24-byte size as the wrapped allocator, so blocks from either overload pair with
		// either 24-byte Deallocate.
		return (std.wstring*)Allocate(_Count, 24u, true);
	}

	internal unsafe static void Deallocate(std.allocator_wstring* self, std.wstring* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 24u);
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* GetData(std._Compressed_pair_Vector_val_TNoiseFramePos* self)
	{
		return (std._Vector_val_TNoiseFramePos*)self;
	}

	internal unsafe static uint MaxSize(std._Wrap_alloc_TEncoderBasePtr* self, std._Nil nil)
	{
		return 1073741823u;
	}

	internal unsafe static TEncoderBase** Allocate(std._Wrap_alloc_TEncoderBasePtr* self, uint _Count)
	{
		// A count of n requests 4n bytes of pointer slots.
		return (TEncoderBase**)Allocate(_Count, 4u, true);
	}

	internal unsafe static TEncoderBase*** GetMyEnd(std._Vector_alloc_TEncoderBasePtr* self)
	{
		return (TEncoderBase***)((nint)self + 8);
	}

	internal unsafe static std._Wrap_alloc_TEncoderBasePtr* GetAllocator(std._Vector_alloc_TEncoderBasePtr* self)
	{
		return (std._Wrap_alloc_TEncoderBasePtr*)self;
	}

	internal unsafe static uint Capacity(std.vector_TEncoderBasePtr* self)
	{
		// Same computation as the TClickNoiseCheckerPtr Capacity, over the same word offsets.
		return (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
	}

	internal unsafe static void Deallocate(std.allocator_TEncoderBasePtr* self, TEncoderBase** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static std._Container_proxy** GetProxy(std._Deque_alloc_TAudioFilePtr* self)
	{
		return (std._Container_proxy**)self;
	}

	internal unsafe static void Deallocate(std.allocator_TAudioFilePtr* self, TAudioFile** _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 4u);
	}

	internal unsafe static std._Vector_val_TPhaseGap* GetData(std._Compressed_pair_Vector_val_TPhaseGap* self)
	{
		return (std._Vector_val_TPhaseGap*)self;
	}

	internal unsafe static std._Vector_val_TPhaseGap* GetDataConst(std._Compressed_pair_Vector_val_TPhaseGap* self)
	{
		return (std._Vector_val_TPhaseGap*)self;
	}

	internal unsafe static uint MaxSize(std._Wrap_alloc_TPhaseGap* self, std._Nil nil)
	{
		return 357913941u;
	}

	internal unsafe static TPhaseGap* Allocate(std._Wrap_alloc_TPhaseGap* self, uint _Count)
	{
		// A count of n requests 12n bytes.
		return (TPhaseGap*)Allocate(_Count, 12u, true);
	}

	internal unsafe static TPhaseGap** GetMyEnd(std._Vector_alloc_TPhaseGap* self)
	{
		return (TPhaseGap**)((nint)self + 8);
	}

	internal unsafe static std._Wrap_alloc_TPhaseGap* GetAllocator(std._Vector_alloc_TPhaseGap* self)
	{
		return (std._Wrap_alloc_TPhaseGap*)self;
	}

	internal unsafe static uint Capacity(std.vector_TPhaseGap* self)
	{
		// The byte span from +0 to +8 is divided by 12. A span that is not a multiple of 12 is
		// truncated, so 40 bytes reads as 3.
		return (uint)((*(int*)((nint)self + 8) - (int)(*(int*)self)) / 12);
	}

	internal unsafe static void Deallocate(std.allocator_TPhaseGap* self, TPhaseGap* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 12u);
	}

	internal unsafe static std._Vector_val_vector_TNoiseFramePos* GetData(std._Compressed_pair_Vector_val_vector_TNoiseFramePos* self)
	{
		return (std._Vector_val_vector_TNoiseFramePos*)self;
	}

	internal unsafe static std._Vector_val_vector_TNoiseFramePos* GetDataConst(std._Compressed_pair_Vector_val_vector_TNoiseFramePos* self)
	{
		return (std._Vector_val_vector_TNoiseFramePos*)self;
	}

	internal unsafe static std._Wrap_alloc_vector_TNoiseFramePos* GetAllocator(std._Compressed_pair_Vector_val_vector_TNoiseFramePos* self)
	{
		return (std._Wrap_alloc_vector_TNoiseFramePos*)self;
	}

	internal unsafe static void Deallocate(std.allocator_vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 12u);
	}

	internal unsafe static std._String_const_iterator_wchar* ConstructIterator(std._String_const_iterator_wchar* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)self = _Parg;
		return self;
	}

	internal unsafe static std._Container_proxy* Unfancy(std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal unsafe static std._Container_proxy* Allocate(std.allocator_Container_proxy* self, uint _Count)
	{
		// Same 8-byte request as the wrapped proxy allocator.
		return (std._Container_proxy*)Allocate(_Count, 8u, true);
	}

	internal unsafe static void Deallocate(std.allocator_Container_proxy* self, std._Container_proxy* _Ptr, uint _Count)
	{
		Deallocate(_Ptr, _Count, 8u);
	}

	internal unsafe static std._Wrap_alloc_TClickNoiseCheckerPtr* GetAllocator(std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* self)
	{
		return (std._Wrap_alloc_TClickNoiseCheckerPtr*)self;
	}

	/// <summary>
	/// Ignores _Al and returns the same 4-byte-slot limit as the MaxSize overloads.
	/// </summary>
	internal unsafe static uint TraitsMaxSize(std.allocator_TClickNoiseCheckerPtr* _Al)
	{
		return 1073741823u;
	}

	internal unsafe static TClickNoiseChecker** Allocate(std.allocator_TClickNoiseCheckerPtr* self, uint _Count)
	{
		return (TClickNoiseChecker**)Allocate(_Count, 4u, true);
	}

	internal unsafe static std._Deque_val_wstring* GetData(std._Compressed_pair_Deque_val_wstring* self)
	{
		return (std._Deque_val_wstring*)self;
	}

	internal unsafe static std._Deque_val_wstring* GetDataConst(std._Compressed_pair_Deque_val_wstring* self)
	{
		return (std._Deque_val_wstring*)self;
	}

	internal unsafe static std._Deque_iterator_wstring* AddAssign(std._Deque_iterator_wstring* self, int _Off)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) + _Off;
		return self;
	}

	internal unsafe static std.wstring** Allocate(std.allocator_wstringPtr* self, uint _Count)
	{
		return (std.wstring**)Allocate(_Count, 4u, true);
	}

	internal unsafe static uint MaxSize(std._Wrap_alloc_wstring* self, std._Nil nil)
	{
		// Same 24-byte element limit as the std.deque_wstring overload.
		return 178956970u;
	}

	internal unsafe static std._Wrap_alloc_wstring* GetAllocatorConst(std._Deque_alloc_wstring* self)
	{
		return (std._Wrap_alloc_wstring*)self;
	}

	internal unsafe static std._Wrap_alloc_TEncoderBasePtr* GetAllocatorConst(std._Compressed_pair_Vector_val_TEncoderBasePtr* self)
	{
		return (std._Wrap_alloc_TEncoderBasePtr*)self;
	}

	internal unsafe static uint TraitsMaxSize(std.allocator_TEncoderBasePtr* _Al)
	{
		return 1073741823u;
	}

	internal unsafe static TEncoderBase** Allocate(std.allocator_TEncoderBasePtr* self, uint _Count)
	{
		return (TEncoderBase**)Allocate(_Count, 4u, true);
	}

	internal unsafe static std._Wrap_alloc_TPhaseGap* GetAllocatorConst(std._Compressed_pair_Vector_val_TPhaseGap* self)
	{
		return (std._Wrap_alloc_TPhaseGap*)self;
	}

	/// <summary>
	/// The 12-byte element limit matches the TPhaseGap CalculateGrowth test.
	/// </summary>
	internal unsafe static uint TraitsMaxSize(std.allocator_TPhaseGap* _Al)
	{
		return 357913941u;
	}

	internal unsafe static TPhaseGap* Allocate(std.allocator_TPhaseGap* self, uint _Count)
	{
		return (TPhaseGap*)Allocate(_Count, 12u, true);
	}

	internal unsafe static uint MaxSize(std.allocator_TClickNoiseCheckerPtr* self)
	{
		return 1073741823u;
	}

	internal unsafe static std._Wrap_alloc_wstring* GetAllocatorConst(std._Compressed_pair_Deque_val_wstring* self)
	{
		return (std._Wrap_alloc_wstring*)self;
	}

	internal unsafe static void Adopt(std._Deque_const_iterator_wstring* self, std._Deque_val_wstring* _Pdeque)
	{
		// A null _Pdeque leaves the iterator untouched. Otherwise the deque's first word, its
		// proxy pointer, is copied as 4 bytes into the iterator's first word.
		if (_Pdeque != null)
		{
			*(int*)self = *(int*)_Pdeque;
		}
	}

	internal unsafe static uint TraitsMaxSize(std.allocator_wstring* _Al)
	{
		return 178956970u;
	}

	internal unsafe static uint MaxSize(std.allocator_TEncoderBasePtr* self)
	{
		return 1073741823u;
	}

	internal unsafe static uint MaxSize(std.allocator_TPhaseGap* self)
	{
		return 357913941u;
	}

	internal unsafe static uint MaxSize(std.allocator_wstring* self)
	{
		return 178956970u;
	}

	internal unsafe static TClickNoiseChecker** Unfancy(TClickNoiseChecker** _Val)
	{
		return _Val;
	}

	internal unsafe static TClickNoiseChecker** ToAddress(TClickNoiseChecker** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TClickNoiseChecker** Move(TClickNoiseChecker** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 4-byte value into the slot only when _Ptr is non-null; a null _Ptr means nothing
	/// is written. The TraitsConstruct and std.allocator Construct overloads do the same.
	/// </summary>
	internal unsafe static void Construct(std._Wrap_alloc_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static std.wstring* Move(std.wstring* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TEncoderBase** Unfancy(TEncoderBase** _Val)
	{
		return _Val;
	}

	internal unsafe static TEncoderBase** ToAddress(TEncoderBase** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TEncoderBase** Move(TEncoderBase** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Construct(std._Wrap_alloc_TEncoderBasePtr* self, TEncoderBase** _Ptr, TEncoderBase** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static TPhaseGap* Unfancy(TPhaseGap* _Val)
	{
		return _Val;
	}

	internal unsafe static TPhaseGap* ToAddress(TPhaseGap* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TPhaseGap* Move(TPhaseGap* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* ConstructPair(std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void DestroyRange(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, std._Wrap_alloc_TClickNoiseCheckerPtr* _Al)
	{
	}

	internal unsafe static std._Wrap_alloc_wstringPtr* ConvertAllocator(std._Wrap_alloc_wstringPtr* self, std._Wrap_alloc_wstring* _Right)
	{
		return self;
	}

	internal unsafe static std.wstring** Unfancy(std.wstring** _Val)
	{
		return _Val;
	}

	internal unsafe static void Destroy(std._Wrap_alloc_wstring* self, std.wstring** _Ptr)
	{
	}

	internal unsafe static std.wstring* ToAddress(std.wstring* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std._Compressed_pair_Vector_val_TEncoderBasePtr* ConstructPair(std._Compressed_pair_Vector_val_TEncoderBasePtr* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static TAudioFile*** Unfancy(TAudioFile*** _Val)
	{
		return _Val;
	}

	internal unsafe static void Destroy(std._Wrap_alloc_TAudioFilePtr* self, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static std._Compressed_pair_Vector_val_TPhaseGap* ConstructPair(std._Compressed_pair_Vector_val_TPhaseGap* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void DestroyRange(TPhaseGap* _First, TPhaseGap* _Last, std._Wrap_alloc_TPhaseGap* _Al)
	{
	}

	internal unsafe static std._Compressed_pair_Vector_val_vector_TNoiseFramePos* ConstructPair(std._Compressed_pair_Vector_val_vector_TNoiseFramePos* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Walks the range in 12-byte steps and calls Tidy on each element. The loop is skipped when
	/// _First equals _Last, and _Last must lie a whole number of 12-byte steps past _First, or the
	/// loop never stops.
	/// </summary>
	internal unsafe static void DestroyRange(std.vector_TNoiseFramePos* _First, std.vector_TNoiseFramePos* _Last, std._Wrap_alloc_vector_TNoiseFramePos* _Al)
	{
		std.vector_TNoiseFramePos* ptr = _First;
		// Checked first because the do-while would otherwise call Tidy on _First even for an empty
		// range.
		if (ptr != _Last)
		{
			do
			{
				Tidy(ptr);
				ptr = (std.vector_TNoiseFramePos*)((nint)ptr + 12);
			}
			while ((IntPtr)ptr != (IntPtr)_Last);
		}
	}

	internal unsafe static void VerifyRange(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
	}

	/// <summary>
	/// Relocates the pointer range with one memmove and returns the end of the copy at the
	/// destination. Example: three pointers from 0x100 to 0x10C give 12 bytes, so with _Ptr 0x200
	/// the result is 0x20C. An empty range copies nothing and returns _Ptr; self is not read.
	/// </summary>
	internal unsafe static TClickNoiseChecker** Umove(std.vector_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Ptr)
	{
		// _Last must not precede _First: a negative difference becomes a count near 2^32.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Ptr, _First, byteCount);
		return (TClickNoiseChecker**)((nint)_Ptr + (int)byteCount);
	}

	internal unsafe static std._Wrap_alloc_Container_proxy* ConvertAllocator(std._Wrap_alloc_Container_proxy* self, std._Wrap_alloc_wstring* _Right)
	{
		return self;
	}

	internal unsafe static void Destroy(std._Wrap_alloc_Container_proxy* self, std._Container_proxy* _Ptr)
	{
	}

	internal unsafe static std.wstring** UninitializedMove(std.wstring** _First, std.wstring** _Last, std.wstring** _Dest, std._Wrap_alloc_wstringPtr* _Al)
	{
		// memmove tolerates overlap, so the destination may lie inside the source range.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (std.wstring**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static void DestroyRange(std.wstring** _First, std.wstring** _Last, std._Wrap_alloc_wstringPtr* _Al)
	{
	}

	internal unsafe static TEncoderBase** Umove(std.vector_TEncoderBasePtr* self, TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Ptr)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Ptr, _First, byteCount);
		return (TEncoderBase**)((nint)_Ptr + (int)byteCount);
	}

	internal unsafe static void DestroyRange(TEncoderBase** _First, TEncoderBase** _Last, std._Wrap_alloc_TEncoderBasePtr* _Al)
	{
	}

	internal unsafe static std._Wrap_alloc_Container_proxy* ConvertAllocator(std._Wrap_alloc_Container_proxy* self, std._Wrap_alloc_TAudioFilePtr* _Right)
	{
		return self;
	}

	internal unsafe static std._Container_proxy* ToAddress(std._Container_proxy* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void Destroy(std._Wrap_alloc_TAudioFilePtr* self, TAudioFile** _Ptr)
	{
	}

	/// <summary>
	/// 12-byte TPhaseGap elements are not bulk-copied here. The move goes through
	/// UninitializedMoveUnchecked with the general-iterator tag.
	/// </summary>
	internal unsafe static TPhaseGap* Umove(std.vector_TPhaseGap* self, TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Ptr)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		// self is passed as the allocator through a plain cast, the same address reuse
		// GetAllocator relies on. The default tags only pick the overload.
		return UninitializedMoveUnchecked(_First, _Last, _Ptr, (std._Wrap_alloc_TPhaseGap*)self, iteratorTag, anyTag);
	}

	internal unsafe static char* Forward(char* _Val)
	{
		return _Val;
	}

	internal unsafe static std._Container_proxy* Forward(std._Container_proxy* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The same three-word zeroing. It must run before the size and capacity helpers read these
	/// words.
	/// </summary>
	internal unsafe static std._Vector_val_TClickNoiseCheckerPtr* ConstructVectorData(std._Vector_val_TClickNoiseCheckerPtr* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std._Wrap_alloc_TClickNoiseCheckerPtr* ConstructAllocator(std._Wrap_alloc_TClickNoiseCheckerPtr* self)
	{
		return self;
	}

	internal unsafe static std._Wrap_alloc_wstring* ConstructAllocator(std._Wrap_alloc_wstring* self)
	{
		return self;
	}

	internal unsafe static std._Vector_val_TEncoderBasePtr* ConstructVectorData(std._Vector_val_TEncoderBasePtr* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std._Wrap_alloc_TEncoderBasePtr* ConstructAllocator(std._Wrap_alloc_TEncoderBasePtr* self)
	{
		return self;
	}

	internal unsafe static std._Wrap_alloc_TAudioFilePtr* ConstructAllocator(std._Wrap_alloc_TAudioFilePtr* self)
	{
		return self;
	}

	internal unsafe static std._Vector_val_TPhaseGap* ConstructVectorData(std._Vector_val_TPhaseGap* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std._Wrap_alloc_TPhaseGap* ConstructAllocator(std._Wrap_alloc_TPhaseGap* self)
	{
		return self;
	}

	internal unsafe static std._Vector_val_vector_TNoiseFramePos* ConstructVectorData(std._Vector_val_vector_TNoiseFramePos* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std._Wrap_alloc_vector_TNoiseFramePos* ConstructAllocator(std._Wrap_alloc_vector_TNoiseFramePos* self)
	{
		return self;
	}

	internal unsafe static std.allocator_TClickNoiseCheckerPtr* ConstructAllocator(std.allocator_TClickNoiseCheckerPtr* self)
	{
		return self;
	}

	internal unsafe static std.allocator_wstring* ConstructAllocator(std.allocator_wstring* self)
	{
		return self;
	}

	internal unsafe static std.allocator_TEncoderBasePtr* ConstructAllocator(std.allocator_TEncoderBasePtr* self)
	{
		return self;
	}

	internal unsafe static std.allocator_TAudioFilePtr* ConstructAllocator(std.allocator_TAudioFilePtr* self)
	{
		return self;
	}

	internal unsafe static std.allocator_TPhaseGap* ConstructAllocator(std.allocator_TPhaseGap* self)
	{
		return self;
	}

	internal unsafe static std.allocator_vector_TNoiseFramePos* ConstructAllocator(std.allocator_vector_TNoiseFramePos* self)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqual(std._String_const_iterator_wchar* self, std._String_const_iterator_wchar* _Right)
	{
		// Equality compares the stored 4-byte pointer words, so iterators made from the same char
		// pointer are equal.
		return (byte)(*(int*)self == *(int*)_Right ? 1u : 0u) != 0;
	}

	internal unsafe static int Difference(std._String_const_iterator_wchar* self, std._String_const_iterator_wchar* _Right)
	{
		// Chars are 2 bytes, so the byte distance is halved. Example: 16 bytes give 8 chars, and
		// -16 gives -8 because the shift is arithmetic on int.
		return *(int*)self - *(int*)_Right >> 1;
	}

	internal unsafe static int Difference(std._String_iterator_wchar* self, std._String_const_iterator_wchar* _Right)
	{
		return *(int*)self - *(int*)_Right >> 1;
	}

	internal unsafe static char* GetPointer(std._String_iterator_wchar* self)
	{
		// Returns the pointer that ConstructIterator stored.
		return *(char**)self;
	}

	internal unsafe static void Compat(std._String_const_iterator_wchar* self, std._String_const_iterator_wchar* other)
	{
	}

	internal unsafe static char* GetPointer(std._String_const_iterator_wchar* self)
	{
		return *(char**)self;
	}

	internal unsafe static void TraitsConstruct(std.allocator_TClickNoiseCheckerPtr* _Al, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		// Same null-guarded 4-byte copy as Construct, reached through the traits entry point.
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void TraitsConstruct(std.allocator_TEncoderBasePtr* _Al, TEncoderBase** _Ptr, TEncoderBase** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void DestroyRange(TClickNoiseChecker** first, TClickNoiseChecker** last, std._Wrap_alloc_TClickNoiseCheckerPtr* allocator, std.true_type tag)
	{
	}

	internal unsafe static std._Wrap_alloc_wstring* Move(std._Wrap_alloc_wstring* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.allocator_wstringPtr* ConvertAllocator(std.allocator_wstringPtr* self, std.allocator_wstring* source)
	{
		return self;
	}

	internal unsafe static void TraitsDestroy(std.allocator_wstring* _Al, std.wstring** _Ptr)
	{
	}

	internal unsafe static void TraitsDestroy(std.allocator_TAudioFilePtr* _Al, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static void DestroyRange(TPhaseGap* first, TPhaseGap* last, std._Wrap_alloc_TPhaseGap* allocator, std.true_type tag)
	{
	}

	/// <summary>
	/// Same loop as the three-argument overload; the false_type tag only selects it and is never
	/// read.
	/// </summary>
	internal unsafe static void DestroyRange(std.vector_TNoiseFramePos* _First, std.vector_TNoiseFramePos* _Last, std._Wrap_alloc_vector_TNoiseFramePos* _Al, std.false_type tag)
	{
		std.vector_TNoiseFramePos* ptr = _First;
		if (ptr != _Last)
		{
			do
			{
				Tidy(ptr);
				ptr = (std.vector_TNoiseFramePos*)((nint)ptr + 12);
			}
			while ((IntPtr)ptr != (IntPtr)_Last);
		}
	}

	internal unsafe static void VerifyRange(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right, std.true_type tag)
	{
	}

	internal unsafe static TClickNoiseChecker** UninitializedMove(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std._Wrap_alloc_TClickNoiseCheckerPtr* _Al)
	{
		// Same byte-count memmove as Umove. The allocator argument is not read, and the result is
		// _Dest plus the bytes copied.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (TClickNoiseChecker**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static std.allocator_Container_proxy* ConvertAllocator(std.allocator_Container_proxy* self, std.allocator_wstring* source)
	{
		return self;
	}

	internal unsafe static void TraitsDestroy(std.allocator_Container_proxy* _Al, std._Container_proxy* _Ptr)
	{
	}

	internal unsafe static std.wstring** Unwrap(std.wstring** _Src)
	{
		return _Src;
	}

	internal unsafe static std.wstring** UninitializedMoveUnchecked(std.wstring** _First, std.wstring** _Last, std.wstring** _Dest, std._Wrap_alloc_wstringPtr* _Al)
	{
		// Identical to UninitializedMove for std.wstring pointers; the returned end lets callers
		// keep filling from there.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (std.wstring**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static std.wstring*** StorePointer(std.wstring*** _Dest, std.wstring** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void DestroyRange(std.wstring** first, std.wstring** last, std._Wrap_alloc_wstringPtr* allocator, std.true_type tag)
	{
	}

	internal unsafe static TEncoderBase** UninitializedMove(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std._Wrap_alloc_TEncoderBasePtr* _Al)
	{
		// Example: two pointers give 8 bytes, so with _Dest 0x400 the result is 0x408.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (TEncoderBase**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static void DestroyRange(TEncoderBase** first, TEncoderBase** last, std._Wrap_alloc_TEncoderBasePtr* allocator, std.true_type tag)
	{
	}

	internal unsafe static std.allocator_Container_proxy* ConvertAllocator(std.allocator_Container_proxy* self, std.allocator_TAudioFilePtr* source)
	{
		return self;
	}

	internal unsafe static std._Container_proxy* Move(std._Container_proxy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void TraitsDestroy(std.allocator_TAudioFilePtr* _Al, TAudioFile** _Ptr)
	{
	}

	/// <summary>
	/// Same path as Umove for TPhaseGap: elementwise transfer through UninitializedMoveUnchecked
	/// rather than memmove.
	/// </summary>
	internal unsafe static TPhaseGap* UninitializedMove(TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Dest, std._Wrap_alloc_TPhaseGap* _Al)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		return UninitializedMoveUnchecked(_First, _Last, _Dest, _Al, iteratorTag, anyTag);
	}

	internal unsafe static std._Wrap_alloc_wchar* CopyConstruct(std._Wrap_alloc_wchar* self, std._Wrap_alloc_wchar* _Right)
	{
		return self;
	}

	internal unsafe static void Construct(std.allocator_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void Construct(std.allocator_TEncoderBasePtr* self, TEncoderBase** _Ptr, TEncoderBase** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void Destroy(std.allocator_wstring* self, std.wstring** _Ptr)
	{
	}

	internal unsafe static void Destroy(std.allocator_TAudioFilePtr* self, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static std.vector_TNoiseFramePos* ToAddress(std.vector_TNoiseFramePos* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Unlike the other Destroy overloads, this one does real work by calling Tidy on the 12-byte
	/// element.
	/// </summary>
	internal unsafe static void Destroy(std._Wrap_alloc_vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _Ptr)
	{
		Tidy(_Ptr);
	}

	internal unsafe static TClickNoiseChecker** Unwrap(TClickNoiseChecker** _Src)
	{
		return _Src;
	}

	internal unsafe static TClickNoiseChecker** UninitializedMoveUnchecked(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std._Wrap_alloc_TClickNoiseCheckerPtr* _Al)
	{
		// Same relocation as UninitializedMove for these pointer slots, reached through the
		// unchecked entry point.
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (TClickNoiseChecker**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static TClickNoiseChecker*** StorePointer(TClickNoiseChecker*** _Dest, TClickNoiseChecker** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void Destroy(std.allocator_Container_proxy* self, std._Container_proxy* _Ptr)
	{
	}

	/// <summary>
	/// Neither range argument is read; the tag carries no data and self is returned as given.
	/// </summary>
	internal unsafe static std._Really_trivial_ptr_iterator_tag* ConstructTag(std._Really_trivial_ptr_iterator_tag* self, std.wstring*** first, std.wstring*** last)
	{
		return self;
	}

	/// <summary>
	/// Both tag parameters are unread; only their types select this memmove path for std.wstring
	/// pointer slots.
	/// </summary>
	internal unsafe static std.wstring** UninitializedMoveUnchecked(std.wstring** _First, std.wstring** _Last, std.wstring** _Dest, std._Wrap_alloc_wstringPtr* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.true_type tag)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (std.wstring**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static TEncoderBase** Unwrap(TEncoderBase** _Src)
	{
		return _Src;
	}

	internal unsafe static TEncoderBase** UninitializedMoveUnchecked(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std._Wrap_alloc_TEncoderBasePtr* _Al)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, byteCount);
		return (TEncoderBase**)((nint)_Dest + (int)byteCount);
	}

	internal unsafe static TEncoderBase*** StorePointer(TEncoderBase*** _Dest, TEncoderBase** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void Destroy(std.allocator_TAudioFilePtr* self, TAudioFile** _Ptr)
	{
	}

	internal unsafe static TPhaseGap* Unwrap(TPhaseGap* _Src)
	{
		return _Src;
	}

	internal unsafe static TPhaseGap* UninitializedMoveUnchecked(TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Dest, std._Wrap_alloc_TPhaseGap* _Al)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		// Forwards with fresh default tags to the six-argument overload, the same path Umove and
		// UninitializedMove use for TPhaseGap.
		return UninitializedMoveUnchecked(_First, _Last, _Dest, _Al, iteratorTag, anyTag);
	}

	internal unsafe static TPhaseGap** StorePointer(TPhaseGap** _Dest, TPhaseGap* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static std._Any_tag* ConstructTag(std._Any_tag* self, std.true_type* source)
	{
		// The source value is not read; self is returned as given.
		return self;
	}

	internal unsafe static void TraitsDestroy(std.allocator_vector_TNoiseFramePos* _Al, std.vector_TNoiseFramePos* _Ptr)
	{
		// Calls Tidy on the single 12-byte element, so this route and Destroy for the wrapped
		// allocator end in the same call.
		Tidy(_Ptr);
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* ConstructTag(std._Really_trivial_ptr_iterator_tag* self, TClickNoiseChecker*** first, TClickNoiseChecker*** last)
	{
		// Same tag construction as the std.wstring pointer overload; first and last are not read.
		return self;
	}
}
