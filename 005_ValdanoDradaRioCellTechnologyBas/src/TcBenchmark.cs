/*
 * Measures the wall-clock time of a delegate with a fresh Stopwatch per call and writes one info
 * log line per measurement through TcCellLogger. The synchronous and async overloads share
 * WriteToLog for formatting, and the generic ones hand the delegate's result back unchanged.
 * CreateDetailed gives out a TcDetailedBenchmark for collecting several named measurements that
 * are logged together later. DebuggerStepThrough makes the debugger step through these wrappers
 * instead of stopping inside them.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;
  using System.Diagnostics;
  using System.Threading.Tasks;

  using Valdano.DradaRio.Cell.TechnologyBase.Logging;

  /// <summary>
  /// Provides methods to measure and log running times of arbitrary methods.
  /// </summary>
  [DebuggerStepThrough]
  public static class TcBenchmark
  {
    /// <summary>
    /// Times the specified method and writes the duration of the execution to the log.
    /// </summary>
    /// <param name="description"> A description of the action that is measured. This information is written to the log </param>
    /// <param name="action"> The action that should be measured. </param>
    public static void Time(string description, Action action)
    {
      var stopwatch = Stopwatch.StartNew();
      // If the action throws, the exception propagates and nothing is logged for this call, since
      // stopping and logging are skipped.
      action();
      stopwatch.Stop();
      WriteToLog(stopwatch, description);
    }

    /// <summary>
    /// Times the specified method and writes the duration of the execution to the log.
    /// </summary>
    /// <typeparam name="TResult"> The return type of the measured <see cref="System.Func{TResult}" />. </typeparam>
    /// <param name="description"> A description of the action that is measured. This information is written to the log </param>
    /// <param name="action"> The function that should be measured. </param>
    /// <returns> The return value of the <paramref name="action" />. </returns>
    public static TResult Time<TResult>(string description, Func<TResult> action)
    {
      var stopwatch = Stopwatch.StartNew();
      var result = action();
      stopwatch.Stop();
      WriteToLog(stopwatch, description);
      return result;
    }

    /// <summary>
    /// Times the specified <see cref="System.Threading.Tasks.Task" /> and writes the duration of the execution to the log.
    /// </summary>
    /// <param name="description"> A description of the action that is measured. This information is written to the log </param>
    /// <param name="asyncAction"> The function that should be measured. </param>
    /// <returns> The return value of the <paramref name="asyncAction" />. </returns>
    /// <remarks>
    /// Use this method only for debugging purpose.
    /// </remarks>
    public static async Task TimeAsync(string description, Func<Task> asyncAction)
    {
      var stopwatch = Stopwatch.StartNew();
      // The measured span runs until the awaited task completes, so it includes any waiting, not
      // just work done on this thread.
      await asyncAction();
      stopwatch.Stop();
      WriteToLog(stopwatch, description);
    }

    /// <summary>
    /// Times the specified <see cref="System.Threading.Tasks.Task" /> and writes the duration of the execution to the log.
    /// </summary>
    /// <param name="description"> A description of the action that is measured. This information is written to the log </param>
    /// <param name="asyncAction"> The function that should be measured. </param>
    /// <typeparam name="TResult">The return value of the function</typeparam>
    /// <returns> The return value of the <paramref name="asyncAction" />. </returns>
    /// <remarks>
    /// Use this method only for debugging purpose.
    /// </remarks>
    public static async Task<TResult> TimeAsync<TResult>(string description, Func<Task<TResult>> asyncAction)
    {
      var stopwatch = Stopwatch.StartNew();
      var result = await asyncAction();
      stopwatch.Stop();
      WriteToLog(stopwatch, description);
      return result;
    }

    /// <summary>
    /// Milliseconds are right-aligned in nine characters with two decimals, e.g. 12.3456 ms and
    /// "Load" give "BENCHMARK:     12.35 milliseconds: Load".
    /// </summary>
    public static void WriteToLog(Stopwatch stopwatch, string description)
    {
      TcCellLogger.Info.Print(
        string.Format(
          "BENCHMARK: {0,9:0.00} milliseconds: {1}", 
          stopwatch.Elapsed.TotalMilliseconds, 
          description),
        TeMessageId.None);
    }

    /// <summary>
    /// Each call returns a new, independent TcDetailedBenchmark; nothing is logged until its
    /// DumpResults runs.
    /// </summary>
    public static TcDetailedBenchmark CreateDetailed(string description) => new TcDetailedBenchmark(description);
  }
}
