// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): code folding. A folding strategy hands its NewFolding list to FoldingManager.UpdateFoldings,
// which keeps the folds that stay (with their folded state), drops the others and adds the new ones.
// Only the members NsSTEditor calls; FoldingManager holds no WPF type, so it runs under Mono.
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Folding
{
    /// <summary>A fold proposed by a folding strategy.</summary>
    public class NewFolding : ISegment
    {
        public NewFolding() { }

        public NewFolding(int start, int end)
        {
            if (!(start <= end)) throw new ArgumentException("'start' must be less than 'end'");
            StartOffset = start;
            EndOffset = end;
        }

        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        /// <summary>Text shown in place of the folded range.</summary>
        public string Name { get; set; }
        public bool DefaultClosed { get; set; }

        int ISegment.Offset { get { return StartOffset; } }
        int ISegment.Length { get { return EndOffset - StartOffset; } }
        int ISegment.EndOffset { get { return EndOffset; } }
    }

    /// <summary>A fold held by a FoldingManager.</summary>
    public sealed class FoldingSection : ISegment
    {
        internal FoldingSection(int start, int end) { StartOffset = start; EndOffset = end; }
        public int StartOffset { get; internal set; }
        public int EndOffset { get; internal set; }
        public int Length { get { return EndOffset - StartOffset; } }
        public string Title { get; set; }
        public bool IsFolded { get; set; }
        int ISegment.Offset { get { return StartOffset; } }
    }

    /// <summary>Holds the folds of one document.</summary>
    public class FoldingManager
    {
        private readonly List<FoldingSection> foldings = new List<FoldingSection>();
        private bool installed = true;

        public FoldingManager(TextDocument document)
        {
            if (document == null) throw new ArgumentNullException("document");
            Document = document;
        }

        public TextDocument Document { get; private set; }

        /// <summary>All folds, ordered by start offset.</summary>
        public IEnumerable<FoldingSection> AllFoldings { get { return foldings.ToList(); } }

        /// <summary>Creates a manager for the text area's document and registers it with the text area.</summary>
        public static FoldingManager Install(TextArea textArea)
        {
            if (textArea == null) throw new ArgumentNullException("textArea");
            FoldingManager manager = new FoldingManager(textArea.Document);
            textArea.AddService(typeof(FoldingManager), manager);
            return manager;
        }

        /// <summary>Removes the folds of an installed manager; later updates are ignored.</summary>
        public static void Uninstall(FoldingManager manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            manager.installed = false;
            manager.Clear();
        }

        public FoldingSection CreateFolding(int startOffset, int endOffset)
        {
            if (startOffset >= endOffset) throw new ArgumentException("startOffset must be less than endOffset");
            if (startOffset < 0 || endOffset > Document.TextLength) throw new ArgumentException("Folding must be within document boundary");
            FoldingSection fs = new FoldingSection(startOffset, endOffset);
            int i = foldings.FindLastIndex(f => f.StartOffset <= startOffset) + 1;
            foldings.Insert(i, fs);
            return fs;
        }

        public void Clear() { foldings.Clear(); }

        /// <summary>
        /// Replaces the folds by <paramref name="newFoldings"/> (sorted by start offset). A fold with
        /// the same start and end stays, keeping whether it is folded. With a parse error at
        /// <paramref name="firstErrorOffset"/> (>= 0), folds starting after it are kept as they are.
        /// </summary>
        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            if (newFoldings == null) throw new ArgumentNullException("newFoldings");
            if (!installed) return;
            if (firstErrorOffset < 0) firstErrorOffset = int.MaxValue;

            List<FoldingSection> old = foldings.ToList();
            foldings.Clear();
            int previousStart = int.MinValue;
            foreach (NewFolding nf in newFoldings)
            {
                if (nf.StartOffset < previousStart)
                    throw new ArgumentException("newFoldings must be sorted by start offset");
                previousStart = nf.StartOffset;
                if (nf.StartOffset >= nf.EndOffset || nf.StartOffset < 0 || nf.EndOffset > Document.TextLength)
                    continue;
                FoldingSection kept = old.FirstOrDefault(f => f.StartOffset == nf.StartOffset && f.EndOffset == nf.EndOffset);
                if (kept != null)
                {
                    old.Remove(kept);
                }
                else
                {
                    kept = new FoldingSection(nf.StartOffset, nf.EndOffset) { IsFolded = nf.DefaultClosed };
                }
                kept.Title = nf.Name;
                foldings.Add(kept);
            }
            foreach (FoldingSection f in old)
            {
                if (f.StartOffset > firstErrorOffset && f.EndOffset <= Document.TextLength)
                    foldings.Add(f);
            }
            foldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
        }
    }
}
