/*
 * Hosts the intersection grid and passes cell selection, with its event data, to the view model's
 * edit command. Wheel events are swallowed before the grid sees them, and left-button presses are
 * inspected in the preview phase, ahead of the grid's own handling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using jalvolio.Cec.ViewModel;

using Microsoft.Windows.Themes;

using System.Windows.Controls.Primitives;





namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for AllIntersectionsView.xaml
    /// </summary>
    public partial class AllIntersectionsView : UserControl
    {
        public AllIntersectionsView()
        {
            InitializeComponent();

            // Both handlers attach to preview (tunnelling) events, so they run before the grid and
            // its cells react.
            intersectionGrid.PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(IntersectionGrid_PreviewMouseWheel);
            intersectionGrid.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(IntersectionGrid_MouseLeftButtonDown);
        }

        private void IntersectionGrid_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Marking the wheel event handled keeps the grid from scrolling with the wheel.
            e.Handled = true;
        }

        private void IntersectionGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.OriginalSource is ScrollChrome)
                return;

            DependencyObject source = (DependencyObject)e.OriginalSource;
            while (source != null && !(source is DataGridCell) && !(source is DataGridColumnHeader))
            {
                source = System.Windows.Media.VisualTreeHelper.GetParent(source);
            }
        }

        /// <summary>
        /// A selected cell opens its intersection for editing; the command reads row and column from the event data.
        /// </summary>
        private void IntersectionGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            AllIntersectionsViewModel vm = this.intersectionGrid.DataContext as AllIntersectionsViewModel;
            // The view model is read from the grid's own data context, not from this control. If
            // there is none, or CanExecute rejects the event data, selection does nothing.
            if (vm != null && vm.EditIntersectionCommand.CanExecute(e))
            {
                vm.EditIntersectionCommand.Execute(e);
            }
        }
    }
}
