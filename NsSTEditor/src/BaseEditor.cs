using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.Resources;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Utils;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Folding;

namespace NsSTEditor
{
    /// <summary>
    /// Base editor class that provides some common features that all of textual editors should have.
    /// </summary>
    public class BaseEditor : TextEditor
    {
        #region Data Members

        /// <summary>
        /// Resource table with the editor's localized strings.
        /// </summary>
        private ResourceManager stringTable;

        /// <summary>
        /// Folding manager...
        /// </summary>
        private FoldingManager foldingManager;

        /// <summary>
        /// Folding strategy...
        /// </summary>
        private IECtextEdtitorFoldingStrategy foldingStrategy;

        /// <summary>
        /// Variable used for auto-completion and snippets.
        /// </summary>
        private Key lastPressedKey;

        /// <summary>
        /// Variable to save all target variable names, function, fb names.
        /// </summary>
        private string[] declaredVariables;

        /// <summary>
        /// Variable to save all target data type names.
        /// </summary>
        private string[] knownDataTypes;

        /// <summary>
        /// Object to colorize code.
        /// </summary>
        private ColorizeAvalonEdit highlighter;

        /// <summary>
        /// Search BAR.
        /// </summary>
        private SearchReplacePanel sp;

        /// <summary>
        /// Breakpoint margin.
        /// </summary>
        private BreakpointMargin breakpointMargin;

        /// <summary>
        /// Bookmark margin.
        /// </summary>
        private BookmarkMargin bookmarkMargin;

        /// <summary>
        /// The completion window.
        /// </summary>
        private CompletionWindow completionWindow;

        /// <summary>
        /// POU type that the editor is used for...
        /// </summary>
        public POUTYPE PouType
        {
            get
            {
                return pouType;
            }
            set
            {
                pouType = value;
            }
        }
        private POUTYPE pouType = POUTYPE.Unknown;

        /// <summary>
        /// A tooltip...
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Routed command to declare variable.
        /// </summary>
        public static RoutedCommand declareVarCommand = new RoutedCommand();

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BaseEditor()
            : base()
        {
            //-----------------------------------------------------------------
            // visual settings
            this.FontFamily = new FontFamily((string)GetSetting("Fontfamily", "Courier New"));
            // The cast to int requires the registry value to be a DWORD. A string value would make
            // the cast throw InvalidCastException here.
            this.FontSize = (int)GetSetting("Fontsize", 13);
            // Bold and Italic are stored as the strings "True" or "False". Equals compares the
            // boxed object against a string, so a DWORD 1 would read as not bold.
            object bold = GetSetting("Bold", "False");
            this.FontWeight = (bold.Equals("True")) ? FontWeights.Bold : FontWeights.Regular;
            object italic = GetSetting("Italic", "False");
            this.FontStyle = (italic.Equals("True")) ? FontStyles.Italic : FontStyles.Normal;

            this.ShowLineNumbers = true;

            //-----------------------------------------------------------------
            // search replace...
            sp = SearchReplacePanel.Install(this.TextArea);

            //-----------------------------------------------------------------
            // bookmarks and breakpooints

            bookmarkMargin = new BookmarkMargin();
            // The bookmark margin is inserted at index 0 and the breakpoint margin at index 1, so
            // bookmarks sit leftmost, followed by breakpoints and then the line numbers added by
            // ShowLineNumbers.
            this.TextArea.LeftMargins.Insert(0, bookmarkMargin);

            breakpointMargin = new BreakpointMargin();
            this.TextArea.LeftMargins.Insert(1, breakpointMargin);

            //-----------------------------------------------------------------
            // color highlighter

            highlighter = new ColorizeAvalonEdit();
            // The colorizer is added once and afterwards only reconfigured through
            // HighlightKeyword, CurrentLineOffset and HighlightColor. Double-click word
            // highlighting and error-line marking share it, so only one of them shows at a time.
            this.TextArea.TextView.LineTransformers.Add(highlighter);

            //-----------------------------------------------------------------
            // event handler
            this.MouseHover += TextEditorMouseHover;
            this.MouseHoverStopped += TextEditorMouseHoverStopped;
            this.TextArea.TextEntering += TextArea_TextEntering;
            this.TextArea.KeyDown += TextArea_KeyDown;
            this.TextArea.KeyUp += TextArea_KeyUp;
            lastPressedKey = Key.None;
            this.TextChanged += new EventHandler(BaseEditor_TextChanged);

            //-----------------------------------------------------------------
            // create a resource manager instance to avoid old fashion coding and
            // to allow localizaion of the IML code...

            stringTable = new ResourceManager("NsSTEditor.STStringTable", System.Reflection.Assembly.GetExecutingAssembly());
            //-----------------------------------------------------------------
            //Add text editor context menu entries...

            this.ContextMenu = new ContextMenu();

            MenuItem insertVariableItem = new MenuItem();
            insertVariableItem.Header = stringTable.GetString("CONTEXT_INSERT_VAR");
            insertVariableItem.Click += new RoutedEventHandler(MiInsertVariable_Click);
            this.ContextMenu.Items.Add(insertVariableItem);

            MenuItem insertFunctionItem = new MenuItem();
            insertFunctionItem.Header = stringTable.GetString("CONTEXT_INSERT_FUN");
            insertFunctionItem.Click += new RoutedEventHandler(MiInsertFunction_Click);
            this.ContextMenu.Items.Add(insertFunctionItem);

            MenuItem insertFubItem = new MenuItem();
            insertFubItem.Header = stringTable.GetString("CONTEXT_INSERT_FUB");
            insertFubItem.Click += new RoutedEventHandler(MiInsertFUB_Click);
            this.ContextMenu.Items.Add(insertFubItem);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem undoItem = new MenuItem();
            undoItem.Header = stringTable.GetString("CONTEXT_UNDO");
            undoItem.Command = ApplicationCommands.Undo;
            this.ContextMenu.Items.Add(undoItem);

            MenuItem redoItem = new MenuItem();
            redoItem.Header = stringTable.GetString("CONTEXT_REDO");
            redoItem.Command = ApplicationCommands.Redo;
            this.ContextMenu.Items.Add(redoItem);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem findItem = new MenuItem();
            findItem.Header = stringTable.GetString("CONTEXT_FIND");
            findItem.Command = ApplicationCommands.Find;
            this.ContextMenu.Items.Add(findItem);

            MenuItem replaceItem = new MenuItem();
            replaceItem.Header = stringTable.GetString("CONTEXT_REPLACE");
            replaceItem.Command = ApplicationCommands.Replace;
            this.ContextMenu.Items.Add(replaceItem);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem cutItem = new MenuItem();
            cutItem.Header = stringTable.GetString("CONTEXT_CUT");
            cutItem.Command = ApplicationCommands.Cut;
            this.ContextMenu.Items.Add(cutItem);

            MenuItem copyItem = new MenuItem();
            copyItem.Header = stringTable.GetString("CONTEXT_COPY");
            copyItem.Command = ApplicationCommands.Copy;
            this.ContextMenu.Items.Add(copyItem);

            MenuItem pasteItem = new MenuItem();
            pasteItem.Header = stringTable.GetString("CONTEXT_PASTE");
            pasteItem.Command = ApplicationCommands.Paste;
            this.ContextMenu.Items.Add(pasteItem);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem selectAllItem = new MenuItem();
            selectAllItem.Header = stringTable.GetString("CONTEXT_SELECT_ALL");
            selectAllItem.Command = ApplicationCommands.SelectAll;
            this.ContextMenu.Items.Add(selectAllItem);

            MenuItem toggleBookmarkItem = new MenuItem();
            toggleBookmarkItem.Header = stringTable.GetString("CONTEXT_TOGGLE_BM");
            toggleBookmarkItem.Click += new RoutedEventHandler(MiToggleBM_Click);
            this.ContextMenu.Items.Add(toggleBookmarkItem);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem declareVariableItem = new MenuItem();
            declareVariableItem.Header = stringTable.GetString("CONTEXT_DECLARE_VAR");
            // The binding is attached to the menu item itself, not to the editor, so
            // declareVarCommand can only be executed and enabled from this menu entry.
            CommandBinding cb_declareVar = new CommandBinding(declareVarCommand, ExecutedDeclareVarCommand, CanExecuteDeclareVarCommand);
            declareVariableItem.CommandBindings.Add(cb_declareVar);
            declareVariableItem.Command = declareVarCommand;
            this.ContextMenu.Items.Add(declareVariableItem);

            //-----------------------------------------------------------------
            // other stuff...
            completionWindow = null;
        }

        /// <summary>
        /// Local folding manager...
        /// </summary>
        public FoldingManager LocalFoldingManager
        {
            get
            {
                return foldingManager;
            }
            set
            {
                foldingManager = value;
            }
        }

        /// <summary>
        /// Local folding strategy...
        /// </summary>
        public IECtextEdtitorFoldingStrategy LocalFoldingStrategy
        {
            get
            {
                return foldingStrategy;
            }
            set
            {
                foldingStrategy = value;
            }
        }

        /// <summary>
        /// On text changed, update folding as well...
        /// </summary>
        private void BaseEditor_TextChanged(object sender, EventArgs e)
        {
            // Folding is recomputed on every text change, but only once both a strategy and an
            // installed manager exist.
            if (LocalFoldingStrategy != null && LocalFoldingManager != null)
            {
                LocalFoldingStrategy.UpdateFoldings(LocalFoldingManager, Document);
            }
        }

        /// <summary>
        /// Start outlining...
        /// </summary>
        public void StartOutlining()
        {
            // StartOutlining requires LocalFoldingStrategy to be set beforehand, otherwise the
            // update call throws. After StopOutlining, the manager is still referenced, so text
            // changes keep calling UpdateFoldings on it.
            LocalFoldingManager = FoldingManager.Install(this.TextArea);
            LocalFoldingStrategy.UpdateFoldings(LocalFoldingManager, Document);
        }

        /// <summary>
        /// Stop outlining...
        /// </summary>
        public void StopOutlining()
        {
            FoldingManager.Uninstall(LocalFoldingManager);
        }
        
        #endregion

        #region InsertDeclarationStringRequestedEventHandler

        /// <summary>
        /// Fires when we require the embedding application to insert declarations...
        /// </summary>
        public event InsertDeclarationStringRequestedEventHandler InsertDeclarationStringRequested;

        /// <summary>
        /// Declare the selected variable...
        /// </summary>
        private void ExecutedDeclareVarCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DeclVarWindow decl = new DeclVarWindow(this.TextArea.Selection.GetText(), PouType, knownDataTypes);
            if (decl.ShowDialog() == true)
            {
                if (InsertDeclarationStringRequested != null)
                {
                    InsertDeclarationStringRequested(decl.DeclCode);
                }
            }
            return;
        }

        /// <summary>
        /// Check if you can execute the variable declaration...
        /// </summary>
        private void CanExecuteDeclareVarCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            string potentialVarName = this.TextArea.Selection.GetText();
            // The command is enabled only for a non-empty selection that is a legal identifier and
            // is not yet declared. An empty or multi-line selection therefore disables "declare
            // variable".
            if (potentialVarName.Length > 0
                && IsAllowedIdentifier(potentialVarName)
                && !IsVarDeclared(potentialVarName))
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// List of variables to compare...
        /// </summary>
        public void SetAllDeclaredVariables(string listOfVariableNames)
        {
            // The embedding application passes names joined by '#'. An empty string yields a
            // single empty entry, and sorting has no effect on the linear search in IsVarDeclared.
            declaredVariables = listOfVariableNames.Split('#');
            Array.Sort(declaredVariables);
        }

        /// <summary>
        /// List of datatypes to compare...
        /// </summary>
        public void SetAllKnownDataTypes(string listOfDataTypeNames)
        {
            knownDataTypes=listOfDataTypeNames.Split('#');
            Array.Sort(knownDataTypes);
        }


        /// <summary>
        /// Compare variable names...
        /// </summary>
        public bool IsVarDeclared(string potentialVarName)
        {
            // The event is raised before the search so that the host can refresh declaredVariables
            // through SetAllDeclaredVariables first. If SetAllDeclaredVariables was never called,
            // declaredVariables is null and the foreach throws.
            OnVariableSuggestionRequested();
            foreach (string decVarName in declaredVariables)
            {
                // The comparison ignores case, so "Counter" matches a declared "COUNTER".
                if (String.Compare(decVarName, potentialVarName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// released regex expression "^[_a-zA-Z][_0-9a-zA-Z]*$"...
        /// </summary>
        public bool IsAllowedIdentifier(string potentialVarName)
        {
            Regex regex = new Regex("^[_a-zA-Z][_0-9a-zA-Z]*$");
            // The regex allows a leading underscore, but a double underscore anywhere is rejected
            // separately. For example, "_a" passes while "a__b" fails.
            return regex.IsMatch(potentialVarName)
                   && !potentialVarName.Contains("__");
        }
        #endregion

        #region Editor functions...

        /// <summary>
        /// Mouse double click highlights every word...
        /// </summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Setting CurrentLineOffset to -1 clears any error-line marking, so that the word
            // highlight replaces it.
            highlighter.CurrentLineOffset = -1;
            if (Document.TextLength>1)
            {
                highlighter.HighlightKeyword = Document.GetWordUnderCaret(this.CaretOffset);
                // A bare ";" under the caret is not highlighted, because highlighting it would
                // colour every statement end.
                if (highlighter.HighlightKeyword.Length > 0 && highlighter.HighlightKeyword != ";")
                {
                    highlighter.HighlightColor = Brushes.Turquoise;
                    this.TextArea.TextView.Redraw();
                }
            }
        }

        /// <summary>
        /// Great function for marking typical error positions by the compiler, this
        /// just might need an extension to accept line IDs as function parameter...
        /// </summary>
        public void MarkError(int line, int column)
        {
            try
            {
                // An out-of-range line or column throws here. The empty catch turns that into a
                // silent no-op, leaving the current highlight unchanged.
                int offs = Document.GetOffset(line, column);
                DocumentLine line_ = Document.GetLineByOffset(offs);
                this.ScrollToLine(line_.LineNumber);
                this.Select(offs, 0);
                // The keyword is cleared so that only the whole error line, located by its start
                // offset, is coloured yellow.
                highlighter.HighlightKeyword = string.Empty;
                highlighter.CurrentLineOffset = line_.Offset;
                highlighter.HighlightColor = Brushes.Yellow;
                this.TextArea.TextView.Redraw();
            }
            catch (Exception)
            { 
                
            }
        }

        /// <summary>
        /// Clear the error highlighting...
        /// </summary>
        public void ClearErrorHighlighting()
        {
            highlighter.CurrentLineOffset = -1;
            this.TextArea.TextView.Redraw();
        }

        /// <summary>
        /// Open the search bar for find...
        /// </summary>
        public void Find()
        {
            sp.IsReplaceMode = false;
            sp.Open();
            // Reactivate is queued at Input priority so that it runs after Open has finished
            // laying out the panel, which lets the focus land in the search box.
            sp.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(sp.Reactivate));
        }

        /// <summary>
        /// Open the search bar for replace...
        /// </summary>
        public void FindReplace()
        {
            sp.IsReplaceMode = true;
            sp.Open();
            sp.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(sp.Reactivate));
        }

        /// <summary>
        /// Execute the default Paste command or the one from the search bar
        /// if the focus is on the search bar textbox...
        /// </summary>
        public void Paste()
        {
            // Clipboard commands are redirected to whichever search or replace box has focus.
            // Otherwise they would act on the document text.
            if (sp != null)
            {
                if (sp.SearchTextBox != null && sp.SearchTextBox.IsFocused)
                {
                    sp.SearchTextBox.Paste();
                    return;
                }
                if (sp.ReplaceTextBox != null && sp.ReplaceTextBox.IsFocused)
                {
                    sp.ReplaceTextBox.Paste();
                    return;
                }
            }
            base.Paste();
        }

        /// <summary>
        /// Execute the default Copy command or the one from the search bar
        /// if the focus is on the search bar textbox...
        /// </summary>
        public void Copy()
        {
            if (sp != null)
            {
                if (sp.SearchTextBox != null && sp.SearchTextBox.IsFocused)
                {
                    sp.SearchTextBox.Copy();
                    return;
                }
                if (sp.ReplaceTextBox != null && sp.ReplaceTextBox.IsFocused)
                {
                    sp.ReplaceTextBox.Copy();
                    return;
                }
            }
            base.Copy();
        }

        /// <summary>
        /// Execute the default Cut command or the one from the search bar
        /// if the focus is on the search bar textbox...
        /// </summary>
        public void Cut()
        {
            if (sp != null)
            {
                if (sp.SearchTextBox != null && sp.SearchTextBox.IsFocused)
                {
                    sp.SearchTextBox.Cut();
                    return;
                }
                if (sp.ReplaceTextBox != null && sp.ReplaceTextBox.IsFocused)
                {
                    sp.ReplaceTextBox.Cut();
                    return;
                }
            }
            base.Cut();
        }


        /// <summary>
        /// Bullet for breakpoints that's related to the code line....
        /// </summary>
        public bool SetVisualBreakpoint(int line)
        {
            return breakpointMargin.SetVisualBreakpoint(line);
        }
        public bool RemoveVisualBreakpoint(int line)
        {
            return breakpointMargin.RemoveVisualBreakpoint(line);
        }
        public void RemoveAllVisualBreakpoints()
        {
            breakpointMargin.RemoveAllVisualBreakpoints();
        }

        /// <summary>
        /// Function that visualizes where a breakpoint was reached in cases of hitting a breakpoint.
        /// </summary>
        public void SetBreakpointReachedHighlight(int line)
        {
            // A line number of -1 matches no line, which is how ClearBreakpointReachedHighlight
            // hides the arrow.
            breakpointMargin.LineBreakpointReachedHighlight = line;
            breakpointMargin.InvalidateVisual();
        }

        /// <summary>
        /// Clear the visualization of a reached breakpoint.
        /// </summary>
        public void ClearBreakpointReachedHighlight()
        {
            breakpointMargin.LineBreakpointReachedHighlight = -1;
            breakpointMargin.InvalidateVisual();
        }

        /// <summary>
        /// Get the line number on which the caret is located...
        /// </summary>
        public int GetCaretLine()
        {
            return Document.GetLineByOffset(this.CaretOffset).LineNumber;
        }

        /// <summary>
        /// Get the total numbers of lines in this document...
        /// </summary>
        public int GetNumberOfLines()
        {
            return Document.LineCount;
        }

        /// <summary>
        /// Toggle bookmark for the line where we are...
        /// </summary>
        public void ToggleBookmark()
        {
            bookmarkMargin.ToggleBookmark(Document.GetLineByOffset(this.CaretOffset).LineNumber);
        }

        /// <summary>
        /// Goto next bookmark.
        /// </summary>
        public void NextBookmark()
        {
            // The search starts at the caret line but skips it, so repeated calls advance to the
            // next bookmark. If none follows, the second loop wraps around to the first bookmark
            // from line 1. When the caret line is the only bookmark, the wrap returns to it.
            for (int i = Document.GetLineByOffset(this.CaretOffset).LineNumber; i <= Document.LineCount; i++)
            {
                if (i != Document.GetLineByOffset(this.CaretOffset).LineNumber && bookmarkMargin.bookmarks.Contains(i) == true)
                {
                    this.ScrollToLine(i);
                    this.CaretOffset = Document.GetLineByNumber(i).Offset;
                    return;
                }
            }
            for (int i = 1; i <= Document.LineCount; i++)
            {
                if (bookmarkMargin.bookmarks.Contains(i) == true)
                {
                    this.ScrollToLine(i);
                    this.CaretOffset = Document.GetLineByNumber(i).Offset;
                    return;
                }
            }
        }

        /// <summary>
        /// Goto line...
        /// </summary>
        public void Goto(int line)
        {
            int offset = 0;
            try
            {
                // Column 0 is passed where AvalonEdit columns are 1-based; GetOffset clamps it to
                // the line start. A line number beyond LineCount throws
                // ArgumentOutOfRangeException and falls back to the last line.
                offset = Document.GetOffset(line, 0);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                offset = Document.GetOffset(Document.LineCount, 0);
            }

            DocumentLine line_ = Document.GetLineByOffset(offset);
            if (line_ != null)
            {
                this.ScrollToLine(line_.LineNumber);
                this.Select(offset, 0);
            }
        }

        /// <summary>
        /// Update editor with this new text and eliminate unix line breaks...
        /// </summary>
        public void SetText(string text)
        {
            // All CR characters are removed first, so that existing CRLF pairs do not become
            // CRCRLF after LF is expanded. For example, "a\r\nb\n" becomes "a\r\nb\r\n".
            string replace1 = text.Replace("\r", "");
            this.Text = replace1.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Get the text without unnecessary new lines at the end...
        /// </summary>
        public string GetText()
        {
            // All trailing CR and LF characters are removed, so stored text never ends in blank
            // lines.
            return this.Text.TrimEnd('\n','\r');
        }

        /// <summary>
        /// Go online and make textfield unwritable...
        /// </summary>
        public void GoOnline()
        {
            // The stored background must be a colour name or code that ColorConverter accepts,
            // such as "Beige" or "#FFF5F5DC". Otherwise the conversion throws.
            this.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString((string)GetSetting("Background", "Beige")));
            this.IsReadOnly = true;
        }
        public void GoOffline()
        {
            this.Background = Brushes.White;
            this.IsReadOnly = false;
        }

        #endregion

        #region Tooltip handling for variables...

        /// <summary>
        /// Fires when we require the embedding application to redo the tooltip of a variable...
        /// </summary>
        public event TooltipChangedEventHandler TooltipChanged;

        /// <summary>
        /// Raise tootip changed...
        /// </summary>
        protected virtual void OnTooltipChanged(TooltipChangedEventArgs e)
        {
            if (TooltipChanged != null)
                TooltipChanged(e);
        }

        /// <summary>
        /// Set tooltip here...
        /// </summary>
        public void SetTooltipText(string text)
        {
            // The text's bytes in the system ANSI code page are reinterpreted as UTF-8. This
            // assumes the host delivers UTF-8 bytes that arrived widened as ANSI characters.
            this.toolTip.Content = Encoding.GetEncoding("utf-8").GetString(Encoding.Default.GetBytes(text));
        }

        /// <summary>
        /// Check if a word is a comment...
        /// </summary>
        protected bool IsOffsetInComment(int offset)
        {
            IHighlighter highlighter = this.TextArea.GetService(typeof(IHighlighter)) as IHighlighter;
            // An offset at a section's end still counts as inside the section (>=). Sections with
            // the highlighting colours "Comment", "String" or "Char" all suppress tooltips.
            return highlighter.HighlightLine(Document.GetLineByOffset(offset).LineNumber).Sections.Any(s => s.Offset <= offset && s.Offset + s.Length >= offset && (s.Color.Name == "Comment" || s.Color.Name == "String" || s.Color.Name == "Char"));
        }

        /// <summary>
        /// display tooltip for the given word...
        /// </summary>
        private void TextEditorMouseHover(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The content is cleared before the event is raised. A host that does not call
            // SetTooltipText leaves HasContent false, so no stale tooltip opens.
            toolTip.Content = null;
            TextViewPosition? positionInText = GetPositionFromPoint(e.GetPosition(this));
            if (positionInText != null)
            {
                int off = Document.GetOffset(positionInText.Value.Line, positionInText.Value.Column);
                if (!IsOffsetInComment(off))
                {
                    string word = Document.GetWordUnderMouse(positionInText.Value);
                    OnTooltipChanged(new TooltipChangedEventArgs(word));
                    toolTip.PlacementTarget = this;
                    if (toolTip.HasContent) toolTip.IsOpen = true;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hide tooltip window with mouse...
        /// </summary>
        void TextEditorMouseHoverStopped(object sender, System.Windows.Input.MouseEventArgs e)
        {
            toolTip.IsOpen = false;
        }

        #endregion

        #region Auto-Completion AND Snippets

        /// <summary>
        /// Fires when we require from the embedding application aditional suggestions that consider locally defined vars.
        /// </summary>
        public event VariableSuggestionRequestedEventHandler VariableSuggestionRequested;

        /// <summary>
        /// Fires when we require the embedding application to repeat the variable list update...
        /// </summary>
        protected virtual void OnVariableSuggestionRequested()
        {
            if (VariableSuggestionRequested != null)
                VariableSuggestionRequested();
        }

        /// <summary>
        /// Commit the selected completion entry when a character is typed
        /// that cannot be part of an identifier...
        /// </summary>
        void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
        {
            // Typing a non-identifier character while the list is open commits the selected entry.
            // '.' and '_' are excluded because they can continue member names such as "fb.out".
            if (e.Text.Length > 0 && completionWindow != null)
            {
                if (!char.IsLetterOrDigit(e.Text[0])
                    && e.Text[0] != '.'
                    && e.Text[0] != '_')
                {
                    completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }

        /// <summary>
        /// Handle the key down event: [ctrl] + [space] or "." offers suggestions
        /// for variables from code specific variable declarations...
        /// </summary>
        void TextArea_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+period is excluded because on some layouts that key produces ':' or '>' rather
            // than a member-access dot.
            if ((e.Key == Key.Space
                 && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                || (e.Key == Key.OemPeriod
                    && e.KeyboardDevice.Modifiers != ModifierKeys.Shift))
            {
                completionWindow = new CompletionWindow(this.TextArea);
                IList<ICompletionData> data = completionWindow.CompletionList.CompletionData;

                string word_trigger = Document.GetWordUnderCaret(this.CaretOffset);
                // The completion window's start is moved back to the word's beginning, so that
                // choosing an entry replaces the typed prefix. For example, caret 10 with "cnt"
                // gives start offset 7.
                int triggerOffset = this.CaretOffset - word_trigger.Length;
                completionWindow.StartOffset = triggerOffset;

                OnVariableSuggestionRequested();

                foreach (string varName in declaredVariables)
                {
                    // After "." only direct members are offered: the remainder must start with '.'
                    // and contain no further '.'. For "fb" that allows "fb.q" but not "fb.x.y".
                    // Ctrl+Space offers only names with no '.' left after the prefix.
                    if (varName.StartsWith(word_trigger, true, null))
                    {
                        string extensionName = varName.Substring(word_trigger.Length);
                        if (e.Key == Key.OemPeriod)
                        {
                            if (extensionName.StartsWith(".")
                                && !extensionName.Substring(1).Contains('.'))
                            {
                                data.Add(new MyCompletionData(varName));
                            }
                        }
                        else
                        {
                            if (!extensionName.Contains('.'))
                            {
                                data.Add(new MyCompletionData(varName));
                            }
                        }
                    }
                }
                if (data.Count > 1)
                {
                    completionWindow.Show();
                    // The Closed handler resets the field, which stops TextArea_TextEntering from
                    // committing into a closed window.
                    completionWindow.Closed += delegate
                    {
                        completionWindow = null;
                    };
                }
                else if (data.Count == 1)
                {
                    ICompletionData iCompletionDataFirst = data.First();
                    int offs = Document.GetOffset(this.TextArea.Caret.Line, this.TextArea.Caret.Column);
                    // A single match is inserted at once without a list, replacing the prefix
                    // before the caret. The window created above is never shown.
                    if (offs >= word_trigger.Length)
                    {
                        offs -= word_trigger.Length;

                        this.Select(offs, word_trigger.Length);
                        this.TextArea.Selection.ReplaceSelectionWithText(iCompletionDataFirst.Text);
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // With no match after ".", the key is left unhandled so that the dot is still
                    // typed. With no match after Ctrl+Space, the declare dialog opens for the word
                    // instead.
                    if (Key.OemPeriod == e.Key)
                    {
                        e.Handled = false;
                        return;
                    }
                    DeclVarWindow decl = new DeclVarWindow(word_trigger, PouType, knownDataTypes);
                    if (decl.ShowDialog() == true)
                    {
                        if (InsertDeclarationStringRequested != null)
                        {
                            InsertDeclarationStringRequested(decl.DeclCode);
                        }
                    }
                }
                // Otherwise the period key is passed through so that the '.' reaches the document.
                // Ctrl+Space is consumed so that no space is inserted.
                if (e.Key == Key.OemPeriod)
                {
                    e.Handled = false;
                    return;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Check for "if, for, else" snippet keywords to offer an
        /// automatic compound statement and cursor repositioning...
        /// </summary>
        protected virtual void CheckSnippetInsertion()
        {
        }

        /// <summary>
        /// Propagate the correct tab label on new line insert in overriden function...
        /// </summary>
        protected virtual void CheckAutoIndent()
        {
        }

        /// <summary>
        /// Key up detect "TAB TAB"...
        /// </summary>
        void TextArea_KeyUp(object sender, KeyEventArgs e)
        {
            // lastPressedKey is updated after this check, so the snippet hook fires only on the
            // second of two consecutive Tab key releases.
            if (Key.Tab == lastPressedKey && Key.Tab == e.Key)
            {
                CheckSnippetInsertion();
            }
            if (Key.Return == e.Key)
            {
                CheckAutoIndent();
            }
            lastPressedKey = e.Key;
            if (Key.LeftAlt == e.Key)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Font and color configuration window...
        /// </summary>
        public void ConfigureFontAndColor()
        {
            EditorConfigWindow win = new EditorConfigWindow();
            win.ShowDialog();
        }

        /// <summary>
        /// Get a setting stored in the registry...
        /// </summary>
        public static object GetSetting(string key, object defaultValue)
        {
            //get version number for registry key
            Microsoft.Win32.RegistryKey versionKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jalvolio Software GmbH\OpenPCS\CurrentVersion");
            if (versionKey == null)
                return defaultValue;
            // The version comes from the default (unnamed) value of the CurrentVersion key. It is
            // spliced into the next path, so a value such as "7.1" yields the key
            // ...\OpenPCS\7.1\Settings\TextEditor.
            string version = (string)versionKey.GetValue("");
            Microsoft.Win32.RegistryKey settingsKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jalvolio Software GmbH\OpenPCS\" + version + @"\Settings\TextEditor");
            if (settingsKey == null)
                return defaultValue;
            // When the settings key exists but has no value under this name, RegistryKey.GetValue
            // returns the supplied default. The caller receives whatever type is stored there, so
            // casts such as (int) and (string) depend on the value kind written to the registry.
            return settingsKey.GetValue(key, defaultValue);
        }

        /// <summary>
        /// Save a setting of this editor to the registry
        /// </summary>
        public static void SaveSetting(string key, object value)
        {
            //get version number for registry key
            string version = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jalvolio Software GmbH\OpenPCS\CurrentVersion").GetValue("");
            // Unlike GetSetting, there are no null checks here. A missing version key or settings
            // key throws NullReferenceException, and opening HKLM for writing can throw when the
            // process lacks the rights.
            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\jalvolio Software GmbH\OpenPCS\" + version + @"\Settings\TextEditor", true).SetValue(key, value);
        }

        /// <summary>
        /// Text Editor context menu "Toggle bookmark" has been clicked...
        /// </summary>
        private void MiToggleBM_Click(object sender, RoutedEventArgs e)
        {
            ToggleBookmark();
        }

        /// <summary>
        /// Fires when we want the embedding application to show function selection window
        /// and insert the function in the editor at caret position...
        /// </summary>
        public event InsertFunctionRequestedEventHandler InsertFunctionRequested;

        /// <summary>
        /// Text Editor context menu "Insert Function" has been clicked...
        /// </summary>
        private void MiInsertFunction_Click(object sender, RoutedEventArgs e)
        {
            if (InsertFunctionRequested != null)
                InsertFunctionRequested();
        }

        /// <summary>
        /// Fires when we want the embedding application to show function block selection window
        /// and insert the fb in the editor at caret position...
        /// </summary>
        public event InsertFUBRequestedEventHandler InsertFUBRequested;

        /// <summary>
        /// Text Editor context menu "Insert FB" has been clicked...
        /// </summary>
        private void MiInsertFUB_Click(object sender, RoutedEventArgs e)
        {
            if (InsertFUBRequested != null)
                InsertFUBRequested();
        }

        /// <summary>
        /// Fires when we want the embedding application to show variable selection window
        /// and insert the variable in the editor at caret position...
        /// </summary>
        public event InsertVariableRequestedEventHandler InsertVariableRequested;

        /// <summary>
        /// Text Editor context menu "Insert Variable" has been clicked...
        /// </summary>
        private void MiInsertVariable_Click(object sender, RoutedEventArgs e)
        {
            if (InsertVariableRequested != null)
                InsertVariableRequested();
        }

        /// <summary>
        /// When context menu opens place the caret where the mouse points...
        /// </summary>
        /// <param name="e"></param>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);

            TextViewPosition? positionInText = GetPositionFromPoint(new Point(e.CursorLeft, e.CursorTop));
            // The caret moves to the click point only when nothing is selected, so that
            // right-clicking keeps an existing selection for Cut and Copy or for declaring a
            // variable.
            if (positionInText != null && TextArea.Selection.Length==0)
            {
                int off = Document.GetOffset(positionInText.Value.Line, positionInText.Value.Column);
                this.Select(off, 0);
            }

            if (this.ContextMenu != null)
            {
                this.ContextMenu.PlacementTarget = this;
                this.ContextMenu.IsOpen = true;
            }
        }

        #endregion

        /// <summary>
        /// Insert a text somewhere in the editor...
        /// </summary>
        public void InsertText(string text2insert)
        {
            //We simply use the "normal" textbox insert way to put the thing in behind the selection.
            this.TextArea.Document.Insert(this.SelectionStart + this.SelectionLength, text2insert);
        }

        #region Margins

        /// <summary>
        /// Margin that shows breakpoints and the line where a breakpoint was reached.
        /// </summary>
        private class BreakpointMargin : AbstractMargin
        {
            private const int margin = 10;

            private TextArea textArea;

            /// <summary>
            /// Line on which a reached breakpoint is shown.
            /// </summary>
            public int LineBreakpointReachedHighlight;

            private List<int> breakpoints = new List<int>();

            public BreakpointMargin()
            {
            }

            protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
            {
                return new PointHitTestResult(this, hitTestParameters.HitPoint);
            }

            protected override Size MeasureOverride(Size availableSize)
            {
                return new Size(margin, 0);
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                Size renderSize = this.RenderSize;
                drawingContext.DrawRectangle(SystemColors.ControlBrush, null, new Rect(0, 0, renderSize.Width, renderSize.Height));
                foreach (VisualLine visualLine in this.TextView.VisualLines)
                {
                    // VisualTop is a document coordinate. Subtracting the scroll offset gives the
                    // line's y position within the margin.
                    double top = visualLine.VisualTop - this.TextView.VerticalOffset;
                    if (breakpoints.Contains(visualLine.FirstDocumentLine.LineNumber))
                    {
                        // The dot is centred 5 px from the right edge with radius 6.5, so it
                        // extends past the 10 px margin width declared in MeasureOverride.
                        drawingContext.DrawEllipse(new SolidColorBrush(Color.FromRgb(229, 20, 0)), new Pen(Brushes.White, 0.5), new Point(renderSize.Width - 5, top + 6), 6.5, 6.5);
                    }
                    if (visualLine.FirstDocumentLine.LineNumber == LineBreakpointReachedHighlight)
                    {
                        // The closed polygon forms a right-pointing arrow about 10 px wide and 10
                        // px high, with its tip at top + 6.
                        StreamGeometry arrow = new StreamGeometry();
                        using (StreamGeometryContext context = arrow.Open())
                        {
                            context.BeginFigure(new Point(0, top + 5), true, true);
                            PointCollection points = new PointCollection()
                            {
                                new Point(5, top + 5),
                                new Point(5, top + 1),
                                new Point(10, top + 6),
                                new Point(5, top + 11),
                                new Point(5, top + 7),
                                new Point(0, top + 7)
                            };
                            context.PolyLineTo(points, true, true);
                        }
                        drawingContext.DrawGeometry(new SolidColorBrush(Color.FromRgb(255, 216, 56)), new Pen(Brushes.Black, 0.5), arrow);
                    }
                }
            }

            protected override void OnTextViewChanged(TextView oldTextView, TextView newTextView)
            {
                if (oldTextView != null)
                {
                    oldTextView.VisualLinesChanged -= TextViewVisualLinesChanged;
                }
                base.OnTextViewChanged(oldTextView, newTextView);
                if (newTextView != null)
                {
                    // The margin redraws whenever lines scroll or re-layout, so markers follow
                    // their document lines.
                    newTextView.VisualLinesChanged += TextViewVisualLinesChanged;
                    textArea = newTextView.GetService(typeof(TextArea)) as TextArea;
                }
                else
                {
                    textArea = null;
                }
                InvalidateVisual();
            }

            private void TextViewVisualLinesChanged(object sender, EventArgs e)
            {
                InvalidateVisual();
            }

            /// <summary>
            /// Returns false and changes nothing when the line already has a breakpoint, so
            /// duplicates never enter the list.
            /// </summary>
            public bool SetVisualBreakpoint(int line)
            {
                if (breakpoints.Contains(line))
                {
                    return false;
                }
                breakpoints.Add(line);
                InvalidateVisual();
                return true;
            }

            public bool RemoveVisualBreakpoint(int line)
            {
                if (!breakpoints.Contains(line))
                {
                    return false;
                }
                breakpoints.Remove(line);
                InvalidateVisual();
                return true;
            }

            public void RemoveAllVisualBreakpoints()
            {
                breakpoints.Clear();
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Margin that shows bookmarks.
        /// </summary>
        private class BookmarkMargin : AbstractMargin
        {
            private const int margin = 20;

            private TextArea textArea;

            /// <summary>
            /// Lines that carry a bookmark.
            /// </summary>
            public List<int> bookmarks = new List<int>();

            public BookmarkMargin()
            {
            }

            protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
            {
                return new PointHitTestResult(this, hitTestParameters.HitPoint);
            }

            protected override Size MeasureOverride(Size availableSize)
            {
                return new Size(margin, 0);
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                Size renderSize = this.RenderSize;
                drawingContext.DrawRectangle(SystemColors.ControlBrush, null, new Rect(0, 0, renderSize.Width, renderSize.Height));
                foreach (VisualLine visualLine in this.TextView.VisualLines)
                {
                    if (bookmarks.Contains(visualLine.FirstDocumentLine.LineNumber))
                    {
                        // The rectangle spans the visual line's height minus 2 px, which leaves a
                        // gap between bookmarks on adjacent lines.
                        drawingContext.DrawRoundedRectangle(Brushes.Cyan, new Pen(Brushes.Cyan, 1), new Rect(1, visualLine.VisualTop - this.TextView.VerticalOffset, renderSize.Width - 4, visualLine.Height - 2), 2, 2);
                    }
                }
            }

            protected override void OnTextViewChanged(TextView oldTextView, TextView newTextView)
            {
                if (oldTextView != null)
                {
                    oldTextView.VisualLinesChanged -= TextViewVisualLinesChanged;
                }
                base.OnTextViewChanged(oldTextView, newTextView);
                if (newTextView != null)
                {
                    newTextView.VisualLinesChanged += TextViewVisualLinesChanged;
                    textArea = newTextView.GetService(typeof(TextArea)) as TextArea;
                }
                else
                {
                    textArea = null;
                }
                InvalidateVisual();
            }

            private void TextViewVisualLinesChanged(object sender, EventArgs e)
            {
                InvalidateVisual();
            }

            /// <summary>
            /// Each call flips the state of one line. Bookmarks are plain line numbers and are not
            /// shifted when lines are inserted or deleted above them.
            /// </summary>
            public void ToggleBookmark(int line)
            {
                if (bookmarks.Contains(line))
                {
                    bookmarks.Remove(line);
                }
                else
                {
                    bookmarks.Add(line);
                }
                InvalidateVisual();
            }
        }

        #endregion
    }
}
