using System.Windows.Controls;
using jalvolio.Cec.ViewModel;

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

        /// <summary>
        /// Selecting an effect, by click or by the controller setting SelectedIndex, opens it for editing.
        /// </summary>
        private void EffectGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllEffectsViewModel vm = this.DataContext as AllEffectsViewModel;
            if (vm != null && vm.EditEffectCommand.CanExecute(null))
            {
                vm.EditEffectCommand.Execute(null);
            }
        }
    }
}
