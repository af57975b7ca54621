/*
 * One cell of a grid, holding the list of triangle data stored in it, created empty.
 */
using System.Collections.Generic;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public class TcGridCell
    {
        public List<TcTriangleData> TriangleList;

        public TcGridCell()
        {
            TriangleList = new List<TcTriangleData>();
        }
    }
}
