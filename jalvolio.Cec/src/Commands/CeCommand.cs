using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// Base for every undoable chart command. Instances are kept on the CommandManager stacks, so
    /// each must hold its own copies of the data it needs to reverse itself.
    /// </summary>
    public abstract class CeCommand : ICeCommand
    {
        /// <summary>
        /// Returns a description of the command.
        /// </summary>
        public abstract override string ToString();

        /// <summary>
        /// Executes the command.
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Reverses the command.
        /// </summary>
        public abstract void Undo();

        /// <summary>
        /// Reverses the 'undo' command.
        /// </summary>
        public abstract void Redo();

    }
}
