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

        /// <summary>
        /// A selected variable is copied into the input row for editing.
        /// </summary>
        private void IecvarGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllIecVariablesViewModel vm = this.DataContext as AllIecVariablesViewModel;
            if (vm != null && vm.ChangeIecVarCommand.CanExecute(null))
            {
                vm.ChangeIecVarCommand.Execute(null);
            }
        }
    }
}
