using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;

using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Rendering;
using System.Text.RegularExpressions;

namespace NsSTEditor
{
    /// <summary>
    /// A folding strategy suitable for IL (instruction list) code,
    /// allow folding of multi-line comments
    /// </summary>
    public class ILFoldingStrategy : IECtextEdtitorFoldingStrategy
    {
        /// <summary>
        /// Folds multi-line "(* ... *)" comments. A line opening without closing pushes a start; a
        /// line closing without opening pops and ends it. Lines holding both markers are ignored,
        /// so they do not change nesting.
        /// </summary>
        public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, TextReader reader, out int firstErrorOffset)
        {
            // The offset assumes one line ending style for the whole document: any "\r" makes
            // every line count as two characters of break.
            bool crLfDefault = document.Text.Contains("\r");

            Stack<IECtextEditorFoldStart> foldStartStack = new Stack<IECtextEditorFoldStart>();
            List<NewFolding> foldMarkers = new List<NewFolding>();

            //
            // the foldStartStack contains a stack of 'NewFolding.Name' and 'TextEditorFoldStart.StartLine' pairs
            // because: 'NewFolding.EndOffset' = 'TextEditorFoldStart.CurrentOffset' + 'TextEditorFoldStart.Line-Length'
            // If the 'Fold' must be preserved, the 'NewFolding.DefaultClosed' has to be set true,
            // the default is currently 'false'.
            //
            try
            {
                string line;
                int currentOffset = 0;

                int currentLineNumber = 0;
                for (line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    // comparison should be done with uppercase or lowercase words
                    string upLine = line;

                    // whitespace prefix removal
                    Regex rgx = new Regex(@"^[\t ]+");
                    upLine = rgx.Replace(upLine, "");

                    upLine = upLine.ToUpper();

                    if (upLine.StartsWith("(*") && !upLine.Contains("*)"))
                    {
                        // found element comment or ST-program comment

                        IECtextEditorFoldStart newFoldStart = CreateElementFoldStart(line, currentLineNumber, currentOffset);
                        foldStartStack.Push(newFoldStart);
                    }
                    else if (upLine.Contains("*)") && !upLine.Contains("(*"))
                    {
                        //
                        // do NOT use if (finds > 0), while variable 'line' should increased
                        // in accordance with the position in document
                        //
                        IECtextEditorFoldStart elementFoldStart = foldStartStack.Count > 0 ? foldStartStack.Pop() : null;
                        //
                        // we need 2.5 if-statements to proceed only when the fold element is valid
                        //
                        if (elementFoldStart != null && elementFoldStart.Name.TrimStart('\t', ' ').StartsWith("(*"))
                        {
                            IECtextEdtitorFoldingStrategy.CreateElementFold(foldMarkers, currentLineNumber, (currentOffset + line.Length), elementFoldStart);
                        }

                    }
                    // ReadLine strips the line break, so its length is added back: "abc" with CRLF
                    // moves the offset by 5.
                    currentOffset += line.Length + 1;
                    // needed for calculating the offset

                    if (crLfDefault) currentOffset += 1;

                    currentLineNumber += 1;
                }
                firstErrorOffset = -1;
            }
            catch (Exception)
            {
                // If reading throws, the folds collected so far are still returned, with error
                // offset 0.
                firstErrorOffset = 0;
            }

            // sorting for lazy loading
            foldMarkers.Sort(delegate (NewFolding a, NewFolding b) { return a.StartOffset.CompareTo(b.StartOffset); });

            int lastIndex = foldMarkers.Count;
            // A wrong CRLF guess can push the end past the text; only the last fold is clamped to
            // the document length.
            if (lastIndex > 0 && foldMarkers[lastIndex - 1].EndOffset > document.TextLength)
            {
                foldMarkers[lastIndex - 1].EndOffset = document.TextLength;
            }

            return foldMarkers;
        }

    }
}
