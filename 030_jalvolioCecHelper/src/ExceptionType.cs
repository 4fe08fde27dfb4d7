namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Fault carried by a message sent from the repository or the controller to the editor.
    /// </summary>
    public enum ExceptionType
    {
        None,
        noException,
        genericException,
        WrongCrcException,
        UnknownException,
        WrongChecksum,
        WrongCRCFileFormat,
        Editor,
    }
}
