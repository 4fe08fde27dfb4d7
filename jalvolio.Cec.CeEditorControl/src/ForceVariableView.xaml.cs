/*
 * Loads a user control defined entirely in XAML; the code-behind adds nothing beyond building its
 * elements.
 */
using System.Windows;
using System.Windows.Controls;



namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for ForceVariableView.xaml
    /// </summary>
    public partial class ForceVariableView : UserControl
    {
        public ForceVariableView()
        {
            InitializeComponent();
        }


    }
}
