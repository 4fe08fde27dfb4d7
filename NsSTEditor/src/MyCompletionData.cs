using System;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;

namespace NsSTEditor
{
    /// <summary>
    /// Implements AvalonEdit ICompletionData interface to provide the entries in the
    /// completion drop down.
    /// </summary>
    public class MyCompletionData : ICompletionData
    {
        public MyCompletionData(string text)
        {
            this.Text = text;
        }

        public ImageSource Image
        {
            get { return null; }
        }

        public string Text { get; private set; }

        // Use this property if you want to show a fancy UIElement in the list.
        public object Content
        {
            get { return this.Text; }
        }

        public object Description
        {
            get { return this.Text; }
        }

        public double Priority
        {
            get { return 0; }
        }

        public void Complete(ICSharpCode.AvalonEdit.Editing.TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            // Replaces the whole typed segment with the entry text, not just inserting it.
            textArea.Document.Replace(completionSegment, this.Text);
        }
    }
}
