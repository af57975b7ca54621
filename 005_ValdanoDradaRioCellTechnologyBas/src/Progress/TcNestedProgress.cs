/*
 * Progress sink that maps a child's 0–100 completion into a sub-range of a parent's progress, so a
 * step reports its own percentage while the parent sees overall progress.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Progress
{
	public class TcNestedProgress : IProgress<TcProgressReport>
	{
		private readonly IProgress<TcProgressReport> mParentProgress;

		private readonly int mFrom;
		private readonly int mTo;



		/// <summary>
		/// Requires 0 &lt;= from &lt; to &lt;= 100; an empty range such as 40 to 40 is rejected.
		/// </summary>
		public TcNestedProgress(IProgress<TcProgressReport> parentProgress, int from, int to)
		{
			if (from < 0) throw new ArgumentException("Value may not be less than zero", nameof(from));
			if (from > 100) throw new ArgumentException("Value may not be more than a hundred", nameof(from));

			if (to < 0) throw new ArgumentException("Value may not be less than zero", nameof(to));
			if (to > 100) throw new ArgumentException("Value may not be more than a hundred", nameof(to));

			if (to <= from) throw new ArgumentException("to has to be greater than from", nameof(to));

			mParentProgress = parentProgress;

			mFrom = from;
			mTo = to;
		}

		public void Report(TcProgressReport value)
		{
			var range = mTo - mFrom;

			// For range 20–60 and child 50: 20 + 0.5 × 40 = 40. The int cast truncates, so 33.9
			// becomes 33, and the child's process name is not passed on.
			var completion = mFrom + (value.Completion / 100.0) * range;

			mParentProgress.Report((int) completion, value.Message);
		}
	}
}
