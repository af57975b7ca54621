namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// Representation of a value range, with inclusive bounds.
    /// </summary>
    /// <typeparam name="T">Type of the values.</typeparam>
    public class TcInclusiveRange<T>
    {
        public TcInclusiveRange(T from, T to)
        {
            From = from;
            To = to;
        }

        public T From { get; }

        public T To { get; }
    }
}
