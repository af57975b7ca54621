/*
 * Level logger whose Print ignores every message, exception and data object.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging.Loggers
{
	public class TcNullLevelLogger : TiLevelLogger
	{
		public void Print(string message, TeMessageId messageId, Exception exception, object data = null)
		{
		}
	}
}
