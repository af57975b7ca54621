/*
 * Hands out loggers by name, by type or by default, and is set up from an assembly, a config file
 * and a logger name.
 */
using System;
using System.Reflection;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
  //---------------------------------------------------------------------------
  public interface TiLogManager
  {
    TiLogger GetLogger(string name);
    TiLogger GetLogger(Type type);
    TiLogger GetLogger();
    void Initialize(Assembly executingAssembly, string configFileName, string loggerName);
  }
}
