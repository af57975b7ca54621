/*
 * Locates assemblies the runtime could not bind on its own. SetRootAssembly records the folder and
 * file version of the assembly holding this code. ResolveAssembly, meant as an AssemblyResolve
 * handler, then tries three sources in order: an already loaded assembly with the exact full name,
 * a matching .dll in the application base directory, and a matching .dll in that recorded folder.
 * SetRootAssembly must run before resolution reaches the last source, because that step combines
 * paths with RootPath.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;

  /// <summary>
  /// Resolves assemblies location
  /// </summary>
  public class TcAssemblyResolver
  {
    /// <summary>
    /// Gets the assembly version
    /// </summary>
    public static string AssemblyVersion { get; private set; }

    /// <summary>
    /// Gets the path to the add-in assembly
    /// </summary>
    public static string RootPath { get; private set; }

    /// <summary>
    /// Set main assembly path and version 
    /// </summary>
    public static void SetRootAssembly()
    {

      // Only the first call records values; later calls keep the first path and version.
      if (string.IsNullOrEmpty(RootPath))
      {
        string assemblyPath = Assembly.GetExecutingAssembly().Location;
        // FileVersion comes from the file's version resource, which can differ from the assembly
        // identity version.
        AssemblyVersion = FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion;
        RootPath = Path.GetDirectoryName(assemblyPath);
      }
    }

    /// <summary>
    /// Resolves the assemblies from the current domain, the base folder or the add-in folder.
    /// This is a callback for the AssemblyResolve event.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="args">
    /// The event arguments.
    /// </param>
    /// <returns>
    /// The assembly.
    /// </returns>
    public static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args)
    {
      string name = args.Name;

      // The ?? chain stops at the first non-null result, so a loaded assembly wins over files and
      // the base directory wins over the add-in folder; null comes back when all three fail.
      return
        ResolveAssemblyInCurrentDomain(name) ??
        ResolveAssemblyFromRootFolder(name) ??
        ResolveAssemblyFromAddinFolder(name);
    }

    /// <summary>
    /// Resolves the assembly from root folder.
    /// </summary>
    /// <param name="name">
    /// The name of the assembly.
    /// </param>
    /// <returns>
    /// The assembly.
    /// </returns>
    private static System.Reflection.Assembly ResolveAssemblyFromRootFolder(string name)
    {
      return ResolveAssemblyFromFolder(name, System.AppDomain.CurrentDomain.BaseDirectory);
    }

    /// <summary>
    /// Resolves the assembly from folder.
    /// </summary>
    /// <param name="assemblyFullName">
    /// The name of the assembly.
    /// </param>
    /// <param name="assemblyFolder">
    /// The folder to search in.
    /// </param>
    /// <returns>
    /// The assembly or null if none found.
    /// </returns>
    private static Assembly ResolveAssemblyFromFolder(string assemblyFullName, string assemblyFolder)
    {
      var partialName = assemblyFullName.Split(',')[0];
      var path = Path.Combine(assemblyFolder, partialName + ".dll");

      if (File.Exists(path))
      {
        return Assembly.LoadFrom(path);
      }

      return null;
    }

    /// <summary>
    /// Resolves the assembly from add-in folder.
    /// </summary>
    /// <param name="name">
    /// The name of the assembly.
    /// </param>
    /// <returns>
    /// The assembly.
    /// </returns>
    private static System.Reflection.Assembly ResolveAssemblyFromAddinFolder(string name)
    {
      return ResolveAssemblyFromFolder(name, RootPath);
    }

    /// <summary>
    /// Resolves the assembly from the current domain.
    /// </summary>
    /// <param name="name">
    /// The name of the assembly.
    /// </param>
    /// <returns>
    /// The matching assembly.
    /// </returns>
    private static System.Reflection.Assembly ResolveAssemblyInCurrentDomain(string name)
    {
      // Needs an exact, case-sensitive match of the full display name, so a loaded assembly with
      // another version is not returned here.
      return System.AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == name);
    }
  }
}
