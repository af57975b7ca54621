/*
 * Runs an action only after a quiet interval with no further Debounce calls, by replacing a
 * one-shot timer on every call.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;
  using System.Windows.Threading;
  using System.Threading;

  /// <summary>
  /// Debouncer that can be used when a function is to be fired only after a certain number of ms has passed since the
  /// last call to the debouncer.
  /// </summary>
  public class TcDebouncer
  {
    private Timer mTimer;

    /// <summary>
    /// Initializes a new instance of the <see cref="TcDebouncer"/> class.
    /// Class that can debounce function calls. You call Debounce on the instance with a function to be called and when
    /// the debounce function will call the function, if no other call happens in the next interval.
    /// </summary>
    public TcDebouncer()
    {
      // Placeholder timer that never fires, so the first Debounce call can stop and dispose it
      // like any later one.
      mTimer = new Timer(_ => { });
    }

    /// <summary>
    /// Delays the specified call and repeats the delay, if a new call is passed before the delay has passed.
    /// </summary>
    /// <param name="action">The action to be debounced.</param>
    /// <param name="interval">The interval that the action might be delayed.</param>
    public void Debounce(Action action, TimeSpan interval)
    {
      // Stopping before disposing cancels the pending callback of the previous call.
      mTimer.Change(Timeout.Infinite, Timeout.Infinite);
      mTimer.Dispose();
      // One-shot timer: due after interval, no repeat, and the action runs on a thread-pool
      // thread; e.g. calls at 0 ms and 100 ms with 300 ms give one run of the second call's action
      // near 400 ms.
      mTimer = new Timer(_ => action(), null, interval, Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Disposes this instance of the debouncer
    /// </summary>
    public void Dispose()
    {
      mTimer.Dispose();
    }
  }
}
