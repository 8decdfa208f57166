using System;
using System.Runtime.InteropServices;

// The pieces of the C++ standard library that the engine calls: allocation, the wide (std.wstring)
// and narrow (std.basic_string_char) strings, the deques and the vectors. 32-bit layouts: a string
// holds its characters inline at +0 while its capacity at +20 is below the inline size, else a
// pointer to them at +0, its length at +16. A deque holds its proxy at +0, the map of blocks at +4,
// the map size at +8, the offset of its first element at +12 and its count at +16. A vector holds
// begin, last and end at +0/+4/+8.
internal partial class Module1
{
	internal unsafe static void* Allocate(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_empty_size)
	{
		if (_Count == 0u)
		{
			return null;
		}
		void* ptr = Module1.@new(_Count * _Sz);
		if (ptr == null)
		{
			throw new OutOfMemoryException();
		}
		return ptr;
	}

	internal unsafe static void Deallocate(void* _Ptr, uint _Count, uint _Sz)
	{
		Module1.delete(_Ptr, _Count * _Sz);
	}

	/// <summary>
	/// The characters of a string of charSize-byte units: inline while the capacity is below the
	/// 16 bytes of the inline buffer, else at the pointer at +0.
	/// </summary>
	internal unsafe static byte* StringData(void* self, uint charSize)
	{
		if ((uint)(*(int*)((sbyte*)self + 20)) < 16u / charSize)
		{
			return (byte*)self;
		}
		return (byte*)(*(int*)self);
	}

	internal unsafe static void StringConstruct(void* self, uint charSize)
	{
		*(int*)((sbyte*)self + 16) = 0;
		*(int*)((sbyte*)self + 20) = (int)(16u / charSize - 1u);
		*(int*)self = 0;
	}

	/// <summary>
	/// Makes room for newCap characters and the terminating zero, keeping the characters there are.
	/// </summary>
	internal unsafe static void StringReserve(void* self, uint newCap, uint charSize)
	{
		uint cap = (uint)(*(int*)((sbyte*)self + 20));
		if (newCap <= cap)
		{
			return;
		}
		byte* old = Module1.StringData(self, charSize);
		byte* data = (byte*)Module1.Allocate(newCap + 1u, charSize, true);
		Module1.memmove(data, old, (uint)(*(int*)((sbyte*)self + 16) + 1) * charSize);
		if (old != (byte*)self)
		{
			Module1.Deallocate(old, cap + 1u, charSize);
		}
		*(int*)self = (int)data;
		*(int*)((sbyte*)self + 20) = (int)newCap;
	}

	/// <summary>
	/// Replaces the characters from offset off on with count characters of ptr. A source inside the
	/// string itself is copied out first, because making room may move the characters.
	/// </summary>
	internal unsafe static void StringReplaceTail(void* self, uint off, void* ptr, uint count, uint charSize)
	{
		byte* src = (byte*)ptr;
		byte* copy = null;
		byte* data = Module1.StringData(self, charSize);
		if (count != 0u && src >= data && src < data + (uint)(*(int*)((sbyte*)self + 20) + 1) * charSize)
		{
			copy = (byte*)Module1.Allocate(count, charSize, true);
			Module1.memmove(copy, src, count * charSize);
			src = copy;
		}
		Module1.StringReserve(self, off + count, charSize);
		data = Module1.StringData(self, charSize);
		Module1.memmove(data + off * charSize, src, count * charSize);
		*(int*)((sbyte*)self + 16) = (int)(off + count);
		for (uint i = 0u; i < charSize; i++)
		{
			data[(off + count) * charSize + i] = 0;
		}
		if (copy != null)
		{
			Module1.Deallocate(copy, count, charSize);
		}
	}

	/// <summary>
	/// Frees the characters when they are not inline and leaves an empty inline string. The first
	/// newSize characters are kept (newSize fits inline).
	/// </summary>
	internal unsafe static void Tidy(std.wstring* self, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		uint cap = (uint)(*(int*)((sbyte*)self + 20));
		if (_Built && 8u <= cap)
		{
			char* ptr = (char*)(*(int*)self);
			if (_Newsize > 0u)
			{
				Module1.memmove(self, ptr, _Newsize * 2u);
			}
			Module1.Deallocate(ptr, cap + 1u, 2u);
		}
		*(int*)((sbyte*)self + 20) = 7;
		*(int*)((sbyte*)self + 16) = (int)_Newsize;
		*(char*)((sbyte*)self + (int)(_Newsize * 2u)) = '\0';
	}

	internal unsafe static void AssignContents(std.wstring* self, std.wstring* _Right)
	{
		Module1.Assign(self, _Right, 0u, uint.MaxValue);
	}

	/// <summary>append: the characters of _Right from _Roff on, _Count at the most.</summary>
	internal unsafe static std.wstring* Append(std.wstring* self, std.wstring* _Right, uint _Roff, uint _Count)
	{
		uint count = Module1.ClampSuffixSize(_Right, _Roff, _Count);
		Module1.StringReplaceTail(self, Module1.Size(self), Module1.ElementAt(_Right, _Roff), count, 2u);
		return self;
	}

	internal unsafe static std.wstring* Append(std.wstring* self, char* _Ptr, uint _Count)
	{
		Module1.StringReplaceTail(self, Module1.Size(self), _Ptr, _Count, 2u);
		return self;
	}

	internal unsafe static std.wstring* Append(std.wstring* self, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		uint size = Module1.Size(self);
		Module1.StringReserve(self, size + _Count, 2u);
		Module1.Assign(Module1.ElementAt(self, size), _Count, _Ch);
		*(int*)((sbyte*)self + 16) = (int)(size + _Count);
		*Module1.ElementAt(self, size + _Count) = '\0';
		return self;
	}

	/// <summary>assign: the characters of _Right from _Roff on, _Count at the most.</summary>
	internal unsafe static std.wstring* Assign(std.wstring* self, std.wstring* _Right, uint _Roff, uint _Count)
	{
		uint count = Module1.ClampSuffixSize(_Right, _Roff, _Count);
		Module1.StringReplaceTail(self, 0u, Module1.ElementAt(_Right, _Roff), count, 2u);
		return self;
	}

	internal unsafe static std.wstring* Assign(std.wstring* self, char* _Ptr, uint _Count)
	{
		Module1.StringReplaceTail(self, 0u, _Ptr, _Count, 2u);
		return self;
	}

	internal unsafe static std.basic_string_char* Assign(std.basic_string_char* self, sbyte* _Ptr, uint _Count)
	{
		Module1.StringReplaceTail(self, 0u, _Ptr, _Count, 1u);
		return self;
	}

	/// <summary>Frees a string's characters, of either width.</summary>
	internal unsafe static void StringDestroy(void* self, uint charSize)
	{
		byte* data = Module1.StringData(self, charSize);
		if (data != (byte*)self)
		{
			Module1.Deallocate(data, (uint)(*(int*)((sbyte*)self + 20) + 1), charSize);
		}
		Module1.StringConstruct(self, charSize);
	}

	/// <summary>
	/// An empty deque with its 8-byte container proxy, whose first word points back at the deque.
	/// </summary>
	internal unsafe static void DequeConstruct(void* self)
	{
		std._Container_proxy* proxy = Module1.ConstructProxy((std._Container_proxy*)Module1.Allocate(1u, 8u, true));
		*(int*)proxy = (int)self;
		*(int*)self = (int)proxy;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		*(int*)((sbyte*)self + 12) = 0;
		*(int*)((sbyte*)self + 16) = 0;
	}

	/// <summary>
	/// The place of the element at absolute offset off: blocks of perBlock elements, the block
	/// found through the map masked by its size (a power of two).
	/// </summary>
	internal unsafe static byte* DequeSlotAt(void* self, uint off, uint perBlock, uint elemSize)
	{
		uint block = (off / perBlock) & (uint)(*(int*)((sbyte*)self + 8) - 1);
		int* map = (int*)(*(int*)((sbyte*)self + 4));
		return (byte*)map[block] + off % perBlock * elemSize;
	}

	/// <summary>
	/// Adds room for one element at the back and returns it; the map doubles when it is full,
	/// the blocks before the first element's block moving past the old end.
	/// </summary>
	internal unsafe static byte* DequePushBack(void* self, uint perBlock, uint elemSize)
	{
		uint mapSize = (uint)(*(int*)((sbyte*)self + 8));
		uint first = (uint)(*(int*)((sbyte*)self + 12));
		uint count = (uint)(*(int*)((sbyte*)self + 16));
		if ((first + count) % perBlock == 0u && mapSize <= (count + perBlock) / perBlock)
		{
			uint newSize = (mapSize < 4u) ? 8u : mapSize * 2u;
			int* oldMap = (int*)(*(int*)((sbyte*)self + 4));
			int* newMap = (int*)Module1.Allocate(newSize, 4u, true);
			uint firstBlock = (mapSize == 0u) ? 0u : (first / perBlock) & (mapSize - 1u);
			for (uint i = 0u; i < newSize; i++)
			{
				newMap[i] = 0;
			}
			for (uint i = 0u; i < mapSize; i++)
			{
				newMap[(i < firstBlock) ? (mapSize + i) : i] = oldMap[i];
			}
			if (oldMap != null)
			{
				Module1.Deallocate(oldMap, mapSize, 4u);
			}
			*(int*)((sbyte*)self + 4) = (int)newMap;
			*(int*)((sbyte*)self + 8) = (int)newSize;
		}
		uint off = first + count;
		int* slotMap = (int*)(*(int*)((sbyte*)self + 4));
		uint block = (off / perBlock) & (uint)(*(int*)((sbyte*)self + 8) - 1);
		if (slotMap[block] == 0)
		{
			slotMap[block] = (int)Module1.Allocate(perBlock, elemSize, true);
		}
		*(int*)((sbyte*)self + 16) = (int)(count + 1u);
		return Module1.DequeSlotAt(self, off, perBlock, elemSize);
	}

	/// <summary>Frees the blocks and the map and leaves the deque empty; the proxy stays.</summary>
	internal unsafe static void DequeFree(void* self, uint perBlock, uint elemSize)
	{
		int* map = (int*)(*(int*)((sbyte*)self + 4));
		uint mapSize = (uint)(*(int*)((sbyte*)self + 8));
		for (uint i = 0u; i < mapSize; i++)
		{
			if (map[i] != 0)
			{
				Module1.Deallocate((void*)map[i], perBlock, elemSize);
			}
		}
		if (map != null)
		{
			Module1.Deallocate(map, mapSize, 4u);
		}
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
		*(int*)((sbyte*)self + 12) = 0;
		*(int*)((sbyte*)self + 16) = 0;
	}

	/// <summary>The deque of files (4-byte elements, four to a block): element at pos.</summary>
	internal unsafe static TAudioFile** Subscript(std.deque_TAudioFilePtr* self, uint _Pos)
	{
		return (TAudioFile**)Module1.DequeSlotAt(self, (uint)(*(int*)((sbyte*)self + 12)) + _Pos, 4u, 4u);
	}

	internal unsafe static void Tidy(std.deque_TAudioFilePtr* self)
	{
		Module1.DequeFree(self, 4u, 4u);
	}

	/// <summary>The deque of wide strings (24-byte elements, one to a block): clear.</summary>
	internal unsafe static void Clear(std.deque_wstring* self)
	{
		uint count = Module1.Size(self);
		for (uint i = 0u; i < count; i++)
		{
			Module1.Tidy((std.wstring*)Module1.DequeSlotAt(self, (uint)(*(int*)((sbyte*)self + 12)) + i, 1u, 24u), true, 0u);
		}
		Module1.DequeFree(self, 1u, 24u);
	}

	internal unsafe static std.wstring* Front(std.deque_wstring* self)
	{
		return (std.wstring*)Module1.DequeSlotAt(self, (uint)(*(int*)((sbyte*)self + 12)), 1u, 24u);
	}

	internal unsafe static void PushBack(std.deque_wstring* self, std.wstring* _Val)
	{
		std.wstring* slot = (std.wstring*)Module1.DequePushBack(self, 1u, 24u);
		Module1.StringConstruct(slot, 2u);
		Module1.AddAssign(slot, _Val);
	}

	/// <summary>Dereferences a deque iterator: the proxy at +0 leads to the deque, +8 is the offset.</summary>
	internal unsafe static std.wstring* Dereference(std._Deque_const_iterator_wstring* self)
	{
		void* deque = (void*)(*(int*)(*(int*)self));
		return (std.wstring*)Module1.DequeSlotAt(deque, (uint)(*(int*)((sbyte*)self + 8)), 1u, 24u);
	}

	/// <summary>
	/// Moves a vector of elemSize-byte elements into new storage for at least count more.
	/// </summary>
	internal unsafe static void VectorGrow(void* self, uint _Count, uint elemSize)
	{
		uint first = (uint)(*(int*)self);
		uint size = (uint)((*(int*)((sbyte*)self + 4) - (int)first) / (int)elemSize);
		uint cap = (uint)((*(int*)((sbyte*)self + 8) - (int)first) / (int)elemSize);
		uint newCap = cap + (cap >> 1);
		if (newCap < size + _Count)
		{
			newCap = size + _Count;
		}
		byte* data = (byte*)Module1.Allocate(newCap, elemSize, true);
		if (first != 0u)
		{
			Module1.memmove(data, (void*)first, size * elemSize);
			Module1.Deallocate((void*)first, cap, elemSize);
		}
		*(int*)self = (int)data;
		*(int*)((sbyte*)self + 4) = (int)(data + size * elemSize);
		*(int*)((sbyte*)self + 8) = (int)(data + newCap * elemSize);
	}

	/// <summary>Adds an element at the back of a vector of 4-, 8- or 12-byte elements and returns it.</summary>
	internal unsafe static byte* VectorPushBack(void* self, uint elemSize)
	{
		if (*(int*)((sbyte*)self + 4) == *(int*)((sbyte*)self + 8))
		{
			Module1.VectorGrow(self, 1u, elemSize);
		}
		byte* slot = (byte*)(*(int*)((sbyte*)self + 4));
		*(int*)((sbyte*)self + 4) = (int)(slot + elemSize);
		return slot;
	}

	internal unsafe static void Reserve(std.vector_vector_TNoiseFramePos* self, uint _Count)
	{
		Module1.VectorGrow(self, _Count, 12u);
	}

	/// <summary>Copy-constructs a vector of 8-byte TNoiseFramePos.</summary>
	internal unsafe static std.vector_TNoiseFramePos* ConstructVector(std.vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _Right)
	{
		Module1.ConstructVector(self);
		uint count = Module1.Size(_Right);
		if (count != 0u)
		{
			Module1.VectorGrow(self, count, 8u);
			Module1.memmove((void*)(*(int*)self), (void*)(*(int*)_Right), count * 8u);
			*(int*)((sbyte*)self + 4) = *(int*)self + (int)(count * 8u);
		}
		return self;
	}

	/// <summary>
	/// Destroys a vector of elemSize-byte elements that each begin with a narrow string, and
	/// leaves it empty.
	/// </summary>
	internal unsafe static void VectorDestroyNamed(void* self, uint elemSize)
	{
		uint first = (uint)(*(int*)self);
		if (first == 0u)
		{
			return;
		}
		for (uint p = first; p != (uint)(*(int*)((sbyte*)self + 4)); p += elemSize)
		{
			Module1.StringDestroy((void*)p, 1u);
		}
		Module1.Deallocate((void*)first, (uint)(*(int*)((sbyte*)self + 8) - (int)first) / elemSize, elemSize);
		*(int*)self = 0;
		*(int*)((sbyte*)self + 4) = 0;
		*(int*)((sbyte*)self + 8) = 0;
	}

	/// <summary>Destroys a vector of narrow strings.</summary>
	internal unsafe static void Tidy(std.vector_string* self)
	{
		Module1.VectorDestroyNamed(self, 24u);
	}

	/// <summary>Inserts *_Val into a vector of int before _Where; the iterator to it goes to _It.</summary>
	internal unsafe static std.md* Emplace(std.me* self, std.md* _It, std.mb _Where, int* _Val)
	{
		int val = *_Val;
		uint index = (uint)((*(int*)&_Where - *(int*)self) >> 2);
		if (*(int*)((sbyte*)self + 4) == *(int*)((sbyte*)self + 8))
		{
			Module1.VectorGrow(self, 1u, 4u);
		}
		int* where = (int*)(*(int*)self) + index;
		int* last = (int*)(*(int*)((sbyte*)self + 4));
		Module1.memmove(where + 1, where, (uint)((byte*)last - (byte*)where));
		*where = val;
		*(int*)((sbyte*)self + 4) = (int)(last + 1);
		*(int*)_It = (int)where;
		return _It;
	}

	/// <summary>Copy-constructs a TValueTable: its name (a narrow string at +0) and its value at +24.</summary>
	internal unsafe static TValueTable* ValueTableCopyConstruct(TValueTable* self, TValueTable* _Right)
	{
		Module1.StringConstruct(self, 1u);
		Module1.Assign((std.basic_string_char*)self, (sbyte*)Module1.StringData(_Right, 1u), Module1.Size((std.basic_string_char*)_Right));
		*(int*)((sbyte*)self + 24) = *(int*)((sbyte*)_Right + 24);
		return self;
	}

	/// <summary>Destroys a vector of TValueTable.</summary>
	internal unsafe static void Tidy(std.vector_TValueTable* self)
	{
		Module1.VectorDestroyNamed(self, 28u);
	}

	internal unsafe static TValueTable* UninitializedCopy(TValueTable* _First, TValueTable* _Last, TValueTable* _Dest, std._Wrap_alloc_TValueTable* _Al)
	{
		for (; _First != _Last; _First = (TValueTable*)((sbyte*)_First + 28))
		{
			Module1.ValueTableCopyConstruct(_Dest, _First);
			_Dest = (TValueTable*)((sbyte*)_Dest + 28);
		}
		return _Dest;
	}

	internal unsafe static TPhaseGap* UninitializedMoveUnchecked(TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Dest, std._Wrap_alloc_TPhaseGap* _Al, std._General_ptr_iterator_tag _Tag1, std._Any_tag _Tag2)
	{
		uint byteCount = (uint)((sbyte*)_Last - (sbyte*)_First);
		Module1.memmove(_Dest, _First, byteCount);
		return (TPhaseGap*)((sbyte*)_Dest + (int)byteCount);
	}
}
