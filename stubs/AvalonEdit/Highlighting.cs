// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): syntax highlighting. HighlightingLoader reads an .xshd definition (named colours,
// spans, keywords, rules of the main rule set); DocumentHighlighter splits a document line into
// coloured sections, carrying multi-line spans (block comments) over line ends. The colours are
// not drawn: the editor only asks which named colour an offset has. Only the members NsSTEditor calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A named colour of a highlighting definition.</summary>
    public class HighlightingColor
    {
        /// <summary>
        /// This stub's colour holds only a name, while AvalonEdit's colour also carries foreground,
        /// background, font weight and style.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>A coloured part of a line.</summary>
    public class HighlightedSection
    {
        public int Offset { get; set; }
        public int Length { get; set; }
        public HighlightingColor Color { get; set; }
    }

    /// <summary>The coloured sections of one line.</summary>
    public class HighlightedLine
    {
        public HighlightedLine() { Sections = new List<HighlightedSection>(); }
        public IList<HighlightedSection> Sections { get; private set; }
    }

    public interface IHighlighter
    {
        HighlightedLine HighlightLine(int lineNumber);
    }

    /// <summary>A loaded highlighting definition.</summary>
    public interface IHighlightingDefinition
    {
    }

    /// <summary>The manager the editors hand to the loader; no definition refers to another, so it resolves nothing.</summary>
    public class HighlightingManager
    {
        private static readonly HighlightingManager instance = new HighlightingManager();

        public static HighlightingManager Instance { get { return instance; } }
    }

    /// <summary>A span (Begin ... End), keyword list or rule of a rule set.</summary>
    internal sealed class HighlightingRule
    {
        public Regex Begin;
        public Regex End;          // null: a keyword list or rule, coloured where Begin matches
        public bool Multiline;
        public HighlightingColor Color;
    }

    internal sealed class XshdDefinition : IHighlightingDefinition
    {
        public readonly Dictionary<string, HighlightingColor> Colors = new Dictionary<string, HighlightingColor>();
        public readonly List<HighlightingRule> Rules = new List<HighlightingRule>();

        public HighlightingColor GetNamedColor(string name)
        {
            HighlightingColor c;
            return Colors.TryGetValue(name, out c) ? c : null;
        }
    }

    /// <summary>Colours the lines of a document by a highlighting definition.</summary>
    public class DocumentHighlighter : IHighlighter
    {
        private readonly TextDocument document;
        private readonly XshdDefinition definition;

        public DocumentHighlighter(TextDocument document, IHighlightingDefinition definition)
        {
            this.document = document;
            this.definition = definition as XshdDefinition;
        }

        /// <summary>
        /// Each call here colours every line from the first again to learn which span is open,
        /// unlike AvalonEdit, which keeps that state for lines already coloured.
        /// </summary>
        public HighlightedLine HighlightLine(int lineNumber)
        {
            HighlightedLine result = null;
            HighlightingRule openSpan = null;
            for (int n = 1; n <= lineNumber; n++)
            {
                DocumentLine line = document.GetLineByNumber(n);
                HighlightedLine hl = new HighlightedLine();
                openSpan = ColorLine(document.GetText(line), line.Offset, openSpan, hl);
                result = hl;
            }
            return result;
        }

        /// <summary>Colours one line; returns the multi-line span still open at its end.</summary>
        private HighlightingRule ColorLine(string text, int lineOffset, HighlightingRule openSpan, HighlightedLine hl)
        {
            int pos = 0;
            if (definition == null) return null;
            while (pos <= text.Length)
            {
                if (openSpan != null)
                {
                    Match end = openSpan.End.Match(text, pos);
                    int stop = end.Success ? end.Index + end.Length : text.Length;
                    Add(hl, lineOffset + pos, stop - pos, openSpan.Color);
                    if (!end.Success) return openSpan.Multiline ? openSpan : null;
                    pos = stop;
                    openSpan = null;
                    continue;
                }
                Match best = null;
                HighlightingRule bestRule = null;
                foreach (HighlightingRule r in definition.Rules)
                {
                    Match m = r.Begin.Match(text, pos);
                    if (m.Success && (best == null || m.Index < best.Index))
                    {
                        best = m;
                        bestRule = r;
                    }
                }
                if (best == null) break;
                if (bestRule.End == null)
                {
                    Add(hl, lineOffset + best.Index, best.Length, bestRule.Color);
                    pos = best.Index + Math.Max(best.Length, 1);
                }
                else
                {
                    Match end = bestRule.End.Match(text, best.Index + best.Length);
                    int stop = end.Success ? end.Index + end.Length : text.Length;
                    Add(hl, lineOffset + best.Index, stop - best.Index, bestRule.Color);
                    if (!end.Success) return bestRule.Multiline ? bestRule : null;
                    pos = stop;
                }
            }
            return null;
        }

        private static void Add(HighlightedLine hl, int offset, int length, HighlightingColor color)
        {
            if (color != null) hl.Sections.Add(new HighlightedSection { Offset = offset, Length = length, Color = color });
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    /// <summary>Reads .xshd (2008 format) highlighting definitions.</summary>
    public static class HighlightingLoader
    {
        private const string Ns = "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008";

        public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager resolver)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("p", Ns);
            XmlElement root = doc.DocumentElement;
            // Only the 2008 format is accepted here, while AvalonEdit's loader also reads the
            // older xshd format.
            if (root == null || root.NamespaceURI != Ns || root.LocalName != "SyntaxDefinition")
                throw new XmlException("Not an xshd syntax definition");

            XshdDefinition def = new XshdDefinition();
            foreach (XmlElement c in root.SelectNodes("p:Color", nsmgr))
            {
                def.Colors[c.GetAttribute("name")] = new HighlightingColor { Name = c.GetAttribute("name") };
            }

            // Only the unnamed main rule set is read in this stub, while AvalonEdit also uses the
            // named rule sets that spans refer to.
            XmlElement ruleSet = (XmlElement)root.SelectSingleNode("p:RuleSet[not(@name)]", nsmgr);
            if (ruleSet == null) return def;
            RegexOptions options = RegexOptions.CultureInvariant;
            if (ruleSet.GetAttribute("ignoreCase") == "true") options |= RegexOptions.IgnoreCase;

            foreach (XmlNode node in ruleSet.ChildNodes)
            {
                XmlElement el = node as XmlElement;
                if (el == null) continue;
                HighlightingColor color = Color(def, el.GetAttribute("color"));
                switch (el.LocalName)
                {
                    case "Span":
                        def.Rules.Add(new HighlightingRule
                        {
                            Begin = new Regex(el.SelectSingleNode("p:Begin", nsmgr).InnerText, options),
                            End = new Regex(el.SelectSingleNode("p:End", nsmgr) != null ? el.SelectSingleNode("p:End", nsmgr).InnerText : "$", options),
                            Multiline = el.GetAttribute("multiline") == "true",
                            Color = color
                        });
                        break;
                    case "Keywords":
                        string words = string.Join("|", el.SelectNodes("p:Word", nsmgr).Cast<XmlNode>().Select(w => Regex.Escape(w.InnerText)));
                        def.Rules.Add(new HighlightingRule { Begin = new Regex(@"\b(?>" + words + @")\b", options), Color = color });
                        break;
                    case "Rule":
                        def.Rules.Add(new HighlightingRule { Begin = new Regex(el.InnerText.Trim(), options), Color = color });
                        break;
                }
            }
            return def;
        }

        private static HighlightingColor Color(XshdDefinition def, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            HighlightingColor c = def.GetNamedColor(name);
            if (c == null) throw new XmlException("Could not find color named '" + name + "'");
            return c;
        }
    }
}
