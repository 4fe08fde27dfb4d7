/*
 * Builds a user control whose content comes wholly from its XAML; the code adds no behaviour of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;



namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for CauseVariableView.xaml
    /// </summary>
    public partial class CauseVariableView : UserControl
    {
        public CauseVariableView()
        {
            InitializeComponent();
        }
    }
}
