namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Fault carried by a message sent from the repository or the controller to the editor.
    /// The repository and the controller name the same faults differently; each such name is
    /// the one the editor handles, so every message reaches its branch.
    /// </summary>
    public enum ExceptionType
    {
        None,
        noException = None,
        WrongCRCFileFormat,
        WrongCrcException = WrongCRCFileFormat,
        WrongChecksum = WrongCRCFileFormat,
        Editor,
        genericException = Editor,
        UnknownException = Editor,
    }
}
