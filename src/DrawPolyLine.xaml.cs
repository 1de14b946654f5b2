/*
 * Draws a line chart of DataSource as a WPF element. On each render DrawCurve flips the drawing
 * space so y grows upward, takes the inner corners from Padding and draws the axes. It then scales
 * every data point by a per-axis factor and passes the result to DrawPlLine, which joins the
 * points, adds dashed guides to both axes and labels each point with its original values. The text
 * helpers flip the space back so labels read upright. GetCurvePoints hands out a copy of the
 * scaled points kept in m_points.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
namespace TelviLix
{
    class DrawPolyLine : FrameworkElement
    {
        private Pen m_polyPen = new Pen(Brushes.Black, 1);
        private Pen m_dashPen = new Pen(Brushes.Gray, 1);
        private Pen m_axisPen = new Pen(Brushes.Black, 1);
        private double m_xMax = 100;
        private double m_xMin = 0;
        private double m_yMax = 100;
        private double m_yMin = 0;
        private double m_FontSize = 12;
        private Brush m_textColor = Brushes.Black;
        /// <summary>
        /// The start and end positions are the bottom-left and top-right inner corners in the y-up
        /// space, recomputed from Padding on every render.
        /// </summary>
        private Point m_startPosition = new Point(0, 0);
        private PointCollection m_dataSource = new PointCollection();
        private PointCollection m_points = new PointCollection();
        private Point m_endPosition;
        public Pen PolyPen
        {
            set { m_polyPen = value; }
        }
        public Pen DashPen
        {
            set { m_dashPen = value; }
        }
        public Pen AxisPen
        {
            set { m_axisPen = value; }
        }
        public Thickness Padding { get; set; }
        /// <summary>
        /// Nothing here calls InvalidateVisual, so a new DataSource or pen appears only on the next
        /// render.
        /// </summary>
        public PointCollection DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }
        /// <summary>
        /// XUnit and YUnit must be set before rendering, because FormattedText throws on null text.
        /// </summary>
        public string XUnit { get; set; }
        public string YUnit { get; set; }
        public double FontSize
        {
            set { m_FontSize = value; }
        }
        public Brush TextColor
        {
            set { m_textColor = value; }
        }
        protected override void OnRender(DrawingContext drawingContext)
        {

            base.OnRender(drawingContext);
            DrawCurve(drawingContext);
        }
        private void DrawCurve(DrawingContext drawingContext)
        {
            DrawingContext dc = drawingContext;
            // Together these map (x, y) to (x, Height - y); with Height 200, y = 10 lands 10
            // pixels above the bottom edge.
            dc.PushTransform(new TranslateTransform(0, this.RenderSize.Height));
            dc.PushTransform(new ScaleTransform(1, -1));
            m_startPosition = new Point(Padding.Left, Padding.Bottom);
            m_endPosition = new Point(this.RenderSize.Width - Padding.Right, this.RenderSize.Height - Padding.Top);
            DrawAxis(dc);          
            DrawXAxisTicks(dc);
            DrawYAxisTicks(dc);
            m_xMax = ComputeXMax();
            m_yMax = ComputeYMax();
            // The axes are already drawn, so an early return still shows empty axes. This check
            // sees the maxima just computed from the current DataSource.
            if (m_xMax == m_xMin || m_yMax == m_yMin)
                return;
            // Each factor stretches the largest value to 90% of the full size, measured from the
            // element's origin rather than from Padding. For example, Width 500 with a largest X
            // of 50 gives 9, so X = 50 plots at 450.
            double xlen = Math.Abs((this.RenderSize.Width * 0.9) / (m_xMax - m_xMin));
            double ylen = Math.Abs((this.RenderSize.Height * 0.9) / (m_yMax - m_yMin));
            // Rebuilt in the same order as m_dataSource; DrawPlLine relies on that order to pick
            // the label values.
            m_points.Clear();
            for (int i = 0; i < m_dataSource.Count; i++)
            {
                Point point = new Point(m_dataSource[i].X * xlen, m_dataSource[i].Y * ylen);
                m_points.Add(point);
            }
            DrawPlLine(dc, m_points, true);
        }
        private void DrawPlLine(DrawingContext drawingContext, PointCollection points ,bool showDashLine)
        {
            DrawingContext dc = drawingContext;
            // Dash lengths are multiples of pen thickness, so a width-1 pen draws 3 on and 6 off
            // from offset 2. This assignment throws if the pen given through DashPen is frozen.
            m_dashPen.DashStyle = new DashStyle(new List<double>() { 3, 6 }, 2);
            // With fewer than two points neither loop runs. The first point's guides are drawn
            // once at i = 0, and each later iteration adds the next point's guides.
            for (int i = 0; i < points.Count-1; i++)//连线
            {
                dc.DrawLine(m_polyPen, points[i], points[i + 1]);
                if (showDashLine == true)
                {
                    if (i == 0)
                    {
                        dc.DrawLine(m_dashPen, new Point(m_startPosition.X, points[i].Y), points[i]);
                        dc.DrawLine(m_dashPen, new Point(points[i].X, m_startPosition.Y), points[i]);
                    }
                    dc.DrawLine(m_dashPen, new Point(m_startPosition.X, points[i + 1].Y), points[i + 1]);
                    dc.DrawLine(m_dashPen, new Point(points[i + 1].X, m_startPosition.Y), points[i + 1]);
                }
            }
            for (int i = 0; i < points.Count - 1; i++)//坐标
            {
                if (i == 0)
                {
                    if (points[i].X != m_startPosition.X)
                        DrawXText(dc, m_dataSource[i].X.ToString(), new Point(points[i].X, m_startPosition.Y));
                    if (points[i].Y != m_startPosition.Y)
                        DrawYText(dc, m_dataSource[i].Y.ToString("0.000"), new Point(m_startPosition.X, points[i].Y));
                }
                // Labels show the unscaled data. Y uses three decimals, so 1.5 prints as 1.500,
                // and both values follow the current culture's number format.
                DrawXText(dc, m_dataSource[i + 1].X.ToString(), new Point(points[i + 1].X, m_startPosition.Y));
                DrawYText(dc, m_dataSource[i + 1].Y.ToString("0.000"), new Point(m_startPosition.X, points[i + 1].Y));
            }
        }
        private void DrawAxis(DrawingContext drawingContext)
        {
            DrawingContext dc = drawingContext;
            Point maxX = new Point(m_endPosition.X, m_startPosition.Y);
            Point maxY = new Point(m_startPosition.X, m_endPosition.Y);
            dc.DrawLine(m_axisPen, m_startPosition, maxX);//横轴
            dc.DrawLine(m_axisPen, new Point(maxX.X - 4, maxX.Y - 3), maxX);
            dc.DrawLine(m_axisPen, new Point(maxX.X - 4, maxX.Y + 3), maxX);
            dc.DrawLine(m_axisPen, m_startPosition, maxY);//纵轴
            dc.DrawLine(m_axisPen, new Point(maxY.X - 3, maxY.Y - 4), maxY);
            dc.DrawLine(m_axisPen, new Point(maxY.X + 3, maxY.Y - 4), maxY);
            DrawYText(dc, "0", m_startPosition);
            DrawXText(dc, XUnit, new Point((m_endPosition.X - 7), m_startPosition.Y - (6 + m_FontSize + 3)));
            DrawYText(dc, YUnit, new Point((m_startPosition.X + (5 + m_FontSize/2 + 3)), m_endPosition.Y - 8));
        }
        private void DrawXAxisTicks(DrawingContext drawingContext)
        {
        }
        private void DrawYAxisTicks(DrawingContext drawingContext)
        {
        }
        private void DrawXText(DrawingContext drawingContext, string text, Point position)
        {
            DrawingContext dc = drawingContext;
            // The second flip at the end cancels this one and restores the caller's y-up space.
            // Between the two flips the point lands at screen y Height - y + 2, which puts the
            // label's top 2 pixels below the axis level, shifted left by half the font size.
            dc.PushTransform(new ScaleTransform(1, -1));
            FormattedText formattedText = new FormattedText(
            text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), m_FontSize, m_textColor);
            Point point = new Point(position.X - (m_FontSize / 2), -position.Y + 2);
            dc.DrawText(formattedText, point);
            dc.PushTransform(new ScaleTransform(1, -1));
        }
        private void DrawYText(DrawingContext drawingContext, string text, Point position)
        {
            DrawingContext dc = drawingContext;
            dc.PushTransform(new ScaleTransform(1, -1));
            // Right-to-left flow makes the origin the text's right edge, so labels end 5 units
            // left of the axis with their top 8 units above the point's level.
            FormattedText formattedText = new FormattedText(
            text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.RightToLeft, new Typeface("Verdana"), m_FontSize, m_textColor);
            Point point = new Point(position.X - 5, -(position.Y + 8));
            dc.DrawText(formattedText, point);
            dc.PushTransform(new ScaleTransform(1, -1));
        }
        /// <summary>
        /// Starts from 0, so negative values never raise the maximum and an empty source yields 0,
        /// which triggers DrawCurve's early return. ComputeYMax works the same way.
        /// </summary>
        private double ComputeXMax()
        {
            double xMax = 0;
            for (int i = 0; i < m_dataSource.Count; i++)
            {
                if (xMax < m_dataSource[i].X)
                    xMax = m_dataSource[i].X;
            }
            return xMax;
        }
        private double ComputeYMax()
        {
            double yMax = 0;
            for (int i = 0; i < m_dataSource.Count; i++)
            {
                if (yMax < m_dataSource[i].Y)
                    yMax = m_dataSource[i].Y;
            }
            return yMax;
        }
        /// <summary>
        /// Returns a copy of the points from the last render that got past the early return; it is
        /// empty before the first one.
        /// </summary>
        public PointCollection GetCurvePoints()
        {
            return m_points.Clone();
        }
    }
}
