/*
 * Renders a control curve as a WPF chart, with input duty along the x axis and speed, current,
 * power or output duty up the y axis, as chosen by m_byCtrlMode. Callers set flags with
 * SetCtrlCurveParam, then call InitEfuseBuffer, which zeroes the public tables and picks the point
 * count, and then fill m_fTableCurveDuty and m_fTableCurvesRPM. On each render OnRender empties
 * m_points and hands off to one drawer. That drawer draws the axes, turns the first m_i32Cnt
 * entries into pixel points, links them with the curve and dashed guides, and labels chosen points
 * through strAxis. GetCurvePoints copies the points of the last render.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TelviLix
{
    /// <summary>
    /// A FrameworkElement with no child visuals: the whole chart is drawn in OnRender, so new table
    /// values or flags show only after the next render pass, such as one queued by
    /// InvalidateVisual. State lives in public fields and private flags that the setter methods
    /// fill, and each drawer reads them directly while rendering.
    /// </summary>
    internal class NormalDrawingElement8215ClsLp : FrameworkElement
    {
        /// <summary>
        /// Length of both curve tables. InitEfuseBuffer never picks more than 8 points, but
        /// SetPointCount accepts any count, and a count above 10 makes the point loops index past
        /// the arrays and throw IndexOutOfRangeException.
        /// </summary>
        public const ushort MAX_BUF_SIZE = 10;

        /// <summary>
        /// Point counts for every control mode except 0. InitEfuseBuffer uses MAX_SPEED_CNT6,
        /// MAX_SPEED_CNT7 and MAX_SPEED_CNT8 plus a literal 7. It picks 8 or 7 points with
        /// m_byX98Dis set and 7 or 6 without, taking the lower one when byPwmOffDis is 1.
        /// </summary>
        public const ushort MAX_SPEED_CNT5 = 5;
        public const ushort MAX_SPEED_CNT6 = 6;
        public const ushort MAX_SPEED_CNT7 = 7;
        public const ushort MAX_SPEED_CNT8 = 8;
        public const ushort MAX_SPEED_CNT9 = 9;

        public const ushort MAX_SPEED_PWM_CNT6 = 6;

        public const ushort MAX_SPD_98EN_CNT7 = 7;

        /// <summary>
        /// Point counts for control mode 0. With byPwmOffDis 0, InitEfuseBuffer takes 6 when
        /// m_byX98Dis is 1 and 5 otherwise; with byPwmOffDis 1 it takes 5 and 4.
        /// </summary>
        public const ushort MAX_VOL_CNT6 = 6;
        public const ushort MAX_VOL_CNT5 = 5;
        public const ushort MAX_VOL_CNT4 = 4;
        public const ushort MAX_VOL_CNT3 = 3;

        /// <summary>
        /// Pixel x of the right end of the x axis. Each drawer sets it to the floored render width,
        /// draws the axis and arrow to it, then lowers it by 40, so points, guides and the 'Duty'
        /// title use a plot 40 px narrower than the axis line.
        /// </summary>
        public double xLineWidth;
        /// <summary>
        /// Pixel y of the x axis. Each drawer sets it to the floored render height minus 20. A y
        /// value of 0 plots on it, and a y value equal to the scale's full value plots at y = 0,
        /// the top edge.
        /// </summary>
        public double yLineHeight;

        public Point stopPoint1;
        public Point stopPoint2;
        public Point stopPoint3;
        public Point runPoint1;
        public Point runPoint2;
        public Point runPoint3;

        /// <summary>
        /// Pen for the axes, the arrowheads and the curve itself; it strokes with a yellow brush at
        /// DrawingConstants.PenThickness.
        /// </summary>
        public System.Windows.Media.Pen blackPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Yellow, DrawingConstants.PenThickness);
        public System.Windows.Media.Pen redPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, DrawingConstants.PenThickness);
        /// <summary>
        /// Pen with a null brush at the same thickness; the speed, current and DrawingVoltageCurve
        /// drawers pass it to the row-line loop at their end.
        /// </summary>
        public System.Windows.Media.Pen whitePen = new System.Windows.Media.Pen(null, DrawingConstants.PenThickness);

        public ushort wStopVLow = 1000;
        public ushort wStopVRange = 2000;

        public ushort wStopVLowVRange = 5000;
        public float fStopSminDutyHyster = 10.0f;
        /// <summary>
        /// Full-scale y value for the wide-range scale (m_bySpdCtrlMD not 0). Every drawer computes
        /// y = yLineHeight − yLineHeight × value / fStopVLowVRangeMax, so 10000 reaches the top
        /// edge, 5000 sits halfway and larger values plot above the element.
        /// </summary>
        public float fStopVLowVRangeMax = 10000;
        public ushort wRunVLow = 0;
        public ushort wRunVRange = 0;
        public ushort wRunVLowVRange = 0;
        public float fRunSminDutyHyster = 0;
        public float fRunVLowVRangeMax = 0;

        /// <summary>
        /// Full-scale duty for the wide-range scale: x = axis + (xLineWidth − axis) × duty /
        /// fDutyMax. It also defines the mirrored shift point fDutyMax − m_fXmalVal_98 and, in
        /// DrawingVoltageCurve, the reversed special value fDutyMax − 98.
        /// </summary>
        public float fDutyMax = 100.0f;

        public byte bySminMode = 1;

        /// <summary>
        /// OnRender maps 0 to DrawVoltageCurve, 1 to the current drawer and 3 to the power drawer.
        /// Every other value, including the default 2, goes to the speed drawer. InitEfuseBuffer
        /// only tells 0 apart from the rest when it chooses the point count.
        /// </summary>
        private byte m_byCtrlMode = 2;                                                                      // 0:PWM,1:Current,2:speed
        /// <summary>
        /// Duty of each curve point; entry i pairs with m_fTableCurvesRPM[i] to form point i.
        /// Callers fill both tables after InitEfuseBuffer, which zeroes them. Only the first
        /// m_i32Cnt entries are plotted, although labels may read fixed indexes up to 4.
        /// </summary>
        public float[] m_fTableCurveDuty = new float[MAX_BUF_SIZE];
        /// <summary>
        /// Y value of each curve point, read as speed, current, power or output duty according to
        /// the drawer. It is scaled by m_flY plus an offset on the segment scale and by
        /// fStopVLowVRangeMax otherwise.
        /// </summary>
        public float[] m_fTableCurvesRPM = new float[MAX_BUF_SIZE];

        /// <summary>
        /// Number of table entries turned into points. InitEfuseBuffer sets it to 4–8 from the
        /// flags, and SetPointCount sets it directly. Label code reads m_i32Cnt − 1, − 2 and − 3,
        /// so a count below 3 that reaches those branches gives a negative index and throws.
        /// </summary>
        private int m_i32Cnt = 5;
        /// <summary>
        /// Backing field for mainWindow; DrawVoltageCurve replaces it on every mode-0 render.
        /// </summary>
        private MainWindow i_MainWindow;

        /// <summary>
        /// Window that receives flXMax and flYMax from DrawVoltageCurve. Any value assigned from
        /// outside is overwritten with Application.Current.MainWindow at the start of that drawer.
        /// </summary>
        public MainWindow mainWindow {
            get { return i_MainWindow; }
            set { i_MainWindow = value; }
        }

        /// <summary>
        /// PWM-off flag stored by InitEfuseBuffer. A value of 1 removes one point from the count
        /// and switches the label sets to index 3 instead of 4 (index 1 instead of 2 in mode 0).
        /// </summary>
        private byte m_byPwmOffDis = 0;
        /// <summary>
        /// Stored by SetCtrlCurveParam and tested in InitEfuseBuffer, where both of its outcomes
        /// assign the same counts.
        /// </summary>
        private byte m_byCurveEnSpd100 = 0;
        /// <summary>
        /// X98 flag from SetCtrlCurveParam. A value of 1 adds one point to the count. It also
        /// switches the labels near the high end to the third-from-last duty, shown only when
        /// m_fXmalVal &lt; m_fXmalVal_98, plus the second-to-last duty moved 30 px left.
        /// </summary>
        private byte m_byX98Dis = 0;
        /// <summary>
        /// Direction flag from SetCtrlCurveParam. A value of 0 labels the curve from its low-duty
        /// end. Any other value uses the reversed label sets, and DrawingVoltageCurve then reads
        /// the tables from the last entry backwards.
        /// </summary>
        private byte m_byPwmRevDis = 0;

        /// <summary>
        /// Compared only with m_fXmalVal_98: when it is smaller, the X98 label sets add the
        /// third-from-last duty label.
        /// </summary>
        private float m_fXmalVal = 0;
        /// <summary>
        /// Duty that gets a shifted x position. An entry exactly equal to it is plotted 5 duty
        /// units lower, and one exactly equal to fDutyMax minus it is plotted 5 units higher. It
        /// stays 0 until the five-argument SetCtrlCurveParam sets it, and the comparisons use exact
        /// float equality.
        /// </summary>
        private float m_fXmalVal_98 = 0;

        /// <summary>
        /// The start position of the path to draw.
        /// </summary>
        private Point m_startPosition = new Point(0, 0);

        /// <summary>
        /// Contains the array list of the curve points.
        /// </summary>
        private PointCollection m_points = new PointCollection();

        /// <summary>
        /// Stores the curve flags that InitEfuseBuffer and the drawers read. Call it before
        /// InitEfuseBuffer, because the point count there depends on m_byX98Dis; the new values
        /// show on the next render.
        /// </summary>
        public void SetCtrlCurveParam(byte byCurveEnSpd, byte byX98Dis, byte byPwmRevDis, float fXmalVal, float fXmax_98)
        {
            this.m_byCurveEnSpd100 = byCurveEnSpd;
            this.m_byX98Dis = byX98Dis;
            this.m_byPwmRevDis = byPwmRevDis;
            this.m_fXmalVal = (float)fXmalVal;
            // Setting this also changes which table entries get the ±5 duty shift in the speed,
            // current, power and DrawVoltageCurve drawers.
            this.m_fXmalVal_98 = (float)fXmax_98;
        }

        /// <summary>
        /// Four-argument overload: identical except that m_fXmalVal_98 keeps whatever value it had,
        /// which is 0 if the five-argument form was never called. In that case an entry of 0 or of
        /// fDutyMax matches the shift tests.
        /// </summary>
        public void SetCtrlCurveParam(byte byCurveEnSpd, byte byX98Dis, byte byPwmRevDis, float fXmalVal)
        {
            this.m_byCurveEnSpd100 = byCurveEnSpd;
            this.m_byX98Dis = byX98Dis;
            this.m_byPwmRevDis = byPwmRevDis;
            this.m_fXmalVal = (float)fXmalVal;
        }

        private byte m_byYMaxSel = 0;

        /// <summary>
        /// Call this API to set the highest rev roof.
        /// </summary>
        public void SetYMaxSel(byte value)
        {
            this.m_byYMaxSel = value;
        }

        /// <summary>
        /// Segment-scale y headroom (m_bySpdCtrlMD 0). Speed and power points divide the y value by
        /// m_flY + 60, and current and voltage points by m_flY + 10. Labels divide by m_flY + 10,
        /// and a few power labels by m_flY + 20. Left at 0, the divisors are just 60, 10 and 20.
        /// </summary>
        private float m_flY = 0f;

        /// <summary>
        /// Call this API to set the peaker point coordinate.
        /// </summary>
        /// <param name="flvalue">Set the sumtop y value.</param>
        public void SetFlY(float flvalue)
        {
            // Takes effect on the next render pass; this setter does not invalidate the element.
            m_flY = flvalue;
        }

        /// <summary>
        /// Scale selector set by InitEfuseBuffer. A value of 0 gives the segment scale: duty / 10,
        /// y against m_flY, and duty labels with no unit ('V' in mode 0). Any other value gives the
        /// wide-range scale against fDutyMax and fStopVLowVRangeMax, with '%' duty labels.
        /// </summary>
        private int m_bySpdCtrlMD = 0;

        /// <summary>
        /// Start to initialize the efuse buffer in order to caculate which case start in loop in onDraw event
        /// </summary>
        /// <param name="byPwmOffDis">Decide to let speed intial smaller than value of Xmin</param>
        /// <param name="byCtrlMode">Select the click mode as need to caculate</param>
        /// <param name="iSpdCtrlMD">Select the two type of speed mode (segment or wide-range)</param>
        public void InitEfuseBuffer(byte byPwmOffDis, byte byCtrlMode, int iSpdCtrlMD)
        {
            // Zeroes all MAX_BUF_SIZE slots, not just the new count, so entries past a shorter
            // curve read as 0 rather than values left from an earlier, longer one.
            for (int i32I = 0; i32I < MAX_BUF_SIZE; i32I++)
            {
                m_fTableCurveDuty[i32I] = 0.0f;
                m_fTableCurvesRPM[i32I] = 0.0f;
            }

            // Stored before the count is chosen, so the branches below use the new mode;
            // m_byX98Dis and m_byCurveEnSpd100 still come from the latest SetCtrlCurveParam.
            this.m_byCtrlMode = byCtrlMode;
            this.m_byPwmOffDis = byPwmOffDis;
            this.m_bySpdCtrlMD = iSpdCtrlMD;

            // Mode 0 (voltage) has its own, smaller counts; all other modes share the speed
            // counts.
            if (this.m_byCtrlMode == 0)
            {
                if (this.m_byPwmOffDis == 0)
                {
                    // PWM-off enabled: for example, m_byX98Dis 1 gives 6 points and 0 gives 5.
                    this.m_i32Cnt = (this.m_byX98Dis == 1) ? MAX_VOL_CNT6 : MAX_VOL_CNT5;
                }
                else
                {
                    // PWM-off disabled drops one point: 5 with X98, 4 without.
                    this.m_i32Cnt = (this.m_byX98Dis == 1) ? MAX_VOL_CNT5 : MAX_VOL_CNT4;
                }
            }
            else
            {
                // Both arms of this test assign the same counts, so for modes other than 0 only
                // m_byX98Dis and byPwmOffDis decide.
                if (this.m_byCurveEnSpd100 == 1)
                {
                    if (this.m_byX98Dis == 1)
                    {
                        // X98 set: 8 points, or 7 (the literal equals MAX_SPEED_CNT7) when
                        // byPwmOffDis is 1. This reads the parameter, which equals the field just
                        // stored.
                        this.m_i32Cnt = (byPwmOffDis == 1) ? 7 : MAX_SPEED_CNT8;
                    }
                    else
                    {
                        // X98 clear: 7 points, or 6 when byPwmOffDis is 1.
                        this.m_i32Cnt = (byPwmOffDis == 1) ? MAX_SPEED_CNT6 : MAX_SPEED_CNT7;
                    }
                }
                else
                {
                    if (this.m_byX98Dis == 1)
                    {
                        // Same outcome as the enabled-curve arm: 8 or 7 points.
                        this.m_i32Cnt = (byPwmOffDis == 1) ? 7 : MAX_SPEED_CNT8;
                    }
                    else
                    {
                        // Same outcome as the enabled-curve arm: 7 or 6 points.
                        this.m_i32Cnt = (byPwmOffDis == 1) ? MAX_SPEED_CNT6 : MAX_SPEED_CNT7;
                    }
                }
            }
        }

        /// <summary>
        /// Draws one label with its top-left corner at xTextPnt, in light blue Verdana with en-US
        /// culture. The text is built at size 32, and SetFontSize(12, 0, len) then sets the whole
        /// string to 12, so every label renders at 12. strText must not be null, since its Length
        /// is read first.
        /// </summary>
        public void strAxis(DrawingContext dct, string strText, Point xTextPnt)
        {
            int len = strText.Length;

            FormattedText txt = new FormattedText(strText,
                            CultureInfo.GetCultureInfo("en-us"),
                            FlowDirection.LeftToRight,
                            new Typeface("Verdana"),
                            32,
                            System.Windows.Media.Brushes.LightBlue
                );
            // Limits each label to a 90 × 80 px box: longer text wraps at 90 px, and lines beyond
            // 80 px of height are not shown.
            txt.MaxTextWidth = 90;
            txt.MaxTextHeight = 80;

            txt.SetFontSize(12, 0, len);

            dct.DrawText(txt, xTextPnt);
        }

        /// <summary>
        /// WPF calls this on each render pass with a fresh drawing context. m_points is emptied
        /// first, so after the pass it holds exactly the points of this pass, which GetCurvePoints
        /// then copies.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            m_points.Clear();

            // Value 3 is checked after 1. Anything that is not 0, 1 or 3, the default 2 included,
            // falls through to the speed drawer.
            if (this.m_byCtrlMode == 0)
            {
                DrawVoltageCurve(drawingContext);
            }
            else if (this.m_byCtrlMode == 1)
            {
                DrawingCurrentCurve(drawingContext);
            }
            else if (this.m_byCtrlMode == 3)
            {
                DrawingPowerCurve(drawingContext);
            }
            else
            {
                DrawingSpeedCurve(drawingContext);
            }
        }

        public void setFlXMax(float flX, float flY)
        {
            float flX_Max = flX;
            float flY_Max = flY;
        }

        /// <summary>
        /// Speed drawer. It draws both axes with arrowheads, turns the first m_i32Cnt table entries
        /// into points, and joins them with the curve and dashed guides. It then writes the axis
        /// titles and chosen value labels, and ends with the row lines. It overwrites xLineWidth
        /// and yLineHeight, which each later step reads, so the steps must keep this order.
        /// </summary>
        protected void DrawingSpeedCurve(DrawingContext drawingContext)
        {
            // rowHeight is the floored element height divided by DrawingConstants.Rows; it spaces
            // the row lines at the end.
            double columnWidth = Math.Floor(this.RenderSize.Width / DrawingConstants.Columms), rowHeight = Math.Floor(this.RenderSize.Height / DrawingConstants.Rows);
            // Floored to whole pixels: a 640.6 × 420.3 element gives xLineWidth 640 and
            // yLineHeight 420, which becomes 400 after the 20 px lift.
            this.xLineWidth = Math.Floor(this.RenderSize.Width);
            this.yLineHeight = Math.Floor(this.RenderSize.Height);

            DrawingContext dc = drawingContext;

            // Pixel x of the y axis and left edge of the plot; every point's x is measured from
            // here.
            byte axis_xX;
            axis_xX = 50;

            // Lifts the baseline 20 px from the bottom so the duty labels, drawn with their top at
            // the baseline, fit underneath.
            this.yLineHeight -= 20;
            Point startPoint1 = new Point(axis_xX, this.yLineHeight);
            Point endPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            // X axis from the y axis to the full floored width, before the plot is narrowed.
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            // Two short strokes, each 5 px back and 3 px up or down from the right end, form the
            // arrowhead.
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight - 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight + 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);
            /****************************************************************************/

            startPoint1 = new Point(axis_xX, this.yLineHeight);
            // Y axis from the baseline up to the top edge.
            endPoint1 = new Point(axis_xX, 0);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            // Arrowhead at the top: strokes 3 px to each side and 5 px down.
            endPoint1 = new Point(axis_xX + 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX - 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);


            // Narrows the plot after the axes are drawn, so the curve stops short of the arrow.
            // With width 640 the plot then spans 600 − 50 = 550 px.
            this.xLineWidth -= 40;

            float fStartX = 0;						// starting point of mark's x.

            float fStartY, fEndX, fIncrementX;
            float fDuty;

            Point startPoint;
            Point endPoint;
            Point textPoint = new Point(0, 0);

            // Light gray 1 px guide pen. greenDashedLinePen refers to the same Pen object, so
            // setting its DashStyle changes this one too.
            Pen brush = new Pen(System.Windows.Media.Brushes.LightGray, 1);
            Pen greenDashedLinePen = brush;

            List<double> lines = new List<double>();
            lines.Add(3);
            lines.Add(6);
            // Dash pattern {3, 6} with offset 2: 3 units drawn and 6 blank, counted in pen
            // thicknesses, which at thickness 1 are pixels.
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            // One point per entry for i = 0 to m_i32Cnt − 1; with a count of 0 no points are made
            // and no curve is drawn.
            for (int i = 0; i < this.m_i32Cnt; i++)
            {
                // Segment scale when m_bySpdCtrlMD is 0; any other value uses fDutyMax and
                // fStopVLowVRangeMax.
                if (m_bySpdCtrlMD == 0)
                {
                    // Segment y against m_flY + 60. With yLineHeight 400, m_flY 1000 and a value
                    // of 530: 400 − 400 × 530 / 1060 = 200, halfway up. Values larger than m_flY +
                    // 60 land above the element.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / (m_flY + 60)));

                    // Exact float match with m_fXmalVal_98; a duty that differs in any bit takes
                    // the plain branch.
                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        // Shifts the point 5 duty units left, then 180 px right. With a 550 px
                        // plot and m_fXmalVal_98 of 9: 550 × (9 − 5) / 10 + 50 + 180 = 450, where
                        // the plain formula gives 545.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / 10) + axis_xX + 180);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        // Mirror case: a duty equal to fDutyMax − m_fXmalVal_98 is placed 5 units
                        // right. With a 550 px plot and duty 1: 550 × 6 / 10 + 50 = 380 instead of
                        // 105.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / 10) + axis_xX);
                    }
                    else
                    {
                        // Segment x divides duty by 10, so duties 0 to 10 span the plot. Duty 4 on
                        // a 550 px plot gives 550 × 0.4 + 50 = 270.
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / 10) + axis_xX);
                    }
                }
                else
                {
                    // Wide-range y: a value of 5000 with yLineHeight 400 and the default 10000
                    // gives 400 − 200 = 200.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        // Wide-range left shift, without the 180 px term. With m_fXmalVal_98 98,
                        // duty 98 plots as 93, at 550 × 0.93 + 50 = 561.5.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / fDutyMax) + axis_xX);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        // With m_fXmalVal_98 98 and fDutyMax 100, duty 2 plots as 7, at 550 × 0.07
                        // + 50 = 88.5.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / fDutyMax) + axis_xX);
                    }
                    else
                    {
                        // Plain wide-range x: duty 50 on a 550 px plot gives 550 × 0.5 + 50 = 325.
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / fDutyMax) + axis_xX);
                    }
                }

                startPoint = new Point(fStartX, fStartY);
                // Points are kept in table order, and the curve joins them in that order with no
                // sorting.
                m_points.Add(startPoint);
            }

            // A new pen takes over the guide lines, and the same dash list is applied to it.
            Pen pen1 = new System.Windows.Media.Pen(System.Windows.Media.Brushes.LightGray, 1);

            greenDashedLinePen = pen1;
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            // Walks neighbouring pairs; with fewer than two points the body never runs, so no
            // curve or guides appear.
            for (int i = 0; i < this.m_points.Count - 1; i++)
            {
                // Always true, so every point gets its two guide lines.
                bool fSetMaxMarker = true;

                // Curve segment between neighbours, in the yellow blackPen.
                dc.DrawLine(blackPen, m_points[i], m_points[i + 1]);

                if (fSetMaxMarker)		// curve and marker
                {
                    // Horizontal guide from the y axis to the point.
                    Point point1 = new Point(axis_xX, m_points[i].Y);
                    Point point2 = m_points[i];

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    point1 = m_points[i];
                    // Vertical guide from the point down to the baseline.
                    point2 = new Point(m_points[i].X, this.yLineHeight);

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    // The last point is only ever reached as m_points[i + 1], so its guides are
                    // drawn on the final pair.
                    if (i == m_points.Count - 2)
                    {
                        point1 = new Point(axis_xX, m_points[i + 1].Y);
                        point2 = m_points[i + 1];

                        dc.DrawLine(greenDashedLinePen, point1, point2);

                        point1 = m_points[i + 1];
                        point2 = new Point(m_points[i + 1].X, this.yLineHeight);

                        dc.DrawLine(greenDashedLinePen, point1, point2);
                    }
                }
            }

            /*******************************************************/
            // Curve Description

            string strText;

            strText = "Speed(RPM)";

            // Y-axis title, 3 px right of the axis at the top edge.
            textPoint = new Point(axis_xX + 3, 0);
            strAxis(dc, strText, textPoint);

            strText = "Duty";
            // 'Duty' title, 10 px past the narrowed plot end and 18 px above the baseline.
            textPoint = new Point(xLineWidth + 10, yLineHeight - 18);
            strAxis(dc, strText, textPoint);

            string strValue = "";
            strValue = 0.ToString();
            // Origin label: 0 / fDutyMax is 0, so it sits 10 px left of the y axis on the
            // baseline.
            textPoint = new Point((xLineWidth - axis_xX) * ((float)0 / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);

            // Label set. With m_byPwmRevDis 0 it labels point 1, point 4 (or 3), the last point
            // and points near the end; any other value takes the reversed set further on.
            if (m_byPwmRevDis == 0)
            {
                // PWM-off enabled means 7 or 8 points in these modes, so index 4 is a drawn point.
                if (m_byPwmOffDis == 0)																		// bit7 = 0
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // Segment duty label with no unit, 10 px left of the point's x, on the
                        // baseline.
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        // Y labels sit at x = 10, 8 px above their height, scaled by m_flY + 10.
                        // With yLineHeight 400, m_flY 1000 and a value of 505: 400 − 8 − 400 × 505
                        // / 1010 = 192.
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        // Wide-range duty labels get a '%' suffix; the y value keeps the default
                        // float text.
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        // Wide-range y label: with yLineHeight 400 and a value of 5000, 400 − 8 −
                        // 200 = 192.
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        // Index 4 is the fifth point.
                        strValue = m_fTableCurveDuty[4].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[4].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    // PWM-off disabled: the count is 6 or 7, and index 3 is labeled in place of 4.
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[3].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[3].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }

                // Last plotted point, labeled on both axes in every normal-direction case.
                if (m_bySpdCtrlMD == 0)
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString();
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                    strAxis(dc, strValue, textPoint);
                }

                // Without X98, only the duty of the second-to-last point is labeled.
                if (m_byX98Dis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                    }
                    // One draw call serves both scales, since only the text and position differ.
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // With X98, the third-from-last duty is labeled only when m_fXmalVal is
                        // below m_fXmalVal_98; with 8 points that is index 5.
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        // The second-to-last duty label goes 30 px left of its x instead of 10.
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }
            else
            {
                // Reversed label set. It labels the last y value, then the second-to-last duty and
                // value, then the third-from-last point or a fixed index 4 or 3 under X98, and
                // finally duties 0 and 1.
                if (m_byPwmOffDis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // Only the y value of the last point is labeled here, not its duty.
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Two decimals: 2.5 prints as '2.50'.
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        // X98 set with PWM-off enabled means 8 points, so index 4 is the fifth of
                        // eight.
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 4, drawn at the point's exact x without the 10 px left
                            // offset.
                            strValue = m_fTableCurveDuty[4].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[4].ToString() + "%";
                            // On the wide-range scale this label goes 10 px right of its x.
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        // Duties at indexes 0 and 1 close the reversed set; a duty of 0 at index 0
                        // lands on the origin label.
                        strValue = m_fTableCurveDuty[0].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    // PWM-off disabled in reverse: the same items, with index 3 in place of 4
                    // because the count is one lower.
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Two decimals again for the third-from-last duty.
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 3, with X98 set and 7 points.
                            strValue = m_fTableCurveDuty[3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[0].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }

            /*******************************************************/
            startPoint1 = new Point(axis_xX, 0);
            // Row lines start at the top edge and span from the y axis to the narrowed plot end.
            endPoint1 = new Point(this.xLineWidth, 0);

            // Pen for drawing the base line of curve.
            for (int i = 0; i <= DrawingConstants.Rows * 1.75; i++)
            {
                // Guidelines at Y ± half the pen thickness snap the line to device pixels. Each
                // push is popped in the same iteration, so the next line starts with no guideline
                // set.
                dc.PushGuidelineSet(new GuidelineSet(null, new double[] { endPoint1.Y - DrawingConstants.HalfOfPenThickness, endPoint1.Y + DrawingConstants.HalfOfPenThickness }));
                dc.DrawLine(this.whitePen, startPoint1, endPoint1);
                dc.Pop();

                // Point is a struct, so Offset moves these local copies down one row. The loop
                // runs for i up to Rows × 1.75 inclusive; if Rows were 8, that is 15 lines,
                // reaching well below the element.
                startPoint1.Offset(0, rowHeight);
                endPoint1.Offset(0, rowHeight);
            }
        }

        /// <summary>
        /// Power drawer: the speed layout with the title 'Power(W)', a 'W' suffix on every y label
        /// and a fixed '100%' at the plot end. It builds its guide pen once and draws no row lines
        /// at the end.
        /// </summary>
        private void DrawingPowerCurve(DrawingContext drawingContext)
        {
            DrawingContext dc = drawingContext;

            double columnWidth = Math.Floor(this.RenderSize.Width / DrawingConstants.Columms), rowHeight = Math.Floor(this.RenderSize.Height / DrawingConstants.Rows);
            // Floored size as in the speed drawer; the baseline is lifted by 20 below.
            this.xLineWidth = Math.Floor(this.RenderSize.Width);
            this.yLineHeight = Math.Floor(this.RenderSize.Height);

            byte axis_xX;
            // Y axis at 50 px, as in the speed and current drawers.
            axis_xX = 50;

            this.yLineHeight -= 20;
            Point startPoint1 = new Point(axis_xX, this.yLineHeight);
            Point endPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight - 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight + 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);
            /****************************************************************************/

            startPoint1 = new Point(axis_xX, this.yLineHeight);
            endPoint1 = new Point(axis_xX, 0);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX + 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX - 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);


            // Plot narrowed by 40 px after the axes are drawn.
            this.xLineWidth -= 40;

            float fStartX = 0;						// starting point of mark's x.

            float fStartY, fEndX, fIncrementX;
            float fDuty;

            Point startPoint;
            Point endPoint;
            Point textPoint = new Point(0, 0);

            // Same point conversion as the speed drawer, including the m_flY + 60 divisor on the
            // segment scale.
            for (int i = 0; i < this.m_i32Cnt; i++)
            {
                if (m_bySpdCtrlMD == 0)
                {
                    // Example: m_flY 1000, a power value of 265 and yLineHeight 400 give 400 − 400
                    // × 265 / 1060 = 300.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / (m_flY + 60)));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        // The 180 px term applies on the segment scale only.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / 10) + axis_xX + 180);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / 10) + axis_xX);
                    }
                    else
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / 10) + axis_xX);
                    }
                }
                else
                {
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / fDutyMax) + axis_xX);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / fDutyMax) + axis_xX);
                    }
                    else
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / fDutyMax) + axis_xX);
                    }
                }

                startPoint = new Point(fStartX, fStartY);
                m_points.Add(startPoint);
            }

            // The dashed guide pen is made once here, where the speed and current drawers swap in
            // a second pen.
            Pen greenDashedLinePen = new Pen(System.Windows.Media.Brushes.LightGray, 1);

            List<double> lines = new List<double>();
            lines.Add(3);
            lines.Add(6);
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            // Same pair walk as the speed drawer.
            for (int i = 0; i < this.m_points.Count - 1; i++)
            {
                bool fSetMaxMarker = true;

                dc.DrawLine(blackPen, m_points[i], m_points[i + 1]);

                if (fSetMaxMarker)		// curve and marker
                {
                    Point point1 = new Point(axis_xX, m_points[i].Y);
                    Point point2 = m_points[i];

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    point1 = m_points[i];
                    point2 = new Point(m_points[i].X, this.yLineHeight);

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    // Adds the guides of the final point.
                    if (i == m_points.Count - 2)
                    {
                        point1 = new Point(axis_xX, m_points[i + 1].Y);
                        point2 = m_points[i + 1];

                        dc.DrawLine(greenDashedLinePen, point1, point2);

                        point1 = m_points[i + 1];
                        point2 = new Point(m_points[i + 1].X, this.yLineHeight);

                        dc.DrawLine(greenDashedLinePen, point1, point2);
                    }
                }
            }

            /*******************************************************/
            // Curve Description

            string strText;

            // Y-axis title for power.
            strText = "Power(W)";

            textPoint = new Point(axis_xX + 3, 0);
            strAxis(dc, strText, textPoint);

            strText = "Duty";
            textPoint = new Point(xLineWidth + 10, yLineHeight - 18);
            strAxis(dc, strText, textPoint);

            // '100%' is printed at the plot end whatever the table's highest duty is.
            strText = "100%";
            textPoint = new Point(xLineWidth, yLineHeight);
            strAxis(dc, strText, textPoint);

            string strValue = "";

            strValue = 0.ToString();
            // Origin '0' at axis_xX − 10.
            textPoint = new Point((xLineWidth - axis_xX) * ((float)0 / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);

            if (m_byPwmRevDis == 0)
            {
                if (m_byPwmOffDis == 0)																		// bit7 = 0
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        // 'W' suffix; the height divides by m_flY + 10.
                        strValue = m_fTableCurvesRPM[1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[4].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString() + "W";
                        // This y label divides by m_flY + 20, not + 10. With yLineHeight 400,
                        // m_flY 1000 and 505: 400 − 8 − 400 × 505 / 1020 ≈ 194.
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 20)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[4].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[3].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString() + "W";
                        // Index 3's y label also divides by m_flY + 20.
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 20)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[3].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }

                if (m_bySpdCtrlMD == 0)
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString();
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                    // The last point's y label divides by m_flY + 20 as well.
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 20)));
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                    strAxis(dc, strValue, textPoint);
                }

                // Same X98 rules as the speed drawer.
                if (m_byX98Dis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                    }
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        // Moved 30 px left, as in the speed drawer.
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }
            else
            {
                // Reversed power set, with 'W' on each y value and m_flY + 10 throughout.
                if (m_byPwmOffDis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Two decimals for the third-from-last duty.
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 4 at the point's exact x.
                            strValue = m_fTableCurveDuty[4].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[4].ToString() + "%";
                            // Placed 10 px right of its x.
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        // Duties at indexes 0 and 1.
                        strValue = m_fTableCurveDuty[0].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    // PWM-off disabled in reverse: fixed index 3 replaces 4.
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString() + "W";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 3 with X98 set.
                            strValue = m_fTableCurveDuty[3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString() + "W";
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[0].ToString();
                        // Index 0 label; a duty of 0 lands on the origin '0'.
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Current drawer: the speed layout with the title 'Current(A)'. On the segment scale its
        /// points divide by m_flY + 10, the same divisor its labels use, so each y label sits 8 px
        /// above its point. It ends with the row lines.
        /// </summary>
        protected void DrawingCurrentCurve(DrawingContext drawingContext)
        {
            // rowHeight spaces the row lines drawn at the end.
            double columnWidth = Math.Floor(this.RenderSize.Width / DrawingConstants.Columms), rowHeight = Math.Floor(this.RenderSize.Height / DrawingConstants.Rows);
            this.xLineWidth = Math.Floor(this.RenderSize.Width);
            this.yLineHeight = Math.Floor(this.RenderSize.Height);

            DrawingContext dc = drawingContext;

            byte axis_xX;
            // Y axis at 50 px.
            axis_xX = 50;

            this.yLineHeight -= 20;
            Point startPoint1 = new Point(axis_xX, this.yLineHeight);
            Point endPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight - 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight + 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);
            /****************************************************************************/

            startPoint1 = new Point(axis_xX, this.yLineHeight);
            endPoint1 = new Point(axis_xX, 0);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX + 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX - 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);


            // Plot narrowed by 40 px after the axes are drawn.
            this.xLineWidth -= 40;

            float fStartX = 0;						// starting point of mark's x.

            float fStartY, fEndX, fIncrementX;
            float fDuty;

            Point startPoint;
            Point endPoint;
            Point textPoint = new Point(0, 0);

            Pen brush = new Pen(System.Windows.Media.Brushes.LightGray, 1);
            Pen greenDashedLinePen = brush;

            List<double> lines = new List<double>();
            lines.Add(3);
            lines.Add(6);
            // Sets the dash pattern on the shared light gray pen.
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            for (int i = 0; i < this.m_i32Cnt; i++)
            {
                if (m_bySpdCtrlMD == 0)
                {
                    // Example: yLineHeight 400, m_flY 10 and 5 A give 400 − 400 × 5 / 20 = 300.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / (m_flY + 10)));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        // Same 5-unit left shift and 180 px move as in the speed drawer.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / 10) + axis_xX + 180);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / 10) + axis_xX);
                    }
                    else
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / 10) + axis_xX);
                    }
                }
                else
                {
                    // Wide-range y against fStopVLowVRangeMax.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / fDutyMax) + axis_xX);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / fDutyMax) + axis_xX);
                    }
                    else
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / fDutyMax) + axis_xX);
                    }
                }

                startPoint = new Point(fStartX, fStartY);
                m_points.Add(startPoint);
            }

            Pen pen1 = new System.Windows.Media.Pen(System.Windows.Media.Brushes.LightGray, 1);

            greenDashedLinePen = pen1;
            // Fresh pen with the same dash list.
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            for (int i = 0; i < this.m_points.Count - 1; i++)
            {
                bool fSetMaxMarker = true;

                // Curve segment in the yellow blackPen.
                dc.DrawLine(blackPen, m_points[i], m_points[i + 1]);

                if (fSetMaxMarker)		// curve and marker
                {
                    Point point1 = new Point(axis_xX, m_points[i].Y);
                    Point point2 = m_points[i];

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    point1 = m_points[i];
                    point2 = new Point(m_points[i].X, this.yLineHeight);

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    if (i == m_points.Count - 2)
                    {
                        point1 = new Point(axis_xX, m_points[i + 1].Y);
                        point2 = m_points[i + 1];

                        dc.DrawLine(greenDashedLinePen, point1, point2);

                        point1 = m_points[i + 1];
                        point2 = new Point(m_points[i + 1].X, this.yLineHeight);

                        dc.DrawLine(greenDashedLinePen, point1, point2);
                    }
                }
            }

            /*******************************************************/
            // Curve Description

            string strText;

            // Y-axis title for current.
            strText = "Current(A)";

            textPoint = new Point(axis_xX + 3, 0);
            strAxis(dc, strText, textPoint);

            strText = "Duty";
            textPoint = new Point(xLineWidth + 10, yLineHeight - 18);
            strAxis(dc, strText, textPoint);

            string strValue = "";
            strValue = 0.ToString();
            textPoint = new Point((xLineWidth - axis_xX) * ((float)0 / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);

            // Same label sets as the speed drawer.
            if (m_byPwmRevDis == 0)
            {
                if (m_byPwmOffDis == 0)																		// bit7 = 0
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        // Sits 8 px above the point, which uses the same m_flY + 10 divisor.
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[4].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[4].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[4].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[3].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[3].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }

                // Last point, labeled on both axes.
                if (m_bySpdCtrlMD == 0)
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString();
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                    strAxis(dc, strValue, textPoint);
                }

                // X98 off: only the second-to-last duty is labeled.
                if (m_byX98Dis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                    }
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        // Moved 30 px left of its x.
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }
            else
            {
                if (m_byPwmOffDis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        // In this wide-range branch the last y value is printed with a '%' suffix,
                        // as is the matching label in the PWM-off-disabled branch.
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "%";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Two decimals for the third-from-last duty.
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 4 at the point's exact x.
                            strValue = m_fTableCurveDuty[4].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[4].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[4] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[4].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[4] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        // Duties at indexes 0 and 1 close the reversed set.
                        strValue = m_fTableCurveDuty[0].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        // '%' suffix on the last y value here as well.
                        strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString() + "%";
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString();
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            // Fixed index 3 at the exact x.
                            strValue = m_fTableCurveDuty[3].ToString("0.00");
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[3] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[3].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[3] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }

                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[0].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString();
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[0].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[0] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }

            /*******************************************************/
            startPoint1 = new Point(axis_xX, 0);
            // Row lines from the top edge to the narrowed plot end.
            endPoint1 = new Point(this.xLineWidth, 0);

            // Pen for drawing the base line of curve.
            for (int i = 0; i <= DrawingConstants.Rows * 1.75; i++)
            {
                // Pixel-snapping guidelines, popped right after each line.
                dc.PushGuidelineSet(new GuidelineSet(null, new double[] { endPoint1.Y - DrawingConstants.HalfOfPenThickness, endPoint1.Y + DrawingConstants.HalfOfPenThickness }));
                dc.DrawLine(this.whitePen, startPoint1, endPoint1);
                dc.Pop();

                // Moves both local end points down one row.
                startPoint1.Offset(0, rowHeight);
                endPoint1.Offset(0, rowHeight);
            }
        }

        /// <summary>
        /// Mode-0 drawer. It plots like the current drawer, but the y axis sits at 55 px, duty
        /// labels on the segment scale end in 'V', the title is 'OutDuty(%)' and there are no row
        /// lines. For each point it also writes the point's pixel x and y to the main window's
        /// flXMax and flYMax.
        /// </summary>
        private void DrawVoltageCurve(DrawingContext drawingContext)
        {
            // Casts the application's main window. This throws InvalidCastException when it is
            // another Window type, and if it is null the writes in the point loop throw
            // NullReferenceException.
            mainWindow = (MainWindow)Application.Current.MainWindow;

            DrawingContext dc = drawingContext;

            double columnWidth = Math.Floor(this.RenderSize.Width / DrawingConstants.Columms), rowHeight = Math.Floor(this.RenderSize.Height / DrawingConstants.Rows);
            this.xLineWidth = Math.Floor(this.RenderSize.Width);
            this.yLineHeight = Math.Floor(this.RenderSize.Height);

            byte axis_xX;
            // Y axis 5 px further right than in the other drawers; all x positions and guide
            // starts follow it.
            axis_xX = 55;

            this.yLineHeight -= 20;
            Point startPoint1 = new Point(axis_xX, this.yLineHeight);
            Point endPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight - 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight + 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);
            /*********************************************************/

            startPoint1 = new Point(axis_xX, this.yLineHeight);
            endPoint1 = new Point(axis_xX, 0);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX + 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX - 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            // With width 640 the plot spans 600 − 55 = 545 px.
            this.xLineWidth -= 40;

            float fStartX = 0;						// starting point of mark's x.

            float fStartY, fEndX, fIncrementX;
            float fDuty;

            Point startPoint;
            Point endPoint;
            Point textPoint = new Point(0, 0);

            // One point per entry, as in the other drawers.
            for (int i = 0; i < this.m_i32Cnt; i++)
            {
                if (m_bySpdCtrlMD == 0)
                {
                    // Example: yLineHeight 400, m_flY 90 and a value of 50 give 400 − 400 × 50 /
                    // 100 = 200.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / (m_flY + 10)));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        // With a 545 px plot and m_fXmalVal_98 of 9: 545 × 0.4 + 55 + 180 = 453.
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / 10) + axis_xX + 180);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / 10) + axis_xX);
                    }
                    else
                    {
                        // Duty 4 on a 545 px plot gives 545 × 0.4 + 55 = 273.
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / 10) + axis_xX);
                    }
                }
                else
                {
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));

                    if (m_fTableCurveDuty[i] == (float)m_fXmalVal_98)
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / fDutyMax) + axis_xX);
                    }
                    else if (m_fTableCurveDuty[i] == (float)(fDutyMax - m_fXmalVal_98))    // 100 - X98 Max
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] + 5) / fDutyMax) + axis_xX);
                    }
                    else
                    {
                        // Duty 50 on a 545 px plot gives 545 × 0.5 + 55 = 327.5.
                        fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / fDutyMax) + axis_xX);
                    }
                }

                startPoint = new Point(fStartX, fStartY);
                m_points.Add(startPoint);
                // Overwritten on every point, so after the loop the window holds the last point's
                // pixel position; with a count of 0 it keeps its earlier values.
                mainWindow.flXMax = fStartX;
                mainWindow.flYMax = fStartY;
            }

            // Dashed guide pen, built once.
            Pen greenDashedLinePen = new Pen(System.Windows.Media.Brushes.LightGray, 1);

            List<double> lines = new List<double>();
            lines.Add(3);
            lines.Add(6);
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            // Pair walk with guides, as in the other drawers.
            for (int i = 0; i < this.m_points.Count - 1; i++)
            {
                bool fSetMaxMarker = true;

                dc.DrawLine(blackPen, m_points[i], m_points[i + 1]);

                if (fSetMaxMarker)		// curve and marker
                {
                    Point point1 = new Point(axis_xX, m_points[i].Y);
                    Point point2 = m_points[i];

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    point1 = m_points[i];
                    point2 = new Point(m_points[i].X, this.yLineHeight);

                    dc.DrawLine(greenDashedLinePen, point1, point2);

                    if (i == m_points.Count - 2)
                    {
                        point1 = new Point(axis_xX, m_points[i + 1].Y);
                        point2 = m_points[i + 1];

                        dc.DrawLine(greenDashedLinePen, point1, point2);

                        point1 = m_points[i + 1];
                        point2 = new Point(m_points[i + 1].X, this.yLineHeight);

                        dc.DrawLine(greenDashedLinePen, point1, point2);
                    }
                }
            }

            /*******************************************************/
            // Curve Description

            string strText;

            // Y-axis title for output duty.
            strText = "OutDuty(%)";

            textPoint = new Point(axis_xX + 3, 0);
            strAxis(dc, strText, textPoint);

            strText = "Duty";
            textPoint = new Point(xLineWidth + 10, yLineHeight - 18);
            strAxis(dc, strText, textPoint);

            string strValue = "";
            strValue = 0.ToString();

            textPoint = new Point((xLineWidth - axis_xX) * ((float)0 / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);

            // Normal-direction voltage labels. They show index 2 (PWM-off enabled, 5 or 6 points)
            // or index 1 (disabled, 4 or 5 points), then the last point, then points near the end
            // by the X98 rules.
            if (m_byPwmRevDis == 0)
            {
                if (m_byPwmOffDis == 0)																		// bit7 = 0
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // 'V' suffix on segment-scale duty labels; the y value has none.
                        strValue = m_fTableCurveDuty[2].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // Index 1 when PWM-off is disabled.
                        strValue = m_fTableCurveDuty[1].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[1].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }
                }

                if (m_bySpdCtrlMD == 0)
                {
                    // Last point, on both axes.
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "V";
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / (m_flY + 10)));
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                    textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                    strAxis(dc, strValue, textPoint);

                    strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString();
                    textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
                    strAxis(dc, strValue, textPoint);
                }

                // X98 off: only the second-to-last duty is labeled.
                if (m_byX98Dis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                    }
                    strAxis(dc, strValue, textPoint);
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // X98 on: the third-from-last duty only when m_fXmalVal < m_fXmalVal_98.
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "V";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "V";
                        // Moved 30 px left of its x.
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        if (m_fXmalVal < m_fXmalVal_98)
                        {
                            strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 30, yLineHeight);
                        strAxis(dc, strValue, textPoint);
                    }
                }
            }
            else
            {
                // Reversed voltage labels. They show the last duty without its y value, then the
                // third-from-last duty and value, then index 1, plus index 2 under X98 when
                // m_fXmalVal < m_fXmalVal_98.
                if (m_byPwmOffDis == 0)
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // Last duty only, 10 px left of its x.
                        strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 3].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 3] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 3].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 3] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // '0.00' then 'V': 1.5 prints as '1.50V'.
                            strValue = m_fTableCurveDuty[1].ToString("0.00") + "V";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[1].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Index 2 only when m_fXmalVal is below m_fXmalVal_98.
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[2].ToString() + "V";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[1].ToString("0.00") + "V";
                            // Index 1 at its exact x, with no left offset.
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[2].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[1].ToString() + "%";
                            // Placed 10 px right of its x.
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX + 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                }
                else
                {
                    if (m_bySpdCtrlMD == 0)
                    {
                        // PWM-off disabled in reverse: the last and second-to-last duties, the
                        // second-to-last value, then index 1.
                        strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "V";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / 10) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / (m_flY + 10)));
                        strAxis(dc, strValue, textPoint);
                    }
                    else
                    {
                        strValue = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 1] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurveDuty[m_i32Cnt - 2].ToString() + "%";
                        textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[m_i32Cnt - 2] / fDutyMax) + axis_xX - 10, yLineHeight);
                        strAxis(dc, strValue, textPoint);

                        strValue = m_fTableCurvesRPM[m_i32Cnt - 2].ToString();
                        textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 2] / this.fStopVLowVRangeMax));
                        strAxis(dc, strValue, textPoint);
                    }

                    if (m_byX98Dis == 0)
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            // Index 1 here uses the default float text, not two decimals.
                            strValue = m_fTableCurveDuty[1].ToString() + "V";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            strValue = m_fTableCurveDuty[1].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                    else
                    {
                        if (m_bySpdCtrlMD == 0)
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[2].ToString() + "V";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / 10) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[1].ToString() + "V";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / 10) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / (m_flY + 10)));
                            strAxis(dc, strValue, textPoint);
                        }
                        else
                        {
                            if (m_fXmalVal < m_fXmalVal_98)
                            {
                                strValue = m_fTableCurveDuty[2].ToString() + "%";
                                textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[2] / fDutyMax) + axis_xX - 10, yLineHeight);
                                strAxis(dc, strValue, textPoint);
                            }

                            strValue = m_fTableCurveDuty[1].ToString() + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
                            strAxis(dc, strValue, textPoint);

                            strValue = m_fTableCurvesRPM[1].ToString();
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a modifiable deep copy (Freezable.Clone) of the points from the latest render,
        /// so callers can keep or edit it without touching m_points. Before the first render, or
        /// after a render with m_i32Cnt 0, it is empty.
        /// </summary>
        public PointCollection GetCurvePoints()
        {
            return m_points.Clone();
        }

        /// <summary>
        /// Voltage drawer variant that always uses the wide-range scale and walks the tables two
        /// points per step. When m_byPwmRevDis is not 0 it reads them from the last entry
        /// backwards. It does not add to m_points. Its labels cover every point below the last,
        /// with index 1 labeled separately, using whole-number '%' duties and y values to three
        /// decimals unless exactly 100.
        /// </summary>
        protected void DrawingVoltageCurve(DrawingContext drawingContext)
        {
            double columnWidth = Math.Floor(this.RenderSize.Width / DrawingConstants.Columms), rowHeight = Math.Floor(this.RenderSize.Height / DrawingConstants.Rows);
            this.xLineWidth = Math.Floor(this.RenderSize.Width);
            this.yLineHeight = Math.Floor(this.RenderSize.Height);

            DrawingContext dc = drawingContext;

            byte axis_xX;
            // Y axis at 55 px, as in DrawVoltageCurve.
            axis_xX = 55;

            this.yLineHeight -= 20;
            Point startPoint1 = new Point(axis_xX, this.yLineHeight);
            Point endPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight - 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(this.xLineWidth, this.yLineHeight);
            endPoint1 = new Point(this.xLineWidth - 5, this.yLineHeight + 3);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);
            /*********************************************************/

            startPoint1 = new Point(axis_xX, this.yLineHeight);
            endPoint1 = new Point(axis_xX, 0);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX + 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            startPoint1 = new Point(axis_xX, 0);
            endPoint1 = new Point(axis_xX - 3, 5);
            dc.DrawLine(this.blackPen, startPoint1, endPoint1);

            // Plot narrowed by 40 px after the axes are drawn.
            this.xLineWidth -= 40;

            float fStartX = 0;						// starting point of mark's x.

            float fStartY, fEndX, fIncrementX, fEndY;

            Point startPoint, endPoint1A, endPoint1B, endPoint1C, endPoint1D,
                            endPoint2A, endPoint2B, endPoint2C,
                            endPoint3A, endPoint3B, endPoint3C,
                            endPoint4A, endPoint4B, endPoint4C;

            Point textPoint = new Point(0, 0);
            // Light gray 1 px guide pen.
            Pen greenDashedLinePen = new Pen(System.Windows.Media.Brushes.LightGray, 1);

            List<double> lines = new List<double>();
            lines.Add(3);
            lines.Add(6);
            // Dash pattern {3, 6} with offset 2.
            greenDashedLinePen.DashStyle = new DashStyle(lines, 2);

            // A value of 0 reads the tables from index 0 upwards.
            if (m_byPwmRevDis == 0)
            {
                // Each step draws point i to i + 1 and, unless i + 1 is the last point, i + 1 to i
                // + 2, with guides to both axes. With m_i32Cnt 5, steps 0 and 2 draw 0-1, 1-2, 2-3
                // and 3-4; with 6, step 4 draws 4-5 and stops at the break.
                for (int i = 0; i < m_i32Cnt - 1; i = i + 2)
                {
                    // Wide-range only: duty 50 on a 545 px plot gives 545 × 0.5 + 55 = 327.5.
                    fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i] / fDutyMax) + axis_xX);
                    // A value of 2500 with yLineHeight 400 and fStopVLowVRangeMax 10000 gives 400
                    // − 100 = 300.
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));

                    fEndX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i + 1] / fDutyMax) + axis_xX);
                    fEndY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i + 1] / this.fStopVLowVRangeMax));

                    // Exactly 98 is plotted 5 units left, at 93; fStartY is recomputed to the same
                    // value.
                    if (m_fTableCurveDuty[i] == 98)
                    {
                        fStartX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i] - 5) / fDutyMax) + axis_xX);
                        fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i] / this.fStopVLowVRangeMax));
                    }

                    startPoint = new Point(fStartX, fStartY);    // from start to end.
                    endPoint1A = new Point(fEndX, fEndY);
                    // Curve segment from point i to i + 1.
                    dc.DrawLine(this.blackPen, startPoint, endPoint1A);

                    endPoint1B = new Point(axis_xX, fStartY);
                    endPoint1C = startPoint;
                    // Horizontal guide from the y axis to the start point.
                    dc.DrawLine(greenDashedLinePen, endPoint1B, endPoint1C);

                    endPoint1C = startPoint;
                    endPoint1D = new Point(fStartX, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint1C, endPoint1D);

                    // Guides for the end point. A step's i + 2 point is the next step's start, so
                    // those points get their guides twice.
                    endPoint2A = new Point(axis_xX, fEndY);
                    endPoint2B = endPoint1A;
                    dc.DrawLine(greenDashedLinePen, endPoint2A, endPoint2B);

                    endPoint2C = endPoint1A;
                    endPoint1D = new Point(fEndX, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint2C, endPoint1D);

                    // Stops when i + 1 is the last point, so index i + 2 is never read beyond the
                    // count.
                    if (i == m_i32Cnt - 2) break;

                    // X of point i + 2, the start of the next step.
                    float fStartX2 = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[i + 2] / fDutyMax) + axis_xX);

                    // An entry of exactly 98 at i + 2 gets the same 5-unit left shift.
                    if (m_fTableCurveDuty[i + 2] == 98)
                    {
                        fStartX2 = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[i + 2] - 5) / fDutyMax) + axis_xX);
                    }

                    float fStartY2 = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[i + 2] / this.fStopVLowVRangeMax));

                    endPoint3A = new Point(fStartX2, fStartY2);

                    // Joins i + 1 to i + 2, so consecutive steps form one connected curve.
                    dc.DrawLine(this.blackPen, endPoint1A, endPoint3A);

                    endPoint3B = new Point(axis_xX, fStartY2);
                    endPoint3C = endPoint3A;
                    dc.DrawLine(greenDashedLinePen, endPoint3B, endPoint3C);

                    endPoint3C = endPoint3A;
                    endPoint4A = new Point(fStartX2, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint3C, endPoint4A);
                }
            }
            else
            {
                // Index of the last point, as a byte. With m_i32Cnt 5 it is 4, and the steps draw
                // 4 to 3, 3 to 2, 2 to 1 and 1 to 0.
                byte nSpeedCnt = (byte)(m_i32Cnt - 1);

                for (int i = 0; i < m_i32Cnt - 1; i = i + 2)
                {
                    // Step i reads nSpeedCnt − i, nSpeedCnt − (i + 1) and nSpeedCnt − (i + 2),
                    // walking the tables downward.
                    fStartX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[nSpeedCnt - i] / fDutyMax) + axis_xX);
                    fStartY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[nSpeedCnt - i] / this.fStopVLowVRangeMax));

                    fEndX = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[nSpeedCnt - (i + 1)] / fDutyMax) + axis_xX);
                    fEndY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[nSpeedCnt - (i + 1)] / this.fStopVLowVRangeMax));

                    // An end duty of exactly fDutyMax − 98 (2 at the default) is placed 5 units
                    // right, at 7; fEndY is recomputed unchanged.
                    if (m_fTableCurveDuty[nSpeedCnt - (i + 1)] == (fDutyMax - 98))
                    {
                        fEndX = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[nSpeedCnt - (i + 1)] + 5) / fDutyMax) + axis_xX);
                        fEndY = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[nSpeedCnt - (i + 1)] / this.fStopVLowVRangeMax));
                    }

                    startPoint = new Point(fStartX, fStartY);    // from start to end.
                    endPoint1A = new Point(fEndX, fEndY);
                    dc.DrawLine(this.blackPen, startPoint, endPoint1A);

                    endPoint1B = new Point(axis_xX, fStartY);
                    endPoint1C = startPoint;
                    dc.DrawLine(greenDashedLinePen, endPoint1B, endPoint1C);

                    endPoint1C = startPoint;
                    endPoint1D = new Point(fStartX, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint1C, endPoint1D);

                    endPoint2A = new Point(axis_xX, fEndY);
                    endPoint2B = endPoint1A;
                    dc.DrawLine(greenDashedLinePen, endPoint2A, endPoint2B);

                    endPoint2C = endPoint1A;
                    endPoint1D = new Point(fEndX, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint2C, endPoint1D);

                    // Same stop rule as the normal direction: with 6 points, step 4 draws 1 to 0
                    // and ends.
                    if (i == m_i32Cnt - 2) break;

                    // Third point of the step, also given the right shift when it equals fDutyMax
                    // − 98.
                    float fStartX2 = (float)((this.xLineWidth - axis_xX) * (m_fTableCurveDuty[nSpeedCnt - (i + 2)] / fDutyMax) + axis_xX);

                    if (m_fTableCurveDuty[nSpeedCnt - (i + 2)] == (fDutyMax - 98))
                    {
                        fStartX2 = (float)((this.xLineWidth - axis_xX) * ((m_fTableCurveDuty[nSpeedCnt - (i + 2)] + 5) / fDutyMax) + axis_xX);
                    }

                    float fStartY2 = (float)(this.yLineHeight - this.yLineHeight * (m_fTableCurvesRPM[nSpeedCnt - (i + 2)] / this.fStopVLowVRangeMax));

                    endPoint3A = new Point(fStartX2, fStartY2);

                    // Joins the step's end to the next point down the table.
                    dc.DrawLine(this.blackPen, endPoint1A, endPoint3A);

                    endPoint3B = new Point(axis_xX, fStartY2);
                    endPoint3C = endPoint3A;
                    dc.DrawLine(greenDashedLinePen, endPoint3B, endPoint3C);

                    endPoint3C = endPoint3A;
                    endPoint4A = new Point(fStartX2, this.yLineHeight);
                    dc.DrawLine(greenDashedLinePen, endPoint3C, endPoint4A);
                }
            }
            /*******************************************************/
            // Curve Description

            string strText;

            strText = "OutDuty(%)";

            textPoint = new Point(axis_xX + 3, 0);
            strAxis(dc, strText, textPoint);

            strText = "Duty";
            textPoint = new Point(xLineWidth + 10, yLineHeight - 18);
            strAxis(dc, strText, textPoint);

            strText = "100%";
            // In the normal direction the right-end label shows the last duty with '%'; the
            // reversed direction keeps '100%'.
            if (m_byPwmRevDis == 0) strText = m_fTableCurveDuty[m_i32Cnt - 1].ToString() + "%";

            // 15 px left of the plot end, on the baseline.
            textPoint = new Point(xLineWidth - 15, yLineHeight);
            strAxis(dc, strText, textPoint);

            string strValue = "";
            strValue = 0.ToString();

            textPoint = new Point((xLineWidth - axis_xX) * ((float)0 / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);


            // Point 1 is labeled here for both directions, which is why the loops further on skip
            // it.
            strValue = m_fTableCurveDuty[1].ToString() + "%";
            textPoint = new Point((xLineWidth - axis_xX) * (m_fTableCurveDuty[1] / fDutyMax) + axis_xX - 10, yLineHeight);
            strAxis(dc, strValue, textPoint);

            strValue = m_fTableCurvesRPM[1].ToString();
            // Height against fStopVLowVRangeMax, 8 px above the point.
            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[1] / this.fStopVLowVRangeMax));
            strAxis(dc, strValue, textPoint);
            /****************************/
            if (m_fTableCurvesRPM[m_i32Cnt - 1] == 100) strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString("0");
            else strValue = m_fTableCurvesRPM[m_i32Cnt - 1].ToString("0.000");

            // Last y value: exactly 100 prints as '100', and anything else uses three decimals, so
            // 37.5 prints as '37.500'.
            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[m_i32Cnt - 1] / this.fStopVLowVRangeMax));
            strAxis(dc, strValue, textPoint);
            /****************************/
            if (m_byPwmRevDis == 0)
            {
                int i32K;

                // Labels points 0 to m_i32Cnt − 2 except 1. The last point's value was already
                // labeled, and its duty appears only through the right-end label.
                for (i32K = 0, i32K = 0; i32K < m_i32Cnt - 1; i32K++)
                {
                    if (i32K != 1)
                    {
                        float flDuty = m_fTableCurveDuty[i32K];

                        // 98 is placed as 93, matching the curve's shift; the text is then reset
                        // to '98' without '%'.
                        if (flDuty == 98) flDuty -= 5;

                        // A duty of 0 sets strValue but draws nothing; the origin '0' already
                        // marks it.
                        if (flDuty == 0) strValue = flDuty.ToString();
                        else
                        {
                            strValue = flDuty.ToString("0") + "%";
                            // Label x, 10 px left of the (possibly shifted) duty.
                            textPoint = new Point((xLineWidth - axis_xX) * (flDuty / fDutyMax) + axis_xX - 10, yLineHeight);
                            if (m_fTableCurveDuty[i32K] == 98)
                            {
                                flDuty = m_fTableCurveDuty[i32K];
                                strValue = flDuty.ToString("0");
                            }
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurvesRPM[i32K].ToString("0.000");
                        if (m_fTableCurvesRPM[i32K] == 100) strValue = m_fTableCurvesRPM[i32K].ToString("0");
                        else strValue = m_fTableCurvesRPM[i32K].ToString("0.000");

                        // A point with a y value of 0 gets no y label.
                        if (m_fTableCurvesRPM[i32K] != 0)
                        {
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[i32K] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                }
            }
            else
            {
                int i32K;

                // Reversed direction: the same walk over indexes 0 to m_i32Cnt − 2, skipping 1.
                for (i32K = 0, i32K = 0; i32K < m_i32Cnt - 1; i32K++)
                {
                    if (i32K != 1)
                    {
                        float flDuty = m_fTableCurveDuty[i32K];
                        // Duty 2 is placed as 8 for its label, while its curve point sits at 7;
                        // its text stays '2%'.
                        if (flDuty == 2) flDuty += 6;

                        if (flDuty == 0) strValue = flDuty.ToString();
                        else
                        {
                            strValue = flDuty.ToString("0") + "%";
                            textPoint = new Point((xLineWidth - axis_xX) * (flDuty / fDutyMax) + axis_xX - 10, yLineHeight);
                            if (m_fTableCurveDuty[i32K] == 2)
                            {
                                flDuty = m_fTableCurveDuty[i32K];
                                strValue = flDuty.ToString("0") + "%";
                            }
                            strAxis(dc, strValue, textPoint);
                        }

                        strValue = m_fTableCurvesRPM[i32K].ToString("0.000");
                        if (m_fTableCurvesRPM[i32K] == 100) strValue = m_fTableCurvesRPM[i32K].ToString("0");
                        else strValue = m_fTableCurvesRPM[i32K].ToString("0.000");

                        // A point with a y value of 0 gets no y label.
                        if (m_fTableCurvesRPM[i32K] != 0)
                        {
                            textPoint = new Point(10, yLineHeight - 8 - yLineHeight * (m_fTableCurvesRPM[i32K] / this.fStopVLowVRangeMax));
                            strAxis(dc, strValue, textPoint);
                        }
                    }
                }
            }

            /*******************************************************/
            startPoint1 = new Point(axis_xX, 0);
            // Row lines from the top edge to the narrowed plot end.
            endPoint1 = new Point(this.xLineWidth, 0);

            // Pen for drawing the base line of curve.
            for (int i = 0; i <= DrawingConstants.Rows * 1.75; i++)
            {
                // Pixel-snapping guidelines, popped after each line.
                dc.PushGuidelineSet(new GuidelineSet(null, new double[] { endPoint1.Y - DrawingConstants.HalfOfPenThickness, endPoint1.Y + DrawingConstants.HalfOfPenThickness }));
                dc.DrawLine(this.whitePen, startPoint1, endPoint1);
                dc.Pop();

                startPoint1.Offset(0, rowHeight);
                endPoint1.Offset(0, rowHeight);
            }
        }

        /// <summary>
        /// Overrides the count chosen by InitEfuseBuffer and accepts any int. Above 10 the point
        /// loops overrun the tables, and a count too small for the active label branch yields a
        /// negative index such as m_i32Cnt − 3.
        /// </summary>
        public void SetPointCount(int i32PointCnt)
        {
            m_i32Cnt = i32PointCnt;
        }
    }
}
