/*
 * Pairs a Value of type T with a settable Converted flag.
 */
namespace Valdano.CascadedSettings.Sources
{
    public class TcReadResult<T>
    {
        public T Value { get; set; }
        public bool Converted { get; set; }
    }
}
