using System.Windows;
using System.Windows.Controls;


using jalvolio.Cec.ViewModel;


namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for GroupView.xaml
    /// </summary>
    public partial class GroupView : UserControl
    {
        /// <summary>
        /// Group editor: group list on the left, name, description and cause/effect references on
        /// the right.
        /// </summary>
        public GroupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A selected group shows its assigned causes and effects.
        /// </summary>
        private void GroupGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllGroupsViewModel vm = this.DataContext as AllGroupsViewModel;
            if (vm != null && vm.ChangeGroupCommand.CanExecute(null))
            {
                vm.ChangeGroupCommand.Execute(null);
            }
        }
    }
}
