/*
 * Window event handlers that copy control selections into the motor configuration
 * (m_sMotorParamCfg, and m_paramClass for a few values) and keep the four limit-mode radio buttons
 * consistent with the other settings. Most handlers store a selected index or slider value and may
 * refresh a display. The limit-mode handlers read and rewrite controls such as control mode,
 * speed-control mode, ITrip source and re-enable, LimitITrip and LcpDa. They then check or uncheck
 * the limit modes that the resulting combination matches. What is allowed depends on the shared
 * fields m_i16SensorMode and m_byChipType, and m_byCircuitType also selects which fixed-parameter
 * routine runs.
 */
using TelviLix;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Limit mode 4 is stored in the configuration before anything is validated. All the
        /// following work happens only for sensor modes 0 and 2; in other sensor modes, only the
        /// stored value changes.
        /// </summary>
        private void radioBtn_LimitMod4_Checked(object sender, RoutedEventArgs e)
        {
            //判断是否符合限功率的条件
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 4;
            if (m_i16SensorMode == 0 || m_i16SensorMode == 2)
            {
                // The first test requires both speed-control boxes to be non-zero. If any
                // requirement fails, control mode 3, both speed-control indices 1 and LimitITrip 1
                // are forced, so a user who picks mode 4 gets a valid power-loop setup instead of
                // a refusal.
                if (comboBox_ContrlMode.SelectedIndex == 3 && comboBox_SpdCtrlMD2.SelectedIndex != 0 && comboBox_SpdCtrlMD.SelectedIndex != 0 && slider_LimitITrip.Value != 0)
                {

                }
                else
                {
                    comboBox_ContrlMode.SelectedIndex = 3;
                    comboBox_SpdCtrlMD2.SelectedIndex = 1;
                    comboBox_SpdCtrlMD.SelectedIndex = 1;
                    slider_LimitITrip.Value = 1;
                }
                // The second test is looser than the first, needing only one non-zero
                // speed-control box, and it is run on the values now in place. The error branch is
                // reached only if those values still fail it.
                if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD2.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0) && slider_LimitITrip.Value != 0)
                {
                    // Mode 4 pairs ITrip re-enable 1 with ITrip source 0. LcpDa is zeroed and
                    // locked, which is the LcpDa of 0 that the mode-4 check in
                    // comboBox_SpdCtrlMD2_SelectionChanged looks for.
                    radioBtn_IripRe1.IsChecked = true;

                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;

                    radioBtn_ItripSrc0.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    label_LcpDa.IsEnabled = false;
                    slider_LcpDa.Value = 0;
                    slider_LcpDa.IsEnabled = false;
                    textBox_LcpDa.IsEnabled = false;
                    label_LcpDaCalcul.IsEnabled = false;

                    // Re-asserts the checked state after the preceding control changes.
                    radioBtn_LimitMod4.IsChecked = true;
                }
                else
                {
                    string message0 = "ContrlMode:PowerLoop?\r\n";
                    string message1 = "SpdCtrlMode:Not Analog?\r\n";
                    string message2 = "Slider LimitITrip value cannot be 0!\r\n";
                    // The three lines list every requirement, not only the one that failed.
                    MessageBox.Show(message0 + message1 + message2, "Error"
                                     , MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK,
                                     MessageBoxOptions.ServiceNotification);
                    // Rolls back to the non-limiting setup: ITrip source 1, re-enable 1, LcpDa
                    // unlocked and LimitITrip 0.
                    radioBtn_LimitMod4.IsChecked = false;
                    radioBtn_ItripSrc1.IsChecked = true;
                    m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;

                    label_LcpDa.IsEnabled = true;
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    label_LcpDaCalcul.IsEnabled = true;

                    slider_LimitITrip.Value = 0;

                    // Mode 3 is recomputed from the current controls. Sensor mode 2 requires the
                    // control mode not to be 3, while the other reachable sensor mode requires the
                    // hall service mode disabled button instead. With LimitITrip just set to 0,
                    // the LimitITrip condition fails unless something else changes the slider.
                    if (m_i16SensorMode == 2)
                    {
                        if (radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63 &&
                            radioBtn_ItripSrc0.IsChecked == true && comboBox_ContrlMode.SelectedIndex != 3)
                            radioBtn_LimitMod3.IsChecked = true;
                        else
                            radioBtn_LimitMod3.IsChecked = false;

                    }
                    else
                    {
                        if (radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63 &&
                          radioBtn_ItripSrc0.IsChecked == true && radioBtn_HallSvMdDis.IsChecked == true)
                            radioBtn_LimitMod3.IsChecked = true;
                        else
                            radioBtn_LimitMod3.IsChecked = false;
                    }

                }

            }

        }

        /// <summary>
        /// Both branches refresh the XON and XMax text blocks the same way. Speed-control index 0
        /// shows the unit "V" and any other index shows "%". The stored field bySpdCtrlMd is the
        /// same one that comboBox_SpdCtrlMD2_SelectionChanged writes.
        /// </summary>
        private void comboBox_SpdCtrlMD1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)comboBox_SpdCtrlMD1.SelectedIndex;


            byte byIndex = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            HandleSpdCtrlShow(byIndex);
            if (0 == byIndex)
            {
                UInt16 tResult_Xon = (UInt16)slider_XON.Value;
                UInt16 tResult_Xmax = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, tResult_Xon, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, tResult_Xmax, 50, 64, true);
                label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                UInt16 tResult_Xon = (UInt16)slider_XON.Value;
                UInt16 tResult_Xmax = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, tResult_Xon, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, tResult_Xmax, 50, 64, true);
                label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }
            // In sensor mode 1, the limit modes are derived rather than chosen. Mode 1 needs hall
            // service mode enabled, re-enable 0, LimitITrip 0 and source 1. Mode 2 needs hall
            // service mode enabled, re-enable 1, source 0 and LimitITrip 0. Mode 3 needs hall
            // service mode disabled, re-enable 1, source 0, a non-zero LimitITrip and LcpDa
            // exactly 63.
            if (m_i16SensorMode == 1)
            {
                if (radioBtn_HallSvMdEn.IsChecked == true && radioBtn_IripRe0.IsChecked == true && slider_LimitITrip.Value == 0 &&
                    radioBtn_ItripSrc1.IsChecked == true)
                    radioBtn_LimitMod1.IsChecked = true;
                else
                    radioBtn_LimitMod1.IsChecked = false;
                // Either speed-control box at index 0 is enough here. For example, SpdCtrlMD1 at 0
                // and SpdCtrlMD at 2 still allow mode 2.
                if (radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0) && radioBtn_IripRe1.IsChecked == true &&
                    radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value == 0)
                    radioBtn_LimitMod2.IsChecked = true;
                else
                    radioBtn_LimitMod2.IsChecked = false;
                if (radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63 &&
                    radioBtn_ItripSrc0.IsChecked == true && radioBtn_HallSvMdDis.IsChecked == true)
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
            }
        }

        /// <summary>
        /// Writes the same byStartClk field as comboBox_StartClk2_SelectionChanged, so the most
        /// recent change from either box wins.
        /// </summary>
        private void comboBox_StartClk1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk1.SelectedIndex;
        }

        /// <summary>
        /// Restricts the RSD mode choice according to the hall mode index, but stores no
        /// configuration field itself. A hall index of -1 casts to 255 and matches no branch, so
        /// any RSD choice is then kept.
        /// </summary>
        private void comboBox_RSDMode1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox_Test = sender as ComboBox;
            byte byIndex = (byte)comboBox_HallMd.SelectedIndex;
            // Hall indices 1, 5 and 7 allow only RSD index 1, and the choice is corrected without
            // a message.
            if (byIndex == 1 || byIndex == 5 || byIndex == 7)
            {
                if (comboBox_Test.SelectedIndex != 1)
                {
                    // Setting SelectedIndex raises SelectionChanged again for this box. When this
                    // handler is attached to it, the second pass finds an allowed index and makes
                    // no further change.
                    comboBox_Test.SelectedIndex = 1;
                }
            }
            else if (byIndex == 3)
            {
                if (comboBox_Test.SelectedIndex != 1 && comboBox_Test.SelectedIndex != 3)
                {
                    // The message names the item at the stored byRsdMode index, not the index the
                    // user just selected.
                    string message = "If hall_md equals 0, RSD Mode can only choose \"RSD1\" / \"RSD2\" / \"RSD3\" selection. But now RSD Mode is \""
                                         + comboBox_Test.Items[m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". " +
                                    "So change RSD Mode selection to \"RSD1\".";
                    MessageBox.Show(message, "Message",
                                     MessageBoxButton.OK, MessageBoxImage.Warning);
                    comboBox_Test.SelectedIndex = 1;
                }
            }
            else if (byIndex == 0)
            {
                if (comboBox_Test.SelectedIndex != 1 && comboBox_Test.SelectedIndex != 2 && comboBox_Test.SelectedIndex != 3)
                {
                    string message = "If hall_md equals 0, RSD Mode can only choose \"RSD1\" / \"RSD2\" / \"RSD3\" selection. But now RSD Mode is \""
                + comboBox_Test.Items[m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". " +
            "So change RSD Mode selection to \"RSD1\".";
                    MessageBox.Show(message, "Message",
                                     MessageBoxButton.OK, MessageBoxImage.Warning);
                    comboBox_Test.SelectedIndex = 1;
                }
            }
            // Only RSD indices 2 and 3 use the threshold choice and the IsdMd2Time slider. For
            // example, hall index 3 with RSD 2 is corrected to 1, which then disables these
            // controls and zeroes the slider.
            if (comboBox_Test.SelectedIndex == 2 || comboBox_Test.SelectedIndex == 3)
            {
                radioBtn_ThresholdL.IsEnabled = true;
                radioBtn_ThresholdH.IsEnabled = true;
                slider_IsdMd2Time.IsEnabled = true;
                textBlock_IsdMd2Time.IsEnabled = true;
            }
            else
            {
                radioBtn_ThresholdL.IsEnabled = false;
                radioBtn_ThresholdH.IsEnabled = false;
                slider_IsdMd2Time.IsEnabled = false;
                textBlock_IsdMd2Time.IsEnabled = false;
                slider_IsdMd2Time.Value = 0;
            }
        }

        private void comboBox_RsdBrakeEn1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)comboBox_RsdBrakeEn1.SelectedIndex;
        }

        /// <summary>
        /// Only the displayed text is updated here. The slider value is truncated to a byte and
        /// interpreted using the current frequency base level.
        /// </summary>
        private void slider_StaticSpeed1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte byFreqBaseLevel = GetFreqBaseLevel();
            UpdateStatisSpeedTextBlock(byFreqBaseLevel, (byte)slider_StaticSpeed1.Value);
        }
        /// <summary>
        /// The speed is stored before DisplayReverseBrakeSpeedText runs, so the text reflects the
        /// new value.
        /// </summary>
        private void slider_ReverseBrakeSpeed1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed1.Value;
            DisplayReverseBrakeSpeedText();
        }


        private void comboBox_FgDiv1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv1.SelectedIndex;
        }

        private void comboBox_FgMul1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul1.SelectedIndex;
        }

        private void comboBox_FgRdMd1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd1.SelectedIndex;
        }

        /// <summary>
        /// The two FgPu radio handlers write 0 or 1 to m_paramClass rather than to
        /// m_sMotorParamCfg.
        /// </summary>
        private void radioBtn_FgPu0_1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 0;
        }

        private void radioBtn_FgPu1_1_Checked(object sender, RoutedEventArgs e)
        {
            m_paramClass.FgPu = 1;
        }

        /// <summary>
        /// Same unit and curve display logic as comboBox_SpdCtrlMD1_SelectionChanged, followed by
        /// the sensor-mode-2 limit recheck.
        /// </summary>
        private void comboBox_SpdCtrlMD2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)comboBox_SpdCtrlMD2.SelectedIndex;
            byte byIndex = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            HandleSpdCtrlShow(byIndex);
            if (0 == byIndex)
            {
                UInt16 tResult_Xon = (UInt16)slider_XON.Value;
                UInt16 tResult_Xmax = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, tResult_Xon, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, tResult_Xmax, 50, 64, true);
                label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                UInt16 tResult_Xon = (UInt16)slider_XON.Value;
                UInt16 tResult_Xmax = (UInt16)slider_XMax.Value;
                HandleTxtBlkCurveDisplay(textBlock_XON, tResult_Xon, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, tResult_Xmax, 50, 64, true);
                label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }

            // For sensor mode 2, modes 3 and 4 are mutually exclusive on control mode: mode 3
            // needs control mode other than 3 and LcpDa at 63, while mode 4 needs control mode 3,
            // a non-zero speed-control index and an LcpDa of 0.
            if (m_i16SensorMode == 2)
            {
                // Mode 3 is checked only when control mode is not 3, re-enable is 1, LimitITrip is
                // non-zero, source is 0 and LcpDa is 63.
                if (comboBox_ContrlMode.SelectedIndex != 3 && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 &&
                    radioBtn_ItripSrc0.IsChecked == true && (slider_LcpDa.Value == 63))
                    radioBtn_LimitMod3.IsChecked = true;
                else
                    radioBtn_LimitMod3.IsChecked = false;
                if (comboBox_ContrlMode.SelectedIndex == 3 && comboBox_SpdCtrlMD2.SelectedIndex != 0 && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 &&
                    radioBtn_ItripSrc0.IsChecked == true && (slider_LcpDa.Value == 0))
                    radioBtn_LimitMod4.IsChecked = true;
                else
                    radioBtn_LimitMod4.IsChecked = false;
            }
        }

        private void comboBox_StartClk2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk2.SelectedIndex;
        }

        /// <summary>
        /// Index 0 turns limiting off: every mode is unchecked and the mode group is disabled. Any
        /// other index enables the group and then narrows which modes can be picked.
        /// </summary>
        private void com_LimitEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = (byte)com_LimitEn.SelectedIndex;
            if (com_LimitEn.SelectedIndex == 0)
            {
                radioBtn_LimitMod1.IsChecked = false;
                radioBtn_LimitMod2.IsChecked = false;
                radioBtn_LimitMod3.IsChecked = false;
                radioBtn_LimitMod4.IsChecked = false;
                uniform_LimitMod.IsEnabled = false;
                // In sensor mode 0, the only change is disabling the mode group. Chip types
                // outside 0 to 3 skip LimitDisable.
                if (m_i16SensorMode != 0)
                {
                    switch (m_byChipType)
                    {

                        case 0:

                            LimitDisable();
                            // Chip type 0 also pins LcpDa at 63 in the slider, m_paramClass and
                            // the configuration, and locks the slider and its text box.
                            slider_LcpDa.Value = 63;
                            slider_LcpDa.IsEnabled = false;
                            textBox_LcpDa.IsEnabled = false;
                            m_paramClass.LcpDa = 63;
                            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = 63;
                            break;
                        case 1:

                            LimitDisable();
                            break;
                        case 2:

                            LimitDisable();
                            break;
                        case 3:

                            LimitDisable();
                            break;
                    }
                }

            }
            else
            {
                uniform_LimitMod.IsEnabled = true;
                if (m_i16SensorMode == 2)
                {
                    slider_LimitITrip.IsEnabled = true;
                    textBox_LimitITrip.IsEnabled = true;
                    switch (m_byChipType)
                    {
                        case 0:

                            // For chip 0 in sensor mode 2, LimitMod_FOC_En first puts the controls
                            // into the state that mode 3 requires, so checking mode 3 next matches
                            // its own conditions.
                            LimitMod_FOC_En();
                            radioBtn_LimitMod1.IsEnabled = false;
                            radioBtn_LimitMod2.IsEnabled = false;
                            radioBtn_LimitMod3.IsEnabled = true;
                            radioBtn_LimitMod4.IsEnabled = false;
                            radioBtn_LimitMod3.IsChecked = true;
                            break;
                        // Chip type 3 enables the LimitITrip controls but leaves the mode buttons
                        // as they were.
                        case 3:

                            break;
                        default:

                            // Control mode 3 (power loop) allows only mode 4, and any other
                            // control mode allows only mode 3. The mode that no longer fits is
                            // unchecked, but the allowed one is not checked here.
                            if (comboBox_ContrlMode.SelectedIndex == 3)
                            {
                                if (radioBtn_LimitMod3.IsChecked == true)
                                    radioBtn_LimitMod3.IsChecked = false;
                                radioBtn_LimitMod1.IsEnabled = false;
                                radioBtn_LimitMod2.IsEnabled = false;
                                radioBtn_LimitMod3.IsEnabled = false;
                                radioBtn_LimitMod4.IsEnabled = true;
                            }
                            else
                            {
                                if (radioBtn_LimitMod4.IsChecked == true)
                                    radioBtn_LimitMod4.IsChecked = false;
                                radioBtn_LimitMod1.IsEnabled = false;
                                radioBtn_LimitMod2.IsEnabled = false;
                                radioBtn_LimitMod3.IsEnabled = true;
                                radioBtn_LimitMod4.IsEnabled = false;
                            }
                            break;
                    }
                }
                else if (m_i16SensorMode == 1)
                {
                    // Sensor mode 1 unlocks LcpDa for every chip type, but only chip types 1 and 2
                    // change which modes are enabled. Only chip 1 enables the LimitITrip controls.
                    slider_LcpDa.IsEnabled = true;
                    textBox_LcpDa.IsEnabled = true;
                    switch (m_byChipType)
                    {
                        case 1:
                            slider_LimitITrip.IsEnabled = true;
                            textBox_LimitITrip.IsEnabled = true;
                            radioBtn_LimitMod1.IsEnabled = true;
                            radioBtn_LimitMod2.IsEnabled = true;
                            radioBtn_LimitMod3.IsEnabled = true;
                            radioBtn_LimitMod4.IsEnabled = false;
                            break;
                        case 2:
                            radioBtn_LimitMod1.IsEnabled = true;
                            radioBtn_LimitMod2.IsEnabled = true;
                            radioBtn_LimitMod3.IsEnabled = false;
                            radioBtn_LimitMod4.IsEnabled = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the ITrip controls into their non-limiting state: re-enable 1, source 1, and
        /// LimitITrip zeroed and locked. It changes controls only and writes no configuration field
        /// itself.
        /// </summary>
        public void LimitDisable()
        {
            radioBtn_IripRe1.IsChecked = true;
            radioBtn_ItripSrc1.IsChecked = true;
            slider_LimitITrip.Value = 0;
            slider_LimitITrip.IsEnabled = false;
            textBox_LimitITrip.IsEnabled = false;

        }
        /// <summary>
        /// Prepares the controls for limit mode 3: re-enable 1, source 0 and LimitITrip unlocked.
        /// </summary>
        public void LimitMod_FOC_En()
        {
            radioBtn_IripRe1.IsChecked = true;
            radioBtn_ItripSrc0.IsChecked = true;
            slider_LimitITrip.IsEnabled = true;
            textBox_LimitITrip.IsEnabled = true;
            // Mode 3 requires a non-zero LimitITrip, so a value of 0 is raised to 1 while any
            // other value is kept.
            if (slider_LimitITrip.Value == 0) slider_LimitITrip.Value = 1;

            // LcpDa is written to the slider, m_paramClass and the configuration together so that
            // all three agree on 63.
            slider_LcpDa.Value = 63;
            m_paramClass.LcpDa = 63;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = 63;

        }

        /// <summary>
        /// Applies a fixed parameter set only for chip type 1 in sensor mode 1, choosing the
        /// routine by circuit type 0 to 6. Any other combination or circuit type does nothing.
        /// </summary>
        private void MainFixedEnteryPoint()
        {
            if (m_byChipType == 1 && m_i16SensorMode == 1)
            {
                switch (m_byCircuitType)
                {
                    case 0:
                        ParamFixed_3_2HALL_IC_1RES();
                        break;
                    case 1:
                        ParamFixed_3_2HALL_Sensor_1RES();
                        break;
                    case 2:
                        ParamFixed_1HALL_Sensor_1RES();
                        break;
                    case 3:
                        ParamFixed_2HALL_Sensor_1RES();
                        break;
                    case 4:
                        ParamFixed_3_2HALL_IC_2RES();
                        break;
                    case 5:
                        ParamFixed_2HALL_Sensor_2RES();
                        break;
                    case 6:
                        ParamFixed_3_2HALL_IC_3RES();
                        break;
                   
                }
            }
        }
    }
}
