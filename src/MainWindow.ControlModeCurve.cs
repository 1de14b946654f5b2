/*
 * Builds the control-curve preview for the current configuration. It replaces the content of
 * gridCLCurve with a fresh NormalDrawingElement8215ClsLp, passes it scalar settings, and then
 * writes break points straight into its public duty and Y arrays. The Y quantity and its limits
 * come from m_sMotorParamCfg according to the control mode: 0 uses the fMinSpeedVol/fMaxSpeedVol
 * pair, 1 current, 3 power and any other value speed. The duty positions X_ON0, X_ON and X_Max are
 * parsed from text on the window. The EFuse, PwmX98En and PwmRevEn flags pick the table shape: a
 * zero segment, an extra point at 98 % of full duty, and mirroring every duty as full duty minus
 * x. Finally every array slot is copied into the window fields m_fTableCurveXList and
 * m_fTableCurveYList, so the result outlives the call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Functions;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The steps run in a fixed order: replace the grid content, derive the shared values, hand
        /// the element its scalars, fill the tables for the selected mode, set the stop fields,
        /// then copy the tables into the window lists. Because it reads and changes WPF controls
        /// (gridCLCurve, text blocks, combo boxes), it has to run on the window's UI thread; WPF
        /// throws InvalidOperationException when those controls are touched from another thread.
        /// </summary>
        private int HandleCtrlModeCurveShow()
        {
            // A new element is built on every call, so break points from an earlier call cannot
            // carry over; slots this method does not write keep whatever the element starts them
            // with. Clearing the grid before adding leaves the grid holding only this element;
            // doing the two steps the other way round would remove the new curve as well.
            NormalDrawingElement8215ClsLp normalDrawingElement8215ClsLp = new NormalDrawingElement8215ClsLp();
            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(normalDrawingElement8215ClsLp);

            // These four fixed values are not read from configuration. Each mode branch copies
            // them into the element's stop fields: IncreaseTime to wStopVLow, StartingSpeed to
            // wStopVRange, their sum to wStopVLowVRange and PWMHYS to fStopSminDutyHyster. The
            // stop settings drawn are therefore the same whatever the configuration holds.
            UInt16 StartingSpeed = (UInt16)1440;
            UInt16 IncreaseTime = (UInt16)360;
            byte IncreaseSet = 1;
            float PWMHYS = 12;
            byte DiminishSet = 1;
            // The UInt16 operands are promoted to int before the addition, so 360 + 1440 = 1800 is
            // computed without wrapping and fits back into UInt16. Each branch stores this 1800 as
            // wStopVLowVRange.
            UInt16 MaxDiminishTime = (UInt16)(IncreaseTime + StartingSpeed);
            byte MaxIncreaseTime = (byte)(PWMHYS + IncreaseSet);
            float FGSFL_CL_X_Mul = (float)(MaxDiminishTime * 1.25);
            // The current, power and speed branches set this to the number of table slots they
            // write (6, 7 or 8). The voltage branch leaves it at 0. It reaches the element only
            // through the SetPointCount calls in the power and speed branches.
            int PointCount = 0;

            // 参数
            byte CtrlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;       // 控制模式
            // EFuse is tested in two ways below. The voltage branch treats 0 as the case with a
            // zero-output segment and any other value as the case without it. The current, power
            // and speed branches test for exactly 1 and send every other value, 0 included, to the
            // zero-segment tables. For 0 and 1 the two tests agree; a stored 2 gives the zero
            // segment in those three modes but not in mode 0.
            byte EFuse = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;               //PWM OFF Disable，EFUSE中控制

            // CurveEnSpd goes to SetCtrlCurveParam for every mode, and below it is only compared
            // with 1. For current and speed it decides whether the last point of the PWM-limited
            // tables is raised to the derived stop height. For power and speed it decides whether
            // SetPointCount and SetYMaxSel are called. The voltage branch does not test it.
            byte CurveEnSpd = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;           // 曲线使能
            // Each branch tests PwmRevEn against 0, so any nonzero byte selects the mirrored
            // tables. There each duty value x is stored as fDut100per - x; with full duty 100 a
            // plain duty of 10 becomes 90.
            byte PwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;             // PWM占空比反转使能

            //目标转速曲线
            byte X_ON0 = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;         //X_ON0 STR
            byte X_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;        // X_ON
            // MinVoltage and MaxVoltage are the Y values only of the mode-0 tables. The other
            // modes use the speed, power or current pairs read below.
            float MinVoltage = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol;
            float MaxVoltage = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol;
            // MinSpeed and MaxSpeed are UInt32 and are widened to float when they are stored in
            // the element's Y array. MaxSpeed also feeds the integer-truncated stop height and
            // ceiling computed further down.
            UInt32 MinSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed;
            UInt32 MaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed;
            float MinPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
            float MaxPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
            // MaxCurrent is the plateau of the current-mode tables. It is also the base of the
            // stop height (× 1.1) and of the ceiling margin (× 0.2) derived later.
            float MinCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            float MaxCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            // Y_Start is fixed at 0 here, so every value built from it collapses. The 0.78125
            // product is 0, both Y_Stop offsets are 0, and SetYMaxSel receives 0.
            byte Y_Start = 0;     //Y_START  这一路径没有这一参数
            byte X_Max = m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max;     // X_MAX
            // PwmX98En is compared with 0 in the voltage branch, where any nonzero value adds the
            // limit point, but with exactly 1 in the other modes. The two tests agree only for 0
            // and 1.
            byte PwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;      // PWM最大
            byte Y_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;        //Y_ON
            byte Y_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            byte Y_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            byte Y_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;

            // The duty break points come from the window's text, not from the configuration bytes
            // read above. float.Parse follows the current culture and throws on empty or
            // non-numeric text. That happens after the grid already shows the new, still unfilled
            // element, and before the window lists are cleared, so m_fTableCurveXList and
            // m_fTableCurveYList keep the previous curve.
            float fX_ON0 = float.Parse(textBlock_XON0.Text);
            float fX_ON = float.Parse(textBlock_XON.Text);          // X_ON
            // Formatting with F3 and parsing back rounds the product to three decimals, and both
            // steps use the current culture. With Y_Start at 0 the chain gives "0.000", then 0,
            // then 100 after the subtraction.
            float tempFloat = (float)(Y_Start * 0.78125);
            string temp = string.Format("{0:F3}", tempFloat);
            tempFloat = float.Parse(temp);
            tempFloat = 100 - tempFloat;
            // X_Max is read the same way. The tables below list X_ON, X_Max, the 98 % limit and
            // full duty in that order. The duty column is monotonic only while X_ON ≤ X_Max ≤
            // limit; for example, an X_Max of 99 with a limit of 98 puts the 98 point after 99.
            float fX_Max = float.Parse(textBlock_XMax.Text);
            // Full duty defaults to 100, and one of the combo boxes below may replace it with a
            // smaller scale. This value, and the 98 % limit derived from it, is the right end of
            // every table and the reference for mirroring.
            float fDut100per = 100;
            // The sensor mode and chip type decide which combo box sets the scale. Sensor mode 1
            // with chip type 2 reads comboBox_SpdCtrlMD1. Sensor mode 2 with chip type 0 or 2
            // reads comboBox_SpdCtrlMD2. Every other pairing, including sensor mode 1 with chip
            // type 0, reads comboBox_SpdCtrlMD.
            if ((m_i16SensorMode == 1) && (m_byChipType == 2))
            {
                if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                {
                    // Index 0 in the chosen box switches full duty to 6.428571, rounded to two
                    // decimals as 6.43. Any other index, or no selection (SelectedIndex -1), keeps
                    // 100.
                    fDut100per = (float)6.428571;
                    fDut100per = (float)Math.Round(fDut100per, 2);
                }
            }
            else if ((m_i16SensorMode == 2) && ((m_byChipType == 0) || (m_byChipType == 2)))        //Sensor3D下
            {
                // Same rule as the first branch; only the combo box differs. The scale chosen here
                // feeds every table and the mirroring below, so the three blocks have to set the
                // same values.
                if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                {
                    fDut100per = (float)6.428571;
                    fDut100per = (float)Math.Round(fDut100per, 2);
                }
            }
            else
            {
                // This fallback box covers every sensor-mode and chip-type pairing that the two
                // conditions above do not match.
                if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                {
                    fDut100per = (float)6.428571;
                    fDut100per = (float)Math.Round(fDut100per, 2);
                }
            }
            // The PWM upper limit is 98 % of full duty, rounded to two places: 100 gives 98.00,
            // and 6.43 gives 6.3014, stored as 6.30. It is the extra point inserted when PwmX98En
            // is on. When mirrored it becomes 100 - 98 = 2, or 6.43 - 6.30 = 0.13 on the small
            // scale.
            float fFGSFL_CL_DutyUperLimit = (float)(fDut100per * 0.98);
            fFGSFL_CL_DutyUperLimit = (float)Math.Round(fFGSFL_CL_DutyUperLimit, 2);
            // This is the stop height for current mode. The 0.025 multiplier is scaled by Y_Start,
            // so the final subtraction removes nothing and Y_Stop equals MaxCurrent × 1.1. With
            // MaxCurrent 2.0, X_Max is 0.2, the start line is 2.2 and Y_Stop is 2.2. The value is
            // the last point of the PWM-limited current tables when curve mode is on.
            float CtrlMode_1_X_Mul = (float)(MaxCurrent * 0.025);
            float CtrlMode_1_Y_Stop = (float)(Y_Start * CtrlMode_1_X_Mul);
            float CtrlMode_1_X_Max = (float)(MaxCurrent * 0.1);
            float CtrlMode_1_Y_CLStartLine = (float)(MaxCurrent + CtrlMode_1_X_Max);
            CtrlMode_1_Y_Stop = (float)(CtrlMode_1_Y_CLStartLine - CtrlMode_1_Y_Stop);

            // This is the speed counterpart in integer steps; each product is truncated toward
            // zero by the UInt16 cast. MaxSpeed 3000 gives X_Mul 46 (from 46.875), X_Max 187 (from
            // 187.5) and a start line of 3187, and Y_Start 0 leaves Y_Stop at 3187. In an
            // unchecked context, the C# default, a sum above 65535 wraps: MaxSpeed 62000 plus
            // X_Max 3875 gives 339.
            UInt16 CtrlMode_2_X_Mul = (ushort)(MaxSpeed * 0.015625);
            UInt16 CtrlMode_2_Y_Stop = (ushort)(Y_Start * CtrlMode_2_X_Mul);
            UInt16 CtrlMode_2_X_Max = (ushort)(MaxSpeed * 0.0625);
            UInt16 CtrlMode_2_Y_CLStartLine = (ushort)(MaxSpeed + CtrlMode_2_X_Max);
            CtrlMode_2_Y_Stop = (ushort)(CtrlMode_2_Y_CLStartLine - CtrlMode_2_Y_Stop);

            // This max speed comes from a text box rather than from the configured MaxSpeed, and
            // it is the value handed to SetFlY. Empty or non-numeric text throws here, as with the
            // duty fields above.
            float fMaxSpeed = float.Parse(textBox_MaxSpeed.Text);

            // SpdCtrlMd is the stored byte widened to int for the InitEfuseBuffer call.
            int SpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            // The scalar settings reach the element before any break point exists. The break
            // points are then written directly into its public arrays m_fTableCurveDuty (X, duty)
            // and m_fTableCurvesRPM (Y, the mode's quantity), which share one index per point.
            normalDrawingElement8215ClsLp.SetCtrlCurveParam(CurveEnSpd, PwmX98En, PwmRevEn, fX_Max, fFGSFL_CL_DutyUperLimit);
            normalDrawingElement8215ClsLp.InitEfuseBuffer(EFuse, CtrlMode, SpdCtrlMd);
            normalDrawingElement8215ClsLp.SetFlY(fMaxSpeed);
            // Mode 0 plots the voltage pair against duty. Unlike the other modes it tests EFuse
            // and PwmX98En against 0 and writes 4 to 6 points. Its mirrored tables are listed in
            // ascending duty order, and PointCount stays at 0.
            if (CtrlMode == 0)
            {
                // With EFuse 0 the curve stays at 0 up to X_ON and then steps to MinVoltage. The
                // else branch starts at MinVoltage from duty 0, so it needs one slot fewer.
                if (EFuse == (byte)0)
                {
                    if (PwmRevEn == (byte)0)
                    {
                        // Worked case with full duty 100, X_ON 10, X_Max 90, MinVoltage 5 and
                        // MaxVoltage 12: (0,0), (10,0), (10,5), (90,12), (100,12). Two points
                        // share duty 10 to draw the vertical step.
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;                    //启动点
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = 0;
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON;               // X_ON
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = 0;
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON;               // X_ON
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinVoltage;
                        // With PwmX98En 0 the curve ends at full duty after one plateau point. Any
                        // nonzero value inserts the 98 % point on the same plateau; with the
                        // numbers above, (98,12) sits between (90,12) and (100,12) and the table
                        // grows to six slots.
                        if (PwmX98En == (byte)0)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_Max;           // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per;      // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxVoltage;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_Max;           // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fFGSFL_CL_DutyUperLimit;      // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;      // PWM占空比为1的点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxVoltage;
                        }
                    }
                    else
                    {
                        // In the mirrored version each duty x of the plain curve becomes
                        // fDut100per - x, and the points are listed from duty 0 upward. The table
                        // therefore starts at MaxVoltage and ends at 0.
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;                    // 启动点
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxVoltage;
                        if (PwmX98En == (byte)0)
                        {
                            // With full duty 100, X_Max 90 and X_ON 10 this gives (0,12), (10,12),
                            // (90,5), (90,0), (100,0): the plain curve reflected about half of
                            // full duty.
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_Max;           // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON;               // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;               // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - 0;               // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = 0;
                        }
                        else
                        {
                            // Mirrored, the 98 % point comes first as 100 - 98 = 2, giving (0,12),
                            // (2,12), (10,12), (90,5), (90,0), (100,0).
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_Max;           // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;               // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;               // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = 0;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - 0;
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = 0;
                        }
                    }
                }
                else
                {
                    // With EFuse nonzero no zero segment is drawn. The table opens with MinVoltage
                    // at duty 0 and holds it up to X_ON, so it has 4 or 5 slots instead of 5 or 6.
                    if (PwmRevEn == (byte)0)
                    {
                        // With the same numbers as before the plain table is (0,5), (10,5),
                        // (90,12), (100,12).
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;                    //启动点
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MinVoltage;
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON;               // X_ON
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MinVoltage;
                        if (PwmX98En == (byte)0)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_Max;               // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per;          // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MaxVoltage;
                        }
                        else
                        {
                            // The PWM-limit variant adds (98,12) between X_Max and full duty:
                            // (0,5), (10,5), (90,12), (98,12), (100,12).
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_Max;               // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fFGSFL_CL_DutyUperLimit;          // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per;          // PWM占空比为1的点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxVoltage;
                        }
                    }
                    else
                    {
                        // Mirrored without the zero segment, duty 0 holds MaxVoltage and the table
                        // ends at MinVoltage at full duty.
                        normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;           // 启动点
                        normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxVoltage;
                        if (PwmX98En == (byte)0)
                        {
                            // For full duty 100, X_Max 90 and X_ON 10 this gives (0,12), (10,12),
                            // (90,5), (100,5).
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_Max;     // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON;         // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - 0;               // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinVoltage;
                        }
                        else
                        {
                            // With the limit point the table is (0,12), (2,12), (10,12), (90,5),
                            // (100,5).
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_Max;           // X_MAX
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MaxVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;               // X_ON
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinVoltage;
                            normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - 0;               // 曲线终点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinVoltage;
                        }
                    }
                }
                // The stop fields get the fixed values from the top of the method: 360, 1440, 1800
                // and 12. Mode 0 is the only mode whose fStopVLowVRangeMax is a constant (110);
                // the other modes derive it from their maximum.
                normalDrawingElement8215ClsLp.wStopVLow = IncreaseTime;
                normalDrawingElement8215ClsLp.wStopVRange = StartingSpeed;
                normalDrawingElement8215ClsLp.wStopVLowVRange = MaxDiminishTime;
                normalDrawingElement8215ClsLp.fStopSminDutyHyster = PWMHYS;
                normalDrawingElement8215ClsLp.fStopVLowVRangeMax = 110;
            }

            else if (CtrlMode == 1)       // 电流
            {
                // In current mode the eight tables differ along three flags. Curve mode changes
                // only the final point of the PWM-limited tables, MaxCurrent × 1.1 instead of
                // MaxCurrent; the full-duty tables are written the same whether it is on or off.
                // Mirroring here reflects each slot in place, so the duty column runs from full
                // duty down to 0, unlike mode 0.
                if (CurveEnSpd == (byte)1)        // 曲线模式
                {
                    // With PwmX98En exactly 1 the table carries the 98 % point before full duty, 7
                    // or 8 slots. Any other value, 0 included, takes the full-duty tables of 6 or
                    // 7 slots.
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        // With EFuse 1 the output holds MaxCurrent from duty 0 to X_ON0, steps
                        // down to MinCurrent, and stays there up to X_ON. It then rises to
                        // MaxCurrent at X_Max, stays there to the 98 % point, and ends at the stop
                        // height at full duty.
                        if (EFuse == (byte)1)
                        {
                            // 转折点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            // Each slot's duty is chosen separately by PwmRevEn: 0 keeps the plain
                            // position, and anything else stores fDut100per minus it. For slot 0
                            // that is either 0 or full duty.
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                // With full duty 100 and X_ON0 5, slot 1 is 5 plain or 95
                                // mirrored.
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            // The drop to MinCurrent shares duty X_ON0 with the previous slot,
                            // which draws a vertical step. With EFuse 1 the plotted output does
                            // not fall below MinCurrent anywhere.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            // X_Max is where the ramp that starts at MinCurrent at X_ON reaches
                            // MaxCurrent. With X_ON 10 and X_Max 90 the slope spans 80 duty units.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                // The upper-limit slot is 98 plain or 2 mirrored when full duty is
                                // 100. With full duty 6.43 it is 6.30 or 0.13.
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // Within current mode, only this table and its eight-slot sibling
                            // below use the derived stop height. With MaxCurrent 2.0 the curve
                            // ends at (100, 2.2) plain or (0, 2.2) mirrored.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = CtrlMode_1_Y_Stop;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            // Slots 0 to 6 were written. Any higher slots keep the new element's
                            // own values, and the copy loop at the end includes them because it
                            // runs over the whole array.
                            PointCount = 7;
                        }
                        else
                        {
                            // EFuse other than 1 adds a zero segment. After MaxCurrent up to X_ON0
                            // the curve drops to 0, stays at 0 until X_ON, then steps to
                            // MinCurrent, so one extra slot is needed (8 in all).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            // Example with X_ON0 5, X_ON 10, X_Max 90, full duty 100, MinCurrent
                            // 0.5 and MaxCurrent 2.0: (0,2.0), (5,2.0), (5,0), (10,0), (10,0.5),
                            // (90,2.0), (98,2.0), (100,2.2).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                // Mirrored, the same table reads (100,2.0), (95,2.0), (95,0),
                                // (90,0), (90,0.5), (10,2.0), (2,2.0), (0,2.2), so the duty values
                                // descend slot by slot.
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = CtrlMode_1_Y_Stop;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            // Writing index 7 requires both element arrays to hold at least eight
                            // entries. A shorter array throws IndexOutOfRangeException on this
                            // path.
                            PointCount = 8;
                        }
                    }
                    else                                   // 100%Duty
                    {
                        // Without the PWM limit the 98 % slot is dropped and the curve ends at
                        // MaxCurrent at full duty. The stop height is not used, which is why these
                        // tables are the same whether curve mode is on or off.
                        if (EFuse == (byte)1)
                        {
                            // With EFuse 1 and the earlier numbers, the plain table is (0,2.0),
                            // (5,2.0), (5,0.5), (10,0.5), (90,2.0), (100,2.0).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       // 终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            // With EFuse other than 1 there are seven slots including the zero
                            // segment; the plain case is (0,2.0), (5,2.0), (5,0), (10,0),
                            // (10,0.5), (90,2.0), (100,2.0).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;
                            }
                            PointCount = 7;
                        }
                    }
                }
                else
                {
                    // With curve mode off, the PWM-limited tables keep the same duty positions as
                    // above but end at MaxCurrent instead of MaxCurrent × 1.1. The line therefore
                    // stays flat from X_Max through the 98 % point to full duty.
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // Here the last slot, at full duty, stays at MaxCurrent; with the
                            // earlier numbers the table ends (98,2.0), (100,2.0).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                        else
                        {
                            // This is the eight-slot zero-segment version. Apart from slot 7
                            // holding MaxCurrent, it matches the curve-mode table traced earlier.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            PointCount = 8;
                        }
                    }
                    else                                   // 100%Duty
                    {
                        // These full-duty tables for curve mode off are written slot for slot the
                        // same as the curve-mode ones above.
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       //终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxCurrent;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       //终点
                            }
                            PointCount = 7;
                        }
                    }
                }
                // The stop fields get the same four fixed values as in the other modes; only the
                // ceiling on the next lines depends on the mode.
                normalDrawingElement8215ClsLp.wStopVLow = IncreaseTime;
                normalDrawingElement8215ClsLp.wStopVRange = StartingSpeed;
                normalDrawingElement8215ClsLp.wStopVLowVRange = MaxDiminishTime;
                normalDrawingElement8215ClsLp.fStopSminDutyHyster = PWMHYS;
                // The ceiling margin is MaxCurrent × 0.2 truncated toward zero by the UInt16 cast.
                // MaxCurrent 2.0 gives 0.4, then 0, and a ceiling of 2.0; MaxCurrent 12.5 gives
                // 2.5, then 2, and a ceiling of 14.5.
                UInt16 ValueTemp = (ushort)(MaxCurrent * 0.2);
                normalDrawingElement8215ClsLp.fStopVLowVRangeMax = (float)(MaxCurrent + ValueTemp);
            }

            else if (CtrlMode == 3)       // 功率
            {
                // Power mode builds the tables like the current ones, using MinPower and MaxPower,
                // but it has no stop height, so every table ends at MaxPower. Curve mode changes
                // no break point here. It only adds the SetPointCount call on the PWM-limited path
                // and the SetYMaxSel call.
                if (CurveEnSpd == (byte)1)// 曲线模式
                {
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        // With EFuse 1, the PWM limit on, MinPower 10, MaxPower 50 and the earlier
                        // duty numbers: (0,50), (5,50), (5,10), (10,10), (90,50), (98,50),
                        // (100,50).
                        if (EFuse == (byte)1)
                        {
                            // 转折点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            // This is the same vertical step as in current mode, here down to
                            // MinPower at duty X_ON0.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                        else
                        {
                            // EFuse other than 1 inserts the zero run between X_ON0 and X_ON:
                            // (0,50), (5,50), (5,0), (10,0), (10,10), (90,50), (98,50), (100,50).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                // Mirrored, slots 1 and 2 both sit at 100 - 5 = 95, which keeps
                                // the vertical drop at the reflected X_ON0.
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            PointCount = 8;
                        }
                        // PointCount is 7 or 8 here, depending on the EFuse branch just taken, and
                        // the call comes after the tables are filled. The full-duty tables of this
                        // mode do not make this call.
                        normalDrawingElement8215ClsLp.SetPointCount(PointCount);
                    }
                    else                                   // 100%Duty
                    {
                        // The full-duty power tables have six slots with EFuse 1 and seven with
                        // the zero segment. They end at MaxPower at full duty when plain, or at
                        // duty 0 when mirrored.
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       // 终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                    }
                    // Y_Start is the constant 0, so the element receives 0 here. The call follows
                    // whichever PWM sub-branch ran, after all tables are written.
                    normalDrawingElement8215ClsLp.SetYMaxSel(Y_Start);
                }
                else
                {
                    // With curve mode off in power mode, these tables are written the same as the
                    // curve-mode ones above, but neither SetPointCount nor SetYMaxSel follows.
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                        else
                        {
                            // This is the eight-slot zero-segment table; mirrored, with full duty
                            // 100, its duty column runs 100, 95, 95, 90, 90, 10, 2, 0.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            PointCount = 8;
                        }
                    }
                    else                                   // 100%Duty
                    {
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       //终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxPower;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       //终点
                            }
                            PointCount = 7;
                        }
                    }
                }
                // The same four fixed stop values are stored as in the other modes.
                normalDrawingElement8215ClsLp.wStopVLow = IncreaseTime;
                normalDrawingElement8215ClsLp.wStopVRange = StartingSpeed;
                normalDrawingElement8215ClsLp.wStopVLowVRange = MaxDiminishTime;
                normalDrawingElement8215ClsLp.fStopSminDutyHyster = PWMHYS;
                // The power ceiling is MaxPower plus a fixed 1, the UInt16 being widened to float;
                // 50 gives 51. Current and speed use proportional margins instead.
                UInt16 ValueTemp = 1;
                normalDrawingElement8215ClsLp.fStopVLowVRangeMax = (float)(MaxPower + ValueTemp);
            }

            else       // 速度
            {
                // The speed branch covers every CtrlMode other than 0, 1 and 3, such as 2. Its
                // tables follow the current ones with MinSpeed and MaxSpeed, and with curve mode
                // on the PWM-limited tables end at the integer stop height CtrlMode_2_Y_Stop.
                if (CurveEnSpd == (byte)1)        // 曲线模式
                {
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        // With EFuse 1, MinSpeed 600, MaxSpeed 3000, X_ON0 5, X_ON 10, X_Max 90
                        // and full duty 100: (0,3000), (5,3000), (5,600), (10,600), (90,3000),
                        // (98,3000), (100,3187).
                        if (EFuse == (byte)1)
                        {
                            // 转折点
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // The UInt16 stop height is widened to float; with MaxSpeed 3000 it is
                            // 3187, the truncated 187 added to 3000.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = CtrlMode_2_Y_Stop;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                        else
                        {
                            // The zero-segment version has eight slots: (0,3000), (5,3000), (5,0),
                            // (10,0), (10,600), (90,3000), (98,3000), (100,3187).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // Mirrored, this last slot sits at duty 0 with 3187, so the table runs
                            // from full duty down to 0.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = CtrlMode_2_Y_Stop;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            PointCount = 8;
                        }
                        // As in power mode, the count is passed only on the curve-mode,
                        // PWM-limited path, after the EFuse branch has set 7 or 8.
                        normalDrawingElement8215ClsLp.SetPointCount(PointCount);
                    }
                    else                                   // 100%Duty
                    {
                        // Without the PWM limit the stop height is not used and the table ends
                        // with MaxSpeed at full duty: (0,3000), (5,3000), (5,600), (10,600),
                        // (90,3000), (100,3000).
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       // 终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            // This seven-slot zero-segment table ends (10,600), (90,3000),
                            // (100,3000).
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                    }
                    // This is the same constant-0 call as in power mode, made once either PWM
                    // sub-branch has filled the tables.
                    normalDrawingElement8215ClsLp.SetYMaxSel(Y_Start);
                }
                else
                {
                    // With curve mode off the speed tables keep every duty position but end at
                    // MaxSpeed. The PWM-limited curve then stays flat from X_Max through the 98 %
                    // point to full duty.
                    if (PwmX98En == (byte)1)          // 最大PWM限制
                    {
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // Slot 6 stays at MaxSpeed here rather than at the stop height used in
                            // curve mode.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       // 终点
                            }
                            PointCount = 7;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fFGSFL_CL_DutyUperLimit;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per - fFGSFL_CL_DutyUperLimit;
                            }
                            // Slot 7 likewise holds MaxSpeed, so this table differs from its
                            // curve-mode twin only in its last point.
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[7] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = fDut100per;       // 终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[7] = 0;       // 终点
                            }
                            PointCount = 8;
                        }
                    }
                    else                                   // 100%Duty
                    {
                        // These full-duty speed tables are written the same as in curve mode.
                        if (EFuse == (byte)1)
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = 0;       //终点
                            }
                            PointCount = 6;
                        }
                        else
                        {
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[0] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = 0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[0] = fDut100per;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[1] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[1] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[2] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fX_ON0;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[2] = fDut100per - fX_ON0;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[3] = 0;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[3] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[4] = MinSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fX_ON;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[4] = fDut100per - fX_ON;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[5] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fX_Max;
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[5] = fDut100per - fX_Max;
                            }
                            normalDrawingElement8215ClsLp.m_fTableCurvesRPM[6] = MaxSpeed;
                            if (PwmRevEn == (byte)0)
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = fDut100per;       //终点
                            }
                            else
                            {
                                normalDrawingElement8215ClsLp.m_fTableCurveDuty[6] = 0;       //终点
                            }
                            PointCount = 7;
                        }
                    }
                }
                // The same four fixed stop values are stored as in the other modes.
                normalDrawingElement8215ClsLp.wStopVLow = IncreaseTime;
                normalDrawingElement8215ClsLp.wStopVRange = StartingSpeed;
                normalDrawingElement8215ClsLp.wStopVLowVRange = MaxDiminishTime;
                normalDrawingElement8215ClsLp.fStopSminDutyHyster = PWMHYS;
                // The speed ceiling is MaxSpeed plus one eighth of it, truncated to UInt16.
                // MaxSpeed 3000 gives 375 and a ceiling of 3375; MaxSpeed 3001 gives 375.125, then
                // 375, and 3376.
                UInt16 ValueTemp = (ushort)(MaxSpeed * 0.125);
                normalDrawingElement8215ClsLp.fStopVLowVRangeMax = (float)(MaxSpeed + ValueTemp);
            }

            // The window-level lists are cleared and refilled on every call that gets this far, so
            // they match the element just placed in the grid. A parse failure earlier in the
            // method leaves them untouched.
            m_fTableCurveXList.Clear();
            m_fTableCurveYList.Clear();

            // The loop runs over the full length of the duty array rather than PointCount. Slots
            // no branch wrote are copied too, and mode 0, with PointCount 0, still fills the
            // lists. The Y array is read with the same index, so it must be at least as long as
            // the duty array.
            for (int i = 0; i < normalDrawingElement8215ClsLp.m_fTableCurveDuty.Length; i++)
            {
                m_fTableCurveXList.Add(normalDrawingElement8215ClsLp.m_fTableCurveDuty[i]);
                m_fTableCurveYList.Add(normalDrawingElement8215ClsLp.m_fTableCurvesRPM[i]);
            }

            // Returns 0 on every path that completes; failures show up as exceptions from the
            // parse calls or array indexing instead.
            return 0;
        }
    }
}
