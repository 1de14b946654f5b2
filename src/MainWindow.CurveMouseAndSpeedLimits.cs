/*
 * Handles the control-curve panel of the main window. It places a yellow polyline chart in
 * gridCLCurve, turns mouse positions over that chart into a two-label readout, and keeps the
 * target-curve limits and several on/off flags in m_sMotorParamCfg in step with the form. On each
 * mouse move, gridCLCurve_MouseMove picks a scale from the start control mode and the 5V or 3.3V
 * selector, maps the pixel X to an input value, and asks ConvertToCurveY for the output from the
 * m_fTableCurveXList/m_fTableCurveYList table. The minimum and maximum text boxes are validated
 * per control mode on Enter or lost focus, and only an accepted value is stored and followed by a
 * redraw through HandleCtrlModeCurveShow. The radio-button pairs each set one byte flag and redraw
 * the same way, and the maximum values stored here are read back by the mouse handler on every
 * move.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO.Ports;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI;
using NPOI.SS.UserModel;
using NPOI.HPSF;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 控制模式曲线显示
        /// <summary>
        /// Replaces whatever is in gridCLCurve with one new DrawPolyLine bound to a fresh, empty
        /// PointCollection, drawn with yellow line and axis pens, grey dashes and light blue text.
        /// It always returns 0.
        /// </summary>
        private int HandleCtrlModeCurveShowNew()
        {

            PointCollection m_pointCol = new PointCollection();


            // The 50-pixel left padding is the same 50 pixels that gridCLCurve_MouseMove subtracts
            // from the mouse X before scaling, so the readout's X origin sits at the chart's left
            // edge.
            DrawPolyLine poly = new DrawPolyLine()
            {
                DataSource = m_pointCol,
                XUnit = "%",
                YUnit = "°",

                PolyPen = new Pen(Brushes.Yellow, 1),
                DashPen = new Pen(Brushes.LightGray, 1),
                AxisPen = new Pen(Brushes.Yellow, 1),
                TextColor = Brushes.LightBlue,
                Padding = new Thickness(50, 0, 0, 20),
            };

            // Clearing first keeps the grid to a single chart, so repeated calls replace the
            // polyline instead of stacking a new one on top.
            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(poly);

            return 0;
        }

        /// <summary>
        /// Runs on every mouse move over gridCLCurve and rebuilds both readout labels. The branch
        /// is chosen by m_sStartCfg.byControlMode. Mode 0 reads against fMaxSpdVol and shows
        /// OutDuty, mode 1 reads against fMaxCurrent and shows CUR, and mode 3 reads against
        /// fMaxPower and shows POWER in watts. Any other value reads against wMaxSpeed and shows
        /// RPM. Within each branch the 5V/3.3V selector sets the X scale, and speed control mode 3
        /// turns the first label into a CLOCK readout.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, MouseEventArgs e)
        {
            NormalDrawingElement8215ClsLp element = new NormalDrawingElement8215ClsLp();
            UInt16 wMode = 0;     //控制模式

            byte byStartControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;        //启动控制模式
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;                    //速度控制模式
            byte byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;                    //PWM OFF DIS
           
          



            // The curve limits are read fresh on every move, so a maximum accepted by the text
            // boxes below affects the readout from the next mouse movement on.
            UInt32 wMaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed;
            float fMaxCurr = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            float fMaxSpdVol = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol;
            float fMaxPow = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;

            // flXMax and flYMax are used as pixel positions: the right end of the X axis and the
            // upper clamp for Y. Only control mode 0 uses them, and the other modes use fixed
            // pixel bounds instead.
            float dbXScale = this.flXMax;                           //x轴单位长度
            float dbYScale = this.flYMax;                           //y轴单位长度


            if (byStartControlMode == 0)
            {
                wMode = 5;
            }
            else
            {
                if (byPwmOffDis == 1)
                {
                    wMode = 5;
                }
                else
                {
                    wMode = 6;
                }
            }


            // The position is relative to gridCLCurve, so every bound below is a pixel inside that
            // grid.
            Point pt = e.GetPosition(gridCLCurve);
            double ptX = pt.X;
            double ptY = pt.Y;
            ushort wMouseX = 0;
            ushort wMouseY = 0;
            // The strings start empty, so a path that never assigns one writes an empty label at
            // the end.
            string strMouseX = "";
            string strMouseY = "";
            string strMouseZ = "";
            string strCoor = "";

            if (byStartControlMode == 0)
            {
                // In mode 0 the X range runs from the 50-pixel origin to flXMax, inclusive.
                // Outside it, both readouts show NC.
                if (ptX >= 50 && ptX <= dbXScale)
                {
                    // The first matching test wins. An FT8161 with sensor mode 1 uses
                    // comboBox_SpdCtrlMD1, a Hall sensor on an FT8161 or FS3637 uses
                    // comboBox_SpdCtrlMD2, and everything else uses comboBox_SpdCtrlMD. Index 0 of
                    // the chosen box selects the 5V scale.
                    if (m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161)
                    {
                        if (this.comboBox_SpdCtrlMD1.SelectedIndex == 0)   //采用5V时
                        {
                            // The pixel offset is normalized to 0..1 along the axis and then
                            // multiplied by 4.5 * 10 / 7, about 6.43. For example, a mouse halfway
                            // along the axis gives 0.5 * 6.43 = 3.21, which is shown with a V unit
                            // below.
                            double tmpValue = (ptX - 50) / (dbXScale - 50f);
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                        }
                        else                //采用3.3V时
                        {
                            double tmpValue = (ptX - 50) / (dbXScale - 50);
                            // On the 3.3V scale the same fraction becomes 0..100. Halfway along
                            // the axis gives 50, shown with a % unit.
                            ptX = tmpValue * 100; //转换为%

                           
                        }
                    }
                    else if (this.m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (this.m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || this.m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637))
                    {
                        if (this.comboBox_SpdCtrlMD2.SelectedIndex == 0)   //采用5V时
                        {
                            double tmpValue = (ptX - 50) / (dbXScale - 50f);
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                        }
                        else
                        {
                            double tmpValue = (ptX - 50) / (dbXScale - 50);
                            ptX = tmpValue * 100; //转换为%
                        }
                    }
                    else
                    {
                        if (this.comboBox_SpdCtrlMD.SelectedIndex == 0)   //采用5V时
                        {
                            double tmpValue = (ptX - 50) / (dbXScale - 50f);
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                        }
                        else
                        {
                            double tmpValue = (ptX - 50) / (dbXScale - 50);
                            ptX = tmpValue * 100; //转换为%
                        }
                    }

                    

                    // X is rounded to two decimals before the table lookup, so ConvertToCurveY
                    // compares the rounded value against the table points.
                    ptX = Math.Round(ptX, 2);
                    // Y is clamped between flYMax at the top and 250 pixels at the bottom before
                    // it is scaled.
                    if (ptY < dbYScale)         //鼠标上移
                    {
                        ptY = dbYScale;
                    }
                    if (ptY > 250)              //鼠标下移
                    {
                        ptY = 250f;
                    }
                    // The scale puts pixel 20 at the full fMaxSpdVol and pixel 250 at zero. For
                    // example, pixel 135 gives (1 - 115 / 230) * fMaxSpdVol, which is half the
                    // maximum. The value then goes with X into ConvertToCurveY, and that call's
                    // result is what the label shows.
                    ptY = ((1 - (ptY - 20) / 230f) * fMaxSpdVol);       //转换为%
                    ptY = Math.Round(ConvertToCurveY(ptX, ptY), 2);

                    strMouseX = ptX.ToString();
                    strMouseY = ptY.ToString();
                }
                else
                {
                    strMouseX = "NC";
                    strMouseY = "NC";
                }
                // In speed control mode 3 the first label carries the same X number as in the PWM
                // case, but with no unit.
                if (bySpdCtrlMd == 3)//新增CLOCK方式模式能够显示
                {
                    strCoor = "CLOCK: " + strMouseX;
                }
                else
                {
                    // The unit follows the same selector that picked the scale above: V for the 5V
                    // scale and % for the 3.3V scale.
                    if (m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161)
                    {
                        if (this.comboBox_SpdCtrlMD1.SelectedIndex == 0)   //采用5V时
                        {
                            strCoor = "PWM: " + strMouseX + " V";
                        }
                        else
                        {
                            strCoor = "PWM: " + strMouseX + " %";
                        }
                    }
                    else if (this.m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (this.m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || this.m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637))
                    {
                        if (this.comboBox_SpdCtrlMD2.SelectedIndex == 0)   //采用5V时
                        {
                            strCoor = "PWM: " + strMouseX + " V";
                        }
                        else
                        {
                            strCoor = "PWM: " + strMouseX + " %";
                        }
                    }
                    else
                    {
                        if (this.comboBox_SpdCtrlMD.SelectedIndex == 0)   //采用5V时
                        {
                            strCoor = "PWM: " + strMouseX + " V";
                        }
                        else
                        {
                            strCoor = "PWM: " + strMouseX + " %";
                        }
                    }
                }

                // Mode 0 always sets the second label; it reads OutDuty: NC % when the mouse is
                // outside the axis.
                strMouseZ = "OutDuty: " + strMouseY + " %";
            }
            else
            {
                if (byStartControlMode == 1)
                {
                    // The 5V scale is chosen from the selector for the current sensor and chip
                    // combination, the same one that picks the unit label, and from the general
                    // selector otherwise.
                    if ((m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161) ? this.comboBox_SpdCtrlMD1.SelectedIndex == 0 :
                        (m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637)) ? this.comboBox_SpdCtrlMD2.SelectedIndex == 0 :
                        this.comboBox_SpdCtrlMD.SelectedIndex == 0)        //当PWM采用5V时
                    {
                        // Outside mode 0 the 5V scale uses fixed pixel bounds of 50 to 299,
                        // normalized by 248 before the same 4.5 * 10 / 7 factor. For example,
                        // pixel 174 gives 124 / 248 = 0.5 and so 3.21.
                        if (ptX >= 50 && ptX <= 299)
                        {
                            double tmpValue = (ptX - 50) / 248;
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                            ptX = Math.Round(ptX, 2);
                            // Y is clamped to the fixed 20..250 pixel band here rather than to
                            // flYMax.
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            // Pixel 20 maps to the full fMaxCurr and pixel 250 to zero. The table
                            // lookup then supplies the shown value, rounded to three decimals
                            // instead of the two used in mode 0.
                            ptY = ((1 - (ptY - 20) / 230f) * fMaxCurr);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "CUR: " + strMouseY;
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            // This test always holds inside the mode 1 branch, so the second label
                            // reads CUR: NC whenever the mouse is off the axis.
                            if (byStartControlMode == 1)
                            {
                                strMouseZ = "CUR: " + strMouseY;
                            }
                        }
                    }
                    else                        //当PWM采用3.3V时
                    {
                        // On the 3.3V scale the fixed band is 50 to 433 pixels, divided by 383
                        // into 0..100. For example, pixel 241.5 gives 191.5 / 383 * 100 = 50.
                        if (ptX >= 50 && ptX <= 433)
                        {
                            ptX = (ptX - 50) / 383 * 100;
                            ptX = Math.Round(ptX, 2);
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            ptY = ((1 - (ptY - 20) / 230f) * fMaxCurr);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "CUR: " + strMouseY;
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            if (byStartControlMode == 1)
                            {
                                strMouseZ = "CUR: " + strMouseY;
                            }
                        }
                    }
                    // The first label is built the same way in every control mode: CLOCK for speed
                    // control mode 3, and otherwise PWM with the unit of the selected scale.
                    if (bySpdCtrlMd == 3)//新增CLOCK方式模式能够显示
                    {
                        strCoor = "CLOCK: " + strMouseX;
                    }
                    else
                    {
                        if (m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161)
                        {
                            if (this.comboBox_SpdCtrlMD1.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else if (this.m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (this.m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || this.m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637))
                        {
                            if (this.comboBox_SpdCtrlMD2.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else
                        {
                            if (this.comboBox_SpdCtrlMD.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                    }
                }
                else if (byStartControlMode == 3)
                {
                    if ((m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161) ? this.comboBox_SpdCtrlMD1.SelectedIndex == 0 :
                        (m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637)) ? this.comboBox_SpdCtrlMD2.SelectedIndex == 0 :
                        this.comboBox_SpdCtrlMD.SelectedIndex == 0)        //当PWM采用5V时
                    {
                        if (ptX >= 50 && ptX <= 299)
                        {
                            double tmpValue = (ptX - 50) / 248;
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                            ptX = Math.Round(ptX, 2);
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            ptY = ((1 - (ptY - 20) / 230f) * fMaxPow);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "POWER: " + strMouseY + " W";
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            // Off the axis, the power label shows NC without the W unit.
                            if (byStartControlMode == 3)
                            {
                                strMouseZ = "POWER: " + strMouseY;
                            }
                        }
                    }
                    else                     //当PWM采用3.3V时
                    {
                        if (ptX >= 50 && ptX <= 433)
                        {
                            ptX = (ptX - 50) / 383 * 100;
                            ptX = Math.Round(ptX, 2);
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            ptY = ((1 - (ptY - 20) / 230f) * fMaxPow);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "POWER: " + strMouseY + " W";
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            if (byStartControlMode == 3)
                            {
                                strMouseZ = "POWER: " + strMouseY;
                            }
                        }
                    }
                    if (bySpdCtrlMd == 3)//新增CLOCK方式模式能够显示
                    {
                        strCoor = "CLOCK: " + strMouseX;
                    }
                    else
                    {
                        if (m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161)
                        {
                            if (this.comboBox_SpdCtrlMD1.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else if (this.m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (this.m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || this.m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637))
                        {
                            if (this.comboBox_SpdCtrlMD2.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else
                        {
                            if (this.comboBox_SpdCtrlMD.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                    }
                }
                else
                {
                    if ((m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161) ? this.comboBox_SpdCtrlMD1.SelectedIndex == 0 :
                        (m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637)) ? this.comboBox_SpdCtrlMD2.SelectedIndex == 0 :
                        this.comboBox_SpdCtrlMD.SelectedIndex == 0)        //当PWM采用5V时
                    {
                        if (ptX >= 50 && ptX <= 299)
                        {
                            double tmpValue = (ptX - 50) / 248;
                            ptX = tmpValue * 4.5 * 10f / 7f;        //转换为%
                            ptX = Math.Round(ptX, 2);
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            // wMaxSpeed is a UInt32 that takes part in a floating-point product.
                            // For example, pixel 135 with wMaxSpeed 3000 gives 1500 before the
                            // table lookup.
                            ptY = ((1 - (ptY - 20) / 230f) * wMaxSpeed);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "RPM: " + strMouseY;
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            // Only mode 2 writes RPM: NC here. Any other mode reaching this branch
                            // leaves strMouseZ empty and so clears labelRPM while the mouse is off
                            // the axis.
                            if (byStartControlMode == 2)
                            {
                                strMouseZ = "RPM: " + strMouseY;
                            }
                        }
                    }
                    else                      //当PWM采用3.3V时
                    {
                        if (ptX >= 50 && ptX <= 433)
                        {
                            ptX = (ptX - 50) / 383 * 100;
                            ptX = Math.Round(ptX, 2);
                            if (ptY < 20)
                            {
                                ptY = 20;
                            }
                            if (ptY > 250)
                            {
                                ptY = 250;
                            }
                            ptY = ((1 - (ptY - 20) / 230f) * wMaxSpeed);       //转换为%
                            ptY = Math.Round(ConvertToCurveY(ptX, ptY), 3);
                            strMouseX = ptX.ToString();
                            strMouseY = ptY.ToString();
                            strMouseZ = "RPM: " + strMouseY;
                        }
                        else
                        {
                            strMouseX = "NC";
                            strMouseY = "NC";
                            if (byStartControlMode == 2)
                            {
                                strMouseZ = "RPM: " + strMouseY;
                            }
                        }
                    }
                    if (bySpdCtrlMd == 3)//新增CLOCK方式模式能够显示
                    {
                        strCoor = "CLOCK: " + strMouseX;
                    }
                    else
                    {
                        if (m_i16SensorMode == 1 && m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161)
                        {
                            if (this.comboBox_SpdCtrlMD1.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else if (this.m_i16SensorMode == (short)SENSORR_MODE.HALL_SENSORR_MODE && (this.m_byChipType == (byte)CHIP_TYPE.TYPE_FT8161 || this.m_byChipType == (byte)CHIP_TYPE.TYPE_FS3637))
                        {
                            if (this.comboBox_SpdCtrlMD2.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                        else
                        {
                            if (this.comboBox_SpdCtrlMD.SelectedIndex == 0)   //采用5V时
                            {
                                strCoor = "PWM: " + strMouseX + " V";
                            }
                            else
                            {
                                strCoor = "PWM: " + strMouseX + " %";
                            }
                        }
                    }
                }
            }

            // labelPWM always gets the input-side text and labelRPM the output-side text, whatever
            // the control mode.
            labelPWM.Content = strCoor;
            labelRPM.Content = strMouseZ;
        }
        /// <summary>
        /// Looks up the curve value for an X in the table held by m_fTableCurveXList and
        /// m_fTableCurveYList, walking it as consecutive segments of ascending X. An X equal to
        /// either end of a segment returns that point's Y. An X past the segment's right end moves
        /// on to the next segment, and any other X is placed on the current segment. For example,
        /// with X values 0, 50, 100 and Y values 10, 20, 40, X = 75 skips the first segment and
        /// gives 20 + 0.4 * 25 = 30.
        /// </summary>
        private double ConvertToCurveY(double wMouseX, double dbMouseY)     //输入曲线上的X和鼠标的Y,输出曲线上的Y
        {
            double dbResult = 0;
            int i = 0;
            // Both lists are copied into arrays on each call, so the lookup reads one snapshot of
            // the table. Differing list lengths would leave the arrays out of step.
            float[] flCurveX = new float[this.m_fTableCurveXList.Count];
            float[] flCurveY = new float[this.m_fTableCurveYList.Count];

            this.m_fTableCurveXList.CopyTo(flCurveX, 0);
            this.m_fTableCurveYList.CopyTo(flCurveY, 0);

            // With fewer than two table points the loop never runs and the result stays 0. An X
            // beyond the last table point also ends the loop with 0.
            for (i = 0; i < flCurveX.Length - 1; i++)
            {
                // Matches are tested in float, so X must equal a table value at float precision to
                // count as an exact hit.
                if ((float)wMouseX == flCurveX[i])
                {
                    dbResult = flCurveY[i];
                    break;
                }
                else if ((float)wMouseX == flCurveX[i + 1])
                {
                    dbResult = flCurveY[i + 1];
                    break;
                }
                else if ((float)wMouseX > flCurveX[i + 1])
                {
                    continue;
                }
                else
                {
                    // An X below the first table point also reaches this branch on the first
                    // segment, and is extrapolated along that segment.
                    dbResult = PointYAtOneLine(new Point(flCurveX[i], flCurveY[i]), new Point(flCurveX[i + 1], flCurveY[i + 1]), wMouseX);
                    break;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Returns the Y at x on the straight line through p1 and p2. The two points must have
        /// different X; ConvertToCurveY only calls it for a segment of an ascending table.
        /// </summary>
        private double PointYAtOneLine(Point p1, Point p2, double x)
        {
            // These are doubles, so two points with equal X give an infinite or NaN slope rather
            // than an exception.
            double dbSlope = (p2.Y - p1.Y) / (p2.X - p1.X);

            return p1.Y + dbSlope * (x - p1.X);
        }
        #endregion 控制模式曲线显示

       
        /// <summary>
        /// The Dis and En buttons of each pair write the same field with opposite values, so
        /// clicking either leaves byPwmX98En matching the selection. IsChecked is a nullable bool,
        /// and a null state counts as not checked.
        /// </summary>
        private void radioBtn_PwmX98Dis_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmX98Dis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;
            }

            // HandleCtrlModeCurveShow redraws the curve after every click, even when the flag
            // value did not change.
            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmX98En_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmX98En.IsChecked == true)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            }

            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// The Dis button writes 0 into byPwmOffDis and the En button writes 1. The other pairs
        /// below follow the same pattern.
        /// </summary>
        private void radioBtn_PwmOffDis_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmOffDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;
            }

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmOffEn_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmOffEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            }

            HandleCtrlModeCurveShow();
        }

       

        /// <summary>
        /// Both ends of the range are inclusive. For example, with bounds 0 and 100, the value 100
        /// is VALID and 100.01 is INVALID. A NaN value makes both comparisons false, so it is
        /// reported VALID.
        /// </summary>
        public int CheckValueValid(double dMin, double dMax, double dCurrent)
        {
            if (!(dCurrent < dMin) && !(dCurrent > dMax))
            {
                return (int)ERROR_TYPE.VALID;
            }
            else
            {
                string strInfo = "invalid value, please input floating number between " + dMin + " and " + dMax;
                return (int)ERROR_TYPE.INVALID;
            }
        }

        /// <summary>
        /// The ushort value is widened to int before comparing. A negative iMin lets every value
        /// pass the lower test, and an iMax of 65535 or more lets every value pass the upper test.
        /// </summary>
        public int CheckValueValid(int iMin, int iMax, ushort wCurrent)
        {
            if (wCurrent >= iMin && wCurrent <= iMax)
            {
                return (int)ERROR_TYPE.VALID;
            }
            else
            {
                string strInfo = "invalid value, please input decimal integer between " + iMin + " and " + iMax;
                return (int)ERROR_TYPE.INVALID;
            }
        }
      

        
       

        /// <summary>
        /// Only the Return key triggers validation, and the curve is redrawn only when the new
        /// value was accepted.
        /// </summary>
        private void textBox_MinSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int iResult = 0;

                iResult = CheckSpeedMinValidationNew();
                if (iResult == (int)ERROR_TYPE.VALID)
                {
                    HandleCtrlModeCurveShow();
                }
            }
        }

        /// <summary>
        /// Leaving the box runs the same validation, so a value typed and then tabbed away from is
        /// checked without Enter.
        /// </summary>
        private void textBox_MinSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;

            iResult = CheckSpeedMinValidationNew();
            if (iResult == (int)ERROR_TYPE.VALID)
            {
                HandleCtrlModeCurveShow();
            }
        }

        /// <summary>
        /// Validates textBox_MinSpeed for the current control mode. When the value passes, it is
        /// written into the matching minimum in m_sTargetSpdCurve; when it fails, a message box is
        /// shown and a fallback text is put back into the box. The field written follows
        /// byControlMode: 0 writes fMinSpeedVol, 1 writes fMinCurrent, 2 writes wMinSpeed, and any
        /// other value writes fMinPower.
        /// </summary>
        private int CheckSpeedMinValidationNew()
        {
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;

            // The three base fields are zeroed before CacluCurrenAndSpeedBase runs, so the limits
            // computed below come from whatever that call leaves in them and not from an earlier
            // call.
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;
            CacluCurrenAndSpeedBase();

            // iResult starts at 0 and is only ever set to ERROR_TYPE.INVALID below. Callers
            // compare the return value against ERROR_TYPE.VALID.
            int iResult = 0;
            // The minimum-side limits are half the bases. For example, a speed base of 3000 gives
            // dwValue 1500, and the cast to UInt32 drops any fraction.
            float flValue = m_fMotorCurrentBase / 2;
            UInt32 dwValue = (UInt32)(m_fMotorSpeedBase / 2);




            string strInfo = this.textBox_MinSpeed.Text;
            float dbCurChange;


            // Mode 0 replaces the limit with 50 and checks only the upper end, so a negative
            // number is accepted and stored.
            if (byControlMode == 0)
            {
                dbCurChange = 0;
                flValue = 50;
                // float.Parse throws on empty or non-numeric text and follows the current culture
                // for the decimal separator. The catch turns any such failure into INVALID.
                try
                {
                    dbCurChange = float.Parse(strInfo);
                    if (dbCurChange > flValue)
                    {
                        MessageBox.Show("invalid value, please input data between 0 and " + flValue);
                        iResult = (int)ERROR_TYPE.INVALID;

                       
                    }
                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input data between 0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }


                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    // On failure the box is refilled with the stored value when m_byIsLoadDefault
                    // is 1, and with 0 otherwise. The stored value itself is left unchanged.
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol.ToString();
                    else
                        this.textBox_MinSpeed.Text = "0";

                    
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol = dbCurChange;
                }
            }
            else if (byControlMode == 1)
            {
                // Mode 1 only checks that the text parses, so any float, negative values included,
                // is stored. flValue appears only in the message.
                dbCurChange = 0;
                try
                {
                    dbCurChange = float.Parse(strInfo);
                }
                catch (Exception e)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    // FindResource throws when the key is missing, and the cast needs the resource
                    // to be a string.
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString();
                    else
                        this.textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinCurrent");
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = dbCurChange;
                }
            }
            else if (byControlMode == 2)
            {
                UInt32 wTmp = 0;
                try
                {
                    // UInt32.Parse throws on negative, fractional or out-of-range text, so only
                    // whole numbers from 0 up reach the limit check.
                    wTmp = UInt32.Parse(strInfo);

                    // With a speed base of 3000, the value 1500 is accepted and 1501 is rejected.
                    if (wTmp > dwValue)
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwValue);
                        iResult = (int)ERROR_TYPE.INVALID;
                    }
                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed.ToString();
                    else
                        this.textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinSpeed");
                   
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = wTmp;
                }


            }
            else
            {
                // Any control mode other than 0, 1 and 2 is treated as power. The value must lie
                // in 0..100 inclusive and is formatted with three decimals when restored.
                dbCurChange = 0;
                try
                {
                    dbCurChange = float.Parse(strInfo);
                    flValue = 100;

                    if (dbCurChange > flValue || dbCurChange < 0)
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + flValue);
                        iResult = (int)ERROR_TYPE.INVALID;
                    }

                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input float data between 0.0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }



                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                    else
                        this.textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinPower");
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = dbCurChange;
                }
            }

            // The key and focus handlers redraw the curve only when this result equals
            // ERROR_TYPE.VALID.
            return iResult;
        }

        /// <summary>
        /// 预启动校验速度最低点
        /// </summary>
        /// <returns>错误标志</returns>
        private int CheckSpeedMinValidation()
        {
            int iResult = 0;

            return iResult;
        }

        /// <summary>
        /// Same Return-key handling as the minimum box, but validated through
        /// CheckSpeedMaxValidationNew.
        /// </summary>
        private void textBox_MaxSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int iResult = 0;

                iResult = CheckSpeedMaxValidationNew();
                if (iResult == (int)ERROR_TYPE.VALID)
                {
                    HandleCtrlModeCurveShow();
                }
            }
        }

        /// <summary>
        /// Lost focus validates the maximum in the same way as Enter does.
        /// </summary>
        private void textBox_MaxSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;

            iResult = CheckSpeedMaxValidationNew();
            if (iResult == (int)ERROR_TYPE.VALID)
            {
                HandleCtrlModeCurveShow();
            }
        }


        /// <summary>
        /// 预启动校验速度最高点
        /// </summary>
        /// <returns>错误标志</returns>
        private int CheckSpeedMaxValidationNew()
        {
            // Each mode writes one field: 0 writes fMaxSpeedVol, 1 writes fMaxCurrent, 2 writes
            // wMaxSpeed, and any other value writes fMaxPower. These are the limits
            // gridCLCurve_MouseMove reads to scale its readout.
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;

            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;
            CacluCurrenAndSpeedBase();


            int iResult = 0;
            // The maximum-side limits use the full bases rather than halves. For example, a speed
            // base of 3000 gives dwValue 3000.
            float flValue = m_fMotorCurrentBase;
            UInt32 dwValue = (UInt32)m_fMotorSpeedBase;

            string strInfo = this.textBox_MaxSpeed.Text;

            if (byControlMode == 0)
            {
                float dbCurChange = 0;

                // Mode 0 caps the value at 100 and, as on the minimum side, checks no lower bound.
                flValue = 100;
                try
                {
                    dbCurChange = float.Parse(strInfo);

                    if (dbCurChange > flValue)
                    {
                        MessageBox.Show("invalid value, please input data between 0 and " + flValue);
                        iResult = (int)ERROR_TYPE.INVALID;
                    }

                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input data between 0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    // A failed entry restores the stored maximum when m_byIsLoadDefault is 1, and
                    // 0 otherwise.
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol.ToString();
                    else
                        this.textBox_MaxSpeed.Text = "0";
                   
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = dbCurChange;
                }
            }
            else if (byControlMode == 1)
            {
                // Mode 1 accepts any float that parses, and the current base appears only in the
                // error message.
                float dbCurChange = 0;
                try
                {
                    dbCurChange = float.Parse(strInfo);
                }
                catch (Exception e)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    // The fallback is formatted with three decimals here, while the minimum
                    // current uses default formatting.
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                    else
                        this.textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxCurrent");
                    
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = dbCurChange;
                }
            }
            else if (byControlMode == 2)
            {
                UInt32 wTmp = 0;
                try
                {
                    // Whole numbers from 0 up to the full speed base pass. For example, with a
                    // base of 3000, 3000 passes and 3001 fails.
                    wTmp = UInt32.Parse(strInfo);

                    if (wTmp > dwValue)
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwValue);
                        iResult = (int)ERROR_TYPE.INVALID;
                    }
                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed.ToString();
                    else
                        this.textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxSpeed");
                   
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = wTmp;
                }
            }
            else
            {
                
                // Power mode requires only a non-negative value, with no upper limit on the
                // maximum, unlike the 0..100 range on the minimum side.
                float dbCurChange = 0;
                try
                {
                    dbCurChange = float.Parse(strInfo);

                    if (dbCurChange < 0)
                    {
                        MessageBox.Show("invalid value, please input float data  >= 0.0  ");
                        iResult = (int)ERROR_TYPE.INVALID;
                    }

                }
                catch (Exception e)
                {

                    MessageBox.Show("invalid value, please input float data between 0.0 and " + flValue);
                    iResult = (int)ERROR_TYPE.INVALID;
                }

                if (iResult == (int)ERROR_TYPE.INVALID)
                {
                    if (m_byIsLoadDefault == 1)
                        this.textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                    else
                        this.textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxPower");
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = dbCurChange;
                }
            }
            return iResult;
        }

        /// <summary>
        /// 预启动校验速度最高点
        /// </summary>
        /// <returns>错误标志</returns>
        private int CheckSpeedMaxValidation()
        {
            int iResult = 0;
            return iResult;
        }


        /// <summary>
        /// byCurveEnSpd uses the same Dis/En pairing: the Dis button writes 0, the En button writes
        /// 1, and both redraw.
        /// </summary>
        private void radioBtn_CurveSpdDis_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_CurveSpdDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;
            }

            HandleCtrlModeCurveShow();

        }

        private void radioBtn_CurveSpdEn_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_CurveSpdEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            }

            HandleCtrlModeCurveShow();

            
        }

        /// <summary>
        /// byPwmRevEn is set the same way, 0 from the Dis button and 1 from the En button, followed
        /// by a redraw.
        /// </summary>
        private void radioBtn_PwmRevDis_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmRevDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;
            }

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmRevEn_Click(object sender, RoutedEventArgs e)
        {
            if (this.radioBtn_PwmRevEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            }

            HandleCtrlModeCurveShow();

        }
    }
}
