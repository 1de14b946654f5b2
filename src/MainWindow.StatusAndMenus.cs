/*
 * Moves motor settings and status data between the window's fields and its WPF controls, and
 * handles the window and menu events. Status words kept in fields are zeroed by ClearStatusReg and
 * shown as text by InitStatusReg. Fault bytes are decoded bit by bit into names and red or grey
 * indicator ellipses. Loading defaults and opening a config file both go through
 * HandleParamDisplay and InitStatusReg, and then CircuitTypeParamDisplay lays out the protection
 * controls for the chip type, sensor mode and circuit type stored by SetSensorModeCircuitType. On
 * close, the UI is written back to a fixed config file, its path is recorded in settings, and the
 * timers and worker thread are stopped before the application shuts down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Media.Converters;
using System.Windows.Media.Media3D;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using COMM_TYPE = System.Byte;
using HID_CMD_STATE = System.Byte;
using U8 = System.Byte;
using U16 = System.UInt16;


namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Checks one radio button for each two-state parameter: the first button of a pair for a
        /// value of 0, and the second for any nonzero value. FgPu has two separate button pairs,
        /// and chip type and sensor mode decide which pair is set.
        /// </summary>
        private void HandleSet6ParamDisplay()
        {
            bool bRet1 = false;

            if (m_paramClass.FgMod == 0)
            {
                radioBtn_FgMod0.IsChecked = true;
            }
            else
            {
                radioBtn_FgMod1.IsChecked = true;
            }

            // True only when the chip type equals the qualifier tested here and the sensor mode is
            // FOC_SENSOR. For example, the same chip in FOC_NO_SENSOR mode falls to the else
            // branch and sets the plain radioBtn_FgPu0/radioBtn_FgPu1 pair instead of the _1 pair.
            bRet1 = ((byte)QUALIFIER.FS9336AS == m_byChipType) && ((short)SensorMode.FOC_SENSOR == m_i16SensorMode);
            if (true == bRet1)
            {
                if (0 == (m_paramClass.FgPu))
                {
                    radioBtn_FgPu0_1.IsChecked = true;
                }
                else
                {
                    radioBtn_FgPu1_1.IsChecked = true;
                }
            }
            else
            {
                if (0 == (m_paramClass.FgPu))
                {
                    radioBtn_FgPu0.IsChecked = true;
                }
                else
                {
                    radioBtn_FgPu1.IsChecked = true;
                }
            }

            //Thecomp_md
            if (0 == (m_paramClass.ThecompMd))
            {
                radioBtn_ThecompMd0.IsChecked = true;
            }
            else
            {
                radioBtn_ThecompMd1.IsChecked = true;
            }


            //OTP_DIS
            if (0 == (m_paramClass.OtpDis))
            {
                radioBtn_OtpDis0.IsChecked = true;
            }
            else
            {
                radioBtn_OtpDis1.IsChecked = true;
            }
        }

        /// <summary>
        /// Sets m_byIsLoadDefault to 1 before HandleParamDisplay runs, while LoadDefaultConfig sets
        /// it to 0. The same display routine therefore runs with a different flag on the open-file
        /// path. InitStatusReg then refreshes the status boxes from the current fields. Always
        /// returns true.
        /// </summary>
        private bool UpdateUserConfigToUI()
        {
            m_byIsLoadDefault = 1;
            HandleParamDisplay();
            InitStatusReg();

            return true;
        }

        #region read status
        //Clear Status
        private int ClearStatusReg()
        {
            // Zeroes each status word that InitStatusReg displays except m_wSpdCtrl, which keeps
            // its value. After this call, InitStatusReg shows "0x0000" in all of those boxes. The
            // method always returns 0.
            m_byMotorStatus = 0;
            m_byFaultStatus = 0;
            m_byFaultStatus2 = 0;
            m_wRunningSpeed = 0;
            m_wTheta = 0;
            m_wOmega = 0;
            m_wUDCVal = 0;
            m_wWOUTVal = 0;
            m_wUQVal = 0;
            m_wUDVal = 0;
            m_wIA_MaxVal = 0;
            m_wIB_MaxVal = 0;
            m_wIC_MaxVal = 0;
            m_wIA_ARefVal = 0;
            m_wIB_ARefVal = 0;
            m_wIC_ARefVal = 0;
            m_wEmfVal = 0;
            m_wPwmReal = 0;
            m_wIQFDBVal = 0;
            m_wTimArrVal = 0;
            m_wTrip = 0;
            m_wPower = 0;
            m_wHallOmega = 0;
            m_wRsv = 0;
            m_wIPDPositionVal = 0;

            return 0;
        }


        private void InitStautsDisplay()
        {
            // Greys all eight indicators that GetFaultStringByIndex can turn red. This reset makes
            // only the bits set in the latest fault byte appear red.
            ellipse_DuZhan.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_LossPhase.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_uvpsw.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_OverVoltage.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_OverTemp.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_OverCurrent.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_IrefErr.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_HallAbn.Fill = System.Windows.Media.Brushes.LightGray;
            //change the status indicators into grey
        }

        private void InitStautsDisplay2()
        {
            // Greys the four indicators that GetFaultStringByIndex2 can turn red, so stale faults
            // from an earlier byte do not stay lit.
            ellipse_lcpi.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_lcpe.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_ltp.Fill = System.Windows.Media.Brushes.LightGray;
            ellipse_UnderVoltage.Fill = System.Windows.Media.Brushes.LightGray;
            //change the status indicators into grey
        }

        /// <summary>
        /// Decodes the first fault byte. It greys every indicator, then tests bits 0 to 7 in
        /// ascending order. For each set bit it appends that bit's name to strBuildTmp and turns
        /// the matching ellipse red. Names are appended with no separator after whatever the
        /// builder already holds. For example, 0x21 (bits 0 and 5) appends "Stall" and then "OCP",
        /// giving "StallOCP". Always returns true.
        /// </summary>
        private bool GetFaultStringByIndex(StringBuilder strBuildTmp, byte byIndex)
        {
            string strTmp = strBuildTmp.ToString();
            int index = 0;
            byte byTmp = 0;

            InitStautsDisplay();

            // A zero byte returns early, leaving the builder unchanged and every indicator grey
            // from the reset above.
            if (byIndex == 0)
                return true;

            for (index = 0; index < 8; index++)
            {
                // Isolates one bit per pass. 1 << index stays below 256 for index 0 to 7, so the
                // cast to byte keeps the bit; for example, index 5 gives the mask 0x20.
                byTmp = (byte)(byIndex & (1 << index));
                if (byTmp > 0)
                {
                    switch (index)
                    {
                        case 0:
                            strTmp += "Stall";
                            strBuildTmp.Append("Stall"); //change the row of status
                            ellipse_DuZhan.Fill = System.Windows.Media.Brushes.Red; //change the status indicator into red
                            break;
                        case 1:
                            strTmp += "LossPhase";
                            strBuildTmp.Append("LossPhase");
                            ellipse_LossPhase.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 2:
                            strTmp += "OVOL";
                            strBuildTmp.Append("OVOL");
                            ellipse_OverVoltage.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 3:
                            strTmp += "UVPSW";
                            strBuildTmp.Append("UVPSW");
                            ellipse_uvpsw.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 4:
                            strTmp += "TSD";
                            strBuildTmp.Append("TSD");
                            ellipse_OverTemp.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 5:
                            strTmp += "OCP";
                            strBuildTmp.Append("OCP");
                            ellipse_OverCurrent.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 6:
                            strTmp += "IREF_ERR";
                            strBuildTmp.Append("IREF_ERR");
                            ellipse_IrefErr.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 7:
                            strTmp += "hall_abn";
                            strBuildTmp.Append("hall_abn");
                            ellipse_HallAbn.Fill = System.Windows.Media.Brushes.Red;
                            break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Decodes the second fault byte in the same way as GetFaultStringByIndex, but only bits 0
        /// to 3 have cases. Bits 4 to 7 match nothing in the switch, so they add no text and colour
        /// no indicator. For example, 0x09 appends "UVOL" and then "LCPI", and 0xF0 changes nothing
        /// after the grey reset.
        /// </summary>
        private bool GetFaultStringByIndex2(StringBuilder strBuildTmp, byte byIndex)
        {
            string strTmp = strBuildTmp.ToString();
            int index = 0;
            byte byTmp = 0;

            InitStautsDisplay2();

            if (byIndex == 0)
                return true;

            for (index = 0; index < 8; index++)
            {
                byTmp = (byte)(byIndex & (1 << index));
                if (byTmp > 0)
                {
                    switch (index)
                    {
                        case 0:
                            strTmp += "UVOL";
                            strBuildTmp.Append("UVOL");
                            ellipse_UnderVoltage.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 1:
                            strTmp += "LTP";
                            strBuildTmp.Append("LTP");
                            ellipse_ltp.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 2:
                            strTmp += "LCPE";
                            strBuildTmp.Append("LCPE");
                            ellipse_lcpe.Fill = System.Windows.Media.Brushes.Red;
                            break;
                        case 3:
                            strTmp += "LCPI";
                            strBuildTmp.Append("LCPI");
                            ellipse_lcpi.Fill = System.Windows.Media.Brushes.Red;
                            break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Takes the low four bits as a state code and replaces the builder's whole content with
        /// that state's name. For example, 0x34 masks to 4 and gives "RUN". Codes 10 to 15 reach
        /// the default case, so strMotor keeps the builder's earlier text; that text is removed and
        /// appended again, leaving the builder as it was. Always returns true.
        /// </summary>
        private bool GetMotorStatusByIndex(StringBuilder strBuildTmp, byte byIndex)
        {
            string strTmp = strBuildTmp.ToString();
            string strMotor = strBuildTmp.ToString();
            // Masking drops the high nibble, so bits 4 to 7 of the byte never affect which name is
            // chosen.
            byIndex = (byte)(byIndex & 0x0F);
            switch (byIndex)
            {
                case 0:
                    strMotor = "IDLE";
                    break;
                case 1:
                    strMotor = "INITIAL";
                    break;
                case 2:
                    strMotor = "RSD";
                    break;
                case 3:
                    strMotor = "START";
                    break;
                case 4:
                    strMotor = "RUN";
                    break;
                case 5:
                    strMotor = "BRAKE";
                    break;
                case 6:
                    strMotor = "ALIGN";
                    break;
                case 7:
                    strMotor = "FAULT";
                    break;
                case 8:
                    strMotor = "SLEEP";
                    break;
                case 9:
                    strMotor = "RPD";
                    break;
                default:
                    break;
            }
            // Removes exactly the length captured before the switch, so after the append the
            // builder holds only strMotor.
            int iLen = strTmp.Length;
            if (iLen > 0)
                strBuildTmp.Remove(0, iLen);
            strBuildTmp.Append(strMotor);

            return true;
        }


        //Init Status Display
        private void InitStatusReg()
        {
            // Shows the motor status byte as two upper-case hex digits, and both fault bytes in
            // decimal. For example, a fault byte of 0x21 appears as "33".
            textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
            textBox_FaultStatus.Text = m_byFaultStatus.ToString();
            textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();

            //motor
            StringBuilder strBuild = new StringBuilder();
            // Sets the builder's starting room to 30 characters, which covers every state name
            // GetMotorStatusByIndex can write.
            strBuild.Capacity = 30;

            // State code 0 maps to "IDLE", which becomes the label text on this refresh.
            GetMotorStatusByIndex(strBuild, 0);
            lblMessage.Content = (object)strBuild.ToString();

            //others
            textBox_TargetSpeed.Text = (m_wRunningSpeed).ToString();


            string strTmp;

            // Each word is formatted as "0x" followed by four zero-padded upper-case hex digits;
            // for example, 300 becomes "0x012C". The target speed box above shows m_wRunningSpeed
            // in decimal instead.
            strTmp = string.Format("0x{0:X4}", m_wTheta);
            textBox_THETA.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wOmega);
            textBox_OMEGA.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wUDCVal);
            textBox_UDC.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wWOUTVal);
            textBox_WOUT.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wUQVal);
            textBox_UQ.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wUDVal);
            textBox_UD.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIA_MaxVal);
            textBox_IA_MAX.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIB_MaxVal);
            textBox_IB_MAX.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIC_MaxVal);
            textBox_IC_MAX.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIA_ARefVal);
            textBox_IA_AREF.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIB_ARefVal);
            textBox_IB_AREF.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIC_ARefVal);
            textBox_IC_AREF.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wEmfVal);
            textBox_EMF.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wPwmReal);
            textBox_PWM_REAL.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIQFDBVal);
            textBox_IQFDB.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wTimArrVal);
            textBox_tim_arr.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wTrip);
            textBox_ITRIP.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wPower);
            textBox_POWER.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wHallOmega);
            textBox_HallOmega.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wRsv);
            textBox_RSV.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wIPDPositionVal);
            textBox_IPDPOSITION.Text = strTmp;
            strTmp = string.Format("0x{0:X4}", m_wSpdCtrl);
            textBox_StatusReg_SpdCtrl.Text = strTmp;
        }
        #endregion

        /// <summary>
        /// Sets m_byIsLoadDefault to 0, then fills in defaults with Init2DefaultConfig.
        /// HandleParamDisplay then shows them on the controls and InitStatusReg refreshes the
        /// status boxes. ConverUIToParam runs last, after the controls hold the default values.
        /// Always returns true.
        /// </summary>
        private bool LoadDefaultConfig()
        {
            m_byIsLoadDefault = 0;
            Init2DefaultConfig();
            HandleParamDisplay();
            InitStatusReg();
            ConverUIToParam();

            return true;
        }

        public int SaveSpecifyConfig(string filename)
        {
            int nRet = 0;

            // A null commonConfigSetting returns 1; callers such as Window_Closing treat any
            // nonzero result as a failed save.
            if (null == commonConfigSetting)
                return 1;

            string strFullName = filename;
            // Any other result comes straight from SaveConfig, with 0 meaning success to the
            // callers in this class.
            nRet = commonConfigSetting.SaveConfig(strFullName);
            if (0 != nRet)
                return nRet;

            return nRet;
        }

        /// <summary>
        /// add circuit type
        /// </summary>
        /// <param name="ChipType">chip type</param>
        /// <param name="sensorMode">sensor mode</param>
        /// <param name="CircuitType">circuit type</param>
        public void SetSensorModeCircuitType(byte ChipType, short sensorMode, byte CircuitType)
        {
            // Stores the three values that HandleSet6ParamDisplay, the open-file mismatch message
            // and the layout calls after an open or a default load read later.
            m_byChipType = ChipType;
            m_i16SensorMode = sensorMode;
            m_byCircuitType = CircuitType;
        }

        public void SetReloadFlag(bool reload)
        {
            // When set to true, the next CircuitTypeParamDisplay call clears the UI and loads
            // defaults once, then resets the flag to false.
            m_bReload = reload;
        }

        #region UI event
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Saving and cleanup run only after initialization. Any exception is shown in a
                // message box, and the closing flag and Shutdown below still run in every case.
                if (m_isInitialized)
                {
                    int nRes = 0;
                    string strCfgBuffer;
                    string strLastConfig = TelviLix.Properties.Settings.Default.CurrentConfig;

                    // Both conversions run before SaveSpecifyConfig, so the file is written from
                    // the control values at the moment of closing.
                    ConverUIToParam();
                    UpdateUIDataToUserCfg();

                    // m_byLogEn is 1 only when the checkbox is explicitly checked; an unchecked or
                    // indeterminate (null) state leaves it at 0.
                    commonConfigSetting.m_byLogEn = (0);
                    if (checkBox_SimulateComm.IsChecked.HasValue &&
                        checkBox_SimulateComm.IsChecked == true)
                    {
                        commonConfigSetting.m_byLogEn = (1);
                    }

                    // Saves to a fixed file under the UserConfigFile folder of the current working
                    // directory. The CurrentConfig setting is updated and saved only when the save
                    // returns 0.
                    strCfgBuffer = Environment.CurrentDirectory + "\\UserConfigFile\\FTClosedConfig.pfd";
                    nRes = SaveSpecifyConfig(strCfgBuffer);
                    if (0 == nRes)
                    {
                        TelviLix.Properties.Settings.Default.CurrentConfig = strCfgBuffer;// 记录当前使用的设置文件
                        TelviLix.Properties.Settings.Default.Save();
                    }

                    OnTimer.Stop();
                    OffTimer.Stop();

                    // In .NET Framework, Thread.Abort on a suspended thread raises
                    // ThreadStateException, so the thread is resumed first. Before resuming,
                    // m_bFinishedTest is set and the on/off test count is zeroed.
                    if (timeThread.ThreadState == System.Threading.ThreadState.Suspended)
                    {
                        m_bFinishedTest = true;
                        m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 0;
                        timeThread.Resume();
                    }
                    timeThread.Abort();

                    // Waits for the aborted thread to finish before the application shuts down.
                    if (timeThread.IsAlive)
                        timeThread.Join();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Runs after the try block whether the save succeeded, failed or threw, so the window
            // always ends in an application shutdown.
            m_isWindowClosing = true;
            Application.Current.Shutdown();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Opens LoginWindow only while LeftCtrl, F and T are all held down at the moment of
            // the key event.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.F) && Keyboard.IsKeyDown(Key.T))
            {
                LoginWindow loginWnd = new LoginWindow();
                // isParamDisable is true only when the chip type byte equals 1. ShowDialog blocks
                // until the login window is closed, and Close runs afterwards.
                if (m_byChipType == 1)
                {
                    loginWnd.isParamDisable = true;
                }
                else
                {
                    loginWnd.isParamDisable = false;
                }
                loginWnd.ShowDialog();
                loginWnd.Close();
            }
        }
        
        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            int nRes = 0;

            // inOpenMode stays true for the whole open, including the dialog and the config load,
            // and is cleared at the end even when the dialog is cancelled.
            inOpenMode = true;

            Microsoft.Win32.OpenFileDialog theDialog = new Microsoft.Win32.OpenFileDialog();
            theDialog.InitialDirectory = Environment.CurrentDirectory + "\\UserConfigFile";
            // The second pattern, "*pfd", has no dot, so it matches any file name that ends in
            // pfd.
            theDialog.Filter = "pfd files(*.Pfd,*.pfd)|*.Pfd;*pfd|All files (*.*)|*.*";
            theDialog.FilterIndex = 1;
            theDialog.RestoreDirectory = true;

            if (theDialog.ShowDialog() == true)
            {
                // The UI is cleared before the file is checked, so a mismatched file still leaves
                // the controls cleared.
                ClearUIContent();

                // Any nonzero result is reported as a chip, mode or circuit mismatch. The message
                // compares the window's current settings with the values read from the file.
                // inOpenMode is cleared once the open ends, whatever its result.
                nRes = OpenSpecifyConfig(theDialog.FileName);
                if (nRes != 0)
                {
                    string chipTypeDlgTmp = GetChipType(m_byChipType);
                    string sensorModeTypeDlgTmp = GetSensorModeText(m_i16SensorMode);
                    string circuitTypeTextDlgTmp = GetCircuitTypeText(m_i16SensorMode, m_byCircuitType, m_byChipType);

                    string chipTypeFile = GetChipType(commonConfigSetting.m_byChipType);
                    string sensorModeFile = GetSensorModeText(commonConfigSetting.m_i16SensorMode);
                    string circuitTypeFile = GetCircuitTypeText(commonConfigSetting.m_i16SensorMode, commonConfigSetting.m_byCircuitType, commonConfigSetting.m_byChipType);

                    String strMssg = "The chip type or sensor mode or circuit type is not match!\r\n\r\n";
                    strMssg +=  string.Format("Current chip type is \"{0:s}\", mode is \"{1:s}\", circuit type is \"{2:s}\".\r\n\r\n",chipTypeDlgTmp, sensorModeTypeDlgTmp, circuitTypeTextDlgTmp);
                    strMssg += string.Format ("But, in config file, the chip type is \"{0:s}\", mode is \"{1:s}\", circuit type is \"{2:s}\".", chipTypeFile, sensorModeFile, circuitTypeFile);
                    MessageBox.Show(strMssg, "NOT MATCH", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    // On success, the loaded values are shown first. The checkbox is then set from
                    // m_byLogEn, checked only for 1, and the layout is rebuilt for the stored chip
                    // type, mode and circuit type.
                    UpdateUserConfigToUI();
                    checkBox_SimulateComm.IsChecked = false;
                    if (commonConfigSetting.m_byLogEn == 1) 
                    {
                        checkBox_SimulateComm.IsChecked = true;
                    }
                    CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
                }
            }
            inOpenMode = false;
        }

        private void MenuLoadDefaultCfg_Click(object sender, RoutedEventArgs e)
        {
            bool bRes = true;
            // Clears the UI and loads defaults, then lays out the controls for the current chip
            // type, mode and circuit type. If m_bReload is set, CircuitTypeParamDisplay clears the
            // UI and loads defaults a second time.
            ClearUIContent();
            bRes = LoadDefaultConfig();
            CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
        }

        private void MenuDebug_Click(object sender, RoutedEventArgs e)
        {
            int nRes = 0;

            // A disabled btnDebug is taken to mean no device is connected. In that case only a
            // warning is shown and no operation type is recorded.
            if (!btnDebug.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
            else
            {
                // The operation type is recorded before ExecuteDebugOperation is called.
                m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;
                nRes = ExecuteDebugOperation();
            }
        }

        private void MenuStop_Click(object sender, RoutedEventArgs e)
        {
            // Uses btnStartBw.IsEnabled as the connection check. The stop operation type is
            // recorded before ExecuteStopOperation is called.
            if (!btnStartBw.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
            else
            {
                m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
                ExecuteStopOperation();
            }
        }

        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            // Builds the about text from the window Title followed by fixed lines, and shows it in
            // a plain message box.
            string strMssg = Title + "\r\n\r\n";
            strMssg += "https://www.vendor.example\r\n\r\n";
            strMssg += "All rights reserved. © 2022 Vendor Co.";
            MessageBox.Show(strMssg, "About");
        }

        private void MenuSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int nRes = 0;
            int nRet = 0;
            SaveFileDialog theDialog = new SaveFileDialog();
            theDialog.Filter = "pfd files(*.pfd)|*.pfd";
            theDialog.FilterIndex = 1;
            theDialog.RestoreDirectory = true;

            // UI values and m_byLogEn are updated before the dialog opens, so a cancelled save
            // still updates them. UpdateUIDataToUserCfg and the file write run only when the user
            // confirms.
            ConverUIToParam();
            commonConfigSetting.m_byLogEn = (0);
            if (checkBox_SimulateComm.IsChecked.HasValue &&
                checkBox_SimulateComm.IsChecked == true)
            {
                commonConfigSetting.m_byLogEn = (1);
            }

            if (theDialog.ShowDialog() == true)
            {
                UpdateUIDataToUserCfg();
                nRes = SaveSpecifyConfig(theDialog.FileName.ToString());
            }
        }

        public string GetChipType(byte ChipType)
        {
            string chipTypeTmp = "";
            // Two qualifier values map to their own names. Any other byte, including an unknown
            // value, maps to the third chip name.
            if (ChipType == (byte)QUALIFIER.FT8161S)
                chipTypeTmp = "FT8161S";
            else if (ChipType == (byte)QUALIFIER.FT8161Q)
                chipTypeTmp = "FT8161Q";
            else
                chipTypeTmp = "FS9336AS";
            return chipTypeTmp;
        }

        public string GetSensorModeText(short sensorMode)
        {
            string sensorModeTmp = "";
            // FOC_SIX_STEP and any unrecognized mode both give "Full".
            switch (sensorMode)
            {
                case (short)SensorMode.FOC_SENSOR:
                    sensorModeTmp = "Sensor";
                    break;
                case (short)SensorMode.FOC_NO_SENSOR:
                    sensorModeTmp = "Sensorless";
                    break;
                case (short)SensorMode.FOC_SIX_STEP:
                default:
                    sensorModeTmp = "Full";
                    break;
            }
            return sensorModeTmp;
        }

        /// <summary>
        /// Builds a resource key from a prefix plus the circuit type number and looks it up with
        /// FindResource. FindResource throws when the key is not found. Six-step and unknown modes
        /// return an empty string.
        /// </summary>
        public string GetCircuitTypeText(short sensorMode, byte CircuitType, byte ChipType)
        {
            String circuitTypeText = "";
            if (sensorMode == (short)SensorMode.FOC_SENSOR)
            {
                circuitTypeText = (String)this.FindResource("SensorCircuitType" + CircuitType.ToString());
            }
            else if (sensorMode == (short)SensorMode.FOC_NO_SENSOR)
            {
                if (ChipType == (byte)QUALIFIER.FT8161S)
                    circuitTypeText = (String)this.FindResource("SensorlessCircuitType" + CircuitType.ToString());
                else
                {
                    // For sensorless mode on chips other than the qualifier tested above, the
                    // number is raised by one before the lookup. For example, circuit type 0 looks
                    // up "SensorlessCircuitType1". CircuitType is a byte passed by value, so the
                    // caller's variable is unchanged.
                    CircuitType++;
                    circuitTypeText = (String)this.FindResource("SensorlessCircuitType" + CircuitType.ToString());
                }
            }
            return circuitTypeText;
        }

        private void CircuitTypeParamDisplay(byte ChipType, short sensorMode, byte CircuitType)
        {
            byte chipType = ChipType;
            // A pending reload clears the UI and loads defaults before the layout is built, then
            // clears the flag so the reload happens only once.
            if (true == m_bReload)
            {
                ClearUIContent();
                LoadDefaultConfig();
                m_bReload = false;
            }

            // Six-step mode shows the limit controls and enables all four limit mode buttons.
            // Sensor and sensorless modes hand layout to their own routines, and any other mode
            // changes nothing here.
            if (sensorMode == (short)SensorMode.FOC_SIX_STEP)
            {
                label_LimitEn.Visibility = Visibility.Visible;
                com_LimitEn.Visibility = Visibility.Visible;

                label_LimitMod.Visibility = Visibility.Visible;
                uniform_LimitMod.Visibility = Visibility.Visible;
                radioBtn_LimitMod1.IsEnabled = true;
                radioBtn_LimitMod2.IsEnabled = true;
                radioBtn_LimitMod3.IsEnabled = true;
                radioBtn_LimitMod4.IsEnabled = true;

                // Assigns consecutive grid rows from 6 to 18. A few pairs share a row: OcpDis and
                // LcpSel use row 9, OtpDis and OtpAdj use row 16, and LtpSel and LtpAdj use row
                // 17.
                label_LimitMod.SetValue(Grid.RowProperty, 6);
                uniform_LimitMod.SetValue(Grid.RowProperty, 6);

                label_LimitITrip.SetValue(Grid.RowProperty, 7);
                slider_LimitITrip.SetValue(Grid.RowProperty, 7);
                textBox_LimitITrip.SetValue(Grid.RowProperty, 7);
                label_LimitITripCalcul.SetValue(Grid.RowProperty, 7);

                label_LcpDa.SetValue(Grid.RowProperty, 8);
                slider_LcpDa.SetValue(Grid.RowProperty, 8);
                textBox_LcpDa.SetValue(Grid.RowProperty, 8);
                label_LcpDaCalcul.SetValue(Grid.RowProperty, 8);

                label_OcpDis.SetValue(Grid.RowProperty, 9);
                uniform_OcpDis.SetValue(Grid.RowProperty, 9);

                label_LcpSel.SetValue(Grid.RowProperty, 9);
                comboBox_LcpSel.SetValue(Grid.RowProperty, 9);

                label_OcpDa.SetValue(Grid.RowProperty, 10);
                textBox_OcpDa.SetValue(Grid.RowProperty, 10);
                textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 10);

                label_OcpMod.SetValue(Grid.RowProperty, 11);
                uniform_OcpMod.SetValue(Grid.RowProperty, 11);

                label_OcpSel.SetValue(Grid.RowProperty, 12);
                uniform_OcpSel.SetValue(Grid.RowProperty, 12);

                label_OuvpThr.SetValue(Grid.RowProperty, 13);
                uniform_OuvpThr.SetValue(Grid.RowProperty, 13);

                label_OvpThr.SetValue(Grid.RowProperty, 14);
                slider_OvpThr.SetValue(Grid.RowProperty, 14);
                textBox_OvpThr.SetValue(Grid.RowProperty, 14);
                label_OvpThrUnit.SetValue(Grid.RowProperty, 14);

                label_UvpThr.SetValue(Grid.RowProperty, 15);
                slider_UvpThr.SetValue(Grid.RowProperty, 15);
                textBox_UvpThr.SetValue(Grid.RowProperty, 15);
                label_UvpThrUnit.SetValue(Grid.RowProperty, 15);

                label_OtpDis.SetValue(Grid.RowProperty, 16);
                uniform_OtpDis.SetValue(Grid.RowProperty, 16);

                label_OtpAdj.SetValue(Grid.RowProperty, 16);
                comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);

                label_LtpSel.SetValue(Grid.RowProperty, 17);
                comboBox_LtpSel.SetValue(Grid.RowProperty, 17);
                label_LtpAdj.SetValue(Grid.RowProperty, 17);
                comboBox_LtpAdj.SetValue(Grid.RowProperty, 17);

                label_EtcEn.SetValue(Grid.RowProperty, 18);
                uniform_EtcEn.SetValue(Grid.RowProperty, 18);

                // IripRe is hidden first and shown again below for every chip except the qualifier
                // tested next.
                label_IripRe.Visibility = Visibility.Hidden;
                uniform_IripRe.Visibility = Visibility.Hidden;


                // For these chips, LtpSel and its label move to row 11, column 2, and the combo
                // box spans two columns with a 60-unit left margin. EtcEn keeps row 18.
                if (chipType != (byte)QUALIFIER.FS9336AS)
                {
                    label_IripRe.Visibility = Visibility.Visible;
                    uniform_IripRe.Visibility = Visibility.Visible;

                    label_EtcEn.SetValue(Grid.RowProperty, 18);
                    uniform_EtcEn.SetValue(Grid.RowProperty, 18);

                    label_LtpSel.SetValue(Grid.RowProperty, 11);
                    comboBox_LtpSel.SetValue(Grid.RowProperty, 11);
                    label_LtpSel.SetValue(Grid.ColumnProperty, 2);
                    comboBox_LtpSel.SetValue(Grid.ColumnProperty, 2);
                    comboBox_LtpSel.SetValue(Grid.ColumnSpanProperty, 2);
                    comboBox_LtpSel.Margin = new System.Windows.Thickness(60, 0, 0, 0);
                }
            }
            else if (sensorMode == (short)SensorMode.FOC_SENSOR)
            {
                // Sensor-mode layout depends on the chip type and circuit type passed in.
                ParamDisplayInSensorMode(chipType, CircuitType);
            }
            else if (sensorMode == (short)SensorMode.FOC_NO_SENSOR)
            {
                // Sensorless layout is delegated the same way, using the same chip type and
                // circuit type.
                ParamDisplayInSensorlessMode(chipType, CircuitType);
            }
        }
        #endregion
    }
}
