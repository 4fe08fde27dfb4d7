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
    }
}
