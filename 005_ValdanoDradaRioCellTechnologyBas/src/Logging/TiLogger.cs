/*
 * Groups one level sink per severity plus a workflow recorder, and an Indent call that returns a
 * disposable scope.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
  //---------------------------------------------------------------------------
  public interface TiLogger
  {
    TiLevelLogger Debug { get; }
    TiLevelLogger Error { get; }
    TiLevelLogger Fatal { get; }
    TiLevelLogger Info { get; }
    TiLevelLogger Warn { get; }
    TiLevelLogger WorkflowRecorder { get; }

    IDisposable Indent(int indentAdjustment);
  }
}
