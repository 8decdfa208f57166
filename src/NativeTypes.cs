// The native value types of the engine and of the C++ standard library under it. The code only
// takes their address and reads fixed byte offsets of their 32-bit layouts, so each is declared
// with the size that the code gives it.
using System.Runtime.InteropServices;

internal static class std
{
    internal struct _Any_tag { }
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Container_proxy { }
    internal struct _General_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
    internal struct _Nil { }
    internal struct _Really_trivial_ptr_iterator_tag { }
    internal struct _Trivially_copyable_ptr_iterator_tag { }
    internal struct _Zero_then_variadic_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ar { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ba { }
    internal struct bn { }
    internal struct bp { }
    internal struct br { }
    internal struct bs { }
    internal struct bv { }
    internal struct ca { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ci { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cj { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cl { }
    internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cp { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct cq { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ct { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cu { }
    internal struct cv { }
    internal struct cy { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cz { }
    internal struct da { }
    internal struct dc { }
    internal struct dd { }
    internal struct de { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct df { }
    internal struct dg { }
    internal struct ei { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
    internal struct f { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ji { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jk { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct jl { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jm { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct jn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jo { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jq { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jr { }
    internal struct js { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ju { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jv { }
    internal struct jw { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct jy { }
    internal struct jz { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kb { }
    internal struct kc { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ke { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kg { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kh { }
    internal struct ki { }
    internal struct kj { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kq { }
    internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct kt { }
    internal struct kv { }
    internal struct kw { }
    internal struct kx { }
    internal struct ky { }
    internal struct kz { }
    internal struct la { }
    internal struct lb { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct lc { }
    internal struct ld { }
    internal struct lf { }
    internal struct lm { }
    internal struct lo { }
    internal struct lx { }
    internal struct lz { }
    internal struct mb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct md { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct me { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mg { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mh { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mi { }
    internal struct mj { }
    internal struct mk { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mm { }
    internal struct mn { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mq { }
    internal struct mr { }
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
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TNoiseFramePos { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TRepairNoise { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TPhaseGap { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct TValueTable { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TByteBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TLongBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 10)] internal struct ID3_V2_HEAD { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
internal struct _iobuf { }
internal struct _stat64i32 { }
internal struct _MMCKINFO { }
internal struct _MMIOINFO { }
internal struct tACMFORMATCHOOSEW { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HMMIO__ { }
internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TNoiseFramePosMultiCh { internal struct Less { } }
internal static class IEEE { [StructLayout(LayoutKind.Sequential, Size = 10)] internal struct extended80 { } }
internal static class b { internal struct Progress { } }
