/*
 * Immutable record of one template hole: its full pose, its diameter and whether it is meant for
 * the console, all fixed in the constructor.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using DigitalRune.Geometry;

  /// <summary>
  /// Defines a hole for the fitting-template.
  /// </summary>
  public class TcFittingHole
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcFittingHole"/> class.
    /// </summary>
    /// <param name="pose">The pose of the hole.</param>
    /// <param name="diameter">The diameter of the hole.</param>
    /// <param name="isForDemmelerConsole">Indicates if the hole is a DemmelerConsole-Hole or not.</param>
    public TcFittingHole(PoseD pose, double diameter, bool isForDemmelerConsole)
    {
      // Unlike the polar hole types, position and orientation arrive together as one PoseD.
      this.Pose = pose;
      this.Diameter = diameter;
      // Kept as passed; this type attaches no behavior to the flag.
      this.IsForDemmelerConsole = isForDemmelerConsole;
    }

    /// <summary>
    /// Gets the pose of the hole.
    /// </summary>
    /// <value>
    /// The pose.
    /// </value>
    public PoseD Pose { get; }

    /// <summary>
    /// Gets the diameter of the hole.
    /// </summary>
    /// <value>
    /// The diameter.
    /// </value>
    public double Diameter { get; }

    /// <summary>
    /// Gets a value indicating whether the hole is a DemmelerConsole-Hole.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is for demmeler console; otherwise, <c>false</c>.
    /// </value>
    public bool IsForDemmelerConsole { get; }
  }
}
