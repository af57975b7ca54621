/*
 * Writes scdoc geometry into a System.IO.Packaging Package under a given visual geometry file
 * name.
 */
using System.IO.Packaging;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public interface TiScWriter
    {
        void Serialize(Package package, TcScdocGeometry scdocGeometry, string getVisualGeometryFileName);
    }
}
