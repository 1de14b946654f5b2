/*
 * Copies the motor-parameter settings from the window's controls into the shared m_sMotorParamCfg
 * structure, one sub-configuration at a time (wind handling, hardware, FOC, alignment, start, run,
 * protection, other, extended, target curve, user status, on/off test). ConverUIToParam uses
 * m_byChipType and m_i16SensorMode to pick which of several duplicate control sets to read for the
 * chip-specific fields. Combo boxes are stored by SelectedIndex, radio buttons become 0/1 or 0–3
 * codes, sliders are truncated, and text fields go through the numeric Parse and Convert methods.
 * The work finishes by handing off to m_clsDlgItemSet45.ConverUIToParam. m_sMotorParamCfg must be
 * assigned before the call, and fields are overwritten in place, so an exception part-way leaves
 * the earlier fields already changed.
 */
using Microsoft.Win32;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Cryptography;

using System.Windows;
using System.Windows.Controls;

namespace TelviLix
{
    /// 
    /// MainWindow.xaml 的交互逻辑
    /// 
    public partial class MainWindow : Window
    {
        #region 界面变量到参数转换
        /// <summary>
        /// Returns false without touching anything when m_sMotorParamCfg is null; otherwise it
        /// returns true after writing every field. Text parsing is not guarded, so a
        /// FormatException or OverflowException from any Parse or Convert call stops the method
        /// there. The fields written before that point stay changed, and the rest, including the
        /// delegated call at the end, are skipped. Combo indexes are cast straight to byte, so the
        /// item order in the XAML is the encoded value; with no selection, SelectedIndex -1 becomes
        /// 255 in the default unchecked context.
        /// </summary>
        private bool ConverUIToParam()
        {
            // Holds each IsChecked result, which WPF reports as bool?; every test below treats
            // null (indeterminate) the same as false.
            bool? bIsCheck;
            if (m_sMotorParamCfg is null) return false;

            bIsCheck = false;
            /*风扇专有*/
            if (m_byChipType == 2 && m_i16SensorMode == 1)
            {
                // Chip type 2 with sensor mode 1 reads the control set whose names end in 1. Every
                // other combination goes to the else branch, which reads the unsuffixed set, or a
                // partly suffixed set for sensor mode 2.
                m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = (byte)comboBox_RSDMode1.SelectedIndex;
                // Double.Parse uses the current culture, so the decimal separator must match the
                // system locale; an empty or non-numeric text block throws FormatException.
                m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = Double.Parse(textBlock_StaticSpeed1.Text);
                m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)comboBox_RsdBrakeEn1.SelectedIndex;
                // Slider Value is a double and the cast truncates toward zero, so 12.9 is stored
                // as 12.
                m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed1.Value;

                // The four ForwardStaSpeed buttons map 1x, 2x, 4x, 8x to codes 0, 1, 2, 3. Each
                // test assigns only when its button is checked, so if none is checked the field
                // keeps its value from before this call.
                bIsCheck = radioBtn_ForwardStaSpeed1_1x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 0;
                bIsCheck = radioBtn_ForwardStaSpeed1_2x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 1;
                bIsCheck = radioBtn_ForwardStaSpeed1_4x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 2;
                bIsCheck = radioBtn_ForwardStaSpeed1_8x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 3;


                // FG multiplier, read mode and divider are stored as raw combo indexes, so index 0
                // in each combo encodes as 0.
                m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul1.SelectedIndex;
                m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd1.SelectedIndex;
                m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv1.SelectedIndex;

                // Two-button pairs are encoded by testing only the disable button: checked gives
                // 0, and anything else, including neither button checked, gives 1.
                bIsCheck = radioBtn_FgIdleSetDis1.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 0;
                else
                    m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 1;

                // The speed-control mode decides which run-config field the hysteresis radio pair
                // fills. Mode 3 writes byPwmOnoffhysClk and any other mode writes byPwmOnoffhys;
                // the field not chosen keeps its previous value.
                byte bySpdMode = (byte)comboBox_SpdCtrlMD1.SelectedIndex;
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = bySpdMode;
                if (bySpdMode == 3)
                {
                    bIsCheck = radioButton_PwmOnOffhys0_1.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 0;
                    else
                        m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 1;
                }
                else
                {
                    bIsCheck = radioButton_PwmOnOffhys0_1.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;
                    else
                        m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 1;
                }
                // Quick start follows the same rule: the disable button checked gives 0, anything
                // else 1.
                bIsCheck = radioBtn_QuickStaDis1.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 0;
                else
                    m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 1;

                // Start clock and speed-voltage setting are raw indexes of the suffixed combos,
                // matching the other fields in this branch.
                m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk1.SelectedIndex;
                m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = (byte)comboBox_SpeedVSet1.SelectedIndex;

                // Glitch blanking is 0 only when radioBtn_GliBlkEn0_1 is checked.
                bIsCheck = radioBtn_GliBlkEn0_1.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 0;
                else
                    m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 1;

            }
            else
            {
                // Default control set, read for every chip and sensor combination except chip 2
                // with sensor mode 1. The wind-handling and FG fields use the same encodings as
                // the suffixed branch above.
                m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = (byte)comboBox_RSDMode.SelectedIndex;
                m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = Double.Parse(textBlock_StaticSpeed.Text);
                m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)comboBox_RsdBrakeEn.SelectedIndex;
                m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed.Value;

                bIsCheck = radioBtn_ForwardStaSpeed_1x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 0;
                bIsCheck = radioBtn_ForwardStaSpeed_2x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 1;
                bIsCheck = radioBtn_ForwardStaSpeed_4x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 2;
                bIsCheck = radioBtn_ForwardStaSpeed_8x.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 3;


                // FG settings again come from raw combo indexes, here from the unsuffixed combos.
                m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul.SelectedIndex;
                m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd.SelectedIndex;
                m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv.SelectedIndex;

                // Fan-FG idle setting is 0 when the disable button is checked, otherwise 1.
                bIsCheck = radioBtn_FgIdleSetDis.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 0;
                else
                    m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 1;
                // Sensor mode 2 on chip type 0 or 2 reads the combos ending in 2 for speed mode,
                // start clock and speed-voltage setting. For hysteresis, quick start and glitch
                // blanking it reads the same radio buttons that the chip 2, sensor mode 1 branch
                // reads.
                if (m_i16SensorMode == 2 && (m_byChipType == 0 || m_byChipType == 2))
                {
                    byte bySpdMode = (byte)comboBox_SpdCtrlMD2.SelectedIndex;
                    m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = bySpdMode;
                    // Same split as above: speed mode 3 fills the clock hysteresis field, any
                    // other mode the plain hysteresis field.
                    if (bySpdMode == 3)
                    {
                        bIsCheck = radioButton_PwmOnOffhys0_1.IsChecked;
                        if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 0;
                        else
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 1;
                    }
                    else
                    {
                        bIsCheck = radioButton_PwmOnOffhys0_1.IsChecked;
                        if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;
                        else
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 1;
                    }
                    // This branch takes quick start from radioBtn_QuickStaDis1 rather than the
                    // unsuffixed button.
                    bIsCheck = radioBtn_QuickStaDis1.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 0;
                    else
                        m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 1;

                    // The combos ending in 2 supply the start clock and speed-voltage index for
                    // this sensor mode.
                    m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk2.SelectedIndex;
                    m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = (byte)comboBox_SpeedVSet2.SelectedIndex;

                    bIsCheck = radioBtn_GliBlkEn0_1.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 0;
                    else
                        m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 1;
                }
                else
                {
                    // Remaining combinations, for example chip type 1 with any sensor mode, read
                    // the unsuffixed controls for all of these fields.
                    byte bySpdMode = (byte)comboBox_SpdCtrlMD.SelectedIndex;
                    m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = bySpdMode;
                    if (bySpdMode == 3)
                    {
                        bIsCheck = radioButton_PwmOnOffhys0.IsChecked;
                        if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 0;
                        else
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 1;
                    }
                    else
                    {
                        bIsCheck = radioButton_PwmOnOffhys0.IsChecked;
                        if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;
                        else
                            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 1;
                    }
                    // The unsuffixed quick-start and glitch-blank buttons are read only in this
                    // innermost branch.
                    bIsCheck = radioBtn_QuickStaDis.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 0;
                    else
                        m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 1;

                    m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk.SelectedIndex;
                    m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = (byte)comboBox_SpeedVSet.SelectedIndex;

                    bIsCheck = radioBtn_GliBlkEn0.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 0;
                    else
                        m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 1;
                }

            }
            /*内个部件参数*/
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = byte.Parse(textBox_JiDuiShu.Text);
            // From here the hardware fields are written for every chip and sensor combination.
            // Like byJiDuiShu above, each Parse throws on empty or non-numeric text, and
            // float.Parse follows the current culture's decimal separator.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = float.Parse(textBox_DianGan.Text);
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = float.Parse(textBox_DianZu.Text);
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = float.Parse(textBox_FanDianDongShi.Text);
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = float.Parse(textBox_CaiYandDianZu.Text);

            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = (byte)comboBox_FanDaBeiShu.SelectedIndex;
            // This pair tests the 12 button with IsChecked == true directly rather than through
            // bIsCheck: checked gives 0, otherwise 1.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = (radioButton_VdcAdj12.IsChecked == true) ? (byte)0 : (byte)1;



            // Sampling mode is stored as the combo index.
            m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = (byte)comboBox_SMPMode.SelectedIndex;


            // PLL, start PLL, arctangent and NewSingle flags each store 0 only when their disable
            // button is checked.
            bIsCheck = radioButton_PllSmo_Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 0;
            else
                m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 1;
            bIsCheck = radioButton_StaPll_Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 0;
            else
                m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 1;

            // bySeg7En is the raw index of cmb_SegEn.
            m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = (byte)cmb_SegEn.SelectedIndex;

            bIsCheck = radioButton_Atan_Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = 0;
            else
                m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = 1;

            bIsCheck = radioButton_NewSingle_Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sFocParamCfg.byStaSin = 0;
            else
                m_sMotorParamCfg.m_sFocParamCfg.byStaSin = 1;

            // byte.Parse rejects values above 255, negative numbers and fractions such as 2.5 by
            // throwing, so these text blocks must hold whole numbers from 0 to 255.
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = byte.Parse(txtBlock_SampleTime.Text);
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = byte.Parse(txtBlock_SpdBw.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = byte.Parse(txtBlock_EBwMode.Text);
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = (float)float.Parse(txtBlock_LeadAngle.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = byte.Parse(txtBlock_EKNum.Text);
            // wEbw is parsed as ushort, so it accepts 0 to 65535.
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = ushort.Parse(textBox_EBw.Text);
            // fAtoBw and fLeadAngleSet accept fractional text, unlike the byte fields around them.
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = (float)float.Parse(textBox_AtoBw.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = byte.Parse(txtBlock_TSMIN.Text);
            // The slider's double Value is turned into text and parsed back as a float under the
            // same culture, so the stored value is the slider value rounded to float precision.
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = float.Parse(slider_DTSEL.Value.ToString());
            // Parsed as float and then cast, so fractional text is truncated toward zero: 3.7 is
            // stored as 3.
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = (byte)float.Parse(txtBlock_KSILDE.Text);

            // RPD alignment enable is the combo index; align duty and time are truncated slider
            // values.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = (byte)comboBox_RPDAlign.SelectedIndex;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = (byte)slider_AlignDuty.Value;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = (byte)slider_AlignTime.Value;


            // RPD10, RPD11, RPD20 and RvsAlignEn each store 0 when their first-named button is
            // checked and 1 otherwise.
            bIsCheck = radioBtn_RPD10_6us.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = 0;
            else
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = 1;

            bIsCheck = radioBtn_RPD11_2us.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = 0;
            else
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = 1;
            // byRPD123_2 and byRPD21 come straight from text blocks through byte.Parse.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2 = byte.Parse(textBlock_RPD12.Text);

            bIsCheck = radioBtn_RPD20_6us.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = 0;
            else
                m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = 1;

            bIsCheck = radioBtn_RvsAlignEn0.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;
            else
                m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 1;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = byte.Parse(textBlock_RPD21.Text);

            /*启动*/

            m_sMotorParamCfg.m_sStartCfg.byControlMode = (byte)comboBox_ContrlMode.SelectedIndex;
            // Chip type 1 with sensor mode 1 remaps combo index 1 to control mode 2, after the
            // line above has stored the raw index. Every other combination keeps index equal to
            // mode. This remapped value, not the raw index, later decides how the min and max
            // curve boxes are parsed.
            if (m_byChipType == 1 && m_i16SensorMode == 1)
            {
                if ((byte)comboBox_ContrlMode.SelectedIndex == 1)
                    m_sMotorParamCfg.m_sStartCfg.byControlMode = 2;
            }

            // Start current and minimum frequency take fractions; the acceleration value must be a
            // whole number from 0 to 255.
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = (float)float.Parse(textBox_StartCurrent.Text);
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = byte.Parse(textBlock_EFreQAcc.Text);
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = (float)float.Parse(textBlock_EFreQMin.Text);

            // Hold multipliers 1x, 2x, 4x, 8x map to 0 through 3; with none checked the field is
            // left unchanged.
            bIsCheck = radioButton_EFreQHold_1x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 0;
            bIsCheck = radioButton_EFreQHold_2x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 1;
            bIsCheck = radioButton_EFreQHold_4x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 2;
            bIsCheck = radioButton_EFreQHold_8x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 3;


            // CloSpeed codes are not in button order: 0x maps to 3, then 1x, 2x and 4x map to 0, 1
            // and 2.
            bIsCheck = radioButton_CloSpeed_0x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 3;
            bIsCheck = radioButton_CloSpeed_1x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 0;
            bIsCheck = radioButton_CloSpeed_2x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 1;
            bIsCheck = radioButton_CloSpeed_4x.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 2;



            // StaIncTime buttons 1s, 2s, 4s and 6s map to codes 0 through 3; an unchecked group
            // leaves the field as it was.
            bIsCheck = radioButton_StaIncTime_1s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 0;
            bIsCheck = radioButton_StaIncTime_2s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 1;
            bIsCheck = radioButton_StaIncTime_4s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 2;
            bIsCheck = radioButton_StaIncTime_6s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 3;

            // Both increment values are whole-number bytes from text blocks.
            m_sMotorParamCfg.m_sRunCfg.byStbInc = byte.Parse(textBlock_StbInc.Text);
            m_sMotorParamCfg.m_sRunCfg.byStaInc = byte.Parse(textBlock_StaInc.Text);

            /*运行*/


            m_sMotorParamCfg.m_sRunCfg.fDqKp = (float)float.Parse(textBox_DQKp.Text);
            m_sMotorParamCfg.m_sRunCfg.fDqKi = (float)float.Parse(textBox_DQKi.Text);

            // The PI gains above and here are all parsed as floats from text boxes.
            m_sMotorParamCfg.m_sRunCfg.fWKp = (float)float.Parse(textBox_WKp.Text);
            m_sMotorParamCfg.m_sRunCfg.fWKi = (float)float.Parse(textBox_WKi.Text);

            // byTBlock truncates the slider value, like the other sliders.
            m_sMotorParamCfg.m_sRunCfg.byTBlock = (byte)slider_tblock.Value;

            // Low-speed, PWM filter and Itrip source flags use the disable-button-gives-0 rule.
            bIsCheck = radioBtn_LowSpdEn0.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byLowSpdEn = 0;
            else
                m_sMotorParamCfg.m_sRunCfg.byLowSpdEn = 1;

            bIsCheck = radioBtn_PwmFltEn0.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byPwmFltEn = 0;
            else
                m_sMotorParamCfg.m_sRunCfg.byPwmFltEn = 1;

            bIsCheck = radioBtn_ItripSrc0.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
            else
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
            // byItripSrc is first set from its radio pair and then forced to 0 when the
            // control-mode combo index is 3. This test uses the raw SelectedIndex, not the
            // remapped byControlMode.
            if (comboBox_ContrlMode.SelectedIndex == 3)
            {
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
            }

            // This wind-handling field is written outside the chip and sensor branches, so it
            // always comes from this one pair: ThresholdL checked gives 0, anything else 1.
            bIsCheck = radioBtn_ThresholdL.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = 0;
            else
                m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = 1;




            /*保护*/
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = (byte)comboBox_FaultRestoreTimes.SelectedIndex;
            // Lock0 to Lock2 and loss-phase protection each store 0 when their disable button is
            // checked and 1 otherwise.
            bIsCheck = radioBtn_Lock0Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sProtectCfg.byLock0 = 0;
            else
                m_sMotorParamCfg.m_sProtectCfg.byLock0 = 1;
            bIsCheck = radioBtn_Lock1Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sProtectCfg.byLock1 = 0;
            else
                m_sMotorParamCfg.m_sProtectCfg.byLock1 = 1;
            bIsCheck = radioBtn_Lock2Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sProtectCfg.byLock2 = 0;
            else
                m_sMotorParamCfg.m_sProtectCfg.byLock2 = 1;

            bIsCheck = radioBtn_LossPhaseDis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = 0;
            else
                m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = 1;

            // Lock speeds are parsed as UInt32, so negative text such as -5 throws
            // OverflowException rather than wrapping.
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = UInt32.Parse(textBox_LockMinSpeed.Text);
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = UInt32.Parse(textBox_LockMaxSpeed.Text);
            // The EMF threshold must be a whole byte, while the lock EMF and current limit accept
            // fractions.
            m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd = byte.Parse(textBlock_LockEmfThd.Text);
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = (float)float.Parse(TextBox_LockEmf.Text);
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = (float)float.Parse(textBox_LPNorhCur.Text);


            /*其他*/

            bIsCheck = radioBtn_PwmOffDis.IsChecked;
            // PWM-off, PWM-reverse and curve-speed flags follow the same 0-when-disabled rule.
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;

            bIsCheck = radioBtn_PwmRevDis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;

            bIsCheck = radioBtn_CurveSpdDis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            else
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;


            // wLimitSpeed uses UInt32.Parse with the same limits as the lock speeds.
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = UInt32.Parse(textBox_LimitSpeed.Text);
            // radioBtn_04s, _08s, _12s and _16s map to byFgTimeSel 0 through 3; if none is checked
            // the field keeps its value.
            bIsCheck = radioBtn_04s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 0;
            bIsCheck = radioBtn_08s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 1;
            bIsCheck = radioBtn_12s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 2;
            bIsCheck = radioBtn_16s.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 3;



            // XON0 and X_ON are whole bytes parsed from text.
            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = byte.Parse(textBox_XON0.Text);
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = byte.Parse(textBox_XON.Text);
            // The same two text boxes feed different fields depending on the control mode stored
            // above. Mode 2 parses them as UInt32, mode 1 and mode 3 as floats into the current
            // and power pairs, and any other mode as the speed-voltage floats. So under mode 2 an
            // entry like 1200.5 throws, while under mode 1 it is accepted. Only the pair for the
            // current mode is written, and the other pairs keep their earlier values.
            byte x = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            if (x == 2)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = UInt32.Parse(textBox_MinSpeed.Text);
                m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = UInt32.Parse(textBox_MaxSpeed.Text);
            }
            else if (x == 1)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = float.Parse(textBox_MinSpeed.Text);
                m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = float.Parse(textBox_MaxSpeed.Text);
            }
            else if (x == 3)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = float.Parse(textBox_MinSpeed.Text);
                m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = float.Parse(textBox_MaxSpeed.Text);
            }
            else//速度电压模式
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol = float.Parse(textBox_MinSpeed.Text);
                m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = float.Parse(textBox_MaxSpeed.Text);
            }

            // byX_Max is the truncated slider value.
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = (byte)slider_XMax.Value;

            // PwmX98 enable is 0 when its disable button is checked.
            bIsCheck = radioBtn_PwmX98Dis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            else
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;

            string strValue;
            byte byValue;

            // Slave ID and UID1 are entered in hexadecimal: Convert.ToByte with base 16 turns "1A"
            // into 26, and anything above FF throws OverflowException.
            strValue = textBox_SlvID.Text;
            byValue = Convert.ToByte(strValue, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = byValue;

            strValue = textBox_UID1.Text;
            byValue = Convert.ToByte(strValue, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = byValue;

            // bySpdCtrl is parsed as decimal, unlike the two IDs above.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byte.Parse(textBox_SpdCtrl.Text);
            // Debug mode tests buttons 0, 1 and 2 in turn and falls through to 3 when none of them
            // is checked. The fourth choice needs no test of its own, and this field is always
            // assigned.
            bIsCheck = radioBtn_dbgmd0.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 0;
            else
            {
                bIsCheck = radioBtn_dbgmd1.IsChecked;
                if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 1;
                else
                {
                    bIsCheck = radioBtn_dbgmd2.IsChecked;
                    if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                        m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 2;
                    else
                        m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 3;
                }
            }
            // Motor direction and PWM enable each store 0 when their disable button is checked.
            bIsCheck = radioBtn_MotorDirDis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 0;
            else
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 1;

            bIsCheck = radioBtn_PwmDis.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = 0;
            else
                m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = 1;

            // The two FOC debug selectors are stored as raw combo indexes into byFDS0 and byFDS1.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = (byte)comboBox_FocDebug12.SelectedIndex;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = (byte)comboBox_FocDebug34.SelectedIndex;

            // On/off test values are read only while this check box is checked; otherwise the
            // m_sOnOffTestCfg fields keep their previous values. Duties and durations are parsed
            // in base 10 as bytes (0–255), and the total count as UInt16 (0–65535).
            bIsCheck = checkBox_EnNewOnOffTest.IsChecked;
            if (bIsCheck.GetValueOrDefault() == true && bIsCheck != null)
            {
                string strValue1, strValue2;
                UInt16 u16Value;
                strValue1 = textBox_StartDuty.Text;
                byValue = (byte)Convert.ToByte(strValue1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = byValue;

                strValue1 = textBox_StartDurationTime.Text;
                byValue = (byte)Convert.ToByte(strValue1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = byValue;

                strValue1 = textBox_StopDuty.Text;
                byValue = (byte)Convert.ToByte(strValue1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = byValue;

                strValue1 = textBox_StopDurationTime.Text;
                byValue = (byte)Convert.ToByte(strValue1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = byValue;

                strValue2 = textBox_TotalOnOffCnt.Text;
                u16Value = (UInt16)Convert.ToUInt16(strValue2, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = u16Value;
            }

            /*故障延时*/
            m_clsDlgItemSet45.ConverUIToParam();



            // Reaching this point means every parse above succeeded and the delegated fault-delay
            // conversion has run, because a failure throws instead of returning false.
            return (true);
        }
        #endregion
    }
}
