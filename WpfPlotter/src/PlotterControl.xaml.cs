/*
 * Draws live signal values as scrolling polylines on a WPF canvas, one line per variable, with a
 * shared vertical scale and a shared visible time window. SignalListChanged keeps a dictionary
 * from variable to line and a list of lines in step. DisplayValue then turns each sample into a
 * point whose X is milliseconds since the first timestamp seen and whose Y is the negated value.
 * After each point, every line drops points older than the window and is resized and shifted so
 * the newest sample sits at the right edge. Menu handlers and the two command methods raise
 * SendNotification, rescale, or change the window length through a dialog.
 */
namespace WpfPlotter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows;
    using DataAnalyserLib;
    using System.Windows.Input;
    using WpfPlotter.Properties;
    

    /// <summary>
    /// Steuerelement-Interaktionslogik für PlotterControl.xaml
    /// </summary>
    public partial class PlotterControl : UserControl
    {

        #region Attributes & Konstans & Constructors

        public delegate void MessageEventHandler(object sender, NotificationEventSignalArgs args);

        /// <summary>
        /// Shared scale maximum; every line reads it to turn value units into pixels, and the scale
        /// labels bind to it.
        /// </summary>
        private MaxValue _Max;
        private DateTimes _Time;
        private List<VariLine> _Polylineslist = new List<VariLine>();
        /// <summary>
        /// Sentinel meaning no time origin has been taken yet; DrawSignal replaces the origin on
        /// the next sample that arrives.
        /// </summary>
        private DateTime NullDate = DateTime.MinValue;
        /// <summary>
        /// Time origin: point X values are milliseconds elapsed since this timestamp.
        /// </summary>
        private DateTime _DateTime0_AchseX;
        /// <summary>
        /// Visible window length, 60,000 ms (one minute) until the time-span dialog changes it.
        /// </summary>
        private int _AmountVisibleMilliSeconds = 1 * 60 * 1000;
        /// <summary>
        /// Lookup from variable to its line; it must hold the same lines as _Polylineslist, which
        /// AddSignal and RemoveSignal update together.
        /// </summary>
        private Dictionary<IVariable, VariLine> PaarIVariablePolyline = new Dictionary<IVariable, VariLine>();

        /// <summary>
        /// Upper bound, 3,600,000 ms (one hour), accepted from the time-span dialog.
        /// </summary>
        private const int MaxAmountVisibleMilliSeconds = 1 * 60 * 60 * 1000;
        /// <summary>
        /// Mirrors the owner's save state; it is changed only through SetStatusSave and decides
        /// which request NotifyAboutSave sends.
        /// </summary>
        private bool _saveMode;

        /// <summary>
        /// Starts with a no-op handler so raising the event works without subscribers.
        /// </summary>
        public event MessageEventHandler SendNotification = (s, a) => { };

        private object thisLock = new object();

        public PlotterControl()
        {
            InitializeComponent();

            InitScales();
            _saveMode = false;
        }

        private void InitScales()
        {
            _Max = new MaxValue();
            ScaleCanvas.DataContext = _Max;

            _Time = new DateTimes();
            TimeCanvas.DataContext = _Time;

            GraphCanvas.SizeChanged += this.GraphCanvas_SizeChanged;
            ScaleCanvas.SizeChanged += this.ScaleCanvas_SizeChanged;
            TimeCanvas.SizeChanged += this.TimeCanvas_SizeChanged;
        }

        private void TimeCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender != null)
            {
                // The 4 subtracted here and in the other size handlers is a 2-pixel margin on each
                // side.
                TimePolyline.Width = (sender as Canvas).ActualWidth - 4;

                // Places the middle labels at one third and two thirds of the width, centred on
                // those points, and keeps the last label 3 pixels inside the right edge.
                Canvas.SetLeft(label2, TimeCanvas.ActualWidth * 0.33 - label2.ActualWidth / 2);
                Canvas.SetLeft(label3, TimeCanvas.ActualWidth * 0.66 - label3.ActualWidth / 2);
                Canvas.SetLeft(label4, TimeCanvas.ActualWidth - label4.ActualWidth - 3);

                // Hides the two middle labels when the canvas is narrower than five label widths;
                // for a 50-pixel label, that is any width under 250.
                if (TimeCanvas.ActualWidth < label2.ActualWidth * 5)
                {
                    this.label2.Visibility = Visibility.Hidden;
                    this.label3.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.label2.Visibility = Visibility.Visible;
                    this.label3.Visibility = Visibility.Visible;
                }
            }
        }

        private void ScaleCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender != null)
            {
                ScalePolyline.Height = (sender as Canvas).ActualHeight - 4;

                // Splits the usable height into quarters: +Max/2 at one quarter, 0 at the middle and
                // -Max/2 at three quarters. For a height of 204, r = 50, so the tops are 36, 86 and
                // 136, and 14 pulls each label up to centre it on its tick.
                double r = (ScaleCanvas.ActualHeight - 4) / 4;

                Canvas.SetTop(labelHMaxSc, r - 14);
                Canvas.SetTop(label0Sc, r * 2 - 14);
                Canvas.SetTop(labelHMinSc, r * 3 - 14);
            }
        }

        private void GraphCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender != null)
            {
                Canvas can = sender as Canvas;
                // Puts the x axis at the zero value, halfway down the usable height plus the
                // 2-pixel top margin, which matches the zero position CalculateNewHeight produces.
                Canvas.SetTop(xAchse, (can.ActualHeight - 4)/2 + 2);
                xAchse.Width = can.ActualWidth;
                Canvas.SetRight(yAchse, 2);
                yAchse.Height = can.ActualHeight;

                // The pixel scales depend on the canvas size, so each line recomputes them and its
                // size and position.
                foreach (VariLine line in _Polylineslist)
                {
                    line.CalculateNewSize();
                }

            }
        }
        #endregion

        /// <summary>
        /// One signal's polyline. Points are kept in data units, with X as milliseconds and Y as
        /// the negated value, and Stretch.Fill scales their bounding box to Width and Height.
        /// Canvas.SetTop and SetLeft then place that box so values line up with the shared scale
        /// and the newest sample lines up with the right edge.
        /// </summary>
        private class VariLine
        {
            #region Constants & Variables

            protected double _max = 0;
            protected double _min = 0;
            private double pixelsForUnit = 0;
            private double numberPixelsPerMilliseconds;
            private double _firstSetLeft;
            private double _lastTimeStampInMilliseconds;
            /// <summary>
            /// Visible window length this line uses to compute pixels per millisecond.
            /// </summary>
            private int _MaxAmountVisibleMilliSeconds = 0;

            protected Polyline _Line;
            private Canvas _canvas;
            protected MaxValue _maxOnScala;
            
            #endregion
      
            #region Constructors
            public VariLine(Canvas canvas, MaxValue max,int visibleTimeSpanInMilliseconds)
            {
                _canvas = canvas;
             
                _maxOnScala = max;
                _MaxAmountVisibleMilliSeconds = visibleTimeSpanInMilliseconds;

                _Line = new Polyline();
                _Line.Stroke = System.Windows.Media.Brushes.Black;
                _Line.StrokeThickness = 1;
                _Line.StrokeLineJoin = PenLineJoin.Round;
                _Line.StrokeEndLineCap = PenLineCap.Flat;
                _Line.StrokeStartLineCap = PenLineCap.Flat;
                // With Fill, the point data is stretched to Width and Height; starting at 0 by 0
                // keeps the line invisible until points arrive and sizes are computed.
                _Line.Stretch = Stretch.Fill;
                
                PointCollection _LinePoints = new PointCollection();
                _Line.Points = _LinePoints;

                _Line.Height = 0;
                _Line.Width = 0;
                
                // At construction, the canvas may not be laid out yet and its actual size may be
                // 0; GraphCanvas_SizeChanged recomputes the values once it has a size.
                CalculateScalesValues();
               
                _canvas.Children.Add(_Line);
            }
            #endregion

            #region Properties
            
            /// <summary>
            /// Largest absolute value this line has seen; MaxPoint uses it to pick the shared scale
            /// maximum when autoscaling.
            /// </summary>
            public double MaxValue
            {
                get
                {
                    return Math.Max(Math.Abs(_max), Math.Abs(_min));
                }
            }
            #endregion


            #region Methods
            
            private void CalculateScalesValues()
            {
                // With H the usable height, values from -Max to +Max fill H. For a canvas 204 high
                // and Max 10, this gives 10 pixels per unit.
                pixelsForUnit = (_canvas.ActualHeight - 4) / (2 * _maxOnScala.Max);

                // When the scale maximum is 0 the quotient is not finite, so one unit gets half
                // the usable height instead.
                if (_maxOnScala.Max == 0)   // Die Standardgröße Höhe ist die Hälfte
                {
                    pixelsForUnit = (_canvas.ActualHeight - 4) / 2;
                }

                // For a canvas 604 wide and a 60,000 ms window, this gives 0.01 pixels per
                // millisecond.
                numberPixelsPerMilliseconds = (_canvas.ActualWidth-4) / _MaxAmountVisibleMilliSeconds;

                // The right end of the newest sample is placed here, 2 pixels inside the right
                // edge.
                _firstSetLeft = _canvas.ActualWidth - 2;
            }

            /// <summary>
            /// Clears the points and value range so the next SavePoint starts a fresh range.
            /// </summary>
            public virtual void Initialize()
            {
                _max = 0;
                _min = 0;

                _Line.Points.Clear();
                _Line.Height = 0;
                _Line.Width = 0;
            }


            public void RemoveFromCanvas()
            {
                _canvas.Children.Remove(this._Line);
            }
            public void SetColor(SolidColorBrush selectedColor)
            {
                _Line.Stroke = selectedColor as SolidColorBrush;
            }

            /// <summary>
            /// Übergibt an abgeleitete Klassen den neuen Punkt zur Darstellung
            /// </summary>
            public virtual void SavePoint(double left, double top)
            {

                // While the range is still 0 to 0, the first value sets both ends, so the range
                // starts at the data rather than at zero.
                if (0 == _min && 0 == _max)
                {
                    _min = top;
                    _max = top;
                    this.CalculateNewHeight();
                }

                if (top > _max)
                {
                    _max = top;
                    this.CalculateNewHeight();
                }
                if (top < _min)
                {
                    _min = top;
                    this.CalculateNewHeight();
                }

                // Negated because canvas Y grows downward, while larger values should be drawn
                // higher.
                top = top * (-1);
                _Line.Points.Add(new Point(left, top));
            }

            /// <summary>
            /// Records the newest X among all lines, so this line can be shifted left by the gap if
            /// its own samples are older.
            /// </summary>
            public void NotifyAboutLastTimeStamp(double TimeStampInMilliSeconds)
            {
                    _lastTimeStampInMilliseconds = TimeStampInMilliSeconds;            
            }

            /// <summary>
            /// Full recompute after a resize. The scales must be refreshed before height, width and
            /// position, because all three use them.
            /// </summary>
            public void CalculateNewSize()
            {
                CalculateScalesValues();

                CalculateNewHeight();
                CalculateNewWidth();
                CalculateNewPositionFromLeft();
            }

            /// <summary>
            /// Height covers this line's value range. The top is placed so its _max sits where the
            /// shared scale puts that value. With 10 pixels per unit, Max 10 and a range of -3 to
            /// 5: height 80, top 52, so 5 lands at 52, -3 at 132 and 0 at 102, on the x axis.
            /// </summary>
            protected void CalculateNewHeight()
            {
                _Line.Height = (_max - _min) * pixelsForUnit;
                // A constant signal has a zero range; it still gets a height of 1.
                if (0 == _Line.Height)
                {
                    _Line.Height = 1;
                }
                double MarginTop = ((_maxOnScala.Max - _max) * pixelsForUnit) + 2;
                Canvas.SetTop(_Line, MarginTop);
            }

            public void CalculateNewWidth()
            {
                if (_Line.Points.Count > 0)
                {
                    // Width is the time span of the stored points in pixels. Points from 10,000 to
                    // 40,000 ms at 0.01 px/ms give 300.
                    _Line.Width = Math.Max(_Line.Points.Last().X - _Line.Points.First().X, 0) * numberPixelsPerMilliseconds;
                }
            }
            /// <summary>
            /// Aligns the line's last point with the newest timestamp at the right edge. With width
            /// 300, right edge 602, and a last point 10,000 ms behind the newest timestamp (100
            /// pixels), the left edge is 202.
            /// </summary>
            public void CalculateNewPositionFromLeft()
            {
                double NumberRedundantMilliseconds = 0;
                if (_Line.Points.Count > 0)
                {
                     NumberRedundantMilliseconds =  _lastTimeStampInMilliseconds - _Line.Points.Last().X;
                }

                double MarginLeft = _firstSetLeft - this._Line.Width - NumberRedundantMilliseconds * numberPixelsPerMilliseconds;
                Canvas.SetLeft(_Line, MarginLeft);
            }

            /// <summary>
            /// Points are added in time order, so the old ones sit at the front. At time 70,000 ms
            /// with a 60,000 ms window, everything below 10,000 is removed.
            /// </summary>
            public void RemovePoints(double redundantMilliSeconds)
            {

                while( _Line.Points.Count >0 && _Line.Points[0].X < redundantMilliSeconds)
                {
                    this._Line.Points.RemoveAt(0);
                }
            }

            /// <summary>
            /// Like CalculateScalesValues but only for the vertical scale; it is run after the
            /// shared maximum changes, and only the height and top need updating.
            /// </summary>
            public void Autoscale()
            {
                pixelsForUnit = (_canvas.ActualHeight - 4) / (2 * _maxOnScala.Max);

                if (_maxOnScala.Max == 0)   // Die Standardgröße Höhe ist die Hälfte
                {
                    pixelsForUnit = (_canvas.ActualHeight - 4) / 2;
                }

                this.CalculateNewHeight();
            }

            /// <summary>
            /// The time span changes only the horizontal scale, so height is not recomputed.
            /// </summary>
            public void ChangeTimeSpan(int newTimeSpan)
            {
                _MaxAmountVisibleMilliSeconds = newTimeSpan;
                CalculateScalesValues();
                CalculateNewWidth();
                CalculateNewPositionFromLeft();
            }

            #endregion
        }

        /// <summary>
        /// Line for boolean variables, drawn as a step trace instead of sloped segments between
        /// samples.
        /// </summary>
        private class VariLineBool : VariLine
        {
            /// <summary>
            /// Last stored Y, already negated; 2 is a sentinel that matches neither 0 nor -1,
            /// meaning no previous point.
            /// </summary>
            private double LastValue = 0;

            public VariLineBool(Canvas canvas, MaxValue max, int visibleTimeSpanInMilliseconds ) : base(canvas, max, visibleTimeSpanInMilliseconds)
            {
                LastValue = 2;
            }

            public override void Initialize()
            {
                base.Initialize();
                LastValue = 2;
            }

            public override void SavePoint(double left, double top)
            {
                // Unlike the base class, the range is not seeded from the first value, so it
                // always includes 0.
                if (0 == _Line.Points.Count)
                {
                    this.CalculateNewHeight();
                }

                if (top > _max)
                {
                    _max = top;
                    this.CalculateNewHeight();
                }

                if (top < _min)
                {
                    _min = top;
                    this.CalculateNewHeight();
                }

                top = top *-1;
                // When the value flips between 0 and -1 (raw 0 and 1), an extra point at the new
                // time with the old value is added first. For example, going from 0 to 1 at time t
                // adds (t, 0) and then (t, -1), which makes the edge vertical.
                if ((LastValue == -1 && top == 0) || (LastValue == 0 && top == -1))
                {
                    _Line.Points.Add(new Point(left, LastValue));
                }

                _Line.Points.Add(new Point(left, top));

                LastValue = top;

            }
        }

        private void ContextMenuPreview(object sender, EventArgs e)
        {
        }

        private void ShowTreeView(object sender, EventArgs e)
        {
            var msg = new NotificationEventSignalArgs(Notification.ViewVariablesTree);

            if (SendNotification != null)
            {
                SendNotification(this, msg);
            }
        }

        private void ShowProperties(object sender, EventArgs e)
        {
            var msg = new NotificationEventSignalArgs(Notification.ViewProperties);

            if (SendNotification != null)
            {
                SendNotification(this, msg);
            }
        }

        /// <summary>
        /// Sets the shared maximum first, because each line's Autoscale reads it; then lines
        /// rescale to it. With no lines, or all lines at 0, it becomes 0, and the lines use the
        /// half-height fallback.
        /// </summary>
        private void Autoscale(object sender, EventArgs e)
        {
            _Max.Max = MaxPoint();

            foreach (var line in _Polylineslist)
            {
                line.Autoscale();
            }
        }

        private double MaxPoint()
        {
            double result = 0;
            foreach (var line in _Polylineslist)
            {
                if (line.MaxValue > result)
                {
                    result = line.MaxValue;
                }
            }
            return result;
        }

        private void ChangeTimeSpan(object sender, EventArgs e)
        {
            Point screenPoint = GraphCanvas.PointToScreen(new Point(0, 0));
            PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(screenPoint);

            // The dialog result is handled in w_Closing, which applies the chosen span.
            TimeSpanWindow w = new TimeSpanWindow();
            w.Closing += this.w_Closing;
            w.ShowDialog();
        }

        void w_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender != null)
            {
                TimeSpanWindow window = sender as TimeSpanWindow;
                if (window != null)
                {
                    if (window.DialogResult.HasValue)
                    {
                        if (window.DialogResult.Value)
                        {
                            int time = window.GetTime();

                            // Only spans from 1 ms up to one hour are applied; anything else
                            // leaves the current span unchanged.
                            if ((time > 0)
                                && (time <= MaxAmountVisibleMilliSeconds))
                            {
                                this.NotifyElementsAboutTimeSpanChange(time);
                            }
                        }
                    }
                }
            }

        }

        private void NotifyElementsAboutTimeSpanChange(int timeInMilliSeconds)
        {
            _AmountVisibleMilliSeconds = timeInMilliSeconds;

            foreach (var line in _Polylineslist)
            {
                line.ChangeTimeSpan(this._AmountVisibleMilliSeconds);
            }

            // The time-label converter splits the window into thirds to match the labels at one
            // third and two thirds of the width; integer division, so 60,000 gives 20,000.
            var converter = (ValueConverter)this.TryFindResource("converter");
            if (converter != null)
            {
                converter.TimeSection = timeInMilliSeconds/3;
            }

            // Lets the time labels refresh with the new span.
            _Time.NotifyChangeTimeSpan();
        }

        private void Save(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is MenuItem)
                {
                    NotifyAboutSave();
                }
                
            }
        }

        /// <summary>
        /// Only asks the owner to start or stop saving; _saveMode changes only when the owner calls
        /// SetStatusSave.
        /// </summary>
        private void NotifyAboutSave()
        {
            NotificationEventSignalArgs args;
            if (this._saveMode)
            {
                args = new NotificationEventSignalArgs(Notification.StopSaveValues);
            }
            else
            {
                args = new NotificationEventSignalArgs(Notification.SaveValues);
            }

            if (this.SendNotification != null && args != null)
            {
                this.SendNotification(this, args);
            }

        }

        public void SetStatusSave(bool isStored)
        {
            if (isStored)
            {
                _saveMode=true;
            }
            else
            {
                _saveMode = false;
            }
        }

        #region Attributes

        #region signal comparing and handling

        /// <summary>
        /// Syncs lines with the new variable list: lines for variables no longer listed are
        /// removed, and new variables get lines. Lines that are kept keep their points. Removals
        /// are collected first because the dictionary cannot change while it is being enumerated.
        /// </summary>
        public void SignalListChanged(List<IVariable> newSignalList)
        {
            List<IVariable> remove = new List<IVariable>();

            foreach (KeyValuePair<IVariable, VariLine> sign in this.PaarIVariablePolyline)
            {
                IVariable var = sign.Key;
                if(!newSignalList.Contains(var))
                {
                    remove.Add(var);
                }
            }

            foreach (var rem in remove)
            {
                this.RemoveSignal(rem);
            }

            // add
            foreach (var newVar in newSignalList)
            {
                if (!this.PaarIVariablePolyline.ContainsKey(newVar))
                {
                    this.AddSignal(newVar);
                }
            }
        }

        #endregion signal comparing

        /// <summary>
        /// VariableBool variables get the step-drawing line; every other variable gets the plain
        /// line. The line is added to the canvas by its constructor.
        /// </summary>
        private void AddSignal(IVariable var)
        {
            VariLine lin;

            if (var is VariableBool)
            {
                 lin = new VariLineBool(this.GraphCanvas, this._Max, this._AmountVisibleMilliSeconds);
            }
            else
            {
                lin = new VariLine(this.GraphCanvas, this._Max, this._AmountVisibleMilliSeconds);
            }

            _Polylineslist.Add(lin);
            this.PaarIVariablePolyline.Add(var, lin);

            lin.SetColor(var.Color);
        }

        private void RemoveSignal(IVariable var)
        {
            if (PaarIVariablePolyline.ContainsKey(var))
            {
                VariLine line = IdentifyLine(var);

                this._Polylineslist.Remove(line);
                line.RemoveFromCanvas();
                this.PaarIVariablePolyline.Remove(var);
            }
        }

        /// <summary>
        /// Returns null for a null or unknown variable; callers check for it.
        /// </summary>
        private VariLine IdentifyLine(IVariable var)
        {
            if (null != var && this.PaarIVariablePolyline.ContainsKey(var))
            {
                return this.PaarIVariablePolyline[var];
            }
            return null;
        }

        public void SetColor(IVariable var, SolidColorBrush selectedColor)
        {
            if (this.PaarIVariablePolyline != null)
            {
                VariLine line = null;
                if (this.PaarIVariablePolyline.ContainsKey(var))
                {
                    line = this.PaarIVariablePolyline[var];
                }

                if (line != null && selectedColor != null)
                {
                    line.SetColor(selectedColor);
                }
            }
        }

        #endregion Attributes

        #region Draw & Initialize

        /// <summary>
        /// Resetting the origin makes the next DrawSignal take the first timestamp of the data as
        /// time zero.
        /// </summary>
        public void InitializeForPlot()
        {
            this._DateTime0_AchseX = this.NullDate;

            foreach(VariLine line in this._Polylineslist)
            {
                line.Initialize();
            }
        }

        public void DisplayValue(IVariable var)
        {
            DrawSignal(var);
        }

        /// <summary>
        /// Each sample becomes a point at its millisecond offset from the origin. After each point,
        /// every line, not just this one, is trimmed to the window, resized and realigned to this
        /// sample's time, so all lines scroll together. The time labels follow the latest
        /// timestamp.
        /// </summary>
        private void DrawSignal(IVariable var)
        {
            if (null != var)
            {
                if (this._DateTime0_AchseX == this.NullDate)
                {

                    if (var.Values.Count > 0)
                    {
                        this._DateTime0_AchseX = var.Values[0].TimeStamp;
                    }
                }

                VariLine line = this.IdentifyLine(var);
                if (line != null)
                {
                    for (int i = 0; i < var.Values.Count; i++)
                    {
                        double value = Convert.ToDouble(var.Values[i].Value);
                        double time = (var.Values[i].TimeStamp - this._DateTime0_AchseX).TotalMilliseconds;

                        this._Time.EndDateTime = var.Values[i].TimeStamp;

                            line.SavePoint(time, value);

                            foreach (var varLine in _Polylineslist)
                            {
                                varLine.RemovePoints(time - this._AmountVisibleMilliSeconds);
                                varLine.CalculateNewWidth();

                                varLine.NotifyAboutLastTimeStamp(time);
                                varLine.CalculateNewPositionFromLeft();
                            }
                    }

                }
            }
        }
        #endregion

        private void SendMessageForOutputWindow(string m)
        {
            var args = new NotificationEventSignalArgs(Notification.ExceptionByPlot);
            args.Message = m;

            if (this.SendNotification != null)
            {
                this.SendNotification(this, args);
            }
        }

        /// <summary>
        /// Same as the context-menu autoscale, with no sender.
        /// </summary>
        public void AutoscaleCommand()
        {
            this.Autoscale(null, EventArgs.Empty);      
        }

        public void ChangeTimeSpanCommand()
        {
            this.ChangeTimeSpan(null, EventArgs.Empty);   
        }
    }
}
