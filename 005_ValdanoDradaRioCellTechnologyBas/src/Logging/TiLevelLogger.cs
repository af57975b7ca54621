/*
 * Describes one log level's sink, which takes a message, an id, an exception and optional data.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
  //---------------------------------------------------------------------------
  public interface TiLevelLogger
  {
    void Print(string message, TeMessageId messageId, Exception exception, object data = null);
  }
}
