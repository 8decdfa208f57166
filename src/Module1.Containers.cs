/*
 * Implements the low-level helpers behind several native-layout containers and the audio batch
 * processor. The containers are strings of 2-byte chars and vectors laid out as three 32-bit
 * pointers (first, last, end of storage). Every helper takes a raw pointer and reads fields at
 * fixed byte offsets, so each layout must match the one the rest of the program builds. The
 * processor's start methods share a mode int at offset 576 and an int at offset 20, which
 * IsWorking tests and SetThreadPriority uses as the thread handle. Each start method refuses while
 * offset 20 is nonzero, otherwise writes the mode and any argument and calls StartThread;
 * ThreadProc then dispatches on the mode, zeroes offset 20 and calls CallCommonFinish. A separate
 * routine converts a big-endian 80-bit IEEE extended value to double.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
internal partial class Module1
{
  /// <summary>
  /// Copies the pointer held at _Val into the slot _Ptr; a null slot is skipped and nothing is
  /// written.
  /// </summary>
  internal static unsafe void TraitsConstruct(std.allocator_TAudioFilePtr* _Al, TAudioFile** _Ptr, TAudioFile** _Val)
  {
    if (_Ptr == null)
      return;
    *_Ptr = *_Val;
  }

  /// <summary>
  /// Returns the argument unchanged, so moving the wrapper copies nothing.
  /// </summary>
  internal static unsafe std._Wrap_alloc_TAudioFilePtr* Move(std._Wrap_alloc_TAudioFilePtr* _Arg) => _Arg;

  internal static unsafe std.allocator_TAudioFilePtrPtr* ConvertAllocator(std.allocator_TAudioFilePtrPtr* self, std.allocator_TAudioFilePtr* _Right) => self;

  internal static unsafe TAudioFile*** Unwrap(TAudioFile*** _Src) => _Src;

  /// <summary>
  /// Copies the pointer range [_First, _Last) to _Dest with memmove, which tolerates overlap, and
  /// returns the position just past the last copied element. The count is a byte span, not an
  /// element count: for three 4-byte entries count is 12 and the result is _Dest advanced 12 bytes,
  /// i.e. three slots. The checked cast throws OverflowException if the span does not fit in an
  /// int.
  /// </summary>
  internal static unsafe TAudioFile*** UninitializedMove(
    TAudioFile*** _First,
    TAudioFile*** _Last,
    TAudioFile*** _Dest,
    std._Wrap_alloc_TAudioFilePtrPtr* _Al)
  {
    uint count = (uint) checked ((int) unchecked ((nint) _Last - (nint) _First));
    Module1.memmove((void*) _Dest, (void*) _First, count);
    return (TAudioFile***) ((int) count + (nint) _Dest);
  }

  /// <summary>
  /// Writes _Src into the slot at _Dest and returns _Dest, the slot's address rather than the
  /// stored value.
  /// </summary>
  internal static unsafe TAudioFile**** StorePointer(TAudioFile**** _Dest, TAudioFile*** _Src)
  {
    *_Dest = _Src;
    return _Dest;
  }

  /// <summary>
  /// Empty body, so the objects the pointers in the range refer to are left untouched.
  /// </summary>
  internal static unsafe void DestroyRange(
    TAudioFile*** _First,
    TAudioFile*** _Last,
    std._Wrap_alloc_TAudioFilePtrPtr* _Al,
    std.true_type _Tag)
  {
  }

  internal static unsafe std.allocator_wchar* Move(std.allocator_wchar* _Arg) => _Arg;

  /// <summary>
  /// Same as TraitsConstruct: copies *s into *_Ptr unless _Ptr is null.
  /// </summary>
  internal static unsafe void Construct(std.allocator_TAudioFilePtr* self, TAudioFile** _Ptr, TAudioFile** s)
  {
    if (_Ptr == null)
      return;
    *_Ptr = *s;
  }

  /// <summary>
  /// Returns self; the range bounds are not examined.
  /// </summary>
  internal static unsafe std._Really_trivial_ptr_iterator_tag* ConstructTag(
    std._Really_trivial_ptr_iterator_tag* self,
    TAudioFile**** _First,
    TAudioFile**** _Last)
  {
    return self;
  }

  /// <summary>
  /// Same byte-wise memmove copy as UninitializedMove; the trailing allocator and tag arguments do
  /// not change the result.
  /// </summary>
  internal static unsafe TAudioFile*** UninitializedMoveUnchecked(
    TAudioFile*** _First,
    TAudioFile*** _Last,
    TAudioFile*** _Dest,
    std._Wrap_alloc_TAudioFilePtrPtr* _Unused1,
    std._Really_trivial_ptr_iterator_tag _Unused2,
    std.true_type _Unused3)
  {
    uint count = (uint) checked ((int) unchecked ((nint) _Last - (nint) _First));
    Module1.memmove((void*) _Dest, (void*) _First, count);
    return (TAudioFile***) ((int) count + (nint) _Dest);
  }

  /// <summary>
  /// Same memmove copy without an allocator argument; returns _Dest plus the byte span of the
  /// source.
  /// </summary>
  internal static unsafe TAudioFile*** CopyMemmove(
    TAudioFile*** _First,
    TAudioFile*** _Last,
    TAudioFile*** _Dest)
  {
    uint count = (uint) checked ((int) unchecked ((nint) _Last - (nint) _First));
    Module1.memmove((void*) _Dest, (void*) _First, count);
    return (TAudioFile***) ((int) count + (nint) _Dest);
  }

  /// <summary>
  /// Zeros both 32-bit words of the iterator base and returns it.
  /// </summary>
  internal static unsafe std._Iterator_base12* ConstructIterator(std._Iterator_base12* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Copies the parent's first word into the iterator's first word; a null parent leaves the
  /// iterator as it was, so one built by ConstructIterator keeps its zero.
  /// </summary>
  internal static unsafe void Adopt(std._Iterator_base12* self, std._Container_base12* _Parent)
  {
    if (_Parent == null)
      return;
    *(int*) self = *(int*) _Parent;
  }

  /// <summary>
  /// Empty body; calling it has no effect.
  /// </summary>
  internal static unsafe void ajf(std._Container_base12* self)
  {
  }

  internal static unsafe void Destroy(std._Iterator_base12* self)
  {
  }

  internal static void ajh()
  {
  }

  /// <summary>
  /// Passes start offset 0 and count uint.MaxValue, the largest value, so no limit below _Right's
  /// full length is imposed here.
  /// </summary>
  internal static unsafe std.wstring* Append(std.wstring* self, std.wstring* _Right)
  {
    return Module1.Append(self, _Right, 0U, uint.MaxValue);
  }

  /// <summary>
  /// Same as Append with a wstring: += appends all of _Right.
  /// </summary>
  internal static unsafe std.wstring* AddAssign(std.wstring* self, std.wstring* _Right)
  {
    return Module1.Append(self, _Right, 0U, uint.MaxValue);
  }

  /// <summary>
  /// Reports whether _Ptr points into the current characters, the half-open range [start, start +
  /// length). Example: an inline string of length 3 at address A accepts A, A+2 and A+4 but not
  /// A+6. A null _Ptr is rejected at once.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool Inside(std.wstring* self, char* _Ptr)
  {
    if (_Ptr == null)
      return false;
    char* start;
    // When the capacity word at offset 20 is 7 or less the chars sit inline at the object's own
    // address; otherwise the first word holds the heap buffer address.
    if (7U >= (uint) *(int*) ((nint) self + 20))
    {
      start = (char*) self;
    }
    else
    {
      start = (char*) *(int*) self;
    }
    if ((nuint) (nint) _Ptr < (nuint) (nint) start)
      return false;
    char* chars;
    if (7U >= (uint) *(int*) ((nint) self + 20))
    {
      chars = (char*) self;
    }
    else
    {
      chars = (char*) *(int*) self;
    }
    // The length at offset 16 counts chars, so it is doubled to get the byte end.
    return (nuint) (*(int*) ((nint) self + 16) * 2 + (nint) chars) > (nuint) (nint) _Ptr;
  }

  /// <summary>
  /// Returns the smaller of _Size and the chars left after _Off, i.e. length minus _Off. Example:
  /// length 10, _Off 3, _Size 20 gives 7; _Size 4 gives 4. _Off must not exceed the length, or the
  /// unsigned subtraction wraps and _Size comes back unchanged.
  /// </summary>
  internal static unsafe uint ClampSuffixSize(std.wstring* self, uint _Off, uint _Size)
  {
    uint length = (uint) *(int*) ((nint) self + 16) - _Off;
    return _Size <= length ? _Size : length;
  }

  /// <summary>
  /// Counts 2-byte chars before the first zero char, stepping two bytes at a time; the early test
  /// returns 0 for an empty string without entering the loop. Example: "ab" stops at the terminator
  /// 4 bytes in, and 4 &gt;&gt; 1 gives 2.
  /// </summary>
  internal static unsafe uint Length(char* _First)
  {
    if ((int) *_First == 0)
      return 0;
    char* charPtr = _First;
    do
    {
      charPtr = (char*) ((nint) charPtr + 2);
    }
    while ((int) *(ushort*) charPtr != 0);
    return (uint) (int) unchecked (((nint) charPtr - (nint) _First) >> 1);
  }

  /// <summary>
  /// Measures _Ptr up to its zero terminator the same way as Length, then assigns exactly that many
  /// chars; an empty input assigns zero chars. The checked cast throws OverflowException if the
  /// span does not fit in an int.
  /// </summary>
  internal static unsafe std.wstring* Assign(std.wstring* self, char* _Ptr)
  {
    if ((int) *_Ptr == 0)
      return Module1.Assign(self, _Ptr, 0U);
    char* charPtr = _Ptr;
    do
    {
      charPtr = (char*) ((nint) charPtr + 2);
    }
    while ((int) *(ushort*) charPtr != 0);
    uint count = (uint) checked ((int) unchecked (((nint) charPtr - (nint) _Ptr) >> 1));
    return Module1.Assign(self, _Ptr, count);
  }

  /// <summary>
  /// Size limits: the allocators report int.MaxValue elements, while the string reports 2147483646.
  /// </summary>
  internal static unsafe uint MaxSize(std.allocator_wchar* self) => int.MaxValue;

  internal static unsafe uint TraitsMaxSize(std.allocator_wchar* _Al) => int.MaxValue;

  internal static unsafe uint MaxSize(std._Wrap_alloc_wchar* self, std._Nil _Param1) => int.MaxValue;

  /// <summary>
  /// The allocator is treated as living at the start of these objects, so its address is the
  /// object's own address.
  /// </summary>
  internal static unsafe std._Wrap_alloc_wchar* GetAllocator(std._Compressed_pair_String_val_wchar* self) => (std._Wrap_alloc_wchar*) self;

  internal static unsafe std._Wrap_alloc_wchar* GetAllocator(std._String_alloc_wchar* self) => (std._Wrap_alloc_wchar*) self;

  internal static unsafe uint MaxSize(std.wstring* self) => 2147483646 /*0x7FFFFFFE*/;

  /// <summary>
  /// Requests _Count elements of 2 bytes each through Module1.Allocate, so the byte size is twice
  /// _Count.
  /// </summary>
  internal static unsafe char* Allocate(std.allocator_wchar* self, uint _Count) => (char*) Module1.Allocate(_Count, 2U, true);

  internal static unsafe char* Allocate(std._Wrap_alloc_wchar* self, uint _Count) => (char*) Module1.Allocate(_Count, 2U, true);

  internal static unsafe std.allocator_wchar* ConstructAllocator(std.allocator_wchar* self) => self;

  internal static unsafe std._Wrap_alloc_wchar* ConstructAllocator(std._Wrap_alloc_wchar* self) => self;

  internal static unsafe double ConvertFromIeeeExtended(IEEE.extended80* x)
  {
    // The 15-bit exponent is byte 1 plus the low 7 bits of byte 0 shifted up 8; bit 7 of byte 0 is
    // the sign, applied at the end.
    double exponent = (double) ((int) *(byte*) ((nint) x + 1) | ((int) *(byte*) x & (int) sbyte.MaxValue) << 8);
    // The 64-bit mantissa is read as two big-endian 32-bit words, bytes 2 to 5 and bytes 6 to 9.
    int high = (((int) *(byte*) ((nint) x + 3) | (int) *(byte*) ((nint) x + 2) << 8) << 8 | (int) *(byte*) ((nint) x + 4)) << 8 | (int) *(byte*) ((nint) x + 5);
    int low = (((int) *(byte*) ((nint) x + 7) | (int) *(byte*) ((nint) x + 6) << 8) << 8 | (int) *(byte*) ((nint) x + 8)) << 8 | (int) *(byte*) ((nint) x + 9);
    double value;
    if (exponent == 0.0)
    {
      // A zero exponent with a zero mantissa gives 0; a nonzero mantissa with zero exponent goes
      // through the same scaling as the normal case.
      if (high == 0 && low == 0)
      {
        value = 0.0;
      }
      else
      {
        int scale = (int) exponent - 16414;
        // The (uint) cast keeps a word with its top bit set positive, so 0x80000000 becomes
        // 2147483648 rather than a negative int.
        double highPart = Module1.ldexp((double) (uint) high, scale);
        value = Module1.ldexp((double) (uint) low, scale - 32 /*0x20*/) + highPart;
      }
    }
    else if (exponent == 32767.0)
    {
      // The all-ones exponent 32767 maps to positive infinity before the sign is applied, so the
      // result can be either infinity.
      value = double.PositiveInfinity;
    }
    else
    {
      // Subtracting 16414, the 80-bit bias 16383 plus 31, scales the high word so its top bit
      // lands at 2^(exponent-16383); the low word sits 32 bits further down. Example: 1.0 has
      // exponent 16383 and high word 0x80000000, and ldexp(2147483648, -31) is 1.
      int scale = (int) exponent - 16414;
      double highPart = Module1.ldexp((double) (uint) high, scale);
      value = Module1.ldexp((double) (uint) low, scale - 32 /*0x20*/) + highPart;
    }
    if (((int) *(byte*) x & 128 /*0x80*/) != 0)
      value = -value;
    return value;
  }

  internal static unsafe void Destroy(std.exception_ptr* self) => Module1.__ExceptionPtrDestroy((void*) self);

  /// <summary>
  /// Copies _Rhs into self through __ExceptionPtrCopy and returns self.
  /// </summary>
  [SpecialName]
  internal static unsafe std.exception_ptr* CopyConstruct(std.exception_ptr* self, std.exception_ptr* _Rhs)
  {
    Module1.__ExceptionPtrCopy((void*) self, (void*) _Rhs);
    return self;
  }

  /// <summary>
  /// Zeros the first word and ignores _Param1, so a copied container base starts zeroed instead of
  /// sharing the source's first word.
  /// </summary>
  [SpecialName]
  internal static unsafe std._Container_base12* ConstructContainerBase(std._Container_base12* self, std._Container_base12* _Param1)
  {
    *(int*) self = 0;
    return self;
  }

  [SpecialName]
  internal static unsafe std.ei* CopyConstruct(std.ei* self, std.ei* _Param1) => self;

  /// <summary>
  /// Passes the buffer address held in the first word to SafeDeleteArray.
  /// </summary>
  internal static unsafe void ByteBufferDestroy(TByteBuffer* self) => Module1.SafeDeleteArray((uint) *(int*) self);

  /// <summary>
  /// Stores context at offset 4 and always reports success.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EncoderBaseInit(TEncoderBase* self, TAudioFileProcess* context)
  {
    *(int*) ((nint) self + 4) = (int) context;
    return true;
  }

  /// <summary>
  /// Base encoder defaults: alf does nothing, alg and all return false, alh returns true for any
  /// path, alk returns 0, and ali reports whether the byte at offset 8 is nonzero.
  /// </summary>
  internal static unsafe void alf(TEncoderBase* self, HWND__* window)
  {
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool alg(TEncoderBase* self) => false;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool alh(TEncoderBase* self, sbyte* path) => true;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ali(TEncoderBase* self) => *((byte*) self + 8) > (byte) 0;

  internal static unsafe int alk(TEncoderBase* self) => 0;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool all(TEncoderBase* self) => false;

  /// <summary>
  /// Integer division by 125 of the int at offset 20, truncating toward zero: 16000 gives 128, 124
  /// gives 0.
  /// </summary>
  internal static unsafe int ACMEncoderGetBitrate(TACMEncoder* self) => *(int*) ((nint) self + 20) / 125;

  /// <summary>
  /// Appends a zero-terminated string: measures it as Length does, then appends that many chars; an
  /// empty input appends zero chars.
  /// </summary>
  internal static unsafe std.wstring* AddAssign(std.wstring* self, char* _Ptr)
  {
    if ((int) *_Ptr == 0)
      return Module1.Append(self, _Ptr, 0U);
    char* charPtr = _Ptr;
    do
    {
      charPtr = (char*) ((nint) charPtr + 2);
    }
    while ((int) *(ushort*) charPtr != 0);
    uint count = (uint) checked ((int) unchecked (((nint) charPtr - (nint) _Ptr) >> 1));
    return Module1.Append(self, _Ptr, count);
  }

  /// <summary>
  /// Same as AddAssign with a char pointer.
  /// </summary>
  internal static unsafe std.wstring* Append(std.wstring* self, char* _Ptr)
  {
    if ((int) *_Ptr == 0)
      return Module1.Append(self, _Ptr, 0U);
    char* charPtr = _Ptr;
    do
    {
      charPtr = (char*) ((nint) charPtr + 2);
    }
    while ((int) *(ushort*) charPtr != 0);
    uint count = (uint) checked ((int) unchecked (((nint) charPtr - (nint) _Ptr) >> 1));
    return Module1.Append(self, _Ptr, count);
  }

  /// <summary>
  /// Passes the buffer address held in the first word to SafeDeleteArray.
  /// </summary>
  internal static unsafe void LongBufferDestroy(TLongBuffer* self) => Module1.SafeDeleteArray((uint) *(int*) self);

  /// <summary>
  /// A zero buffer pointer means nothing was allocated, so SafeDeleteArray is not called.
  /// </summary>
  internal static unsafe void AverageOfLongDestroy(TAverageOfLong* self)
  {
    uint values = (uint) *(int*) self;
    if (values == 0U)
      return;
    Module1.SafeDeleteArray(values);
  }

  /// <summary>
  /// Fills the 12-byte record: pos at offset 0, gap at 4 and a cleared flag byte at 8; 12 bytes is
  /// also the element size vector_TPhaseGap divides by.
  /// </summary>
  internal static unsafe TPhaseGap* PhaseGapConstruct(TPhaseGap* self, int pos, int gap)
  {
    *(int*) self = pos;
    *(int*) ((nint) self + 4) = gap;
    *(sbyte*) ((nint) self + 8) = (sbyte) 0;
    return self;
  }

  /// <summary>
  /// Zeros first, last and end, the empty state Tidy treats as nothing to free.
  /// </summary>
  internal static unsafe TNoiseFramePosMultiCh* NoiseFramePosMultiChConstruct(TNoiseFramePosMultiCh* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Frees the inner vectors and the outer storage through Tidy of the vector of vectors that
  /// starts at offset 0.
  /// </summary>
  internal static unsafe void NoiseFramePosMultiChDestroy(TNoiseFramePosMultiCh* self) => Module1.Tidy((std.vector_vector_TNoiseFramePos*) self);

  /// <summary>
  /// Writes sz as four 7-bit groups, most significant first, into header bytes 6 to 9, leaving the
  /// top bit of each byte clear; this is the ID3v2 size encoding, so only the low 28 bits survive.
  /// Example: sz 200 gives bytes 0, 0, 1, 72, since 1*128 + 72 = 200.
  /// </summary>
  internal static unsafe void AudioFileSetID3Size(TAudioFile* self, ID3_V2_HEAD* head, int sz)
  {
    *(sbyte*) ((nint) head + 9) = (sbyte) ((uint) (sbyte) sz & (uint) sbyte.MaxValue);
    *(sbyte*) ((nint) head + 8) = (sbyte) ((sz >> 7 & (int) sbyte.MaxValue) + 0);
    *(sbyte*) ((nint) head + 7) = (sbyte) ((sz >> 14 & (int) sbyte.MaxValue) + 0);
    *(sbyte*) ((nint) head + 6) = (sbyte) ((sz >> 21 & (int) sbyte.MaxValue) + 0);
  }

  /// <summary>
  /// Accessors for the shared Prefs.data settings; each reads the field at call time, so callers
  /// see later changes.
  /// </summary>
  internal static int PrefsGetUnitCount() => Prefs.data.unitCount;

  internal static int PrefsGetEdgeCount() => Prefs.data.edgeCount;

  internal static double PrefsGetCheckLevel() => Prefs.data.checkLevel;

  internal static int PrefsGetGapHint() => Prefs.data.gapHint;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PrefsGetEnableOne() => Prefs.data.enableOne;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PrefsGetSaveLogOnCheckClickNoise() => Prefs.data.saveLogOnCheckClickNoise;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PrefsGetRepairOnCheckClickNoise() => Prefs.data.repairOnCheckClickNoise;

  internal static int PrefsGetClickNoiseAvrCount() => Prefs.data.clickNoiseAvrCount;

  /// <summary>
  /// Deletes every file in the deque at the start of the processor, index 0 up to the count at
  /// offset 16, then releases the deque's storage. Null entries are skipped. Each file is run
  /// through AudioFileDestroy before delete frees its 376 bytes, the same size AudioFileDelete
  /// uses.
  /// </summary>
  internal static unsafe void ClearFiles(TAudioFileProcess* self)
  {
    uint valPos = 0;
    if (valPos < (uint) *(int*) ((nint) self + 16))
    {
      do
      {
        TAudioFile* ptr = (TAudioFile*) *(int*) Module1.Subscript((std.deque_TAudioFilePtr*) self, valPos);
        if ((IntPtr) ptr != IntPtr.Zero)
        {
          Module1.AudioFileDestroy(ptr);
          Module1.delete((void*) ptr, 376U);
        }
        ++valPos;
      }
      while (valPos < (uint) *(int*) ((nint) self + 16));
    }
    // Tidy runs only after the loop, so every file is freed while the deque still holds its
    // pointer.
    Module1.Tidy((std.deque_TAudioFilePtr*) self);
  }

  /// <summary>
  /// Always runs AudioFileDestroy; memory is freed only when bit 0 of _Flags is set, so 0 destroys
  /// in place and 1 also deletes. Returns self either way.
  /// </summary>
  internal static unsafe void* AudioFileDelete(TAudioFile* self, uint _Flags)
  {
    Module1.AudioFileDestroy(self);
    if (((int) _Flags & 1) != 0)
      Module1.delete((void*) self, 376U);
    return (void*) self;
  }

  internal static unsafe uint ThreadProc(void* param)
  {
    bool flag = false;
    // Modes 0 to 6 are set by the start methods below; the strings they stored at offsets 580, 604
    // and 628 and the file pointer at 652 are read here. Any other mode runs nothing and counts as
    // failure.
    switch (*(int*) ((nint) param + 576))
    {
      case 0:
        flag = Module1.EncodeAll((TAudioFileProcess*) param);
        break;
      case 1:
        flag = Module1.SaveToFolderAll((TAudioFileProcess*) param, (std.wstring*) ((nint) param + 580));
        break;
      case 2:
        flag = Module1.MergeAll((TAudioFileProcess*) param, (std.wstring*) ((nint) param + 604));
        break;
      case 3:
        flag = Module1.CheckMaxAll((TAudioFileProcess*) param);
        break;
      case 4:
        flag = Module1.PhaseGapAll((TAudioFileProcess*) param);
        break;
      case 5:
        flag = Module1.ClickNoiseAll((TAudioFileProcess*) param);
        break;
      case 6:
        flag = Module1.SaveSingleFile((TAudioFileProcess*) param, *(int*) ((nint) param + 652), (std.wstring*) ((nint) param + 628));
        break;
    }
    *(int*) ((nint) param + 24) = *(int*) ((nint) param + 20);
    *(int*) ((nint) param + 20) = 0;
    Module1.CallCommonFinish((TAudioFileProcess*) param);
    // Exit code 0 on success and ~0, 0xFFFFFFFF as uint, on failure; _endthreadex ends the thread
    // with it.
    int code = 0;
    if (!flag)
      code = ~code;
    Module1._endthreadex((uint) code);
    return !flag ? 0U : 1U;
  }

  /// <summary>
  /// Does nothing while offset 20 is nonzero; otherwise sets mode 0 and starts the worker.
  /// </summary>
  internal static unsafe void StartEncode(TAudioFileProcess* self)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 0;
    Module1.StartThread(self);
  }

  /// <summary>
  /// Only clears the byte at offset 28; it neither waits for the worker nor touches the thread.
  /// </summary>
  internal static unsafe void StopEncode(TAudioFileProcess* self) => *(sbyte*) ((nint) self + 28) = (sbyte) 0;

  /// <summary>
  /// Writes 1 for true and 0 for false into the byte at offset 29.
  /// </summary>
  internal static unsafe void SetPause(TAudioFileProcess* self, [MarshalAs(UnmanagedType.U1)] bool pause) => *(sbyte*) ((nint) self + 29) = pause ? (sbyte) 1 : (sbyte) 0;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsWorking(TAudioFileProcess* self) => *(int*) ((nint) self + 20) != 0;

  /// <summary>
  /// Returns the last mode written, which stays set after the job finishes.
  /// </summary>
  internal static unsafe int GetMode(TAudioFileProcess* self) => *(int*) ((nint) self + 576);

  /// <summary>
  /// The priority is stored at offset 548 whether or not a thread exists, and applied to the handle
  /// at offset 20 only when that handle is nonzero.
  /// </summary>
  internal static unsafe void SetThreadPriority(TAudioFileProcess* self, int priority)
  {
    *(int*) ((nint) self + 548) = priority;
    uint thread = (uint) *(int*) ((nint) self + 20);
    if (thread == 0U)
      return;
    Module1.SetThreadPriority((void*) thread, priority);
  }

  /// <summary>
  /// dirPath is copied into the slot ThreadProc passes to SaveToFolderAll before the worker starts,
  /// so the worker reads the new value; a busy processor ignores the call and keeps the old path.
  /// </summary>
  internal static unsafe void SaveFilesTo(TAudioFileProcess* self, std.wstring* dirPath)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 1;
    Module1.CopyAssign((std.wstring*) ((nint) self + 580), dirPath);
    Module1.StartThread(self);
  }

  /// <summary>
  /// savePath is copied into the slot mode 2 passes to MergeAll before StartThread, for the same
  /// ordering reason as SaveFilesTo.
  /// </summary>
  internal static unsafe void SaveMergeFile(TAudioFileProcess* self, std.wstring* savePath)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 2;
    Module1.CopyAssign((std.wstring*) ((nint) self + 604), savePath);
    Module1.StartThread(self);
  }

  /// <summary>
  /// Both the path at offset 628 and the file pointer at 652 must be written before StartThread,
  /// since mode 6 reads both.
  /// </summary>
  internal static unsafe void SaveFileAs(TAudioFileProcess* self, TAudioFile* af, std.wstring* savePath)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 6;
    Module1.CopyAssign((std.wstring*) ((nint) self + 628), savePath);
    *(int*) ((nint) self + 652) = (int) (IntPtr) af;
    Module1.StartThread(self);
  }

  /// <summary>
  /// Modes 3, 4 and 5 take no argument; each of these methods only sets the mode and starts the
  /// worker when idle.
  /// </summary>
  internal static unsafe void CheckMaxDecibel(TAudioFileProcess* self)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 3;
    Module1.StartThread(self);
  }

  internal static unsafe void CheckPhaseGap(TAudioFileProcess* self)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 4;
    Module1.StartThread(self);
  }

  internal static unsafe void CheckClickNoise(TAudioFileProcess* self)
  {
    if (*(int*) ((nint) self + 20) != 0)
      return;
    *(int*) ((nint) self + 576) = 5;
    Module1.StartThread(self);
  }

  /// <summary>
  /// Empties the vector by setting last to first; the storage and capacity stay, and the checkers
  /// pointed to are not deleted.
  /// </summary>
  internal static unsafe void Clear(std.vector_TClickNoiseCheckerPtr* self) => *(int*) ((nint) self + 4) = *(int*) self;

  /// <summary>
  /// No bounds check: returns first plus 4 bytes per index.
  /// </summary>
  internal static unsafe TClickNoiseChecker** ElementAt(std.vector_TClickNoiseCheckerPtr* self, uint _Pos) => (TClickNoiseChecker**) ((int) _Pos * 4 + *(int*) self);

  /// <summary>
  /// Byte span shifted right by 2 for 4-byte pointers; a 12-byte span gives 3.
  /// </summary>
  internal static unsafe uint Size(std.vector_TClickNoiseCheckerPtr* self) => checked ((uint) unchecked (*(int*) ((nint) self + 4) - *(int*) self >> 2));

  internal static unsafe void Destroy(std.vector_TClickNoiseCheckerPtr* self) => Module1.Tidy(self);

  /// <summary>
  /// Zeroing first, last and end makes an empty vector that Tidy will not free.
  /// </summary>
  internal static unsafe std.vector_TClickNoiseCheckerPtr* ConstructVector(std.vector_TClickNoiseCheckerPtr* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Clears the underlying deque.
  /// </summary>
  internal static unsafe void Destroy(std.queue_wstring* self) => Module1.Clear((std.deque_wstring*) self);

  internal static unsafe std.wstring* Front(std.queue_wstring* self) => Module1.Front((std.deque_wstring*) self);

  /// <summary>
  /// The element count is the int at offset 16, as in deque_wstring's Size.
  /// </summary>
  internal static unsafe uint Size(std.queue_wstring* self) => (uint) *(int*) ((nint) self + 16);

  /// <summary>
  /// Push appends at the back and Front reads the front of the same deque, giving first-in
  /// first-out order.
  /// </summary>
  internal static unsafe void Push(std.queue_wstring* self, std.wstring* _Val) => Module1.PushBack((std.deque_wstring*) self, _Val);

  internal static unsafe void Destroy(std.vector_TEncoderBasePtr* self) => Module1.Tidy(self);

  internal static unsafe std.vector_TEncoderBasePtr* ConstructVector(std.vector_TEncoderBasePtr* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.deque_TAudioFilePtr* self) => Module1.Tidy(self);

  /// <summary>
  /// Same reset of last to first as the pointer vectors, for 12-byte TPhaseGap records.
  /// </summary>
  internal static unsafe void Clear(std.vector_TPhaseGap* self) => *(int*) ((nint) self + 4) = *(int*) self;

  /// <summary>
  /// Byte span divided by 12: a 36-byte span gives 3.
  /// </summary>
  internal static unsafe uint Size(std.vector_TPhaseGap* self) => checked ((uint) unchecked ((*(int*) ((nint) self + 4) - *(int*) self) / 12));

  internal static unsafe void Destroy(std.vector_TPhaseGap* self) => Module1.Tidy(self);

  internal static unsafe std.vector_TPhaseGap* ConstructVector(std.vector_TPhaseGap* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Each inner vector is tidied first so its buffer is freed, then last is reset to first; the
  /// outer storage and capacity are kept.
  /// </summary>
  internal static unsafe void Clear(std.vector_vector_TNoiseFramePos* self)
  {
    std.vector_TNoiseFramePos* last = (std.vector_TNoiseFramePos*) *(int*) ((nint) self + 4);
    std.vector_TNoiseFramePos* it = (std.vector_TNoiseFramePos*) *(int*) self;
    if ((IntPtr) it != (IntPtr) last)
    {
      do
      {
        Module1.Tidy(it);
        it = (std.vector_TNoiseFramePos*) ((nint) it + 12);
      }
      while ((IntPtr) it != (IntPtr) last);
    }
    *(int*) ((nint) self + 4) = *(int*) self;
  }

  /// <summary>
  /// No bounds check: first plus 12 bytes per index, the size of one inner vector.
  /// </summary>
  internal static unsafe std.vector_TNoiseFramePos* ElementAt(std.vector_vector_TNoiseFramePos* self, uint _Pos) => (std.vector_TNoiseFramePos*) ((int) _Pos * 12 + *(int*) self);

  internal static unsafe uint Size(std.vector_vector_TNoiseFramePos* self) => checked ((uint) unchecked ((*(int*) ((nint) self + 4) - *(int*) self) / 12));

  internal static unsafe void Destroy(std.vector_vector_TNoiseFramePos* self) => Module1.Tidy(self);

  internal static unsafe std.vector_vector_TNoiseFramePos* ConstructVector(std.vector_vector_TNoiseFramePos* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Shift by 3 for 8-byte elements, so a 24-byte span gives 3.
  /// </summary>
  internal static unsafe uint Size(std.vector_TNoiseFramePos* self) => checked ((uint) unchecked (*(int*) ((nint) self + 4) - *(int*) self >> 3));

  /// <summary>
  /// Empty when the length at offset 16 is zero, whatever the capacity.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEmpty(std.wstring* self) => *(int*) ((nint) self + 16) == 0;

  /// <summary>
  /// Same as Assign with a char pointer: measures to the terminator, then assigns that many chars.
  /// </summary>
  internal static unsafe std.wstring* OperatorAssign(std.wstring* self, char* _Ptr)
  {
    if ((int) *_Ptr == 0)
      return Module1.Assign(self, _Ptr, 0U);
    char* charPtr = _Ptr;
    do
    {
      charPtr = (char*) ((nint) charPtr + 2);
    }
    while ((int) *(ushort*) charPtr != 0);
    uint count = (uint) checked ((int) unchecked (((nint) charPtr - (nint) _Ptr) >> 1));
    return Module1.Assign(self, _Ptr, count);
  }

  /// <summary>
  /// Self-assignment is skipped, because clearing self first would destroy the source before
  /// AssignContents could copy it.
  /// </summary>
  internal static unsafe std.wstring* OperatorAssign(std.wstring* self, std.wstring* _Right)
  {
    if (self != _Right)
    {
      Module1.Tidy(self, true, 0U);
      Module1.AssignContents(self, _Right);
    }
    return self;
  }

  /// <summary>
  /// Narrow-char version: steps 1 byte per char, so the byte span is the count.
  /// </summary>
  internal static unsafe std.basic_string_char* OperatorAssign(std.basic_string_char* self, sbyte* _Ptr)
  {
    if ((int) *_Ptr == 0)
      return Module1.Assign(self, _Ptr, 0U);
    sbyte* numPtr = _Ptr;
    do
    {
      numPtr = (sbyte*) ((nint) numPtr + 1);
    }
    while ((int) *numPtr != 0);
    uint count = (uint) checked ((int) unchecked ((nint) numPtr - (nint) _Ptr));
    return Module1.Assign(self, _Ptr, count);
  }

  /// <summary>
  /// Field accessors return the addresses of the first (offset 0), last (4) and end-of-storage (8)
  /// words, so callers can write through them.
  /// </summary>
  internal static unsafe TClickNoiseChecker*** GetMyEndConst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (TClickNoiseChecker***) ((nint) self + 8);

  internal static unsafe TClickNoiseChecker*** GetMyLast(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (TClickNoiseChecker***) ((nint) self + 4);

  internal static unsafe TClickNoiseChecker*** GetMyLastConst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (TClickNoiseChecker***) ((nint) self + 4);

  internal static unsafe TClickNoiseChecker*** GetMyFirst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (TClickNoiseChecker***) self;

  internal static unsafe TClickNoiseChecker*** GetMyFirstConst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (TClickNoiseChecker***) self;

  internal static unsafe std._Wrap_alloc_TClickNoiseCheckerPtr* GetAllocatorConst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (std._Wrap_alloc_TClickNoiseCheckerPtr*) self;

  /// <summary>
  /// Empty body; no iterator bookkeeping happens.
  /// </summary>
  internal static unsafe void OrphanAll(std._Vector_alloc_TClickNoiseCheckerPtr* self)
  {
  }

  internal static unsafe std._Vector_alloc_TClickNoiseCheckerPtr* ConstructVectorAlloc(std._Vector_alloc_TClickNoiseCheckerPtr* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.vector_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _First, TClickNoiseChecker** _Last)
  {
  }

  /// <summary>
  /// Frees storage only when first is nonzero, passing capacity (end minus first, divided by 4)
  /// rather than size: a 32-byte block gives 8. All three words are then zeroed, so a second Tidy
  /// does nothing. The checkers pointed to are not deleted.
  /// </summary>
  internal static unsafe void Tidy(std.vector_TClickNoiseCheckerPtr* self)
  {
    uint first = (uint) *(int*) self;
    if (first == 0U)
      return;
    uint _Count = checked ((uint) unchecked ((int) unchecked ((uint) *(int*) ((nint) self + 8) - first) >> 2));
    Module1.Deallocate((void*) first, _Count, 4U);
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
  }

  /// <summary>
  /// True when first &lt;= _Ptr &lt; last, so a pointer into spare capacity counts as outside.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool Inside(std.vector_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _Ptr)
  {
    return (nuint) (nint) _Ptr < (uint) *(int*) ((nint) self + 4) && (uint) *(int*) self <= (nuint) (nint) _Ptr;
  }

  internal static unsafe void OrphanRange(std.vector_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _First, TClickNoiseChecker** _Last)
  {
  }

  internal static unsafe uint Size(std.deque_wstring* self) => (uint) *(int*) ((nint) self + 16);

  internal static unsafe TNoiseFramePos** GetMyLast(std._Vector_alloc_TNoiseFramePos* self) => (TNoiseFramePos**) ((nint) self + 4);

  internal static unsafe TNoiseFramePos** GetMyFirst(std._Vector_alloc_TNoiseFramePos* self) => (TNoiseFramePos**) self;

  internal static unsafe TEncoderBase*** GetMyEndConst(std._Vector_alloc_TEncoderBasePtr* self) => (TEncoderBase***) ((nint) self + 8);

  internal static unsafe TEncoderBase*** GetMyLast(std._Vector_alloc_TEncoderBasePtr* self) => (TEncoderBase***) ((nint) self + 4);

  internal static unsafe std._Wrap_alloc_TEncoderBasePtr* GetAllocatorConst(std._Vector_alloc_TEncoderBasePtr* self) => (std._Wrap_alloc_TEncoderBasePtr*) self;

  internal static unsafe std._Vector_alloc_TEncoderBasePtr* ConstructVectorAlloc(std._Vector_alloc_TEncoderBasePtr* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.vector_TEncoderBasePtr* self, TEncoderBase** _First, TEncoderBase** _Last)
  {
  }

  /// <summary>
  /// Same as the TClickNoiseChecker vector's Tidy, for encoder pointers: capacity count is the byte
  /// span divided by 4, and all three words are zeroed afterwards.
  /// </summary>
  internal static unsafe void Tidy(std.vector_TEncoderBasePtr* self)
  {
    uint first = (uint) *(int*) self;
    if (first == 0U)
      return;
    uint _Count = checked ((uint) unchecked ((int) unchecked ((uint) *(int*) ((nint) self + 8) - first) >> 2));
    Module1.Deallocate((void*) first, _Count, 4U);
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool Inside(std.vector_TEncoderBasePtr* self, TEncoderBase** _Ptr)
  {
    // Same half-open [first, last) test as the checker vector.
    return (nuint) (nint) _Ptr < (uint) *(int*) ((nint) self + 4) && (uint) *(int*) self <= (nuint) (nint) _Ptr;
  }

  /// <summary>
  /// Adds one to the int at offset 8 and returns self.
  /// </summary>
  internal static unsafe std.cr* Increment(std.cr* self)
  {
    *(int*) ((nint) self + 8) = *(int*) ((nint) self + 8) + 1;
    return self;
  }

  internal static unsafe TPhaseGap** GetMyEndConst(std._Vector_alloc_TPhaseGap* self) => (TPhaseGap**) ((nint) self + 8);

  internal static unsafe TPhaseGap** GetMyLast(std._Vector_alloc_TPhaseGap* self) => (TPhaseGap**) ((nint) self + 4);

  internal static unsafe TPhaseGap** GetMyLastConst(std._Vector_alloc_TPhaseGap* self) => (TPhaseGap**) ((nint) self + 4);

  internal static unsafe TPhaseGap** GetMyFirst(std._Vector_alloc_TPhaseGap* self) => (TPhaseGap**) self;

  internal static unsafe TPhaseGap** GetMyFirstConst(std._Vector_alloc_TPhaseGap* self) => (TPhaseGap**) self;

  internal static unsafe std._Wrap_alloc_TPhaseGap* GetAllocatorConst(std._Vector_alloc_TPhaseGap* self) => (std._Wrap_alloc_TPhaseGap*) self;

  internal static unsafe void OrphanAll(std._Vector_alloc_TPhaseGap* self)
  {
  }

  internal static unsafe std._Vector_alloc_TPhaseGap* ConstructVectorAlloc(std._Vector_alloc_TPhaseGap* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.vector_TPhaseGap* self, TPhaseGap* _First, TPhaseGap* _Last)
  {
  }

  /// <summary>
  /// Capacity count is the byte span divided by 12 for 12-byte records; all three words are zeroed
  /// afterwards.
  /// </summary>
  internal static unsafe void Tidy(std.vector_TPhaseGap* self)
  {
    uint first = (uint) *(int*) self;
    if (first == 0U)
      return;
    uint _Count = checked ((uint) unchecked ((*(int*) ((nint) self + 8) - (int) first) / 12));
    Module1.Deallocate((void*) first, _Count, 12U);
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool Inside(std.vector_TPhaseGap* self, TPhaseGap* _Ptr)
  {
    // True when first <= _Ptr < last.
    return (nuint) (nint) _Ptr < (uint) *(int*) ((nint) self + 4) && (uint) *(int*) self <= (nuint) (nint) _Ptr;
  }

  internal static unsafe void OrphanRange(std.vector_TPhaseGap* self, TPhaseGap* _First, TPhaseGap* _Last)
  {
  }

  internal static unsafe std.vector_TNoiseFramePos** GetMyLast(std._Vector_alloc_vector_TNoiseFramePos* self) => (std.vector_TNoiseFramePos**) ((nint) self + 4);

  internal static unsafe std.vector_TNoiseFramePos** GetMyLastConst(std._Vector_alloc_vector_TNoiseFramePos* self) => (std.vector_TNoiseFramePos**) ((nint) self + 4);

  internal static unsafe std.vector_TNoiseFramePos** GetMyFirst(std._Vector_alloc_vector_TNoiseFramePos* self) => (std.vector_TNoiseFramePos**) self;

  internal static unsafe std.vector_TNoiseFramePos** GetMyFirstConst(std._Vector_alloc_vector_TNoiseFramePos* self) => (std.vector_TNoiseFramePos**) self;

  internal static unsafe void OrphanAll(std._Vector_alloc_vector_TNoiseFramePos* self)
  {
  }

  internal static unsafe std._Vector_alloc_vector_TNoiseFramePos* ConstructVectorAlloc(std._Vector_alloc_vector_TNoiseFramePos* self)
  {
    *(int*) self = 0;
    *(int*) ((nint) self + 4) = 0;
    *(int*) ((nint) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// Destroys each 12-byte element first and only then frees the storage, because each element
  /// holds its own buffer that Tidy releases.
  /// </summary>
  internal static unsafe void Tidy(std.vector_vector_TNoiseFramePos* self)
  {
    uint first = (uint) *(int*) self;
    if (first != 0U)
    {
      std.vector_TNoiseFramePos* last = (std.vector_TNoiseFramePos*) *(int*) ((nint) self + 4);
      std.vector_TNoiseFramePos* it = (std.vector_TNoiseFramePos*) first;
      if ((IntPtr) it != (IntPtr) last)
      {
        do
        {
          Module1.Tidy(it);
          it = (std.vector_TNoiseFramePos*) ((nint) it + 12);
        }
        while ((IntPtr) it != (IntPtr) last);
      }
      uint block = (uint) *(int*) self;
      // Capacity, not size: a 36-byte block gives 3 inner slots, whether or not all were in use.
      Module1.Deallocate((void*) block, (uint) ((*(int*) ((nint) self + 8) - (int) block) / 12), 12U);
      *(int*) self = 0;
      *(int*) ((nint) self + 4) = 0;
      *(int*) ((nint) self + 8) = 0;
    }
  }

  /// <summary>
  /// Tidies each inner vector in [_First, _Last), stepping 12 bytes; the outer storage stays
  /// allocated. Equal bounds return at once.
  /// </summary>
  internal static unsafe void Destroy(std.vector_vector_TNoiseFramePos* self, std.vector_TNoiseFramePos* _First, std.vector_TNoiseFramePos* _Last)
  {
    std.vector_TNoiseFramePos* end = (IntPtr) _First == (IntPtr) _Last ? _First : _Last;
    std.vector_TNoiseFramePos* it = _First;
    if ((IntPtr) it == (IntPtr) end)
      return;
    do
    {
      Module1.Tidy(it);
      it = (std.vector_TNoiseFramePos*) ((nint) it + 12);
    }
    while ((IntPtr) it != (IntPtr) end);
  }

  internal static unsafe void asa(std._String_alloc_wchar* self, std._Wrap_alloc_wchar* _Al)
  {
  }

  /// <summary>
  /// Writes start + length * 2, one past the last char, into the iterator; start follows the same
  /// inline-or-heap rule as Inside.
  /// </summary>
  internal static unsafe std._String_iterator_wchar* End(std.wstring* self, std._String_iterator_wchar* _Constructed)
  {
    char* charPtr;
    if (7U >= (uint) *(int*) ((nint) self + 20))
    {
      charPtr = (char*) self;
    }
    else
    {
      char* val = (char*) *(int*) self;
      charPtr = val;
    }
    *(int*) _Constructed = *(int*) ((nint) self + 16) * 2 + (int) (nint) charPtr;
    return _Constructed;
  }

  /// <summary>
  /// Writes the first char's address into the iterator, inline or heap by the capacity at offset
  /// 20.
  /// </summary>
  internal static unsafe std._String_iterator_wchar* Begin(std.wstring* self, std._String_iterator_wchar* _Constructed)
  {
    char* charPtr;
    if (7U >= (uint) *(int*) ((nint) self + 20))
    {
      charPtr = (char*) self;
    }
    else
    {
      char* val = (char*) *(int*) self;
      charPtr = val;
    }
    *(int*) _Constructed = (int) (nint) charPtr;
    return _Constructed;
  }

  /// <summary>
  /// Empty body; calling it has no effect.
  /// </summary>
  internal static unsafe void asd(std._Compressed_pair_Deque_val_wstring* self)
  {
  }

  internal static unsafe void ase(std._Deque_iterator_wstring* self)
  {
  }

  internal static unsafe void asf(std.da* self)
  {
  }

  internal static unsafe void asg(std._Deque_val_wstring* self)
  {
  }

  internal static unsafe void ash(std._Deque_const_iterator_wstring* self)
  {
  }

  internal static unsafe void asi(std.dc* self)
  {
  }

  internal static unsafe std._Wrap_alloc_TClickNoiseCheckerPtr* GetAllocatorConst(std._Compressed_pair_Vector_val_TClickNoiseCheckerPtr* self) => (std._Wrap_alloc_TClickNoiseCheckerPtr*) self;

  /// <summary>
  /// Frees _Count 4-byte slots at _Ptr; self is not consulted.
  /// </summary>
  internal static unsafe void Deallocate(std._Wrap_alloc_TClickNoiseCheckerPtr* self, TClickNoiseChecker** _Ptr, uint _Count)
  {
    Module1.Deallocate((void*) _Ptr, _Count, 4U);
  }

  /// <summary>
  /// The storage words sit at the vector's start, so its data block shares its address.
  /// </summary>
  internal static unsafe std._Vector_val_TClickNoiseCheckerPtr* GetData(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (std._Vector_val_TClickNoiseCheckerPtr*) self;

  internal static unsafe std._Vector_val_TClickNoiseCheckerPtr* GetDataConst(std._Vector_alloc_TClickNoiseCheckerPtr* self) => (std._Vector_val_TClickNoiseCheckerPtr*) self;
}
