/*
 * Provides the raw-memory helpers behind several vector and string types, plus accessors for
 * audio-format, encoder and click-noise records, reading fields by fixed byte offsets with
 * pointers stored as 32-bit ints. Vectors share one layout of three 32-bit pointers at offsets 0,
 * 4 and 8: first element, one past the last element, and one past the allocated end. Size,
 * capacity, Tidy and PushBack get element counts by subtracting these pointers and dividing by the
 * element size (4, 8, 12, 24 or 28 bytes). Strings keep their size at offset 16 and capacity at
 * offset 20; below a capacity of 16 narrow or 8 wide characters the text sits inline at offset 0,
 * otherwise offset 0 holds a heap pointer. Construct helpers zero the three vector pointers, Tidy
 * frees the block and zeroes them again, and the DestroyAndDelete helpers run that cleanup before
 * optionally freeing the object itself.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static TClickNoiseChecker** UninitializedMoveUnchecked(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std._Wrap_alloc_TClickNoiseCheckerPtr* _Unused1, std._Really_trivial_ptr_iterator_tag _Unused2, std.true_type _Unused3)
	{
		// The byte count is the raw pointer difference, so it is already the element count times
		// the pointer size; for example, three 4-byte pointers give 12 bytes.
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		// memmove rather than a plain copy, so overlapping source and destination ranges still
		// copy correctly.
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		// Returns one past the last written slot, so callers can keep filling from that point.
		return (TClickNoiseChecker**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std.wstring** CopyMemmove(std.wstring** _First, std.wstring** _Last, std.wstring** _Dest)
	{
		// Same byte-count and memmove scheme as the pointer move above, applied to string
		// pointers; an empty range copies nothing and returns _Dest.
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (std.wstring**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* ConstructTag(std._Really_trivial_ptr_iterator_tag* _Tag, TEncoderBase*** _First, TEncoderBase*** _Last)
	{
		return _Tag;
	}

	internal unsafe static TEncoderBase** UninitializedMoveUnchecked(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std._Wrap_alloc_TEncoderBasePtr* _Unused1, std._Really_trivial_ptr_iterator_tag _Unused2, std.true_type _Unused3)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TEncoderBase**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std._Trivially_copyable_ptr_iterator_tag* ConstructTag(std._Trivially_copyable_ptr_iterator_tag* _Tag, TPhaseGap** _First, TPhaseGap** _Last)
	{
		return _Tag;
	}

	internal unsafe static TPhaseGap* Forward(TPhaseGap* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Destroy(std.allocator_vector_TNoiseFramePos* _Al, std.vector_TNoiseFramePos* _Ptr)
	{
		// The allocator argument plays no part; destroying the vector only releases its storage
		// through Tidy.
		Module1.Tidy(_Ptr);
	}

	internal unsafe static TClickNoiseChecker** CopyMemmove(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TClickNoiseChecker**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static TEncoderBase** CopyMemmove(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TEncoderBase**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static void* DestroyAndDelete(std.vector_TNoiseFramePos* self, uint _Flags)
	{
		// Storage is released first, so the object stays in a consistent empty state even when it
		// is not freed.
		Module1.Tidy(self);
		// Bit 0 of _Flags selects whether the 12-byte vector object itself is freed; with the bit
		// clear only its element storage is released.
		if ((_Flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 12u);
		}
		return (void*)self;
	}

	internal unsafe static void Destroy(std.vector_TNoiseFramePos* _Left)
	{
		Module1.Tidy(_Left);
	}

	internal unsafe static void Tidy(std.vector_TNoiseFramePos* self)
	{
		// Offset 0 holds the first-element pointer; zero means nothing was ever allocated, and
		// then Tidy changes nothing.
		uint first = (uint)(*(int*)self);
		if (first != 0U)
		{
			// Capacity in elements is (end - first) >> 3 because each TNoiseFramePos is 8 bytes;
			// for example first 0x1000 and end 0x1040 free 8 elements. All three pointers are
			// zeroed afterwards so a second Tidy is harmless.
			Module1.Deallocate((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)self + 8)) - first) >> 3), 8u);
			*(int*)self = 0;
			*(int*)((sbyte*)self + 4) = 0;
			*(int*)((sbyte*)self + 8) = 0;
		}
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_TNoiseFramePos* _Al, TNoiseFramePos* _Ptr, uint _Count)
	{
		// Forwards with the fixed 8-byte element size, matching the stride used by ElementAt for
		// this vector.
		Module1.Deallocate(_Ptr, _Count, 8U);
	}

	internal unsafe static TNoiseFramePos** GetMyEnd(std._Vector_alloc_TNoiseFramePos* self)
	{
		// Offset 8 is the end-of-allocation pointer, offset 4 the one-past-last-element pointer
		// and offset 0 the first element, as the neighbouring accessors show.
		return (TNoiseFramePos**)((sbyte*)self + 8);
	}

	internal unsafe static TNoiseFramePos** GetMyLastConst(std._Vector_alloc_TNoiseFramePos* self)
	{
		return (TNoiseFramePos**)((sbyte*)self + 4);
	}

	internal unsafe static TNoiseFramePos** GetMyFirstConst(std._Vector_alloc_TNoiseFramePos* self)
	{
		return (TNoiseFramePos**)self;
	}

	internal unsafe static std._Wrap_alloc_TNoiseFramePos* GetAllocator(std._Vector_alloc_TNoiseFramePos* self)
	{
		// The allocator shares the vector's address; these casts only change the pointer type.
		return (std._Wrap_alloc_TNoiseFramePos*)self;
	}

	internal unsafe static void OrphanAll(std._Vector_alloc_TNoiseFramePos* self)
	{
	}

	internal unsafe static void OrphanRange(std.vector_TNoiseFramePos* self, TNoiseFramePos* _First, TNoiseFramePos* _Last)
	{
	}

	internal unsafe static std._Wrap_alloc_TNoiseFramePos* GetAllocator(std._Compressed_pair_Vector_val_TNoiseFramePos* self)
	{
		return (std._Wrap_alloc_TNoiseFramePos*)self;
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* GetDataConst(std._Vector_alloc_TNoiseFramePos* _Left)
	{
		return (std._Vector_val_TNoiseFramePos*)_Left;
	}

	internal unsafe static void Deallocate(std.allocator_TNoiseFramePos* _Al, TNoiseFramePos* _Ptr, uint _Count)
	{
		Module1.Deallocate(_Ptr, _Count, 8U);
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* GetDataConst(std._Compressed_pair_Vector_val_TNoiseFramePos* _Left)
	{
		return (std._Vector_val_TNoiseFramePos*)_Left;
	}

	internal unsafe static void DestroyRange(TNoiseFramePos* _First, TNoiseFramePos* _Last, std._Wrap_alloc_TNoiseFramePos* _Al)
	{
	}

	internal unsafe static void DestroyRange(TNoiseFramePos* _First, TNoiseFramePos* _Last, std._Wrap_alloc_TNoiseFramePos* _Al, std.true_type _Tag)
	{
	}

	internal unsafe static std._Container_base12* ConstructContainerBase(std._Container_base12* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static std._Container_proxy* ConstructProxy(std._Container_proxy* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		return self;
	}

	internal unsafe static void OrphanAll(std._Container_base12* self)
	{
	}

	internal unsafe static void OrphanAll(std._Container_base0* self)
	{
	}

	/// <summary>
	/// Reports whether _Ptr points into the string's current characters, i.e. lies in [data, data +
	/// size); a null pointer is never inside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Inside(std.basic_string_char* self, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			sbyte* data;
			// Capacity at offset 20 decides where the characters are: 16 or more means offset 0
			// holds a heap pointer, smaller means the characters are stored inline starting at
			// offset 0.
			uint capacity = (uint)(*(int*)((sbyte*)self + 20));
			sbyte* start;
			if (16u <= capacity)
			{
				start = (sbyte*)(*(int*)self);
			}
			else
			{
				start = (sbyte*)self;
			}
			if (_Ptr >= start)
			{
				if (16u <= capacity)
				{
					data = (sbyte*)(*(int*)self);
				}
				else
				{
					data = (sbyte*)self;
				}
				// Size at offset 16 bounds the test, so a pointer into spare capacity past the
				// terminator counts as outside; for example, with data at 0x100 and size 5, 0x104
				// is inside and 0x105 is not.
				int size = *(int*)((sbyte*)self + 16);
				if (data + size > _Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal unsafe static uint Length(sbyte* _First)
	{
		sbyte* ptr;
		uint result;
		// An empty string returns 0 without entering the loop; otherwise the count stops at the
		// first zero byte and excludes it, so "abc" gives 3.
		if ((int)(*_First) == 0)
		{
			result = 0u;
		}
		else
		{
			ptr = _First;
			do
			{
				ptr++;
			}
			while ((int)(*ptr) != 0);
			result = (uint)((int)(ptr - _First));
		}
		return result;
	}

	internal unsafe static std.basic_string_char* Assign(std.basic_string_char* self, sbyte* _Ptr)
	{
		sbyte* ptr;
		uint length;
		// The length is measured the same way as in Length, and the three-argument Assign receives
		// the count without the terminator.
		if ((int)(*_Ptr) == 0)
		{
			length = 0u;
		}
		else
		{
			ptr = _Ptr;
			do
			{
				ptr++;
			}
			while ((int)(*ptr) != 0);
			length = (uint)((int)(ptr - _Ptr));
		}
		return Module1.Assign(self, _Ptr, length);
	}

	internal unsafe static char* wcstok(char* _String, char* _Delimiter)
	{
		return Module1.wcstok(_String, _Delimiter, null);
	}

	internal unsafe static char* ElementAt(std.wstring* self, uint _Off)
	{
		// Wide strings switch to heap storage at capacity 8 rather than 16, since both mark 16
		// bytes of 2-byte characters.
		uint capacity = (uint)(*(int*)((sbyte*)self + 20));
		char* data;
		if (8u <= capacity)
		{
			data = (char*)(*(int*)self);
		}
		else
		{
			data = (char*)self;
		}
		// The offset is scaled by 2 to move in bytes, so index 3 lands 6 bytes past the data
		// start; _Off is not checked against the size.
		return (char*)((sbyte*)data + (int)(_Off * 2u));
	}

	internal unsafe static uint Size(std.wstring* self)
	{
		return (uint)(*(int*)((sbyte*)self + 16));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqual(std.allocator_wchar* _Left, std.allocator_wchar* _Right)
	{
		// Every pair of these allocators compares equal, and AreNotEqual is its constant negation.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqual(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreNotEqual(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
		return false;
	}

	internal unsafe static void bcv(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right, std.false_type _Tag)
	{
	}

	internal unsafe static void bcv(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
	}

	internal unsafe static void bcw(std._String_alloc_wchar* self, std._Wrap_alloc_wchar* _Al)
	{
	}

	internal unsafe static std.wstring* Assign(std.wstring* self, std.wstring* _Right)
	{
		// The range 0 to uint.MaxValue asks for the whole of _Right from its start.
		return Module1.Assign(self, _Right, 0u, uint.MaxValue);
	}

	internal unsafe static std.wstring* CopyAssign(std.wstring* self, std.wstring* _Right)
	{
		// When both pointers name the same string the copy is skipped, and self is returned either
		// way.
		if (self != _Right)
		{
			Module1.Assign(self, _Right, 0u, uint.MaxValue);
		}
		return self;
	}

	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	internal unsafe static char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
	{
		char* ptr = _S;
		// _N of zero writes nothing; the start pointer is returned in every case.
		if (_N > 0u)
		{
			do
			{
				*ptr = _C;
				ptr++;
				_N -= 1u;
			}
			while (_N > 0u);
		}
		return _S;
	}

	internal unsafe static char* Assign(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		uint remaining = _Count;
		char* ptr = _First;
		// Same fill as wmemset: _Count characters from _First, nothing when _Count is zero, and
		// the start is returned.
		if (_Count > 0u)
		{
			do
			{
				*ptr = _Ch;
				ptr++;
				remaining -= 1u;
			}
			while (remaining > 0u);
		}
		return _First;
	}

	/// <summary>
	/// Overwrites _Count characters from position _Off with _Ch; the caller must keep _Off + _Count
	/// within the buffer, because the size field is neither checked nor updated.
	/// </summary>
	internal unsafe static void ChAssign(std.wstring* self, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// A single character is written directly; larger counts use the fill loop below.
		if (_Count == 1u)
		{
			char* data;
			// Same inline-versus-heap choice as ElementAt, at a capacity threshold of 8 wide
			// characters.
			if (8u <= (uint)(*(int*)((sbyte*)self + 20)))
			{
				data = (char*)(*(int*)self);
			}
			else
			{
				data = (char*)self;
			}
			*(char*)((sbyte*)data + (int)(_Off * 2u)) = _Ch;
			return;
		}
		char* buffer;
		if (8u <= (uint)(*(int*)((sbyte*)self + 20)))
		{
			buffer = (char*)(*(int*)self);
		}
		else
		{
			buffer = (char*)self;
		}
		uint remaining = _Count;
		char* ptr = (char*)((sbyte*)buffer + (int)(_Off * 2u));
		if (_Count > 0u)
		{
			do
			{
				*ptr = _Ch;
				ptr++;
				remaining -= 1u;
			}
			while (remaining > 0u);
		}
	}

	internal unsafe static std.wstring* AddAssign(std.wstring* self, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// Appending one copy of _Ch is the whole effect of +=.
		return Module1.Append(self, 1u, _Ch);
	}

	internal unsafe static std.ca* adc(std.ca* self)
	{
		return self;
	}

	internal unsafe static std.bv* acw(std.bv* self)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatRead(TAudioFileFormat* self, char* filePath)
	{
		bool result;
		// Wave detection is tried first, so a file that passes both checks is read as wave; a file
		// that passes neither returns false without any read.
		if (Module1.AudioFileFormatIsWave(self, filePath))
		{
			result = Module1.AudioFileFormatReadWave(self, filePath);
		}
		else if (Module1.AudioFileFormatIsAiff(self, filePath))
		{
			result = Module1.AudioFileFormatReadAiff(self, filePath);
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Rounds bits up to whole bytes by subtracting 8 per byte: 16 gives 2, 12 gives 2, 1 gives 1,
	/// and zero or negative gives 0.
	/// </summary>
	internal static short BitsToBytes(short bits)
	{
		short bytes = 0;
		if (bits > 0)
		{
			do
			{
				bytes = (short)(bytes + 1);
				bits = (short)(bits - 8);
			}
			while (bits > 0);
		}
		return bytes;
	}

	/// <summary>
	/// Bytes per sample rounded up as in BitsToBytes, then times ch; for example 24 bits and 2
	/// channels give 3 * 2 = 6.
	/// </summary>
	internal static short BitsChToBytes(short bits, short ch)
	{
		short remaining = bits;
		short bytes = 0;
		if (remaining > 0)
		{
			do
			{
				bytes = (short)(bytes + 1);
				remaining = (short)(remaining - 8);
			}
			while (remaining > 0);
		}
		return (short)(bytes * ch);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatEquals(TAudioFileFormat* _Left, TAudioFileFormat* format)
	{
		int equal;
		// Only four fields decide equality: the 16-bit values at offsets 0 and 2, the 32-bit value
		// at offset 4 and the 16-bit value at offset 14. The bytes from 8 to 13 and everything
		// after offset 15 are ignored.
		if (*(ushort*)_Left == *(ushort*)format && *(ushort*)((sbyte*)_Left + 2) == *(ushort*)((sbyte*)format + 2) && *(int*)((sbyte*)_Left + 4) == *(int*)((sbyte*)format + 4) && *(ushort*)((sbyte*)_Left + 14) == *(ushort*)((sbyte*)format + 14))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return (byte)equal != 0;
	}

	internal unsafe static int AudioFileFormatGetSeconds(TAudioFileFormat* self)
	{
		// Bytes per frame come from BitsChToBytes with the field at offset 14 as bits and offset 2
		// as channels; for example 16 bits and 2 channels give 4.
		uint blockSize = (uint)Module1.BitsChToBytes((short)(*(ushort*)((sbyte*)self + 14)), (short)(*(ushort*)((sbyte*)self + 2)));
		// Truncated unsigned division of the 32-bit value at offset 24 by (value at offset 4 times
		// bytes per frame); for example 1,764,000 / (44,100 * 4) = 10. If either factor makes the
		// divisor zero, DivideByZeroException is thrown.
		return (int)((uint)(*(int*)((sbyte*)self + 24)) / (uint)(*(int*)((sbyte*)self + 4) * (int)blockSize));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BladeEncoderIsVbr(TBladeEncoder* self)
	{
		int flag;
		// The VBR flag at offset 76 is the one that BladeEncoderUpdateVbr writes.
		if (*(int*)((sbyte*)self + 76) == 0)
		{
			flag = 0;
		}
		else
		{
			flag = 1;
		}
		return (byte)flag != 0;
	}

	internal unsafe static int BladeEncoderGetBitrate(TBladeEncoder* self)
	{
		return *(int*)((sbyte*)self + 36);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BladeEncoderIsUnavailable(TBladeEncoder* self)
	{
		int flag;
		// Unavailable means the 32-bit field at offset 344 is zero; any nonzero value counts as
		// available.
		if (*(int*)((sbyte*)self + 344) == 0)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return (byte)flag != 0;
	}

	internal unsafe static void BladeEncoderUpdateVbr(TBladeEncoder* self)
	{
		// A value of -1 at offset 92 switches VBR off: offset 88 becomes the offset-36 bitrate
		// times 1000, offset 40 is set to that bitrate, and the flag is cleared. Any other value
		// sets the flag and leaves the other fields alone.
		if (*(int*)((sbyte*)self + 92) == -1)
		{
			uint value = (uint)(*(int*)((sbyte*)self + 36));
			*(int*)((sbyte*)self + 88) = (int)value * 1000;
			*(int*)((sbyte*)self + 40) = (int)value;
			*(int*)((sbyte*)self + 76) = 0;
		}
		else
		{
			*(int*)((sbyte*)self + 76) = 1;
		}
		// Whichever branch ran, the value at offset 40 is then raised to at least the offset-36
		// bitrate; for example 96 against 128 becomes 128. The comparison is unsigned, so a
		// negative value at offset 40 counts as very large and is left unchanged.
		uint minimum = (uint)(*(int*)((sbyte*)self + 36));
		if ((uint)(*(int*)((sbyte*)self + 40)) < minimum)
		{
			*(int*)((sbyte*)self + 40) = (int)minimum;
		}
	}

	internal unsafe static void Destroy(std.vector_TValueTable* self)
	{
		Module1.Tidy(self);
	}

	internal unsafe static std.vector_TValueTable* ConstructVector(std.vector_TValueTable* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static TValueTable** GetMyEnd(std._Vector_alloc_TValueTable* self)
	{
		return (TValueTable**)((sbyte*)self + 8);
	}

	internal unsafe static TValueTable** GetMyLastConst(std._Vector_alloc_TValueTable* self)
	{
		return (TValueTable**)((sbyte*)self + 4);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* GetAllocator(std._Vector_alloc_TValueTable* self)
	{
		return (std._Wrap_alloc_TValueTable*)self;
	}

	internal unsafe static std._Vector_alloc_TValueTable* ConstructVectorAlloc(std._Vector_alloc_TValueTable* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void OrphanRange(std.vector_TValueTable* self, TValueTable* _First, TValueTable* _Last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Inside(std.vector_TValueTable* self, TValueTable* _Ptr)
	{
		int inside;
		// Unsigned half-open test: true only for first <= _Ptr < last, so an empty vector (first
		// == last) contains nothing.
		if (!((uint)_Ptr >= (uint)(*(int*)((sbyte*)self + 4))) && !((uint)(*(int*)self) > (uint)_Ptr))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		return (byte)inside != 0;
	}

	internal unsafe static std._Wrap_alloc_TValueTable* GetAllocator(std._Compressed_pair_Vector_val_TValueTable* self)
	{
		return (std._Wrap_alloc_TValueTable*)self;
	}

	internal unsafe static void Deallocate(std._Wrap_alloc_TValueTable* _Al, TValueTable* _Ptr, uint _Count)
	{
		// Element size 28 matches the divisor used by Capacity, UnusedCapacity and CalculateGrowth
		// for this vector.
		Module1.Deallocate(_Ptr, _Count, 28U);
	}

	internal unsafe static void OrphanAll(std._Vector_alloc_TValueTable* self)
	{
	}

	internal unsafe static uint CalculateGrowth(std.vector_TValueTable* self, uint _Count)
	{
		// Current capacity in elements, from the allocated span divided by the 28-byte element
		// size.
		uint capacity = (uint)((*(int*)((sbyte*)self + 8) - *(int*)self) / 28);
		uint half = capacity >> 1;
		uint grown;
		// Growth is capacity plus half of it, for example 10 to 15. If that sum would pass
		// 153391689, the largest count MaxSize reports, grown is set to 0 so the requested count
		// is used instead.
		if (153391689u - half < capacity)
		{
			grown = 0u;
		}
		else
		{
			grown = half + capacity;
		}
		uint newCapacity = grown;
		uint selected;
		// The larger of the 1.5x growth and _Count wins: capacity 10 with _Count 12 gives 15, with
		// _Count 20 gives 20. An empty vector grows by 0, so it gets exactly _Count.
		if (grown >= _Count)
		{
			selected = newCapacity;
		}
		else
		{
			selected = _Count;
		}
		newCapacity = selected;
		return newCapacity;
	}

	internal unsafe static uint MaxSize(std.vector_TValueTable* self)
	{
		return 153391689u;
	}

	internal unsafe static uint UnusedCapacity(std.vector_TValueTable* self)
	{
		// Free slots left before a reallocation is needed: (end - last) / 28.
		return (uint)((*(int*)((sbyte*)self + 8) - *(int*)((sbyte*)self + 4)) / 28);
	}

	internal unsafe static uint MaxSize(std._Wrap_alloc_TValueTable* self, std._Nil _Arg)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* Allocate(std._Wrap_alloc_TValueTable* self, uint _Count)
	{
		// Requests _Count elements of 28 bytes each from the shared Allocate helper.
		return (TValueTable*)Module1.Allocate(_Count, 28u, true);
	}

	internal unsafe static TValueTable** GetMyEndConst(std._Vector_alloc_TValueTable* self)
	{
		return (TValueTable**)((sbyte*)self + 8);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* GetAllocatorConst(std._Vector_alloc_TValueTable* self)
	{
		return (std._Wrap_alloc_TValueTable*)self;
	}

	internal unsafe static uint Capacity(std.vector_TValueTable* self)
	{
		return (uint)((*(int*)((sbyte*)self + 8) - *(int*)self) / 28);
	}

	internal unsafe static void Deallocate(std.allocator_TValueTable* _Al, TValueTable* _Ptr, uint _Count)
	{
		Module1.Deallocate(_Ptr, _Count, 28U);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* GetAllocatorConst(std._Compressed_pair_Vector_val_TValueTable* self)
	{
		return (std._Wrap_alloc_TValueTable*)self;
	}

	internal unsafe static uint TraitsMaxSize(std.allocator_TValueTable* _Al)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* Allocate(std.allocator_TValueTable* self, uint _Count)
	{
		return (TValueTable*)Module1.Allocate(_Count, 28u, true);
	}

	internal unsafe static uint MaxSize(std.allocator_TValueTable* self)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* Unfancy(TValueTable* _Val)
	{
		return _Val;
	}

	internal unsafe static TValueTable* ToAddress(TValueTable* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TValueTable* Move(TValueTable* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Construct(std._Wrap_alloc_TValueTable* self, TValueTable* _Ptr, TValueTable* _Val)
	{
		// A null target skips the copy construction entirely instead of writing through it.
		if (_Ptr != null)
		{
			Module1.ValueTableCopyConstruct(_Ptr, _Val);
		}
	}

	internal unsafe static std._Compressed_pair_Vector_val_TValueTable* ConstructPair(std._Compressed_pair_Vector_val_TValueTable* self, std._Zero_then_variadic_args_t _Args0)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static TValueTable* Ucopy(std.vector_TValueTable* self, TValueTable* _First, TValueTable* _Last, TValueTable* _Ptr)
	{
		// The vector is passed as the allocator because the allocator shares the vector's address.
		return Module1.UninitializedCopy(_First, _Last, _Ptr, (std._Wrap_alloc_TValueTable*)self);
	}

	internal unsafe static std._Vector_val_TValueTable* ConstructVectorData(std._Vector_val_TValueTable* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std._Wrap_alloc_TValueTable* ConstructAllocator(std._Wrap_alloc_TValueTable* self)
	{
		return self;
	}

	internal unsafe static std.allocator_TValueTable* ConstructAllocator(std.allocator_TValueTable* self)
	{
		return self;
	}

	internal unsafe static void TraitsConstruct(std.allocator_TValueTable* self, TValueTable* _Ptr, TValueTable* _Val)
	{
		if (_Ptr != null)
		{
			Module1.ValueTableCopyConstruct(_Ptr, _Val);
		}
	}

	internal unsafe static void Construct(std.allocator_TValueTable* self, TValueTable* _Ptr, TValueTable* _Val)
	{
		if (_Ptr != null)
		{
			Module1.ValueTableCopyConstruct(_Ptr, _Val);
		}
	}

	internal unsafe static TValueTable* Unwrap(TValueTable* _Src)
	{
		return _Src;
	}

	internal unsafe static TValueTable** StorePointer(TValueTable** _Dest, TValueTable* _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static TValueTable* Forward(TValueTable* _Arg)
	{
		return _Arg;
	}

	internal static double Pow(int _Left, double _Right)
	{
		return Math.Pow((double)_Left, _Right);
	}

	internal static double pow(double _Xx, int _Yx)
	{
		// An exponent of 2 is computed as a single multiply; every other exponent goes through
		// Math.Pow.
		if (_Yx == 2)
		{
			return _Xx * _Xx;
		}
		return Math.Pow(_Xx, (double)_Yx);
	}

	internal unsafe static TAverageOfLong* AverageOfLongConstruct(TAverageOfLong* self)
	{
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		*(long*)((sbyte*)self + 16) = 0L;
		*(int*)self = 0;
		return self;
	}

	internal unsafe static int AverageOfLongGetAverage(TAverageOfLong* self)
	{
		// Integer division truncates toward zero, so a total of -7 over 2 gives -3. A count of
		// zero at offset 8 throws DivideByZeroException, so at least one value must be added
		// first.
		return (int)(*(long*)((sbyte*)self + 16) / *(int*)((sbyte*)self + 8));
	}

	internal unsafe static void AverageOfLongAddAbs(TAverageOfLong* self, int v)
	{
		// Math.Abs throws OverflowException for int.MinValue, so that value cannot be added this
		// way.
		Module1.AverageOfLongAdd(self, Math.Abs(v));
	}

	internal unsafe static void ClickNoiseCheckerConstruct(TClickNoiseChecker* self, TWaveFileReader* wfr, int ch, int frameCount, int st, int en)
	{
		*(int*)((sbyte*)self + 64) = (int)wfr;
		*(int*)self = ch;
		*(int*)((sbyte*)self + 68) = frameCount;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		// The gain filter at offset 72 is set up with the 16-bit field at offset 14 of the
		// reader's format, the same field AudioFileFormatGetSeconds treats as bits per sample, and
		// a gain of 0.0.
		Module1.GainFilterInit((TGainFilter*)((sbyte*)self + 72), *(ushort*)((sbyte*)Module1.WaveReaderGetFormat(wfr) + 14), 0.0);
		*(double*)((sbyte*)self + 120) = Prefs.data.clickNoiseThrFix;
		*(int*)((sbyte*)self + 128) = Prefs.data.clickNoiseThrAvrMag1;
		*(int*)((sbyte*)self + 132) = Prefs.data.clickNoiseThrAvrMag2;
		*(int*)((sbyte*)self + 136) = Prefs.data.clickNoiseCvgThrAvrMag;
		*(int*)((sbyte*)self + 140) = Prefs.data.clickNoiseAvrCount;
		*(int*)((sbyte*)self + 144) = Prefs.data.clickNoiseMaxDistance;
		*(bool*)((sbyte*)self + 148) = Prefs.data.clickNoiseLeft;
		*(bool*)((sbyte*)self + 149) = Prefs.data.clickNoiseRight;
		// Both averagers at offsets 16 and 40 take their size from offset 140, so the preference
		// copy into offset 140 must come before these calls.
		Module1.AverageOfLongInit((TAverageOfLong*)((sbyte*)self + 16), *(int*)((sbyte*)self + 140));
		Module1.AverageOfLongInit((TAverageOfLong*)((sbyte*)self + 40), *(int*)((sbyte*)self + 140));
		*(int*)((sbyte*)self + 152) = st;
		*(int*)((sbyte*)self + 156) = en;
	}

	internal unsafe static void* RepairNoiseDestroyAndDelete(TRepairNoise* self, uint _Flags)
	{
		Module1.RepairNoiseDestroy(self);
		// Same scheme as DestroyAndDelete: contents are destroyed first, and bit 0 of _Flags
		// decides whether the 16-byte object is freed.
		if ((_Flags & 1U) != 0U)
		{
			Module1.delete((void*)self, 16u);
		}
		return (void*)self;
	}

	internal unsafe static void PopBack(std.me* self)
	{
		*(int*)((sbyte*)self + 4) = *(int*)((sbyte*)self + 4) - 4;
	}

	internal unsafe static int* ElementAt(std.me* self, uint _Pos)
	{
		// Address is first + _Pos * 4 with no bounds check; Size gives the valid range.
		return (int*)((int)(_Pos * 4u) + *(int*)self);
	}

	internal unsafe static uint Size(std.me* self)
	{
		// Element count is (last - first) >> 2, for example 12 bytes giving 3 ints.
		return (uint)(*(int*)((sbyte*)self + 4) - *(int*)self >> 2);
	}

	internal unsafe static std.md* Begin(std.me* self, std.md* _It)
	{
		*(int*)_It = *(int*)self;
		return _It;
	}

	internal unsafe static void Destroy(std.me* self)
	{
		Module1.Tidy(self);
	}

	internal unsafe static std.md* Insert(std.me* self, std.md* _It, std.mb _Where, int* _Val)
	{
		// Emplace writes the resulting iterator into _It, which is returned unchanged as a
		// pointer.
		Module1.Emplace(self, _It, _Where, _Val);
		return _It;
	}

	internal unsafe static std.me* ConstructVector(std.me* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static int* ElementAt(std.mf* self, uint _Pos)
	{
		return (int*)((int)(_Pos * 4u) + *(int*)self);
	}

	internal unsafe static uint Size(std.mf* self)
	{
		return (uint)(*(int*)((sbyte*)self + 4) - *(int*)self >> 2);
	}

	internal unsafe static void Destroy(std.mf* self)
	{
		Module1.Tidy(self);
	}

	internal unsafe static std.mf* ConstructVector(std.mf* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static TRepairNoise** ElementAt(std.vector_TRepairNoisePtr* self, uint _Pos)
	{
		return (TRepairNoise**)((int)(_Pos * 4u) + *(int*)self);
	}

	internal unsafe static uint Size(std.vector_TRepairNoisePtr* self)
	{
		return (uint)(*(int*)((sbyte*)self + 4) - *(int*)self >> 2);
	}

	internal unsafe static void Destroy(std.vector_TRepairNoisePtr* self)
	{
		Module1.Tidy(self);
	}

	internal unsafe static std.vector_TRepairNoisePtr* ConstructVector(std.vector_TRepairNoisePtr* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void PushBack(std.vector_vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _Val)
	{
		// last is read once and used both for the containment test and for the full-capacity
		// check.
		uint last = (uint)(*(int*)((sbyte*)self + 4));
		int inside;
		if (!((uint)_Val >= last) && !((uint)(*(int*)self) > (uint)_Val))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		// When _Val is an element of this same vector, it is turned into an index before Reserve
		// and back into an address from the first pointer read afterwards, so the copy source
		// follows the buffer if Reserve moves it.
		if ((byte)inside != 0)
		{
			// Each element is a 12-byte vector, so the byte distance is divided by 12 to get the
			// index.
			uint index = (uint)((int)(((sbyte*)_Val - (sbyte*)(*(int*)self)) / 12));
			// Reserve runs only when last equals the allocated end, that is when no free slot is
			// left.
			if ((int)last == *(int*)((sbyte*)self + 8))
			{
				Module1.Reserve(self, 1u);
			}
			std.vector_TNoiseFramePos* ptr = (std.vector_TNoiseFramePos*)(*(int*)((sbyte*)self + 4));
			if (ptr != null)
			{
				// The copy is built in the slot at the current last pointer, and last then
				// advances by 12 whether or not a copy was made.
				Module1.ConstructVector(ptr, (std.vector_TNoiseFramePos*)((int)(index * 12u) + *(int*)self));
			}
			*(int*)((sbyte*)self + 4) = *(int*)((sbyte*)self + 4) + 12;
		}
		else
		{
			// Here _Val lies outside this vector, so its address stays valid through Reserve and
			// is used directly.
			if ((int)last == *(int*)((sbyte*)self + 8))
			{
				Module1.Reserve(self, 1u);
			}
			std.vector_TNoiseFramePos* slot = (std.vector_TNoiseFramePos*)(*(int*)((sbyte*)self + 4));
			if (slot != null)
			{
				Module1.ConstructVector(slot, _Val);
			}
			*(int*)((sbyte*)self + 4) = *(int*)((sbyte*)self + 4) + 12;
		}
	}

	internal unsafe static TNoiseFramePos* ElementAt(std.vector_TNoiseFramePos* self, uint _Pos)
	{
		// Elements are 8 bytes, so position 3 lies 24 bytes past first; the const form computes
		// the same address.
		return (TNoiseFramePos*)((int)(_Pos * 8u) + *(int*)self);
	}

	internal unsafe static TNoiseFramePos* ElementAtConst(std.vector_TNoiseFramePos* self, uint _Pos)
	{
		return (TNoiseFramePos*)((int)(_Pos * 8u) + *(int*)self);
	}

	internal unsafe static std.mc* End(std.vector_TNoiseFramePos* self, std.mc* _It)
	{
		*(int*)_It = *(int*)((sbyte*)self + 4);
		return _It;
	}

	internal unsafe static std.mc* Begin(std.vector_TNoiseFramePos* self, std.mc* _It)
	{
		*(int*)_It = *(int*)self;
		return _It;
	}

	internal unsafe static std.vector_TNoiseFramePos* ConstructVector(std.vector_TNoiseFramePos* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.basic_string_char* ElementAt(std.vector_string* self, uint _Pos)
	{
		// Each narrow string occupies 24 bytes, matching the size field at offset 16 and capacity
		// at 20 used by Inside and Size.
		return (std.basic_string_char*)((int)(_Pos * 24u) + *(int*)self);
	}

	internal unsafe static void Destroy(std.vector_string* self)
	{
		Module1.Tidy(self);
	}

	internal unsafe static std.vector_string* ConstructVector(std.vector_string* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static uint Size(std.basic_string_char* self)
	{
		return (uint)(*(int*)((sbyte*)self + 16));
	}

	internal unsafe static std.md* ConstructIterator(std.md* self, int* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal unsafe static int** GetMyLast(std.mi* self)
	{
		return (int**)((sbyte*)self + 4);
	}

	internal unsafe static int** GetMyLastConst(std.mi* self)
	{
		return (int**)((sbyte*)self + 4);
	}

	internal unsafe static int** GetMyFirst(std.mi* self)
	{
		return (int**)self;
	}

	internal unsafe static int** GetMyFirstConst(std.mi* self)
	{
		return (int**)self;
	}

	internal unsafe static std.mj* bho(std.mi* self)
	{
		return (std.mj*)self;
	}

	internal unsafe static std.mk* bhp(std.mi* self)
	{
		return (std.mk*)self;
	}

	internal unsafe static std.mi* ConstructVectorAlloc(std.mi* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void Tidy(std.me* self)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0U)
		{
			// Capacity is computed with 4-byte elements, (end - first) >> 2; the three pointers
			// are zeroed afterwards so later calls see an empty vector.
			Module1.Deallocate((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)self + 8)) - first) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((sbyte*)self + 4) = 0;
			*(int*)((sbyte*)self + 8) = 0;
		}
	}

	internal unsafe static int** GetMyEnd(std.mm* self)
	{
		return (int**)((sbyte*)self + 8);
	}

	internal unsafe static int** GetMyLast(std.mm* self)
	{
		return (int**)((sbyte*)self + 4);
	}

	internal unsafe static int** GetMyLastConst(std.mm* self)
	{
		return (int**)((sbyte*)self + 4);
	}

	internal unsafe static int** GetMyFirst(std.mm* self)
	{
		return (int**)self;
	}

	internal unsafe static int** GetMyFirstConst(std.mm* self)
	{
		return (int**)self;
	}

	internal unsafe static std.mn* GetAllocator(std.mm* self)
	{
		return (std.mn*)self;
	}

	internal unsafe static std.mm* ConstructVectorAlloc(std.mm* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void OrphanRange(std.mf* self, int* _First, int* _Last)
	{
	}

	internal unsafe static void Tidy(std.mf* self)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0U)
		{
			Module1.Deallocate((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)self + 8)) - first) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((sbyte*)self + 4) = 0;
			*(int*)((sbyte*)self + 8) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Inside(std.mf* self, int* _Ptr)
	{
		int inside;
		// Same half-open [first, last) unsigned containment test as the TValueTable version.
		if (!((uint)_Ptr >= (uint)(*(int*)((sbyte*)self + 4))) && !((uint)(*(int*)self) > (uint)_Ptr))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		return (byte)inside != 0;
	}

	internal unsafe static std.basic_string_char** GetMyFirst(std._Vector_alloc_string* self)
	{
		return (std.basic_string_char**)self;
	}

	internal unsafe static std._Vector_alloc_string* ConstructVectorAlloc(std._Vector_alloc_string* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static std.mc* ConstructIterator(std.mc* self, TNoiseFramePos* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal unsafe static std._Vector_alloc_TNoiseFramePos* ConstructVectorAlloc(std._Vector_alloc_TNoiseFramePos* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static TRepairNoise*** GetMyEnd(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (TRepairNoise***)((sbyte*)self + 8);
	}

	internal unsafe static TRepairNoise*** GetMyLast(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (TRepairNoise***)((sbyte*)self + 4);
	}

	internal unsafe static TRepairNoise*** GetMyLastConst(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (TRepairNoise***)((sbyte*)self + 4);
	}

	internal unsafe static TRepairNoise*** GetMyFirst(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (TRepairNoise***)self;
	}

	internal unsafe static TRepairNoise*** GetMyFirstConst(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (TRepairNoise***)self;
	}

	internal unsafe static std._Wrap_alloc_TRepairNoisePtr* GetAllocator(std._Vector_alloc_TRepairNoisePtr* self)
	{
		return (std._Wrap_alloc_TRepairNoisePtr*)self;
	}

	internal unsafe static std._Vector_alloc_TRepairNoisePtr* ConstructVectorAlloc(std._Vector_alloc_TRepairNoisePtr* self)
	{
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		return self;
	}

	internal unsafe static void OrphanRange(std.vector_TRepairNoisePtr* self, TRepairNoise** _First, TRepairNoise** _Last)
	{
	}

	internal unsafe static void Tidy(std.vector_TRepairNoisePtr* self)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0U)
		{
			// Capacity counts 4-byte pointer slots, so only the array of TRepairNoise pointers is
			// freed; the objects it points to are not destroyed here.
			Module1.Deallocate((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)self + 8)) - first) >> 2), 4u);
			*(int*)self = 0;
			*(int*)((sbyte*)self + 4) = 0;
			*(int*)((sbyte*)self + 8) = 0;
		}
	}
}
