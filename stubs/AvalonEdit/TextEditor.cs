// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the TextEditor control. It wraps one TextArea and forwards text, caret, selection,
// clipboard and undo work to it and its document. Layout and hit testing are plain (fixed line
// height and character width); nothing is drawn beyond what WPF draws for a Control.
// Only the members NsSTEditor calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>A position in the text: 1-based line and column.</summary>
    public struct TextViewPosition
    {
        public TextViewPosition(int line, int column) : this() { Line = line; Column = column; }
        public int Line { get; set; }
        public int Column { get; set; }
    }

    /// <summary>The text editor control.</summary>
    public class TextEditor : Control
    {
        private IHighlightingDefinition syntaxHighlighting;
        private LineNumberMargin lineNumberMargin;
        private System.Windows.Threading.DispatcherTimer hoverTimer;
        private bool hovering;
        private readonly System.Windows.Documents.AdornerDecorator decorator;

        public TextEditor() : this(new TextArea()) { }

        protected TextEditor(TextArea textArea)
        {
            TextArea = textArea;
            // the decorator gives the text area an adorner layer (for the search panel)
            decorator = new System.Windows.Documents.AdornerDecorator { Child = textArea };
            AddVisualChild(decorator);
            TextArea.Document.TextChanged += DocumentTextChanged;
            Focusable = true;
        }

        protected override int VisualChildrenCount { get { return 1; } }

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException("index");
            return decorator;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            decorator.Measure(constraint);
            return decorator.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            decorator.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        public TextArea TextArea { get; private set; }

        public TextDocument Document
        {
            get { return TextArea.Document; }
            set
            {
                TextArea.Document.TextChanged -= DocumentTextChanged;
                TextArea.Document = value;
                TextArea.Document.TextChanged += DocumentTextChanged;
                UpdateHighlighter();
                OnTextChanged(EventArgs.Empty);
            }
        }

        public string Text
        {
            get { return Document.Text; }
            set
            {
                Document.Text = value;
                CaretOffset = 0;
                TextArea.Selection = null;
            }
        }

        /// <summary>Raised after every change of the document's text.</summary>
        public event EventHandler TextChanged;

        protected virtual void OnTextChanged(EventArgs e)
        {
            if (TextChanged != null) TextChanged(this, e);
        }

        private void DocumentTextChanged(object sender, EventArgs e) { OnTextChanged(e); }

        public bool IsReadOnly
        {
            get { return TextArea.ReadOnly; }
            set { TextArea.ReadOnly = value; }
        }

        public bool ShowLineNumbers
        {
            get { return lineNumberMargin != null; }
            set
            {
                if (value && lineNumberMargin == null)
                {
                    // This stub adds only the line number margin, at the end of the left margins;
                    // AvalonEdit inserts it first and also adds a dotted separator line margin
                    // after it.
                    lineNumberMargin = new LineNumberMargin();
                    TextArea.LeftMargins.Add(lineNumberMargin);
                }
                else if (!value && lineNumberMargin != null)
                {
                    TextArea.LeftMargins.Remove(lineNumberMargin);
                    lineNumberMargin = null;
                }
            }
        }

        /// <summary>The highlighting definition; its highlighter is offered as the text area's IHighlighter service.</summary>
        public IHighlightingDefinition SyntaxHighlighting
        {
            get { return syntaxHighlighting; }
            set { syntaxHighlighting = value; UpdateHighlighter(); }
        }

        private void UpdateHighlighter()
        {
            TextArea.AddService(typeof(IHighlighter), syntaxHighlighting != null ? new DocumentHighlighter(Document, syntaxHighlighting) : null);
        }

        public int CaretOffset
        {
            get { return TextArea.Caret.Offset; }
            set { TextArea.Caret.Offset = value; }
        }

        public int SelectionStart
        {
            get { return TextArea.Selection.IsEmpty ? CaretOffset : TextArea.Selection.StartOffset; }
            set { Select(value, SelectionLength); }
        }

        public int SelectionLength
        {
            get { return TextArea.Selection.Length; }
            set { Select(SelectionStart, value); }
        }

        /// <summary>Selects a range; the caret goes to its end.</summary>
        public void Select(int start, int length)
        {
            int docLength = Document.TextLength;
            if (start < 0 || start > docLength) throw new ArgumentOutOfRangeException("start", start, "Value must be between 0 and " + docLength);
            if (length < 0 || start + length > docLength) throw new ArgumentOutOfRangeException("length", length, "Value must be between 0 and " + (docLength - start));
            TextArea.Selection = Selection.Create(TextArea, start, start + length);
            CaretOffset = start + length;
        }

        public void ScrollToLine(int line) { TextArea.TextView.ScrollToLine(line); }

        public void AppendText(string textData) { Document.Insert(Document.TextLength, textData); }

        public void SelectAll() { Select(0, Document.TextLength); }

        public void Copy()
        {
            // With an empty selection this stub copies nothing, whereas AvalonEdit by default
            // copies the caret's whole line; Cut below likewise does nothing without a selection.
            if (!TextArea.Selection.IsEmpty) Clipboard.SetText(TextArea.Selection.GetText());
        }

        public void Cut()
        {
            if (TextArea.Selection.IsEmpty || IsReadOnly) return;
            Copy();
            TextArea.Selection.ReplaceSelectionWithText(string.Empty);
        }

        public void Paste() { TextArea.PasteData(Clipboard.GetDataObject(), false); }

        /// <summary>Deletes the selection, or the character (or line break) behind the caret.
        /// The IDE calls it for its Edit/Delete command.</summary>
        public void Delete()
        {
            if (IsReadOnly) return;
            if (!TextArea.Selection.IsEmpty)
            {
                TextArea.Selection.ReplaceSelectionWithText(string.Empty);
            }
            else if (CaretOffset < Document.TextLength)
            {
                string text = Document.Text;
                bool crlf = text[CaretOffset] == '\r' && CaretOffset + 1 < text.Length && text[CaretOffset + 1] == '\n';
                Document.Remove(CaretOffset, crlf ? 2 : 1);
            }
        }

        public bool Undo() { return Document.UndoStack.Undo(); }

        public bool Redo() { return Document.UndoStack.Redo(); }

        /// <summary>Text position under a point of this control, or null outside the text.</summary>
        public TextViewPosition? GetPositionFromPoint(Point point)
        {
            double lineHeight = TextArea.TextView.DefaultLineHeight;
            // This stub guesses the position from a fixed character width of 0.6 times the font
            // size and 16 units per left margin, unlike AvalonEdit, which hit-tests the laid-out
            // text view.
            double charWidth = Math.Max(1, FontSize * 0.6);
            double x = point.X - TextArea.LeftMargins.Count * 16;
            int line = (int)((point.Y + TextArea.TextView.VerticalOffset) / lineHeight) + 1;
            if (point.Y < 0 || x < 0 || line > Document.LineCount) return null;
            int column = (int)(x / charWidth) + 1;
            if (column > Document.GetLineByNumber(line).Length + 1) return null;
            return new TextViewPosition(line, column);
        }

        /// <summary>Raised when the mouse rests over the editor.</summary>
        public event MouseEventHandler MouseHover;

        /// <summary>Raised when the mouse moves after a hover.</summary>
        public event MouseEventHandler MouseHoverStopped;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Here any mouse movement ends a hover and restarts the timer, whereas AvalonEdit
            // keeps the hover while the mouse stays within the system hover width and height.
            if (hovering)
            {
                hovering = false;
                if (MouseHoverStopped != null) MouseHoverStopped(this, e);
            }
            if (hoverTimer == null)
            {
                hoverTimer = new System.Windows.Threading.DispatcherTimer { Interval = SystemParameters.MouseHoverTime };
                hoverTimer.Tick += delegate
                {
                    hoverTimer.Stop();
                    hovering = true;
                    if (MouseHover != null) MouseHover(this, new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount));
                };
            }
            hoverTimer.Stop();
            hoverTimer.Start();
        }
    }
}
