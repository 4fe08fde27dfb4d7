using System.Windows.Controls;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for AllEffectsView.xaml
    /// </summary>
    public partial class AllEffectsView : UserControl
    {
        public AllEffectsView()
        {
            InitializeComponent();
        }
    }
}
