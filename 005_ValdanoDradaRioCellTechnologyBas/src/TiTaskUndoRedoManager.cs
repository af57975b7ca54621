using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    /// <summary>
    /// This manages the undo/redo stack for cell operations. The stack is emptied by PurgeStack
    /// when a new cell project is loaded. Undo and Redo throw InvalidOperationException when
    /// CanUndo or CanRedo is false, so check those first. After a command has undone or redone its
    /// operation, it must call CompleteUndo or CompleteRedo. The PerformUndoableOperation overloads
    /// differ in merging. The Func overload can merge consecutive operations into one undo step,
    /// based on the returned state and on TcDefinedValue.Key. The Action overload records every
    /// call as its own step. PerformCAMUndoableOperation is intended for NC modification commands.
    /// PerformUndoableOperationWithWfRecording also records a workflow transaction from the
    /// returned state's WorkflowString. Only one undoable operation may run inside a single
    /// UpdateScUndoStep context, and a second one is reported as
    /// MultiplePerformUndoableInOneScUndoStep.
    /// </summary>
    public interface TiTaskUndoRedoManager
    {
        /// <summary>
        /// Gets a value indicating whether this instance can redo.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance currently can redo; otherwise, <c>false</c>.
        /// </value>
        bool CanRedo { get; }

        /// <summary>
        /// Gets a value indicating whether this instance can undo.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance currently can undo; otherwise, <c>false</c>.
        /// </value>
        bool CanUndo { get; }

        /// <summary>
        /// Gets a value indicating whether an undo operation is currently executing.
        /// </summary>
        /// <value>
        /// <c>true</c> if undo operation is currently executing; otherwise, <c>false</c>.
        /// </value>
        bool UndoOperationIsExecuting { get; }


        /// <summary>
        /// This has to be called after an operation has been undone.
        /// Will be called from the commands.
        /// </summary>
        void CompleteUndo();

        /// <summary>
        /// Undoes the last command.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Can not undo.</exception>
        void Undo();

        /// <summary>
        /// Redoes the last command.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Can not redo.</exception>
        void Redo();

        /// <summary>
        /// This has to be called after an operation has been redone.
        /// Will be called from the commands.
        /// </summary>
        void CompleteRedo();

        /// <summary>
        /// Removes all undo and redo steps.
        /// Used when loading a new cell project.
        /// </summary>
        void PurgeStack();

        /// <summary>
        /// Performs a new operation and adds it to the undo stack.
        /// </summary>
        /// <param name="translatedFunctionName">
        /// The name of the function to be performed in the current Culture.
        /// </param>
        /// <param name="func">
        /// The return value of this will be used to determine whether multiple operations 
        /// will be merged into one undo step by using TcDefinedValue.Key and TcCellUndoRedoState.
        /// The returned TcCellUndoRedoState also has to represent the state of the scene graph.
        /// </param>
        /// <returns></returns>
        bool PerformUndoableOperation(string translatedFunctionName, Func<TcCellUndoRedoState> func);

        /// <summary>
        /// Performs the cam undoable operation. Use at nc modification commands.
        /// </summary>
        /// <param name="translatedFunctionName">Name of the translated function.</param>
        /// <param name="func">The function to be executed.</param>
        /// <returns></returns>
        bool PerformCAMUndoableOperation(string translatedFunctionName, Func<TcCellUndoRedoState> func);

        /// <summary>
        /// Performs a new operation and adds it to the undo stack.
        /// </summary>
        /// <param name="translatedFunctionName">
        /// The name of the function to be performed in the current Culture.
        /// </param>
        /// <param name="func">
        /// The operation to be performed. Nothing will be done about multiple operations,
        /// every call will be handled on it's own.
        /// </param>
        void PerformUndoableOperation(string translatedFunctionName, Action func);

        /// <summary>
        /// Performs a new operation and adds it to the undo stack.
        /// </summary>
        /// <param name="translatedFunctionName">
        /// The name of the function to be performed in the current Culture.
        /// </param>
        /// <param name="func">
        /// The return value of this will be used to determine whether multiple operations 
        /// will be merged into one undo step of variables registered TcDefinedValue.Key.
        /// The returned TcCellUndoRedoState also has to represent the state of the scene graph.
        /// The recorded WorkflowTransactionState is based on the TcCellUndoRedoState.WorkflowString.
        /// </param>
        /// <param name="functionCallInfoSetter">
        /// For any new undo step pushed to the undo stack, the string id of the 'scxgcallmethod' call is defined. 
        /// The ability of setting the 'INFO' part of this string is optional but can make messages clearer. 
        /// The main purpose is to handle multiple undo steps that should all be part of one transaction. 
        /// For that, the 'INFO' parts of the executed function calls can be marked with another 'INFO' code. 
        /// To get the names of the known codes, call 'SCXGFindInfo'
        /// </param>
        ///
        /// <returns></returns>
        bool PerformUndoableOperationWithWfRecording(string translatedFunctionName, Func<TcCellUndoRedoState> func, TiInfoSetter functionCallInfoSetter);
    }
}
