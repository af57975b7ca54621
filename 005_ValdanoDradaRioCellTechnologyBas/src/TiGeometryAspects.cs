using DigitalRune.Geometry.Shapes;
using DigitalRune.Geometry;

using System.Collections.Generic;
using DigitalRune.Geometry.Meshes;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Provides geometry data to the TechnologyService implementations.
    /// </summary>
    public interface TiGeometryAspects
    {
        /// <summary>
        /// Get the baseplate sheet aabb
        /// </summary>
        /// <param name="monikerString">the baseplate moniker</param>
        /// <returns>if the moniker is invalid or the model is not visible null else the aabb</returns>
        Aabb GetAabb(string monikerString);

        /// <summary>
        /// Gets the GeometricObject. 
        /// In the future we should provide appropriate services instead of returning GeometricObjects.
        /// </summary>
        GeometricObject GetGeometricObject(string monikerString);

        /// <summary>
        /// Gets the mesh of the sheet graphic model.
        /// </summary>
        /// <param name="monikerIdString">The moniker string of the sheet.</param>
        /// <returns>The mesh of the sheet graphic model.</returns>
        IEnumerable<ITriangleMesh> GetMeshes(string monikerIdString);

        /// <summary>
        /// Gets the aabb of all demmeler faces.
        /// Aabb is in cell world coordinates and bloated by half of supports thickness.
        /// </summary>
        Aabb? GetDemmelerFacesAabb(string monikerIdString);
    }
}
