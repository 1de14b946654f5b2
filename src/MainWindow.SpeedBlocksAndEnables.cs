#pragma warning disable 1591
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace TelviLix
{
    /// <summary>
    /// FOC Host Controller for FT Seriers family chip
    /// </summary>
    public partial class MainWindow : Window
    {
        #region UI Access functions

        /// <summary>
        /// Shows the OCP threshold for the stored byOcpDa, not for the text box, as offset + code ×
        /// scale. The offset and scale pair is picked by the 30/40/45/50 V radio together with the
        /// OCP mode radio. Example: 45 V, mode 0, code 10 gives 0.07 + 10 × 0.01758 = 0.2458,
        /// printed "0.246". If no voltage or mode radio is checked, ocp_voltage stays 0 and "0.000"
        /// is shown.
        /// </summary>
        public void ShowOcpDaVoltage()
        {
            byte ocp_da = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;
            double ocp_voltage = 0;
            double ocp_voltage_offset = 0;
            double ocp_voltage_scale = 0;
            // Each voltage block is tested on its own and each assignment overwrites ocp_voltage,
            // so the result depends only on which radio pair reports IsChecked == true; a null
            // IsChecked counts as unchecked.
            if (radioBtn_45V.IsChecked == true)
            {
                if (radioBtn_OcpMod0.IsChecked == true)
                {
                    ocp_voltage_offset = 0.07;
                    ocp_voltage_scale = 0.01758;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
                // In every voltage range the mode 1 step is about twice the mode 0 step and its
                // offset is larger, so the same code maps to a higher threshold in mode 1.
                if (radioBtn_OcpMod1.IsChecked == true)
                {
                    ocp_voltage_offset = 2.285;
                    ocp_voltage_scale = 0.03516;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
            }

            if (radioBtn_50V.IsChecked == true)
            {
                if (radioBtn_OcpMod0.IsChecked == true)
                {
                    ocp_voltage_offset = 0.078;
                    ocp_voltage_scale = 0.01953;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
                if (radioBtn_OcpMod1.IsChecked == true)
                {
                    ocp_voltage_offset = 2.539;
                    ocp_voltage_scale = 0.03906;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
            }
            if (radioBtn_30V.IsChecked == true)
            {
                if (radioBtn_OcpMod0.IsChecked == true)
                {
                    ocp_voltage_offset = 0.047;
                    ocp_voltage_scale = 0.01172;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
                if (radioBtn_OcpMod1.IsChecked == true)
                {
                    ocp_voltage_offset = 1.523;
                    ocp_voltage_scale = 0.02344;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
            }
            if (radioBtn_40V.IsChecked == true)
            {
                if (radioBtn_OcpMod0.IsChecked == true)
                {
                    ocp_voltage_offset = 0.063;
                    ocp_voltage_scale = 0.01563;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
                if (radioBtn_OcpMod1.IsChecked == true)
                {
                    ocp_voltage_offset = 2.031;
                    ocp_voltage_scale = 0.03125;
                    ocp_voltage = ocp_voltage_offset + ocp_da * ocp_voltage_scale;
                }
            }

            // The number goes in a chocolate run between grey label runs, at font size 10;
            // clearing the inlines first stops repeated calls from stacking text.
            Span Span1 = new Span();
            Span1.Inlines.Add(new Run("voltage: ") { Foreground = Brushes.Gray });
            Span1.Inlines.Add(new Run(ocp_voltage.ToString("0.000")) { Foreground = Brushes.Chocolate });
            Span1.Inlines.Add(new Run(" v") { Foreground = Brushes.Gray });
            Span1.FontSize = 10;

            textBlock_OcpDa_Voltage.Inlines.Clear();
            textBlock_OcpDa_Voltage.Inlines.Add(Span1);
        }

        /// <summary>
        /// Validates the OCP DA code typed in textBox_OcpDa (0..63, six bits) and refreshes the
        /// voltage shown for byOcpDa. Bad input is reported and the box restored, as for the speed
        /// blocks. It does not store the box: a load checks the radios before it refills the box,
        /// and the save reads the box itself.
        /// </summary>
        private void CheckOcpDaInputValid()
        {
            int invalidValue = 0;
            byte tmpValue = 0;

            string _DefaultText = textBox_OcpDa.Text;
            try
            {
                // Empty, non-numeric, negative or over-255 text makes byte.Parse throw, and the
                // catch reports it; the 0x3F test then rejects 64..255, e.g. "70" parses but is
                // refused.
                tmpValue = byte.Parse(_DefaultText);
                if (tmpValue > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    invalidValue = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                invalidValue = 1;
            }

            if (invalidValue != 0)
            {
                // When m_byIsLoadDefault is 1 the box is restored from the stored code; any other
                // value puts "0" in it.
                if (m_byIsLoadDefault == 1)
                    textBox_OcpDa.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa.ToString();
                else
                    textBox_OcpDa.Text = "0";
            }

            // Runs on both paths, so the label is redrawn even after a rejected entry.
            ShowOcpDaVoltage();
        }

        /// <summary>
        /// LCP DA threshold in volts for a 6-bit code, rounded like the OCP voltage display.
        /// </summary>
        public double CalculateLcpDaVolt(byte byLcpDa)
        {
            // No table is given for this DA; it follows ShowOcpDaVoltage (offset + code × step)
            // with the step 1/64 of the selected ADC reference and an offset of one step, so code
            // 63 reaches the reference as OCP mode 1 does.
            double fAdcRef = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            // Example with a 5 V reference: the step is 0.078125, so code 0 gives 0.078 and code
            // 31 gives 32 × 0.078125 = 2.5.
            double lcp_voltage_scale = fAdcRef / 64;
            double lcp_voltage_offset = lcp_voltage_scale;
            double lcp_voltage = lcp_voltage_offset + byLcpDa * lcp_voltage_scale;

            // Math.Round without a mode rounds exact halves to the even digit.
            return Math.Round(lcp_voltage, 3);
        }

        /// <summary>
        /// Current-limit trip level in percent for a 6-bit code.
        /// </summary>
        public double CalculateLimitITripVolt(byte byLimitITrip)
        {
            // No table is given for this level; it takes the form of ShowOcpDaVoltage (offset +
            // code × step) in percent, with a step and offset of 100/64 so code 63 gives 100 %.
            double limit_scale = 100.0 / 64;
            // Example: code 0 gives 1.5625, rounded to 1.56; code 31 gives 32 × 1.5625 = 50.
            double limit_offset = limit_scale;
            double limit_percent = limit_offset + byLimitITrip * limit_scale;

            return Math.Round(limit_percent, 2);
        }
 
        #region Speed Block3-0
        // Block0 Speed configuration
        private void textBox_SpdBlk0_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk0InputValid();
        }

        private void textBox_SpdBlk0_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Return triggers the check here; every other key leaves it to LostFocus.
            // Pressing Return and then leaving the box checks twice, but the second pass sees text
            // the first already accepted or reset, so a bad entry is reported once.
            if (e.Key == System.Windows.Input.Key.Return)
                CheckSpdBlk0InputValid();
        }

        private void CheckSpdBlk0InputValid()
        {
            int invalidValue = 0;
            byte tmpValue = 0;

            string _DefaultText = textBox_SpdBlk0.Text;
            try
            {
                // Text that is empty, non-numeric, negative or above 255 makes byte.Parse throw
                // and is reported by the catch with the same message.
                tmpValue = byte.Parse(_DefaultText);
                if (tmpValue > 0xFF)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    invalidValue = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                invalidValue = 1;
            }

            if (invalidValue != 0)
            {
                // With m_byIsLoadDefault equal to 1 the last stored wSpdBlk0 is put back;
                // otherwise the box drops to "0", which the store below then writes into the
                // configuration.
                if (m_byIsLoadDefault == 1)
                    textBox_SpdBlk0.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0.ToString();
                else
                    textBox_SpdBlk0.Text = "0";
            }

            // The value the box shows is stored and the rpm labels are refreshed on every check,
            // whether the text was accepted or reset.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = UInt16.Parse(textBox_SpdBlk0.Text);
            ShowSpdBlk0Speed();
        }

        /// <summary>
        /// Converts the stored block code into an rpm band. The upper edge uses code + 1 and the
        /// lower edge uses the code, each × 64 × wFreqBase / 32768, then × 60 / byJiDuiShu.
        /// </summary>
        public void ShowSpdBlk0Speed()
        {
            double curLevelComSpeed = 0;
            double lowLevelComSpeed = 0;
            double curLevelMotSpeed = 0;
            double lowLevelMotSpeed = 0;

            //Calculate mCurLevelComSpeed 
            curLevelComSpeed = ((m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 + 1) * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            lowLevelComSpeed = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            // Because this division is in double, a byJiDuiShu of 0 gives infinity rather than an
            // exception.
            curLevelMotSpeed = (curLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            lowLevelMotSpeed = (lowLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            Span Span2Value = new Span(),
                 Span3Value = new Span();
            // Span2Value holds the upper edge for the InSpeed block and Span3Value the lower edge
            // for the OutSpeed block; ToString("0") rounds to whole rpm.
            Span2Value.Inlines.Add(new Run(curLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span2Value.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            Span3Value.Inlines.Add(new Run(lowLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span3Value.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            Span2Value.FontSize = Span3Value.FontSize = 10;

            textBlock_SpdBlk0_InSpeed.Inlines.Clear();
            textBlock_SpdBlk0_InSpeed.Inlines.Add(Span2Value);
            textBlock_SpdBlk0_OutSpeed.Inlines.Clear();
            textBlock_SpdBlk0_OutSpeed.Inlines.Add(Span3Value);
        }
 
        // Block1 Speed configuration
        private void textBox_SpdBlk1_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk1InputValid();
        }

        private void textBox_SpdBlk1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
                CheckSpdBlk1InputValid();
        }

        /// <summary>
        /// Same validation as block 0 over 0..255, restoring from wSpdBlk1 when m_byIsLoadDefault
        /// is 1.
        /// </summary>
        private void CheckSpdBlk1InputValid()
        {
            int invalidValue = 0;
            byte tmpValue = 0;
            string _DefaultText = textBox_SpdBlk1.Text;
            try
            {
                tmpValue = byte.Parse(_DefaultText);
                if (tmpValue > 0xFF)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    invalidValue = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                invalidValue = 1;
            }

            if (invalidValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_SpdBlk1.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1.ToString();
                else
                    textBox_SpdBlk1.Text = "0";
            }

            // UInt16.Parse accepts any text that byte.Parse accepted or that the reset wrote, so
            // this store does not throw.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = UInt16.Parse(textBox_SpdBlk1.Text);
            ShowSpdBlk1Speed();
        }

        /// <summary>
        /// Same arithmetic as ShowSpdBlk0Speed, reading wSpdBlk1. For code 0 the lower edge is 0
        /// rpm and the upper edge is one step: with wFreqBase 1000 and byJiDuiShu 2, 1.953 × 60 / 2
        /// = 59 rpm.
        /// </summary>
        public void ShowSpdBlk1Speed()
        {
            double curLevelComSpeed = 0;
            double lowLevelComSpeed = 0;
            double curLevelMotSpeed = 0;
            double lowLevelMotSpeed = 0;

            //Calculate mCurLevelComSpeed 
            curLevelComSpeed = ((m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 + 1) * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            lowLevelComSpeed = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            curLevelMotSpeed = (curLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            lowLevelMotSpeed = (lowLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            Span Span2Value = new Span(),
                 Span3Value = new Span();
            Span2Value.Inlines.Add(new Run(curLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span2Value.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            Span3Value.Inlines.Add(new Run(lowLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span3Value.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            Span2Value.FontSize = Span3Value.FontSize = 10;

            textBlock_SpdBlk1_InSpeed.Inlines.Clear();
            textBlock_SpdBlk1_InSpeed.Inlines.Add(Span2Value);
            textBlock_SpdBlk1_OutSpeed.Inlines.Clear();
            textBlock_SpdBlk1_OutSpeed.Inlines.Add(Span3Value);
        }
 
        // Block2 Speed configuration
        private void textBox_SpdBlk2_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk2InputValid();
        }

        private void textBox_SpdBlk2_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
                CheckSpdBlk2InputValid();
        }

        /// <summary>
        /// Block 2 copy of the 0..255 check, falling back to wSpdBlk2 or "0".
        /// </summary>
        private void CheckSpdBlk2InputValid()
        {
            int invalidValue = 0;
            byte tmpValue = 0;

            string _DefaultText = textBox_SpdBlk2.Text;
            try
            {
                tmpValue = byte.Parse(_DefaultText);
                if (tmpValue > 0xFF)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    invalidValue = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                invalidValue = 1;
            }

            if (invalidValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_SpdBlk2.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2.ToString();
                else
                    textBox_SpdBlk2.Text = "0";
            }

            // The shown text, accepted or reset, becomes wSpdBlk2 before the labels are redrawn
            // from it.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = UInt16.Parse(textBox_SpdBlk2.Text);
            ShowSpdBlk2Speed();
        }

        /// <summary>
        /// Same band formula for wSpdBlk2. At the top code 255 with wFreqBase 1000 and byJiDuiShu
        /// 4, the upper edge is 256 × 64 × 1000 / 32768 = 500, × 15 = 7500 rpm, and the lower edge
        /// is 7471 rpm.
        /// </summary>
        public void ShowSpdBlk2Speed()
        {
            double curLevelComSpeed = 0;
            double lowLevelComSpeed = 0;
            double curLevelMotSpeed = 0;
            double lowLevelMotSpeed = 0;

            //Calculate mCurLevelComSpeed 
            curLevelComSpeed = ((m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 + 1) * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            lowLevelComSpeed = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 * 64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;
            curLevelMotSpeed = (curLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            lowLevelMotSpeed = (lowLevelComSpeed * 60) / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            Span Span2Value = new Span(),
                 Span3Value = new Span();
            Span2Value.Inlines.Add(new Run(curLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span2Value.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            Span3Value.Inlines.Add(new Run(lowLevelMotSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span3Value.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            Span2Value.FontSize = Span3Value.FontSize = 10;

            textBlock_SpdBlk2_InSpeed.Inlines.Clear();
            textBlock_SpdBlk2_InSpeed.Inlines.Add(Span2Value);
            textBlock_SpdBlk2_OutSpeed.Inlines.Clear();
            textBlock_SpdBlk2_OutSpeed.Inlines.Add(Span3Value);
        }
 
        // BlockWid speed block deviation configuration
        private void textBox_SpdBlkWid_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlkWidInputValid();
        }

        private void textBox_SpdBlkWid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
                CheckSpdBlkWidInputValid();
        }

        /// <summary>
        /// The width field accepts 0..15 only; otherwise it follows the speed-block pattern,
        /// restoring wSpdBlkWid or "0".
        /// </summary>
        private void CheckSpdBlkWidInputValid()
        {
            int invalidValue = 0;
            byte tmpValue = 0;
            string _DefaultText = textBox_SpdBlkWid.Text;
            try
            {
                tmpValue = byte.Parse(_DefaultText);
                // Values 16..255 parse as a byte and are refused here, e.g. "20".
                if (tmpValue > 0xF)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 15.");
                    invalidValue = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 15.");
                invalidValue = 1;
            }

            if (invalidValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_SpdBlkWid.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid.ToString();
                else
                    textBox_SpdBlkWid.Text = "0";
            }

            // As with the speed blocks, the value the box shows is written back, also when the
            // text was reset.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = UInt16.Parse(textBox_SpdBlkWid.Text);
            ShowSpdBlkWidSpeed();
        }

        /// <summary>
        /// wideSpeed = wSpdBlkWid × 32 × wFreqBase / 32768. Example: width 5 at wFreqBase 1000
        /// gives 4.88, shown as "5".
        /// </summary>
        public void ShowSpdBlkWidSpeed()
        {
            double wideSpeed = 0;

            //Calculate wSpdBlkWide 
            wideSpeed = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid * 32 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0;


            Span Span2Value = new Span();

            Span2Value.Inlines.Add(new Run(wideSpeed.ToString("0")) { Foreground = Brushes.Chocolate });
            Span2Value.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            Span2Value.FontSize = 10;
            textBlock_SpdBlkWid_Speed.Inlines.Clear();
            textBlock_SpdBlkWid_Speed.Inlines.Add(Span2Value);
        }
        #endregion

        #region Common functions
        
        /// <summary>
        /// Lock0..Lock2 helpers only toggle IsEnabled on their Dis/En pairs; they leave the
        /// selection as it is.
        /// </summary>
        private void EnableLock0(bool isEnabled)
        {
            radioBtn_Lock0Dis.IsEnabled = isEnabled;
            radioBtn_Lock0En.IsEnabled = isEnabled;
        }

        private void EnableLock1(bool isEnabled)
        {
            radioBtn_Lock1Dis.IsEnabled = isEnabled;
            radioBtn_Lock1En.IsEnabled = isEnabled;
        }

        private void EnableLock2(bool isEnabled)
        {
            radioBtn_Lock2Dis.IsEnabled = isEnabled;
            radioBtn_Lock2En.IsEnabled = isEnabled;
        }
 
        /// <summary>
        /// Only the box is toggled; ShowLockMinSpeedValue overwrites its text while it is disabled.
        /// </summary>
        private void EnableLockMinSpeed(bool isEnabled)
        {
            textBox_LockMinSpeed.IsEnabled = isEnabled;
        }

        private void EnableHallForMd(bool isEnabled)
        {
            radioBtn_HallForMdDis.IsEnabled = isEnabled;
            radioBtn_HallForMDEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Any value other than 1, including values above 1, selects the Dis button.
        /// </summary>
        private void CheckedHallForMd(byte value)
        {
            if (value == 1)
                radioBtn_HallForMDEn.IsChecked = true;
            else
                radioBtn_HallForMdDis.IsChecked = true;
        }

        private void EnableHallStaMd(bool isEnabled)
        {
            radioBtn_HallStaMdDis.IsEnabled = isEnabled;
            radioBtn_HallStaMdEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Also recolours label_PllSmo through SetLabelForeground, so the label follows the button
        /// state.
        /// </summary>
        private void EnablePllSmo(bool isEnabled)
        {
            radioButton_PllSmo_Dis.IsEnabled = isEnabled;
            radioButton_PllSmo_En.IsEnabled = isEnabled;
            SetLabelForeground(label_PllSmo, isEnabled);
        }

        private void EnableAoEn(bool isEnabled)
        {
            radioBtn_MfpDis.IsEnabled = isEnabled;
            radioBtn_MfpEn.IsEnabled = isEnabled;
            SetLabelForeground(label_AOEN, isEnabled);
        }

        /// <summary>
        /// Besides IsEnabled, opacity drops to 0.5 when disabled; the float literals widen to
        /// double.
        /// </summary>
        private void EnableAOEK3(bool isEnabled)
        {
            textBox_MfpEk3.IsEnabled = isEnabled;
            double opacity = isEnabled ? 1.0f : 0.5f;
            textBox_MfpEk3.Opacity = opacity;
            SetLabelForeground(label_AOEK3, isEnabled);
        }

        private void EnableStaPll(bool isEnabled)
        {
            radioButton_StaPll_Dis.IsEnabled = isEnabled;
            radioButton_StaPll_En.IsEnabled = isEnabled;
        }
    
        /// <summary>
        /// Both atan buttons are dimmed along with their label, the same way EnableAOEK3 treats its
        /// box.
        /// </summary>
        private void EnableSinAtan(bool isEnabled)
        {
            radioButton_Atan_Dis.IsEnabled = isEnabled;
            radioButton_Atan_En.IsEnabled = isEnabled;
            double opacity = isEnabled ? 1.0f : 0.5f;
            radioButton_Atan_Dis.Opacity = opacity;
            radioButton_Atan_En.Opacity = opacity;
            SetLabelForeground(label_SinAtan, isEnabled);
        }

        private void EnableNewSingle(bool isEnabled)
        {
            radioButton_NewSingle_Dis.IsEnabled = isEnabled;
            radioButton_NewSingle_En.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Selects the NewSingle pair; 1 means En and every other value means Dis.
        /// </summary>
        private void CheckedStaSin(byte value)
        {
            if (value == 1)
                radioButton_NewSingle_En.IsChecked = true;
            else
                radioButton_NewSingle_Dis.IsChecked = true;
        }

        /// <summary>
        /// label_EBW is disabled outright as well as recoloured, unlike the labels handled by the
        /// other helpers.
        /// </summary>
        private void EnableEBW(bool isEnabled)
        {
            textBox_EBw.IsEnabled = isEnabled;
            label_EBW.IsEnabled = isEnabled;
            double opacity = isEnabled ? 1.0f : 0.5f;
            textBox_EBw.Opacity = opacity;
            SetLabelForeground(label_EBW, isEnabled);
        }

        /// <summary>
        /// The slider's value text block is dimmed with it so the shown mode visibly follows the
        /// enable state.
        /// </summary>
        private void EnableEBWMode(bool isEnabled)
        {
            slider_EBWMode.IsEnabled = isEnabled;
            double opacity = isEnabled ? 1.0f : 0.5f;
            slider_EBWMode.Opacity = opacity;
            txtBlock_EBwMode.Opacity = opacity;
            SetLabelForeground(label_EBWMode, isEnabled);
        }
 
        private void EnableEtcEn(bool isEnabled)
        {
            radioBtn_EtcEn0.IsEnabled = isEnabled;
            radioBtn_EtcEn1.IsEnabled = isEnabled;
        }

        /// <summary>
        /// EtcEn, AmpFs, DirEn0, CurveSpdDis and AbnDis checks all map 1 to the second button and
        /// any other value to the first.
        /// </summary>
        private void CheckedEtcEn(byte value)
        {
            if (value == 1)
                radioBtn_EtcEn1.IsChecked = true;
            else
                radioBtn_EtcEn0.IsChecked = true;
        }

        private void EnableAmpFs(bool isEnabled)
        {
            radioBtn_AmpFs0.IsEnabled = isEnabled;
            radioBtn_AmpFs1.IsEnabled = isEnabled;
        }

        private void CheckedAmpFs(byte value)
        {
            if (value == 1)
                radioBtn_AmpFs1.IsChecked = true;
            else
                radioBtn_AmpFs0.IsChecked = true;
        }

        private void EnableDirInv(bool isEnabled)
        {
            radioBtn_DirInv0.IsEnabled = isEnabled;
            radioBtn_DirInv1.IsEnabled = isEnabled;
        }

        private void EnableDirEn0(bool isEnabled)
        {
            radioBtn_DirEn00.IsEnabled = isEnabled;
            radioBtn_DirEn01.IsEnabled = isEnabled;
        }

        private void CheckedDirEn0(byte value)
        {
            if (value == 1)
                radioBtn_DirEn01.IsChecked = true;
            else
                radioBtn_DirEn00.IsChecked = true;
        }

        private void EnableCurveSpdDis(bool isEnabled)
        {
            radioBtn_CurveSpdDis.IsEnabled = isEnabled;
            radioBtn_CurveSpdEn.IsEnabled = isEnabled;
        }

        private void CheckedCurveSpdDis(byte value)
        {
            if (value == 1)
                radioBtn_CurveSpdEn.IsChecked = true;
            else
                radioBtn_CurveSpdDis.IsChecked = true;
        }

        private void EnableAbnDis(bool isEnabled)
        {
            radioBtn_HallPllDis.IsEnabled = isEnabled;
            radioBtn_HallPllEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// The AbnDis value selects the HallPll pair; 1 checks radioBtn_HallPllEn.
        /// </summary>
        private void CheckedAbnDis(byte value)
        {
            if (value == 1)
                radioBtn_HallPllEn.IsChecked = true;
            else
                radioBtn_HallPllDis.IsChecked = true;
        }

        /// <summary>
        /// Every Enable* helper with a label goes through here, so enabled and disabled labels
        /// always use the same two colours.
        /// </summary>
        private void SetLabelForeground(Label label, bool isEnabled)
        {
            label.Foreground = isEnabled ? CTRL_EN_COLOR : CTRL_DIS_COLOR;
        }

        /// <summary>
        /// EBW comes back only if MfpEn is explicitly false; a null IsChecked also keeps it off.
        /// EBWMode is re-enabled regardless.
        /// </summary>
        private void radioButton_PllSmo_Dis_Checked(object sender, RoutedEventArgs e)
        {
            if (radioBtn_MfpEn.IsChecked == false)
                EnableEBW(true);
            EnableEBWMode(true);
        }

        /// <summary>
        /// EBW stays enabled while static PLL is on, matching radioButton_StaPll_En_Checked, which
        /// enables it. EBWMode is disabled in every case.
        /// </summary>
        private void radioButton_PllSmo_En_Checked(object sender, RoutedEventArgs e)
        {
            if (radioButton_StaPll_En.IsChecked != true)
                EnableEBW(false);
            EnableEBWMode(false);
        }

        /// <summary>
        /// EBW and EBWMode return only if PLL-SMO is not selected, because its Checked handler
        /// turned them off. The AOEK3 box is greyed, and the PLL-SMO and atan choices are unlocked
        /// again.
        /// </summary>
        private void radioBtn_MfpDis_Checked(object sender, RoutedEventArgs e)
        {
           
            if(radioButton_PllSmo_En.IsChecked != true)
            {
                EnableEBW(true);
                EnableEBWMode(true);
            }
            EnableAOEK3(false);
            EnablePllSmo(true);
            EnableSinAtan(true);
        }

        /// <summary>
        /// Selections are forced before their groups are locked. Setting
        /// radioButton_PllSmo_En.IsChecked raises its Checked handler if the state changes, and
        /// that handler keeps EBWMode off. Only afterwards is the group disabled, so the user
        /// cannot switch it back while MFP is on.
        /// </summary>
        private void radioBtn_MfpEn_Checked(object sender, RoutedEventArgs e)
        {
            EnableEBW(false);
            EnableEBWMode(false);
            EnableAOEK3(true);
          
            radioButton_PllSmo_En.IsChecked = true;
            EnablePllSmo(false);
            radioButton_Atan_En.IsChecked = true;
            EnableSinAtan(false);
        }

        /// <summary>
        /// Only unlocks the MFP and PLL-SMO groups; the current selections and the EBW state are
        /// left as they were.
        /// </summary>
        private void radioButton_StaPll_Dis_Checked(object sender, RoutedEventArgs e)
        {
            EnableAoEn(true);
            EnablePllSmo(true);
        }

        /// <summary>
        /// Order matters here. Checking radioBtn_MfpDis can run radioBtn_MfpDis_Checked, which
        /// re-enables the PLL-SMO group, so EnablePllSmo(false) must come last. The PllSmo_En
        /// handler that follows sees StaPll_En checked, keeps EBW enabled and disables EBWMode. A
        /// button that is already checked raises no Checked event.
        /// </summary>
        private void radioButton_StaPll_En_Checked(object sender, RoutedEventArgs e)
        {
            EnableEBW(true);
            
            radioBtn_MfpDis.IsChecked = true;
            EnableAoEn(false);
            radioButton_PllSmo_En.IsChecked = true;
            EnablePllSmo(false);
        }

        private void slider_BaseFreq_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates the slider value, e.g. 1234.7 stores 1234. Everything below reads
            // this stored word, so it must be set first.
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = (ushort)slider_BaseFreq.Value;
            // A disabled lock-speed box is overwritten with the derived value; an enabled one
            // keeps what the user typed.
            if (textBox_LockMinSpeed.IsEnabled == false)
                ShowLockMinSpeedValue();
            DisplayReverseBrakeSpeedText();

            // The slider position is kept as the table index and only the band may change. Index 5
            // reads 0.167 below 640, 20 from 640 to 1999 and 32 from 2000 up.
            byte level = GetFreqBaseLevel();
            UpdateStatisSpeedTextBlock(level, (byte)((m_byChipType == 2 && m_i16SensorMode == 1) ? slider_StaticSpeed1.Value : slider_StaticSpeed.Value));
        }

        private void ShowLockMinSpeedValue()
        {
            float hallLockSel = m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel;
            byte hallCorMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;
            float k = GetMotorSpeedBase();
            // Example: fHallLockSel 2, byHallCorMd 1 and k 15000 give 3 × 0.937 × 15000 = 42165,
            // shown as "42165".
            double value = (hallLockSel + hallCorMd) * 0.937 * k;
            textBox_LockMinSpeed.Text = value.ToString("0");
        }

        private float GetMotorSpeedBase()
        {
            ushort freqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            byte jiDuiShu = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            // This is integer division, so the quotient is truncated before it becomes float: 60 ×
            // 1000 / 7 gives 8571. A byJiDuiShu of 0 throws DivideByZeroException here.
            float k = ((60 * freqBase)/ jiDuiShu);
            return k;
        }

        /// <summary>
        /// Band 0 is below 640, band 1 is 640..1999 and band 2 is 2000 and up; e.g. 639 → 0, 640 →
        /// 1, 2000 → 2.
        /// </summary>
        private byte GetFreqBaseLevel()
        {
            int operatingLevel = 0;
            if(m_sMotorParamCfg.m_sFocParamCfg.wFreqBase < 2000)
            {
                if(m_sMotorParamCfg.m_sFocParamCfg.wFreqBase < 640)
                    operatingLevel = 0;
                else
                    operatingLevel = 1;
            }
            else
                operatingLevel = 2;
            return (byte)operatingLevel;
        }

        /// <summary>
        /// Reverse lookup: finds where a shown static-speed value sits in the table for the band
        /// and moves the active slider there. Level 1 uses the table named High, level 2 the one
        /// named Mid, and 0 or any other level the Low one.
        /// </summary>
        private void UpdateStatisSpeedSliderValue(byte level, double textBlockValue)
        {
            double index = 0;

            // The tables are rebuilt on each call and must stay entry-for-entry identical, in the
            // same order, to those in UpdateStatisSpeedTextBlock, or slider positions and labels
            // stop matching.
            DoubleCollection HighLevelCustomizedValues = new DoubleCollection();
            HighLevelCustomizedValues.Add(1);HighLevelCustomizedValues.Add(2);
            HighLevelCustomizedValues.Add(4);HighLevelCustomizedValues.Add(8);
            HighLevelCustomizedValues.Add(16);HighLevelCustomizedValues.Add(20);
            HighLevelCustomizedValues.Add(24);HighLevelCustomizedValues.Add(28);
        
            DoubleCollection MidLevelCustomizedValues = new DoubleCollection();
            MidLevelCustomizedValues.Add(1);MidLevelCustomizedValues.Add(2);
            MidLevelCustomizedValues.Add(4);MidLevelCustomizedValues.Add(8);
            MidLevelCustomizedValues.Add(16);MidLevelCustomizedValues.Add(32);
            MidLevelCustomizedValues.Add(64);MidLevelCustomizedValues.Add(100);

            // This table is not ascending: entries 5..7 are fractions, so slider order is not
            // value order.
            DoubleCollection LowLevelCustomizedValues = new DoubleCollection();
            LowLevelCustomizedValues.Add(1 );LowLevelCustomizedValues.Add(2);
            LowLevelCustomizedValues.Add(4);LowLevelCustomizedValues.Add(8);
            LowLevelCustomizedValues.Add(16);LowLevelCustomizedValues.Add(0.167);
            LowLevelCustomizedValues.Add(0.25);LowLevelCustomizedValues.Add(0.5);
            
            switch(level)
            {
                case 1:
                    // IndexOf needs an exact double match, so a value absent from the table yields
                    // -1. Example: level 2 with 32 gives index 5.
                    index = HighLevelCustomizedValues.IndexOf(textBlockValue);
                    break;
                case 2:
                    index = MidLevelCustomizedValues.IndexOf(textBlockValue);
                    break;
                default:
                    index = LowLevelCustomizedValues.IndexOf(textBlockValue);
                    break;
            }
            // Chip type 2 with sensor mode 1 uses the second slider/text pair; every other
            // combination uses the first, as in the two methods around this one.
            if(m_byChipType == 2 &&
               m_i16SensorMode == 1)
                slider_StaticSpeed1.Value = index;
            else
                slider_StaticSpeed.Value = index;
        }
        /// <summary>
        /// Forward lookup: turns a slider index 0..7 into the value shown for the band. The tables
        /// are the same eight-entry lists as in UpdateStatisSpeedSliderValue.
        /// </summary>
        private void UpdateStatisSpeedTextBlock(byte level, byte index)
        {
            double value = 0;

            DoubleCollection HighLevelCustomizedValues = new DoubleCollection();
            HighLevelCustomizedValues.Add(1);HighLevelCustomizedValues.Add(2);
            HighLevelCustomizedValues.Add(4);HighLevelCustomizedValues.Add(8);
            HighLevelCustomizedValues.Add(16);HighLevelCustomizedValues.Add(20);
            HighLevelCustomizedValues.Add(24);HighLevelCustomizedValues.Add(28);

            DoubleCollection MidLevelCustomizedValues = new DoubleCollection();
            MidLevelCustomizedValues.Add(1);MidLevelCustomizedValues.Add(2);
            MidLevelCustomizedValues.Add(4);MidLevelCustomizedValues.Add(8);
            MidLevelCustomizedValues.Add(16);MidLevelCustomizedValues.Add(32);
            MidLevelCustomizedValues.Add(64);MidLevelCustomizedValues.Add(100);

            DoubleCollection LowLevelCustomizedValues = new DoubleCollection();
            LowLevelCustomizedValues.Add(1 );LowLevelCustomizedValues.Add(2);
            LowLevelCustomizedValues.Add(4);LowLevelCustomizedValues.Add(8);
            LowLevelCustomizedValues.Add(16);LowLevelCustomizedValues.Add(0.167);
            LowLevelCustomizedValues.Add(0.25);LowLevelCustomizedValues.Add(0.5);

            switch(level)
            {
                case 1:
                    // An index above 7 is outside all three tables; the callers pass a slider
                    // value cast to byte, so the slider range must keep it within 0..7.
                    value = HighLevelCustomizedValues[(int)index];
                    break;
                case 2:
                    value = MidLevelCustomizedValues[(int)index];
                    break;
                default:
                    value = LowLevelCustomizedValues[(int)index];
                    break;
            }

            if(m_byChipType == 2 &&
               m_i16SensorMode == 1)
            {
                // value.ToString() uses the current culture and prints without a fixed format,
                // e.g. 0.167 or 100.
                textBlock_StaticSpeed1.Text = value.ToString();
            }
            else
                textBlock_StaticSpeed.Text = value.ToString();
        }

        private void slider_ReverseBrakeSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates a fractional slider value; the stored byte is then shown by
            // DisplayReverseBrakeSpeedText, which the base-frequency handler also calls.
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed.Value;
           DisplayReverseBrakeSpeedText();
        }
        #endregion
        #endregion
    }
}
#pragma warning restore 1591
