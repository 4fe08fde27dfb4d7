using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



using jalvolio.Cec.ViewModel;


namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for AllCausesView.xaml
    /// </summary>
    public partial class AllCausesView : UserControl
    {
        public AllCausesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marking the wheel event handled stops the grid from scrolling itself, so the wheel never
        /// scrolls this grid.
        /// </summary>
        private void CauseGrid_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Selecting a cause, by click or by the controller setting SelectedIndex, opens it for editing.
        /// </summary>
        private void CauseGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllCausesViewModel vm = this.DataContext as AllCausesViewModel;
            if (vm != null && vm.EditCauseCommand.CanExecute(null))
            {
                vm.EditCauseCommand.Execute(null);
            }
        }
    }
}
