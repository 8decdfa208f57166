using System;
using System.Runtime.InteropServices;
using System.Security;

// The file list and the worker of TAudioFileProcess, and reading the two file kinds.
// TAudioFile (376 bytes): +0 path (std.wstring), +24 TAudioFileFormat, +60 artist and +84 album
// (std.wstring), +108 status (0 none, 1 working, 2 done, 3 stopped, 4 failed), +112/+113/+114 Check
// max, Check phase gap and Check click noise done, +116 peak sample, +120 its frame, +124 loudness
// in dB (double), +132/+136 average of each channel, +140 phase gap, +144 click count, +148 the
// clicks (TNoiseFramePosMultiCh), +160..+163 fixes on (gain, phase, click noise, DC offset), +164
// gain in dB (double), +172 MP3 result (std.wstring).
// TAudioFileFormat (28 bytes): a WAVEFORMATEX (+0 tag, +2 channels, +4 rate, +8 bytes per second,
// +12 block align, +14 bits), +18 big-endian samples, +20 offset of the samples, +24 their size.
internal partial class Module1
{
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentThreadId();

	internal unsafe static TAudioFileProcess* ConstructAudioFileProcess(TAudioFileProcess* self)
	{
		Module1.memset(self, 0, 656u);
		Module1.DequeConstruct(self);
		*(int*)((nint)self + 56) = 1;
		*(int*)((nint)self + 100) = 2;
		Module1.BladeEncoderConstruct((TBladeEncoder*)((nint)self + 100));
		Module1.ACMEncoderConstruct((TACMEncoder*)((nint)self + 56));
		Module1.EncoderBaseInit((TEncoderBase*)((nint)self + 56), self);
		Module1.EncoderBaseInit((TEncoderBase*)((nint)self + 100), self);
		*(int*)((nint)self + 532) = (int)((nint)self + 100);
		Module1.StringConstruct((void*)((nint)self + 580), 2u);
		Module1.StringConstruct((void*)((nint)self + 604), 2u);
		Module1.StringConstruct((void*)((nint)self + 628), 2u);
		return self;
	}

	/// <summary>Stops the worker and waits for it, then frees the files and the strings.</summary>
	internal unsafe static void DestructAudioFileProcess(TAudioFileProcess* self)
	{
		Module1.StopEncode(self);
		Module1.SetPause(self, false);
		while (Module1.IsWorking(self))
		{
			Module1.Sleep(10u);
		}
		Module1.ClearFiles(self);
		Module1.delete((void*)(*(int*)self), 8u);
		Module1.StringDestroy((void*)((nint)self + 580), 2u);
		Module1.StringDestroy((void*)((nint)self + 604), 2u);
		Module1.StringDestroy((void*)((nint)self + 628), 2u);
	}

	internal unsafe static void memset(void* p, byte v, uint n)
	{
		for (uint i = 0u; i < n; i++)
		{
			((byte*)p)[i] = v;
		}
	}

	internal unsafe static uint GetFileCount(TAudioFileProcess* self)
	{
		return (uint)(*(int*)((nint)self + 16));
	}

	internal unsafe static TAudioFile* GetFile(TAudioFileProcess* self, uint pos)
	{
		return (TAudioFile*)(*(int*)Module1.Subscript((std.deque_TAudioFilePtr*)self, pos));
	}

	/// <summary>
	/// Reads the file's format and tags and adds it at the end of the list; null when it is
	/// neither WAVE nor AIFF or can't be read.
	/// </summary>
	internal unsafe static TAudioFile* AddFile(TAudioFileProcess* self, char* path)
	{
		TAudioFile* af = (TAudioFile*)Module1.@new(376u);
		Module1.memset(af, 0, 376u);
		Module1.StringConstruct(af, 2u);
		Module1.StringConstruct((void*)((nint)af + 60), 2u);
		Module1.StringConstruct((void*)((nint)af + 84), 2u);
		Module1.StringConstruct((void*)((nint)af + 172), 2u);
		Module1.NoiseFramePosMultiChConstruct((TNoiseFramePosMultiCh*)((nint)af + 148));
		Module1.Append((std.wstring*)af, path);
		if (!Module1.AudioFileFormatRead((TAudioFileFormat*)((nint)af + 24), path))
		{
			Module1.AudioFileDelete(af, 1u);
			return null;
		}
		Module1.ReadWaveInfo(af);
		*(int*)Module1.DequePushBack(self, 4u, 4u) = (int)af;
		return af;
	}

	internal unsafe static void AudioFileDestroy(TAudioFile* self)
	{
		Module1.StringDestroy(self, 2u);
		Module1.StringDestroy((void*)((nint)self + 60), 2u);
		Module1.StringDestroy((void*)((nint)self + 84), 2u);
		Module1.StringDestroy((void*)((nint)self + 172), 2u);
		Module1.NoiseFramePosMultiChDestroy((TNoiseFramePosMultiCh*)((nint)self + 148));
	}

	internal unsafe static void SafeDeleteArray(uint p)
	{
		if (p != 0u)
		{
			Module1.DeleteArray((void*)p);
		}
	}

	/// <summary>
	/// Starts the worker thread on ThreadProc with the run flag set. The thread id is its handle at
	/// +20, set before this returns, and the priority at +548 is applied to it.
	/// </summary>
	internal unsafe static void StartThread(TAudioFileProcess* self)
	{
		*(sbyte*)((nint)self + 28) = (sbyte)1;
		*(sbyte*)((nint)self + 29) = (sbyte)0;
		nint param = (nint)self;
		System.Threading.ManualResetEvent started = new System.Threading.ManualResetEvent(false);
		System.Threading.Thread thread = new System.Threading.Thread(() =>
		{
			*(int*)(param + 20) = (int)Module1.GetCurrentThreadId();
			started.Set();
			Module1.ThreadProc((void*)param);
		});
		thread.IsBackground = true;
		thread.Start();
		started.WaitOne();
		started.Close();
		Module1.SetThreadPriority(self, *(int*)((nint)self + 548));
	}

	internal unsafe static void CallCommonFinish(TAudioFileProcess* self)
	{
		Module1.CallGlue(self, 52, 0, null);
	}

	/// <summary>Calls the callback glue stored at the given offset (+32..+52).</summary>
	internal unsafe static void CallGlue(TAudioFileProcess* self, int offset, int param, TAudioFile* af)
	{
		AudioFixLite.TGenericCallbackGlue.Call(*(int*)((nint)self + offset), param, af);
	}

	/// <summary>
	/// Between blocks: waits while the pause flag is set, and tells whether the run flag still is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRunning(TAudioFileProcess* self)
	{
		while (*(sbyte*)((nint)self + 29) != 0 && *(sbyte*)((nint)self + 28) != 0)
		{
			Module1.Sleep(20u);
		}
		return *(sbyte*)((nint)self + 28) != 0;
	}

	/// <summary>
	/// Runs job on every file of the list in order, telling the window as each starts and ends.
	/// Once the run flag is cleared the files not done are marked stopped.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ProcessEachFile(TAudioFileProcess* self, delegate*<TAudioFileProcess*, TAudioFile*, bool> job, int finishOffset)
	{
		bool result = true;
		uint count = Module1.GetFileCount(self);
		for (uint i = 0u; i < count; i++)
		{
			TAudioFile* af = Module1.GetFile(self, i);
			if (!Module1.IsRunning(self))
			{
				*(int*)((nint)af + 108) = 3;
				Module1.CallGlue(self, finishOffset, 0, af);
				result = false;
				continue;
			}
			*(int*)((nint)af + 108) = 1;
			Module1.CallGlue(self, 44, 0, af);
			bool ok = job(self, af);
			*(int*)((nint)af + 108) = ok ? 2 : (Module1.IsRunning(self) ? 4 : 3);
			Module1.CallGlue(self, finishOffset, 100, af);
			result &= ok;
		}
		return result;
	}

	/// <summary>Tells the window how far the file is, in per cent, through the glue at offset.</summary>
	internal unsafe static void ReportProgress(TAudioFileProcess* self, int offset, long done, long total, TAudioFile* af)
	{
		Module1.CallGlue(self, offset, total <= 0L ? 100 : (int)(done * 100L / total), af);
	}

	/// <summary>The screen's DPI against the 96 of a plain screen, for each axis.</summary>
	internal unsafe static System.Drawing.PointF GetDpiScale()
	{
		HDC__* dc = Module1.GetDC(null);
		float x = (float)Module1.GetDeviceCaps(dc, 88) / 96f;
		float y = (float)Module1.GetDeviceCaps(dc, 90) / 96f;
		Module1.ReleaseDC(null, dc);
		return new System.Drawing.PointF(x > 0f ? x : 1f, y > 0f ? y : 1f);
	}

	// ---- reading the two file kinds ----

	internal unsafe static _iobuf* OpenFile(char* path, string mode)
	{
		fixed (char* m = mode)
		{
			return Module1._wfopen(path, m);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadExact(_iobuf* f, void* p, uint n)
	{
		return Module1.fread(p, 1u, n, f) == n;
	}

	internal unsafe static uint FourCC(string id)
	{
		return (uint)(id[0] | id[1] << 8 | id[2] << 16 | id[3] << 24);
	}

	/// <summary>Is it a RIFF WAVE file.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatIsWave(TAudioFileFormat* self, char* filePath)
	{
		return Module1.IsFileKind(filePath, "RIFF", "WAVE");
	}

	/// <summary>Is it an AIFF file (FORM ... AIFF).</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatIsAiff(TAudioFileFormat* self, char* filePath)
	{
		return Module1.IsFileKind(filePath, "FORM", "AIFF");
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFileKind(char* filePath, string id, string form)
	{
		_iobuf* f = Module1.OpenFile(filePath, "rb");
		if (f == null)
		{
			return false;
		}
		uint* head = stackalloc uint[3];
		bool result = Module1.ReadExact(f, head, 12u) && head[0] == Module1.FourCC(id) && head[2] == Module1.FourCC(form);
		Module1.fclose(f);
		return result;
	}

	/// <summary>
	/// Walks the chunks after the 12-byte file header and calls found for each one with the file
	/// at the chunk's data; chunks are padded to even sizes. Stops when found returns false.
	/// </summary>
	internal unsafe static void WalkChunks(_iobuf* f, bool bigEndian, delegate*<_iobuf*, uint, uint, void*, bool> found, void* state)
	{
		uint* head = stackalloc uint[2];
		int pos = 12;
		while (Module1.fseek(f, pos, 0) == 0 && Module1.ReadExact(f, head, 8u))
		{
			uint size = bigEndian ? Module1.ntohl(head[1]) : head[1];
			if (!found(f, head[0], size, state))
			{
				return;
			}
			pos += 8 + (int)((size + 1u) & ~1u);
		}
	}

	/// <summary>
	/// Reads a WAVE file's fmt chunk (PCM only) and where its data chunk is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatReadWave(TAudioFileFormat* self, char* filePath)
	{
		return Module1.ReadFormatChunks(self, filePath, false, &Module1.WaveFormatChunk) && *(ushort*)self == 1 && Module1.IsFormatUsable(self);
	}

	/// <summary>
	/// Walks a file's chunks into a cleared format; true when the file opens and the offset of
	/// its samples was found.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadFormatChunks(TAudioFileFormat* self, char* filePath, bool bigEndian, delegate*<_iobuf*, uint, uint, void*, bool> found)
	{
		_iobuf* f = Module1.OpenFile(filePath, "rb");
		if (f == null)
		{
			return false;
		}
		Module1.memset(self, 0, 28u);
		*(int*)((nint)self + 20) = -1;
		Module1.WalkChunks(f, bigEndian, found, self);
		Module1.fclose(f);
		return *(int*)((nint)self + 20) > 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WaveFormatChunk(_iobuf* f, uint id, uint size, void* state)
	{
		if (id == Module1.FourCC("fmt ") && size >= 16u)
		{
			Module1.ReadExact(f, state, 16u);
		}
		else if (id == Module1.FourCC("data"))
		{
			*(int*)((nint)state + 20) = Module1.ftell(f);
			*(int*)((nint)state + 24) = (int)size;
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFormatUsable(TAudioFileFormat* self)
	{
		ushort ch = *(ushort*)((nint)self + 2);
		ushort bits = *(ushort*)((nint)self + 14);
		*(ushort*)((nint)self + 12) = (ushort)Module1.BitsChToBytes((short)bits, (short)ch);
		return ch >= 1 && ch <= 2 && bits >= 8 && bits <= 32 && *(int*)((nint)self + 4) > 0;
	}

	/// <summary>
	/// Reads an AIFF file's COMM chunk (channels, frames, bits, the 80-bit rate) and where the
	/// samples of its SSND chunk are; its numbers are big-endian.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioFileFormatReadAiff(TAudioFileFormat* self, char* filePath)
	{
		if (!Module1.ReadFormatChunks(self, filePath, true, &Module1.AiffChunk))
		{
			return false;
		}
		*(ushort*)self = 1;
		*(sbyte*)((nint)self + 18) = (sbyte)1;
		bool ok = Module1.IsFormatUsable(self);
		*(int*)((nint)self + 8) = *(int*)((nint)self + 4) * *(ushort*)((nint)self + 12);
		return ok;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AiffChunk(_iobuf* f, uint id, uint size, void* state)
	{
		byte* buf = stackalloc byte[18];
		if (id == Module1.FourCC("COMM") && size >= 18u && Module1.ReadExact(f, buf, 18u))
		{
			*(ushort*)((nint)state + 2) = Module1.ntohs(*(ushort*)buf);
			*(int*)((nint)state + 24) = (int)Module1.ntohl(*(uint*)(buf + 2));
			*(ushort*)((nint)state + 14) = Module1.ntohs(*(ushort*)(buf + 6));
			*(int*)((nint)state + 4) = (int)Module1.ConvertFromIeeeExtended((IEEE.extended80*)(buf + 8));
		}
		else if (id == Module1.FourCC("SSND") && size >= 8u && Module1.ReadExact(f, buf, 8u))
		{
			*(int*)((nint)state + 20) = Module1.ftell(f) + (int)Module1.ntohl(*(uint*)buf);
		}
		return true;
	}

	/// <summary>
	/// After the format: the data size from COMM is a frame count for AIFF; both become the
	/// byte size of the samples, bound by what the file holds.
	/// </summary>
	internal unsafe static void ReadWaveInfo(TAudioFile* af)
	{
		TAudioFileFormat* fmt = (TAudioFileFormat*)((nint)af + 24);
		_iobuf* f = Module1.OpenFile(Module1.ElementAt((std.wstring*)af, 0u), "rb");
		if (f == null)
		{
			return;
		}
		if (*(sbyte*)((nint)fmt + 18) != 0)
		{
			*(int*)((nint)fmt + 24) *= *(ushort*)((nint)fmt + 12);
		}
		else
		{
			Module1.WalkChunks(f, false, &Module1.WaveListChunk, af);
		}
		Module1.fseek(f, 0, 2);
		int room = Module1.ftell(f) - *(int*)((nint)fmt + 20);
		if (*(int*)((nint)fmt + 24) > room)
		{
			*(int*)((nint)fmt + 24) = room;
		}
		*(int*)((nint)fmt + 24) -= *(int*)((nint)fmt + 24) % *(ushort*)((nint)fmt + 12);
		Module1.fclose(f);
	}

	/// <summary>LIST/INFO: IART is the artist and IPRD the album.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WaveListChunk(_iobuf* f, uint id, uint size, void* af)
	{
		if (id != Module1.FourCC("LIST") || size < 4u || size > 65536u)
		{
			return true;
		}
		byte* buf = (byte*)Module1.Allocate(size, 1u, true);
		if (Module1.ReadExact(f, buf, size) && *(uint*)buf == Module1.FourCC("INFO"))
		{
			for (uint p = 4u; p + 8u <= size; p += 8u + ((*(uint*)(buf + p + 4) + 1u) & ~1u))
			{
				uint len = *(uint*)(buf + p + 4);
				if (p + 8u + len > size)
				{
					break;
				}
				uint tag = *(uint*)(buf + p);
				if (tag == Module1.FourCC("IART") || tag == Module1.FourCC("IPRD"))
				{
					Module1.NarrowToWide((std.wstring*)((nint)af + (tag == Module1.FourCC("IART") ? 60 : 84)), (sbyte*)(buf + p + 8), len);
				}
			}
		}
		Module1.Deallocate(buf, size, 1u);
		return true;
	}

	/// <summary>Assigns narrow (Latin-1) text to a wide string, up to its first zero.</summary>
	internal unsafe static void NarrowToWide(std.wstring* dst, sbyte* src, uint len)
	{
		Module1.Tidy(dst, true, 0u);
		for (uint i = 0u; i < len && src[i] != 0; i++)
		{
			char ch = (char)(byte)src[i];
			Module1.Append(dst, &ch, 1u);
		}
	}
}
