/*
 * Paints a background brush on the document line starting at CurrentLineOffset and on every
 * occurrence of HighlightKeyword, as AvalonEdit colorizes each visible line. The setters only
 * store values, so new settings apply when lines are next colorized.
 */
using System;
using System.Windows.Media;
using System.Windows;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit
{
    public class ColorizeAvalonEdit : DocumentColorizingTransformer
    {
        /// <summary>
        /// One brush serves both the line highlight and the keyword highlight.
        /// </summary>
        private Brush highlightColor;
        public Brush HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; }
        }

        private string highlightKeyword = string.Empty;
        public string HighlightKeyword
        {
            get { return highlightKeyword; }
            set { highlightKeyword = value; }
        }

        /// <summary>
        /// A negative value (the default -1) turns the line highlight off; otherwise it must equal
        /// a line's start offset exactly.
        /// </summary>
        private int currentLineOffset = -1;
        public int CurrentLineOffset
        {
            get { return currentLineOffset; }
            set { currentLineOffset = value; }
        }

        public ColorizeAvalonEdit()
        {
        }
        
        protected override void ColorizeLine(DocumentLine line)
        {
            if (currentLineOffset >= 0)
            {
                int lineStartOffset = line.Offset;
                // Matching on the start offset means only that one line is painted, from its first
                // character to its end, excluding the line delimiter.
                if (this.currentLineOffset == lineStartOffset)
                {
                    ChangeLinePart(
                        lineStartOffset,
                        lineStartOffset + line.Length,
                        element => { element.TextRunProperties.SetBackgroundBrush(highlightColor); });
                }
            }

            // An empty keyword disables keyword highlighting.
            if (highlightKeyword.Length > 0)
            {
                int lineStartOffset = line.Offset;
                string lineText = CurrentContext.Document.GetText(line);
                int index = lineText.IndexOf(highlightKeyword, 0);
                while (index >= 0)
                {
                    ChangeLinePart(
                        lineStartOffset + index,
                        lineStartOffset + index + highlightKeyword.Length,
                        element => { element.TextRunProperties.SetBackgroundBrush(highlightColor); });
                    // Searching again from index + 1 also catches overlapping matches; "aa" in
                    // "aaa" is painted at 0 and at 1.
                    index = lineText.IndexOf(highlightKeyword, index + 1);
                }
            }
        }
    }
}
