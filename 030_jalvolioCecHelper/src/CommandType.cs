namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Kind of a message sent from the repository or the controller to the editor.
    /// </summary>
    public enum CommandType
    {
        None,
        information,
        message,
        Menu,
        ContextMent,
        InterComm,
        Busy,
        Ready,
        BusyCanCancel,
        BusyCantCancel,
        InfoSingleLine,
        InfoMultipleLines,
        BeginScroll,
        EndScroll,
    }
}
