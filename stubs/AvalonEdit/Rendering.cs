// Stand-in for the AvalonEdit text editor component (ICSharpCode.AvalonEdit, not served as a
// package): the text view. Redraw lays out one visual line per document line at a fixed line
// height and runs the line transformers over them (so colorizers see their lines and parts);
// it draws nothing itself. Only the members NsSTEditor calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering
{
    /// <summary>Text properties of a visual line element.</summary>
    public class VisualLineElementTextRunProperties
    {
        public Brush BackgroundBrush { get; private set; }
        public void SetBackgroundBrush(Brush brush) { BackgroundBrush = brush; }
    }

    /// <summary>A part of a visual line.</summary>
    public class VisualLineElement
    {
        public VisualLineElement(int documentOffset, int documentLength)
        {
            DocumentOffset = documentOffset;
            DocumentLength = documentLength;
            TextRunProperties = new VisualLineElementTextRunProperties();
        }
        public int DocumentOffset { get; private set; }
        public int DocumentLength { get; private set; }
        public VisualLineElementTextRunProperties TextRunProperties { get; private set; }
    }

    /// <summary>A laid-out document line.</summary>
    public class VisualLine
    {
        internal VisualLine(DocumentLine line, double top, double height)
        {
            FirstDocumentLine = line;
            VisualTop = top;
            Height = height;
            Elements = new List<VisualLineElement>();
        }
        public DocumentLine FirstDocumentLine { get; private set; }
        public double VisualTop { get; private set; }
        public double Height { get; private set; }
        public IList<VisualLineElement> Elements { get; private set; }
    }

    public interface ITextRunConstructionContext
    {
        TextDocument Document { get; }
        VisualLine VisualLine { get; }
    }

    public interface IVisualLineTransformer
    {
        void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements);
    }

    /// <summary>Base of the transformers that colour parts of lines.</summary>
    public abstract class ColorizingTransformer : IVisualLineTransformer
    {
        protected IList<VisualLineElement> CurrentElements { get; private set; }

        public void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements)
        {
            CurrentElements = elements;
            try { Colorize(context); } finally { CurrentElements = null; }
        }

        protected abstract void Colorize(ITextRunConstructionContext context);

        /// <summary>Applies <paramref name="action"/> to a new element covering the given document range.</summary>
        protected void ChangeVisualElements(int startOffset, int endOffset, Action<VisualLineElement> action)
        {
            VisualLineElement element = new VisualLineElement(startOffset, endOffset - startOffset);
            action(element);
            CurrentElements.Add(element);
        }
    }

    /// <summary>Colours document lines one by one.</summary>
    public abstract class DocumentColorizingTransformer : ColorizingTransformer
    {
        protected ITextRunConstructionContext CurrentContext { get; private set; }

        protected override void Colorize(ITextRunConstructionContext context)
        {
            CurrentContext = context;
            try { ColorizeLine(context.VisualLine.FirstDocumentLine); } finally { CurrentContext = null; }
        }

        protected abstract void ColorizeLine(DocumentLine line);

        protected void ChangeLinePart(int startOffset, int endOffset, Action<VisualLineElement> action)
        {
            ChangeVisualElements(startOffset, endOffset, action);
        }
    }

    /// <summary>The view of the document inside a TextArea.</summary>
    public class TextView : FrameworkElement, IServiceProvider
    {
        private sealed class Context : ITextRunConstructionContext
        {
            public TextDocument Document { get; set; }
            public VisualLine VisualLine { get; set; }
        }

        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly List<VisualLine> visualLines = new List<VisualLine>();
        private TextDocument document;

        public TextView()
        {
            LineTransformers = new ObservableCollection<IVisualLineTransformer>();
            DefaultLineHeight = 16;
        }

        public TextDocument Document
        {
            get { return document; }
            set { document = value; Redraw(); }
        }

        public IList<IVisualLineTransformer> LineTransformers { get; private set; }

        public ReadOnlyCollection<VisualLine> VisualLines { get { return visualLines.AsReadOnly(); } }

        public double DefaultLineHeight { get; set; }

        public double VerticalOffset { get; private set; }

        public event EventHandler VisualLinesChanged;

        /// <summary>Scrolls so that the line (1-based) is the first one shown.</summary>
        public void ScrollToLine(int line)
        {
            VerticalOffset = Math.Max(0, (line - 1) * DefaultLineHeight);
            Redraw();
        }

        /// <summary>Lays the lines out again and runs the line transformers.</summary>
        public void Redraw()
        {
            visualLines.Clear();
            if (document != null)
            {
                double top = 0;
                foreach (DocumentLine line in document.Lines)
                {
                    VisualLine vl = new VisualLine(line, top, DefaultLineHeight);
                    vl.Elements.Add(new VisualLineElement(line.Offset, line.Length));
                    Context ctx = new Context { Document = document, VisualLine = vl };
                    foreach (IVisualLineTransformer t in LineTransformers)
                        t.Transform(ctx, vl.Elements);
                    visualLines.Add(vl);
                    top += DefaultLineHeight;
                }
            }
            InvalidateVisual();
            if (VisualLinesChanged != null) VisualLinesChanged(this, EventArgs.Empty);
        }

        public void AddService(Type serviceType, object service) { services[serviceType] = service; }

        public object GetService(Type serviceType)
        {
            object s;
            return services.TryGetValue(serviceType, out s) ? s : null;
        }
    }
}
