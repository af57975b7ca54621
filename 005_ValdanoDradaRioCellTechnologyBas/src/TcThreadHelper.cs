/*
 * Keeps track of which thread counts as the UI thread and provides schedulers and helpers to run
 * work there or in the background. The static constructor marks the thread that first uses the
 * class as the UI thread and builds a task scheduler from its synchronization context; SetUiThread
 * can later mark a different thread. The RunOnUi and SyncOnUi helpers run work inline when already
 * on that thread and queue it to the UI scheduler otherwise. WaitWithPumping keeps a dispatcher
 * loop running while the UI thread waits.
 */
using System;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
	public static class TcThreadHelper
	{
		static TcThreadHelper()
		{
			SetUiThread();

			// This default is the current-thread scheduler, not one bound to the UI context;
			// callers may replace it.
			UiThreadScheduler = CurrentThreadScheduler.Instance;

			BackgroundTaskScheduler = TaskScheduler.Default;
			BackgroundScheduler = ThreadPoolScheduler.Instance;
		}



		public static TaskScheduler UiTaskScheduler { get; private set; }
		public static IScheduler UiThreadScheduler { get; set; }

		public static TaskScheduler BackgroundTaskScheduler { get; set; }
		public static IScheduler BackgroundScheduler { get; set; }

		private static int sUiThreadId;

		public static void SetUiThread()
		{
			// Installs a plain SynchronizationContext when none exists so
			// FromCurrentSynchronizationContext does not throw. That context posts work to the
			// thread pool, so tasks on UiTaskScheduler then do not run on this thread.
			if (SynchronizationContext.Current == null)
			{
				SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
			}

			sUiThreadId = Thread.CurrentThread.ManagedThreadId;

			UiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
		}



		public static Task RunOnBackground(Action action, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.None, BackgroundTaskScheduler);
		}

		public static Task RunOnUi(Action action)
		{
			if (Thread.CurrentThread.ManagedThreadId == sUiThreadId)
			{
				action();
				return Task.CompletedTask;
			}

			return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, UiTaskScheduler);
		}

		/// <summary>
		/// Blocks until the queued action has run. Its exceptions come back wrapped in an
		/// AggregateException from Wait.
		/// </summary>
		public static void SyncOnUi(Action action)
		{
			if (Thread.CurrentThread.ManagedThreadId == sUiThreadId)
			{
				action();
			}
			else
			{
				Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, UiTaskScheduler).Wait();
			}
		}

		/// <summary>
		/// Blocks until the result is ready; exceptions come back wrapped in an AggregateException
		/// from Result.
		/// </summary>
		public static T SyncOnUi<T>(Func<T> action)
		{
			if (Thread.CurrentThread.ManagedThreadId == sUiThreadId)
			{
				return action();
			}

			return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, UiTaskScheduler).Result;
		}

		/// <summary>
		/// Always queues, even on the UI thread, so the action runs after the current work rather
		/// than inline.
		/// </summary>
		public static Task ScheduleOnUi(Action action)
		{
			return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, UiTaskScheduler);
		}



		/// <summary>
		/// A task that has already completed returns at once, throwing its AggregateException only
		/// if it faulted. On the UI thread, dispatcher messages are pumped until the task ends,
		/// then Wait rethrows any failure.
		/// </summary>
		public static void WaitWithPumping(this Task task)
		{
			if (task == null)
			{
				throw new ArgumentNullException(nameof(task));
			}

			if (task.IsCompleted)
			{
				if (task.IsFaulted && task.Exception != null)
				{
					throw task.Exception;
				}

				return;
			}

			WaitWithPumpingCore(task);
			task.Wait();
		}

		public static TResult WaitWithPumping<TResult>(this Task<TResult> task)
		{
			if (task == null)
			{
				throw new ArgumentNullException(nameof(task));
			}

			WaitWithPumpingCore(task);
			return task.Result;
		}

		/// <summary>
		/// PushFrame runs a nested dispatcher loop until the continuation clears Continue when the
		/// task ends in any state.
		/// </summary>
		private static void WaitWithPumpingCore(Task task)
		{
			if (Thread.CurrentThread.ManagedThreadId != sUiThreadId) return;

			var nestedFrame = new DispatcherFrame();

			task.ContinueWith(_ => nestedFrame.Continue = false);

			Dispatcher.PushFrame(nestedFrame);
		}
	}
}
