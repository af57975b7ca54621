namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System.IO.Packaging;

  /// <summary>
  /// A TcDummyScWriter is a specialized implementation of the <c>TiScWriter</c> class intended for testing and stub purposes.
  /// </summary>
  public class TcDummyScWriter : TiScWriter
  {
    /// <summary>
    /// Serialize the Geometries data to the package at the specified address.
    /// </summary>
    /// <param name="package"> The package to serialize to. </param>
    /// <param name="scdocGeometry"> The data to serialize. </param>
    /// <param name="getVisualGeometryFileName"> The URI indicating the location within the package where the serialization will be saved. </param>
    public void Serialize(Package package, TcScdocGeometry scdocGeometry, string getVisualGeometryFileName)
    {
    }
  }
}
