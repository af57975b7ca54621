/*
 * Level logger that sends each Print to an NLog logger at one fixed level through NLog's fluent
 * builder.
 */
using System;
using NLog;
using NLog.Fluent;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public class TcNLogLevelLogger : TiLevelLogger
	{
		private readonly Logger mLogger;
		private readonly LogLevel mLogLevel;

		public TcNLogLevelLogger(Logger logger, LogLevel logLevel)
		{
			mLogLevel = logLevel;
			mLogger = logger;
		}

		public void Print(string message, TeMessageId messageId, Exception exception, object data = null)
		{
			var messageIdString = string.Empty;

			// A non-None ID is prefixed by its number, e.g. "[ID:12] Started".
			if (messageId != TeMessageId.None)
			{
				messageIdString = $"[ID:{(int) messageId}] ";
			}

			var builder = mLogger.Log(mLogLevel).Message(messageIdString + message);

			// Data and exception are attached only when given; data is stored under the property
			// "data".
			if (data != null)
			{
				builder.Property("data", data);
			}

			if (exception != null)
			{
				builder.Exception(exception);
			}

			builder.Write();
		}
	}
}
