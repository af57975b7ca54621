/*
 * Helpers for progress: report a percentage and message, wrap a progress in a nested sub-range, or
 * announce a new named process at 0% with an empty message.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Progress
{
	public static class TcProgressExtensions
	{
		public static void Report(this IProgress<TcProgressReport> progress, int completion, string message, string processName = null)
		{
			progress.Report(new TcProgressReport { Completion = completion, Message = message, ProcessName = processName });
		}

		/// <summary>
		/// Invalid bounds throw from the TcNestedProgress constructor.
		/// </summary>
		public static TcNestedProgress CreateNestedProgress(this IProgress<TcProgressReport> progress, int from, int to)
		{
			return new TcNestedProgress(progress, from, to);
		}

		public static void BeginNewProcess(this IProgress<TcProgressReport> progress, string processName)
		{
			progress.Report(new TcProgressReport { Completion = 0, Message = string.Empty, ProcessName = processName });
		}
	}
}
