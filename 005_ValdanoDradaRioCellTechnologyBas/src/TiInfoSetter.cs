/*
 * Passed to PerformUndoableOperationWithWfRecording, which lets callers set the INFO part of
 * recorded calls.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public interface TiInfoSetter
    {
        void SetInfo(string info);
    }
}
