namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Kind of a message sent from the repository or the controller to the editor. The
    /// repository's information and message are the editor's single- and multi-line infos.
    /// </summary>
    public enum CommandType
    {
        None,
        Menu,
        ContextMent,
        InterComm,
        Busy,
        Ready,
        BusyCanCancel,
        BusyCantCancel,
        InfoSingleLine,
        information = InfoSingleLine,
        InfoMultipleLines,
        message = InfoMultipleLines,
        BeginScroll,
        EndScroll,
    }
}
