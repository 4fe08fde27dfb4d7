/*
 * Code-behind for a user control that scrolls the effectScroll viewer back to its start whenever
 * its data context changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for EffectView.xaml
    /// </summary>
    public partial class EffectView : UserControl
    {
        public EffectView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Without this reset, newly bound content would open at the previous scroll offset.
            this.effectScroll.ScrollToHome();
        }
    }
}
