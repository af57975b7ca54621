using DigitalRune.Geometry;
using DigitalRune.Geometry.Meshes;
using DigitalRune.Geometry.Shapes;
using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Interface to represent DigitalRune geometry.
    /// </summary>
    public interface TiSceneGraphGeometry
    {
        /// <summary>
        /// Returns AABB in local coordinate system around the shape combining.
        /// </summary>
        Aabb Aabb { get; }

        /// <summary>
        /// Gets the combined DigitalRune shape
        /// </summary>
        Shape Shape { get; }

        /// <summary>
        /// Gets the material key used to assigned the dr mesh.
        /// </summary>
        string MaterialKey { get; set; }

        /// <summary>
        /// Returns all meshes part of the combined geometry.
        /// </summary>
        /// <returns></returns>
        IEnumerable<ITriangleMesh> GetMeshes();

        /// <summary>
        /// Get geometric object from combined shape.
        /// </summary>
        /// <returns></returns>
        GeometricObject GetGeometricObject();
    }
}
