using System;
using System.Threading.Tasks;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
	/// <summary>
	/// Specialized utility class for handling events that repeat within a given frame of time, all but most
	/// recent are discarded and the most recent one is deferred for the specified interval aka throttling.
	/// This is useful for example when dragging around with the mouse to deploy/execute exactly once after
	/// the frame of time in which the user has finished their changes.
	/// </summary>
	public class TcThrottler
	{
		/// <summary>
		/// Holds the pending delay; a completed task means no delay is running and the next call
		/// starts one.
		/// </summary>
		private Task mThrottleTask;
		private Action mThrottleAction;

		private readonly object mLock;



		public TcThrottler()
		{
			mThrottleTask = Task.CompletedTask;
			mLock = new object();
		}



		/// <summary>
		/// Invokes the <see cref="action"/> if no other <see cref="TcThrottler.Throttle"/> call has been called during
		/// the <see cref="interval"/>.
		/// </summary>
		/// <param name="action">The action to schedule for invocation.</param>
		/// <param name="interval">The minimum length of time between two invocations.</param>
		public async void Throttle(Action action, TimeSpan interval)
		{
			lock (mLock)
			{
				// The latest action always replaces the previous one, so only the action from the
				// last call in the window runs.
				mThrottleAction = action;

				if (!mThrottleTask.IsCompleted)
				{
					return;
				}

				mThrottleTask = Task.Delay(interval);
			}

			// Only the call that started the delay reaches this point; later calls in the same
			// window return early.
			await mThrottleTask;

			lock (mLock)
			{
				// Runs under the lock so a concurrent Throttle call cannot swap the action while
				// it executes. A call that came after this delay ended has started a new delay, and
				// the continuation of that delay runs the action instead.
				if (mThrottleTask.IsCompleted)
				{
					mThrottleAction();
				}
			}
		}
	}
}
