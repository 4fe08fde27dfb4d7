/*
 * Computes the foldable regions of a declaration document line by line: VAR sections, TYPE blocks,
 * STRUCT blocks and multi-line (* *) comments. Each opening line pushes a fold start onto a stack;
 * the matching closing line pops it and, if the kinds agree, adds a NewFolding ending at the end
 * of that closing line. Document offsets are tracked from the line lengths, assuming one kind of
 * line break throughout. The result is sorted by start offset and its last end offset is clipped
 * to the text length, and an exception while reading sets firstErrorOffset to 0.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Folding;
using System.Windows.Documents;
using ICSharpCode.AvalonEdit.Document;
using System.IO;

namespace NsSTEditor
{
    public class SyVarFoldingStrategy : IECtextEdtitorFoldingStrategy
    {
        public override IEnumerable<NewFolding>
         CreateNewFoldings(TextDocument document, TextReader reader, out int firstErrorOffset)
        {
            // Offsets assume every line break is CRLF if the text contains any CR, and LF
            // otherwise; mixed endings shift later fold positions.
            bool hasCr = document.Text.Contains("\r");
            string line;
            string allTypeOfLines;

            // Nested openings pile up here, so each closing keyword pairs with the most recent
            // unmatched opening.
            Stack<IECtextEditorFoldStart> foldStartStack = new Stack<IECtextEditorFoldStart>();

            List<NewFolding> newFoldings = new List<NewFolding>();

            try
            {
                line = reader.ReadLine();

                int documentOffset = 0; // Offset bezogen auf das gesamte Dokument
                int lineCounterStart = 0; // Anfangszeile einer Programmkomponente
                // True while inside a (* comment that began on an earlier line; keyword lines are
                // then ignored until its closing line.
                bool commentStart = false;

                while (line != null)
                {
                    // Leading blanks are dropped and case is ignored, so "  var_input" is tested
                    // as "VAR_INPUT".
                    allTypeOfLines = line.TrimStart('\t', ' ');
                    allTypeOfLines = allTypeOfLines.ToUpper();

                    // Gefaltete Blöcke vorbereiten
                    bool lnIsStructWithoutEnd = allTypeOfLines.Replace(" ", "").Replace("\t", "").Contains(":STRUCT") && !allTypeOfLines.Contains("END_STRUCT");

                    // TYPE für Typisierte Variablen hinzugefügt
                    if (commentStart == false)
                    {
                        // Anfangszeilen
                        if ((allTypeOfLines.Equals("VAR")
                            | allTypeOfLines.StartsWith("VAR_GLOBAL")
                            | allTypeOfLines.StartsWith("VAR_EXTERNAL")
                            | allTypeOfLines.StartsWith("VAR_INPUT")
                            | allTypeOfLines.StartsWith("VAR_OUTPUT")
                            | allTypeOfLines.StartsWith("VAR_IN_OUT")
                            | allTypeOfLines.StartsWith("VAR RETAIN")
                            | allTypeOfLines.StartsWith("VAR CONSTANT")
                            | allTypeOfLines.StartsWith("VAR OPC")
                            | allTypeOfLines.StartsWith("TYPE")
                            ) || lnIsStructWithoutEnd
                            || (allTypeOfLines.StartsWith("(*") && !allTypeOfLines.Contains("*)")))
                        {
                            // Plain VAR must be the whole line, while the other headers match by
                            // prefix; a comment start counts only when the same line does not also
                            // close it.
                            IECtextEditorFoldStart fb = this.CreateElementFoldStart(line, lineCounterStart, documentOffset);
                            foldStartStack.Push(fb);

                            if (allTypeOfLines.StartsWith("(*"))
                                commentStart = true;
                        }
                        else if (allTypeOfLines.StartsWith("END_VAR"))
                        {
                            // Popping an empty stack throws, which the outer catch turns into
                            // firstErrorOffset 0 while keeping the folds found so far. A popped
                            // start of another kind is discarded without a fold.
                            IECtextEditorFoldStart st = foldStartStack.Pop();
                            if (st != null)
                            {
                                string sTrim = st.Name.TrimStart('\t', ' ');
                                sTrim = sTrim.ToUpper();
                                if (sTrim.StartsWith("VAR"))
                                    IECtextEdtitorFoldingStrategy.CreateElementFold(newFoldings, lineCounterStart, documentOffset + line.Length, st);
                            }
                        }
                        else if (allTypeOfLines.StartsWith("END_TYPE"))
                        {
                            // Same as END_VAR, but the popped start must begin with TYPE.
                            IECtextEditorFoldStart st = foldStartStack.Pop();
                            if (st != null)
                            {
                                string sTrim = st.Name.TrimStart('\t', ' ');
                                sTrim = sTrim.ToUpper();
                                if (sTrim.StartsWith("TYPE"))
                                    IECtextEdtitorFoldingStrategy.CreateElementFold(newFoldings, lineCounterStart, documentOffset + line.Length, st);
                            }
                        }
                        else if (allTypeOfLines.Contains("END_STRUCT") && !allTypeOfLines.Contains("STRUCT "))
                        {
                            // Lines containing "STRUCT " are excluded, so "END_STRUCT" alone
                            // closes a block but a line holding both an opening STRUCT and
                            // END_STRUCT does not pop.
                            IECtextEditorFoldStart st = foldStartStack.Pop();
                            if (st != null)
                            {
                                string sTrim = st.Name.TrimStart('\t', ' ');
                                sTrim = sTrim.ToUpper();
                                if (sTrim.Contains("STRUCT"))
                                    IECtextEdtitorFoldingStrategy.CreateElementFold(newFoldings, lineCounterStart, documentOffset + line.Length, st);
                            }
                        }
                    }

                    // Kommentarzeilen, die im selben Block stehen
                    if (allTypeOfLines.Contains("*)") && !allTypeOfLines.Contains("(*"))
                    {
                        // Runs even outside comment mode, so any line with "*)" but no "(*" pops
                        // the top start. The fold is created, and comment mode ended, only when
                        // that start is a (* line.
                        IECtextEditorFoldStart st = foldStartStack.Pop();
                        if (st != null)
                        {
                            string sTrim2 = st.Name.TrimStart('\t', ' ');
                            if (sTrim2.StartsWith("(*"))
                            {
                                IECtextEdtitorFoldingStrategy.CreateElementFold(newFoldings, lineCounterStart, documentOffset + line.Length, st);
                                commentStart = false;
                            }
                        }
                    }

                    // Example: in a CRLF document whose first line is VAR, the offset moves from 0
                    // to 5 (three characters plus CR and LF).
                    documentOffset = documentOffset + line.Length + 1; // +1 für den Zeilenumbruch

                    if (hasCr)
                        documentOffset++;

                    lineCounterStart++;

                    line = reader.ReadLine();
                }
                // -1 signals that the whole document was read without an exception.
                firstErrorOffset = -1;
            }
            catch (System.Exception)
            {
                firstErrorOffset = 0;
            }

            // Sortieren nach StartOffset
            newFoldings.Sort(
            (NewFolding a, NewFolding b) =>
            {
                // AvalonEdit's FoldingManager.UpdateFoldings expects foldings sorted by start
                // offset, while the stack produces them in the order of their closing lines, inner
                // folds first.
                return a.StartOffset.CompareTo(b.StartOffset);
            }
            );

            // Hack: wenn ein Ende des Codes direkt als letzte Zeile ohne Zeilenwechsel gelesen wird - dann wurde die EndOffset-Zeile zum document.length verschoben
            int nrItems = newFoldings.Count;
            if (nrItems > 0)
            {
                // Only the folding with the greatest start offset is checked and clipped.
                if (newFoldings[nrItems - 1].EndOffset > document.Text.Length)
                {
                    newFoldings[nrItems - 1].EndOffset = document.Text.Length;
                }
            }

            return newFoldings;
        }
    }// class SyVarFoldingStrategy 
}
