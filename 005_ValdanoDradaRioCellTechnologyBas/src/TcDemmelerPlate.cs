/*
 * Immutable description of a round plate seen in the x-y plane: a list of holes, a z offset, inner
 * and outer ring diameters and an orientation matrix, all set once in the constructor without
 * validation.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.Collections.Generic;

  using DigitalRune.Mathematics.Algebra;

  /// <summary>
  /// Defines Demmeler as it is seen in a plane x-y
  /// </summary>
  public class TcDemmelerPlate
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcDemmelerPlate"/> class.
    /// </summary>
    /// <param name="holes">A list of holes, that are fitting into the Demmeler</param>
    /// <param name="zOffset">The offset in z direction</param>
    /// <param name="innerRingDiameter">The circle in the middle of the Demmeler, where no laser will be fired</param>
    /// <param name="outerRingDiameter">The outer diameter of the Demmeler</param>
    /// <param name="orientation">The part of the pose that describes the orientation of the demmeler.</param>
    public TcDemmelerPlate(List<TcDemmelerPlateHole> holes, double zOffset, double innerRingDiameter, double outerRingDiameter, Matrix33D orientation)
    {
      // The list is stored by reference, so later changes to the caller's list show up in Holes;
      // the getter-only property stops replacing the list, not editing it.
      this.Holes = holes;
      this.ZOffset = zOffset;
      // Values are not checked against each other, so an inner diameter larger than the outer one
      // is accepted.
      this.InnerRingDiameter = innerRingDiameter;
      this.OuterRingDiameter = outerRingDiameter;
      // Only orientation is kept here; no position is part of this type.
      this.Orientation = orientation;
    }

    /// <summary>
    /// Gets the holes.
    /// </summary>
    /// <value>
    /// The holes.
    /// </value>
    public List<TcDemmelerPlateHole> Holes { get; }

    /// <summary>
    /// Gets the z offset.
    /// </summary>
    /// <value>
    /// The z offset.
    /// </value>
    public double ZOffset { get; }

    /// <summary>
    /// Gets the inner ring diameter.
    /// </summary>
    /// <value>
    /// The inner ring diameter.
    /// </value>
    public double InnerRingDiameter { get; }

    /// <summary>
    /// Gets the outer ring diameter.
    /// </summary>
    /// <value>
    /// The outer ring diameter.
    /// </value>
    public double OuterRingDiameter { get; }

    /// <summary>
    /// Gets the orientation.
    /// </summary>
    /// <value>
    /// The orientation.
    /// </value>
    public Matrix33D Orientation { get; }
  }
}
