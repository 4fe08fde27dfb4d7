using System.Windows;
using System.Windows.Controls;
using jalvolio.Cec.ViewModel;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for AllIecVarView.xaml
    /// </summary>
    public partial class AllIecVarView : UserControl
    {
        /// <summary>
        /// Editor for controller variables: an input row above a grid, with Accept and Cancel.
        /// </summary>
        public AllIecVarView()
        {
            InitializeComponent();
        }
    }
}
