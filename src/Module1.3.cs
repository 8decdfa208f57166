using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Raw memmove from the C runtime. Counts are 32-bit byte counts, and overlapping source and
	/// destination are handled by memmove itself.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", EntryPoint = "memmove", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* memmove(void* destination, void* source, uint count);

	/// <summary>
	/// Growth rule: new capacity is the current size plus half of it, so a size of 10 gives 15. If
	/// that sum would pass MaxSize (1073741823), the candidate becomes 0 and the requested count is
	/// used instead.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.jm* self, uint _Count)
	{
		uint result = default(uint);
		// The size here is (word at +8 minus word at +0) shifted right by 2, which is the number
		// of 4-byte pointer slots between those two addresses.
		uint num = (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
		uint num2 = num >> 1;
		uint num3;
		// This test is written as a subtraction so it cannot wrap: 1073741823 - num2 < num holds
		// exactly when num + num2 would go over the limit.
		if (1073741823u - num2 < num)
		{
			num3 = 0u;
		}
		else
		{
			num3 = num2 + num;
		}

		result = num3;
		// The result is never below _Count, so one request is always served even when the 1.5x
		// step is smaller, and also when the overflow branch set the candidate to 0.
		result = ((num3 >= _Count) ? result : _Count);
		return result;
	}

	internal unsafe static uint MaxSize(std.jm* self)
	{
		return 1073741823u;
	}

	internal unsafe static uint Capacity(std.jm* self)
	{
		// Capacity counts 4-byte slots from the word at +4 to the word at +8. Size, by contrast,
		// measures from +0, so the two use different start words.
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 4) >> 2);
	}

	internal unsafe static std.ar* GetElementPointer(std.kd* self)
	{
		return auy((std.kf*)self);
	}

	/// <summary>
	/// Element sizes passed to afo and adt must match each other for a given container: 4 for
	/// pointer slots, 8 for proxies, 12 for gap records, and 24 for std.ar blocks.
	/// </summary>
	internal unsafe static void Deallocate(std.ki* self, std.ar** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static void Deallocate(std.kj* self, std.ar* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 24u);
	}

	/// <summary>
	/// The count is in elements of 24 bytes, so a count of 3 requests 72 bytes. The true flag is
	/// passed on every adt call in this file.
	/// </summary>
	internal unsafe static std.ar* Allocate(std.kj* self, uint _Count)
	{
		return (std.ar*)adt(_Count, 24u, true);
	}

	internal unsafe static uint* GetMySize(std.ju* self)
	{
		return (uint*)((nint)self + 16);
	}

	internal unsafe static uint* GetMySizeConst(std.ju* self)
	{
		return (uint*)((nint)self + 16);
	}

	internal unsafe static uint* GetMyOffset(std.ju* self)
	{
		return (uint*)((nint)self + 12);
	}

	internal unsafe static uint* GetMapSize(std.ju* self)
	{
		return (uint*)((nint)self + 8);
	}

	internal unsafe static std.ar*** GetMap(std.ju* self)
	{
		return (std.ar***)((nint)self + 4);
	}

	internal unsafe static std.kj* GetAllocator(std.ju* self)
	{
		return (std.kj*)self;
	}

	internal unsafe static void OrphanAll(std.ju* self)
	{
	}

	/// <summary>
	/// Frees the 8-byte proxy held in the first word and then clears that word, so a second call
	/// passes null rather than the old pointer.
	/// </summary>
	internal unsafe static void FreeProxy(std.ju* self)
	{
		afo(*(void**)self, 1u, 8u);
		*(void**)self = null;
	}

	/// <summary>
	/// The block index comes from masking with (map size - 1), so this is only correct while the
	/// map size at +8 is a power of two. With a map size of 8, offset 13 gives block 5.
	/// </summary>
	internal unsafe static uint GetBlock(std.ju* self, uint _Off)
	{
		return (uint)(*(int*)((nint)self + 8) - 1) & _Off;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmpty(std.jn* self)
	{
		// Emptiness is judged only by the element count at +16. The offset and map are not looked
		// at.
		return (byte)((*(int*)((nint)self + 16) == 0) ? 1u : 0u) != 0;
	}

	internal unsafe static std.kn* GetData(std.jv* self)
	{
		return (std.kn*)self;
	}

	internal unsafe static std.jw* GetAllocator(std.df* self)
	{
		return (std.jw*)self;
	}

	internal unsafe static void Deallocate(std.jw* self, TEncoderBase** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static void OrphanAll(std.cu* self)
	{
	}

	/// <summary>
	/// Same growth rule as the 4-byte overload above. A size of 4 grows to 6, and a request larger
	/// than the candidate wins.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.cp* self, uint _Count)
	{
		uint result = default(uint);
		uint num = (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
		uint num2 = num >> 1;
		uint num3;
		if (1073741823u - num2 < num)
		{
			num3 = 0u;
		}
		else
		{
			num3 = num2 + num;
		}

		result = num3;
		result = ((num3 >= _Count) ? result : _Count);
		return result;
	}

	internal unsafe static void OrphanRange(std.cp* self, TEncoderBase** _First, TEncoderBase** _Last)
	{
	}

	internal unsafe static uint MaxSize(std.cp* self)
	{
		return 1073741823u;
	}

	internal unsafe static uint Capacity(std.cp* self)
	{
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 4) >> 2);
	}

	/// <summary>
	/// Advances the position counter at +8 by one and returns the same iterator so calls can be
	/// chained.
	/// </summary>
	internal unsafe static std.ct* Increment(std.ct* self)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
		return self;
	}

	internal unsafe static void Deallocate(std.cv* self, TAudioFile** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	/// <summary>
	/// Same proxy release as the overload above: free one 8-byte block, then null the stored
	/// pointer.
	/// </summary>
	internal unsafe static void FreeProxy(std.cy* self)
	{
		afo(*(void**)self, 1u, 8u);
		*(void**)self = null;
	}

	/// <summary>
	/// Removing the last element also resets the offset at +12 to 0, so an empty queue always
	/// restarts at offset 0. The count must be nonzero before this call, because at 0 it would drop
	/// to -1.
	/// </summary>
	internal unsafe static void PopBack(std.cq* self)
	{
		int num = *(int*)((nint)self + 16) - 1;
		*(int*)((nint)self + 16) = num;
		if (num == 0)
		{
			*(int*)((nint)self + 12) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmpty(std.cq* self)
	{
		return (byte)((*(int*)((nint)self + 16) == 0) ? 1u : 0u) != 0;
	}

	internal unsafe static std.jz* GetAllocator(std.kp* self)
	{
		return (std.jz*)self;
	}

	internal unsafe static void Deallocate(std.jz* self, TPhaseGap* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 12u);
	}

	internal unsafe static std.kq* GetData(std.jy* self)
	{
		return (std.kq*)self;
	}

	internal unsafe static std.kq* GetDataConst(std.jy* self)
	{
		return (std.kq*)self;
	}

	/// <summary>
	/// The same 1.5x rule for 12-byte elements: size is the byte span divided by 12, and the
	/// ceiling is 357913941 (about 2^32 / 12). For example, 8 elements grow to 12.
	/// </summary>
	internal unsafe static uint CalculateGrowth(std.jo* self, uint _Count)
	{
		uint result = default(uint);
		uint num = (uint)((*(int*)((nint)self + 8) - (int)(*(int*)self)) / 12);
		uint num2 = num >> 1;
		uint num3;
		// The subtraction form keeps the overflow test from wrapping the unsigned arithmetic
		// against the 12-byte element limit.
		if (357913941u - num2 < num)
		{
			num3 = 0u;
		}
		else
		{
			num3 = num2 + num;
		}

		result = num3;
		result = ((num3 >= _Count) ? result : _Count);
		return result;
	}

	internal unsafe static uint MaxSize(std.jo* self)
	{
		return 357913941u;
	}

	internal unsafe static uint Capacity(std.jo* self)
	{
		// Slots left, measured from the word at +4 to the word at +8, divided by the 12-byte
		// element size.
		return (uint)((*(int*)((nint)self + 8) - *(int*)((nint)self + 4)) / 12);
	}

	internal unsafe static void Deallocate(std.kr* self, std.jq* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 12u);
	}

	internal unsafe static std.jq** GetMyEnd(std.kb* self)
	{
		return (std.jq**)((nint)self + 8);
	}

	internal unsafe static std.kt* GetData(std.kb* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static std.kt* GetDataConst(std.kb* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static std.kr* GetAllocator(std.kb* self)
	{
		return (std.kr*)self;
	}

	/// <summary>
	/// Only the char pointer is stored. The string container argument is not recorded.
	/// </summary>
	internal unsafe static std.ji* ConstructIterator(std.ji* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)self = _Parg;
		return self;
	}

	internal unsafe static char* Address(std.bs* self, char* _Val)
	{
		return _Val;
	}

	internal unsafe static char* Unfancy(char* _Val)
	{
		return _Val;
	}

	internal unsafe static void Deallocate(std.kv* self, std._Container_proxy* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 8u);
	}

	internal unsafe static std._Container_proxy* Allocate(std.kv* self, uint _Count)
	{
		return (std._Container_proxy*)adt(_Count, 8u, true);
	}

	internal unsafe static std._Container_proxy* Address(std.kv* self, std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal unsafe static std.kh* GetData(std.kg* self)
	{
		return (std.kh*)self;
	}

	internal unsafe static std.kh* GetDataConst(std.kg* self)
	{
		return (std.kh*)self;
	}

	internal unsafe static uint MaxSize(std.js* self, std._Nil nil)
	{
		return 1073741823u;
	}

	internal unsafe static TClickNoiseChecker** Allocate(std.js* self, uint _Count)
	{
		return (TClickNoiseChecker**)adt(_Count, 4u, true);
	}

	internal unsafe static TClickNoiseChecker*** GetMyEnd(std.jr* self)
	{
		return (TClickNoiseChecker***)((nint)self + 8);
	}

	internal unsafe static std.js* GetAllocator(std.jr* self)
	{
		return (std.js*)self;
	}

	internal unsafe static uint Size(std.jm* self)
	{
		return (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
	}

	internal unsafe static void Deallocate(std.kw* self, TClickNoiseChecker** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static std.kj* GetAllocator(std.kc* self)
	{
		return (std.kj*)self;
	}

	/// <summary>
	/// Moves the offset at +8 back by _Off. Nothing stops it from going below zero.
	/// </summary>
	internal unsafe static std.kd* SubtractAssign(std.kd* self, int _Off)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) - _Off;
		return self;
	}

	/// <summary>
	/// Same power-of-two masking as the overload above. A map size of 0 would produce an all-ones
	/// mask.
	/// </summary>
	internal unsafe static uint GetBlock(std.ke* self, uint _Off)
	{
		return (uint)(*(int*)((nint)self + 8) - 1) & _Off;
	}

	internal unsafe static std.ar** Allocate(std.ki* self, uint _Count)
	{
		return (std.ar**)adt(_Count, 4u, true);
	}

	internal unsafe static void Deallocate(std.kx* self, std.ar** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static std.ke* GetData(std.ju* self)
	{
		return (std.ke*)self;
	}

	internal unsafe static std.ke* GetDataConst(std.ju* self)
	{
		return (std.ke*)self;
	}

	internal unsafe static std._Container_proxy** GetProxy(std.ju* self)
	{
		return (std._Container_proxy**)self;
	}

	/// <summary>
	/// The limit for 24-byte std.ar elements is 178956970, which is about 2^32 / 24.
	/// </summary>
	internal unsafe static uint MaxSize(std.jn* self)
	{
		return 178956970u;
	}

	internal unsafe static std.ar* Allocate(std.ky* self, uint _Count)
	{
		return (std.ar*)adt(_Count, 24u, true);
	}

	internal unsafe static void Deallocate(std.ky* self, std.ar* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 24u);
	}

	internal unsafe static std.kn* GetData(std.kz* self)
	{
		return (std.kn*)self;
	}

	internal unsafe static uint MaxSize(std.jw* self, std._Nil nil)
	{
		return 1073741823u;
	}

	internal unsafe static TEncoderBase** Allocate(std.jw* self, uint _Count)
	{
		return (TEncoderBase**)adt(_Count, 4u, true);
	}

	internal unsafe static TEncoderBase*** GetMyEnd(std.cu* self)
	{
		return (TEncoderBase***)((nint)self + 8);
	}

	internal unsafe static std.jw* GetAllocator(std.cu* self)
	{
		return (std.jw*)self;
	}

	internal unsafe static uint Size(std.cp* self)
	{
		return (uint)(*(int*)((nint)self + 8) - (int)(*(int*)self) >> 2);
	}

	internal unsafe static void Deallocate(std.la* self, TEncoderBase** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static std._Container_proxy** GetProxy(std.cy* self)
	{
		return (std._Container_proxy**)self;
	}

	internal unsafe static void Deallocate(std.de* self, TAudioFile** _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 4u);
	}

	internal unsafe static std.kq* GetData(std.kp* self)
	{
		return (std.kq*)self;
	}

	internal unsafe static std.kq* GetDataConst(std.kp* self)
	{
		return (std.kq*)self;
	}

	internal unsafe static uint MaxSize(std.jz* self, std._Nil nil)
	{
		return 357913941u;
	}

	internal unsafe static TPhaseGap* Allocate(std.jz* self, uint _Count)
	{
		return (TPhaseGap*)adt(_Count, 12u, true);
	}

	internal unsafe static TPhaseGap** GetMyEnd(std.jy* self)
	{
		return (TPhaseGap**)((nint)self + 8);
	}

	internal unsafe static std.jz* GetAllocator(std.jy* self)
	{
		return (std.jz*)self;
	}

	internal unsafe static uint Size(std.jo* self)
	{
		return (uint)((*(int*)((nint)self + 8) - (int)(*(int*)self)) / 12);
	}

	internal unsafe static void Deallocate(std.lb* self, TPhaseGap* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 12u);
	}

	internal unsafe static std.kt* GetData(std.lc* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static std.kt* GetDataConst(std.lc* self)
	{
		return (std.kt*)self;
	}

	internal unsafe static std.kr* GetAllocator(std.lc* self)
	{
		return (std.kr*)self;
	}

	internal unsafe static void Deallocate(std.ld* self, std.jq* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 12u);
	}

	internal unsafe static std.jk* ConstructIterator(std.jk* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)self = _Parg;
		return self;
	}

	internal unsafe static std._Container_proxy* Unfancy(std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal unsafe static std._Container_proxy* Allocate(std.lf* self, uint _Count)
	{
		return (std._Container_proxy*)adt(_Count, 8u, true);
	}

	internal unsafe static void Deallocate(std.lf* self, std._Container_proxy* _Ptr, uint _Count)
	{
		afo(_Ptr, _Count, 8u);
	}

	internal unsafe static std.js* GetAllocator(std.kg* self)
	{
		return (std.js*)self;
	}

	internal unsafe static uint TraitsMaxSize(std.kw* _Al)
	{
		return 1073741823u;
	}

	internal unsafe static TClickNoiseChecker** Allocate(std.kw* self, uint _Count)
	{
		return (TClickNoiseChecker**)adt(_Count, 4u, true);
	}

	internal unsafe static std.ke* GetData(std.kc* self)
	{
		return (std.ke*)self;
	}

	internal unsafe static std.ke* GetDataConst(std.kc* self)
	{
		return (std.ke*)self;
	}

	/// <summary>
	/// Moves the offset at +8 forward by _Off elements. It does no bounds check and does not wrap
	/// back to the block map.
	/// </summary>
	internal unsafe static std.kd* AddAssign(std.kd* self, int _Off)
	{
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) + _Off;
		return self;
	}

	internal unsafe static std.ar** Allocate(std.kx* self, uint _Count)
	{
		return (std.ar**)adt(_Count, 4u, true);
	}

	internal unsafe static uint MaxSize(std.kj* self, std._Nil nil)
	{
		return 178956970u;
	}

	internal unsafe static std.kj* GetAllocatorConst(std.ju* self)
	{
		return (std.kj*)self;
	}

	internal unsafe static std.jw* GetAllocatorConst(std.df* self)
	{
		return (std.jw*)self;
	}

	internal unsafe static uint TraitsMaxSize(std.la* _Al)
	{
		return 1073741823u;
	}

	internal unsafe static TEncoderBase** Allocate(std.la* self, uint _Count)
	{
		return (TEncoderBase**)adt(_Count, 4u, true);
	}

	internal unsafe static std.jz* GetAllocatorConst(std.kp* self)
	{
		return (std.jz*)self;
	}

	internal unsafe static uint TraitsMaxSize(std.lb* _Al)
	{
		return 357913941u;
	}

	internal unsafe static TPhaseGap* Allocate(std.lb* self, uint _Count)
	{
		return (TPhaseGap*)adt(_Count, 12u, true);
	}

	internal unsafe static uint MaxSize(std.kw* self)
	{
		return 1073741823u;
	}

	internal unsafe static std.kj* GetAllocatorConst(std.kc* self)
	{
		return (std.kj*)self;
	}

	/// <summary>
	/// Copies the first word of _Pdeque into this iterator. A null _Pdeque leaves the iterator
	/// unchanged.
	/// </summary>
	internal unsafe static void Adopt(std.kf* self, std.ke* _Pdeque)
	{
		if (_Pdeque != null)
		{
			*(int*)self = *(int*)_Pdeque;
		}
	}

	internal unsafe static uint TraitsMaxSize(std.ky* _Al)
	{
		return 178956970u;
	}

	internal unsafe static uint MaxSize(std.la* self)
	{
		return 1073741823u;
	}

	internal unsafe static uint MaxSize(std.lb* self)
	{
		return 357913941u;
	}

	internal unsafe static uint MaxSize(std.ky* self)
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
	/// Copies one 4-byte pointer value into the slot. The write is skipped when _Ptr is null, but
	/// value is still read as given and must be valid.
	/// </summary>
	internal unsafe static void Construct(std.js* self, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static std.ar* Move(std.ar* _Arg)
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

	internal unsafe static void Construct(std.jw* self, TEncoderBase** _Ptr, TEncoderBase** value)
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

	/// <summary>
	/// Zeroes the three words at +0, +4 and +8, which gives an empty vector: begin, last and end
	/// are all null, so both size and capacity are 0.
	/// </summary>
	internal unsafe static std.kg* ConstructPair(std.kg* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void DestroyRange(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, std.js* _Al)
	{
	}

	internal unsafe static std.ki* ConvertAllocator(std.ki* self, std.kj* _Right)
	{
		return self;
	}

	internal unsafe static std.ar** Unfancy(std.ar** _Val)
	{
		return _Val;
	}

	internal unsafe static void Destroy(std.kj* self, std.ar** _Ptr)
	{
	}

	internal unsafe static std.ar* ToAddress(std.ar* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.df* ConstructPair(std.df* self, std._Zero_then_variadic_args_t tag)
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

	internal unsafe static void Destroy(std.cv* self, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static std.kp* ConstructPair(std.kp* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void DestroyRange(TPhaseGap* _First, TPhaseGap* _Last, std.jz* _Al)
	{
	}

	internal unsafe static std.lc* ConstructPair(std.lc* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Walks the range in 12-byte steps and calls bcb on each element. The loop is skipped when
	/// _First equals _Last, and _Last must lie a whole number of 12-byte steps past _First, or the
	/// loop never stops.
	/// </summary>
	internal unsafe static void DestroyRange(std.jq* _First, std.jq* _Last, std.kr* _Al)
	{
		std.jq* ptr = _First;
		if (ptr != _Last)
		{
			do
			{
				bcb(ptr);
				ptr = (std.jq*)((nint)ptr + 12);
			}
			while ((IntPtr)ptr != (IntPtr)_Last);
		}
	}

	internal unsafe static void VerifyRange(std.bs* _Left, std.bs* _Right)
	{
	}

	/// <summary>
	/// Moves pointer elements with a raw memmove of the byte span. Overlapping ranges are allowed,
	/// and no per-element construction runs. It returns the end of the destination range.
	/// </summary>
	internal unsafe static TClickNoiseChecker** Umove(std.jm* self, TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Ptr)
	{
		// The byte count is _Last minus _First. An empty range gives 0 and copies nothing, and the
		// range must satisfy _Last >= _First.
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Ptr, _First, num);
		return (TClickNoiseChecker**)((nint)_Ptr + (int)num);
	}

	internal unsafe static std.kv* ConvertAllocator(std.kv* self, std.kj* _Right)
	{
		return self;
	}

	internal unsafe static void Destroy(std.kv* self, std._Container_proxy* _Ptr)
	{
	}

	/// <summary>
	/// Bulk byte move of pointer slots. This is valid only because the elements are plain pointers
	/// that need no construct or destroy step.
	/// </summary>
	internal unsafe static std.ar** UninitializedMove(std.ar** _First, std.ar** _Last, std.ar** _Dest, std.ki* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (std.ar**)((nint)_Dest + (int)num);
	}

	internal unsafe static void DestroyRange(std.ar** _First, std.ar** _Last, std.ki* _Al)
	{
	}

	internal unsafe static TEncoderBase** Umove(std.cp* self, TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Ptr)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Ptr, _First, num);
		return (TEncoderBase**)((nint)_Ptr + (int)num);
	}

	internal unsafe static void DestroyRange(TEncoderBase** _First, TEncoderBase** _Last, std.jw* _Al)
	{
	}

	internal unsafe static std.kv* ConvertAllocator(std.kv* self, std.cv* _Right)
	{
		return self;
	}

	internal unsafe static std._Container_proxy* ToAddress(std._Container_proxy* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void Destroy(std.cv* self, TAudioFile** _Ptr)
	{
	}

	/// <summary>
	/// 12-byte TPhaseGap elements are not bulk-copied here. The move goes through bbu with the
	/// general-iterator tag.
	/// </summary>
	internal unsafe static TPhaseGap* Umove(std.jo* self, TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Ptr)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		return bbu(_First, _Last, _Ptr, (std.jz*)self, iteratorTag, anyTag);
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
	/// The same three-word zeroing. It must run before the Size and Capacity helpers read these
	/// words.
	/// </summary>
	internal unsafe static std.kh* ConstructVectorData(std.kh* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std.js* ConstructAllocator(std.js* self)
	{
		return self;
	}

	internal unsafe static std.kj* ConstructAllocator(std.kj* self)
	{
		return self;
	}

	internal unsafe static std.cz* ConstructVectorData(std.cz* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std.jw* ConstructAllocator(std.jw* self)
	{
		return self;
	}

	internal unsafe static std.cv* ConstructAllocator(std.cv* self)
	{
		return self;
	}

	internal unsafe static std.kq* ConstructVectorData(std.kq* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std.jz* ConstructAllocator(std.jz* self)
	{
		return self;
	}

	internal unsafe static std.kt* ConstructVectorData(std.kt* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std.kr* ConstructAllocator(std.kr* self)
	{
		return self;
	}

	internal unsafe static std.kw* ConstructAllocator(std.kw* self)
	{
		return self;
	}

	internal unsafe static std.ky* ConstructAllocator(std.ky* self)
	{
		return self;
	}

	internal unsafe static std.la* ConstructAllocator(std.la* self)
	{
		return self;
	}

	internal unsafe static std.de* ConstructAllocator(std.de* self)
	{
		return self;
	}

	internal unsafe static std.lb* ConstructAllocator(std.lb* self)
	{
		return self;
	}

	internal unsafe static std.ld* ConstructAllocator(std.ld* self)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqual(std.jk* self, std.jk* _Right)
	{
		// Equality compares only the stored char pointers.
		return (byte)(*(int*)self == *(int*)_Right ? 1u : 0u) != 0;
	}

	/// <summary>
	/// The byte distance is shifted right by 1 to count 2-byte chars, so pointers 10 bytes apart
	/// give 5.
	/// </summary>
	internal unsafe static int Difference(std.jk* self, std.jk* _Right)
	{
		return *(int*)self - *(int*)_Right >> 1;
	}

	/// <summary>
	/// Same 2-byte char distance as above, taken between the two iterator kinds.
	/// </summary>
	internal unsafe static int Difference(std.ji* self, std.jk* _Right)
	{
		return *(int*)self - *(int*)_Right >> 1;
	}

	internal unsafe static char* GetPointer(std.ji* self)
	{
		return *(char**)self;
	}

	internal unsafe static void Compat(std.jk* self, std.jk* other)
	{
	}

	internal unsafe static char* GetPointer(std.jk* self)
	{
		return *(char**)self;
	}

	internal unsafe static void TraitsConstruct(std.kw* _Al, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void TraitsConstruct(std.la* _Al, TEncoderBase** _Ptr, TEncoderBase** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void DestroyRange(TClickNoiseChecker** first, TClickNoiseChecker** last, std.js* allocator, std.co tag)
	{
	}

	internal unsafe static std.kj* Move(std.kj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kx* ConvertAllocator(std.kx* self, std.ky* source)
	{
		return self;
	}

	internal unsafe static void TraitsDestroy(std.ky* _Al, std.ar** _Ptr)
	{
	}

	internal unsafe static void TraitsDestroy(std.de* _Al, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static void DestroyRange(TPhaseGap* first, TPhaseGap* last, std.jz* allocator, std.co tag)
	{
	}

	/// <summary>
	/// The tagged overload runs the same 12-byte per-element loop as the untagged one.
	/// </summary>
	internal unsafe static void DestroyRange(std.jq* _First, std.jq* _Last, std.kr* _Al, std.f tag)
	{
		std.jq* ptr = _First;
		if (ptr != _Last)
		{
			do
			{
				bcb(ptr);
				ptr = (std.jq*)((nint)ptr + 12);
			}
			while ((IntPtr)ptr != (IntPtr)_Last);
		}
	}

	internal unsafe static void VerifyRange(std.bs* _Left, std.bs* _Right, std.co tag)
	{
	}

	internal unsafe static TClickNoiseChecker** UninitializedMove(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std.js* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (TClickNoiseChecker**)((nint)_Dest + (int)num);
	}

	internal unsafe static std.lf* ConvertAllocator(std.lf* self, std.ky* source)
	{
		return self;
	}

	internal unsafe static void TraitsDestroy(std.lf* _Al, std._Container_proxy* _Ptr)
	{
	}

	internal unsafe static std.ar** Unwrap(std.ar** _Src)
	{
		return _Src;
	}

	internal unsafe static std.ar** UninitializedMoveUnchecked(std.ar** _First, std.ar** _Last, std.ar** _Dest, std.ki* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (std.ar**)((nint)_Dest + (int)num);
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest itself, not the stored value.
	/// </summary>
	internal unsafe static std.ar*** StorePointer(std.ar*** _Dest, std.ar** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void DestroyRange(std.ar** first, std.ar** last, std.ki* allocator, std.co tag)
	{
	}

	internal unsafe static TEncoderBase** UninitializedMove(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std.jw* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (TEncoderBase**)((nint)_Dest + (int)num);
	}

	internal unsafe static void DestroyRange(TEncoderBase** first, TEncoderBase** last, std.jw* allocator, std.co tag)
	{
	}

	internal unsafe static std.lf* ConvertAllocator(std.lf* self, std.de* source)
	{
		return self;
	}

	internal unsafe static std._Container_proxy* Move(std._Container_proxy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void TraitsDestroy(std.de* _Al, TAudioFile** _Ptr)
	{
	}

	/// <summary>
	/// Same path as Umove for TPhaseGap: elementwise transfer through bbu rather than memmove.
	/// </summary>
	internal unsafe static TPhaseGap* UninitializedMove(TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Dest, std.jz* _Al)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		return bbu(_First, _Last, _Dest, _Al, iteratorTag, anyTag);
	}

	internal unsafe static std.bs* CopyConstruct(std.bs* self, std.bs* _Right)
	{
		return self;
	}

	internal unsafe static void Construct(std.kw* self, TClickNoiseChecker** _Ptr, TClickNoiseChecker** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void Construct(std.la* self, TEncoderBase** _Ptr, TEncoderBase** value)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)value;
		}
	}

	internal unsafe static void Destroy(std.ky* self, std.ar** _Ptr)
	{
	}

	internal unsafe static void Destroy(std.de* self, TAudioFile*** _Ptr)
	{
	}

	internal unsafe static std.jq* ToAddress(std.jq* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Unlike the other Destroy overloads, this one does real work by calling bcb on the 12-byte
	/// element.
	/// </summary>
	internal unsafe static void Destroy(std.kr* self, std.jq* _Ptr)
	{
		bcb(_Ptr);
	}

	internal unsafe static TClickNoiseChecker** Unwrap(TClickNoiseChecker** _Src)
	{
		return _Src;
	}

	internal unsafe static TClickNoiseChecker** UninitializedMoveUnchecked(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std.js* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (TClickNoiseChecker**)((nint)_Dest + (int)num);
	}

	internal unsafe static TClickNoiseChecker*** StorePointer(TClickNoiseChecker*** _Dest, TClickNoiseChecker** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void Destroy(std.lf* self, std._Container_proxy* _Ptr)
	{
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* ConstructTag(std._Really_trivial_ptr_iterator_tag* self, std.ar*** first, std.ar*** last)
	{
		return self;
	}

	internal unsafe static std.ar** UninitializedMoveUnchecked(std.ar** _First, std.ar** _Last, std.ar** _Dest, std.ki* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.co tag)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (std.ar**)((nint)_Dest + (int)num);
	}

	internal unsafe static TEncoderBase** Unwrap(TEncoderBase** _Src)
	{
		return _Src;
	}

	internal unsafe static TEncoderBase** UninitializedMoveUnchecked(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std.jw* _Al)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, num);
		return (TEncoderBase**)((nint)_Dest + (int)num);
	}

	internal unsafe static TEncoderBase*** StorePointer(TEncoderBase*** _Dest, TEncoderBase** _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static void Destroy(std.de* self, TAudioFile** _Ptr)
	{
	}

	internal unsafe static TPhaseGap* Unwrap(TPhaseGap* _Src)
	{
		return _Src;
	}

	internal unsafe static TPhaseGap* UninitializedMoveUnchecked(TPhaseGap* _First, TPhaseGap* _Last, TPhaseGap* _Dest, std.jz* _Al)
	{
		std._Any_tag anyTag = default(std._Any_tag);
		std._General_ptr_iterator_tag iteratorTag = default(std._General_ptr_iterator_tag);
		return bbu(_First, _Last, _Dest, _Al, iteratorTag, anyTag);
	}

	internal unsafe static TPhaseGap** StorePointer(TPhaseGap** _Dest, TPhaseGap* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static std._Any_tag* ConstructTag(std._Any_tag* self, std.co* source)
	{
		return self;
	}

	internal unsafe static void TraitsDestroy(std.ld* _Al, std.jq* _Ptr)
	{
		bcb(_Ptr);
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* ConstructTag(std._Really_trivial_ptr_iterator_tag* self, TClickNoiseChecker*** first, TClickNoiseChecker*** last)
	{
		return self;
	}
}
