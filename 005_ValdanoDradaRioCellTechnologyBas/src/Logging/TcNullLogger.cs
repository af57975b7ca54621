/*
 * Logger that does nothing: each level is its own discarding level logger, and Indent returns an
 * empty disposable, so no indent state is kept.
 */
using System;
using System.Reactive.Disposables;
using Valdano.DradaRio.Cell.TechnologyBase.Logging.Loggers;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public class TcNullLogger : TiLogger
	{
		public TcNullLogger()
		{
			Debug = new TcNullLevelLogger();
			Error = new TcNullLevelLogger();
			Fatal = new TcNullLevelLogger();
			Info = new TcNullLevelLogger();
			Warn = new TcNullLevelLogger();
			WorkflowRecorder = new TcNullLevelLogger();
		}

		public TiLevelLogger Debug { get; }
		public TiLevelLogger Error { get; }
		public TiLevelLogger Fatal { get; }
		public TiLevelLogger Info { get; }
		public TiLevelLogger Warn { get; }
		public TiLevelLogger WorkflowRecorder { get; }

		/// <summary>
		/// Disposing the returned handle has no effect.
		/// </summary>
		public IDisposable Indent(int indentAdjustment) => Disposable.Empty;
	}
}
