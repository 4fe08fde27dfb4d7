using System.Windows;
using System.Windows.Controls;
using jalvolio.Cec.ViewModel;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for AllOpcVarView.xaml
    /// </summary>
    public partial class AllOpcVarView : UserControl
    {
        /// <summary>
        /// Editor for OPC variables: one input box, a variable grid and Accept/Cancel.
        /// </summary>
        public AllOpcVarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A selected variable is copied into the input box for editing.
        /// </summary>
        private void OpcvarGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllOpcVariablesViewModel vm = this.DataContext as AllOpcVariablesViewModel;
            if (vm != null && vm.ChangeOpcVarCommand.CanExecute(null))
            {
                vm.ChangeOpcVarCommand.Execute(null);
            }
        }
    }
}
