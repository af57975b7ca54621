/*
 * Extension that reports an assembly's version text, preferring the informational version
 * attribute.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Reflection;

  /// <summary>
  ///   Provides convenient methods for accessing the version of a <see
  ///   cref="System.Reflection.Assembly" />'s version.
  /// </summary>
  public static class TcAssemblyVersionExtensions
  {
    /// <summary>
    /// Gets the version from the specified assembly.
    /// </summary>
    /// <param name="assembly">The assembly.</param>
    public static string GetVersion(this Assembly assembly)
    {
      return assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
             ?? assembly.GetName().Version.ToString(3);
    }
  }
}
