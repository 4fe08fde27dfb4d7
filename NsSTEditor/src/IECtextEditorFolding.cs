using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

using System.IO;


using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

using ICSharpCode.AvalonEdit.Folding;

namespace NsSTEditor
{
    /// <summary>
    /// TextEditorFoldStart, only a handy internal extension of the base NewFolding class
    /// It is required to remember the Linenumber, where the fold starts. For syntax
    /// compliance checking - means usage of hishlighting - it is not allowed
    /// to include a (* - starting comment without the fold end delimiter *)
    /// </summary>
    public sealed class IECtextEditorFoldStart : NewFolding
    {
        // store it in TextEditorFoldStart class
        internal int StartLine = 0;
    }

    /// <summary>
    /// TextEditorFoldingStrategy, a base class for folding - can be used for comments or statements
    /// implements a member UpdateFoldings(FoldingManager manager, TextDocument document), but
    /// derived classes can (and must) use the folding specific CreateNewFolding(FoldingManager manager, TextDocument document).
    /// </summary>
    public class IECtextEdtitorFoldingStrategy
    {
        /// <summary>
        /// method that is used to call CreateNewFoldings,
        /// that depends on your syntax
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="document"></param>
        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            // The strategy reports its own error offset; -1 means no error and 0 means parsing
            // failed.
            int firstErrorOffset;
            IEnumerable<NewFolding> newFoldings = CreateNewFoldings(document, out firstErrorOffset);
            manager.UpdateFoldings(newFoldings, firstErrorOffset);
        }

        /// <summary>
        /// method that is used to call CreateNewFoldings,
        /// that depends on your syntax
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="document"></param>
        public IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            // Any exception while folding yields no folds instead of breaking the editor.
            try
            {
                TextReader localReader = document.CreateReader();
                return CreateNewFoldings(document, localReader, out firstErrorOffset);
            }
            catch (Exception)
            {
                firstErrorOffset = 0;
                return Enumerable.Empty<NewFolding>();
            }
        }

        /// <summary>
        /// method to create new foldings
        /// this method does nothing when called from the base class
        /// please use a derived class as member for my Editor.FoldingStrategy
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        public virtual IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, TextReader reader, out int firstErrorOffset)
        {
            // The base class returns null, so only derived strategies give a usable result.
            firstErrorOffset = -1;
            return null;
        }

        /// <summary>
        /// helping method to create a TextEditorFoldStart to be called from an
        /// derived class that implements CreateNewFoldings, and uses strings as text snippets.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="startLine"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public IECtextEditorFoldStart CreateElementFoldStart(string name, int startLine, int offset)
        {
            // StartLine is kept so CreateElementFold can reject folds that end on their start
            // line.
            return new IECtextEditorFoldStart { Name = name, StartLine = startLine, StartOffset = offset };
        }

        /// <summary>
        /// creates a new folding, where the element has been closed
        /// the endLine is the line, where the closing bracket has been detected
        /// this method does abort, if the endline <= startline
        /// used to foldComment
        /// </summary>
        /// <param name="foldMarkers"></param>
        /// <param name="endLine"></param>
        /// <param name="offset"></param>
        /// <param name="foldStart"></param>
        public static void CreateElementFold(List<NewFolding> foldMarkers, int endLine, int offset, IECtextEditorFoldStart foldStart)
        {
            // A fold must span at least two lines; single-line comments are dropped.
            if (endLine <= foldStart.StartLine)
                return;

            foldStart.EndOffset = offset;
            foldMarkers.Add(foldStart);
        }
    }
}
