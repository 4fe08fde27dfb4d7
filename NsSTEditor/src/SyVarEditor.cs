/*
 * Hosts an AvalonEdit text editor for Structured Text variable and type declarations. The
 * constructor applies font and color settings, loads an embedded highlighting definition, and
 * installs a line marker, search panel, context menu, paste handler and folding. The remaining
 * methods let callers set text, jump to offsets, mark errors and switch between online (read-only)
 * and offline modes. Dropped text goes through FBCatalogCodeGenSyVarEd, which parses it with the
 * Prototype grammar and turns a function block into an instance declaration. Clipboard commands go
 * to whichever search-panel box has focus before falling back to the editor.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using System.Resources;


using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Folding;
using System.IO;
using Antlr4.Runtime;
using System.Windows.Controls;
using Antlr4.Runtime.Tree;
using System.ComponentModel;
using System.Windows.Threading;
using NsSTEditor;
using Application = System.Windows.Application;
using DataObject = System.Windows.DataObject;
using MenuItem = System.Windows.Controls.MenuItem;
using Separator = System.Windows.Controls.Separator;


namespace NsSTEditor
{
    /// <summary>
    /// STVAREditor
    /// </summary>
    public class SyVarEditor : TextEditor
    {
        /// <summary>
        /// Resource table supplying the localized context-menu captions; created in the
        /// constructor.
        /// </summary>
        ResourceManager stringTable;

        /// <summary>
        /// Numbers the instances generated for dropped function blocks; incremented once per drop
        /// that reaches code generation, whether or not code comes back.
        /// </summary>
        long tempInstanceCounter = 0;

        /// <summary>
        /// Manager installed on the TextArea by StartOutlining; StopOutlining uninstalls it but
        /// does not clear this field.
        /// </summary>
        FoldingManager foldingManager;

        /// <summary>
        /// Strategy that computes the foldings; it must be assigned before StartOutlining runs,
        /// which the constructor does.
        /// </summary>
        IECtextEdtitorFoldingStrategy foldingStrategy;

        /// <summary>
        /// Draws the background of one line chosen by its start offset; -1 is the value
        /// ClearErrorHighlighting sets.
        /// </summary>
        ColorizeAvalonEdit lineMarker;

        /// <summary>
        /// Search/replace panel installed on this TextArea; Find, FindReplace and the clipboard
        /// overrides rely on it.
        /// </summary>
        SearchReplacePanel sp;

        public SyVarEditor()
           : base()
        {
            // Fonteinstellungen übernehmen
            this.FontFamily = new System.Windows.Media.FontFamily((string)BaseEditor.GetSetting("Fontfamily", "Courier New"));
            // The setting is unboxed as int, so the stored value must be a boxed int for this cast
            // to succeed.
            this.FontSize = (int)BaseEditor.GetSetting("Fontsize", 13);

            // Only the exact string "True" selects bold; any other value, including "true", gives
            // regular weight.
            this.FontWeight = BaseEditor.GetSetting("Bold", "False").Equals("True") ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Regular;

            this.FontStyle = BaseEditor.GetSetting("Italic", "False").Equals("True") ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            // Zeilennummerierung: Anschalten
            this.ShowLineNumbers = true;

            // Load our custom highlighting definition
            XmlDocument doc = new XmlDocument();
            // The stream name must match the embedded resource name exactly, otherwise there is
            // nothing to load and doc.Load fails.
            using (System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("NsSTEditor.ST-Mode.xshd"))
            {
                doc.Load(s);
            }
            XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
            mgr.AddNamespace("p", "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008");
            // Matches each Color element directly under the root; a non-empty setting stored under
            // that color's name replaces its foreground, so any named highlighting color can be
            // changed without editing the embedded file.
            foreach (XmlElement color in doc.SelectNodes("/p:*/p:Color", mgr))
            {
                string colorValue = (string)BaseEditor.GetSetting(color.GetAttribute("name"), "");
                if (colorValue.Length > 0)
                {
                    color.SetAttribute("foreground", colorValue);
                }
            }
            // The edited document is written to memory and rewound to position 0, because
            // HighlightingLoader reads through an XmlReader that would otherwise start at the end
            // of the stream.
            MemoryStream ms = new MemoryStream();
            doc.Save(ms);
            ms.Flush();
            ms.Position = 0;
            using (XmlReader r = new XmlTextReader(ms))
            {
                this.SyntaxHighlighting = HighlightingLoader.Load(r, HighlightingManager.Instance);
            }

            // Create the line marker.
            lineMarker = new ColorizeAvalonEdit();

            // Register the line marker as a line transformer that draws the marked line's background.
            this.TextArea.TextView.LineTransformers.Add(lineMarker);

            // Suchen/Ersetzen einbinden
            sp = SearchReplacePanel.Install(this.TextArea);

            // Register Events

            this.TextChanged += SyVarEditor_TextChanged;
            // Key-up is used so that, after Return, the caret is already on the new line when
            // CheckAutoIndent inspects it.
            this.TextArea.KeyUp += TextArea_KeyUp;

            // Create Contextmenü
            stringTable = new ResourceManager("NsSTEditor.STStringTable", System.Reflection.Assembly.GetExecutingAssembly());

            // Define the context menu items
            ContextMenu = new ContextMenu();

            MenuItem miUndo = new MenuItem();
            miUndo.Header = stringTable.GetString("CONTEXT_UNDO");
            miUndo.Command = ApplicationCommands.Undo;
            this.ContextMenu.Items.Add(miUndo);

            MenuItem miRedo = new MenuItem();
            miRedo.Header = stringTable.GetString("CONTEXT_REDO");
            miRedo.Command = ApplicationCommands.Redo;
            this.ContextMenu.Items.Add(miRedo);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem miFind = new MenuItem();
            miFind.Header = stringTable.GetString("CONTEXT_FIND");
            miFind.Command = ApplicationCommands.Find;
            this.ContextMenu.Items.Add(miFind);

            MenuItem miReplace = new MenuItem();
            miReplace.Header = stringTable.GetString("CONTEXT_REPLACE");
            miReplace.Command = ApplicationCommands.Replace;
            this.ContextMenu.Items.Add(miReplace);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem miCut = new MenuItem();
            miCut.Header = stringTable.GetString("CONTEXT_CUT");
            miCut.Command = ApplicationCommands.Cut;
            this.ContextMenu.Items.Add(miCut);

            MenuItem miCopy = new MenuItem();
            miCopy.Header = stringTable.GetString("CONTEXT_COPY");
            miCopy.Command = ApplicationCommands.Copy;
            this.ContextMenu.Items.Add(miCopy);

            MenuItem miPaste = new MenuItem();
            miPaste.Header = stringTable.GetString("CONTEXT_PASTE");
            miPaste.Command = ApplicationCommands.Paste;
            this.ContextMenu.Items.Add(miPaste);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem miSelectAll = new MenuItem();
            miSelectAll.Header = stringTable.GetString("CONTEXT_SELECT_ALL");
            miSelectAll.Command = ApplicationCommands.SelectAll;
            this.ContextMenu.Items.Add(miSelectAll);

            this.ContextMenu.Items.Add(new Separator());

            MenuItem miInsertElemDT = new MenuItem();
            miInsertElemDT.Header = stringTable.GetString("CONTEXT_ELEMENTARY_DTS");
            // The three insert items carry no command; clicking them only raises the matching
            // Insert...Requested event, leaving any action to subscribers.
            miInsertElemDT.Click += new RoutedEventHandler(miInsertElemenDT_Click);
            ContextMenu.Items.Add(miInsertElemDT);

            MenuItem miInsertDefinedDT = new MenuItem();
            miInsertDefinedDT.Header = stringTable.GetString("CONTEXT_DEFINED_DTS");
            miInsertDefinedDT.Click += new RoutedEventHandler(miInsertDefinedDT_Click);
            ContextMenu.Items.Add(miInsertDefinedDT);

            MenuItem miInsertFUB = new MenuItem();
            miInsertFUB.Header = stringTable.GetString("CONTEXT_FUBS");
            miInsertFUB.Click += new RoutedEventHandler(miInsertFUB_Click);
            ContextMenu.Items.Add(miInsertFUB);

            // Drag & Drop / Einfügen
            DataObject.AddPastingHandler(this, this.OnPaste);

            // Folding
            this.LocalFoldingStrategy = new SyVarFoldingStrategy();

            // Must follow the strategy assignment, since StartOutlining immediately calls
            // UpdateFoldings on LocalFoldingStrategy.
            StartOutlining();
        }

        /// <summary>
        /// Rewrites only drag-and-drop text; an ordinary paste passes through untouched. Dropped
        /// text containing "VAR_EXT" is inserted as it is; other text is replaced by the generated
        /// code, and an empty result cancels the drop. Example: with the counter at 3, dropping a
        /// function block prototype named TON inserts "inst3 : TON;" and leaves the counter at 4.
        /// </summary>
        public void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            //( Is user performing a DragDrop operation?)
            if (e.IsDragDrop)
            { //( Does Data Format match?)
                if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                    return;

                string elementName = (string)e.SourceDataObject.GetData(DataFormats.UnicodeText);

                if (elementName.IndexOf("VAR_EXT") > -1)
                    return;

                // Post-increment: this generator gets the current number, and the next drop gets
                // the following one.
                FBCatalogCodeGenSyVarEd codeGen = new FBCatalogCodeGenSyVarEd(this.tempInstanceCounter++);

                string droppedCode = codeGen.GenerateCode(elementName);

                if (droppedCode.Length > 0)
                {
                    System.Windows.DataObject dataObject = new DataObject();
                    dataObject.SetData(
                       DataFormats.UnicodeText, droppedCode);

                    e.DataObject = dataObject;
                }
                else
                {
                    e.CancelCommand();
                    return;
                }
            }
        }

        /// <summary>
        /// foldingManager
        /// </summary>
        public FoldingManager LocalFoldingManager
        {
            get { return foldingManager; }
            set { foldingManager = value; }
        }

        /// <summary>
        /// foldingStrategy
        /// </summary>
        public IECtextEdtitorFoldingStrategy LocalFoldingStrategy
        {
            get { return foldingStrategy; }
            set { foldingStrategy = value; }
        }

        public void StartOutlining()
        {
            LocalFoldingManager = FoldingManager.Install(TextArea);

            LocalFoldingStrategy.UpdateFoldings(LocalFoldingManager, this.Document);
        }

        public void StopOutlining()
        {
            FoldingManager.Uninstall(LocalFoldingManager);
        }

        /// <summary>
        /// Recomputes all foldings from the whole document on every change; before StartOutlining
        /// the manager is null and nothing happens.
        /// </summary>
        private void SyVarEditor_TextChanged(object sender, EventArgs e)
        {
            if ((LocalFoldingStrategy != null) && (LocalFoldingManager != null))
            {
                LocalFoldingStrategy.UpdateFoldings(LocalFoldingManager, this.Document);
            }
        }

        /// <summary>
        /// Converts any mix of line endings to CRLF. "a\r\nb\nc" first becomes "a\nb\nc", then
        /// "a\r\nb\r\nc"; a lone "\r" is dropped rather than converted.
        /// </summary>
        public void SetText(string text)
        {
            string normalizedText = text.Replace("\r", "");

            // Hack: Der Editor fügt immer einen Zeilenumbruch ein beim setzen von Text
            this.Text = normalizedText.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Prefixes CRLF so the appended text starts on a new line, matching the endings SetText
        /// produces.
        /// </summary>
        public void AppendDeclText(string text)
        {
            this.AppendText("\r\n" + text);
        }

        /// <summary>
        /// Strips every trailing CR and LF, so "x\r\n\r\n" comes back as "x"; trailing blank lines
        /// do not survive a GetText/SetText round trip.
        /// </summary>
        public string GetText()
        {
            return this.Text.TrimEnd('\n', '\r');
        }

        /// <summary>
        /// ScrollToOffset 
        /// </summary>
        public void ScrollToOffset(int offset)
        {
            // A negative offset only clears the line marker, without scrolling or moving the
            // caret.
            if (offset < 0)
            {
                lineMarker.CurrentLineOffset = -1;
                this.TextArea.TextView.Redraw();
                return;
            }

            // The offset must lie within the document; an out-of-range value is not caught here,
            // unlike in MarkError.
            DocumentLine line = this.Document.GetLineByOffset(offset);

            this.ScrollToLine(line.LineNumber);

            this.Select(offset, 0);

            // Marks the whole line containing the offset in light gray, distinct from the yellow
            // error mark; Redraw makes the marker change visible at once.
            lineMarker.CurrentLineOffset = line.Offset;
            lineMarker.HighlightColor = Brushes.LightGray;
            this.TextArea.TextView.Redraw();
        }

        /// <summary>
        /// MarkError 
        /// </summary>
        public void MarkError(int line, int column)
        {
            try
            {
                int offset;
                // Any ArgumentOutOfRangeException from these lookups is swallowed by the catch
                // below, leaving caret, scroll position and marker as they were.
                offset = this.Document.GetOffset(line, column);

                DocumentLine l = this.Document.GetLineByOffset(offset);

                this.ScrollToLine(l.LineNumber);

                this.Select(offset, 0);

                lineMarker.CurrentLineOffset = l.Offset;
                lineMarker.HighlightColor = Brushes.Yellow;
                this.TextArea.TextView.Redraw();
            }
            catch (System.ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// ClearErrorHighlighting 
        /// </summary>
        public void ClearErrorHighlighting()
        {
            lineMarker.CurrentLineOffset = -1;
            this.TextArea.TextView.Redraw();
        }

        /// <summary>
        /// GetNumberOfLines 
        /// </summary>
        public int GetNumberOfLines()
        {
            return this.Document.LineCount;
        }

        /// <summary>
        /// Find 
        /// </summary>
        public void Find()
        {
            // Find and FindReplace differ only in this flag; both reopen the same panel.
            sp.IsReplaceMode = false;
            sp.Open();

            // Refocus the text-box when opening because otherwise focus
            // is stuck in the close button and hitting Enter closes the search panel.
            sp.Dispatcher.BeginInvoke(
              System.Windows.Threading.DispatcherPriority.Input,
              new Action(sp.Reactivate));
        }

        public void FindReplace()
        {
            sp.IsReplaceMode = true;
            sp.Open();

            // Refocus the text-box when opening because otherwise focus
            // is stuck in the close button and hitting Enter closes the search panel.
            sp.Dispatcher.BeginInvoke(
              System.Windows.Threading.DispatcherPriority.Input,
              new Action(sp.Reactivate));
        }

        /// <summary>
        /// Paste 
        /// </summary>
        public new void Paste()
        {
            // Entscheiden ob Clipboard auf Editor anwenden oder ob Suchstring-/Ersetzungsstring
            // paste angewendet werden soll
            if (sp != null)
            {
                // Because this method is declared with new, the routing applies only to calls made
                // through a SyVarEditor reference. A call through a TextEditor reference goes
                // straight to the editor. The focused search box wins, then the focused replace
                // box, otherwise the editor.
                if (sp.SearchTextBox != null)
                {
                    if (sp.SearchTextBox.IsFocused)
                    {
                        sp.SearchTextBox.Paste();
                        return;
                    }
                }
                if (sp.ReplaceTextBox != null)
                {
                    if (sp.ReplaceTextBox.IsFocused)
                    {
                        sp.ReplaceTextBox.Paste();
                        return;
                    }
                }
            }

            base.Paste();
            return;
        }

        /// <summary>
        /// Copy 
        /// </summary>
        public new void Copy()
        {
            // Entscheiden ob Clipboard auf Editor anwenden oder ob Suchstring-/Ersetzungsstring
            // copy angewendet werden soll
            if (sp != null)
            {
                // Same focus routing as Paste: a focused search or replace box takes the copy,
                // otherwise the editor does.
                if (sp.SearchTextBox != null)
                {
                    if (sp.SearchTextBox.IsFocused)
                    {
                        sp.SearchTextBox.Copy();
                        return;
                    }
                }
                if (sp.ReplaceTextBox != null)
                {
                    if (sp.ReplaceTextBox.IsFocused)
                    {
                        sp.ReplaceTextBox.Copy();
                        return;
                    }
                }
            }

            base.Copy();
        }

        /// <summary>
        /// Cut 
        /// </summary>
        public new void Cut()
        {
            // Entscheiden ob Clipboard auf Editor anwenden oder ob Suchstring-/Ersetzungsstring
            // cut angewendet werden soll
            if (sp != null)
            {
                // As in Paste and Copy, the search boxes take the cut only while they hold focus.
                if (sp.SearchTextBox != null)
                {
                    if (sp.SearchTextBox.IsFocused)
                    {
                        sp.SearchTextBox.Cut();
                        return;
                    }
                }
                if (sp.ReplaceTextBox != null)
                {
                    if (sp.ReplaceTextBox.IsFocused)
                    {
                        sp.ReplaceTextBox.Cut();
                        return;
                    }
                }
            }

            base.Cut();
        }


        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);

            // Setzt beim Auslösen des Kontextmenüs den Cursor an die Klickposition, sofern nichts selektiert ist
            TextViewPosition? clickPosition = this.GetPositionFromPoint(new Point(e.CursorLeft, e.CursorTop));
            // GetPositionFromPoint yields no value when the click falls outside the text, and then
            // the caret stays where it was.
            if (clickPosition.HasValue)
            {
                // An existing selection is kept so that Cut and Copy from the menu act on it;
                // otherwise the caret moves to the clicked spot.
                if (TextArea.Selection.Length == 0)
                {
                    int offset = Document.GetOffset(clickPosition.Value.Line, clickPosition.Value.Column);
                    this.Select(offset, 0);
                }
            }

            if (this.ContextMenu != null)
            {
                // The menu is opened explicitly and anchored to the editor itself.
                this.ContextMenu.PlacementTarget = this;
                this.ContextMenu.IsOpen = true;
            }
        }

        private void miInsertFUB_Click(object sender, RoutedEventArgs e)
        {
            // Raises the event with no arguments; with no subscribers the click does nothing.
            if (InsertFUBRequested != null)
                InsertFUBRequested();
        }

        private void miInsertElemenDT_Click(object sender, RoutedEventArgs e)
        {
            // Same as miInsertFUB_Click, for the elementary data type item.
            if (InsertElementaryDTRequested != null)
                InsertElementaryDTRequested();
        }

        private void miInsertDefinedDT_Click(object sender, RoutedEventArgs e)
        {
            // Same as miInsertFUB_Click, for the defined data type item.
            if (InsertDefinedDTRequested != null)
                InsertDefinedDTRequested();
        }

        /// <summary>
        /// InsertFUBRequested 
        /// </summary>
        public event InsertFUBRequestedEventHandler InsertFUBRequested;

        /// <summary>
        /// InsertElementaryDTRequested 
        /// </summary>
        public event InsertElementaryDataTypeRequestedEventHandler InsertElementaryDTRequested;

        /// <summary>
        /// InsertDefinedDTRequested 
        /// </summary>
        public event InsertDefinedDataTypeRequestedEventHandler InsertDefinedDTRequested;

        /// <summary>
        /// InsertText 
        /// </summary>
        public void InsertText(string text2insert)
        {
            // Inserts after the selected text rather than replacing it; with no selection this is
            // at SelectionStart.
            this.TextArea.Document.Insert(this.SelectionStart + this.SelectionLength, text2insert);
        }

        /// <summary>
        /// Runs after Return is released: the caret line is the freshly created line, and the line
        /// above decides whether it is indented.
        /// </summary>
        protected void CheckAutoIndent()
        {
            // Prüft anhand der vorherigen Zeile ob die aktuelle Zeile eingerückt werden muss
            DocumentLine actualLine;
            DocumentLine previousLine;

            actualLine = this.Document.GetLineByOffset(this.CaretOffset);

            if (actualLine.LineNumber > 1)
            {
                previousLine = this.Document.GetLineByNumber(actualLine.LineNumber - 1);

                string prevLineText;
                prevLineText = this.Document.GetText(previousLine.Offset, previousLine.Length);
                prevLineText = prevLineText.ToUpper();
                // Uppercasing makes the keyword tests case-insensitive. The trimmed text is used
                // for the tests, and its position inside prevLineText gives the leading whitespace
                // to copy.
                string prevLineTextTrimmed = prevLineText.Trim('\t', ' ');

                // Any line starting with VAR counts, so VAR_INPUT, VAR_GLOBAL and similar headers
                // also indent the next line.
                bool lnToIndent1 = prevLineTextTrimmed.StartsWith("VAR");
                bool lnToIndent2 = prevLineTextTrimmed.StartsWith("TYPE");
                // A struct start is any line whose whitespace-free text contains ":STRUCT" and
                // does not also close with END_STRUCT, e.g. "Point : STRUCT".
                bool lnToIndent3 = prevLineTextTrimmed.Replace(" ", "").Replace("\t", "").Contains(":STRUCT") && !prevLineTextTrimmed.Contains("END_STRUCT");

                // Example: a previous line of two spaces plus "VAR_INPUT" and a current line "x :
                // INT;" give two spaces, a tab, then "x : INT;", i.e. the previous indentation
                // plus one tab.
                if (lnToIndent1 || lnToIndent2 || lnToIndent3)
                {
                    // "Kopiermethode" gewählt, da ansonsten Element nicht indent sondern Elementvorhergehende Tabs gelöscht werden
                    string curLineText
                         = prevLineText.Substring(0, prevLineText.IndexOf(prevLineTextTrimmed)) + "\t" + this.Document.GetText(actualLine.Offset, actualLine.Length).Trim('\t', ' ');

                    // The whole current line is replaced by the indentation followed by its own
                    // text, as the ST editor does.
                    this.TextArea.Document.Replace(actualLine.Offset, actualLine.Length, curLineText);
                }
            }
        }

        private void TextArea_KeyUp(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            {
                this.CheckAutoIndent();
            }

            // Releasing Left Alt returns keyboard focus to the editor.
            if (Key.LeftAlt == e.Key)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Shows the settings dialog modally; nothing here reapplies font or colors to this editor,
        /// which reads them only in its constructor.
        /// </summary>
        public void ConfigureFontAndColor()
        {
            EditorConfigWindow configWn = new EditorConfigWindow();
            configWn.ShowDialog();
        }

        public void GoOnline()
        {
            // The online background comes from the Background setting, default Beige; a string
            // ColorConverter cannot parse throws here. Read-only blocks editing while online.
            this.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString((string)BaseEditor.GetSetting("Background", "Beige")));
            this.IsReadOnly = true;
        }

        public void GoOffline()
        {
            // Offline always restores a white background and editing, regardless of the background
            // setting.
            this.Background = System.Windows.Media.Brushes.White;
            this.IsReadOnly = false;
        }

    }

    /// <summary>
    /// Froziert kleinen Ausschnitt von CARP_CatalogCodegen, da sonst abhängigkeitsproblem mit Antlr
    /// </summary>
    public class FBCatalogCodeGenSyVarEd
    {
        /// <summary>
        /// Number copied from the editor at construction; OnPaste creates a new generator for each
        /// drop.
        /// </summary>
        long tempInstanceCounter;
        const string tempInstancePrefix = "inst";

        public FBCatalogCodeGenSyVarEd(long counter)
        {
            this.tempInstanceCounter = counter;
        }

        string GetATemporyInstance()
        {
            // E.g. counter 7 gives "inst7".
            return tempInstancePrefix + tempInstanceCounter;
        }

        /// <summary>
        /// GenerateCode 
        /// </summary>
        public string GenerateCode(string text_i)
        {
            AntlrInputStream inputStream;

            inputStream = new AntlrInputStream(text_i);
            PrototypeLexer lexer = new PrototypeLexer(inputStream);
            CommonTokenStream commonTokenStream = new CommonTokenStream(lexer);
            PrototypeParser parser = new PrototypeParser(commonTokenStream);

            // Parses the dropped text as a single pou; the visitor collects the result into
            // parsedPT.
            PrototypeParser.PouContext pouContext = parser.pou();

            PrototypeVisitor visitor = new PrototypeVisitor();

            visitor.Visit(pouContext);
            Prototype pt = visitor.parsedPT;

            string prototypeCode = "";

            // Functions produce no code, which makes OnPaste cancel the drop; variable text is
            // returned unchanged; any other PouType value also yields an empty string.
            switch (pt.PouType)
            {
                case POUTYPE.Function:
                    prototypeCode = ""; // Funktionen dürfen nicht instanziert werden
                    break;
                case POUTYPE.FunctionBlock:
                    prototypeCode = GenerateFunctionBlockCode(pt);
                    break;
                case POUTYPE.Variables:
                    prototypeCode = text_i;
                    break;
            }

            return prototypeCode;
        }

        private string GenerateFunctionBlockCode(Prototype pt)
        {
            // E.g. a block named TON with counter 2 gives "inst2 : TON;".
            return GetATemporyInstance() + " : " + pt.Name + ";";
        }
    }// class FBCatalogCodeGenSyVarEd





}
