/*
 * Pairs a geometry triangle with an integer face ID and a settable marked flag that defaults to
 * false.
 */
using DigitalRune.Geometry.Shapes;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
	public class TcTriangleData
	{
		public TcTriangleData(int faceId, Triangle triangle, bool marked = false)
		{
			FaceId = faceId;
			Triangle = triangle;
			Marked = marked;
		}

		public int FaceId { get; set; }
		public Triangle Triangle { get; set; }
		public bool Marked { get; set; }
	}
}
