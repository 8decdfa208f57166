using System;
using System.Runtime.InteropServices;

// Readers, the filter chain and writers.
// TFileReader (24): +0 FILE* (8 bytes), +8 offset of the samples, +12 their size, +16 position.
// TWaveFileReader (64): +0 TFileReader, +24 TAudioFileFormat, +52 frames, +56 TByteBuffer.
// TAudioFilterReader (160): +0 TWaveFileReader, +64 TAudioFile*, +68 position in frames, +72
// TGainFilter, +120 TLongBuffer (the window read around each block), +128/+132 DC offset of each
// channel, +136 phase gap, +140 TRepairNoise* of each channel (std.vector_TRepairNoisePtr),
// +152..+155 gain, phase, click noise and DC offset on.
// TGainFilter (48): +0 bits, +4 largest and +8 smallest sample, +16 factor (double), +24 gain in dB.
// TRepairNoise (16): +0 the channel's clicks (std.vector_TNoiseFramePos*, or 0), +4 channel.
// TFileWriter (16): +0 FILE* (8 bytes), +8 bytes written.
internal partial class Module1
{
	/// <summary>Frames read on each side of a block, so that clicks and the phase move see past it.</summary>
	internal const int FilterMargin = 256;

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WaveReaderOpen(TWaveFileReader* wr, TAudioFile* af)
	{
		Module1.memset(wr, 0, 64u);
		Module1.memmove((void*)((nint)wr + 24), (void*)((nint)af + 24), 28u);
		*(int*)((nint)wr + 8) = *(int*)((nint)af + 44);
		*(int*)((nint)wr + 12) = *(int*)((nint)af + 48);
		*(int*)((nint)wr + 52) = *(int*)((nint)af + 48) / *(ushort*)((nint)af + 36);
		return Module1.FileReaderInitRead((TFileReader*)wr, (std.wstring*)af) != null;
	}

	internal unsafe static void WaveReaderClose(TWaveFileReader* wr)
	{
		Module1.FileReaderDestroy((TFileReader*)wr);
		Module1.ByteBufferDestroy((TByteBuffer*)((nint)wr + 56));
		*(int*)((nint)wr + 56) = 0;
	}

	/// <summary>Makes a TByteBuffer or TLongBuffer hold at least count units of size bytes.</summary>
	internal unsafe static void* BufferReserve(void* buffer, uint count, uint size)
	{
		if ((uint)(*(int*)((nint)buffer + 4)) < count)
		{
			Module1.SafeDeleteArray((uint)(*(int*)buffer));
			*(int*)buffer = (int)Module1.NewArray(count * size);
			*(int*)((nint)buffer + 4) = (int)count;
		}
		return (void*)(*(int*)buffer);
	}

	/// <summary>
	/// Reads frames from frame pos on as ints, channels interleaved; frames before the start or past
	/// the end of the samples are silence.
	/// </summary>
	internal unsafe static void WaveReaderReadFrames(TWaveFileReader* wr, int* dst, int pos, int frames)
	{
		TAudioFileFormat* fmt = (TAudioFileFormat*)((nint)wr + 24);
		int ch = *(ushort*)((nint)fmt + 2);
		int align = *(ushort*)((nint)fmt + 12);
		int total = *(int*)((nint)wr + 52);
		Module1.memset(dst, 0, (uint)(frames * ch * 4));
		int first = Math.Max(pos, 0);
		int last = Math.Min(pos + frames, total);
		if (first >= last)
		{
			return;
		}
		byte* buf = (byte*)Module1.BufferReserve((void*)((nint)wr + 56), (uint)((last - first) * align), 1u);
		*(int*)((nint)wr + 16) = first * align;
		Module1.FileReaderSetOffset((TFileReader*)wr);
		uint got = Module1.fread(buf, (uint)align, (uint)(last - first), *(_iobuf**)wr);
		Module1.DecodeSamples(buf, dst + (first - pos) * ch, (int)got * ch, align / ch, *(sbyte*)((nint)fmt + 18) != 0);
	}

	internal unsafe static void DecodeSamples(byte* src, int* dst, int count, int bytes, bool bigEndian)
	{
		for (int i = 0; i < count; i++, src += bytes)
		{
			int v = 0;
			for (int b = 0; b < bytes; b++)
			{
				v = v << 8 | src[bigEndian ? b : bytes - 1 - b];
			}
			v <<= 32 - 8 * bytes;
			v >>= 32 - 8 * bytes;
			dst[i] = (bytes == 1 && !bigEndian) ? v + ((v < 0) ? 128 : -128) : v;
		}
	}

	/// <summary>Little-endian PCM as a WAVE file holds it (8-bit unsigned).</summary>
	internal unsafe static void EncodeSamples(int* src, byte* dst, int count, int bytes)
	{
		for (int i = 0; i < count; i++)
		{
			int v = (bytes == 1) ? src[i] + 128 : src[i];
			for (int b = 0; b < bytes; b++)
			{
				*dst++ = (byte)(v >> 8 * b);
			}
		}
	}

	/// <summary>The largest magnitude of a sample of this many bits, as 2^(bits of its bytes - 1).</summary>
	internal static double FullScale(int bits)
	{
		return Math.Pow(2.0, 8 * Module1.BitsToBytes((short)bits) - 1);
	}

	internal unsafe static void GainFilterInit(TGainFilter* gf, ushort bits, double gainDb)
	{
		double full = Module1.FullScale(bits);
		*(int*)gf = bits;
		*(int*)((nint)gf + 4) = (int)(full - 1.0);
		*(int*)((nint)gf + 8) = (int)(-full);
		*(double*)((nint)gf + 16) = Math.Pow(10.0, gainDb / 20.0);
		*(double*)((nint)gf + 24) = gainDb;
	}

	/// <summary>Scales a sample, rounded and clipped at full scale.</summary>
	internal unsafe static int GainFilterApply(TGainFilter* gf, int v)
	{
		double r = Math.Round(v * *(double*)((nint)gf + 16));
		if (r > *(int*)((nint)gf + 4))
		{
			return *(int*)((nint)gf + 4);
		}
		if (r < *(int*)((nint)gf + 8))
		{
			return *(int*)((nint)gf + 8);
		}
		return (int)r;
	}

	/// <summary>
	/// Replaces the samples of each click of the channel that lies in the window by the curve
	/// through the two samples on each of its sides.
	/// </summary>
	internal unsafe static void RepairNoiseApply(TRepairNoise* rn, int* win, int ch, int winStart, int winFrames)
	{
		std.vector_TNoiseFramePos* clicks = (std.vector_TNoiseFramePos*)(*(int*)rn);
		int c = *(int*)((nint)rn + 4);
		uint count = (clicks == null) ? 0u : Module1.Size(clicks);
		for (uint k = 0u; k < count; k++)
		{
			TNoiseFramePos* click = Module1.ElementAt(clicks, k);
			int a = *(int*)click - 1 - winStart;
			int len = *(int*)((nint)click + 4);
			int b = a + len + 1;
			if (a < 1 || b + 1 >= winFrames)
			{
				continue;
			}
			// The cubic through two samples on each side, at a-1, a, b and b+1.
			double* t = stackalloc double[4] { -1.0, 0.0, len + 1, len + 2 };
			double* y = stackalloc double[4] { win[(a - 1) * ch + c], win[a * ch + c], win[b * ch + c], win[(b + 1) * ch + c] };
			for (int i = 1; i <= len; i++)
			{
				double v = 0.0;
				for (int j = 0; j < 4; j++)
				{
					double w = y[j];
					for (int m = 0; m < 4; m++)
					{
						w *= (m == j) ? 1.0 : (i - t[m]) / (t[j] - t[m]);
					}
					v += w;
				}
				win[(a + i) * ch + c] = (int)Math.Round(v);
			}
		}
	}

	/// <summary>
	/// Reads the next frames with the fixes applied: DC offset removed, clicks repaired, the
	/// lagging channel moved into line (silence where it moves past an end), then the gain.
	/// Returns the frames read, 0 at the end.
	/// </summary>
	internal unsafe static int FilterReaderRead(TAudioFilterReader* fr, int* dst, int frames)
	{
		TAudioFileFormat* fmt = (TAudioFileFormat*)((nint)fr + 24);
		int ch = *(ushort*)((nint)fmt + 2);
		int total = *(int*)((nint)fr + 52);
		int pos = *(int*)((nint)fr + 68);
		int n = Math.Min(frames, total - pos);
		if (n <= 0)
		{
			return 0;
		}
		int w = n + 2 * FilterMargin;
		int* win = (int*)Module1.BufferReserve((void*)((nint)fr + 120), (uint)(w * ch), 4u);
		Module1.WaveReaderReadFrames((TWaveFileReader*)fr, win, pos - FilterMargin, w);
		for (int c = 0; c < ch; c++)
		{
			if (*(sbyte*)((nint)fr + 155) != 0)
			{
				int dc = *(int*)((nint)fr + 128 + 4 * c);
				for (int i = Math.Max(0, FilterMargin - pos); i < w && pos - FilterMargin + i < total; i++)
				{
					win[i * ch + c] -= dc;
				}
			}
			if (*(sbyte*)((nint)fr + 154) != 0)
			{
				Module1.RepairNoiseApply((TRepairNoise*)(*(int*)Module1.ElementAt((std.vector_TRepairNoisePtr*)((nint)fr + 140), (uint)c)), win, ch, pos - FilterMargin, w);
			}
		}
		int gap = (*(sbyte*)((nint)fr + 153) != 0 && ch == 2) ? *(int*)((nint)fr + 136) : 0;
		// A positive gap: the right channel lags, so it is read gap frames later; a negative
		// gap moves the left channel the same way.
		int moved = (gap > 0) ? 1 : 0;
		int shift = Math.Abs(gap);
		TGainFilter* gf = (TGainFilter*)((nint)fr + 72);
		for (int i = 0; i < n; i++)
		{
			for (int c = 0; c < ch; c++)
			{
				int v = win[(FilterMargin + i + ((gap != 0 && c == moved) ? shift : 0)) * ch + c];
				dst[i * ch + c] = Module1.GainFilterApply(gf, v);
			}
		}
		*(int*)((nint)fr + 68) = pos + n;
		return n;
	}

	/// <summary>The 44-byte header of a PCM WAVE file with dataSize bytes of samples.</summary>
	internal unsafe static void WriteWaveHeader(TFileWriter* fw, TAudioFileFormat* fmt, int dataSize)
	{
		int* h = stackalloc int[11];
		h[0] = (int)Module1.FourCC("RIFF");
		h[1] = 36 + dataSize;
		h[2] = (int)Module1.FourCC("WAVE");
		h[3] = (int)Module1.FourCC("fmt ");
		h[4] = 16;
		*(ushort*)(h + 5) = 1;
		*((ushort*)(h + 5) + 1) = *(ushort*)((nint)fmt + 2);
		h[6] = *(int*)((nint)fmt + 4);
		h[7] = *(int*)((nint)fmt + 4) * *(ushort*)((nint)fmt + 12);
		*(ushort*)(h + 8) = *(ushort*)((nint)fmt + 12);
		*((ushort*)(h + 8) + 1) = *(ushort*)((nint)fmt + 14);
		h[9] = (int)Module1.FourCC("data");
		h[10] = dataSize;
		Module1.FileWriterWrite(fw, h, 44u);
	}

	/// <summary>
	/// Writes a file's samples, fixes applied, at the writer's position. False when it can't be
	/// read or the run was stopped.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteFixedSamples(TAudioFileProcess* self, TAudioFile* af, TFileWriter* fw)
	{
		TAudioFilterReader* fr = Module1.FilterReaderConstruct((TAudioFilterReader*)Module1.@new(160u));
		bool ok = Module1.FilterReaderPrepare(fr, af);
		int ch = *(ushort*)((nint)af + 26);
		int bytes = *(ushort*)((nint)af + 36) / ch;
		int total = *(int*)((nint)fr + 52);
		int* samples = (int*)Module1.Allocate((uint)(4096 * ch), 4u, true);
		byte* buf = (byte*)Module1.Allocate((uint)(4096 * ch * bytes), 1u, true);
		int n;
		while (ok && (n = Module1.FilterReaderRead(fr, samples, 4096)) > 0)
		{
			Module1.EncodeSamples(samples, buf, n * ch, bytes);
			ok = Module1.FileWriterWrite(fw, buf, (uint)(n * ch * bytes)) == (uint)(n * ch * bytes) && Module1.IsRunning(self);
			Module1.ReportProgress(self, 40, *(int*)((nint)fr + 68), total, af);
		}
		Module1.Deallocate(samples, (uint)(4096 * ch), 4u);
		Module1.Deallocate(buf, (uint)(4096 * ch * bytes), 1u);
		Module1.FilterReaderDestroy(fr);
		Module1.delete(fr, 160u);
		return ok;
	}

	/// <summary>
	/// Writes a WAVE file of the format fmt with the fixes: the samples of af, or when af is null
	/// those of every file of the list in turn (the writer at +552 while it runs). A file not
	/// finished is removed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteWaveFile(TAudioFileProcess* self, TAudioFileFormat* fmt, TAudioFile* af, std.wstring* path)
	{
		TFileWriter* fw = (TFileWriter*)Module1.@new(16u);
		bool ok = Module1.FileWriterInitWrite(fw, path) != null;
		if (ok)
		{
			*(int*)((nint)self + 552) = (int)fw;
			Module1.WriteWaveHeader(fw, fmt, 0);
			ok = (af != null) ? Module1.WriteFixedSamples(self, af, fw) : Module1.ProcessEachFile(self, &Module1.MergeOne, 48);
			Module1.FileWriterSetPosition(fw, 0);
			Module1.WriteWaveHeader(fw, fmt, *(int*)((nint)fw + 8) - 44);
			*(int*)((nint)self + 552) = 0;
		}
		Module1.FileWriterDestroy(fw);
		Module1.delete(fw, 16u);
		if (!ok)
		{
			Module1._wremove(Module1.ElementAt(path, 0u));
		}
		return ok;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveWaveFile(TAudioFileProcess* self, TAudioFile* af, std.wstring* path)
	{
		return Module1.WriteWaveFile(self, (TAudioFileFormat*)((nint)af + 24), af, path);
	}

	/// <summary>Mode 6: the file at +652 saved as the path at +628.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveSingleFile(TAudioFileProcess* self, int af, std.wstring* path)
	{
		*(int*)((nint)af + 108) = 1;
		Module1.CallGlue(self, 44, 0, (TAudioFile*)af);
		bool ok = Module1.SaveWaveFile(self, (TAudioFile*)af, path);
		*(int*)((nint)af + 108) = ok ? 2 : (Module1.IsRunning(self) ? 4 : 3);
		Module1.CallGlue(self, 48, 100, (TAudioFile*)af);
		return ok;
	}

	/// <summary>Mode 1: every file written into the folder at +580 under its own name, as .wav.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveToFolderAll(TAudioFileProcess* self, std.wstring* dirPath)
	{
		return Module1.ProcessEachFile(self, &Module1.SaveToFolderOne, 48);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveToFolderOne(TAudioFileProcess* self, TAudioFile* af)
	{
		std.wstring* path = (std.wstring*)Module1.@new(24u);
		Module1.StringConstruct(path, 2u);
		Module1.AddAssign(path, (std.wstring*)((nint)self + 580));
		Module1.StringAppend(path, "/");
		Module1.ReplaceExtension(path, Module1.FileNameOf((std.wstring*)af), ".wav");
		bool ok = Module1.SaveWaveFile(self, af, path);
		Module1.StringDestroy(path, 2u);
		Module1.delete(path, 24u);
		return ok;
	}

	/// <summary>The name of a path after its last folder separator.</summary>
	internal unsafe static char* FileNameOf(std.wstring* path)
	{
		char* name = Module1.ElementAt(path, 0u);
		for (char* p = name; *p != '\0'; p++)
		{
			if (*p == '/' || *p == '\\')
			{
				name = p + 1;
			}
		}
		return name;
	}

	/// <summary>Appends name to dst with its extension (after its last dot) replaced by ext.</summary>
	internal unsafe static void ReplaceExtension(std.wstring* dst, char* name, string ext)
	{
		uint len = Module1.Length(name);
		for (uint i = len; i > 0u; i--)
		{
			if (name[i - 1u] == '.')
			{
				len = i - 1u;
				break;
			}
		}
		Module1.Append(dst, name, len);
		Module1.StringAppend(dst, ext);
	}

	internal unsafe static std.wstring* StringAppend(std.wstring* self, string text)
	{
		fixed (char* p = text)
		{
			return Module1.Append(self, p, (uint)text.Length);
		}
	}

	/// <summary>
	/// Mode 2: all the files, in list order, into one WAVE file at +604 of the first one's format.
	/// The window has checked that their formats are the same.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MergeAll(TAudioFileProcess* self, std.wstring* savePath)
	{
		return Module1.GetFileCount(self) != 0u && Module1.WriteWaveFile(self, (TAudioFileFormat*)((nint)Module1.GetFile(self, 0u) + 24), null, savePath);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MergeOne(TAudioFileProcess* self, TAudioFile* af)
	{
		return Module1.WriteFixedSamples(self, af, (TFileWriter*)(*(int*)((nint)self + 552)));
	}
}
