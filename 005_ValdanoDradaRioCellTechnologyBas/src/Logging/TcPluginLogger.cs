/*
 * Loads an NLog XML configuration and maps each severity to a level logger over one named logger;
 * the workflow recorder writes at Trace.
 */
using NLog;
using NLog.Config;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public class TcPluginLogger : TcLoggerBase
	{
		public TcPluginLogger(string name, string configuration)
		{
			// Sets NLog's process-wide configuration, which affects every NLog logger, not only
			// this one.
			LogManager.Configuration = new XmlLoggingConfiguration(configuration);
			var logger = LogManager.GetLogger(name);
			Debug = new TcNLogLevelLogger(logger, LogLevel.Debug);
			Info = new TcNLogLevelLogger(logger, LogLevel.Info);
			Warn = new TcNLogLevelLogger(logger, LogLevel.Warn);
			Error = new TcNLogLevelLogger(logger, LogLevel.Error);
			Fatal = new TcNLogLevelLogger(logger, LogLevel.Fatal);
			WorkflowRecorder = new TcNLogLevelLogger(logger, LogLevel.Trace);
		}
	}
}
