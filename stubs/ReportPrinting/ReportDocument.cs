// Stand-in for the third-party report library (see ReportBuilder.cs): the printable document and
// the layout that breaks the sections into pages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace Jalvolio.PowerMap.ReportPrinting
{
    /// <summary>
    /// A PrintDocument whose pages come from its ReportMaker: the maker fills the document when
    /// printing begins, and the first page lays all sections out onto the page size in use.
    /// </summary>
    public class ReportDocument : PrintDocument
    {
        internal string[] Header, Footer;
        internal bool HeaderLine, FooterLine;
        internal readonly List<ReportSection> Sections = new List<ReportSection>();

        /// <summary>The laid-out pages of the running print job; null until its first page.</summary>
        internal List<List<PageItem>> Pages;
        private int pageIndex;

        public IReportMaker ReportMaker { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            Header = Footer = null;
            HeaderLine = FooterLine = false;
            Sections.Clear();
            Pages = null;
            pageIndex = 0;
            if (ReportMaker != null)
            {
                ReportMaker.MakeDocument(this);
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // The page is drawn onto a 96 dpi image that is then put onto the page: Mono's
            // libgdiplus sets text in the surface's own units whatever the page unit (pixels of
            // 1/96 inch on images, points on a printer), so text drawn straight onto a printer's
            // page would miss its place.
            Bitmap image = new Bitmap(Math.Max(1, e.PageBounds.Width * 96 / 100), Math.Max(1, e.PageBounds.Height * 96 / 100));
            image.SetResolution(96f, 96f);
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Inch;
            if (Pages == null)
            {
                RectangleF area = new RectangleF(e.MarginBounds.X / 100f, e.MarginBounds.Y / 100f,
                                                 e.MarginBounds.Width / 100f, e.MarginBounds.Height / 100f);
                Pages = new ReportLayout(g, area, this).Paginate();
            }
            if (pageIndex < Pages.Count)
            {
                foreach (PageItem item in Pages[pageIndex])
                {
                    item.Draw(g);
                }
            }
            g.Dispose();
            e.Graphics.PageUnit = GraphicsUnit.Inch;
            e.Graphics.DrawImage(image, new RectangleF(0f, 0f, e.PageBounds.Width / 100f, e.PageBounds.Height / 100f));
            image.Dispose();
            pageIndex++;
            e.HasMorePages = pageIndex < Pages.Count;
        }
    }

    /// <summary>Something drawn at a fixed place of a page (inches).</summary>
    internal abstract class PageItem
    {
        internal abstract void Draw(Graphics g);
    }

    internal class TextItem : PageItem
    {
        internal string Text;
        internal Font Font;
        internal RectangleF Bounds;
        internal StringFormat Format;

        internal override void Draw(Graphics g)
        {
            // Drawn in device pixels: Mono's libgdiplus places and wraps text in pixels whatever
            // the page unit, so text given in inches would land in the page's top left corner.
            GraphicsUnit unit = g.PageUnit;
            g.PageUnit = GraphicsUnit.Pixel;
            g.DrawString(Text, Font, Brushes.Black, new RectangleF(Bounds.X * g.DpiX, Bounds.Y * g.DpiY,
                         Bounds.Width * g.DpiX, Bounds.Height * g.DpiY), Format);
            g.PageUnit = unit;
        }
    }

    internal class LineItem : PageItem
    {
        internal Pen Pen;
        internal float X1, Y1, X2, Y2;

        internal override void Draw(Graphics g)
        {
            g.DrawLine(Pen, X1, Y1, X2, Y2);
        }
    }

    /// <summary>Places the sections one below the other and starts a new page where one is full.</summary>
    internal class ReportLayout
    {
        private const float GAP = 0.1f;

        private readonly Graphics g;
        private readonly RectangleF area;
        private readonly ReportDocument doc;
        private readonly List<List<PageItem>> pages = new List<List<PageItem>>();
        private readonly Font headerFont;
        private List<PageItem> page;
        private float y, top, bottom;

        internal ReportLayout(Graphics g, RectangleF area, ReportDocument doc)
        {
            this.g = g;
            this.area = area;
            this.doc = doc;
            headerFont = TextStyle.Normal.CreateFont();
        }

        internal List<List<PageItem>> Paginate()
        {
            NewPage();
            foreach (ReportSection section in doc.Sections)
            {
                if (section is SectionText)
                {
                    LayoutText((SectionText)section);
                }
                else
                {
                    LayoutTable((SectionTable)section);
                }
            }
            return pages;
        }

        private void NewPage()
        {
            page = new List<PageItem>();
            pages.Add(page);
            top = area.Top;
            bottom = area.Bottom;
            float h = headerFont.GetHeight(g);
            if (doc.Header != null)
            {
                AddThreeParts(doc.Header, top, h);
                top += h + GAP / 2;
                if (doc.HeaderLine)
                {
                    AddLine(Pens.Black, area.Left, top, area.Right, top);
                }
                top += GAP;
            }
            if (doc.Footer != null)
            {
                bottom -= h;
                AddThreeParts(doc.Footer, bottom, h);
                bottom -= GAP / 2;
                if (doc.FooterLine)
                {
                    AddLine(Pens.Black, area.Left, bottom, area.Right, bottom);
                }
                bottom -= GAP;
            }
            y = top;
        }

        private void AddThreeParts(string[] parts, float atY, float height)
        {
            StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < 3; i++)
            {
                if (!string.IsNullOrEmpty(parts[i]))
                {
                    AddText(parts[i].Replace("%p", pages.Count.ToString()), headerFont,
                            new RectangleF(area.Left, atY, area.Width, height), alignments[i], false);
                }
            }
        }

        private void AddText(string text, Font font, RectangleF bounds, StringAlignment alignment, bool wrap)
        {
            StringFormat format = new StringFormat();
            format.Alignment = alignment;
            if (!wrap)
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
            }
            page.Add(new TextItem { Text = text, Font = font, Bounds = bounds, Format = format });
        }

        private void AddLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            page.Add(new LineItem { Pen = pen, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });
        }

        /// <summary>Room for a block of this height, on this page or a new one.</summary>
        private void MakeRoom(float height)
        {
            if (y + height > bottom && y > top)
            {
                NewPage();
            }
        }

        private void LayoutText(SectionText section)
        {
            Font font = section.Style.CreateFont();
            float x = area.Left + section.MarginLeft;
            float width = Math.Max(0.1f, area.Width - section.MarginLeft);
            string text = section.Text;
            // a closing line break ends the last line, it does not start a new one
            if (text.EndsWith("\n"))
            {
                text = text.Substring(0, text.Length - 1);
            }
            foreach (string line in text.Split('\n'))
            {
                float height = Math.Max(font.GetHeight(g), Measure(line, font, width).Height);
                MakeRoom(height);
                if (line.Length > 0)
                {
                    AddText(line, font, new RectangleF(x, y, width, height), section.Style.StringAlignment, true);
                }
                y += height;
            }
        }

        private void LayoutTable(SectionTable table)
        {
            int n = table.Columns.Count;
            if (n == 0)
            {
                return;
            }
            float x0 = area.Left + table.MarginLeft;
            float tableWidth = Math.Max(0.1f, area.Width - table.MarginLeft) * Math.Min(100f, table.PercentWidth) / 100f;

            Font cellFont = TextStyle.Normal.CreateFont();
            TextStyle defaultHeaderStyle = new TextStyle(TextStyle.Normal);
            defaultHeaderStyle.Bold = true;
            Font[] headerFonts = new Font[n];
            float[] widths = new float[n];
            float sumRelative = 0f;
            foreach (ReportDataColumn column in table.Columns)
            {
                sumRelative += column.RelativeWidth;
            }
            float fitted = 0f, loose = 0f;
            for (int i = 0; i < n; i++)
            {
                ReportDataColumn column = table.Columns[i];
                TextStyle headerStyle = column.HeaderTextStyle ?? defaultHeaderStyle;
                headerFonts[i] = headerStyle.CreateFont();
                widths[i] = sumRelative > 0f ? tableWidth * column.RelativeWidth / sumRelative : tableWidth / n;
                if (column.FitHeader)
                {
                    float need = Measure(column.HeaderText, headerFonts[i], 0f).Width + headerStyle.MarginNear + headerStyle.MarginFar;
                    widths[i] = Math.Max(widths[i], need);
                    fitted += widths[i];
                }
                else
                {
                    loose += widths[i];
                }
            }
            // columns widened for their header take the room from the other columns
            if (fitted + loose > tableWidth && loose > 0f)
            {
                float factor = Math.Max(0f, tableWidth - fitted) / loose;
                for (int i = 0; i < n; i++)
                {
                    if (!table.Columns[i].FitHeader)
                    {
                        widths[i] *= factor;
                    }
                }
            }

            string[] headerTexts = new string[n];
            Font[] cellFonts = new Font[n];
            for (int i = 0; i < n; i++)
            {
                headerTexts[i] = table.Columns[i].HeaderText;
                cellFonts[i] = cellFont;
            }
            bool header = !table.SuppressHeaderRow;
            if (header)
            {
                LayoutHeaderRow(table, x0, widths, headerTexts, headerFonts);
            }
            bool firstRowOfPage = !header;
            foreach (DataRowView row in table.Source)
            {
                string[] texts = new string[n];
                float height = cellFont.GetHeight(g);
                for (int i = 0; i < n; i++)
                {
                    ReportDataColumn column = table.Columns[i];
                    object value = row[column.Field];
                    texts[i] = value == null || value == DBNull.Value ? "" : value.ToString();
                    if (column.WrapText)
                    {
                        float textWidth = Math.Max(0.05f, widths[i] - TextStyle.Normal.MarginNear - TextStyle.Normal.MarginFar);
                        height = Math.Max(height, Measure(texts[i], cellFont, textWidth).Height);
                    }
                }
                int pagesBefore = pages.Count;
                MakeRoom(height);
                if (pages.Count != pagesBefore)
                {
                    firstRowOfPage = true;
                    if (header && table.RepeatHeaderRow)
                    {
                        LayoutHeaderRow(table, x0, widths, headerTexts, headerFonts);
                        firstRowOfPage = false;
                    }
                }
                LayoutRow(table, x0, widths, texts, cellFonts, height, TextStyle.Normal, firstRowOfPage);
                firstRowOfPage = false;
            }
        }

        private void LayoutHeaderRow(SectionTable table, float x0, float[] widths, string[] texts, Font[] fonts)
        {
            float height = 0f;
            foreach (Font font in fonts)
            {
                height = Math.Max(height, font.GetHeight(g));
            }
            MakeRoom(height);
            LayoutRow(table, x0, widths, texts, fonts, height, null, true);
            Pen under = table.InnerPenHeaderBottom ?? table.GridPen;
            if (under != null)
            {
                AddLine(under, x0, y, x0 + Sum(widths), y);
            }
        }

        /// <summary>One row of cells; style null takes each column's header style.</summary>
        private void LayoutRow(SectionTable table, float x0, float[] widths, string[] texts, Font[] fonts, float height, TextStyle style, bool topLine)
        {
            float x = x0;
            for (int i = 0; i < widths.Length; i++)
            {
                ReportDataColumn column = table.Columns[i];
                TextStyle cellStyle = style ?? column.HeaderTextStyle ?? TextStyle.Normal;
                StringAlignment alignment = column.Alignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                if (style == null && column.HeaderTextStyle != null)
                {
                    alignment = column.HeaderTextStyle.StringAlignment;
                }
                float textWidth = Math.Max(0.05f, widths[i] - cellStyle.MarginNear - cellStyle.MarginFar);
                if (texts[i].Length > 0)
                {
                    AddText(texts[i], fonts[i], new RectangleF(x + cellStyle.MarginNear, y, textWidth, height), alignment, column.WrapText);
                }
                x += widths[i];
            }
            if (table.GridPen != null)
            {
                if (topLine)
                {
                    AddLine(table.GridPen, x0, y, x, y);
                }
                AddLine(table.GridPen, x0, y + height, x, y + height);
                float border = x0;
                AddLine(table.GridPen, border, y, border, y + height);
                foreach (float w in widths)
                {
                    border += w;
                    AddLine(table.GridPen, border, y, border, y + height);
                }
            }
            y += height;
        }

        /// <summary>Size of the text in inches, wrapped at width inches (0: one line); measured in
        /// pixels like TextItem draws it.</summary>
        private SizeF Measure(string text, Font font, float width)
        {
            GraphicsUnit unit = g.PageUnit;
            g.PageUnit = GraphicsUnit.Pixel;
            SizeF size = width > 0f ? g.MeasureString(text, font, new SizeF(width * g.DpiX, 1000f * g.DpiY))
                                    : g.MeasureString(text, font);
            g.PageUnit = unit;
            return new SizeF(size.Width / g.DpiX, size.Height / g.DpiY);
        }

        private static float Sum(float[] values)
        {
            float sum = 0f;
            foreach (float v in values)
            {
                sum += v;
            }
            return sum;
        }
    }
}
