using ICSharpCode.AvalonEdit.Editing;

namespace NsSTEditor
{
    /// <summary>
    /// Needed for sender eventargs.
    /// </summary>
    public class TooltipChangedEventArgs : System.EventArgs
    {
        public TooltipChangedEventArgs(string name)
        {
            VariableName = name;
        }

        // make variable name available to eventsender
        public string VariableName { get; set; }
    }
}
