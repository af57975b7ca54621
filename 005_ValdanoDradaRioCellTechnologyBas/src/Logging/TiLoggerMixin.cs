/*
 * Lets a class expose a log manager for obtaining loggers.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
  //---------------------------------------------------------------------------
  public interface TiLoggerMixin
  {
    TiLogManager LogManager { get; }
  }
}
