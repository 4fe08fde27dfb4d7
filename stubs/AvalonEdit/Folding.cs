// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): code folding. A folding strategy hands its NewFolding list to FoldingManager.UpdateFoldings,
// which puts the valid ones in place of the folds held, keeping held folds behind a parse error.
// Only the members NsSTEditor calls; FoldingManager holds no WPF type, so it runs under Mono.
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Folding
{
    /// <summary>A fold proposed by a folding strategy.</summary>
    public class NewFolding
    {
        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        /// <summary>Text shown in place of the folded range.</summary>
        public string Name { get; set; }
    }

    /// <summary>A fold held by a FoldingManager.</summary>
    public sealed class FoldingSection
    {
        internal FoldingSection(int start, int end) { StartOffset = start; EndOffset = end; }
        public int StartOffset { get; private set; }
        public int EndOffset { get; private set; }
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

        /// <summary>Creates a manager for the text area's document.</summary>
        public static FoldingManager Install(TextArea textArea)
        {
            if (textArea == null) throw new ArgumentNullException("textArea");
            return new FoldingManager(textArea.Document);
        }

        /// <summary>Removes the folds of an installed manager; later updates are ignored.</summary>
        public static void Uninstall(FoldingManager manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            manager.installed = false;
            manager.foldings.Clear();
        }

        /// <summary>
        /// Replaces the folds by <paramref name="newFoldings"/> (sorted by start offset). With a parse
        /// error at <paramref name="firstErrorOffset"/> (>= 0), held folds starting after it are kept.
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
                foldings.Add(new FoldingSection(nf.StartOffset, nf.EndOffset));
            }
            foldings.AddRange(old.Where(f => f.StartOffset > firstErrorOffset && f.EndOffset <= Document.TextLength));
            foldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
        }
    }
}
