// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the search commands that a search panel binds (find next/previous, close).
using System.Windows.Input;

namespace ICSharpCode.AvalonEdit.Search
{
    public static class SearchCommands
    {
        public static readonly RoutedCommand FindNext = new RoutedCommand("FindNext", typeof(SearchCommands), new InputGestureCollection { new KeyGesture(Key.F3) });
        public static readonly RoutedCommand FindPrevious = new RoutedCommand("FindPrevious", typeof(SearchCommands), new InputGestureCollection { new KeyGesture(Key.F3, ModifierKeys.Shift) });
        public static readonly RoutedCommand CloseSearchPanel = new RoutedCommand("CloseSearchPanel", typeof(SearchCommands), new InputGestureCollection { new KeyGesture(Key.Escape) });
    }
}
