/*
 * Scrolls the cause panel back to the top whenever the control's data context changes, so a newly
 * shown cause opens at its start.
 */
using System.Windows;
using System.Windows.Controls;


using jalvolio.Cec.ViewModel;


namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for CauseView.xaml
    /// </summary>
    public partial class CauseView : UserControl
    {
        public CauseView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            causeScroll.ScrollToHome();
        }
    }
}
