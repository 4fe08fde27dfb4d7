/*
 * Edits the editor's font, background color and per-style highlighting colors. The list box items
 * are the XmlElements held by the xmlData provider, whose document is the ST syntax definition
 * read from an embedded resource. Color changes are written straight into those elements'
 * foreground attributes, and font changes exist only on the preview textBlock. Nothing is
 * persisted until button2_Click writes everything through BaseEditor.SaveSetting. button3_Click
 * closes the window and drops all edits.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace NsSTEditor
{
    /// <summary>
    /// Interaction logic for EditorConfigWindow.xaml
    /// </summary>
    public partial class EditorConfigWindow : Window
    {
        /// <summary>
        /// Looked up on every access, so replacing its Document in loadConfigurationXml changes
        /// what every binding to this resource shows.
        /// </summary>
        System.Windows.Data.XmlDataProvider xmlData { get { return (System.Windows.Data.XmlDataProvider)FindResource("xmlData"); } }

        public EditorConfigWindow()
        {
            InitializeComponent();
            // Must run before the query below, because it is what sets xmlData.Document.
            this.loadConfigurationXml();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlData.Document.NameTable);
            nsmgr.AddNamespace("p", "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008");
            foreach (XmlElement el in xmlData.Document.SelectNodes("/p:*/p:Color", nsmgr))
            {
                // Each Color's foreground is replaced by the saved setting named after it, or by
                // an empty string when no such setting exists.
                el.SetAttribute("foreground", (string)BaseEditor.GetSetting(el.GetAttribute("name"), ""));
            }

            // The index i is a position in the list of Colors properties, so this relies on
            // comboBox1 listing those properties in the same order; the selected item is later
            // read back as a PropertyInfo. If no name matches, the selection is left as it is.
            System.Reflection.PropertyInfo[] colors = typeof(Colors).GetProperties();
            int i = 0;
            foreach (System.Reflection.PropertyInfo item in colors)
            {
                if (item.Name == (string)BaseEditor.GetSetting("Background", "Beige"))
                {
                    this.comboBox1.SelectedIndex = i;
                    break;
                }
                i++;
            }
            label3.Content = BaseEditor.GetSetting("Fontfamily", "Courier New");
            label5.Content = BaseEditor.GetSetting("Fontsize", 13);
            textBlock.FontFamily = new FontFamily((string)BaseEditor.GetSetting("Fontfamily", "Courier New"));
            // Fontsize is read with an int cast; the save handler stores it as an int.
            textBlock.FontSize = (int)BaseEditor.GetSetting("Fontsize", 13);
            textBlock.FontWeight = (BaseEditor.GetSetting("Bold", "False").Equals("True")) ? FontWeights.Bold : FontWeights.Regular;
            textBlock.FontStyle = (BaseEditor.GetSetting("Italic", "False").Equals("True")) ? FontStyles.Italic : FontStyles.Normal;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog foDlg = new System.Windows.Forms.FontDialog();
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            // The starting style is Regular, which is zero, so the XOR simply sets the Bold or
            // Italic flag.
            if (BaseEditor.GetSetting("Bold", "False").Equals("True")) style ^= System.Drawing.FontStyle.Bold;
            if (BaseEditor.GetSetting("Italic", "False").Equals("True")) style ^= System.Drawing.FontStyle.Italic;
            // The font dialog is seeded from the saved settings, not from the current preview, so
            // a choice made earlier but not yet saved is not shown when the dialog reopens.
            foDlg.Font = new System.Drawing.Font(new System.Drawing.FontFamily((string)BaseEditor.GetSetting("Fontfamily", "Courier New")), (int)BaseEditor.GetSetting("Fontsize", 13), style);

            var res = foDlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                label3.Content = foDlg.Font.Name;
                label5.Content = foDlg.Font.Size;
                textBlock.FontFamily = new FontFamily(foDlg.Font.Name);
                textBlock.FontSize = foDlg.Font.Size;
                textBlock.FontWeight = (foDlg.Font.Bold) ? FontWeights.Bold : FontWeights.Regular;
                textBlock.FontStyle = (foDlg.Font.Italic) ? FontStyles.Italic : FontStyles.Normal;
                // Underline and strikeout only change the preview; the save handler stores no text
                // decorations.
                TextDecorationCollection D = new TextDecorationCollection();
                if (foDlg.Font.Underline) D.Add(TextDecorations.Underline);
                if (foDlg.Font.Strikeout) D.Add(TextDecorations.Strikethrough);
                textBlock.TextDecorations = D;
            }
        }

        /// <summary>
        /// Moves comboBox to the color stored in the selected style's foreground attribute, matched
        /// by Colors property name.
        /// </summary>
        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listBox.SelectedItem == null) return;

            //change the color in the comboBox to fit the style chosen
            string color = ((XmlElement)listBox.SelectedItem).GetAttribute("foreground");

            System.Reflection.PropertyInfo[] _Colors = typeof(Colors).GetProperties();
            int i = 0;
            foreach (System.Reflection.PropertyInfo item in _Colors)
            {
                if (item.Name == color)
                {
                    this.comboBox.SelectedIndex = i;
                    return;
                }
                i++;
            }
            // A foreground that is not a Colors property name, or is empty, clears the selection.
            // The resulting comboBox_SelectionChanged call sees a null item and does nothing.
            this.comboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Writes the chosen color name, for example "Red", into the selected style element, where
        /// it stays until saving, and previews it through ColorConverter.
        /// </summary>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox.SelectedItem != null && listBox.SelectedItem != null)
            {
                XmlElement el = (XmlElement)listBox.SelectedItem;
                el.SetAttribute("foreground", ((System.Reflection.PropertyInfo)comboBox.SelectedItem).Name);
                ((TextBlock)textBlock).Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(el.GetAttribute("foreground")));
            }
        }

        /// <summary>
        /// Persists the font family, the size as an int, bold and italic as bools, and the
        /// background as a Colors property name. It then stores each style's foreground under that
        /// style's name attribute.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            BaseEditor.SaveSetting("Fontfamily", new FontFamilyConverter().ConvertToString(textBlock.FontFamily));
            BaseEditor.SaveSetting("Fontsize", (int)textBlock.FontSize);
            BaseEditor.SaveSetting("Bold", textBlock.FontWeight.Equals(FontWeights.Bold));
            BaseEditor.SaveSetting("Italic", textBlock.FontStyle.Equals(FontStyles.Italic));
            BaseEditor.SaveSetting("Background", ((System.Reflection.PropertyInfo)comboBox1.SelectedItem).Name);

            foreach (XmlElement xml in (System.Collections.ICollection)listBox.ItemsSource)
                BaseEditor.SaveSetting(xml.GetAttribute("name"), xml.GetAttribute("foreground"));

            this.Close();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Restores the defaults in the UI only: reloading the embedded definition resets every
        /// style color to its file value. Nothing is saved until button2_Click.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            //load everything in code to be sure
            this.loadConfigurationXml();
            label3.Content = "Courier New";
            label5.Content = 13;
            textBlock.FontFamily = new FontFamily("Courier New");
            textBlock.FontSize = 13;
            textBlock.FontWeight = FontWeights.Regular;
            textBlock.FontStyle = FontStyles.Normal;
            this.comboBox1.SelectedIndex = 5;
        }

        /// <summary>
        /// Builds a fresh XmlDocument from the embedded ST-Mode.xshd resource, so any color edits
        /// held in the previous document are discarded.
        /// </summary>
        private void loadConfigurationXml()
        {
            XmlDocument doc = new XmlDocument();
            using (Stream s = this.GetType().Assembly.GetManifestResourceStream("NsSTEditor.ST-Mode.xshd"))
            {
                doc.Load(s);
            }
            xmlData.Document = doc;
        }
    }
}
