using System;
using System.Reflection;
using NLog;
using NLog.Config;
using NLog.Targets;
using Valdano.DradaRio.Cell.TechnologyBase.Logging;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
	/// <summary>
	/// Static logger class
	/// </summary>
	public static class TcCellLogger
	{
		/// <summary>
		/// Holds a default null logger.
		/// </summary>
		private static TiLogger sLogger = new TcNullLogger();

		/// <summary>
		/// Returns the debug level logger.
		/// </summary>
		public static TiLevelLogger Debug
		{
			// Until InitializeLogManager runs, every level forwards to the null logger, so calls
			// made at startup are accepted and dropped.
			get { return sLogger.Debug; }
		}

		/// <summary>
		/// Returns the error level logger.
		/// </summary>
		public static TiLevelLogger Error
		{
			get { return sLogger.Error; }
		}

		/// <summary>
		/// Returns the fatal level logger.
		/// </summary>
		public static TiLevelLogger Fatal
		{
			get { return sLogger.Fatal; }
		}

		/// <summary>
		/// Returns the info level logger.
		/// </summary>
		public static TiLevelLogger Info
		{
			get { return sLogger.Info; }
		}

		/// <summary>
		/// Returns the warn level logger.
		/// </summary>
		public static TiLevelLogger Warn
		{
			get { return sLogger.Warn; }
		}

		/// <summary>
		/// Returns the workflow logger.
		/// </summary>
		public static TiLevelLogger WorkflowRecorder
		{
			get { return sLogger.WorkflowRecorder; }
		}

		/// <summary>
		/// Writes a single workflow step using the workflow logger.
		/// </summary>
		/// <param name="functionCallData"></param>
		public static void WriteWorkflowStep(Object functionCallData)
		{
			// The runtime type name of the payload becomes the step's message text, so a null
			// functionCallData throws here.
			WorkflowRecorder.Print(functionCallData.GetType().ToString(), TeMessageId.None, null, functionCallData);
		}

        /// <summary>
        /// Swaps the process-wide logger; later calls from any thread see the new one, while level
        /// loggers fetched earlier still point at the old one.
        /// </summary>
        public static void InitializeLogManager(string configurationFileName, string loggerName)
        {
            // Runs before the plugin log manager is created, so assembly resolution is set up
            // before NLog configuration is loaded.
            TcAssemblyResolver.SetRootAssembly();
            var logManager = new TcPluginLogManager();
            // GetCallingAssembly yields the assembly that called this method, so its location is
            // what the configuration is resolved against.
            logManager.Initialize(Assembly.GetCallingAssembly(), configurationFileName, loggerName);
            sLogger = logManager.GetLogger();
        }
	}
}
