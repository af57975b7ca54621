/*
 * Message writer whose methods all return without doing anything, so messages, flush settings and
 * step names sent to it are discarded.
 */
using System.Diagnostics.CodeAnalysis;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  [ExcludeFromCodeCoverage]
  public class TcDebugMessageWriter : TiMessageWriter
  {
    public void WriteMessage(string message, TeMessageId messageId, bool allowDuplicates = true)
    {
    }

    public void SetAutoFlush(bool flush)
    {
    }

    public void SetCurrentStep(string step)
    {
    }
  }
}
