// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the code completion window. A plain list window: RequestInsertion completes the
// selected (or only/first) entry over the range StartOffset..caret and closes the window.
// Only the members NsSTEditor calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    /// <summary>An entry of the completion list.</summary>
    public interface ICompletionData
    {
        string Text { get; }
        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    /// <summary>The list inside a completion window.</summary>
    public class CompletionList : ListBox
    {
        private readonly ObservableCollection<ICompletionData> data = new ObservableCollection<ICompletionData>();

        public CompletionList()
        {
            ItemsSource = data;
            DisplayMemberPath = "Content";
        }

        public IList<ICompletionData> CompletionData { get { return data; } }

        /// <summary>Raised when an entry is to be inserted.</summary>
        public event EventHandler InsertionRequested;

        public void RequestInsertion(EventArgs e)
        {
            if (InsertionRequested != null) InsertionRequested(this, e);
        }
    }

    /// <summary>The completion window of a text area.</summary>
    public class CompletionWindow : Window
    {
        private readonly TextArea textArea;

        public CompletionWindow(TextArea textArea)
        {
            this.textArea = textArea;
            CompletionList = new CompletionList();
            Content = CompletionList;
            WindowStyle = WindowStyle.None;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowActivated = false;
            StartOffset = textArea.Caret.Offset;
            CompletionList.InsertionRequested += CompletionListInsertionRequested;
            CompletionList.MouseDoubleClick += delegate { CompletionList.RequestInsertion(EventArgs.Empty); };
        }

        public CompletionList CompletionList { get; private set; }

        public int StartOffset { get; set; }

        private void CompletionListInsertionRequested(object sender, EventArgs e)
        {
            ICompletionData item = (CompletionList.SelectedItem as ICompletionData) ?? CompletionList.CompletionData.FirstOrDefault();
            int end = Math.Max(textArea.Caret.Offset, StartOffset);
            Close();
            if (item != null) item.Complete(textArea, new TextSegment(StartOffset, end - StartOffset), e);
        }
    }
}
