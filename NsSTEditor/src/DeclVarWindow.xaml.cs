/*
 * A dialog that turns the user's input into a single-variable declaration block for a POU. The
 * constructor offers the scopes that fit the POU type and the data types supplied by the caller.
 * bnOK_Click checks the input and builds the text into declCode. It then sets DialogResult to
 * true, so the caller reads DeclCode only after ShowDialog returns true. Cancel closes the dialog
 * without touching declCode, which is still "" in a new window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;

using System.Resources;
using System.Reflection;

namespace NsSTEditor
{
    /// <summary>
    /// Interaction logic for DeclVarWindow.xaml
    /// </summary>
    public partial class DeclVarWindow : Window
    {
        public string DeclCode
        {
            get { return declCode; }
            set { declCode = value; }
        }
        private string declCode = "";

        /// <summary>
        /// Scope choices: VAR always; Program adds VAR_GLOBAL and VAR_EXTERNAL; Function adds
        /// VAR_INPUT; FunctionBlock adds VAR_INPUT, VAR_IN_OUT, VAR_OUTPUT and VAR_EXTERNAL; any
        /// other POU type gets only VAR.
        /// </summary>
        public DeclVarWindow(string varToDeclare, POUTYPE pt, string[] knownDataTypes)
        {
            InitializeComponent();
            tbName.Text = varToDeclare;

            // add know scopes
            cbScope.Items.Add("VAR");
            if (pt == POUTYPE.Program)
            {
                cbScope.Items.Add("VAR_GLOBAL");
            }
            if (pt == POUTYPE.Function || pt == POUTYPE.FunctionBlock)
            {
                cbScope.Items.Add("VAR_INPUT");
            }
            if (pt == POUTYPE.FunctionBlock)
            {
                cbScope.Items.Add("VAR_IN_OUT");
                cbScope.Items.Add("VAR_OUTPUT");
            }
            if (pt == POUTYPE.Program || pt == POUTYPE.FunctionBlock)
            {
                cbScope.Items.Add("VAR_EXTERNAL");
            }

            foreach (string val in knownDataTypes)
            {
                cbDataType.Items.Add(val);
            }

            // Selects BOOL only if the caller's list contains that entry.
            cbDataType.SelectedItem = "BOOL";
            // Index 0 is always VAR, because it is the first scope added for every POU type.
            cbScope.SelectedIndex = 0;

            ResourceManager rm = new ResourceManager("NsSTEditor.STStringTable", Assembly.GetExecutingAssembly());
            this.Title = rm.GetString("CONTEXT_DECLARE_VAR");
        }

        // cancel
        private void bnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        // OK
        private void bnOK_Click(object sender, RoutedEventArgs e)
        {
            declCode = "";

            string varName = tbName.Text;
            string dataType = cbDataType.Text;
            string comment = tbComment.Text;
            string initVal = tbInitVal.Text;
            string address = tbAddress.Text;
            string scope = cbScope.Text;

            // An empty name or data type shows a message and returns with declCode empty and the
            // dialog still open.
            if (varName.Length == 0 || dataType.Length == 0)
            {
                System.Windows.MessageBox.Show("No valid data type! ToDo: resource string, different text!?");
                return;
            }

            // Example: name x, address IX0.0, type INT, initial value 5, comment flag, scope VAR
            // with only Retain checked gives "VAR RETAIN\nx AT %IX0.0 : INT := 5;(* flag
            // *)\nEND_VAR".
            declCode = varName;

            if (0 < address.Length)
            {
                // OPC Location, fb address or vdd/sdd-address
                declCode += " AT %" + address;
            }
            declCode += " : " + dataType;

            if (0 < initVal.Length)
            {
                declCode += " := " + initVal;
            }
            declCode += ";";

            if (0 < comment.Length)
            {
                // A comment containing a line break goes on its own line before the declaration; a
                // one-line comment is appended directly after the semicolon with no space.
                if (-1 != comment.IndexOf("\n"))
                {
                    // choose linecomment for multiline comments
                    declCode = "(* " + comment + " *)\n" + declCode;
                }
                else
                {
                    declCode = declCode + "(* " + comment + " *)";
                }
            }

            // Qualifiers are appended in a fixed order: CONSTANT, then OPC, then RETAIN.
            if (chbConst.IsChecked.Value) scope = scope + " CONSTANT";
            if (chbOPC.IsChecked.Value) scope = scope + " OPC";
            if (chbRetain.IsChecked.Value) scope = scope + " RETAIN";

            // Wrapping is done last, so any comment placed above the declaration still ends up
            // inside the scope block.
            declCode = scope + "\n" + declCode + "\nEND_VAR";

            DialogResult = true;
            this.Close();
        }
    }
}
