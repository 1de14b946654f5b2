/*
 * Fills the main window's parameter pages from the configuration in m_sMotorParamCfg, one group
 * after another: motor, FOC, alignment, start, run, wind handling, other and extended, protection,
 * curve, user status and on/off test settings. Each stored value becomes a text box string, a
 * combo box index, a checked radio button or a slider value, and many sliders get their ticks from
 * InitSliderTicks before their value or text is set. m_byChipType and m_i16SensorMode choose which
 * of three parallel control sets receive the wind, speed control and FG settings. Combo boxes are
 * filled by appending resource strings, so each stored index byte is read as a position in the
 * order the items are added. Same-class helpers for the align, curve, threshold, m_clsDlgItemSet45
 * and Set6 displays run at fixed points inside this single pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Microsoft.Win32;
using TelviLix;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads every displayed value from m_sMotorParamCfg and the chip and sensor mode fields;
        /// apart from the controls, its only assignment outside local variables is m_byPreCtrlMode.
        /// It always returns 0, so callers get no status from it. FindResource throws when a key is
        /// missing and the (string) cast throws when a resource is not a string, so either case
        /// stops the fill partway through.
        /// </summary>
        private int HandleParamDisplay()
        {

            //Motor Parameters
            textBox_JiDuiShu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString();
            // Values use the default ToString, so the text follows the current culture's decimal
            // separator; a resistance of 1.5 shows as "1.5" or "1,5" depending on that culture.
            textBox_DianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString();
            // The "F07" format gives fixed-point text with seven decimals, so 0.00125 shows as
            // "0.0012500" and very small values stay in plain digits instead of the exponent form
            // the default float ToString can produce.
            textBox_DianGan.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString("F07");
            textBox_FanDianDongShi.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString("F07");
            textBox_CaiYandDianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString();
            // Items are appended in resource order, so byFanDaBeiShu 0 selects the FanDaBeiShu1
            // text and 3 selects FanDaBeiShu4; nothing clears the list first, so positions count
            // from whatever items it already holds.
            comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu1"));
            comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu2"));
            comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu3"));
            comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu4"));
            // The byte is cast to int and used directly as the index, so only stored values 0 to 3
            // line up with one of the four entries added above.
            comboBox_FanDaBeiShu.SelectedIndex = (int)m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
           
            textBox_RV.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString();

            // Zero checks the VdcAdj12 button and any nonzero value checks VdcAdj65; in WPF,
            // checking one radio button unchecks the others in its group, so a single choice of
            // the pair is shown.
            if (0 == m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj)
                radioButton_VdcAdj12.IsChecked = true;
            else
                radioButton_VdcAdj65.IsChecked = true;

            //Foc Parameters
            comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode0"));   
            comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode1"));   
            // The modes are added in the order 0, 1, 3, 2, so index 2 shows the Cfg_FocSmpMode3
            // text and index 3 shows Cfg_FocSmpMode2; bySMPMode is read as a list position, not as
            // the digit in the resource key.
            comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode3"));  
            comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode2"));  
            comboBox_SMPMode.SelectedIndex = (int)m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;

            {
                // Each brace block declares its own tmpByteVertify, which is why the same name can
                // be declared again in the next block; in every one, zero checks the Dis button
                // and any other value the En button.
                byte tmpByteVertify = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
                if (0 == tmpByteVertify)
                    radioButton_PllSmo_Dis.IsChecked = true;
                else
                    radioButton_PllSmo_En.IsChecked = true;
            }
            {
                byte tmpByteVertify = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
                if (0 == tmpByteVertify)
                    radioButton_StaPll_Dis.IsChecked = true;
                else
                    radioButton_StaPll_En.IsChecked = true;
            }
            // No items are added to cmb_SegEn in this method, so this index can only select one of
            // the items the control already holds when the method runs.
            cmb_SegEn.SelectedIndex = (int)m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            {
                byte tmpByteVertify = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
                if (0 == tmpByteVertify)
                    radioButton_Atan_Dis.IsChecked = true;
                else
                    radioButton_Atan_En.IsChecked = true;
            }
            {
                byte tmpByteVertify = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
                if (0 == tmpByteVertify)
                    radioButton_NewSingle_Dis.IsChecked = true;
                else
                    radioButton_NewSingle_En.IsChecked = true;
            }         
            {
                string LanguageString = "Cfg_FocFreqBase";
                // The UInt16 converts implicitly to the slider's double Value.
                UInt16 u16Tmp = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
                // Ticks are set up before Value is assigned; WPF's RangeBase keeps Value between
                // Minimum and Maximum, so a stored wFreqBase outside the slider's range is shown
                // at the nearest bound.
                InitSliderTicks(slider_BaseFreq, LanguageString);
                slider_BaseFreq.Value = u16Tmp;
            
            }
            {
                // For sample time, speed bandwidth, EBW mode, lead angle, EK number and DTSEL only
                // the ticks are set; the stored value goes to the neighbouring text block while
                // the slider's Value is left untouched here.
                string LanguageString = "Cfg_FocSampleTime";
                InitSliderTicks(slider_SampleTime, LanguageString);
                txtBlock_SampleTime.Text = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime.ToString();

            }
            {
                string LanguageString = "Cfg_FocSPDBw";
                InitSliderTicks(slider_SPDBw, LanguageString);
                txtBlock_SpdBw.Text = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw.ToString();
            }
            {
                string LanguageString = "Cfg_FocEBwMode";
                InitSliderTicks(slider_EBWMode, LanguageString);
                txtBlock_EBwMode.Text = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode.ToString();
            }
            {
                string LanguageString = "Cfg_FocLeadAngleSet";
                InitSliderTicks(slider_LeadAngle, LanguageString);
                // fLeadAngleSet is a float shown with the default format, so it can appear with
                // decimals, unlike the byte fields around it.
                txtBlock_LeadAngle.Text = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet.ToString();
                
            }
            {
                string LanguageString = "Cfg_FocEknum";
                InitSliderTicks(slider_EKNum, LanguageString);
                txtBlock_EKNum.Text = m_sMotorParamCfg.m_sFocParamCfg.byEkNum.ToString();
            }
            // TSMIN and KSILDE have no slider set up in this method; only their text blocks
            // receive the stored bytes.
            txtBlock_TSMIN.Text = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN.ToString();
            {
                string LanguageString = "Cfg_FocDTSEL";
                InitSliderTicks(slider_DTSEL, LanguageString);
                txtBlock_DTSEL.Text = m_sMotorParamCfg.m_sFocParamCfg.fDTSEL.ToString();
            }
            txtBlock_KSILDE.Text = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE.ToString();
            // wEbw and fAtoBw go straight into editable text boxes in default formatting.
            textBox_EBw.Text = m_sMotorParamCfg.m_sFocParamCfg.wEbw.ToString();
            textBox_AtoBw.Text = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw.ToString();

            //Output setting parameter

            comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn0"));
            // Five align entries are added in key order, so byRpdAlignEn 0 to 4 maps to
            // Cfg_AlignIPDEn0 to Cfg_AlignIPDEn4.
            comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn1"));
            comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn2"));
            comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn3"));
            comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn4"));
            comboBox_RPDAlign.SelectedIndex = (int)m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;

            // byValue is a scratch byte reused through the method: first the align duty, then the
            // align time, and later the PWM on/off hysteresis flag chosen by the speed control
            // mode.
            byte byValue;
            byValue = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            slider_AlignDuty.Value = byValue;
            // The slider is moved first, then HandleAlignDutyDisplay receives the raw stored byte
            // rather than the slider's Value, which WPF may have clamped to the slider's range.
            HandleAlignDutyDisplay(byValue);

            byValue = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            slider_AlignTime.Value = byValue;
            // Same order as for the duty: slider value first, then the display helper with the
            // unclamped byte.
            HandleAlignTimeDisplay(byValue);

            // Zero checks the 6us button for RPD10 and the 2us button for RPD11; any nonzero value
            // checks the 4us button of the same pair.
            if (0 == m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10)
                radioBtn_RPD10_6us.IsChecked = true;
            else
                radioBtn_RPD10_4us.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11)
                radioBtn_RPD11_2us.IsChecked = true;
            else
                radioBtn_RPD11_4us.IsChecked = true;
            // byRPD123_2 is written in decimal to textBlock_RPD12; the field and control names
            // differ, so search for both when tracing this value.
            textBlock_RPD12.Text = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2.ToString();
            if (0 == m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20)
                radioBtn_RPD20_6us.IsChecked = true;
            else
                radioBtn_RPD20_4us.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn)
                radioBtn_RvsAlignEn0.IsChecked = true;
            else
                radioBtn_RvsAlignEn1.IsChecked = true;
            textBlock_RPD21.Text = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21.ToString();
            // HandleAlignDisplay is called last in the align group, after every align control
            // above already holds its loaded value.
            HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
         
            // Chip type 1 with sensor mode 1 offers only two control modes, Cfg_RunControlMode0
            // and Cfg_RunControlMode2; every other combination gets all four modes.
            if ((1 == m_byChipType) && (1 == m_i16SensorMode))
            {
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode0"));
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode2"));
                // Stored modes 0 and 1 are used as the index, and any larger value falls back to
                // index 1, the Cfg_RunControlMode2 item. So a stored 3 shows Cfg_RunControlMode2,
                // and a stored 1 selects that same second item.
                comboBox_ContrlMode.SelectedIndex = (m_sMotorParamCfg.m_sStartCfg.byControlMode < 2) ? m_sMotorParamCfg.m_sStartCfg.byControlMode:1;
            }
            else
            {
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode0"));
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode1"));
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode2"));
                comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode3"));
                // With the full list the stored byte is the position, so byControlMode 0 to 3
                // selects Cfg_RunControlMode0 to Cfg_RunControlMode3.
                comboBox_ContrlMode.SelectedIndex = (int)m_sMotorParamCfg.m_sStartCfg.byControlMode;
            }


            // Start duty and start current are floats in default formatting.
            textBox_StartDuty_Setup.Text = m_sMotorParamCfg.m_sStartCfg.fStartDutys.ToString();
            textBox_StartCurrent.Text = m_sMotorParamCfg.m_sStartCfg.fStartCurrent.ToString();
            
            {
                string LanguageString = "Cfg_StartEfreqAcc";
                InitSliderTicks(slider_EFreQAcc, LanguageString);
                // The acceleration and minimum frequency sliders only get ticks; their stored
                // values are shown in the text blocks.
                textBlock_EFreQAcc.Text = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx.ToString();
            }            
            {
                string LanguageString = "Cfg_StartEfreqMin";
                InitSliderTicks(slider_EFreQMin, LanguageString);
                textBlock_EFreQMin.Text = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx.ToString();
            }
            // Chained checks send 0, 1 and 2 to the 1x, 2x and 4x buttons; every other value from
            // 3 to 255 falls to the 0x button.
            if (0 == m_sMotorParamCfg.m_sStartCfg.byCloSpeed)
                radioButton_CloSpeed_1x.IsChecked = true;
            else if (1 == m_sMotorParamCfg.m_sStartCfg.byCloSpeed)
                radioButton_CloSpeed_2x.IsChecked = true;
            else if (2 == m_sMotorParamCfg.m_sStartCfg.byCloSpeed)
                radioButton_CloSpeed_4x.IsChecked = true;
            else
                radioButton_CloSpeed_0x.IsChecked = true;
            // Same pattern as above, but values of 3 and above check the 8x button.
            if (0 == m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold)
                radioButton_EFreQHold_1x.IsChecked = true;
            else if (1 == m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold)
                radioButton_EFreQHold_2x.IsChecked = true;
            else if (2 == m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold)
                radioButton_EFreQHold_4x.IsChecked = true;
            else
                radioButton_EFreQHold_8x.IsChecked = true;

            // Values 0, 1 and 2 check the 1s, 2s and 4s buttons; any other value checks 6s.
            if (0 == m_sMotorParamCfg.m_sRunCfg.byStaIncTime)
                radioButton_StaIncTime_1s.IsChecked = true;
            else if (1 == m_sMotorParamCfg.m_sRunCfg.byStaIncTime)
                radioButton_StaIncTime_2s.IsChecked = true;
            else if (2 == m_sMotorParamCfg.m_sRunCfg.byStaIncTime)
                radioButton_StaIncTime_4s.IsChecked = true;
            else
                radioButton_StaIncTime_6s.IsChecked = true;

            {
                string LanguageString = "Cfg_RunStbInc";
                InitSliderTicks(slider_StbInc, LanguageString);
                // Both increment sliders get ticks only; byStbInc and byStaInc are shown as
                // decimal text.
                textBlock_StbInc.Text = m_sMotorParamCfg.m_sRunCfg.byStbInc.ToString();
            }          

            {
                string LanguageString = "Cfg_RunStaInc";
                InitSliderTicks(slider_StaInc, LanguageString);
                textBlock_StaInc.Text = m_sMotorParamCfg.m_sRunCfg.byStaInc.ToString();
            }

            // The four PI gains are floats written in default culture formatting into editable
            // boxes.
            textBox_DQKp.Text = m_sMotorParamCfg.m_sRunCfg.fDqKp.ToString();
            textBox_DQKi.Text = m_sMotorParamCfg.m_sRunCfg.fDqKi.ToString();
            textBox_WKp.Text = m_sMotorParamCfg.m_sRunCfg.fWKp.ToString();
            textBox_WKi.Text = m_sMotorParamCfg.m_sRunCfg.fWKi.ToString();

            {
                string LanguageString = "Cfg_RunTblock";
                InitSliderTicks(slider_tblock, LanguageString);
                // byTBlock is the one run value placed on its slider instead of in a text block;
                // the cast to double matches Slider.Value.
                slider_tblock.Value = (double)(m_sMotorParamCfg.m_sRunCfg.byTBlock);
            }

            // For the low speed, PWM filter and ITRIP source flags, zero checks the button ending
            // in 0 and any nonzero value the button ending in 1.
            if (0 == m_sMotorParamCfg.m_sRunCfg.byLowSpdEn)
                radioBtn_LowSpdEn0.IsChecked = true;
            else
                radioBtn_LowSpdEn1.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sRunCfg.byPwmFltEn)
                radioBtn_PwmFltEn0.IsChecked = true;
            else
                radioBtn_PwmFltEn1.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sRunCfg.byItripSrc)
                radioBtn_ItripSrc0.IsChecked = true;
            else
                radioBtn_ItripSrc1.IsChecked = true;

            //******************************************************************
            //Other config parameter
            //******************************************************************
             DoubleCollection C = new DoubleCollection();
                // Eight tick positions, 0 through 7, are collected once and passed to a static
                // speed slider through the DoubleCollection overload of InitSliderTicks.
                C.Add(0);
                C.Add(1);
                C.Add(2);
                C.Add(3);
                C.Add(4);
                C.Add(5);
                C.Add(6);
                C.Add(7);

            // dc refers to the same DoubleCollection object as C; no copy is made.
            DoubleCollection dc = C ; 



            // Chip type 2 with sensor mode 1 uses the controls whose names end in 1; every other
            // combination uses the unsuffixed set, with a further choice inside for the speed
            // control group.
            if ((2 == m_byChipType) && (1 == m_i16SensorMode))
            {

                comboBox_RSDMode1.Items.Add((string)this.FindResource("Cfg_WindRSDMode0"));
                comboBox_RSDMode1.Items.Add((string)this.FindResource("Cfg_WindRSDMode1"));
                // Only two RSD modes are offered in this case, so byRsdMode must be 0 or 1 to
                // match an entry; the other branch adds four.
                comboBox_RSDMode1.SelectedIndex = (int)m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;

                InitSliderTicks(slider_StaticSpeed1, dc);
                // dStaticSpeed is written as text before UpdateStatisSpeedSliderValue is called
                // with it.
                textBlock_StaticSpeed1.Text = m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed.ToString();


                // The int from GetFreqBaseLevel is cast to byte below; in the default unchecked
                // context only the low eight bits are kept, so 258 would become 2.
                int tbL = GetFreqBaseLevel();


                // UpdateStatisSpeedSliderValue takes no slider argument, so both branches make the
                // same call with the level and the stored static speed.
                UpdateStatisSpeedSliderValue((byte)tbL,m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);
                comboBox_RsdBrakeEn1.Items.Add((string)this.FindResource("Cfg_UserEnable0"));
                comboBox_RsdBrakeEn1.Items.Add((string)this.FindResource("Cfg_UserEnable1"));
                comboBox_RsdBrakeEn1.SelectedIndex = (int)m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn;

                // byForwardStaSpeed 0, 1 and 2 check the 1x, 2x and 4x buttons; every other value
                // checks 8x.
                if (0 == m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed)
                    radioBtn_ForwardStaSpeed1_1x.IsChecked = true;
                else if (1 == m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed)
                    radioBtn_ForwardStaSpeed1_2x.IsChecked = true;
                else if (2 == m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed)
                    radioBtn_ForwardStaSpeed1_4x.IsChecked = true;
                else
                    radioBtn_ForwardStaSpeed1_8x.IsChecked = true;


                {
                    string tmpLang = "Cfg_WindRevBrakeSpeed";
                    InitSliderTicks(slider_ReverseBrakeSpeed1, tmpLang);
                    // The slider value is set from byRevBrakeSpeed before
                    // DisplayReverseBrakeSpeedText, which takes no arguments, runs.
                    slider_ReverseBrakeSpeed1.Value = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
                    DisplayReverseBrakeSpeedText();
                }

                comboBox_SpdCtrlMD1.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                comboBox_SpdCtrlMD1.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD1"));
                comboBox_SpdCtrlMD1.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD2"));
                comboBox_SpdCtrlMD1.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD3"));
                // The four speed control modes map bySpdCtrlMd 0 to 3 in key order; the start
                // clock and SpeedVSet lists below follow the same pattern.
                comboBox_SpdCtrlMD1.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

                comboBox_StartClk1.Items.Add((string)this.FindResource("Cfg_OtherStartClk0"));
                comboBox_StartClk1.Items.Add((string)this.FindResource("Cfg_OtherStartClk1"));
                comboBox_StartClk1.Items.Add((string)this.FindResource("Cfg_OtherStartClk2"));
                comboBox_StartClk1.Items.Add((string)this.FindResource("Cfg_OtherStartClk3"));
                comboBox_StartClk1.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                comboBox_SpeedVSet1.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet0"));
                comboBox_SpeedVSet1.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet1"));
                comboBox_SpeedVSet1.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet2"));
                comboBox_SpeedVSet1.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet3"));
                comboBox_SpeedVSet1.SelectedIndex = (int)m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
                {
                   {
                        // Speed control mode 3 takes the hysteresis flag from byPwmOnoffhysClk and
                        // every other mode from byPwmOnoffhys; for example, bySpdCtrlMd 3 with
                        // byPwmOnoffhysClk 0 checks the Hys0 button whatever byPwmOnoffhys holds.
                        byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                        if (3 == bySpdCtrlMd)
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                        else
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                    }
                    if (0 == byValue)
                        radioButton_PwmOnOffhys0_1.IsChecked = true;
                    else
                        radioButton_PwmOnOffhys1_1.IsChecked = true;
                }
                // Quick start and glitch block flags follow the zero-first rule: zero checks the
                // Dis or 0 button, nonzero the En or 1 button.
                if (0 == m_sMotorParamCfg.m_sOhterCfg.byQuickSta)
                    radioBtn_QuickStaDis1.IsChecked = true;
                else
                    radioBtn_QuickStaEn1.IsChecked = true;
                if (0 == m_sMotorParamCfg.m_sRunCfg.byGliBlkEn)
                    radioBtn_GliBlkEn0_1.IsChecked = true;
                else
                    radioBtn_GliBlkEn1_1.IsChecked = true;
                comboBox_FgDiv1.Items.Add((string)this.FindResource("Cfg_OtherFGDiv0"));
                comboBox_FgDiv1.Items.Add((string)this.FindResource("Cfg_OtherFGDiv1"));
                comboBox_FgDiv1.Items.Add((string)this.FindResource("Cfg_OtherFGDiv2"));
                comboBox_FgDiv1.Items.Add((string)this.FindResource("Cfg_OtherFGDiv3"));
                // FG divider, multiplier and read mode each have four entries, so their stored
                // bytes must be 0 to 3 to select one.
                comboBox_FgDiv1.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
                comboBox_FgMul1.Items.Add((string)this.FindResource("Cfg_OtherFGMul0"));
                comboBox_FgMul1.Items.Add((string)this.FindResource("Cfg_OtherFGMul1"));
                comboBox_FgMul1.Items.Add((string)this.FindResource("Cfg_OtherFGMul2"));
                comboBox_FgMul1.Items.Add((string)this.FindResource("Cfg_OtherFGMul3"));
                comboBox_FgMul1.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgMul;

                comboBox_FgRdMd1.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd0"));
                comboBox_FgRdMd1.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd1"));
                comboBox_FgRdMd1.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd2"));
                comboBox_FgRdMd1.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd3"));
                comboBox_FgRdMd1.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;

                // byFgTimeSel 0, 1 and 2 check the 04s, 08s and 12s buttons; any other value
                // checks 16s.
                if (0 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn1_04s.IsChecked = true;
                else if (1 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn1_08s.IsChecked = true;
                else if (2 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn1_12s.IsChecked = true;
                else
                    radioBtn1_16s.IsChecked = true;

                if (0 == m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet)
                    radioBtn_FgIdleSetDis1.IsChecked = true;
                else
                    radioBtn_FgIdleSetEn1.IsChecked = true;
            }
            else
            {



                // In this branch RSD mode has four entries, so stored values 2 and 3 also select
                // an item here.
                comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode0"));
                comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode1"));
                comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode3"));
                comboBox_RSDMode.SelectedIndex = (int)m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;

                // The unsuffixed static speed slider receives the same shared tick collection
                // object.
                InitSliderTicks(slider_StaticSpeed, dc);
                textBlock_StaticSpeed.Text = m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed.ToString();


                // Same byte cast of the frequency base level as in the first branch.
                int tbL = GetFreqBaseLevel();


                UpdateStatisSpeedSliderValue((byte)tbL,m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);
                comboBox_RsdBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));
                comboBox_RsdBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));
                comboBox_RsdBrakeEn.SelectedIndex = (int)m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn;

                // The 2x forward start speed button is checked unconditionally in this branch;
                // byForwardStaSpeed is not read here.
                radioBtn_ForwardStaSpeed_2x.IsChecked = true;

                {
                    string tmpLang = "Cfg_WindRevBrakeSpeed";
                    InitSliderTicks(slider_ReverseBrakeSpeed, tmpLang);
                    slider_ReverseBrakeSpeed.Value = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
                    DisplayReverseBrakeSpeedText();
                }

                // Sensor mode 2 on chip type 0 or 2 fills the combo boxes ending in 2 but sets the
                // radio buttons ending in _1, the same radio buttons the first branch uses; all
                // other cases use the unsuffixed controls.
                if ((2 == m_i16SensorMode) && ((0 == m_byChipType) || (2 == m_byChipType)) )
                {


                    comboBox_SpdCtrlMD2.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                    comboBox_SpdCtrlMD2.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD1"));
                    comboBox_SpdCtrlMD2.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD2"));
                    comboBox_SpdCtrlMD2.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD3"));
                    comboBox_SpdCtrlMD2.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

                    comboBox_StartClk2.Items.Add((string)this.FindResource("Cfg_OtherStartClk0"));
                    comboBox_StartClk2.Items.Add((string)this.FindResource("Cfg_OtherStartClk1"));
                    comboBox_StartClk2.Items.Add((string)this.FindResource("Cfg_OtherStartClk2"));
                    comboBox_StartClk2.Items.Add((string)this.FindResource("Cfg_OtherStartClk3"));
                    comboBox_StartClk2.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byStartClk;

                    comboBox_SpeedVSet2.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet0"));
                    comboBox_SpeedVSet2.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet1"));
                    comboBox_SpeedVSet2.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet2"));
                    comboBox_SpeedVSet2.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet3"));
                    comboBox_SpeedVSet2.SelectedIndex = (int)m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;

                    {
                        // Same hysteresis source choice as above: mode 3 reads the Clk field, any
                        // other mode the plain one.
                        byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                        if (3 == bySpdCtrlMd)
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                        else
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                    }
                    if (0 == byValue)
                        radioButton_PwmOnOffhys0_1.IsChecked = true;
                    else
                        radioButton_PwmOnOffhys1_1.IsChecked = true;
                    if (0 == m_sMotorParamCfg.m_sOhterCfg.byQuickSta)
                        radioBtn_QuickStaDis1.IsChecked = true;
                    else
                        radioBtn_QuickStaEn1.IsChecked = true;
                    if (0 == m_sMotorParamCfg.m_sRunCfg.byGliBlkEn)
                        radioBtn_GliBlkEn0_1.IsChecked = true;
                    else
                        radioBtn_GliBlkEn1_1.IsChecked = true;
                }
                else
                {
                    // Default case: the unsuffixed speed control, start clock and SpeedVSet lists,
                    // each with four entries.
                    comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                    comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD1"));
                    comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD2"));
                    comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD3"));
                    comboBox_SpdCtrlMD.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

                    comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk0"));
                    comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk1"));
                    comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk2"));
                    comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk3"));
                    comboBox_StartClk.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byStartClk;

                    comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet0"));
                    comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet1"));
                    comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet2"));
                    comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet3"));
                    comboBox_SpeedVSet.SelectedIndex = (int)m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;

                    {
                        byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                        if (3 == bySpdCtrlMd)
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
                        else
                            byValue = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
                    }
                    // Here the unsuffixed hysteresis, quick start and glitch block buttons are
                    // set, unlike the inner case above.
                    if (0 == byValue)
                        radioButton_PwmOnOffhys0.IsChecked = true;
                    else
                        radioButton_PwmOnOffhys1.IsChecked = true;

                    if (0 == m_sMotorParamCfg.m_sOhterCfg.byQuickSta)
                        radioBtn_QuickStaDis.IsChecked = true;
                    else
                        radioBtn_QuickStaEn.IsChecked = true;
                    if (0 == m_sMotorParamCfg.m_sRunCfg.byGliBlkEn)
                        radioBtn_GliBlkEn0.IsChecked = true;
                    else
                        radioBtn_GliBlkEn1.IsChecked = true;
                }

                // The unsuffixed FG divider, multiplier, read mode, time and idle controls are
                // filled after the inner choice, so both inner cases share them.
                comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv0"));
                comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv1"));
                comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv2"));
                comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv3"));
                comboBox_FgDiv.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
                comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul0"));
                comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul1"));
                comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul2"));
                comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul3"));
                comboBox_FgMul.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgMul;

                comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd0"));
                comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd1"));
                comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd2"));
                comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd3"));
                comboBox_FgRdMd.SelectedIndex = (int)m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;

                // Same time mapping as the first branch: 0, 1, 2 pick 04s, 08s, 12s; anything else
                // picks 16s.
                if (0 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn_04s.IsChecked = true;
                else if (1 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn_08s.IsChecked = true;
                else if (2 == m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel)
                    radioBtn_12s.IsChecked = true;
                else
                    radioBtn_16s.IsChecked = true;

                if (0 == m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet)
                    radioBtn_FgIdleSetDis.IsChecked = true;
                else
                    radioBtn_FgIdleSetEn.IsChecked = true;
            }
            // Runs for every chip and sensor combination, after the branch: zero checks
            // ThresholdL, any nonzero value ThresholdH.
            if (0 == m_sMotorParamCfg.m_sWindHandleCfg.byRSD230)
                radioBtn_ThresholdL.IsChecked = true;
            else
                radioBtn_ThresholdH.IsChecked = true;

            comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes0"));
            comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes1"));
            comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes2"));
            comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes3"));
            // Four restore-count entries, so byFaultRecovTimes 0 to 3 selects one in key order.
            comboBox_FaultRestoreTimes.SelectedIndex = (int)m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            // Each lock and loss-phase flag checks its Dis button on zero and its En button on any
            // other value.
            if (0 == m_sMotorParamCfg.m_sProtectCfg.byLock0)
                radioBtn_Lock0Dis.IsChecked = true;
            else
                radioBtn_Lock0En.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sProtectCfg.byLock1)
                radioBtn_Lock1Dis.IsChecked = true;
            else
                radioBtn_Lock1En.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sProtectCfg.byLock2)
                radioBtn_Lock2Dis.IsChecked = true;
            else
                radioBtn_Lock2En.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn)
                radioBtn_LossPhaseDis.IsChecked = true;
            else
                radioBtn_LossPhaseEn.IsChecked = true;
            textBox_LockMinSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString();
            textBox_LockMaxSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed.ToString();
            // The lock speeds appear in decimal and fLpNorhCurrent in default float formatting.
            textBox_LPNorhCur.Text = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent.ToString();
            {
                string LanguageString = "Cfg_PtLockEmfThd";
                InitSliderTicks(slider_LockEmfThd, LanguageString);
                // Both lock EMF sliders get ticks only; the threshold byte goes to a text block
                // and the float fLockEmf to an editable box.
                textBlock_LockEmfThd.Text = m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd.ToString();
            }

            {
                string LanguageString = "Cfg_PtLockEmf";
                InitSliderTicks(slider_LockEmf, LanguageString);
                TextBox_LockEmf.Text = m_sMotorParamCfg.m_sProtectCfg.fLockEmf.ToString();
            }

            // PWM off, PWM reverse and curve speed flags use the same zero-first mapping onto
            // their Dis and En buttons.
            if (0 == m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis)
                radioBtn_PwmOffDis.IsChecked = true;
            else
                radioBtn_PwmOffEn.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn)
                radioBtn_PwmRevDis.IsChecked = true;
            else
                radioBtn_PwmRevEn.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd)
                radioBtn_CurveSpdDis.IsChecked = true;
            else
                radioBtn_CurveSpdEn.IsChecked = true;

            // The button names do not follow index order: 0 checks radioBtn_45V, 1 radioBtn_50V, 2
            // radioBtn_30V, and 3 or more radioBtn_40V.
            if (0 == m_sMotorParamCfg.m_sExtendCfg.byVRefSel)
                radioBtn_45V.IsChecked = true;
            else if (1 == m_sMotorParamCfg.m_sExtendCfg.byVRefSel)
                radioBtn_50V.IsChecked = true;
            else if (2 == m_sMotorParamCfg.m_sExtendCfg.byVRefSel)
                radioBtn_30V.IsChecked = true;
            else
                radioBtn_40V.IsChecked = true;

            // HandleOuvpThrDisplay runs after the reference selection radio above has been set.
            HandleOuvpThrDisplay();
            
            textBox_LimitSpeed.Text = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed.ToString();
            // "X02" gives two upper-case hex digits, so 10 shows as "0A" and 171 as "AB"; reading
            // these boxes back needs hex parsing.
            textBox_RegBC.Text = m_sMotorParamCfg.m_sExtendCfg.byAddr_BC.ToString("X02");
            textBox_RegBD.Text = m_sMotorParamCfg.m_sExtendCfg.byAddr_BD.ToString("X02");

            {
                // This brace also encloses the temperature and enable combo boxes further down and
                // closes just before m_clsDlgItemSet45 is called, so i, SliderValue and TempValue
                // are local to this block.
                byte byControlMode;

                byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
                // m_byPreCtrlMode is loaded from the curve config before the curve helpers run, so
                // any use of it inside HandleCurveCfgSpeedDisplay or HandleCtrlModeCurveShow sees
                // the stored value.
                m_byPreCtrlMode = m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode;
                
                // The helper receives the control mode from the start config, not from the combo
                // box whose index may have been remapped earlier.
                HandleCurveCfgSpeedDisplay(byControlMode);
                InitSliderTicks(slider_XMax, 0, 127, 1);
                if (0 == m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En)
                    radioBtn_PwmX98Dis.IsChecked = true;
                else
                    radioBtn_PwmX98En.IsChecked = true;
                

                InitSliderTicks(slider_XMax, 0, 127, 1);
                // byX_Max is assigned after the tick setup; WPF keeps Value within Minimum and
                // Maximum, so the shown value is bounded by the range in place at this point.
                slider_XMax.Value = m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max;

                {
                    string LanguageString = "Cfg_CurveCfgXON0";
                    InitSliderTicks(slider_XON0, LanguageString);
                    // The XON0 and XON sliders only get ticks; their stored bytes go to the text
                    // boxes.
                    textBox_XON0.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0.ToString();
                }


                {
                    string LanguageString = "Cfg_CurveCfgXON";
                    InitSliderTicks(slider_XON, LanguageString);
                    textBox_XON.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON.ToString();
                }

                // HandleCtrlModeCurveShow runs after XMax, XON0 and XON hold their loaded values.
                HandleCtrlModeCurveShow();
 
            byte i;

            int SliderValue;
            int TempValue;

            // Four entries each, built as base plus 5 × i: OTP shows 115, 120, 125, 130 ℃ and LTP
            // 90, 95, 100, 105 ℃; SliderValue holds the LTP temperature despite its name.
            for (i = 0; i < 4; i++)
            {
                TempValue = 115 + 5 * i;
                SliderValue = 90 + 5 * i;
                comboBox_OtpAdj.Items.Add(TempValue.ToString() + "℃");
                comboBox_LtpAdj.Items.Add(SliderValue.ToString() + "℃");             
            }
            // The stored bytes are positions, so byOtpAdj 2 selects "125℃" and byLtpAdj 2 selects
            // "100℃"; byte converts to int implicitly, so no cast appears here.
            comboBox_OtpAdj.SelectedIndex = m_sMotorParamCfg.m_sProtectCfg.byOtpAdj;
            comboBox_LtpAdj.SelectedIndex = m_sMotorParamCfg.m_sProtectCfg.byLtpAdj;

            // Sleep disable and idle brake each get the two Cfg_UserEnable entries, so their
            // stored bytes must be 0 or 1 to select one.
            comboBox_SlpDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));
            comboBox_SlpDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));
            comboBox_SlpDis.SelectedIndex = m_sMotorParamCfg.m_sOhterCfg.bySlpDis;
            comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));
            comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));
            comboBox_IdleBrakeEn.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;

            }
            // Hands off to HandleParamDisplay on m_clsDlgItemSet45 once the main configuration
            // pages are filled and before the user status group.
            m_clsDlgItemSet45.HandleParamDisplay();
            {
                string LanguageString = "Cfg_UserCfgSpdCtrl";
                InitSliderTicks(slider_SpdCtrl, LanguageString);
                // The speed control slider gets ticks only; bySpdCtrl is shown as decimal text.
                textBox_SpdCtrl.Text = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl.ToString();
            }
            // byDbgMd 0, 1 and 2 check dbgmd0 to dbgmd2; any other value checks dbgmd3.
            if (0 == m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd)
                radioBtn_dbgmd0.IsChecked = true;
            else if(1 == m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd)
                radioBtn_dbgmd1.IsChecked = true;
            else if(2 == m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd)
                radioBtn_dbgmd2.IsChecked = true;
            else
                radioBtn_dbgmd3.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir)
                radioBtn_MotorDirDis.IsChecked = true;
            else
                radioBtn_MotorDirEn.IsChecked = true;
            if (0 == m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn)
                radioBtn_PwmDis.IsChecked = true;
            else
                radioBtn_PwmEn.IsChecked = true;

            // Six FDS0 entries in the order added, so byFDS0 4 selects Cfg_UserCfgFDS0100 and 5
            // selects Cfg_UserCfgFDS0101.
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS000"));
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS001"));
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS010"));
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS011"));
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS0100"));
            comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS0101"));
            comboBox_FocDebug12.SelectedIndex = (int)m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;

            // Five FDS1 entries, so byFDS1 must be 0 to 4 to select one; 4 selects
            // Cfg_UserCfgFDS1100.
            comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS100"));
            comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS101"));
            comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS110"));
            comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS111"));
            comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS1100"));
            comboBox_FocDebug34.SelectedIndex = (int)m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;

            byte byTmp = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            // Formats as "0x" plus two upper-case hex digits: slave id 5 becomes "0x05" and 200
            // becomes "0xC8".
            string tmpStringSlv = string.Format("0x{0:X2}", byTmp);
            textBox_SlvID.Text = tmpStringSlv;

            byTmp = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            string tmpStringUID1 = string.Format("0x{0:X2}", byTmp);
            textBox_UID1.Text = tmpStringUID1;

            // The UID1 string is reused for the chip ID box, so both boxes start with the same
            // text.
            textBox_SetChipID.Text = tmpStringUID1;

            //Display on/off test setting info.
            byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            // On/off test duties and durations are bytes shown in decimal.
            textBox_StartDuty.Text = byTmp.ToString();
            byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            textBox_StartDurationTime.Text = byTmp.ToString();
            byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            textBox_StopDuty.Text = byTmp.ToString();
            byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            textBox_StopDurationTime.Text = byTmp.ToString();

            UInt16 Temp16 = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;
            // wTotalSetCnt is a 16-bit count shown in decimal.
            textBox_TotalOnOffCnt.Text = Temp16.ToString();

            // The done and fail counters are not read from the configuration; both boxes are reset
            // to "0" every time this method runs.
            Temp16 = 0;

            textBox_DoneCnt.Text = Temp16.ToString();

            Temp16 = 0;
            textBox_FailCnt.Text = Temp16.ToString();
            // HandleSet6ParamDisplay is the last step, after every other group has been filled.
            HandleSet6ParamDisplay();
            return 0;
        }        
    }
}
