using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Search;

namespace NsSTEditor
{
    /// <summary>
    /// Find/replace bar of the text editors. It sits in the text area's adorner layer
    /// (SearchReplacePanelAdorner); the replace row shows only in replace mode.
    /// </summary>
    public class SearchReplacePanel : UserControl
    {
        TextArea textArea;
        SearchReplacePanelAdorner adorner;
        StackPanel replaceRow;
        CheckBox matchCase;
        CheckBox wholeWords;
        CheckBox useRegex;
        CheckBox inSelection;
        bool isReplaceMode;
        bool isClosed = true;

        public TextBox SearchTextBox { get; private set; }

        public TextBox ReplaceTextBox { get; private set; }

        /// <summary>
        /// Shows or hides the replace row.
        /// </summary>
        public bool IsReplaceMode
        {
            get { return isReplaceMode; }
            set
            {
                isReplaceMode = value;
                replaceRow.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Private, so panels come only from Install, which sets textArea and adorner before any
        /// member uses them.
        /// </summary>
        SearchReplacePanel()
        {
            SearchTextBox = new TextBox { Width = 150, ToolTip = Properties.Resources.SearchText };
            ReplaceTextBox = new TextBox { Width = 150, ToolTip = Properties.Resources.ReplaceText };
            matchCase = new CheckBox { Content = Properties.Resources.MatchCaseText, Margin = new Thickness(3) };
            wholeWords = new CheckBox { Content = Properties.Resources.WholeWordsText, Margin = new Thickness(3) };
            useRegex = new CheckBox { Content = Properties.Resources.UseRegExText, Margin = new Thickness(3) };
            inSelection = new CheckBox { Content = Properties.Resources.ReplInSelText, Margin = new Thickness(3) };

            Button toggle = MakeButton("\u25BE", Properties.Resources.ToggleModeText, (s, e) => IsReplaceMode = !IsReplaceMode);
            StackPanel searchRow = new StackPanel { Orientation = Orientation.Horizontal };
            searchRow.Children.Add(toggle);
            searchRow.Children.Add(SearchTextBox);
            searchRow.Children.Add(MakeButton("\u25B2", Properties.Resources.FindPrevText, (s, e) => FindPrevious()));
            searchRow.Children.Add(MakeButton("\u25BC", Properties.Resources.FindNextText, (s, e) => FindNext()));
            searchRow.Children.Add(MakeButton("X", null, (s, e) => Close()));

            replaceRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(22, 2, 0, 0) };
            replaceRow.Children.Add(ReplaceTextBox);
            replaceRow.Children.Add(MakeButton(Properties.Resources.ReplaceNextText, null, (s, e) => ReplaceNext()));
            replaceRow.Children.Add(MakeButton(Properties.Resources.ReplaceAllText, null, (s, e) => ReplaceAll()));

            StackPanel options = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(22, 2, 0, 0) };
            options.Children.Add(matchCase);
            options.Children.Add(wholeWords);
            options.Children.Add(useRegex);
            options.Children.Add(inSelection);

            StackPanel rows = new StackPanel();
            rows.Children.Add(searchRow);
            rows.Children.Add(replaceRow);
            rows.Children.Add(options);

            Content = new Border
            {
                Child = rows,
                Background = SystemColors.ControlBrush,
                BorderBrush = Brushes.DarkGray,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(3)
            };
            HorizontalAlignment = HorizontalAlignment.Right;
            VerticalAlignment = VerticalAlignment.Top;
            Cursor = Cursors.Arrow;
            // The setter touches replaceRow, so this must come after that row is built.
            IsReplaceMode = false;

            SearchTextBox.KeyDown += SearchTextBox_KeyDown;
            ReplaceTextBox.KeyDown += SearchTextBox_KeyDown;
        }

        static Button MakeButton(string content, string toolTip, RoutedEventHandler click)
        {
            Button b = new Button { Content = content, ToolTip = toolTip, Margin = new Thickness(2, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0) };
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Creates the panel for a text area and binds find (Ctrl+F), replace (Ctrl+H), F3/Shift+F3,
        /// Esc, Alt+R and Alt+A to it.
        /// </summary>
        public static SearchReplacePanel Install(TextArea textArea)
        {
            if (textArea == null)
                throw new ArgumentNullException("textArea");
            SearchReplacePanel panel = new SearchReplacePanel();
            panel.textArea = textArea;
            panel.adorner = new SearchReplacePanelAdorner(textArea, panel);

            textArea.CommandBindings.Add(new CommandBinding(ApplicationCommands.Find, (s, e) => { panel.IsReplaceMode = false; panel.Open(); panel.Reactivate(); }));
            textArea.CommandBindings.Add(new CommandBinding(ApplicationCommands.Replace, (s, e) => { panel.IsReplaceMode = true; panel.Open(); panel.Reactivate(); }));
            textArea.InputBindings.Add(new KeyBinding(ApplicationCommands.Replace, Key.H, ModifierKeys.Control));
            textArea.CommandBindings.Add(new CommandBinding(SearchCommands.FindNext, (s, e) => panel.FindNext()));
            textArea.CommandBindings.Add(new CommandBinding(SearchCommands.FindPrevious, (s, e) => panel.FindPrevious()));
            // While the panel is closed the command cannot execute, so its key gesture is left to
            // other handlers.
            textArea.CommandBindings.Add(new CommandBinding(SearchCommands.CloseSearchPanel, (s, e) => panel.Close(), (s, e) => e.CanExecute = !panel.isClosed));
            textArea.CommandBindings.Add(new CommandBinding(SearchCommandsEx.ReplaceNext, (s, e) => panel.ReplaceNext(), (s, e) => e.CanExecute = !panel.isClosed && panel.IsReplaceMode));
            textArea.CommandBindings.Add(new CommandBinding(SearchCommandsEx.ReplaceAll, (s, e) => panel.ReplaceAll(), (s, e) => e.CanExecute = !panel.isClosed && panel.IsReplaceMode));
            return panel;
        }

        /// <summary>
        /// Shows the panel; the selected text (one line) becomes the search text.
        /// </summary>
        public void Open()
        {
            if (!textArea.Selection.IsEmpty)
            {
                string selected = textArea.Selection.GetText();
                // A selection spanning lines would not fit the one-line search box, so it is left
                // out.
                if (selected.IndexOf('\n') < 0 && selected.IndexOf('\r') < 0)
                    SearchTextBox.Text = selected;
            }
            // An open panel only takes the new search text. This check keeps the adorner from
            // being added twice.
            if (!isClosed)
                return;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(textArea);
            if (layer != null)
                layer.Add(adorner);
            isClosed = false;
        }

        public void Close()
        {
            if (isClosed)
                return;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(textArea);
            if (layer != null)
                layer.Remove(adorner);
            isClosed = true;
            // Closing hands the keyboard focus back to the editor.
            textArea.Focus();
        }

        /// <summary>
        /// Puts the focus into the search box with its text selected.
        /// </summary>
        public void Reactivate()
        {
            SearchTextBox.Focus();
            SearchTextBox.SelectAll();
        }

        void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (sender == ReplaceTextBox)
                    ReplaceNext();
                else if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) != 0)
                    FindPrevious();
                else
                    FindNext();
                // Marked handled so Enter and Esc do not also reach the editor.
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The search text as a regular expression with the chosen options, or null when empty or invalid.
        /// </summary>
        Regex CreateRegex()
        {
            string pattern = SearchTextBox.Text;
            if (pattern.Length == 0)
                return null;
            if (useRegex.IsChecked != true)
                pattern = Regex.Escape(pattern);
            if (wholeWords.IsChecked == true)
                pattern = @"\b" + pattern + @"\b";
            // Multiline makes ^ and $ match at every line start and end, not only at the text
            // ends.
            RegexOptions options = RegexOptions.Multiline | (matchCase.IsChecked == true ? RegexOptions.None : RegexOptions.IgnoreCase);
            try
            {
                return new Regex(pattern, options);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        void SelectMatch(Match m)
        {
            textArea.Selection = Selection.Create(textArea, m.Index, m.Index + m.Length);
            // The caret goes to the match end, so a search from the caret continues behind this
            // match.
            textArea.Caret.Offset = m.Index + m.Length;
            textArea.TextView.ScrollToLine(textArea.Document.GetLineByOffset(m.Index).LineNumber);
        }

        /// <summary>
        /// Selects the next match behind the selection, wrapping to the document start.
        /// </summary>
        public void FindNext()
        {
            Regex regex = CreateRegex();
            if (regex == null)
                return;
            string text = textArea.Document.Text;
            // Regex.Match throws when the start offset is beyond the input length, so the offset
            // is clamped.
            int start = Math.Min(textArea.Selection.IsEmpty ? textArea.Caret.Offset : textArea.Selection.EndOffset, text.Length);
            Match m = regex.Match(text, start);
            // When nothing is found from start, or the match is zero-length right at the end of a
            // non-empty selection, search again from offset 0.
            if (!m.Success || m.Length == 0 && m.Index == start && !textArea.Selection.IsEmpty)
                m = regex.Match(text, 0);
            if (m.Success)
                SelectMatch(m);
        }

        /// <summary>
        /// Selects the last match before the selection, wrapping to the document end.
        /// </summary>
        public void FindPrevious()
        {
            Regex regex = CreateRegex();
            if (regex == null)
                return;
            string text = textArea.Document.Text;
            int start = textArea.Selection.IsEmpty ? textArea.Caret.Offset : textArea.Selection.StartOffset;
            Match last = null;
            Match lastOverall = null;
            // Every call scans all matches of the whole document, since a regex here cannot search
            // backwards.
            for (Match m = regex.Match(text); m.Success; m = m.NextMatch())
            {
                // Only matches that end at or before start count. The second test also drops a
                // zero-length match lying exactly at start. When nothing qualifies, the last match
                // in the whole document is used, which wraps to the end.
                if (m.Index + m.Length <= start && m.Index < start)
                    last = m;
                lastOverall = m;
            }
            Match found = last ?? lastOverall;
            if (found != null)
                SelectMatch(found);
        }

        string Replacement(Match m)
        {
            // In regex mode the replace text is a substitution pattern, where $1 or ${name} insert
            // groups and $$ gives a literal dollar sign. Otherwise it is inserted as typed.
            return useRegex.IsChecked == true ? m.Result(ReplaceTextBox.Text) : ReplaceTextBox.Text;
        }

        /// <summary>
        /// Replaces the selection when it is a match, then selects the next match.
        /// </summary>
        public void ReplaceNext()
        {
            Regex regex = CreateRegex();
            if (regex == null || textArea.ReadOnly)
                return;
            if (!textArea.Selection.IsEmpty)
            {
                Match m = regex.Match(textArea.Selection.GetText());
                // The selection text is matched on its own, so its edges act as text start and end
                // for anchors and \b. It is replaced only when one match covers it completely from
                // its first character.
                if (m.Success && m.Index == 0 && m.Length == textArea.Selection.Length)
                    textArea.Selection.ReplaceSelectionWithText(Replacement(m));
            }
            FindNext();
        }

        /// <summary>
        /// Replaces every match in the document, or only in the selection when "Replace in selection" is checked.
        /// </summary>
        public void ReplaceAll()
        {
            Regex regex = CreateRegex();
            if (regex == null || textArea.ReadOnly)
                return;
            TextDocument document = textArea.Document;
            int start = 0;
            int end = document.TextLength;
            if (inSelection.IsChecked == true && !textArea.Selection.IsEmpty)
            {
                start = textArea.Selection.StartOffset;
                end = textArea.Selection.EndOffset;
            }
            string text = document.Text;
            // Cutting the text at end keeps matches from running past the selection. Passing start
            // as the begin offset instead of cutting there lets anchors and lookbehinds see the
            // preceding text, and it keeps match indexes equal to document offsets.
            MatchCollection matches = regex.Matches(text.Substring(0, end), start);
            // Go from the last match to the first so each replacement only shifts text behind the
            // matches still to do. For example, with matches at 2 and 5, replacing the one at 2 by
            // a text two characters longer first would move the other to 7.
            for (int i = matches.Count - 1; i >= 0; i--)
            {
                document.Replace(matches[i].Index, matches[i].Length, Replacement(matches[i]));
            }
        }
    }
}
