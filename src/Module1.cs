/*
 * Declares native entry points from the C runtime, Windows and other libraries for use from
 * managed code, and implements raw-memory helpers that build audio reader, gain and click-repair
 * objects at fixed byte offsets. A filter reader is zeroed and built by FilterReaderConstruct,
 * filled from a TAudioFile by FilterReaderPrepare, and torn down by FilterReaderDestroy, which
 * frees the 16-byte repair records that Prepare allocates and stores as int-sized pointers. The
 * file reader and writer helpers keep a C runtime FILE handle in their first field, and the writer
 * keeps a running byte count at offset 8. NoiseFrameProcess turns per-channel lists of click
 * frames into a tab-separated text log.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the app
    /// domain, so a native pointer to any of them stays valid while managed code runs.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress progressA;
    [FixedAddressValueType]
    internal static int progressAValue;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress progressB;
    [FixedAddressValueType]
    internal static int progressBValue;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress progressC;
    [FixedAddressValueType]
    internal static bool stateFlag;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress progressD;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static unsafe void* nativePointer;
    [FixedAddressValueType]
    internal static int nativeValue;
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// DecodePointer reverses EncodePointer within the same process, so a value stored encoded must
    /// go through DecodePointer before it is called or dereferenced.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// The C++ runtime's sized delete, imported from cxxrt (stubs/). The uint argument is the size
    /// passed to the sized form of delete, which must match the size that was allocated.
    /// </summary>
    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_delete")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    /// <summary>
    /// Bound by its decorated export name, which must match the export exactly; a mismatch only
    /// shows at the first call, as an EntryPointNotFoundException.
    /// </summary>
    [DllImport("mag4.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??4?$pair@PBDPBD@std@@QAEAAU01@ABU01@@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairAssign(sbyte* p0);

    [DllImport("mag4.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??1?$pair@PBDPBD@std@@QAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairDestroy(sbyte* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "MFC42DM_700", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LibraryOrdinal700();

    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_new")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// The __Cxx* imports reach the C runtime's C++ exception support, each with the cdecl
    /// convention.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Declared StdCall, unlike the cdecl imports around it; the declared convention must match the
    /// export, or the stack is left unbalanced after the call.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// A critical section must be set up by InitializeCriticalSection before any
    /// EnterCriticalSection, and passed to DeleteCriticalSection only after its last
    /// LeaveCriticalSection.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invalid_parameter_noinfo_noreturn", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_delete")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Fills the structure at p1 for the wide path p0, returning 0 on success and -1 on failure.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wstat64i32", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wstat64i32(char* p0, _stat64i32* p1);

    /// <summary>
    /// p1 is the capacity of p0 in characters, terminator included; a nonzero return means the
    /// joined path did not fit or an argument was rejected.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wmakepath_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wmakepath_s(char* p0, uint p1, char* p2, char* p3, char* p4, char* p5);

    /// <summary>
    /// Takes no buffer sizes, so each non-null output buffer must be large enough for the longest
    /// component it can receive.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wsplitpath", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _wsplitpath(char* p0, char* p1, char* p2, char* p3, char* p4);

    /// <summary>
    /// Compares without regard to case and returns a negative, zero or positive value, like an
    /// ordinary string compare.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wcsicmp", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// Each device context obtained from GetDC must be handed back through ReleaseDC with the same
    /// window handle.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// p1 selects which capability is returned for the device context p0.
    /// </summary>
    [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

    [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// ldexp multiplies p0 by two to the power p1; it undoes frexp, so ldexp(0.5, 4) gives back
    /// 8.0.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ldexp", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ldexp(double p0, int p1);

    /// <summary>
    /// frexp splits p0 into a fraction in [0.5, 1) and a power of two written to p1, so 8.0 becomes
    /// 0.5 with 4 stored.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "frexp", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double frexp(double p0, int* p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrDestroy", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    /// <summary>
    /// Copies the exception data in p0 into p1; the copy is later released with
    /// __std_exception_destroy.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_copy", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrCopy", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_delete")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, uint p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_destroy", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Returns the number of whole elements written, which equals the byte count when the element
    /// size p1 is 1.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fwrite", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fclose", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fclose(_iobuf* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fread", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Returns null when the wide path p0 cannot be opened in mode p1.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wfopen", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* _wfopen(char* p0, char* p1);

    /// <summary>
    /// Returns zero when a format was chosen; the structure at p0 carries both the request and the
    /// result.
    /// </summary>
    [DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "acmFormatChooseW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint acmFormatChooseW(tACMFORMATCHOOSEW* p0);

    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_delete")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_new")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0);

    /// <summary>
    /// The Process* methods have no DllImport, so they are not found by a library name lookup;
    /// MarshalAs U1 reads a one-byte native bool in which only zero means false.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessStart(TAudioFileProcess* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessBuffer(TAudioFileProcess* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessFile(TAudioFileProcess* p0, TAudioFile* p1, std.wstring* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessPrepare(TAudioFileProcess* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessClose(TAudioFileProcess* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProcessOpen(TAudioFileProcess* p0);

    /// <summary>
    /// Zeroes all 160 bytes first so that the subobjects built next are not overwritten; the gain
    /// filter occupies bytes 72 to 119, the long buffer at 120 and the field at 152 stay zero, and
    /// the repair vector sits at 140.
    /// </summary>
    internal unsafe static TAudioFilterReader* FilterReaderConstruct(TAudioFilterReader* p0)
    {
        Module1.memset(p0, 0, 160u);
        Module1.GainFilterConstruct((TGainFilter*)((nint)p0 + 72));
        Module1.ConstructVector((std.vector_TRepairNoisePtr*)((nint)p0 + 140));
        return p0;
    }

    /// <summary>Opens the file and sets up the fixes that are on for it.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FilterReaderPrepare(TAudioFilterReader* p0, TAudioFile* p1)
    {
        *(int*)((nint)p0 + 64) = (int)p1;
        *(int*)((nint)p0 + 68) = 0;
        // When the open fails, the method returns before reading the file's settings, leaving the
        // gain filter and the repair vector as FilterReaderConstruct left them.
        if (!Module1.WaveReaderOpen((TWaveFileReader*)p0, p1))
        {
            return false;
        }
        // Copies four bytes starting at the file's offset 160, the same byte tested on the next
        // line as the gain switch.
        Module1.memmove((void*)((nint)p0 + 152), (void*)((nint)p1 + 160), 4u);
        // The gain is the double at the file's offset 164 only when the byte at 160 is nonzero;
        // otherwise 0.0 is passed.
        Module1.GainFilterInit((TGainFilter*)((nint)p0 + 72), *(ushort*)((nint)p1 + 38), *(sbyte*)((nint)p1 + 160) != 0 ? *(double*)((nint)p1 + 164) : 0.0);
        *(int*)((nint)p0 + 128) = *(int*)((nint)p1 + 132);
        *(int*)((nint)p0 + 132) = *(int*)((nint)p1 + 136);
        *(int*)((nint)p0 + 136) = Math.Max(-FilterMargin, Math.Min(FilterMargin, *(int*)((nint)p1 + 140)));
        // The loop below makes one repair record per count in the file's ushort at offset 26 and
        // pushes each one onto the reader's vector, so calling Prepare twice appends a second set
        // after the first.
        std.vector_vector_TNoiseFramePos* clicks = (std.vector_vector_TNoiseFramePos*)((nint)p1 + 148);
        // With a count of 2 and a click list of size 1, record 0 points to click list 0 and record
        // 1 gets 0, because index 1 fails the bounds test.
        for (int c = 0; c < *(ushort*)((nint)p1 + 26); c++)
        {
            // Each 16-byte record is allocated here and owned by the reader until
            // FilterReaderDestroy deletes it; its first int holds the click list address, its
            // second the channel index.
            TRepairNoise* rn = Module1.RepairNoiseConstruct((TRepairNoise*)Module1.@new(16u));
            *(int*)rn = ((uint)c < Module1.Size(clicks)) ? (int)Module1.ElementAt(clicks, (uint)c) : 0;
            *(int*)((nint)rn + 4) = c;
            *(int*)Module1.VectorPushBack((std.vector_TRepairNoisePtr*)((nint)p0 + 140), 4u) = (int)rn;
        }
        // The offset at reader+136 has been clamped into [-FilterMargin, FilterMargin], so a file
        // value of FilterMargin + 5 is stored as FilterMargin.
        return true;
    }

    /// <summary>
    /// Releases what Prepare and Construct set up, in an order that keeps the vector readable until
    /// its records are gone.
    /// </summary>
    internal unsafe static void FilterReaderDestroy(TAudioFilterReader* p0)
    {
        // Closes the wave reader through the TWaveFileReader at the start of the object, then
        // frees the long buffer at 120 and zeroes its first field.
        Module1.WaveReaderClose((TWaveFileReader*)p0);
        Module1.LongBufferDestroy((TLongBuffer*)((nint)p0 + 120));
        *(int*)((nint)p0 + 120) = 0;
        // Each record is read from the vector and deleted before the vector itself is destroyed;
        // destroying the vector first would leave the records unreachable.
        std.vector_TRepairNoisePtr* noises = (std.vector_TRepairNoisePtr*)((nint)p0 + 140);
        for (uint i = 0u; i < Module1.Size(noises); i++)
        {
            Module1.RepairNoiseDestroyAndDelete((TRepairNoise*)(*(int*)Module1.ElementAt(noises, i)), 1u);
        }
        Module1.Destroy(noises);
    }

    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Returns the previous suspend count, or 0xFFFFFFFF on failure; the thread runs again only
    /// when that count falls to zero.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ResumeThread(void* p0);

    /// <summary>
    /// Returns nonzero on success; p1 is the new priority level for the thread handle p0.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetThreadPriority(void* p0, int p1);

    /// <summary>
    /// Clearing the handle after fclose makes a second call a no-op rather than a second close of
    /// the same FILE.
    /// </summary>
    internal unsafe static void FileReaderDestroy(TFileReader* p0)
    {
        if (*(_iobuf**)p0 != null)
        {
            Module1.fclose(*(_iobuf**)p0);
            *(_iobuf**)p0 = null;
        }
    }

    /// <summary>
    /// Origin 0 seeks from the start of the file, so p1 is an absolute byte offset; the byte
    /// counter at offset 8 is not changed.
    /// </summary>
    internal unsafe static void FileWriterSetPosition(TFileWriter* p0, int p1)
    {
        Module1.fseek(*(_iobuf**)p0, p1, 0);
    }

    /// <summary>
    /// Returns the stored field at 16 without asking the FILE for its position.
    /// </summary>
    internal unsafe static int FileReaderGetPosition(TFileReader* p0)
    {
        return *(int*)((nint)p0 + 16);
    }

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wremove", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wremove(char* p0);

    /// <summary>
    /// Delegates to FileWriterRelease, so destroying a writer that was released already does
    /// nothing more.
    /// </summary>
    internal unsafe static void FileWriterDestroy(TFileWriter* p0)
    {
        Module1.FileWriterRelease(p0);
    }

    /// <summary>
    /// Same null check and clear as FileReaderDestroy, so repeated releases are harmless.
    /// </summary>
    internal unsafe static void FileWriterRelease(TFileWriter* p0)
    {
        if (*(_iobuf**)p0 != null)
        {
            Module1.fclose(*(_iobuf**)p0);
            *(_iobuf**)p0 = null;
        }
    }

    /// <summary>
    /// The w+b mode creates the file or truncates it and allows both reading and writing, and the
    /// byte counter starts at 0.
    /// </summary>
    internal unsafe static TFileWriter* FileWriterInitWrite(TFileWriter* p0, std.wstring* p1)
    {
        _iobuf* f = Module1.OpenFile(Module1.ElementAt(p1, 0u), "w+b");
        *(_iobuf**)p0 = f;
        *(int*)((nint)p0 + 8) = 0;
        // On failure the null handle is still stored, so a later FileWriterRelease skips fclose.
        return (f == null) ? null : p0;
    }

    /// <summary>
    /// Ends the calling thread with exit code p0.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_endthreadex", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _endthreadex(uint p0);

    /// <summary>
    /// Returns nonzero on success; each handle must be closed once.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Because the element size is 1, fwrite returns bytes, and only the bytes actually written are
    /// added to the counter: asking for 100 and writing 60 adds 60 and returns 60.
    /// </summary>
    internal unsafe static uint FileWriterWrite(TFileWriter* p0, void* p1, uint p2)
    {
        uint n = Module1.fwrite(p1, 1u, p2, *(_iobuf**)p0);
        *(int*)((nint)p0 + 8) += (int)n;
        return n;
    }

    /// <summary>
    /// The three-argument wcstok keeps its position in p2, so separate tokenizations do not share
    /// state.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstok", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcstok(char* p0, char* p1, char** p2);

    /// <summary>
    /// Declared without a DllImport, like the Process* methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int NoiseFrameFindOffset(TNoiseFramePosMultiCh* p0);

    /// <summary>Moves the file to the position at +16 within the samples.</summary>
    internal unsafe static void FileReaderSetOffset(TFileReader* p0)
    {
        // Seeks from the start of the file to the sum of the fields at 8 and 16, so 44 and 1000
        // put the file at byte 1044.
        Module1.fseek(*(_iobuf**)p0, *(int*)((nint)p0 + 8) + *(int*)((nint)p0 + 16), 0);
    }

    /// <summary>
    /// Opens in rb mode and, unlike FileWriterInitWrite, leaves the fields at 8 and 16 untouched.
    /// </summary>
    internal unsafe static TFileReader* FileReaderInitRead(TFileReader* p0, std.wstring* p1)
    {
        _iobuf* f = Module1.OpenFile(Module1.ElementAt(p1, 0u), "rb");
        *(_iobuf**)p0 = f;
        return (f == null) ? null : p0;
    }

    /// <summary>
    /// Returns 0 when the file named by p0 was deleted.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "remove", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int @remove(sbyte* p0);

    /// <summary>
    /// Returns a path in memory allocated by the C runtime, or null when no name could be made.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_tempnam", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* _tempnam(sbyte* p0, sbyte* p1);

    /// <summary>
    /// ntohs converts a 16-bit value from network byte order to host order; on a little-endian host
    /// 0x3412 becomes 0x1234.
    /// </summary>
    [DllImport("wsock32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "ntohs", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort ntohs(ushort p0);

    /// <summary>
    /// Returns 0 on success; origin 0 counts from the start of the file.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fseek", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

    /// <summary>
    /// Returns the current byte position, or -1 on error.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ftell", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ftell(_iobuf* p0);

    /// <summary>
    /// Returns the number of bytes read, or -1 on error.
    /// </summary>
    [DllImport("winmm.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int mmioRead(HMMIO__* p0, sbyte* p1, int p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint mmioClose(HMMIO__* p0, uint p1);

    /// <summary>
    /// Returns zero when the chunk described at p1 is found; p2 names the parent chunk when
    /// searching inside one.
    /// </summary>
    [DllImport("winmm.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint mmioDescend(HMMIO__* p0, _MMCKINFO* p1, _MMCKINFO* p2, uint p3);

    /// <summary>
    /// ntohl converts a 32-bit value from network byte order to host order.
    /// </summary>
    [DllImport("wsock32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "ntohl", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint ntohl(uint p0);

    /// <summary>
    /// Returns null when the file cannot be opened with flags p2.
    /// </summary>
    [DllImport("winmm.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMMIO__* mmioOpenW(char* p0, _MMIOINFO* p1, uint p2);

    /// <summary>
    /// Each successful LoadLibraryW must be matched by one FreeLibrary on the same handle.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// Returns an interior pointer at offset 24, not a copy, so it stays valid only while the
    /// reader itself lives.
    /// </summary>
    internal unsafe static TAudioFileFormat* WaveReaderGetFormat(TWaveFileReader* p0)
    {
        return (TAudioFileFormat*)((nint)p0 + 24);
    }

    /// <summary>
    /// The comparison compares click positions by value, through the comparer at p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool NoiseFrameLess(TNoiseFramePosMultiCh.Less* p0, TNoiseFramePos p1, TNoiseFramePos p2);

    /// <summary>
    /// Zeroes all 16 bytes, so a new record has no click list and channel 0 until its fields are
    /// set.
    /// </summary>
    internal unsafe static TRepairNoise* RepairNoiseConstruct(TRepairNoise* p0)
    {
        Module1.memset(p0, 0, 16u);
        return p0;
    }

    /// <summary>
    /// Only clears the click list reference at offset 0; the list stays with whoever owns it, and
    /// the rest of the record is left as it was.
    /// </summary>
    internal unsafe static void RepairNoiseDestroy(TRepairNoise* p0)
    {
        *(int*)p0 = 0;
    }

    /// <summary>One empty vector of clicks for each channel.</summary>
    internal unsafe static void NoiseFrameSetChannel(TNoiseFramePosMultiCh* p0, int p1)
    {
        // Tidy empties the outer vector first, so calling this again resets the lists rather than
        // adding to them.
        Module1.Tidy((std.vector_vector_TNoiseFramePos*)p0);
        for (int c = 0; c < p1; c++)
        {
            // Each push reserves a 12-byte slot that is then built as an empty vector; a p1 of
            // zero or less leaves the outer vector empty.
            Module1.ConstructVector((std.vector_TNoiseFramePos*)Module1.VectorPushBack(p0, 12u));
        }
    }

    /// <summary>
    /// Copies the click lists from p1 into p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NoiseFrameCopy(TNoiseFramePosMultiCh* p0, TNoiseFramePosMultiCh* p1);

    /// <summary>Writes the log of the clicks: one line each, channel, frame and time.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NoiseFrameProcess(TNoiseFramePosMultiCh* p0, std.wstring* p1, int p2)
    {
        // The wb mode truncates any file already there, so each call rewrites the whole log.
        _iobuf* f = Module1.OpenFile(Module1.ElementAt(p1, 0u), "wb");
        if (f == null)
        {
            // Returns before any text is built when the file cannot be opened.
            return false;
        }
        // The header row is written even when no channel has any clicks.
        System.Text.StringBuilder text = new System.Text.StringBuilder("channel\tframe\ttime\n");
        // The outer index is the channel number printed in the first column.
        for (uint c = 0u; c < Module1.Size((std.vector_vector_TNoiseFramePos*)p0); c++)
        {
            std.vector_TNoiseFramePos* clicks = Module1.ElementAt((std.vector_vector_TNoiseFramePos*)p0, c);
            for (uint i = 0u; i < Module1.Size(clicks); i++)
            {
                int frame = *(int*)Module1.ElementAt(clicks, i);
                // Time is frame divided by p2 with three decimals, so frame 44100 at p2 = 44100
                // prints as 1.000; the invariant culture keeps the decimal point a dot on every
                // locale.
                text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}\t{1}\t{2:0.000}\n", c, frame, (double)frame / p2);
            }
        }
        // The whole log is built in memory and encoded as ASCII, then written with one fwrite.
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text.ToString());
        fixed (byte* p = bytes)
        {
            // The array is pinned only for this call, so the pointer handed to fwrite stays valid
            // while the bytes are copied.
            Module1.fwrite(p, 1u, (uint)bytes.Length, f);
        }
        // The file is closed before returning true.
        Module1.fclose(f);
        return true;
    }

    /// <summary>
    /// The nothrow overload also binds to cxx_new, with p1 passed as a second argument.
    /// </summary>
    [DllImport("cxxrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cxx_new")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0, std.nothrow_t* p1);

    /// <summary>
    /// The gain in dB that brings the peak sample to levelDb of full scale: a positive peak to the
    /// largest sample, a negative one to the smallest.
    /// </summary>
    internal unsafe static double GainFilterGetGain(TGainFilter* p0, int p1, double p2)
    {
        // A zero peak returns 0 dB; dividing by a zero peak would give an infinite gain.
        if (p1 == 0)
        {
            return 0.0;
        }
        // A negative peak is measured against the negated smallest sample at offset 8, and a
        // positive one against the largest at offset 4.
        double target = (p1 > 0) ? *(int*)((nint)p0 + 4) : -(double)*(int*)((nint)p0 + 8);
        // With a largest sample of 32767, a peak of 16384 and p2 = -3, the factor is 10^(-3/20),
        // about 0.708, the ratio is about 1.416, and the gain is about 3.02 dB.
        return 20.0 * Math.Log10(target * Math.Pow(10.0, p2 / 20.0) / Math.Abs((double)p1));
    }

    /// <summary>
    /// After zeroing all 48 bytes, only the double at 16 is set, to 1.0, a multiplier that leaves
    /// samples unchanged.
    /// </summary>
    internal unsafe static TGainFilter* GainFilterConstruct(TGainFilter* p0)
    {
        Module1.memset(p0, 0, 48u);
        *(double*)((nint)p0 + 16) = 1.0;
        return p0;
    }

    /// <summary>
    /// Does not add a reference to the module, so the returned handle is not passed to FreeLibrary.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// p2 is the buffer size in characters; a path longer than the buffer is cut short.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    /// <summary>
    /// Passing 0 for p5 returns the number of wide characters needed, without converting.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// Passing 0 for p5 returns the number of bytes needed, without converting.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Returns 0 when p0 does not begin with a number.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "atoi", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int atoi(sbyte* p0);

    /// <summary>
    /// p0 must be EOF or a value that fits an unsigned char.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isdigit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isdigit(int p0);

    /// <summary>
    /// strtok writes into p0 and keeps its place in hidden state between calls, so a tokenization
    /// must not be interleaved with another.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strtok", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime's exit processing without ending the process.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Ends the process abnormally and does not return.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Bound to a different runtime library than the other C runtime imports, so that library must
    /// be present when this is first called.
    /// </summary>
    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Ends the process through the C runtime's termination path and does not return.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}
