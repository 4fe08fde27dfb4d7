/*
 * Code-behind for a user control that records, as a string, which of its two text boxes last
 * received keyboard focus. Each GotKeyboardFocus handler writes a fixed name into CurrentFocusId,
 * which outside code can read or overwrite.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace jalvolio.Cec.CeEditorControl
{
    /// <summary>
    /// Interaction logic for InformationView.xaml
    /// </summary>
    public partial class InformationView : UserControl
    {
        #region fields
        /// <summary>
        /// Starts null and holds the last name written by a focus handler or by the public setter.
        /// </summary>
        private string currentFocusId;
        #endregion

        #region properties
        public string CurrentFocusId
        {
            get
            {
                return currentFocusId;
            }
            set
            {
                this.currentFocusId = value;
            }
        }
        #endregion

        #region constructors and destructors

        public InformationView()
        {
            InitializeComponent();
        }

        #endregion

        #region event methods
        /// <summary>
        /// The name is a string literal, so renaming the text box leaves this stored value
        /// unchanged.
        /// </summary>
        private void txtProjectId_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.CurrentFocusId = "txtProjectId";
        }

        private void txtProjectName_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.CurrentFocusId = "txtProjectName";
        }
        #endregion
    }
}
