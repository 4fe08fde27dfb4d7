/*
 * Builds a user control whose content comes wholly from its XAML; the code adds no behaviour of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

using jalvolio.Cec.ViewModel;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for OptionView.xaml
    /// </summary>
    public partial class OptionView : UserControl
    {
        public OptionView()
        {
            InitializeComponent();
        }


    }
}
