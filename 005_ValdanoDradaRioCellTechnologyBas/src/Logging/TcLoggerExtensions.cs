/*
 * Shorthand for logging a message with an ID but no exception and no attached data.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public static class TcLoggerExtensions
	{
		public static void Print(this TiLevelLogger logger, string message, TeMessageId messageId)
		{
			logger.Print(message, messageId, null, null);
		}
	}
}
