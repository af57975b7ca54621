/*
 * Immutable record of one plate hole, placed in polar form by its distance and angle from the
 * plate center, plus its diameter.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  /// <summary>
  /// Container for the hole parameters of the Demmeler plate
  /// </summary>
  public class TcDemmelerPlateHole
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcDemmelerPlateHole"/> class.
    /// </summary>
    /// <param name="distance">distance from the center of the circle</param>
    /// <param name="degree">angle from the center of the circle</param>
    /// <param name="diameter">hole diameter</param>
    public TcDemmelerPlateHole(double distance, double degree, double diameter)
    {
      // Distance and Degree together give the position; no unit conversion or normalization
      // happens, so the angle is kept exactly as passed.
      this.Distance = distance;
      this.Degree = degree;
      // Stored as given; zero or negative values are accepted.
      this.Diameter = diameter;
    }
    
    /// <summary>
    /// Gets the distance to the center of the demmeler plate.
    /// </summary>
    /// <value>
    /// The distance.
    /// </value>
    public double Distance { get; }

    /// <summary>
    /// Gets the angle to the center of the demmeler plate.
    /// </summary>
    /// <value>
    /// The degree.
    /// </value>
    public double Degree { get; }

    /// <summary>
    /// Gets the diameter of the hole.
    /// </summary>
    /// <value>
    /// The diameter.
    /// </value>
    public double Diameter { get; }
  }
}
