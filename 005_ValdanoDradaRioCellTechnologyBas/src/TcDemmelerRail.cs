/*
 * Immutable description of a straight rail with a row of evenly spaced holes: hole size and
 * spacing, rail dimensions, first hole position and hole count, an x, y and z offset, the running
 * direction, and a bolt position and diameter. Every value is copied from the constructor into a
 * getter-only property with no derived values, so any hole positions have to be computed outside
 * this type from FirstHole, HoleDistance and NumberOfHoles.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  /// <summary>
  /// Defines a Demmeler rail with a row of holes.
  /// </summary>
  public class TcDemmelerRail
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcDemmelerRail"/> class.
    /// </summary>
    /// <param name="holeDiameter">The diameter of the holes.</param>
    /// <param name="holeDistance">The distance between two holes.</param>
    /// <param name="width">The width of the rail.</param>
    /// <param name="length">The length of the rail.</param>
    /// <param name="height">The height of the rail.</param>
    /// <param name="firstHole">The position of the first hole.</param>
    /// <param name="numberOfHoles">The number of holes.</param>
    /// <param name="xOffset">The offset in x direction.</param>
    /// <param name="yOffset">The offset in y direction.</param>
    /// <param name="zOffset">The offset in z direction.</param>
    /// <param name="dir">The direction of the rail.</param>
    /// <param name="xBolt">The bolt position.</param>
    /// <param name="xBoltDiameter">The bolt diameter.</param>
    public TcDemmelerRail(double holeDiameter, double holeDistance, double width, double length, double height, double firstHole, int numberOfHoles, double xOffset, double yOffset, double zOffset, TeRailDirection dir, double xBolt, double xBoltDiameter)
    {
      // Arguments map one to one onto properties; nothing is checked, so zero, negative or
      // inconsistent values, such as a hole row longer than Length, are accepted.
      this.HoleDiameter = holeDiameter;
      this.HoleDistance = holeDistance;
      this.Width = width;
      this.Length = length;
      this.Height = height;
      this.FirstHole = firstHole;
      this.NumberOfHoles = numberOfHoles;
      this.XOffset = xOffset;
      this.YOffset = yOffset;
      this.ZOffset = zOffset;
      // Dir only records which axis the rail runs along; the offsets stay in x, y and z whatever
      // its value.
      this.Dir = dir;
      // The xBolt and xBoltDiameter arguments are stored as Bolt and BoltDiameter.
      this.Bolt = xBolt;
      this.BoltDiameter = xBoltDiameter;
    }

    /// <summary>
    /// The direction in which a rail runs.
    /// </summary>
    public enum TeRailDirection
    {
      /// <summary>
      /// The rail runs in x direction.
      /// </summary>
      X = 0,

      /// <summary>
      /// The rail runs in y direction.
      /// </summary>
      Y = 1,
    }

    /// <summary>
    /// Gets the node.
    /// </summary>
    public string Node { get; }

    /// <summary>
    /// Gets the diameter of the holes.
    /// </summary>
    public double HoleDiameter { get; }

    /// <summary>
    /// Gets the distance between two holes.
    /// </summary>
    public double HoleDistance { get; }

    /// <summary>
    /// Gets the width.
    /// </summary>
    public double Width { get; }

    /// <summary>
    /// Gets the length.
    /// </summary>
    public double Length { get; }

    /// <summary>
    /// Gets the height.
    /// </summary>
    public double Height { get; }

    /// <summary>
    /// Gets the position of the first hole.
    /// </summary>
    public double FirstHole { get; }

    /// <summary>
    /// Gets the number of holes.
    /// </summary>
    public int NumberOfHoles { get; }

    /// <summary>
    /// Gets the x offset.
    /// </summary>
    public double XOffset { get; }

    /// <summary>
    /// Gets the bolt position.
    /// </summary>
    public double Bolt { get; }

    /// <summary>
    /// Gets the bolt diameter.
    /// </summary>
    public double BoltDiameter { get; }

    /// <summary>
    /// Gets the y offset.
    /// </summary>
    public double YOffset { get; }

    /// <summary>
    /// Gets the z offset.
    /// </summary>
    public double ZOffset { get; }

    /// <summary>
    /// Gets the direction of the rail.
    /// </summary>
    public TeRailDirection Dir { get; }
  }
}
