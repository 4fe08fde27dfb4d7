namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Where in the editor help was called.
    /// </summary>
    public enum HelpContext
    {
        Cause,
        Effect,
        CauseEditor,
        CEInfo
    }
}
