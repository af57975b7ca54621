/*
 * Transformable that refuses every transform: it reports no variance and an identity center,
 * TryTransform returns false, and the request, start and begin calls do nothing.
 */
using DigitalRune.Geometry;
using DigitalRune.Mathematics.Algebra;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  public class TcNoTransformable : TiTransformable
  {
    public TeTransformationVariance TransformationVariance { get { return TeTransformationVariance.None; } }
    public PoseD Center { get { return PoseD.Identity; } }

    public bool TryTransform(Matrix44D transform)
    {
      return false;
    }

    public void RequestTransform(Matrix44D transform)
    {
    }
    public void StartTransform()
    {
    }

    public void BeginTransform()
    {
    }

    public bool IsGroupedWith(TiTransformable other)
    {
      // Groups only with itself, compared by reference.
      return this == other;
    }
  }
}
