/*
 * Base for loggers that expose one level logger per severity plus a workflow recorder. Subclasses
 * replace these in their constructors, and any left unset fall back to one shared logger that
 * discards everything. It also keeps a per-thread indent level that Indent changes and puts back
 * when the returned handle is disposed.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using Valdano.DradaRio.Cell.TechnologyBase.Logging.Loggers;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public abstract class TcLoggerBase : TiLogger
	{
		public TiLevelLogger Debug { get; protected set; } = sEmptyLogger;
		public TiLevelLogger Error { get; protected set; } = sEmptyLogger;
		public TiLevelLogger Fatal { get; protected set; } = sEmptyLogger;
		public TiLevelLogger Info { get; protected set; } = sEmptyLogger;
		public TiLevelLogger Warn { get; protected set; } = sEmptyLogger;
		public TiLevelLogger WorkflowRecorder { get; protected set; } = sEmptyLogger;

		private static readonly TiLevelLogger sEmptyLogger = new TcNullLevelLogger();
		/// <summary>
		/// Each thread starts at 0 and keeps its own level, so Indent scopes on one thread do not
		/// shift another's.
		/// </summary>
		private readonly ThreadLocal<int> mIndentLevel = new ThreadLocal<int>(() => 0);

		protected TcLoggerBase()
		{
		}

		/// <summary>
		/// The level is clamped at zero. From level 1, Indent(-3) gives 0, and disposing the handle
		/// restores the saved 1 rather than adding 3 back.
		/// </summary>
		IDisposable TiLogger.Indent(int indentAdjustment)
		{
			var oldIndentLevel = IndentLevel;
			IndentLevel += indentAdjustment;

			if (IndentLevel < 0)
			{
				IndentLevel = 0;
			}

			// Reset indent level when disposed
			return Disposable.Create(() => IndentLevel = oldIndentLevel);
		}

		public int IndentLevel
		{
			get { return mIndentLevel.Value; }
			private set { mIndentLevel.Value = value; }
		}
	}
}
