using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static TClickNoiseChecker** bbp(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest, std._Wrap_alloc_TClickNoiseCheckerPtr* _Unused1, std._Really_trivial_ptr_iterator_tag _Unused2, std.true_type _Unused3)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TClickNoiseChecker**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std.wstring** bbq(std.wstring** _First, std.wstring** _Last, std.wstring** _Dest)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (std.wstring**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std._Really_trivial_ptr_iterator_tag* bbr(std._Really_trivial_ptr_iterator_tag* _Tag, TEncoderBase*** _First, TEncoderBase*** _Last)
	{
		return _Tag;
	}

	internal unsafe static TEncoderBase** bbs(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest, std._Wrap_alloc_TEncoderBasePtr* _Unused1, std._Really_trivial_ptr_iterator_tag _Unused2, std.true_type _Unused3)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TEncoderBase**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static std._Trivially_copyable_ptr_iterator_tag* bbt(std._Trivially_copyable_ptr_iterator_tag* _Tag, TPhaseGap** _First, TPhaseGap** _Last)
	{
		return _Tag;
	}

	internal unsafe static TPhaseGap* bbv(TPhaseGap* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void bbw(std.allocator_vector_TNoiseFramePos* _Al, std.vector_TNoiseFramePos* _Ptr)
	{
		Module1.bcb(_Ptr);
	}

	internal unsafe static TClickNoiseChecker** bbx(TClickNoiseChecker** _First, TClickNoiseChecker** _Last, TClickNoiseChecker** _Dest)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TClickNoiseChecker**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static TEncoderBase** bby(TEncoderBase** _First, TEncoderBase** _Last, TEncoderBase** _Dest)
	{
		uint byteCount = (uint)((int)((sbyte*)_Last - (sbyte*)_First));
		Module1.memmove((void*)_Dest, (void*)_First, byteCount);
		return (TEncoderBase**)((sbyte*)_Dest + (int)byteCount);
	}

	internal unsafe static void* bbz(std.vector_TNoiseFramePos* _This, uint _Flags)
	{
		Module1.bcb(_This);
		if ((_Flags & 1U) != 0U)
		{
			Module1.delete((void*)_This, 12u);
		}
		return (void*)_This;
	}

	internal unsafe static void bca(std.vector_TNoiseFramePos* _Left)
	{
		Module1.bcb(_Left);
	}

	internal unsafe static void bcb(std.vector_TNoiseFramePos* _This)
	{
		uint first = (uint)(*(int*)_This);
		if (first != 0U)
		{
			Module1.afo((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)_This + 8)) - first) >> 3), 8u);
			*(int*)_This = 0;
			*(int*)((sbyte*)_This + 4) = 0;
			*(int*)((sbyte*)_This + 8) = 0;
		}
	}

	internal unsafe static void bcc(std._Wrap_alloc_TNoiseFramePos* _Al, TNoiseFramePos* _Ptr, uint _Count)
	{
		Module1.afo(_Ptr, _Count, 8U);
	}

	internal unsafe static TNoiseFramePos** bcd(std._Vector_alloc_TNoiseFramePos* _This)
	{
		return (TNoiseFramePos**)((sbyte*)_This + 8);
	}

	internal unsafe static TNoiseFramePos** cbc(std._Vector_alloc_TNoiseFramePos* _This)
	{
		return (TNoiseFramePos**)((sbyte*)_This + 4);
	}

	internal unsafe static TNoiseFramePos** cbd(std._Vector_alloc_TNoiseFramePos* _This)
	{
		return (TNoiseFramePos**)_This;
	}

	internal unsafe static std._Wrap_alloc_TNoiseFramePos* bce(std._Vector_alloc_TNoiseFramePos* _This)
	{
		return (std._Wrap_alloc_TNoiseFramePos*)_This;
	}

	internal unsafe static void bcf(std._Vector_alloc_TNoiseFramePos* _This)
	{
	}

	internal unsafe static void bcg(std.vector_TNoiseFramePos* _This, TNoiseFramePos* _First, TNoiseFramePos* _Last)
	{
	}

	internal unsafe static std._Wrap_alloc_TNoiseFramePos* bch(std._Compressed_pair_Vector_val_TNoiseFramePos* _This)
	{
		return (std._Wrap_alloc_TNoiseFramePos*)_This;
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* cbq(std._Vector_alloc_TNoiseFramePos* _Left)
	{
		return (std._Vector_val_TNoiseFramePos*)_Left;
	}

	internal unsafe static void bci(std.allocator_TNoiseFramePos* _Al, TNoiseFramePos* _Ptr, uint _Count)
	{
		Module1.afo(_Ptr, _Count, 8U);
	}

	internal unsafe static std._Vector_val_TNoiseFramePos* ccb(std._Compressed_pair_Vector_val_TNoiseFramePos* _Left)
	{
		return (std._Vector_val_TNoiseFramePos*)_Left;
	}

	internal unsafe static void bcj(TNoiseFramePos* _First, TNoiseFramePos* _Last, std._Wrap_alloc_TNoiseFramePos* _Al)
	{
	}

	internal unsafe static void bck(TNoiseFramePos* _First, TNoiseFramePos* _Last, std._Wrap_alloc_TNoiseFramePos* _Al, std.true_type _Tag)
	{
	}

	internal unsafe static std._Container_base12* aki(std._Container_base12* _This)
	{
		*(int*)_This = 0;
		return _This;
	}

	internal unsafe static std._Container_proxy* bcl(std._Container_proxy* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		return _This;
	}

	internal unsafe static void bcm(std._Container_base12* _This)
	{
	}

	internal unsafe static void bcn(std._Container_base0* _This)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bco(std.basic_string_char* _This, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			sbyte* data;
			uint capacity = (uint)(*(int*)((sbyte*)_This + 20));
			sbyte* start;
			if (16u <= capacity)
			{
				start = (sbyte*)(*(int*)_This);
			}
			else
			{
				start = (sbyte*)_This;
			}
			if (_Ptr >= start)
			{
				if (16u <= capacity)
				{
					data = (sbyte*)(*(int*)_This);
				}
				else
				{
					data = (sbyte*)_This;
				}
				int size = *(int*)((sbyte*)_This + 16);
				if (data + size > _Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal unsafe static uint bcp(sbyte* _First)
	{
		sbyte* ptr;
		uint result;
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

	internal unsafe static std.basic_string_char* aed(std.basic_string_char* _This, sbyte* _Ptr)
	{
		sbyte* ptr;
		uint length;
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
		return Module1.aed(_This, _Ptr, length);
	}

	internal unsafe static char* wcstok(char* _String, char* _Delimiter)
	{
		return Module1.wcstok(_String, _Delimiter, null);
	}

	internal unsafe static char* bcq(std.wstring* _This, uint _Off)
	{
		uint capacity = (uint)(*(int*)((sbyte*)_This + 20));
		char* data;
		if (8u <= capacity)
		{
			data = (char*)(*(int*)_This);
		}
		else
		{
			data = (char*)_This;
		}
		return (char*)((sbyte*)data + (int)(_Off * 2u));
	}

	internal unsafe static uint bcr(std.wstring* _This)
	{
		return (uint)(*(int*)((sbyte*)_This + 16));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcs(std.allocator_wchar* _Left, std.allocator_wchar* _Right)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bct(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bcu(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
		return false;
	}

	internal unsafe static void bcv(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right, std.false_type _Tag)
	{
	}

	internal unsafe static void bcv(std._Wrap_alloc_wchar* _Left, std._Wrap_alloc_wchar* _Right)
	{
	}

	internal unsafe static void bcw(std._String_alloc_wchar* _This, std._Wrap_alloc_wchar* _Al)
	{
	}

	internal unsafe static std.wstring* ajp(std.wstring* _This, std.wstring* _Right)
	{
		return Module1.ajp(_This, _Right, 0u, uint.MaxValue);
	}

	internal unsafe static std.wstring* cax(std.wstring* _This, std.wstring* _Right)
	{
		if (_This != _Right)
		{
			Module1.ajp(_This, _Right, 0u, uint.MaxValue);
		}
		return _This;
	}

	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	internal unsafe static char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
	{
		char* ptr = _S;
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

	internal unsafe static char* afu(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		uint remaining = _Count;
		char* ptr = _First;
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

	internal unsafe static void bcx(std.wstring* _This, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		if (_Count == 1u)
		{
			char* data;
			if (8u <= (uint)(*(int*)((sbyte*)_This + 20)))
			{
				data = (char*)(*(int*)_This);
			}
			else
			{
				data = (char*)_This;
			}
			*(char*)((sbyte*)data + (int)(_Off * 2u)) = _Ch;
			return;
		}
		char* buffer;
		if (8u <= (uint)(*(int*)((sbyte*)_This + 20)))
		{
			buffer = (char*)(*(int*)_This);
		}
		else
		{
			buffer = (char*)_This;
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

	internal unsafe static std.wstring* ajj(std.wstring* _This, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return Module1.aji(_This, 1u, _Ch);
	}

	internal unsafe static std.ca* adc(std.ca* _This)
	{
		return _This;
	}

	internal unsafe static std.bv* acw(std.bv* _This)
	{
		return _This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdc(TAudioFileFormat* _This, char* filePath)
	{
		bool result;
		if (Module1.bdd(_This, filePath))
		{
			result = Module1.bde(_This, filePath);
		}
		else if (Module1.bdf(_This, filePath))
		{
			result = Module1.bdg(_This, filePath);
		}
		else
		{
			result = false;
		}
		return result;
	}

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
	internal unsafe static bool bdh(TAudioFileFormat* _Left, TAudioFileFormat* format)
	{
		int equal;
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

	internal unsafe static int bdi(TAudioFileFormat* _This)
	{
		uint blockSize = (uint)Module1.BitsChToBytes((short)(*(ushort*)((sbyte*)_This + 14)), (short)(*(ushort*)((sbyte*)_This + 2)));
		return (int)((uint)(*(int*)((sbyte*)_This + 24)) / (uint)(*(int*)((sbyte*)_This + 4) * (int)blockSize));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdk(TBladeEncoder* _This)
	{
		int flag;
		if (*(int*)((sbyte*)_This + 76) == 0)
		{
			flag = 0;
		}
		else
		{
			flag = 1;
		}
		return (byte)flag != 0;
	}

	internal unsafe static int bdm(TBladeEncoder* _This)
	{
		return *(int*)((sbyte*)_This + 36);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bdn(TBladeEncoder* _This)
	{
		int flag;
		if (*(int*)((sbyte*)_This + 344) == 0)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return (byte)flag != 0;
	}

	internal unsafe static void bdr(TBladeEncoder* _This)
	{
		if (*(int*)((sbyte*)_This + 92) == -1)
		{
			uint value = (uint)(*(int*)((sbyte*)_This + 36));
			*(int*)((sbyte*)_This + 88) = (int)value * 1000;
			*(int*)((sbyte*)_This + 40) = (int)value;
			*(int*)((sbyte*)_This + 76) = 0;
		}
		else
		{
			*(int*)((sbyte*)_This + 76) = 1;
		}
		uint minimum = (uint)(*(int*)((sbyte*)_This + 36));
		if ((uint)(*(int*)((sbyte*)_This + 40)) < minimum)
		{
			*(int*)((sbyte*)_This + 40) = (int)minimum;
		}
	}

	internal unsafe static void bea(std.vector_TValueTable* _This)
	{
		Module1.beh(_This);
	}

	internal unsafe static std.vector_TValueTable* bec(std.vector_TValueTable* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static TValueTable** bed(std._Vector_alloc_TValueTable* _This)
	{
		return (TValueTable**)((sbyte*)_This + 8);
	}

	internal unsafe static TValueTable** cai(std._Vector_alloc_TValueTable* _This)
	{
		return (TValueTable**)((sbyte*)_This + 4);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* bee(std._Vector_alloc_TValueTable* _This)
	{
		return (std._Wrap_alloc_TValueTable*)_This;
	}

	internal unsafe static std._Vector_alloc_TValueTable* bef(std._Vector_alloc_TValueTable* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static void beg(std.vector_TValueTable* _This, TValueTable* _First, TValueTable* _Last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bej(std.vector_TValueTable* _This, TValueTable* _Ptr)
	{
		int inside;
		if (!((uint)_Ptr >= (uint)(*(int*)((sbyte*)_This + 4))) && !((uint)(*(int*)_This) > (uint)_Ptr))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		return (byte)inside != 0;
	}

	internal unsafe static std._Wrap_alloc_TValueTable* bek(std._Compressed_pair_Vector_val_TValueTable* _This)
	{
		return (std._Wrap_alloc_TValueTable*)_This;
	}

	internal unsafe static void bel(std._Wrap_alloc_TValueTable* _Al, TValueTable* _Ptr, uint _Count)
	{
		Module1.afo(_Ptr, _Count, 28U);
	}

	internal unsafe static void bem(std._Vector_alloc_TValueTable* _This)
	{
	}

	internal unsafe static uint bep(std.vector_TValueTable* _This, uint _Count)
	{
		uint capacity = (uint)((*(int*)((sbyte*)_This + 8) - *(int*)_This) / 28);
		uint half = capacity >> 1;
		uint grown;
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

	internal unsafe static uint ber(std.vector_TValueTable* _This)
	{
		return 153391689u;
	}

	internal unsafe static uint bes(std.vector_TValueTable* _This)
	{
		return (uint)((*(int*)((sbyte*)_This + 8) - *(int*)((sbyte*)_This + 4)) / 28);
	}

	internal unsafe static uint bet(std._Wrap_alloc_TValueTable* _This, std._Nil _Arg)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* beu(std._Wrap_alloc_TValueTable* _This, uint _Count)
	{
		return (TValueTable*)Module1.adt(_Count, 28u, true);
	}

	internal unsafe static TValueTable** ccj(std._Vector_alloc_TValueTable* _This)
	{
		return (TValueTable**)((sbyte*)_This + 8);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* cck(std._Vector_alloc_TValueTable* _This)
	{
		return (std._Wrap_alloc_TValueTable*)_This;
	}

	internal unsafe static uint bev(std.vector_TValueTable* _This)
	{
		return (uint)((*(int*)((sbyte*)_This + 8) - *(int*)_This) / 28);
	}

	internal unsafe static void bew(std.allocator_TValueTable* _Al, TValueTable* _Ptr, uint _Count)
	{
		Module1.afo(_Ptr, _Count, 28U);
	}

	internal unsafe static std._Wrap_alloc_TValueTable* ccl(std._Compressed_pair_Vector_val_TValueTable* _This)
	{
		return (std._Wrap_alloc_TValueTable*)_This;
	}

	internal unsafe static uint bex(std.allocator_TValueTable* _Al)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* bey(std.allocator_TValueTable* _This, uint _Count)
	{
		return (TValueTable*)Module1.adt(_Count, 28u, true);
	}

	internal unsafe static uint bez(std.allocator_TValueTable* _This)
	{
		return 153391689u;
	}

	internal unsafe static TValueTable* bfa(TValueTable* _Val)
	{
		return _Val;
	}

	internal unsafe static TValueTable* bfb(TValueTable* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TValueTable* bfc(TValueTable* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void bfd(std._Wrap_alloc_TValueTable* _This, TValueTable* _Ptr, TValueTable* _Val)
	{
		if (_Ptr != null)
		{
			Module1.bdj(_Ptr, _Val);
		}
	}

	internal unsafe static std._Compressed_pair_Vector_val_TValueTable* bfe(std._Compressed_pair_Vector_val_TValueTable* _This, std._Zero_then_variadic_args_t _Args0)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static TValueTable* bff(std.vector_TValueTable* _This, TValueTable* _First, TValueTable* _Last, TValueTable* _Ptr)
	{
		return Module1.bfl(_First, _Last, _Ptr, (std._Wrap_alloc_TValueTable*)_This);
	}

	internal unsafe static std._Vector_val_TValueTable* bfh(std._Vector_val_TValueTable* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static std._Wrap_alloc_TValueTable* bfi(std._Wrap_alloc_TValueTable* _This)
	{
		return _This;
	}

	internal unsafe static std.allocator_TValueTable* bfj(std.allocator_TValueTable* _This)
	{
		return _This;
	}

	internal unsafe static void bfk(std.allocator_TValueTable* _This, TValueTable* _Ptr, TValueTable* _Val)
	{
		if (_Ptr != null)
		{
			Module1.bdj(_Ptr, _Val);
		}
	}

	internal unsafe static void bfn(std.allocator_TValueTable* _This, TValueTable* _Ptr, TValueTable* _Val)
	{
		if (_Ptr != null)
		{
			Module1.bdj(_Ptr, _Val);
		}
	}

	internal unsafe static TValueTable* bfo(TValueTable* _Src)
	{
		return _Src;
	}

	internal unsafe static TValueTable** bfq(TValueTable** _Dest, TValueTable* _Src)
	{
		*(int*)_Dest = (int)_Src;
		return _Dest;
	}

	internal unsafe static TValueTable* bfv(TValueTable* _Arg)
	{
		return _Arg;
	}

	internal static double bfy(int _Left, double _Right)
	{
		return Math.Pow((double)_Left, _Right);
	}

	internal static double pow(double _Xx, int _Yx)
	{
		if (_Yx == 2)
		{
			return _Xx * _Xx;
		}
		return Math.Pow(_Xx, (double)_Yx);
	}

	internal unsafe static TAverageOfLong* bfz(TAverageOfLong* _This)
	{
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		*(long*)((sbyte*)_This + 16) = 0L;
		*(int*)_This = 0;
		return _This;
	}

	internal unsafe static int bgb(TAverageOfLong* _This)
	{
		return (int)(*(long*)((sbyte*)_This + 16) / *(int*)((sbyte*)_This + 8));
	}

	internal unsafe static void bgc(TAverageOfLong* _This, int v)
	{
		Module1.bgd(_This, Math.Abs(v));
	}

	internal unsafe static void bgf(TClickNoiseChecker* _This, TWaveFileReader* wfr, int ch, int frameCount, int st, int en)
	{
		*(int*)((sbyte*)_This + 64) = (int)wfr;
		*(int*)_This = ch;
		*(int*)((sbyte*)_This + 68) = frameCount;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		Module1.byu((TGainFilter*)((sbyte*)_This + 72), *(ushort*)((sbyte*)Module1.WaveReaderGetFormat(wfr) + 14), 0.0);
		*(double*)((sbyte*)_This + 120) = Prefs.data.clickNoiseThrFix;
		*(int*)((sbyte*)_This + 128) = Prefs.data.clickNoiseThrAvrMag1;
		*(int*)((sbyte*)_This + 132) = Prefs.data.clickNoiseThrAvrMag2;
		*(int*)((sbyte*)_This + 136) = Prefs.data.clickNoiseCvgThrAvrMag;
		*(int*)((sbyte*)_This + 140) = Prefs.data.clickNoiseAvrCount;
		*(int*)((sbyte*)_This + 144) = Prefs.data.clickNoiseMaxDistance;
		*(bool*)((sbyte*)_This + 148) = Prefs.data.clickNoiseLeft;
		*(bool*)((sbyte*)_This + 149) = Prefs.data.clickNoiseRight;
		Module1.bga((TAverageOfLong*)((sbyte*)_This + 16), *(int*)((sbyte*)_This + 140));
		Module1.bga((TAverageOfLong*)((sbyte*)_This + 40), *(int*)((sbyte*)_This + 140));
		*(int*)((sbyte*)_This + 152) = st;
		*(int*)((sbyte*)_This + 156) = en;
	}

	internal unsafe static void* bgi(TRepairNoise* _This, uint _Flags)
	{
		Module1.RepairNoiseDestroy(_This);
		if ((_Flags & 1U) != 0U)
		{
			Module1.delete((void*)_This, 16u);
		}
		return (void*)_This;
	}

	internal unsafe static void bgj(std.me* _This)
	{
		*(int*)((sbyte*)_This + 4) = *(int*)((sbyte*)_This + 4) - 4;
	}

	internal unsafe static int* bgk(std.me* _This, uint _Pos)
	{
		return (int*)((int)(_Pos * 4u) + *(int*)_This);
	}

	internal unsafe static uint bgl(std.me* _This)
	{
		return (uint)(*(int*)((sbyte*)_This + 4) - *(int*)_This >> 2);
	}

	internal unsafe static std.md* bgm(std.me* _This, std.md* _It)
	{
		*(int*)_It = *(int*)_This;
		return _It;
	}

	internal unsafe static void bgn(std.me* _This)
	{
		Module1.bhr(_This);
	}

	internal unsafe static std.md* bgo(std.me* _This, std.md* _It, std.mb _Where, int* _Val)
	{
		Module1.blz(_This, _It, _Where, _Val);
		return _It;
	}

	internal unsafe static std.me* bgp(std.me* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static int* bgq(std.mf* _This, uint _Pos)
	{
		return (int*)((int)(_Pos * 4u) + *(int*)_This);
	}

	internal unsafe static uint bgr(std.mf* _This)
	{
		return (uint)(*(int*)((sbyte*)_This + 4) - *(int*)_This >> 2);
	}

	internal unsafe static void bgs(std.mf* _This)
	{
		Module1.bhy(_This);
	}

	internal unsafe static std.mf* bgu(std.mf* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static TRepairNoise** bgv(std.vector_TRepairNoisePtr* _This, uint _Pos)
	{
		return (TRepairNoise**)((int)(_Pos * 4u) + *(int*)_This);
	}

	internal unsafe static uint bgw(std.vector_TRepairNoisePtr* _This)
	{
		return (uint)(*(int*)((sbyte*)_This + 4) - *(int*)_This >> 2);
	}

	internal unsafe static void bgx(std.vector_TRepairNoisePtr* _This)
	{
		Module1.bil(_This);
	}

	internal unsafe static std.vector_TRepairNoisePtr* bgz(std.vector_TRepairNoisePtr* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static void bhb(std.vector_vector_TNoiseFramePos* _This, std.vector_TNoiseFramePos* _Val)
	{
		uint last = (uint)(*(int*)((sbyte*)_This + 4));
		int inside;
		if (!((uint)_Val >= last) && !((uint)(*(int*)_This) > (uint)_Val))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		if ((byte)inside != 0)
		{
			uint index = (uint)((int)(((sbyte*)_Val - (sbyte*)(*(int*)_This)) / 12));
			if ((int)last == *(int*)((sbyte*)_This + 8))
			{
				Module1.biq(_This, 1u);
			}
			std.vector_TNoiseFramePos* ptr = (std.vector_TNoiseFramePos*)(*(int*)((sbyte*)_This + 4));
			if (ptr != null)
			{
				Module1.bhg(ptr, (std.vector_TNoiseFramePos*)((int)(index * 12u) + *(int*)_This));
			}
			*(int*)((sbyte*)_This + 4) = *(int*)((sbyte*)_This + 4) + 12;
		}
		else
		{
			if ((int)last == *(int*)((sbyte*)_This + 8))
			{
				Module1.biq(_This, 1u);
			}
			std.vector_TNoiseFramePos* ptr2 = (std.vector_TNoiseFramePos*)(*(int*)((sbyte*)_This + 4));
			if (ptr2 != null)
			{
				Module1.bhg(ptr2, _Val);
			}
			*(int*)((sbyte*)_This + 4) = *(int*)((sbyte*)_This + 4) + 12;
		}
	}

	internal unsafe static TNoiseFramePos* bhd(std.vector_TNoiseFramePos* _This, uint _Pos)
	{
		return (TNoiseFramePos*)((int)(_Pos * 8u) + *(int*)_This);
	}

	internal unsafe static TNoiseFramePos* cco(std.vector_TNoiseFramePos* _This, uint _Pos)
	{
		return (TNoiseFramePos*)((int)(_Pos * 8u) + *(int*)_This);
	}

	internal unsafe static std.mc* bhe(std.vector_TNoiseFramePos* _This, std.mc* _It)
	{
		*(int*)_It = *(int*)((sbyte*)_This + 4);
		return _It;
	}

	internal unsafe static std.mc* bhf(std.vector_TNoiseFramePos* _This, std.mc* _It)
	{
		*(int*)_It = *(int*)_This;
		return _It;
	}

	internal unsafe static std.vector_TNoiseFramePos* bhg(std.vector_TNoiseFramePos* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static std.basic_string_char* bhh(std.vector_string* _This, uint _Pos)
	{
		return (std.basic_string_char*)((int)(_Pos * 24u) + *(int*)_This);
	}

	internal unsafe static void bhi(std.vector_string* _This)
	{
		Module1.biv(_This);
	}

	internal unsafe static std.vector_string* bhj(std.vector_string* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static uint bhk(std.basic_string_char* _This)
	{
		return (uint)(*(int*)((sbyte*)_This + 16));
	}

	internal unsafe static std.md* bhl(std.md* _This, int* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)_This = (int)_Parg;
		return _This;
	}

	internal unsafe static int** bhm(std.mi* _This)
	{
		return (int**)((sbyte*)_This + 4);
	}

	internal unsafe static int** ccp(std.mi* _This)
	{
		return (int**)((sbyte*)_This + 4);
	}

	internal unsafe static int** bhn(std.mi* _This)
	{
		return (int**)_This;
	}

	internal unsafe static int** ccq(std.mi* _This)
	{
		return (int**)_This;
	}

	internal unsafe static std.mj* bho(std.mi* _This)
	{
		return (std.mj*)_This;
	}

	internal unsafe static std.mk* bhp(std.mi* _This)
	{
		return (std.mk*)_This;
	}

	internal unsafe static std.mi* bhq(std.mi* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static void bhr(std.me* _This)
	{
		uint first = (uint)(*(int*)_This);
		if (first != 0U)
		{
			Module1.afo((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)_This + 8)) - first) >> 2), 4u);
			*(int*)_This = 0;
			*(int*)((sbyte*)_This + 4) = 0;
			*(int*)((sbyte*)_This + 8) = 0;
		}
	}

	internal unsafe static int** bhs(std.mm* _This)
	{
		return (int**)((sbyte*)_This + 8);
	}

	internal unsafe static int** bht(std.mm* _This)
	{
		return (int**)((sbyte*)_This + 4);
	}

	internal unsafe static int** ccu(std.mm* _This)
	{
		return (int**)((sbyte*)_This + 4);
	}

	internal unsafe static int** bhu(std.mm* _This)
	{
		return (int**)_This;
	}

	internal unsafe static int** ccv(std.mm* _This)
	{
		return (int**)_This;
	}

	internal unsafe static std.mn* bhv(std.mm* _This)
	{
		return (std.mn*)_This;
	}

	internal unsafe static std.mm* bhw(std.mm* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static void bhx(std.mf* _This, int* _First, int* _Last)
	{
	}

	internal unsafe static void bhy(std.mf* _This)
	{
		uint first = (uint)(*(int*)_This);
		if (first != 0U)
		{
			Module1.afo((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)_This + 8)) - first) >> 2), 4u);
			*(int*)_This = 0;
			*(int*)((sbyte*)_This + 4) = 0;
			*(int*)((sbyte*)_This + 8) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bia(std.mf* _This, int* _Ptr)
	{
		int inside;
		if (!((uint)_Ptr >= (uint)(*(int*)((sbyte*)_This + 4))) && !((uint)(*(int*)_This) > (uint)_Ptr))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		return (byte)inside != 0;
	}

	internal unsafe static std.basic_string_char** bib(std._Vector_alloc_string* _This)
	{
		return (std.basic_string_char**)_This;
	}

	internal unsafe static std._Vector_alloc_string* bic(std._Vector_alloc_string* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static std.mc* bid(std.mc* _This, TNoiseFramePos* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)_This = (int)_Parg;
		return _This;
	}

	internal unsafe static std._Vector_alloc_TNoiseFramePos* bie(std._Vector_alloc_TNoiseFramePos* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static TRepairNoise*** bif(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (TRepairNoise***)((sbyte*)_This + 8);
	}

	internal unsafe static TRepairNoise*** big(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (TRepairNoise***)((sbyte*)_This + 4);
	}

	internal unsafe static TRepairNoise*** ccz(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (TRepairNoise***)((sbyte*)_This + 4);
	}

	internal unsafe static TRepairNoise*** bih(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (TRepairNoise***)_This;
	}

	internal unsafe static TRepairNoise*** cda(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (TRepairNoise***)_This;
	}

	internal unsafe static std._Wrap_alloc_TRepairNoisePtr* bii(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		return (std._Wrap_alloc_TRepairNoisePtr*)_This;
	}

	internal unsafe static std._Vector_alloc_TRepairNoisePtr* bij(std._Vector_alloc_TRepairNoisePtr* _This)
	{
		*(int*)_This = 0;
		*(int*)((sbyte*)_This + 4) = 0;
		*(int*)((sbyte*)_This + 8) = 0;
		return _This;
	}

	internal unsafe static void bik(std.vector_TRepairNoisePtr* _This, TRepairNoise** _First, TRepairNoise** _Last)
	{
	}

	internal unsafe static void bil(std.vector_TRepairNoisePtr* _This)
	{
		uint first = (uint)(*(int*)_This);
		if (first != 0U)
		{
			Module1.afo((void*)first, (uint)((int)((uint)(*(int*)((sbyte*)_This + 8)) - first) >> 2), 4u);
			*(int*)_This = 0;
			*(int*)((sbyte*)_This + 4) = 0;
			*(int*)((sbyte*)_This + 8) = 0;
		}
	}
}
