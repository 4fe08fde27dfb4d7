/*
 * Shows a search-and-replace panel on an AvalonEdit text area as an adorner's single visual child,
 * stretched over the adorner's arranged area, and defines routed Replace Next (Alt+R) and Replace
 * All (Alt+A) commands.
 */
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;

namespace NsSTEditor
{
	class SearchReplacePanelAdorner : Adorner
	{
		SearchReplacePanel _panel;

		public SearchReplacePanelAdorner(TextArea textArea, SearchReplacePanel panel) : base(textArea)
		{
			_panel = panel;
			// Registering the panel as a visual child lets WPF render it; VisualChildrenCount and
			// GetVisualChild must agree with this single child.
			AddVisualChild(panel);
		}

		protected override int VisualChildrenCount
		{
			get { return 1; }
		}

		protected override Visual GetVisualChild(int index)
		{
			if (index != 0)
				throw new ArgumentOutOfRangeException();
			return _panel;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_panel.Arrange(new Rect(new Point(0, 0), finalSize));
			// Reports the panel's rendered size rather than finalSize.
			return new Size(_panel.ActualWidth, _panel.ActualHeight);
		}



	}

    public static class SearchCommandsEx
    {
        public static readonly RoutedCommand ReplaceNext = new RoutedCommand("ReplaceNext", typeof(SearchReplacePanel), new InputGestureCollection { new KeyGesture(Key.R, ModifierKeys.Alt) });
        public static readonly RoutedCommand ReplaceAll = new RoutedCommand("ReplaceAll", typeof(SearchReplacePanel), new InputGestureCollection { new KeyGesture(Key.A, ModifierKeys.Alt) });
        
    }
}
