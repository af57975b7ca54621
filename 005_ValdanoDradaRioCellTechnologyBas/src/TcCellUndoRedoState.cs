/*
 * Abstract base for an undoable operation: derived classes keep whatever state they need and
 * implement Undo and Redo, FunctionName names the operation, and UpdateCollisions tells the caller
 * whether collision masks should be refreshed afterwards.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  /// <summary>
  /// Abstract class to represent the state necessary for undoing an operation and to undo the operation.
  /// </summary>
  public abstract class TcCellUndoRedoState : System.IDisposable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcCellUndoRedoState"/> class.
    /// </summary>
    /// <param name="functionName">Name of the function that is undone.</param>
    protected TcCellUndoRedoState(string functionName)
    {
      FunctionName = functionName;
      // Get-only auto-property, so only this constructor sets the base value; a derived class that
      // needs true overrides the getter.
      UpdateCollisions = false;
    }

    /// <inheritdoc />
    public virtual void Dispose()
    {
    }

    /// <summary>
    /// Undoes the operation
    /// </summary>
    public abstract void Undo();

    /// <summary>
    /// Redoes the operation
    /// </summary>
    public abstract void Redo();

    /// <summary>
    /// Gets a value indicating whether the collision masks shall be updated after this undo/redo operation.
    /// </summary>
    /// <value><c>The indicator whether to update the collision masks after this undo/redo operation.</c></value>
    public virtual bool UpdateCollisions { get; }

    /// <summary>
    /// Gets the name of the function that is undone.
    /// </summary>
    /// <value><c>The name of the function that is undone.</c></value>
    public string FunctionName { get; }
  }
}
