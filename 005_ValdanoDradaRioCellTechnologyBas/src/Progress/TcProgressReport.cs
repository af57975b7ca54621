/*
 * Progress message carrying a completion percentage, text and an optional process name.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Progress
{
	public class TcProgressReport
	{
		public int Completion { get; set; }
		public string Message { get; set; }
		public string ProcessName { get; set; }
	}
}
