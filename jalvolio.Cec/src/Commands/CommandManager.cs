using jalvolio.Cec.ViewModel;
using System.Collections.Generic;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// manager class that manages undo and redo commands
    /// </summary>
    public class CommandManager
    {
        #region Private Members

        /// <summary>
        /// stack to store redo instances
        /// </summary>
        private Stack<ICeCommand> redoCommands = new Stack<ICeCommand>();

        /// <summary>
        /// stack to store undo instances
        /// </summary>        
        private Stack<ICeCommand> undoCommands = new Stack<ICeCommand>();

        #endregion

        #region public methods

        /// <summary>
        /// executes the specified command
        /// </summary>
        /// <param name="command"></param>
        public void Execute(ICeCommand command)
        {
            // A null command is ignored, so nothing is pushed and the redo history survives.
            if (command == null) return;
            command.Execute();
            // Pushed only after Execute returns; if Execute throws, the command never reaches the
            // undo stack.
            this.undoCommands.Push(command);
            // A new action invalidates the redo chain, because those commands assumed the state
            // before this one.
            this.redoCommands.Clear();
        }

        /// <summary>
        /// executes the invoking of redo operation
        /// </summary>
        public void Redo()
        {
            if (CanRedo)
            {
                // Pop before Redo: if Redo throws, the command is lost from both stacks rather
                // than duplicated.
                var redoCommand = this.redoCommands.Pop();
                redoCommand.Redo();
                this.undoCommands.Push(redoCommand);
            }
        }

        /// <summary>
        /// executes the invoking of the undo operation
        /// </summary>
        public void Undo()
        {
            if (CanUndo)
            {
                // Undone commands move to the redo stack so Redo can replay them in reverse order
                // of undoing.
                var undoCommand = this.undoCommands.Pop();
                undoCommand.Undo();
                this.redoCommands.Push(undoCommand);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// returns true if the undoCommands stack contains any item, 
        /// meaning there are undo commands available
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return this.undoCommands.Count > 0;
            }
        }

        /// <summary>
        /// returns true if the redoCommands stack contains any item,
        /// meaning there are redo commands available
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return this.redoCommands.Count > 0;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// removes the last undo command from the stack, without executing/redoing it
        /// </summary>
        public void RemoveLastUndoCommand()
        {
            // Throws InvalidOperationException when the undo stack is empty; callers check CanUndo
            // first.
            this.undoCommands.Pop();
        }

        /// <summary>
        /// empties the stack storing undo commands
        /// </summary>
        public void ClearUndoHistory()
        {
            this.undoCommands.Clear();
        }

        /// <summary>
        /// empties the stack storing redo commands
        /// </summary>
        public void ClearRedoHistory()
        {
            this.redoCommands.Clear();
        }

        /// <summary>
        /// empties both stacks, storing undo commands and redo commands
        /// </summary>
        public void ClearHistory()
        {
            // Clears both stacks; order does not matter since neither clear reads the other stack.
            ClearRedoHistory();
            ClearUndoHistory();
        }

        #endregion

    }
}
