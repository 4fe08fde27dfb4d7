// Stand-in for the third-party report library that the network report
// (NetworkInformationReportMaker in Jalvolio.PowerMap) prints with; that library is not served.
// Only the members the report maker calls: a builder collects text and table sections, and
// ReportDocument lays them out onto the pages of a PrintDocument, with a page header and footer on
// every page.
using System.Collections.Generic;
using System.Data;
using System.Drawing;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Jalvolio.Tests")]

namespace Jalvolio.PowerMap.ReportPrinting
{
    /// <summary>Fills a report document with its sections.</summary>
    public interface IReportMaker
    {
        void MakeDocument(ReportDocument reportDocument);
    }

    /// <summary>Direction in which a linear layout places its sections.</summary>
    public enum Direction
    {
        Vertical,
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
    }

    /// <summary>
    /// Adds sections to a report document, top to bottom. Widths and margins are in inches.
    /// </summary>
    public class ReportBuilder
    {
        private readonly ReportDocument document;

        public ReportBuilder(ReportDocument reportDocument)
        {
            document = reportDocument;
            DefaultTablePen = new Pen(Color.Black, 0.01f);
        }

        /// <summary>Pen of the grid lines of tables added from now on; null draws no lines.</summary>
        public Pen DefaultTablePen { get; set; }

        /// <summary>The section added last.</summary>
        public ReportSection CurrentSection { get; private set; }

        /// <summary>The table added last.</summary>
        public SectionTable Table { get; private set; }

        /// <summary>The column added last.</summary>
        public ReportDataColumn CurrentColumn { get; private set; }

        public void AddPageHeader(string left, string center, string right)
        {
            document.Header = new[] { left, center, right };
        }

        /// <summary>"%p" in a footer text is replaced by the page number.</summary>
        public void AddPageFooter(string left, string center, string right)
        {
            document.Footer = new[] { left, center, right };
        }

        public void AddPageHeaderLine()
        {
            document.HeaderLine = true;
        }

        public void AddPageFooterLine()
        {
            document.FooterLine = true;
        }

        public void StartLinearLayout(Direction direction)
        {
            document.Sections.Clear();
        }

        public void FinishLinearLayout()
        {
            CurrentSection = null;
            Table = null;
            CurrentColumn = null;
        }

        public void AddText(string text)
        {
            AddText(text, TextStyle.Normal);
        }

        public void AddText(string text, TextStyle style)
        {
            Add(new SectionText(text, style));
        }

        public void AddTable(DataView dataSource, bool repeatHeaderRow)
        {
            AddTable(dataSource, repeatHeaderRow, 100f);
        }

        /// <param name="repeatHeaderRow">the header row is drawn again on each page the table goes on to</param>
        /// <param name="percentWidth">width of the table in percent of the page's text width</param>
        public void AddTable(DataView dataSource, bool repeatHeaderRow, float percentWidth)
        {
            Table = new SectionTable(dataSource, repeatHeaderRow, percentWidth, DefaultTablePen);
            CurrentColumn = null;
            Add(Table);
        }

        /// <param name="relativeWidth">share of the table width, against the other columns' shares</param>
        /// <param name="fitHeader">the column is made at least as wide as its header text</param>
        /// <param name="wrapText">long cell text wraps onto more lines; otherwise it is cut</param>
        public void AddColumn(string field, string headerText, float relativeWidth, bool fitHeader, bool wrapText, HorizontalAlignment alignment)
        {
            CurrentColumn = new ReportDataColumn(field, headerText, relativeWidth, fitHeader, wrapText, alignment);
            Table.Columns.Add(CurrentColumn);
        }

        private void Add(ReportSection section)
        {
            document.Sections.Add(section);
            CurrentSection = section;
        }
    }

    /// <summary>Font, size and spacing of text; a style takes what it does not set from its parent.</summary>
    public class TextStyle
    {
        public static TextStyle Normal { get; private set; }
        public static TextStyle Heading1 { get; private set; }

        static TextStyle()
        {
            ResetStyles();
        }

        /// <summary>Puts the built-in styles back to their first values.</summary>
        public static void ResetStyles()
        {
            Normal = new TextStyle(null);
            Normal.Size = 10f;
            Normal.FontFamily = FontFamily.GenericSansSerif;
            Normal.StringAlignment = StringAlignment.Near;
            Heading1 = new TextStyle(Normal);
            Heading1.Bold = true;
            Heading1.SizeDelta = 3f;
        }

        private readonly TextStyle parent;
        private float? size, sizeDelta, marginNear, marginFar;
        private bool? bold;
        private FontFamily fontFamily;
        private StringAlignment? alignment;

        public TextStyle(TextStyle parent)
        {
            this.parent = parent;
        }

        /// <summary>Size in points; without its own size a style has its parent's.</summary>
        public float Size
        {
            get { return size ?? (parent != null ? parent.EffectiveSize : 10f); }
            set { size = value; }
        }

        /// <summary>Points added to Size.</summary>
        public float SizeDelta
        {
            get { return sizeDelta ?? 0f; }
            set { sizeDelta = value; }
        }

        public FontFamily FontFamily
        {
            get { return fontFamily ?? (parent != null ? parent.FontFamily : FontFamily.GenericSansSerif); }
            set { fontFamily = value; }
        }

        public bool Bold
        {
            get { return bold ?? (parent != null && parent.Bold); }
            set { bold = value; }
        }

        /// <summary>Space in inches before the text, at the near side of its cell.</summary>
        public float MarginNear
        {
            get { return marginNear ?? (parent != null ? parent.MarginNear : 0.03f); }
            set { marginNear = value; }
        }

        /// <summary>Space in inches after the text, at the far side of its cell.</summary>
        public float MarginFar
        {
            get { return marginFar ?? (parent != null ? parent.MarginFar : 0.03f); }
            set { marginFar = value; }
        }

        public StringAlignment StringAlignment
        {
            get { return alignment ?? (parent != null ? parent.StringAlignment : StringAlignment.Near); }
            set { alignment = value; }
        }

        internal float EffectiveSize
        {
            get { return System.Math.Max(1f, Size + SizeDelta); }
        }

        internal Font CreateFont()
        {
            return new Font(FontFamily, EffectiveSize, Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
        }
    }

    /// <summary>One block of the report; MarginLeft (inches) indents it.</summary>
    public abstract class ReportSection
    {
        public float MarginLeft { get; set; }
    }

    public class SectionText : ReportSection
    {
        internal readonly string Text;
        internal readonly TextStyle Style;

        internal SectionText(string text, TextStyle style)
        {
            Text = text;
            Style = style ?? TextStyle.Normal;
        }
    }

    public class SectionTable : ReportSection
    {
        internal readonly DataView Source;
        internal readonly bool RepeatHeaderRow;
        internal readonly float PercentWidth;
        internal readonly Pen GridPen;
        internal readonly List<ReportDataColumn> Columns = new List<ReportDataColumn>();

        internal SectionTable(DataView source, bool repeatHeaderRow, float percentWidth, Pen gridPen)
        {
            Source = source;
            RepeatHeaderRow = repeatHeaderRow;
            PercentWidth = percentWidth;
            GridPen = gridPen;
        }

        /// <summary>true: the table is drawn without its header row.</summary>
        public bool SuppressHeaderRow { get; set; }

        /// <summary>Line drawn under the header row, also when the table has no grid pen.</summary>
        public Pen InnerPenHeaderBottom { get; set; }
    }

    public class ReportDataColumn
    {
        internal readonly string Field, HeaderText;
        internal readonly float RelativeWidth;
        internal readonly bool FitHeader, WrapText;
        internal readonly HorizontalAlignment Alignment;

        internal ReportDataColumn(string field, string headerText, float relativeWidth, bool fitHeader, bool wrapText, HorizontalAlignment alignment)
        {
            Field = field;
            HeaderText = headerText;
            RelativeWidth = relativeWidth;
            FitHeader = fitHeader;
            WrapText = wrapText;
            Alignment = alignment;
        }

        /// <summary>Style of the header cell; without one the header is Normal in bold.</summary>
        public TextStyle HeaderTextStyle { get; set; }
    }
}
