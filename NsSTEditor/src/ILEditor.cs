/*
 * An IL editor control based on BaseEditor. Its highlighting comes from the embedded IL-Mode.xshd
 * definition, with any saved per-style color overrides applied. Text dragged in is converted from
 * a structured-text prototype into IL by FBCatalogCodeGenIL before it is inserted. Folding uses
 * ILFoldingStrategy, which is set before outlining starts.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Xml;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;

using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Rendering;

namespace NsSTEditor
{
    public class ILEditor : BaseEditor
    {
        /// <summary>
        /// Advanced after every drop that reaches code generation, so successive dropped function
        /// blocks get inst0, inst1 and so on within one editor.
        /// </summary>
        private long tempInstanceCounter;

        public ILEditor()
        {         
            XmlDocument doc = new XmlDocument();
            using (Stream s = this.GetType().Assembly.GetManifestResourceStream("NsSTEditor.IL-Mode.xshd"))
            {
                doc.Load(s);
            }

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("p", "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008");
            foreach (XmlElement el in doc.SelectNodes("/p:*/p:Color", nsmgr))
            {
                string color = (string)BaseEditor.GetSetting(el.GetAttribute("name"), "");
                // An empty or missing setting keeps the file's own color.
                if (color.Length > 0)
                {
                    el.SetAttribute("foreground", color);
                }
            }

            // The edited document is saved to memory and rewound to position 0 so the XmlReader
            // reads it from the start.
            MemoryStream ms = new MemoryStream();


            doc.Save(ms);
            ms.Flush();
            ms.Position = 0;

            using (XmlReader reader = new XmlTextReader(ms))
            {
                SyntaxHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
            }

            DataObject.AddPastingHandler(this, OnPaste);

            tempInstanceCounter = 0;
            LocalFoldingStrategy = new ILFoldingStrategy();
            StartOutlining();
        }

        /// <summary>
        /// Called when the user pastes the text.
        /// </summary>
        public void OnPaste(object sender, DataObjectPastingEventArgs e)
        {

            //only pasting text. Custom drop handling from treeviews
            //does not work if the text is already in

            if (!e.IsDragDrop)
                return;

            // check, whether the pasted test contains
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                // A drop without Unicode text is left to the default handling.
                return;
            }

            string dropedSTprototype = (string)e.SourceDataObject.GetData(DataFormats.UnicodeText);

            // very simple hack. We assume, that the droped variable section is never commented!
            var varBeginIndex = dropedSTprototype.IndexOf("VAR_EXT");
            // Only the first "(*" and the first "*)" are found; they are updated after each
            // removal.
            var commentStartIndex = dropedSTprototype.IndexOf("(*");
            var commentEndIndex = dropedSTprototype.IndexOf("*)");

            // variable section
            if (varBeginIndex > -1)
            {
                // Only when "VAR_EXT" occurs, each pass removes the text from the first "(*"
                // through the first "*)", including its two characters. Example: "(* a
                // *)VAR_EXTERNAL" has its comment from 0 to 5 removed, length 7, which leaves
                // "VAR_EXTERNAL". The loop stops when either marker is missing or the first "*)"
                // comes before the first "(*".
                while (commentStartIndex > -1 && commentEndIndex > -1 && commentEndIndex > commentStartIndex)
                {
                    // remove first comment block
                    dropedSTprototype = dropedSTprototype.Remove(commentStartIndex, commentEndIndex - commentStartIndex + 2);

                    // repeat until varBeginIndex > commentEndIndex
                    commentStartIndex = dropedSTprototype.IndexOf("(*");
                    commentEndIndex = dropedSTprototype.IndexOf("*)");
                }
            }

            // Post-increment passes the current number and then advances the editor's counter.
            FBCatalogCodeGenIL CCGen = new FBCatalogCodeGenIL(tempInstanceCounter++);
            string generatedCode = CCGen.GenerateCode(dropedSTprototype);

            // Empty output, for example from an unsupported POU type, leaves the dropped text
            // unchanged.
            if (generatedCode.Length > 0)
            {
                DataObject data = new DataObject();
                data.SetData(DataFormats.UnicodeText, generatedCode);
                // Replacing the pasting data object makes the editor insert the generated IL
                // instead of the dropped prototype.
                e.DataObject = data;
            }            
        }
    }
}
