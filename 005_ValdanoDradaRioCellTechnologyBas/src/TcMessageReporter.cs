/*
 * Holds the process-wide Info, Warning and Error writers and forwards flush and step settings to
 * all three.
 */
using System.Diagnostics.CodeAnalysis;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  [ExcludeFromCodeCoverage]
  public static class TcMessageReporter
  {
    /// <summary>
    /// Starts with no-op debug writers so the three properties are usable before Initialize is
    /// called.
    /// </summary>
    static TcMessageReporter()
    {
      Error = new TcDebugMessageWriter();
      Warning = new TcDebugMessageWriter();
      Info = new TcDebugMessageWriter();
    }

    public static TiMessageWriter Info { get; private set; }

    public static TiMessageWriter Warning { get; private set; }

    public static TiMessageWriter Error { get; private set; }

    /// <summary>
    /// Replaces all three writers at once, and later SetAutoFlush and SetCurrentStep calls reach
    /// the new ones.
    /// </summary>
    public static void Initialize(TiMessageWriter info, TiMessageWriter warning, TiMessageWriter error)
    {
      Info = info;
      Warning = warning;
      Error = error;
    }

    public static void SetAutoFlush(bool flush)
    {
      Info.SetAutoFlush(flush);
      Warning.SetAutoFlush(flush);
      Error.SetAutoFlush(flush);
    }

    public static void SetCurrentStep(string step = "")
    {
      Info.SetCurrentStep(step);
      Warning.SetCurrentStep(step);
      Error.SetCurrentStep(step);
    }

    
  }
}
