/*
 * Collects several named timings in one object and logs them together. Each Time or TimeAsync call
 * looks up a Stopwatch by its description, creating it on first use, and adds the delegate's run
 * time to it, so repeated calls with the same description add up. DumpResults later writes one log
 * entry listing every description with its time and its share of the sum, largest first, under the
 * description given at construction.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Text;
  using System.Threading.Tasks;

  using Valdano.DradaRio.Cell.TechnologyBase.Logging;

  /// <summary>
  /// Provides methods to measure and log the running time of arbitrary methods. This class can be used to contain multiple measurements and later log a detailed evaluation of the measurements.
  /// </summary>
  public class TcDetailedBenchmark
  {
    private readonly string mDescription;
    /// <summary>
    /// One stopwatch per distinct description, keyed by the exact string, so descriptions differing
    /// only in case are separate entries.
    /// </summary>
    private readonly Dictionary<string, Stopwatch> mMeasurements;

    /// <summary>
    /// TcBenchmark.CreateDetailed calls this constructor.
    /// </summary>
    public TcDetailedBenchmark(string description)
    {
      mDescription = description;
      mMeasurements = new Dictionary<string, Stopwatch>();
    }

    /// <summary>
    /// Times the specified method and integrates the current measurement into a log that is written later.
    /// </summary>
    /// <param name="description">A description of the action that is measured. This information is written to the log </param>
    /// <param name="action">The action that should be measured. </param>
    public void Time(string description, Action action)
    {
      // Start on a running stopwatch has no effect, so a nested call with the same description
      // does not count twice, but the inner Stop also ends the outer measurement.
      var sw = GetOrCreateStopwatch(description);
      sw.Start();
      // If the action throws, the stopwatch stays running and keeps counting until the next Stop
      // under that description.
      action();
      sw.Stop();
    }

    /// <summary>
    /// Times the specified method and integrates the current measurement into a log that is written later.
    /// </summary>
    /// <typeparam name="TResult">The return type of the measured <see cref="Func{TResult}" />. </typeparam>
    /// <param name="description">A description of the action that is measured. This information is written to the log </param>
    /// <param name="action">The action that should be measured. </param>
    /// <returns>The return value of the <paramref name="action" />.</returns>
    public TResult Time<TResult>(string description, Func<TResult> action)
    {
      var sw = GetOrCreateStopwatch(description);
      sw.Start();
      var result = action();
      sw.Stop();
      return result;
    }

    /// <summary>
    /// Times the specified <see cref="Task" /> and integrates the current measurement into a log that is written later.
    /// </summary>
    /// <param name="description">A description of the action that is measured. This information is written to the log </param>
    /// <param name="asyncAction">The function that should be measured. </param>
    /// <returns> The task of the <paramref name="asyncAction" />. </returns>
    /// <remarks>
    /// Use this method only for debugging purpose.
    /// </remarks>
    public async Task TimeAsync(string description, Func<Task> asyncAction)
    {
      var sw = GetOrCreateStopwatch(description);
      sw.Start();
      await asyncAction();
      sw.Stop();
    }

    /// <summary>
    /// Times the specified <see cref="Task" /> and integrates the current measurement into a log that is written later.
    /// </summary>
    /// <param name="description">A description of the action that is measured. This information is written to the log</param>
    /// <param name="asyncAction">The function that should be measured.
    /// </param>
    /// <typeparam name="TResult">The return value of the function
    /// </typeparam>
    /// <returns>The return value of the <paramref name="asyncAction"/>.
    /// </returns>
    /// <remarks>
    /// Use this method only for debugging purpose.
    /// </remarks>
    public async Task<TResult> TimeAsync<TResult>(string description, Func<Task<TResult>> asyncAction)
    {
      var sw = GetOrCreateStopwatch(description);
      sw.Start();
      var result = await asyncAction();
      sw.Stop();
      return result;
    }

    /// <summary>
    /// Writes a detailed summary of all measurements to the log file.
    /// </summary>
    public void DumpResults()
    {
      // The total is the sum of all stopwatches, not the wall time since construction, so
      // overlapping measurements under different descriptions are counted twice.
      var totalTime = mMeasurements.Values.Aggregate(TimeSpan.Zero, (time, sw) => time + sw.Elapsed);
      var measurements =
        mMeasurements.Select(kvp => Tuple.Create(kvp.Key, kvp.Value.Elapsed))
          .Concat(new[]
          {
            Tuple.Create("Total time", totalTime)
          });
      // The extra "Total time" row keeps the sequence non-empty, so Max does not throw even when
      // nothing was measured.
      var maxDescriptionLength = measurements.Max(d => d.Item1.Length);
      // Sorting by elapsed time puts the total row first, as it is at least as large as any entry;
      // e.g. A 30 ms and B 10 ms give Total 100.00%, A 75.00%, B 25.00%, and a zero total makes
      // every percentage NaN.
      var filteredWithPercentage = measurements
        .OrderByDescending(tuple => tuple.Item2)
        .Select(tuple => new
        {
          Description = tuple.Item1.PadRight(maxDescriptionLength),
          Measurement = tuple.Item2,
          Percentage = (tuple.Item2.Ticks * 100.0) / totalTime.Ticks
        });
      var sb = new StringBuilder();
      sb.Append("Detailed BENCHMARK " + mDescription);
      foreach (var entry in filteredWithPercentage)
      {
        sb.AppendLine();
        // Each row starts on its own line after the heading, with the description padded to the
        // longest one so the times line up.
        sb.Append(string.Format("{0} {1,9:0.00}ms ({2,3:0.00}%)", entry.Description, entry.Measurement.TotalMilliseconds, entry.Percentage));
      }

      TcCellLogger.Info.Print(sb.ToString(), TeMessageId.None);
    }

    private Stopwatch GetOrCreateStopwatch(string description)
    {
      Stopwatch stopwatch;
      if (!mMeasurements.TryGetValue(description, out stopwatch))
      {
        stopwatch = new Stopwatch();
        mMeasurements.Add(description, stopwatch);
      }

      return stopwatch;
    }
  }
}
