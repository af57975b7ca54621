/*
 * The four undo and redo directions, numbered from zero, so Undo is the default.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public enum TeUndoDirection
    {
        Undo,
        Redo,
        UndoFinal,
        RedoFinal
    }
}
