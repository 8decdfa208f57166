/*
 * Encodes each audio file of a TAudioFileProcess to an MP3 next to it, using either the Windows
 * ACM codec or lame_enc, depending on the kind stored in the encoder at +532. EncodeAll hands
 * EncodeOne to ProcessEachFile. For each file, EncodeOne opens a filter reader and a file writer,
 * may write an ID3v2 tag, and then calls ACMEncodeFile or BladeEncodeFile. Both of those read
 * blocks of int samples, narrow them with ToShortSamples, encode them, write them and flush at the
 * end. The construct and setup methods fill the format or BE_CONFIG that these encode methods
 * later read and patch per file.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

// Encoding to MP3 (mode 0) through the encoder chosen at +532 of TAudioFileProcess.
// TEncoderBase (12): +0 kind (1 ACM, 2 lame_enc), +4 the TAudioFileProcess, +8 a flag.
// TACMEncoder (44): the base, then the MPEGLAYER3WAVEFORMAT of the output from +12.
// TBladeEncoder (432): the base, lame_enc's BE_CONFIG from +12, +344 non-zero when lame_enc is there.
internal partial class Module1
{
	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint beInitStream(void* pbeConfig, uint* dwSamples, uint* dwBufferSize, uint* phbeStream);

	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint beEncodeChunk(uint hbeStream, uint nSamples, short* pSamples, byte* pOutput, uint* pdwOutput);

	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint beDeinitStream(uint hbeStream, byte* pOutput, uint* pdwOutput);

	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint beCloseStream(uint hbeStream);

	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint beWriteVBRHeader(byte* lpszFileName);

	[DllImport("lame_enc.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void beVersion(byte* pbeVersion);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamOpen(void** phas, void* had, void* pwfxSrc, void* pwfxDst, void* pwfltr, nuint dwCallback, nuint dwInstance, uint fdwOpen);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamSize(void* has, uint cbInput, uint* pdwOutputBytes, uint fdwSize);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamPrepareHeader(void* has, void* pash, uint fdwPrepare);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamConvert(void* has, void* pash, uint fdwConvert);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamUnprepareHeader(void* has, void* pash, uint fdwUnprepare);

	[DllImport("msacm32.dll", CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint acmStreamClose(void* has, uint fdwClose);

	/// <summary>MPEG Layer-3 at 128 kbit/s, 44.1 kHz stereo until Setup > ACM codec chooses.</summary>
	internal unsafe static void ACMEncoderConstruct(TACMEncoder* self)
	{
		// Fills the MPEGLAYER3WAVEFORMAT in place. 16000 bytes per second is 128 kbit/s divided by
		// 8, and 417 is a frame's byte count at that rate: 144 × 128000 / 44100 ≈ 417.96,
		// truncated.
		byte* wfx = (byte*)self + 12;
		*(ushort*)wfx = 0x55;
		*(ushort*)(wfx + 2) = 2;
		*(int*)(wfx + 4) = 44100;
		*(int*)(wfx + 8) = 16000;
		*(ushort*)(wfx + 12) = 1;
		*(ushort*)(wfx + 16) = 12;
		*(ushort*)(wfx + 18) = 1;
		*(int*)(wfx + 20) = 2;
		*(ushort*)(wfx + 24) = 417;
		*(ushort*)(wfx + 26) = 1;
	}

	/// <summary>The ACM's format chooser, starting from the format held; OK keeps its answer.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACMEncoderSetup(TACMEncoder* self, HWND__* window)
	{
		// The dialog edits a stack copy, so a cancelled or failed choice leaves the held format as
		// it was.
		byte* wfx = stackalloc byte[30];
		Module1.memmove(wfx, (byte*)self + 12, 30u);
		byte* afc = stackalloc byte[448];
		Module1.memset(afc, 0, 448u);
		*(int*)afc = 448;
		*(int*)(afc + 4) = 0x10;
		*(HWND__**)(afc + 8) = window;
		*(byte**)(afc + 16) = wfx;
		*(int*)(afc + 24) = 30;
		// The structure points at the copy with its 30-byte size, so the dialog starts from the
		// held format and writes its answer back into the copy.
		if (Module1.acmFormatChooseW((tACMFORMATCHOOSEW*)afc) != 0u)
		{
			return false;
		}
		// Copied back only on success.
		Module1.memmove((byte*)self + 12, wfx, 30u);
		return true;
	}

	/// <summary>lame_enc's settings: CBR 128 kbit/s, joint stereo, no VBR header.</summary>
	internal unsafe static void BladeEncoderConstruct(TBladeEncoder* self)
	{
		// Defaults for BE_CONFIG; the sample rate at +12 and the mode at +20 are overwritten per
		// file in BladeEncodeFile.
		byte* cfg = (byte*)self + 12;
		*(int*)cfg = 256;
		*(int*)(cfg + 4) = 1;
		*(int*)(cfg + 8) = 331;
		*(int*)(cfg + 12) = 44100;
		*(int*)(cfg + 20) = 1;
		*(int*)(cfg + 24) = 128;
		*(int*)(cfg + 28) = 320;
		*(int*)(cfg + 36) = 1;
		*(int*)(cfg + 60) = 1;
		*(int*)(cfg + 72) = 4;
		*(int*)(cfg + 80) = -1;
		// Derives the VBR-related fields from the values just set, so it must run after them.
		Module1.BladeEncoderUpdateVbr(self);
		try
		{
			// Calling beVersion is only a probe: if lame_enc.dll or its export can't be found, the
			// catches clear the flag at +344 instead of letting the exception leave the
			// constructor.
			byte* version = stackalloc byte[265];
			Module1.beVersion(version);
			*(int*)((nint)self + 344) = 1;
		}
		catch (DllNotFoundException)
		{
			*(int*)((nint)self + 344) = 0;
		}
		catch (EntryPointNotFoundException)
		{
			*(int*)((nint)self + 344) = 0;
		}
	}

	/// <summary>The bitrates that lame_enc offers, as the name and value list of its setup dialog.</summary>
	internal unsafe static void BladeEncoderBitrates(std.vector_TValueTable* table)
	{
		// Fourteen values. Each adds one 28-byte entry with its text at the start and the value at
		// +24; for example 128 gives "128 kbit/s" and 128.
		foreach (int bitrate in new[] { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 })
		{
			TValueTable* item = (TValueTable*)Module1.VectorPushBack(table, 28u);
			Module1.StringConstruct(item, 1u);
			byte[] name = System.Text.Encoding.ASCII.GetBytes(bitrate + " kbit/s");
			fixed (byte* p = name)
			{
				Module1.Assign((std.basic_string_char*)item, (sbyte*)p, (uint)name.Length);
			}
			*(int*)((nint)item + 24) = bitrate;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncodeAll(TAudioFileProcess* self)
	{
		// Each file goes through EncodeOne; the meaning of 36 rests with ProcessEachFile.
		return Module1.ProcessEachFile(self, &Module1.EncodeOne, 36);
	}

	/// <summary>
	/// One file to an MP3 beside it: the ID3v2 tag when Save ID3 is on, then the frames of the
	/// chosen encoder. The MP3 column's text goes to +172; a file not finished is removed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncodeOne(TAudioFileProcess* self, TAudioFile* af)
	{
		// Any kind other than 1 is treated as a TBladeEncoder.
		TEncoderBase* enc = (TEncoderBase*)(*(int*)((nint)self + 532));
		bool acm = *(int*)enc == 1;
		std.wstring* path = (std.wstring*)Module1.@new(24u);
		Module1.StringConstruct(path, 2u);
		Module1.ReplaceExtension(path, Module1.ElementAt((std.wstring*)af, 0u), ".mp3");
		TFileWriter* fw = (TFileWriter*)Module1.@new(16u);
		TAudioFilterReader* fr = Module1.FilterReaderConstruct((TAudioFilterReader*)Module1.@new(160u));
		// The && chain short-circuits, so with lame_enc missing the reader is never prepared and
		// no output file is opened.
		bool ok = (acm || !Module1.BladeEncoderIsUnavailable((TBladeEncoder*)enc)) && Module1.FilterReaderPrepare(fr, af) && Module1.FileWriterInitWrite(fw, path) != null;
		if (ok && AudioFixLite.Prefs.data.saveID3)
		{
			// Writes the tag before any audio frames, so it sits at the start of the MP3.
			Module1.WriteID3Tag(af, fw);
		}
		// Runs only if every earlier step succeeded.
		ok = ok && (acm ? Module1.ACMEncodeFile(self, (TACMEncoder*)enc, fr, fw) : Module1.BladeEncodeFile(self, (TBladeEncoder*)enc, fr, fw));
		Module1.FileWriterDestroy(fw);
		// The writer is destroyed before lame_enc is handed the file's name, so lame_enc's header
		// write comes after this program's writes.
		if (ok && !acm && Module1.BladeEncoderIsVbr((TBladeEncoder*)enc))
		{
			byte[] name = System.Text.Encoding.UTF8.GetBytes(new string(Module1.ElementAt(path, 0u)) + "\0");
			fixed (byte* p = name)
			{
				Module1.beWriteVBRHeader(p);
			}
		}
		if (!ok)
		{
			// Deletes a partial or empty output whenever any step failed or the run was stopped.
			Module1._wremove(Module1.ElementAt(path, 0u));
		}
		// Example results: "128 kbit/s", "192 kbit/s VBR", "lame_enc can't be loaded". A failure
		// shows "Failed" if the process is still running and "Stopped" otherwise.
		string result = (!acm && Module1.BladeEncoderIsUnavailable((TBladeEncoder*)enc)) ? "lame_enc can't be loaded" : ok ? (acm ? Module1.ACMEncoderGetBitrate((TACMEncoder*)enc) : Module1.BladeEncoderGetBitrate((TBladeEncoder*)enc)) + " kbit/s" + (!acm && Module1.BladeEncoderIsVbr((TBladeEncoder*)enc) ? " VBR" : "") : (Module1.IsRunning(self) ? "Failed" : "Stopped");
		// Clears the MP3 column text before appending, so a re-run doesn't accumulate results.
		Module1.Tidy((std.wstring*)((nint)af + 172), true, 0u);
		Module1.StringAppend((std.wstring*)((nint)af + 172), result);
		Module1.FilterReaderDestroy(fr);
		Module1.delete(fr, 160u);
		Module1.delete(fw, 16u);
		Module1.StringDestroy(path, 2u);
		Module1.delete(path, 24u);
		return ok;
	}

	/// <summary>Samples of any size as 16-bit ones.</summary>
	internal unsafe static void ToShortSamples(int* src, short* dst, int count, int bits)
	{
		// Gives the right shift that keeps the top 16 bits. If BitsToBytes gives 3 for 24 bits,
		// the shift is 8 and each sample is shifted right by 8; for 8 bits it is −8, so each
		// sample is shifted left by 8. The right shift is arithmetic, so the sign is kept.
		int shift = 8 * Module1.BitsToBytes((short)bits) - 16;
		for (int i = 0; i < count; i++)
		{
			dst[i] = (short)((shift >= 0) ? src[i] >> shift : src[i] << -shift);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BladeEncodeFile(TAudioFileProcess* self, TBladeEncoder* enc, TAudioFilterReader* fr, TFileWriter* fw)
	{
		// The reader holds its TAudioFile at +64; channels are at +26, the rate at +28 and the bit
		// depth at +38.
		TAudioFile* af = (TAudioFile*)(*(int*)((nint)fr + 64));
		int ch = *(ushort*)((nint)af + 26);
		*(int*)((nint)enc + 24) = *(int*)((nint)af + 28);
		// A mono file forces mode value 3. A multichannel file that still holds 3 from an earlier
		// mono file gets 1 back, so one file's mode doesn't carry over to the next.
		if (ch == 1)
		{
			*(int*)((nint)enc + 32) = 3;
		}
		else if (*(int*)((nint)enc + 32) == 3)
		{
			*(int*)((nint)enc + 32) = 1;
		}
		uint samples, outSize, stream;
		// On failure nothing has been allocated yet, so the early return leaves nothing to free.
		if (Module1.beInitStream((byte*)enc + 12, &samples, &outSize, &stream) != 0u)
		{
			return false;
		}
		// lame_enc's sample count covers all channels; for example 2304 samples in stereo gives
		// reads of 1152 frames.
		int frames = (int)samples / ch;
		int* ints = (int*)Module1.Allocate(samples, 4u, true);
		short* shorts = (short*)Module1.Allocate(samples, 2u, true);
		byte* output = (byte*)Module1.Allocate(outSize, 1u, true);
		int total = *(int*)((nint)fr + 52);
		bool ok = true;
		uint written;
		int n;
		// Stops when the reader returns 0 or less, when encoding fails, on a short write, or when
		// the process stops running.
		while (ok && (n = Module1.FilterReaderRead(fr, ints, frames)) > 0)
		{
			Module1.ToShortSamples(ints, shorts, n * ch, *(ushort*)((nint)af + 38));
			ok = Module1.beEncodeChunk(stream, (uint)(n * ch), shorts, output, &written) == 0u && Module1.FileWriterWrite(fw, output, written) == written && Module1.IsRunning(self);
			Module1.ReportProgress(self, 32, *(int*)((nint)fr + 68), total, af);
		}
		// The final frames are flushed only after a clean loop; the result of that last write
		// isn't checked.
		if (ok && Module1.beDeinitStream(stream, output, &written) == 0u)
		{
			Module1.FileWriterWrite(fw, output, written);
		}
		// Closed on every path past a successful beInitStream.
		Module1.beCloseStream(stream);
		Module1.Deallocate(ints, samples, 4u);
		Module1.Deallocate(shorts, samples, 2u);
		Module1.Deallocate(output, outSize, 1u);
		return ok;
	}

	/// <summary>
	/// Through the ACM: a stream from 16-bit PCM to the held MPEG Layer-3 format at the file's rate
	/// and channels, converted block by block and flushed at the end.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACMEncodeFile(TAudioFileProcess* self, TACMEncoder* enc, TAudioFilterReader* fr, TFileWriter* fw)
	{
		TAudioFile* af = (TAudioFile*)(*(int*)((nint)fr + 64));
		int ch = *(ushort*)((nint)af + 26);
		int rate = *(int*)((nint)af + 28);
		// The PCM (tag 1) source is 16-bit at the file's rate and channels. For example, stereo at
		// 44100 Hz gives 176400 bytes per second and a block align of 4.
		byte* src = stackalloc byte[18];
		*(ushort*)src = 1;
		*(ushort*)(src + 2) = (ushort)ch;
		*(int*)(src + 4) = rate;
		*(int*)(src + 8) = rate * ch * 2;
		*(ushort*)(src + 12) = (ushort)(ch * 2);
		*(ushort*)(src + 14) = 16;
		*(ushort*)(src + 16) = 0;
		// The destination keeps the held format's bitrate and block fields but takes the file's
		// channels and rate.
		byte* dst = stackalloc byte[30];
		Module1.memmove(dst, (byte*)enc + 12, 30u);
		*(ushort*)(dst + 2) = (ushort)ch;
		*(int*)(dst + 4) = rate;
		void* has;
		if (Module1.acmStreamOpen(&has, null, src, dst, null, 0, 0, 0u) != 0u)
		{
			return false;
		}
		const int frames = 4608;
		// Bytes in one full block of 16-bit samples; stereo gives 4608 × 2 × 2 = 18432.
		uint srcBytes = (uint)(frames * ch * 2);
		uint dstBytes;
		// Asks ACM for an output size large enough for one full source block; the return value
		// isn't checked.
		Module1.acmStreamSize(has, srcBytes, &dstBytes, 0u);
		int* ints = (int*)Module1.Allocate((uint)(frames * ch), 4u, true);
		short* shorts = (short*)Module1.Allocate((uint)(frames * ch), 2u, true);
		byte* output = (byte*)Module1.Allocate(dstBytes, 1u, true);
		// Stream header: source pointer at +16, source length at +24, output at +40, its capacity
		// at +48; ACM reports the bytes produced at +52.
		byte* hdr = stackalloc byte[128];
		Module1.memset(hdr, 0, 128u);
		*(int*)hdr = 128;
		*(short**)(hdr + 16) = shorts;
		*(uint*)(hdr + 24) = srcBytes;
		*(byte**)(hdr + 40) = output;
		*(uint*)(hdr + 48) = dstBytes;
		Module1.acmStreamPrepareHeader(has, hdr, 0u);
		int total = *(int*)((nint)fr + 52);
		// The first conversion carries the start flag 0x10 together with 0x4; later ones keep only
		// 0x4.
		uint flags = 0x14u;
		bool ok = true;
		int n;
		while (ok && (n = Module1.FilterReaderRead(fr, ints, frames)) > 0)
		{
			Module1.ToShortSamples(ints, shorts, n * ch, *(ushort*)((nint)af + 38));
			*(uint*)(hdr + 24) = (uint)(n * ch * 2);
			ok = Module1.acmStreamConvert(has, hdr, flags) == 0u && Module1.FileWriterWrite(fw, output, *(uint*)(hdr + 52)) == *(uint*)(hdr + 52) && Module1.IsRunning(self);
			flags = 0x4u;
			Module1.ReportProgress(self, 32, *(int*)((nint)fr + 68), total, af);
		}
		*(uint*)(hdr + 24) = 0u;
		// A call with no source bytes and flag 0x20 ends the stream and returns ACM's remaining
		// output.
		if (ok && Module1.acmStreamConvert(has, hdr, 0x20u) == 0u)
		{
			Module1.FileWriterWrite(fw, output, *(uint*)(hdr + 52));
		}
		*(uint*)(hdr + 24) = srcBytes;
		Module1.acmStreamUnprepareHeader(has, hdr, 0u);
		Module1.acmStreamClose(has, 0u);
		Module1.Deallocate(ints, (uint)(frames * ch), 4u);
		Module1.Deallocate(shorts, (uint)(frames * ch), 2u);
		Module1.Deallocate(output, dstBytes, 1u);
		return ok;
	}

	/// <summary>
	/// An ID3v2.3 tag: the title (the file's name without its extension), the artist and the album,
	/// each a UTF-16 text frame; the tag's size goes into its header through AudioFileSetID3Size.
	/// </summary>
	internal unsafe static void WriteID3Tag(TAudioFile* af, TFileWriter* fw)
	{
		std.wstring* title = (std.wstring*)Module1.@new(24u);
		Module1.StringConstruct(title, 2u);
		// Replacing the extension with an empty one leaves the bare file name as the title.
		Module1.ReplaceExtension(title, Module1.FileNameOf((std.wstring*)af), "");
		std.wstring** texts = stackalloc std.wstring*[3];
		texts[0] = title;
		texts[1] = (std.wstring*)((nint)af + 60);
		texts[2] = (std.wstring*)((nint)af + 84);
		string[] ids = { "TIT2", "TPE1", "TALB" };
		// Counts the 10-byte tag header, then for each frame a 10-byte header, an encoding byte, a
		// 2-byte BOM and 2 bytes per character. A four-character title adds 10 + 3 + 8 = 21. Empty
		// texts are counted too, so the buffer can be larger than what is written.
		uint size = 10u;
		for (int i = 0; i < 3; i++)
		{
			size += 10u + 3u + 2u * Module1.Size(texts[i]);
		}
		byte* tag = (byte*)Module1.Allocate(size, 1u, true);
		// Only the header is zeroed; the version byte is 3 and the size is left for
		// AudioFileSetID3Size.
		Module1.memset(tag, 0, 10u);
		tag[0] = (byte)'I';
		tag[1] = (byte)'D';
		tag[2] = (byte)'3';
		tag[3] = 3;
		byte* p = tag + 10;
		for (int i = 0; i < 3; i++)
		{
			uint len = Module1.Size(texts[i]);
			if (len == 0u)
			{
				// An empty text gets no frame.
				continue;
			}
			// The frame size excludes its own 10-byte header; ntohl stores it big-endian as ID3
			// requires.
			uint frameSize = 3u + 2u * len;
			*(uint*)p = Module1.FourCC(ids[i]);
			*(uint*)(p + 4) = Module1.ntohl(frameSize);
			*(ushort*)(p + 8) = 0;
			// Encoding byte 1 with the BOM FF FE marks little-endian UTF-16; the text is copied
			// without a terminator.
			p[10] = 1;
			p[11] = 0xFF;
			p[12] = 0xFE;
			Module1.memmove(p + 13, Module1.ElementAt(texts[i], 0u), 2u * len);
			p += 10u + frameSize;
		}
		// The tag size passed counts only the frames after the 10-byte header, while the write
		// covers header and frames.
		Module1.AudioFileSetID3Size(af, (ID3_V2_HEAD*)tag, (int)(p - tag - 10));
		Module1.FileWriterWrite(fw, tag, (uint)(p - tag));
		Module1.Deallocate(tag, size, 1u);
		Module1.StringDestroy(title, 2u);
		Module1.delete(title, 24u);
	}
}
