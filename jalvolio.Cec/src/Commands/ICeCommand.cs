namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// This is the interface for all Commands
    /// </summary>
    public interface ICeCommand
    {
        /// <summary>
        /// Returns the object as string depending
        /// on the current look and feel
        /// </summary>
        /// <returns></returns>
        string ToString();

        /// <summary>
        /// Executes the CeCommand
        /// </summary>
        void Execute();

        /// <summary>
        /// Undoes the Execute() method
        /// </summary>
        void Undo();

        /// <summary>
        /// Redoes the Undo() method
        /// </summary>
        void Redo();
    }
}
