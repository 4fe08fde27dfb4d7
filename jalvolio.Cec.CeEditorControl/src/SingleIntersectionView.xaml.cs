/*
 * Code-behind for the SingleIntersectionView user control, which only loads its XAML-defined
 * layout.
 */
namespace jalvolio.Cec.CeEditorControl
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SingleIntersectionView.xaml
    /// </summary>
    public partial class SingleIntersectionView : UserControl
    {
        public SingleIntersectionView()
        {
            this.InitializeComponent();
        }
    }
}
