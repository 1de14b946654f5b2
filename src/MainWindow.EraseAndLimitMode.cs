/*
 * Defines the values that are pushed to the status bar, plus the main window's handlers for motor
 * configuration settings, chip erase, and limit-mode selection. Most handlers copy a radio, check
 * box or slider state into a field of m_sMotorParamCfg and then refresh the dependent displays.
 * Erase runs in this order: connection check, client ID check, clearing eFuse status, ChipErase's
 * register pass-through calls, and finally a rebuilt status bar. The four limit-mode handlers and
 * the LcpDa slider share one set of controls. Each one forces the controls into the combination
 * its mode needs, or restores them and recomputes the other modes' check states.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives; //StatusBar
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Shell;

using Microsoft.Win32;

namespace TelviLix
{
    /// <summary>
    /// Carries one result to UpdateStatusBar, which turns each field into a status bar element.
    /// btn_Erase_Click fills every field before passing it in.
    /// </summary>
    public class StatusBarInfo
    {
        public string DeviceStatus = "Unknow";
        public string Time = "0:0:0";
        /// <summary>
        /// The default light is red, so an instance that is never filled in shows a failure colour.
        /// </summary>
        public Brush StatusLight = Brushes.Red;
        public string MotorStatus = "Unknow";
        /// <summary>
        /// Read as a percentage: it is the animation target for a ProgressBar with the default 0 to
        /// 100 range, and it is shown with a "%" suffix in the tooltip.
        /// </summary>
        public double Progress = 0f;
    };

    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Shows the reverse brake setting as a frequency: ((level + 1) / 16) * (wFreqBase / 4).
        /// For example, level 7 with wFreqBase 400 gives 8/16 * 100 = 50, shown as "50Hz". Level 15
        /// is shown as "Brake" instead.
        /// </summary>
        private void DisplayReverseBrakeSpeedText()
        {
            float CrtRevBrakeSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            float CrtFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            // CrtRevBrakeSpeed and CrtFreqBase are floats, so both divisions keep their fractions
            // rather than truncating as integer division would.
            double dbCrtRevBrakeTime = ((CrtRevBrakeSpeed + 1) / 16.0f) * (CrtFreqBase / 4.0);

            if (15 == CrtRevBrakeSpeed)
            {
                // Chip type 2 in sensor mode 1 has its own text block. Every other combination
                // writes to textBlock_ReverseBrakeSpeed.
                if ((2 == m_byChipType) && (1 == m_i16SensorMode))
                    textBlock_ReverseBrakeSpeed1.Text = "Brake";
                else
                    textBlock_ReverseBrakeSpeed.Text = "Brake";
            }
            else
            {
                // The result is rounded to two decimals before display, so 12.345 shows as
                // "12.35Hz" or "12.34Hz" depending on the rounding mode.
                if ((2 == m_byChipType) && (1 == m_i16SensorMode))
                    textBlock_ReverseBrakeSpeed1.Text = Math.Round(dbCrtRevBrakeTime, 2).ToString() + "Hz";
                else
                    textBlock_ReverseBrakeSpeed.Text = Math.Round(dbCrtRevBrakeTime, 2).ToString() + "Hz";
            }
        }

        private void slider_StaticSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte byFreqLevel, byStatisSpeedLevel;

            byFreqLevel = GetFreqBaseLevel();

            // The cast to byte drops any fractional part of the slider value, so 12.9 becomes
            // level 12.
            byStatisSpeedLevel = (byte)(slider_StaticSpeed.Value);

            // The text depends on both the frequency base level and the speed level, so the
            // frequency base is read again on every slider change.
            UpdateStatisSpeedTextBlock(byFreqLevel, byStatisSpeedLevel);
        }

        /// <summary>
        /// Selects hall correction mode 0. The lock minimum speed is recalculated only while its
        /// text box is disabled. When the box is enabled, the displayed value is left untouched.
        /// </summary>
        private void radioBtn_HallCorMdDis_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 0;

            if(!(textBox_LockMinSpeed.IsEnabled))
                ShowLockMinSpeedValue();
        }

        /// <summary>
        /// Same as the disable handler, but with hall correction mode 1.
        /// </summary>
        private void radioBtn_HallCorMdEn_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 1;

            if(!(textBox_LockMinSpeed.IsEnabled))
                ShowLockMinSpeedValue();
        }

        /// <summary>
        /// Check box handlers that keep m_bIsFaultStop in step with the box.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            m_bIsFaultStop = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bIsFaultStop = false;
        }

        /// <summary>
        /// The local flags invert the radio state: a hall's flag is 0 when its reverse-enable radio
        /// is checked. A null IsChecked counts as not checked, so its flag is 1.
        /// </summary>
        private void HandleAbnDisDisplay()
        {
            int Hall0RevDis, Hall1RevDis, Hall2RevDis;

            Hall0RevDis = (radioBtn_Hall0RevEn.IsChecked == true) ? 0 : 1;
            Hall1RevDis = (radioBtn_Hall1RevEn.IsChecked == true) ? 0 : 1;
            Hall2RevDis = (radioBtn_Hall2RevEn.IsChecked == true) ? 0 : 1;

            // If any of the three halls has reverse enabled, option 0x01 is forced and the
            // controls are locked. Only when all three are disabled are the controls unlocked
            // again.
            if ((Hall0RevDis == 0)
                  || (Hall1RevDis == 0)
                     || (Hall2RevDis == 0))
            {
                // The option is selected before the controls are disabled, so the locked controls
                // show the forced choice.
                CheckedAbnDis(0x01);
                EnableAbnDis(false);
            }
            else
            {
                EnableAbnDis(true);
            }
        }
        /// <summary>
        /// All six hall radio handlers call the same routine, which reads all three groups. The
        /// result therefore never depends on which radio fired.
        /// </summary>
        private void radioBtn_Hall0RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall0RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall1RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }
        
        private void radioBtn_Hall1RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall2RevDis_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        private void radioBtn_Hall2RevEn_Checked(object sender, RoutedEventArgs e)
        {
            HandleAbnDisDisplay();
        }

        /// <summary>
        /// The byVRefSel codes are not in voltage order: 45V is 0, 50V is 1, 30V is 2 and 40V is 3.
        /// The OVP and UVP texts and the OCP DA check are refreshed after the code is stored, so
        /// they see the new selection.
        /// </summary>
        private void radioBtn_45V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 0;
            ShowOvpThrText();
            ShowUvpThrText();
            CheckOcpDaInputValid();
        }

        private void radioBtn_50V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 1;
            ShowOvpThrText();
            ShowUvpThrText();
            CheckOcpDaInputValid();
        }

        private void radioBtn_30V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 2;
            ShowOvpThrText();
            ShowUvpThrText();
            CheckOcpDaInputValid();
        }

        private void radioBtn_40V_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 3;
            ShowOvpThrText();
            ShowUvpThrText();
            CheckOcpDaInputValid();
        }

        /// <summary>
        /// Check box handlers that copy the state into m_isExitMsgBoxAuto.
        /// </summary>
        private void checkBox_AutoExitMsgBox_Checked(object sender, RoutedEventArgs e)
        {
            m_isExitMsgBoxAuto = true;
        }

        private void checkBox_AutoExitMsgBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_isExitMsgBoxAuto = false;
        }

        private void slider_SpdCtrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Erases the chip and reports the outcome in two places: the ellipse_Verify colour, and a
        /// rebuilt status bar with an elapsed time.
        /// </summary>
        private void btn_Erase_Click(object sender, RoutedEventArgs e)
        {
            int return_ID = 0;
            StatusBarInfo info;
            bool bClientIDDisabled = true;

            // An enabled btn_ReadID is taken to mean a device is connected. Without one, the
            // method warns and does nothing else.
            if (!btn_ReadID.IsEnabled)
            {
                MessageBox.Show("Please connect device.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // If VerifyClientID returns false, the method returns without erasing and without
            // touching the status display.
            bClientIDDisabled = VerifyClientID();
            if (!bClientIDDisabled)
            {
                return;
            }

            ClearWriteEfuseStatus();

            // dtBeginTime is taken just before ChipErase, so the reported time covers the erase
            // call alone. TimeSpan.ToString gives a form such as "00:00:01.2345678".
            dtBeginTime = System.DateTime.Now;
            return_ID = ChipErase();

            // ChipErase returns 0 on success, and 1 or 2 on its two failure paths. Every non-zero
            // value takes the red branch.
            if (return_ID == 0)
                {
                ellipse_Verify.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)0x00, (byte)0xFF, (byte)(0x00)));

                info = new StatusBarInfo();
                info.DeviceStatus = "Erase";
                info.Time = (DateTime.Now - dtBeginTime).ToString();
                info.StatusLight = Brushes.Green;
                info.MotorStatus = "Success";
                // Success reports a full bar.
                info.Progress = 100;

                UpdateStatusBar(info);
            }
            else
            {
                ellipse_Verify.Fill = Brushes.Red;

                info = new StatusBarInfo();
                info.DeviceStatus = "Erase";
                info.Time = (DateTime.Now - dtBeginTime).ToString();
                info.StatusLight = Brushes.Red;
                info.MotorStatus = "Fail";
                // Failure reports a half bar with a red light, whichever failure code came back.
                info.Progress = 50;

                UpdateStatusBar(info);
            }
        }

        /// <summary>
        /// Stops the motor, then issues register pass-through calls. Returns 0 on success, 1 if
        /// stopping the motor fails, and 2 if the final erase command fails.
        /// </summary>
        private int ChipErase()
        {
            int i32Ret = 0;
            bool bRet = false;
            byte byRegOptype = 0x00, byCmdType = 0x00, byDataTemp = 0x00;
            UInt16 u16WriteData;
            
            DllDebuggerAPI.S_PreReg sRegOpCfg = new DllDebuggerAPI.S_PreReg();

            SurspendReadThread();

            // The motor must stop before any register access. If it does not, the method returns 1
            // with no register traffic and no message box.
            i32Ret = StopMotorFlow();
            if (i32Ret != 0)
                return 1;

            u16WriteData = 110;

            // The arrays hold 384 entries, but byRegisterNum is 1, so only index 0 is used by
            // these calls.
            sRegOpCfg.adwRegAdd = new UInt32[384];
            sRegOpCfg.adwRegVal = new UInt32[384];

            byRegOptype = 0x02;
            byCmdType = 0x01;

            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byCmdType, byRegOptype);
            sRegOpCfg.byRegisterNum = 0x1;
            sRegOpCfg.adwRegAdd[0] = 0xF4;
            sRegOpCfg.adwRegVal[0] = 0x00;

            // A first argument of 0 fills adwRegVal[0] from register 0xF4, and the next line reads
            // that value back.
            i32Ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sRegOpCfg);
            
            byDataTemp = (byte)sRegOpCfg.adwRegVal[0];
            // Bit 0x20 decides whether the byte is sent back unchanged with a first argument of 1.
            // For example, reading 0x25 gives 0x25 & 0x20 = 0x20, so 0x25 is written. Reading 0x05
            // skips the write.
            if((byDataTemp & 0x20) == 0x20)
            {
                byRegOptype = 0x02;
                byCmdType = 0x01;

                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byCmdType, byRegOptype);
                sRegOpCfg.byRegisterNum = 0x1;
                sRegOpCfg.adwRegAdd[0] = 0xF4;
                sRegOpCfg.adwRegVal[0] = byDataTemp;

                i32Ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sRegOpCfg);
            }
            
            // sRegOpCfg is reused here, so byRegisterNum is still 1 from the earlier setup and
            // only entry 0 is sent.
            byRegOptype = 0x05;
            byCmdType = 0x28;
            
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byCmdType, byRegOptype);
            
            sRegOpCfg.adwRegAdd[0] = 0x00;
            // The value 110 is placed at address 0 for the final command.
            sRegOpCfg.adwRegVal[0] = u16WriteData;
                
            i32Ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x01, ref sRegOpCfg);
            
            // Only this last call's result decides success. Status codes from the earlier
            // pass-through calls and from DLL_GPLB32SetOptType are not checked.
            if (i32Ret != 0)
            {
                MessageBox.Show("chip erase flash Fail...");
                return 2;
            }
            return i32Ret;
        }

        /// <summary>
        /// Rebuilds the status bar from scratch on each call, so earlier results never accumulate.
        /// The order of items is: device text, elapsed time, a 12x12 light, motor status, then the
        /// progress bar. Refresh runs after all items are added.
        /// </summary>
        private void UpdateStatusBar(StatusBarInfo info)
        {
            statusBar1.Items.Clear();

            TextBlock device = new TextBlock();
            device.Text = "Device: " + info.DeviceStatus;
            statusBar1.Items.Add(device);

            TextBlock time = new TextBlock();
            time.Text = "Elaps Time: " + info.Time;
            time.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(time);

            Ellipse statusResult = new Ellipse();
            statusResult.Width = 12;
            statusResult.Height = 12;
            statusResult.Fill = info.StatusLight;
            statusResult.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(statusResult);

            TextBlock motorStatus = new TextBlock();
            motorStatus.Text = info.MotorStatus;
            statusBar1.Items.Add(motorStatus);

            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            // The DoubleAnimation is given only a target value. Each new ProgressBar starts at 0,
            // so the bar animates from 0 to info.Progress over one second on every call.
            DoubleAnimation doubleanimation = new DoubleAnimation(info.Progress, duration);
            // With DeviceStatus "Erase" and Progress 100, the tooltip reads "Erase: 100%".
            ToolTip tip = new ToolTip() { Content = info.DeviceStatus + ": " + info.Progress + "%" };
            ProgressBar progress = new ProgressBar();
            progress.Width = 480;
            progress.Height = 20;
            progress.ToolTip = tip;
            progress.Margin = new Thickness(20, 0, 0, 0);
            progress.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);

            statusBar1.Items.Add(progress);

            statusBar1.Items.Refresh();
        }

        /// <summary>
        /// Stores the slider's byte value as byLcpDa, echoes it in the text box, and shows the
        /// converted voltage. It then recomputes the LimitMod3 and LimitMod4 check states from the
        /// current controls. In sensor modes other than 0 and 2, those radios are left as they are.
        /// </summary>
        private void slider_LcpDa_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var convertValue = (byte)slider_LcpDa.Value;

            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = convertValue;
            textBox_LcpDa.Text = Convert.ToString(convertValue);
            label_LcpDaCalcul.Content = "" + Convert.ToString(CalculateLcpDaVolt(convertValue)) + " V";
            if(m_i16SensorMode == 2)
            {
                // In sensor mode 2, LimitMod3 needs: control mode index not 3, IripRe1 checked, a
                // non-zero LimitITrip, ItripSrc0 checked, and LcpDa exactly 63. Any other
                // combination unchecks it.
                if(!(comboBox_ContrlMode.SelectedIndex == 3) && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 
                       && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
                // LimitMod4 needs control mode index 3 and at least one of the two speed control
                // combos away from index 0. It also needs IripRe1 checked, a non-zero LimitITrip,
                // ItripSrc0 checked, and LcpDa exactly 0.
                if((comboBox_ContrlMode.SelectedIndex == 3) && (comboBox_SpdCtrlMD2.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0) 
                       && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 
                           && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod4.IsChecked = true;
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
            else if(m_i16SensorMode == 0)
            {
                // Sensor mode 0 uses a different LimitMod3 rule from mode 2: it needs ItripSrc1
                // and LcpDa 0, instead of ItripSrc0 and 63.
                if(!(comboBox_ContrlMode.SelectedIndex == 3) && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 
                       && radioBtn_ItripSrc1.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
                // The LimitMod4 rule is the same as in sensor mode 2. The combo order in the test
                // differs, but the result does not.
                if((comboBox_ContrlMode.SelectedIndex == 3) && (comboBox_SpdCtrlMD.SelectedIndex != 0 || comboBox_SpdCtrlMD2.SelectedIndex != 0) 
                       && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 
                            && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                    radioBtn_LimitMod4.IsChecked = true;
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
        }

        /// <summary>
        /// Limit mode 1 requires hall SV mode enabled and forces it on. It then sets ITripRe to 0
        /// and ItripSrc to 1, both on screen and in the config, and pins LimitITrip at 0 with its
        /// controls disabled.
        /// </summary>
        private void radioBtn_LimitMod1_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 1;
            if(radioBtn_HallSvMdEn.IsChecked == false)
            {
                radioBtn_HallSvMdEn.IsChecked = true;
            }
            // After the force above, this branch is skipped only if HallSvMdEn's IsChecked is
            // still not true. A null state is one such case, because the == false test above does
            // not catch it.
            if(radioBtn_HallSvMdEn.IsChecked == true)
            {
                radioBtn_IripRe0.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 0;
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;
                label_LimitITripCalcul.IsEnabled = false;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                radioBtn_LimitMod1.IsChecked = true;
            }
            else
            {
                // The rejection path unchecks mode 1, restores ITripRe 1 and ItripSrc 1, and
                // unlocks LimitITrip. It then recomputes modes 3 and 2 from the restored controls.
                MessageBox.Show("hall__sv__md:SVPWM?", "Error", MessageBoxButton.OK,
                                    MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                radioBtn_LimitMod1.IsChecked = false;
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                slider_LimitITrip.IsEnabled = true;
                textBox_LimitITrip.IsEnabled = true;
                label_LimitITripCalcul.IsEnabled = true;
                if(radioBtn_HallSvMdDis.IsChecked == true 
                       && radioBtn_IripRe1.IsChecked == true 
                           && radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value != 0 
                               && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
                if(radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD.SelectedIndex == 0 || comboBox_SpdCtrlMD1.SelectedIndex == 0) 
                       && radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value == 0 
                           && radioBtn_IripRe1.IsChecked == true)
                    radioBtn_LimitMod2.IsChecked = true;
                else
                    radioBtn_LimitMod2.IsChecked = false;
            }
        }

        /// <summary>
        /// Limit mode 2 needs hall SV mode enabled and both speed control combos at index 0, and
        /// forces all three. It then sets ITripRe 1 and ItripSrc 0, and pins LimitITrip at 0 with
        /// its controls disabled.
        /// </summary>
        private void radioBtn_LimitMod2_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 2;
            if(radioBtn_HallSvMdEn.IsChecked == false || !(comboBox_SpdCtrlMD1.SelectedIndex == 0 && comboBox_SpdCtrlMD.SelectedIndex == 0))
            {
                radioBtn_HallSvMdEn.IsChecked = true;
                comboBox_SpdCtrlMD1.SelectedIndex = 0;
                comboBox_SpdCtrlMD.SelectedIndex = 0;
            }
            // The force sets both combos to 0, but this test needs only one of them at 0. It is
            // weaker than the condition that triggered the force.
            if(radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0))
            {
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc0.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;
                label_LimitITripCalcul.IsEnabled = false;
                radioBtn_LimitMod2.IsChecked = true;
            }
            else
            {
                // The rejection path restores ITripRe 1 and ItripSrc 1, unlocks LimitITrip, and
                // recomputes modes 3 and 1 from the restored controls.
                string str = "hall__sv__md:SVPWM?\r\n";
                string str1 = "SpdCtrlMode:Analog?\r\n";
                MessageBox.Show("" + str +  str1, "Error", MessageBoxButton.OK,
                                    MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                radioBtn_LimitMod2.IsChecked = false;
                radioBtn_IripRe1.IsChecked = true;
                m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                radioBtn_ItripSrc1.IsChecked = true;
                m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                slider_LimitITrip.IsEnabled = true;
                textBox_LimitITrip.IsEnabled = true;
                label_LimitITripCalcul.IsEnabled = true;
                if(radioBtn_HallSvMdDis.IsChecked == true 
                       && radioBtn_IripRe1.IsChecked == true 
                            && radioBtn_ItripSrc0.IsChecked == true  && slider_LimitITrip.Value != 0 
                                && slider_LcpDa.Value == 63)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
                if(radioBtn_HallSvMdEn.IsChecked == true 
                       && radioBtn_IripRe0.IsChecked == true && slider_LimitITrip.Value == 0 
                           && radioBtn_ItripSrc1.IsChecked == true)
                    radioBtn_LimitMod1.IsChecked = true;
                else
                    radioBtn_LimitMod1.IsChecked = false;
            }
        }

        /// <summary>
        /// Limit mode 3 needs a non-zero LimitITrip. In sensor mode 2 it also needs a control mode
        /// other than index 3. In other sensor modes it needs hall SV mode disabled. Once accepted,
        /// it sets ITripRe 1 and ItripSrc 0, and pins LcpDa at 63 with its controls disabled.
        /// </summary>
        private void radioBtn_LimitMod3_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 3;
            if(m_i16SensorMode == 2)
            {
                // Either unmet condition is fixed up by setting LimitITrip to 1 and control mode
                // index to 1. This lets the acceptance test below pass on the first selection.
                if(slider_LimitITrip.Value == 0 || comboBox_ContrlMode.SelectedIndex == 3)
                {
                    slider_LimitITrip.Value = 1;
                    comboBox_ContrlMode.SelectedIndex = 1;
                }
                if(slider_LimitITrip.Value != 0 && !(comboBox_ContrlMode.SelectedIndex == 3))
                {
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc0.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    label_LcpDa.IsEnabled = false;
                    slider_LcpDa.Value = 63;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                {
                    // The rejection path sets LimitITrip to 1 and then to 0, so 0 is the value
                    // left. LcpDa is unlocked, and LimitMod4 is recomputed from the values just
                    // assigned.
                    string str = "ControlMode:Not PowerLoop!\r\n";
                    string str1 = "Slider LimitITrip value cannot be 0!\r\n";
                    MessageBox.Show("" + str +  str1, "Error", MessageBoxButton.OK,
                                        MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    slider_LimitITrip.Value = 1;
                    radioBtn_LimitMod3.IsChecked = false;
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc1.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;
                    slider_LimitITrip.Value = 0;
                    if((comboBox_ContrlMode.SelectedIndex == 3) && (comboBox_SpdCtrlMD1.SelectedIndex != 0  || comboBox_SpdCtrlMD.SelectedIndex != 0 || comboBox_SpdCtrlMD2.SelectedIndex != 0) 
                           && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 
                               && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
                        radioBtn_LimitMod4.IsChecked = true;
                    else
                        radioBtn_LimitMod4.IsChecked = false;
                }
            }
            else
            {
                // Outside sensor mode 2, the fix-up forces hall SV mode disabled and LimitITrip to
                // 1 before the acceptance test.
                if(radioBtn_HallSvMdDis.IsChecked == false || slider_LimitITrip.Value == 0)
                {
                    radioBtn_HallSvMdDis.IsChecked = true;
                    slider_LimitITrip.Value = 1;
                }
                if(radioBtn_HallSvMdDis.IsChecked == true && slider_LimitITrip.Value != 0)
                {
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc0.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    label_LcpDa.IsEnabled = false;
                    slider_LcpDa.Value = 63;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                {
                    // The rejection path leaves LimitITrip at 0 and LcpDa unlocked, then
                    // recomputes modes 1 and 2 from the restored radios.
                    string str = "hall__sv__md:FOC?\r\n";
                    string str1 = "Slider LimitITrip value cannot be 0!\r\n";
                    MessageBox.Show("" + str +  str1, "Error", MessageBoxButton.OK,
                                        MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    radioBtn_LimitMod3.IsChecked = false;
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    radioBtn_ItripSrc1.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;
                    slider_LimitITrip.Value = 0;
                    if(radioBtn_HallSvMdEn.IsChecked == true
                           && radioBtn_IripRe0.IsChecked == true && slider_LimitITrip.Value == 0 && radioBtn_ItripSrc1.IsChecked == true)
                        radioBtn_LimitMod1.IsChecked = true;
                    else
                        radioBtn_LimitMod1.IsChecked = false;
                     if(radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0) 
                            && radioBtn_IripRe1.IsChecked == true && radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value == 0)
                        radioBtn_LimitMod2.IsChecked = true;
                    else
                        radioBtn_LimitMod2.IsChecked = false;
               }
            }
             
            // Marks the routed Checked event as handled, so it does not keep routing to handlers
            // on the parent elements.
            e.Handled = true;
        }
    }
}
