// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the editing area. TextArea holds the document, caret, selection, left margins and
// services; typed text, pastes and drops go into the document (pastes and drops pass the WPF
// DataObject.Pasting event first, as the editors' paste handlers expect). Margins are laid out
// but draw only what the editors' own margins draw. Only the members NsSTEditor calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>The caret of a text area.</summary>
    public sealed class Caret
    {
        private readonly TextArea textArea;
        private int offset;

        internal Caret(TextArea textArea) { this.textArea = textArea; }

        public int Offset
        {
            get { return Math.Min(offset, textArea.Document.TextLength); }
            set { offset = Math.Max(0, Math.Min(value, textArea.Document.TextLength)); }
        }

        /// <summary>1-based line of the caret.</summary>
        public int Line { get { return textArea.Document.GetLineByOffset(Offset).LineNumber; } }

        /// <summary>1-based column of the caret; setting it moves within the caret's line.</summary>
        public int Column
        {
            get { return Offset - textArea.Document.GetLineByOffset(Offset).Offset + 1; }
            set { Offset = textArea.Document.GetOffset(Line, value); }
        }
    }

    /// <summary>The selected range of a text area.</summary>
    public class Selection
    {
        private readonly TextArea textArea;

        protected Selection(TextArea textArea, int startOffset, int endOffset)
        {
            this.textArea = textArea;
            StartOffset = Math.Min(startOffset, endOffset);
            EndOffset = Math.Max(startOffset, endOffset);
        }

        public static Selection Create(TextArea textArea, int startOffset, int endOffset)
        {
            return new Selection(textArea, startOffset, endOffset);
        }

        public int StartOffset { get; private set; }
        public int EndOffset { get; private set; }
        public int Length { get { return EndOffset - StartOffset; } }
        public bool IsEmpty { get { return Length == 0; } }

        public string GetText()
        {
            int end = Math.Min(EndOffset, textArea.Document.TextLength);
            return end > StartOffset ? textArea.Document.GetText(StartOffset, end - StartOffset) : string.Empty;
        }

        /// <summary>Replaces the selected text; the caret goes behind the new text.</summary>
        public void ReplaceSelectionWithText(string newText)
        {
            int start = StartOffset;
            textArea.Document.Replace(start, Math.Min(EndOffset, textArea.Document.TextLength) - start, newText);
            textArea.Selection = Create(textArea, start + newText.Length, start + newText.Length);
            textArea.Caret.Offset = start + newText.Length;
        }
    }

    /// <summary>Base of the margins left of the text.</summary>
    public abstract class AbstractMargin : FrameworkElement
    {
        private TextView textView;

        public TextView TextView
        {
            get { return textView; }
            set
            {
                TextView old = textView;
                if (old == value) return;
                textView = value;
                OnTextViewChanged(old, value);
            }
        }

        public TextDocument Document { get { return textView != null ? textView.Document : null; } }

        protected virtual void OnTextViewChanged(TextView oldTextView, TextView newTextView)
        {
        }
    }

    /// <summary>The line number margin that ShowLineNumbers adds.</summary>
    public class LineNumberMargin : AbstractMargin
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            // Width is a fixed 8 pixels per digit plus 4, and nothing is drawn. AvalonEdit instead
            // measures the digits in the editor's font and draws the line numbers.
            int digits = Document != null ? Document.LineCount.ToString().Length : 2;
            return new Size(digits * 8 + 4, 0);
        }
    }

    /// <summary>The editing area of a TextEditor.</summary>
    public class TextArea : Control, IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private TextDocument document;
        private Selection selection;

        public TextArea()
        {
            TextView = new TextView();
            Caret = new Caret(this);
            LeftMargins = new ObservableCollection<UIElement>();
            LeftMargins.CollectionChanged += LeftMarginsChanged;
            Document = new TextDocument();
            Focusable = true;
            AllowDrop = true;
        }

        public TextView TextView { get; private set; }

        public Caret Caret { get; private set; }

        public ObservableCollection<UIElement> LeftMargins { get; private set; }

        public bool ReadOnly { get; set; }

        public TextDocument Document
        {
            get { return document; }
            set
            {
                // A null document throws in this stub; AvalonEdit's TextArea accepts null.
                if (value == null) throw new ArgumentNullException("value");
                if (document != null) document.TextChanged -= DocumentTextChanged;
                document = value;
                document.TextChanged += DocumentTextChanged;
                selection = Selection.Create(this, 0, 0);
                Caret.Offset = 0;
                TextView.Document = document;
            }
        }

        public Selection Selection
        {
            get { return selection; }
            // Null gives an empty selection at the caret in this stub; AvalonEdit throws
            // ArgumentNullException.
            set { selection = value ?? Selection.Create(this, Caret.Offset, Caret.Offset); }
        }

        /// <summary>Raised before typed text is inserted; a handler may handle it to stop the insertion.</summary>
        public event TextCompositionEventHandler TextEntering;

        public void AddService(Type serviceType, object service) { services[serviceType] = service; }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(TextArea)) return this;
            if (serviceType == typeof(TextView)) return TextView;
            if (serviceType == typeof(TextDocument)) return document;
            object s;
            if (services.TryGetValue(serviceType, out s)) return s;
            return TextView.GetService(serviceType);
        }

        private void DocumentTextChanged(object sender, EventArgs e)
        {
            if (selection.EndOffset > document.TextLength)
                selection = Selection.Create(this, Math.Min(selection.StartOffset, document.TextLength), document.TextLength);
            TextView.Redraw();
        }

        private void LeftMarginsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (object m in e.OldItems)
                    if (m is AbstractMargin) ((AbstractMargin)m).TextView = null;
            if (e.NewItems != null)
                foreach (object m in e.NewItems)
                    if (m is AbstractMargin)
                    {
                        TextView.AddService(typeof(TextArea), this);
                        ((AbstractMargin)m).TextView = TextView;
                    }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (e.Handled || ReadOnly || string.IsNullOrEmpty(e.Text)) return;
            if (TextEntering != null) TextEntering(this, e);
            if (e.Handled) return;
            Selection.ReplaceSelectionWithText(e.Text);
            e.Handled = true;
        }

        /// <summary>Inserts clipboard or dropped data at the selection, after the Pasting event.</summary>
        internal void PasteData(IDataObject data, bool isDragDrop)
        {
            if (ReadOnly || data == null) return;
            DataObjectPastingEventArgs args = new DataObjectPastingEventArgs(data, isDragDrop, DataFormats.UnicodeText);
            RaiseEvent(args);
            if (args.CommandCancelled) return;
            IDataObject result = args.DataObject;
            if (!result.GetDataPresent(DataFormats.UnicodeText, true)) return;
            string text = (string)result.GetData(DataFormats.UnicodeText, true);
            if (!string.IsNullOrEmpty(text)) Selection.ReplaceSelectionWithText(text);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effects = (!ReadOnly && e.Data.GetDataPresent(DataFormats.UnicodeText, true)) ? DragDropEffects.Copy : DragDropEffects.None;
            e.Handled = true;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            PasteData(e.Data, true);
            e.Handled = true;
        }
    }
}
