using System;
using System.Runtime.InteropServices;

// The three checks, run by the worker over every file of the list.
// TAverageOfLong (24): +0 values (NewArray), +4 next slot, +8 values held, +12 slots, +16 sum (long).
// TClickNoiseChecker (160), set up by ClickNoiseCheckerConstruct: +0 channel, +4 start and +8 end
// of the click being read (end 0 when none), +16 average step, +40 average step inside clicks, +64
// reader, +68 frames, +72 TGainFilter, +120.. the preferences, +152/+156 the frames checked.
// TNoiseFramePos (8): +0 first frame of a click, +4 its length.
internal partial class Module1
{
	internal const int CheckBlock = 4096;

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckMaxAll(TAudioFileProcess* self)
	{
		return Module1.ProcessEachFile(self, &Module1.CheckMaxOne, 48);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhaseGapAll(TAudioFileProcess* self)
	{
		return Module1.ProcessEachFile(self, &Module1.PhaseGapOne, 48);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClickNoiseAll(TAudioFileProcess* self)
	{
		return Module1.ProcessEachFile(self, &Module1.ClickNoiseOne, 48);
	}

	/// <summary>
	/// Reads a file block by block (CheckBlock frames, with before frames of the block before it)
	/// and hands each block to check; false when it can't be read or the run was stopped.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadBlocks(TAudioFileProcess* self, TAudioFile* af, int block, int before, delegate*<TAudioFile*, int*, int, int, void*, void> check, void* state)
	{
		TWaveFileReader* wr = (TWaveFileReader*)Module1.@new(64u);
		bool ok = Module1.WaveReaderOpen(wr, af);
		int ch = *(ushort*)((nint)af + 26);
		int total = *(int*)((nint)wr + 52);
		int* buf = (int*)Module1.Allocate((uint)((block + before + 1) * ch), 4u, true);
		for (int pos = 0; ok && pos < total; pos += block)
		{
			int n = Math.Min(block, total - pos);
			Module1.WaveReaderReadFrames(wr, buf, pos - before, n + before + 1);
			check(af, buf + before * ch, pos, n, state);
			Module1.ReportProgress(self, 40, pos + n, total, af);
			ok = Module1.IsRunning(self);
		}
		Module1.Deallocate(buf, (uint)((block + before + 1) * ch), 4u);
		Module1.WaveReaderClose(wr);
		Module1.delete(wr, 64u);
		return ok;
	}

	/// <summary>
	/// Check max: the sample of the largest magnitude and its frame, the loudness (RMS in dB of
	/// full scale) and each channel's average.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckMaxOne(TAudioFileProcess* self, TAudioFile* af)
	{
		double* sums = stackalloc double[3];
		sums[0] = sums[1] = sums[2] = 0.0;
		*(int*)((nint)af + 116) = 0;
		*(int*)((nint)af + 120) = 0;
		if (!Module1.ReadBlocks(self, af, CheckBlock, 0, &Module1.CheckMaxBlock, sums))
		{
			return false;
		}
		int ch = *(ushort*)((nint)af + 26);
		double frames = Math.Max(1, *(int*)((nint)af + 48) / *(ushort*)((nint)af + 36));
		double full = Module1.FullScale(*(ushort*)((nint)af + 38));
		*(double*)((nint)af + 124) = (sums[2] <= 0.0) ? double.NegativeInfinity : 10.0 * Math.Log10(sums[2] / (frames * ch) / (full * full));
		*(int*)((nint)af + 132) = (int)Math.Round(sums[0] / frames);
		*(int*)((nint)af + 136) = (int)Math.Round(sums[1] / frames);
		*(sbyte*)((nint)af + 112) = (sbyte)1;
		return true;
	}

	internal unsafe static void CheckMaxBlock(TAudioFile* af, int* buf, int pos, int frames, void* state)
	{
		double* sums = (double*)state;
		int ch = *(ushort*)((nint)af + 26);
		for (int i = 0; i < frames; i++)
		{
			for (int c = 0; c < ch; c++)
			{
				int v = buf[i * ch + c];
				if (Math.Abs((long)v) > Math.Abs((long)*(int*)((nint)af + 116)))
				{
					*(int*)((nint)af + 116) = v;
					*(int*)((nint)af + 120) = pos + i;
				}
				sums[c] += v;
				sums[2] += (double)v * v;
			}
		}
	}

	/// <summary>The peak as dB of full scale; -infinity for silence.</summary>
	internal unsafe static double PeakDecibel(TAudioFile* af)
	{
		int peak = *(int*)((nint)af + 116);
		if (peak == 0)
		{
			return double.NegativeInfinity;
		}
		return 20.0 * Math.Log10(Math.Abs((double)peak) / Module1.FullScale(*(ushort*)((nint)af + 38)));
	}

	/// <summary>
	/// Check phase gap: for each block of unitCount frames that is not silence (under checkLevel
	/// dB), the lag of the right channel behind the left within ±gapHint whose correlation is the
	/// highest goes into a vector of TPhaseGap; PickPhaseGap decides from them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PhaseGapOne(TAudioFileProcess* self, TAudioFile* af)
	{
		*(int*)((nint)af + 140) = 0;
		if (*(ushort*)((nint)af + 26) != 2)
		{
			*(sbyte*)((nint)af + 113) = (sbyte)2;
			return true;
		}
		std.vector_TPhaseGap* gaps = Module1.ConstructVector((std.vector_TPhaseGap*)Module1.@new(12u));
		bool ok = Module1.ReadBlocks(self, af, Math.Max(Module1.PrefsGetUnitCount(), 2 * Module1.PrefsGetEdgeCount() + 1), 0, &Module1.PhaseGapBlock, gaps);
		if (ok)
		{
			*(int*)((nint)af + 140) = Module1.PickPhaseGap(gaps, Module1.PrefsGetGapHint(), Module1.PrefsGetEnableOne());
			*(sbyte*)((nint)af + 113) = (sbyte)1;
		}
		Module1.Destroy(gaps);
		Module1.delete(gaps, 12u);
		return ok;
	}

	internal unsafe static void PhaseGapBlock(TAudioFile* af, int* buf, int pos, int frames, void* state)
	{
		int hint = Module1.PrefsGetGapHint();
		int edge = Math.Max(Module1.PrefsGetEdgeCount(), hint);
		if (frames <= 2 * edge)
		{
			return;
		}
		double energy = 0.0;
		for (int i = 0; i < 2 * frames; i++)
		{
			energy += (double)buf[i] * buf[i];
		}
		double full = Module1.FullScale(*(ushort*)((nint)af + 38));
		if (energy <= 0.0 || 10.0 * Math.Log10(energy / (2 * frames) / (full * full)) < Module1.PrefsGetCheckLevel())
		{
			return;
		}
		int best = 0;
		double bestSum = double.NegativeInfinity;
		for (int d = -hint; d <= hint; d++)
		{
			double sum = 0.0;
			for (int i = edge; i < frames - edge; i++)
			{
				sum += (double)buf[2 * i] * buf[2 * (i + d) + 1];
			}
			if (sum > bestSum || (sum == bestSum && Math.Abs(d) < Math.Abs(best)))
			{
				bestSum = sum;
				best = d;
			}
		}
		Module1.PhaseGapConstruct((TPhaseGap*)Module1.VectorPushBack(state, 12u), pos, best);
	}

	/// <summary>
	/// The gap that most blocks agree on (on a tie the smaller one); blocks beyond ±gapHint are
	/// left out. Unless enableOne, a gap found by one block alone is not trusted and gives 0. The
	/// blocks that agree get their flag set.
	/// </summary>
	internal unsafe static int PickPhaseGap(std.vector_TPhaseGap* gaps, int gapHint, [MarshalAs(UnmanagedType.U1)] bool enableOne)
	{
		uint count = Module1.Size(gaps);
		TPhaseGap* first = (TPhaseGap*)(*(int*)gaps);
		int best = 0;
		int bestVotes = 0;
		for (uint i = 0u; i < count; i++)
		{
			int gap = *(int*)((nint)first + 12 * (int)i + 4);
			int votes = 0;
			for (uint j = 0u; j < count; j++)
			{
				votes += (*(int*)((nint)first + 12 * (int)j + 4) == gap) ? 1 : 0;
			}
			if (Math.Abs(gap) <= gapHint && (votes > bestVotes || (votes == bestVotes && Math.Abs(gap) < Math.Abs(best))))
			{
				best = gap;
				bestVotes = votes;
			}
		}
		if (bestVotes < (enableOne ? 1 : 2))
		{
			return 0;
		}
		for (uint i = 0u; i < count; i++)
		{
			*(sbyte*)((nint)first + 12 * (int)i + 8) = (sbyte)((*(int*)((nint)first + 12 * (int)i + 4) == best) ? 1 : 0);
		}
		return best;
	}

	internal unsafe static void AverageOfLongInit(TAverageOfLong* self, int count)
	{
		Module1.AverageOfLongConstruct(self);
		*(int*)self = (int)Module1.NewArray((uint)(count * 4));
		*(int*)((nint)self + 12) = count;
	}

	/// <summary>Adds a value; the oldest one goes once all the slots are held.</summary>
	internal unsafe static void AverageOfLongAdd(TAverageOfLong* self, int v)
	{
		int* values = (int*)(*(int*)self);
		int slot = *(int*)((nint)self + 4);
		if (*(int*)((nint)self + 8) == *(int*)((nint)self + 12))
		{
			*(long*)((nint)self + 16) -= values[slot];
		}
		else
		{
			*(int*)((nint)self + 8) += 1;
		}
		values[slot] = v;
		*(long*)((nint)self + 16) += v;
		*(int*)((nint)self + 4) = (slot + 1) % *(int*)((nint)self + 12);
	}

	/// <summary>
	/// Check click noise: a checker for each channel that the preferences take in counts the
	/// clicks and keeps their frames in the file's TNoiseFramePosMultiCh.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClickNoiseOne(TAudioFileProcess* self, TAudioFile* af)
	{
		int ch = *(ushort*)((nint)af + 26);
		TNoiseFramePosMultiCh* clicks = (TNoiseFramePosMultiCh*)((nint)af + 148);
		Module1.NoiseFrameSetChannel(clicks, ch);
		std.vector_TClickNoiseCheckerPtr* checkers = Module1.ConstructVector((std.vector_TClickNoiseCheckerPtr*)Module1.@new(12u));
		int frames = *(int*)((nint)af + 48) / *(ushort*)((nint)af + 36);
		TWaveFileReader* wr = (TWaveFileReader*)Module1.@new(64u);
		Module1.WaveReaderOpen(wr, af);
		for (int c = 0; c < ch; c++)
		{
			TClickNoiseChecker* checker = (TClickNoiseChecker*)Module1.@new(160u);
			Module1.ClickNoiseCheckerConstruct(checker, wr, c, frames, 0, frames);
			*(int*)Module1.VectorPushBack(checkers, 4u) = (int)checker;
		}
		bool ok = Module1.ReadBlocks(self, af, CheckBlock, 1, &Module1.ClickNoiseBlock, checkers);
		int total = 0;
		for (uint c = 0u; c < Module1.Size(checkers); c++)
		{
			TClickNoiseChecker* checker = (TClickNoiseChecker*)(*(int*)Module1.ElementAt(checkers, c));
			Module1.ClickNoiseEnd(checker, (std.vector_TNoiseFramePos*)Module1.ElementAt((std.vector_vector_TNoiseFramePos*)clicks, c));
			total += (int)Module1.Size((std.vector_TNoiseFramePos*)Module1.ElementAt((std.vector_vector_TNoiseFramePos*)clicks, c));
			Module1.AverageOfLongDestroy((TAverageOfLong*)((nint)checker + 16));
			Module1.AverageOfLongDestroy((TAverageOfLong*)((nint)checker + 40));
			Module1.delete(checker, 160u);
		}
		Module1.Destroy(checkers);
		Module1.delete(checkers, 12u);
		Module1.WaveReaderClose(wr);
		Module1.delete(wr, 64u);
		if (!ok)
		{
			return false;
		}
		*(int*)((nint)af + 144) = total;
		*(sbyte*)((nint)af + 114) = (sbyte)1;
		if (Module1.PrefsGetRepairOnCheckClickNoise())
		{
			*(sbyte*)((nint)af + 162) = (sbyte)1;
		}
		if (Module1.PrefsGetSaveLogOnCheckClickNoise())
		{
			std.wstring* log = (std.wstring*)Module1.@new(24u);
			Module1.StringConstruct(log, 2u);
			Module1.ReplaceExtension(log, Module1.ElementAt((std.wstring*)af, 0u), "_clicknoise.txt");
			Module1.NoiseFrameProcess(clicks, log, *(int*)((nint)af + 28));
			Module1.StringDestroy(log, 2u);
			Module1.delete(log, 24u);
		}
		return true;
	}

	internal unsafe static void ClickNoiseBlock(TAudioFile* af, int* buf, int pos, int frames, void* state)
	{
		std.vector_TClickNoiseCheckerPtr* checkers = (std.vector_TClickNoiseCheckerPtr*)state;
		for (uint c = 0u; c < Module1.Size(checkers); c++)
		{
			Module1.ClickNoiseCheck((TClickNoiseChecker*)(*(int*)Module1.ElementAt(checkers, c)), buf, pos, frames, (std.vector_TNoiseFramePos*)Module1.ElementAt((std.vector_vector_TNoiseFramePos*)((nint)af + 148), c));
		}
	}

	/// <summary>
	/// The step of a sample is how far it stands from the middle of its two neighbours. A click
	/// starts where the step is above clickNoiseThrFix of full scale and clickNoiseThrAvrMag1 times
	/// the average step (clickNoiseCvgThrAvrMag times until the average has clickNoiseAvrCount
	/// values); it goes on while the step stays above clickNoiseThrAvrMag2 times the average, and
	/// clicks less than clickNoiseMaxDistance frames apart are one. Steps inside clicks are left
	/// out of the average. A channel that clickNoiseLeft or clickNoiseRight leaves out is passed.
	/// </summary>
	internal unsafe static void ClickNoiseCheck(TClickNoiseChecker* k, int* buf, int pos, int frames, std.vector_TNoiseFramePos* clicks)
	{
		int c = *(int*)k;
		if (!*(bool*)((nint)k + 148 + Math.Min(c, 1)))
		{
			return;
		}
		int ch = *(ushort*)((nint)(*(int*)((nint)k + 64)) + 26);
		TAverageOfLong* avr = (TAverageOfLong*)((nint)k + 16);
		double fix = *(double*)((nint)k + 120) * *(int*)((nint)k + 76);
		for (int i = 0; i < frames; i++)
		{
			long step = Math.Abs(2L * buf[i * ch + c] - buf[(i - 1) * ch + c] - buf[(i + 1) * ch + c]) / 2;
			int held = *(int*)((nint)avr + 8);
			double average = (held == 0) ? 0.0 : (double)*(long*)((nint)avr + 16) / held;
			int mag = (held < *(int*)((nint)k + 140)) ? *(int*)((nint)k + 136) : *(int*)((nint)k + 128);
			int frame = pos + i;
			if (frame <= *(int*)((nint)k + 152) || frame >= *(int*)((nint)k + 156) - 1)
			{
				continue;
			}
			bool inClick = *(int*)((nint)k + 8) != 0;
			if (held > 0 && step > fix && step > mag * average)
			{
				if (inClick && frame - *(int*)((nint)k + 8) >= *(int*)((nint)k + 144))
				{
					Module1.ClickNoiseEnd(k, clicks);
				}
				if (*(int*)((nint)k + 8) == 0)
				{
					*(int*)((nint)k + 4) = frame;
				}
				*(int*)((nint)k + 8) = frame + 1;
				Module1.AverageOfLongAddAbs((TAverageOfLong*)((nint)k + 40), (int)step);
			}
			else if (inClick && step > *(int*)((nint)k + 132) * average && frame == *(int*)((nint)k + 8))
			{
				*(int*)((nint)k + 8) = frame + 1;
			}
			else
			{
				if (inClick && frame - *(int*)((nint)k + 8) >= *(int*)((nint)k + 144))
				{
					Module1.ClickNoiseEnd(k, clicks);
				}
				Module1.AverageOfLongAdd(avr, (int)Math.Min(step, int.MaxValue));
			}
		}
	}

	/// <summary>Keeps the click being read, if any, as a TNoiseFramePos.</summary>
	internal unsafe static void ClickNoiseEnd(TClickNoiseChecker* k, std.vector_TNoiseFramePos* clicks)
	{
		int end = *(int*)((nint)k + 8);
		if (end == 0)
		{
			return;
		}
		TNoiseFramePos* click = (TNoiseFramePos*)Module1.VectorPushBack(clicks, 8u);
		*(int*)click = *(int*)((nint)k + 4);
		*(int*)((nint)click + 4) = end - *(int*)((nint)k + 4);
		*(int*)((nint)k + 8) = 0;
	}

}
