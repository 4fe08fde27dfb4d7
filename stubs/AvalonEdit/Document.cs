// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the document model. TextDocument keeps the text and its line table, answers the
// offset/line/column questions of the editors and folding strategies and records undo steps.
// Only the members NsSTEditor calls. No WPF type is touched here, so it runs under Mono.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A range of text: start offset and length.</summary>
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    /// <summary>A plain segment.</summary>
    public class TextSegment : ISegment
    {
        public TextSegment(int offset, int length) { Offset = offset; Length = length; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public int EndOffset { get { return Offset + Length; } }
    }

    /// <summary>One line of a document; Length excludes the line break.</summary>
    public sealed class DocumentLine : ISegment
    {
        internal DocumentLine(int lineNumber, int offset, int length)
        {
            LineNumber = lineNumber; Offset = offset; Length = length;
        }
        public int LineNumber { get; private set; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public int EndOffset { get { return Offset + Length; } }
    }

    /// <summary>Undo/redo of the document's changes.</summary>
    public sealed class UndoStack
    {
        private sealed class Change { public int Offset; public string Removed; public string Inserted; }
        private readonly List<Change> undo = new List<Change>();
        private readonly List<Change> redo = new List<Change>();
        private readonly TextDocument document;
        private bool replaying;

        internal UndoStack(TextDocument document) { this.document = document; }

        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }

        internal void Push(int offset, string removed, string inserted)
        {
            if (replaying) return;
            undo.Add(new Change { Offset = offset, Removed = removed, Inserted = inserted });
            redo.Clear();
        }

        public void ClearAll() { undo.Clear(); redo.Clear(); }

        public bool Undo()
        {
            if (!CanUndo) return false;
            Change c = undo[undo.Count - 1];
            undo.RemoveAt(undo.Count - 1);
            replaying = true;
            try { document.Replace(c.Offset, c.Inserted.Length, c.Removed); } finally { replaying = false; }
            redo.Add(c);
            return true;
        }

        public bool Redo()
        {
            if (!CanRedo) return false;
            Change c = redo[redo.Count - 1];
            redo.RemoveAt(redo.Count - 1);
            replaying = true;
            try { document.Replace(c.Offset, c.Removed.Length, c.Inserted); } finally { replaying = false; }
            undo.Add(c);
            return true;
        }
    }

    /// <summary>The text of an editor, with its line table.</summary>
    public sealed class TextDocument
    {
        private readonly StringBuilder text = new StringBuilder();
        private readonly List<DocumentLine> lines = new List<DocumentLine>();

        public TextDocument() : this(string.Empty) { }

        public TextDocument(string initialText)
        {
            UndoStack = new UndoStack(this);
            text.Append(initialText ?? string.Empty);
            RebuildLines();
        }

        /// <summary>Raised after every change of the text.</summary>
        public event EventHandler TextChanged;

        public UndoStack UndoStack { get; private set; }

        public string Text
        {
            get { return text.ToString(); }
            set
            {
                Replace(0, text.Length, value ?? string.Empty);
                UndoStack.ClearAll();
            }
        }

        public int TextLength { get { return text.Length; } }

        public int LineCount { get { return lines.Count; } }

        public IList<DocumentLine> Lines { get { return lines.AsReadOnly(); } }

        public char GetCharAt(int offset)
        {
            if (offset < 0 || offset >= text.Length) throw new ArgumentOutOfRangeException("offset");
            return text[offset];
        }

        public string GetText(int offset, int length)
        {
            if (offset < 0 || length < 0 || offset + length > text.Length) throw new ArgumentOutOfRangeException("offset");
            return text.ToString(offset, length);
        }

        public string GetText(ISegment segment) { return GetText(segment.Offset, segment.Length); }

        public DocumentLine GetLineByNumber(int number)
        {
            if (number < 1 || number > lines.Count) throw new ArgumentOutOfRangeException("number", number, "Value must be between 1 and " + lines.Count);
            return lines[number - 1];
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            if (offset < 0 || offset > text.Length) throw new ArgumentOutOfRangeException("offset", offset, "Value must be between 0 and " + text.Length);
            int lo = 0, hi = lines.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (lines[mid].Offset <= offset) lo = mid; else hi = mid - 1;
            }
            return lines[lo];
        }

        /// <summary>Offset of a 1-based line and column; the column is clamped to the line.</summary>
        public int GetOffset(int line, int column)
        {
            DocumentLine l = GetLineByNumber(line);
            if (column <= 0) return l.Offset;
            if (column > l.Length) return l.EndOffset;
            return l.Offset + column - 1;
        }

        public void Insert(int offset, string newText) { Replace(offset, 0, newText); }

        public void Remove(int offset, int length) { Replace(offset, length, string.Empty); }

        public void Replace(ISegment segment, string newText) { Replace(segment.Offset, segment.Length, newText); }

        public void Replace(int offset, int length, string newText)
        {
            string removed = GetText(offset, length);
            // A null text counts as empty in this stub; AvalonEdit throws ArgumentNullException.
            newText = newText ?? string.Empty;
            text.Remove(offset, length);
            text.Insert(offset, newText);
            UndoStack.Push(offset, removed, newText);
            RebuildLines();
            if (TextChanged != null) TextChanged(this, EventArgs.Empty);
        }

        public TextReader CreateReader() { return new StringReader(text.ToString()); }

        private void RebuildLines()
        {
            // Every change builds new DocumentLine objects, so a line taken before a change keeps
            // its old offset and number. AvalonEdit updates its line objects in place.
            lines.Clear();
            int start = 0;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\r' || c == '\n')
                {
                    int delimiter = (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ? 2 : 1;
                    lines.Add(new DocumentLine(lines.Count + 1, start, i - start));
                    i += delimiter;
                    start = i;
                }
                else
                {
                    i++;
                }
            }
            lines.Add(new DocumentLine(lines.Count + 1, start, text.Length - start));
        }
    }
}
