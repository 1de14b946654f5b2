/*
 * Holds the debug and logging part of the main window. It rearranges and locks controls for one
 * chip layout and checks the slave ID box. It starts a debug run and writes register snapshots as
 * text logs. btnDebug_Click sets the operation flags and calls ExecuteDebugOperation. That method
 * can first read register 0x86 through the debugger DLL and compare it with theRegisterDeivceID,
 * then runs ExecuteDebugOpt. The log writers copy the shared sPreReg or sPreRReg tables, and
 * InitParamBeforeDebug is what fills sPreReg with 0x3E address/value pairs taken from
 * m_byEfuseArr.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rearranges the parameter grid for the shared FT8161N/FS9336 layout. It hides the
        /// ItripSrc and IripRe choices and shows the limit section with the LcpDa controls locked.
        /// It then moves the protection rows down so they run in order from row 6 to row 18.
        /// </summary>
        public void FT8161NAndFS9336Common()
        {
            label_ItripSrc.IsEnabled = false;
            label_ItripSrc.Visibility = Visibility.Hidden;
            radioBtn_ItripSrc0.Visibility = Visibility.Hidden;
            radioBtn_ItripSrc1.Visibility = Visibility.Hidden;
            label_IripRe.IsEnabled = false;
            label_IripRe.Visibility = Visibility.Hidden;
            radioBtn_IripRe0.IsEnabled = false;
            radioBtn_IripRe0.Visibility = Visibility.Hidden;
            // IripRe1 is checked before it is hidden, so the hidden choice stays set to 1 while
            // the user cannot change it.
            radioBtn_IripRe1.IsChecked = true;
            radioBtn_IripRe1.IsEnabled = false;
            radioBtn_IripRe1.Visibility = Visibility.Hidden;


            label_LimitMod.Visibility = Visibility.Visible;
            uniform_LimitMod.Visibility = Visibility.Visible;
            label_LcpDa.Visibility = Visibility.Visible;
            label_LcpDa.IsEnabled = false;
            // When inOpenMode is true the current LcpDa slider value is kept; otherwise it is
            // reset to 0 before being locked.
            if (inOpenMode == false)
            {
                slider_LcpDa.Value = 0;
            }
            slider_LcpDa.IsEnabled = false;
            slider_LcpDa.Visibility = Visibility.Visible;
            textBox_LcpDa.IsEnabled = false;
            textBox_LcpDa.Visibility = Visibility.Visible;
            label_LcpDaCalcul.IsEnabled = false;
            label_LcpDaCalcul.Visibility = Visibility.Visible;
            label_LimitEn.IsEnabled = true;
            label_LimitEn.Visibility = Visibility.Visible;
            com_LimitEn.IsEnabled = true;
            com_LimitEn.Visibility = Visibility.Visible;


            // LimitEn is placed at row 6, with the label in column 0 and the combo box in column
            // 1. It gets a fixed 80-wide, left-aligned box so it fits beside its label.
            label_LimitEn.SetValue(Grid.RowProperty, 6);
            label_LimitEn.SetValue(Grid.ColumnProperty, 0);
            com_LimitEn.SetValue(Grid.RowProperty, 6);
            com_LimitEn.SetValue(Grid.ColumnProperty, 1);
            com_LimitEn.Width = 80;
            com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;

            label_LimitMod.SetValue(Grid.RowProperty, 7);
            uniform_LimitMod.SetValue(Grid.RowProperty, 7);
            label_LimitITrip.SetValue(Grid.RowProperty, 8);
            slider_LimitITrip.SetValue(Grid.RowProperty, 8);
            textBox_LimitITrip.SetValue(Grid.RowProperty, 8);
            label_LimitITripCalcul.SetValue(Grid.RowProperty, 8);

            label_LcpDa.SetValue(Grid.RowProperty, 9);
            slider_LcpDa.SetValue(Grid.RowProperty, 9);
            textBox_LcpDa.SetValue(Grid.RowProperty, 9);
            label_LcpDaCalcul.SetValue(Grid.RowProperty, 9);


            // LcpSel shares row 10 with OcpDis but is set to column 2; the OcpDis column is not
            // changed here.
            label_LcpSel.SetValue(Grid.RowProperty, 10);
            label_LcpSel.SetValue(Grid.ColumnProperty, 2);
            comboBox_LcpSel.SetValue(Grid.RowProperty, 10);
            comboBox_LcpSel.SetValue(Grid.ColumnProperty, 2);


            label_OcpDis.SetValue(Grid.RowProperty, 10);
            uniform_OcpDis.SetValue(Grid.RowProperty, 10);
            label_OcpDa.SetValue(Grid.RowProperty, 11);
            textBox_OcpDa.SetValue(Grid.RowProperty, 11);
            textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 11);


            label_OcpMod.SetValue(Grid.RowProperty, 12);
            uniform_OcpMod.SetValue(Grid.RowProperty, 12);
            label_OcpSel.SetValue(Grid.RowProperty, 13);
            uniform_OcpSel.SetValue(Grid.RowProperty, 13);
            label_OuvpThr.SetValue(Grid.RowProperty, 14);
            uniform_OuvpThr.SetValue(Grid.RowProperty, 14);
            label_OvpThr.SetValue(Grid.RowProperty, 15);
            slider_OvpThr.SetValue(Grid.RowProperty, 15);
            textBox_OvpThr.SetValue(Grid.RowProperty, 15);
            label_OvpThrUnit.SetValue(Grid.RowProperty, 15);

            label_UvpThr.SetValue(Grid.RowProperty, 16);
            slider_UvpThr.SetValue(Grid.RowProperty, 16);
            textBox_UvpThr.SetValue(Grid.RowProperty, 16);
            label_UvpThrUnit.SetValue(Grid.RowProperty, 16);

            label_OtpDis.SetValue(Grid.RowProperty, 17);
            uniform_OtpDis.SetValue(Grid.RowProperty, 17);
            label_OtpAdj.SetValue(Grid.RowProperty, 17);
            comboBox_OtpAdj.SetValue(Grid.RowProperty, 17);
            label_LtpSel.SetValue(Grid.RowProperty, 18);
            comboBox_LtpSel.SetValue(Grid.RowProperty, 18);
            label_LtpAdj.SetValue(Grid.RowProperty, 18);
            comboBox_LtpAdj.SetValue(Grid.RowProperty, 18);

            // LimitMod1 and LimitMod2 are locked off. Between LimitMod3 and LimitMod4, whichever
            // is checked disables the other, so the current choice cannot be switched. If neither
            // is checked, this code leaves both as they were.
            radioBtn_LimitMod1.IsEnabled = false;
            radioBtn_LimitMod2.IsEnabled = false;
            if (radioBtn_LimitMod3.IsChecked == true)
                radioBtn_LimitMod4.IsEnabled = false;
            if (radioBtn_LimitMod4.IsChecked == true)
                radioBtn_LimitMod3.IsEnabled = false;


            // The second OCP mode is disabled and hidden for this layout.
            radioBtn_OcpMod2.IsEnabled = false;
            radioBtn_OcpMod2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Checks the slave ID when the box loses focus. The text is parsed as base-16 and must
        /// fall in 0x00–0x7F. For example, "7F" gives 127 and is kept, "80" gives 128 and is
        /// rejected, and "1G" or "1FF" throws and is rejected. On rejection the box is restored
        /// rather than left with bad text.
        /// </summary>
        private void textBox_SlvID_LostFocus(object sender, RoutedEventArgs e)
        {
            // Skips the check while the window is closing, so no message box pops up during
            // shutdown.
            if (m_isWindowClosing)
            {
                return;
            }
            int iTry = 0;
            string strInput = textBox_SlvID.Text;
            try
            {
                // Any parse failure, including a value too large for a byte, lands in the catch
                // below with the same message.
                byte byInput = Convert.ToByte(strInput, 16);
                if (byInput > 0x7F)
                {
                    MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                    iTry = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input hex format integer between 0x00 and 0x7F.");
                iTry = 1;
            }
            if (iTry != 0)
            {
                // With defaults loaded, the restored text comes from the stored configuration,
                // formatted as two-digit hex. For example, slave ID 5 becomes "0x05". Otherwise
                // the text comes from the Cfg_UserCfgSlvID resource.
                if (m_byIsLoadDefault == 1)
                {
                    Byte byTmp = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
                    string strByte = String.Format("0x{0:X2}", byTmp);
                    textBox_SlvID.Text = strByte;
                }
                else
                    textBox_SlvID.Text = (string)FindResource("Cfg_UserCfgSlvID");
            }
        }
        private void textBox_UID1_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Marks the operation as debug and sets debuggingClick, which ExecuteDebugOperation needs
        /// in order to run its device check. Recording is switched on before the CSV step runs; the
        /// debug result is not used here.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;
            debuggingClick = true;

            m_blRecord = true;
            RecordSpeedFaultCodeCSV();
            iRet = ExecuteDebugOperation();
        }

        private int ExecuteDebugOperation()
        {
            int iRet = 0;
            bool bRet;
            // The device check is skipped on first launch or when the call did not come from the
            // debug button, and the code goes straight to ExecuteDebugOpt.
            if ((thefirstLaunch == true) || (debuggingClick == false))
            {
            }
            else
            {
                // Builds a one-entry request asking for register 0x86. The arrays get the full 384
                // slots, but only index 0 is used.
                DllDebuggerAPI.S_PreReg sPreTmpReg;
                sPreTmpReg = new DllDebuggerAPI.S_PreReg();
                sPreTmpReg.adwRegAdd = new uint[384];
                sPreTmpReg.adwRegVal = new uint[384];

                sPreTmpReg.byRegisterNum = 1;
                sPreTmpReg.adwRegAdd[0] = 0x86;
                sPreTmpReg.adwRegVal[0] = 0;
                byte byCt = 0x13;
                byte byTar = 0x13;
                // The operation type is set before the pass-through call; its boolean result is
                // not checked.
                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byCt, byTar);

                iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreTmpReg);
                // A non-zero status or a value other than theRegisterDeivceID shows a warning and
                // stops before ExecuteDebugOpt runs.
                if ((0 != iRet) || (theRegisterDeivceID != sPreTmpReg.adwRegVal[0]))
                {
                    MessageBox.Show("Devices Error", "Warning", MessageBoxButton.OK);
                    return iRet;
                }
            }
            // Only a zero result sets m_byDebugFlag. When Simulate Comm is checked, it also dumps
            // the registers that were written.
            iRet = ExecuteDebugOpt();
            if (iRet == 0)
            {
                m_byDebugFlag = 1;
                bool bIsChecked = this.checkBox_SimulateComm.IsChecked == true;
                if (bIsChecked == true)
                {
                    LogWriteDataToTxt();
                }
            }
            return iRet;
        }

        /// <summary>
        /// Copies the first byRegisterNum entries of sPreReg into a fresh 384-slot table and writes
        /// it to log\logWriteReg.txt under the current directory. The method returns true whatever
        /// WriteArrayToTxt reports.
        /// </summary>
        private bool LogWriteDataToTxt()
        {
            bool bRet = true;
            DllDebuggerAPI.S_PreReg sPregParm;
            sPregParm = new DllDebuggerAPI.S_PreReg();
            sPregParm.adwRegAdd = new uint[384];
            sPregParm.adwRegVal = new uint[384];
            int i = 0;
            sPregParm.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPregParm.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                sPregParm.adwRegVal[i] = sPreReg.adwRegVal[i];
            }

            String sPath = Environment.CurrentDirectory + "\\log\\logWriteReg.txt";
            WriteArrayToTxt(sPregParm, sPath);

            return bRet;
        }

        /// <summary>
        /// Same copy as the write log, but it goes to log\logReadReg.txt. Each slot is zeroed and
        /// then overwritten with the sPreReg entry.
        /// </summary>
        public bool LogReadDataToTxt()
        {
            bool bRet = true;
            DllDebuggerAPI.S_PreReg sPregParm;
            sPregParm = new DllDebuggerAPI.S_PreReg();
            sPregParm.adwRegAdd = new uint[384];
            sPregParm.adwRegVal = new uint[384];
            int i = 0;
            sPregParm.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPregParm.adwRegAdd[i] = 0;
                sPregParm.adwRegVal[i] = 0;

                sPregParm.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                sPregParm.adwRegVal[i] = sPreReg.adwRegVal[i];
            }

            String sPath = Environment.CurrentDirectory + "\\log\\logReadReg.txt";
            WriteArrayToTxt(sPregParm, sPath);

            return bRet;
        }

        /// <summary>
        /// Logs the eFuse table from sPreRReg, both addresses and values, to log\logWriteEfuse.txt.
        /// </summary>
        private bool LogWriteEfuseToTxt()
        {
            bool bRet = true;
            DllDebuggerAPI.S_PreReg sPregParm;
            sPregParm = new DllDebuggerAPI.S_PreReg();
            sPregParm.adwRegAdd = new uint[384];
            sPregParm.adwRegVal = new uint[384];
            int i = 0;
            sPregParm.byRegisterNum = sPreRReg.byRegisterNum;
            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                sPregParm.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                sPregParm.adwRegVal[i] = sPreRReg.adwRegVal[i];
            }

            String sPath = Environment.CurrentDirectory + "\\log\\logWriteEfuse.txt";
            WriteArrayToTxt(sPregParm, sPath);

            return bRet;
        }

        /// <summary>
        /// Takes the eFuse addresses from sPreRReg but the values from m_byREfuseArr at the same
        /// index, then writes them to log\logReadEfuse.txt.
        /// </summary>
        private bool LogReadEfueToTxt()
        {
            bool bRet = true;
            DllDebuggerAPI.S_PreReg sPregParm;
            sPregParm = new DllDebuggerAPI.S_PreReg();
            sPregParm.adwRegAdd = new uint[384];
            sPregParm.adwRegVal = new uint[384];
            int i = 0;
            sPregParm.byRegisterNum = sPreRReg.byRegisterNum;
            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                sPregParm.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                sPregParm.adwRegVal[i] = m_byREfuseArr[i];
            }

            String sPath = Environment.CurrentDirectory + "\\log\\logReadEfuse.txt";
            WriteArrayToTxt(sPregParm, sPath);
            return bRet;
        }

        /// <summary>
        /// Joins the strings with '|' and overwrites the file, so {"a","b"} is stored as "a|b". A
        /// null path or array returns false. An empty array makes the trailing-separator Substring
        /// throw, which the catch turns into false.
        /// </summary>
        private bool ArrayToTxt(String[] array, String path)
        {
            if (path == null || array == null)
            {
                return false;
            }
            try
            {
                String content = "";
                foreach (String item in array)
                {
                    content += item;
                    content += "|";
                }
                // Drops the '|' left after the last item.
                content = content.Substring(0, content.Length - 1);
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(content);
                sw.Flush();
                sw.Close();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the whole file and splits it on '|', so "a|b" comes back as {"a","b"}. A null
        /// path, or any read error such as a missing file, returns null.
        /// </summary>
        private String[] TxtToArray(String path)
        {
            if (path == null)
            {
                return null;
            }
            try
            {
                String content = "";
                StreamReader sr = new StreamReader(path);
                content = sr.ReadToEnd();
                sr.Close();
                String[] array = content.Split('|');
                return array;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a fixed header, then one line per register. Both address and value are cut to
        /// their low byte, so address 0x1F2 prints as Reg[0xF2]. A line reads "   Reg[0x86] =
        /// 0x1A". The file is recreated on each call, and a null path or any I/O error returns
        /// false.
        /// </summary>
        private bool WriteArrayToTxt(DllDebuggerAPI.S_PreReg sPregParm, String path)
        {
            if (path == null)
            {
                return false;
            }
            try
            {
                uint uiData1, uiData2;
                String content, strData1, strData2;
                bool isEnd;
                uiData1 = 0;
                uiData2 = 0;
                content = "";
                strData1 = "";
                strData2 = "";
                isEnd = true;
                // isEnd is set true just above, so the header is written once, before the register
                // lines.
                if (isEnd == true)
                {
                    content += "        SelmerelTech  FT8215  Debugger    \r\n";
                    content += "----------------------------------------------------------------\r\n";
                    content += "      Type      Value";
                    content += "\r\n";
                    content += "----------------------------------------------------------------\r\n";
                    isEnd = false;
                }
                for (int i = 0; i < sPregParm.byRegisterNum; i++)
                {
                    uiData1 = sPregParm.adwRegAdd[i];
                    uiData2 = sPregParm.adwRegVal[i];
                    byte byHex;
                    byHex = (byte)uiData1;
                    String byteStr = String.Format("   Reg[0x{0:X2}]", byHex);
                    strData1 = byteStr;
                    byHex = (byte)uiData2;
                    byteStr = String.Format(" 0x{0:X2}", byHex);
                    strData2 = byteStr;
                    content += strData1;
                    content += " = ";
                    content += strData2;
                    content += "\r\n";

                }
                // Removes the last character, which is the '\n' of the final "\r\n", so the file
                // ends with a bare '\r'. With zero registers the header's last line is trimmed the
                // same way.
                content = content.Substring(0, content.Length - 1);
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(content);
                sw.Flush();
                sw.Close();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads and splits the file on '|' exactly as TxtToArray does, returning null on a null
        /// path or any read error.
        /// </summary>
        private String[] ReadTxtToArray(String path)
        {
            if (path == null)
            {
                return null;
            }
            try
            {
                String content = "";
                StreamReader sr = new StreamReader(path);
                content = sr.ReadToEnd();
                sr.Close();
                String[] array = content.Split('|');
                return array;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Applies only when m_i16SensorMode is 1 and none of LimitMod1–3 is checked. In that case
        /// it forces IripRe to 1 in both the UI and the configuration. It then sets ItripSrc to 1
        /// when HallSvMdEn is checked, otherwise to 0, again in both places.
        /// </summary>
        private void LimitModEnanle()
        {
            if (m_i16SensorMode == 1)
            {
                if ((radioBtn_LimitMod1.IsChecked == false) && (radioBtn_LimitMod2.IsChecked == false) && (radioBtn_LimitMod3.IsChecked == false))
                {
                    radioBtn_IripRe1.IsChecked = true;
                    m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
                    if (radioBtn_HallSvMdEn.IsChecked == true)
                    {
                        radioBtn_ItripSrc1.IsChecked = true;
                        m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
                    }
                    else
                    {
                        radioBtn_ItripSrc0.IsChecked = true;
                        m_sMotorParamCfg.m_sRunCfg.byItripSrc = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Prepares sPreReg for a debug run and returns 0 on success or 1 when CalculateParam
        /// fails. Speed control and direction are saved first because ConverUIToParam overwrites
        /// them from the UI. Speed control is put back when the on/off test is enabled or the
        /// operation is Stop. Direction is put back only when DirSwitch is checked.
        /// </summary>
        private int InitParamBeforeDebug()
        {
            byte bySpdOpt = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            byte byDirOpt = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            ConverUIToParam();
            if (m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn == 0x01 || m_eBtnOptType == E_BtnOptType.eBtn_OPT_STOP)
            {
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpdOpt;
                bool bChecked = this.checkBox_DirSwitch.IsChecked == true;
                if (bChecked)
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = byDirOpt;
            }
            bool bRun = false;
            bRun = CalculateParam();
            if (!bRun)
                return 1;
            int iIndex = 0;
            // Fills 0x3E (62) entries. Indices 0 to 0x38 map to consecutive addresses 0x85 to
            // 0xBD; index 0x38 gives 0x85+0x38 = 0xBD. The last five indices map in turn to 0x04,
            // 0x06, 0x02, 0x03 and 0xF2. Each value is taken from m_byEfuseArr at the same index,
            // so that array must hold at least 62 entries.
            sPreReg.byRegisterNum = 0x3E;
            byte byRegAdd = 0;
            for (iIndex = 0; iIndex < sPreReg.byRegisterNum; iIndex++)
            {
                if (iIndex > 0x38)
                {
                    if (iIndex == 0x39)
                        byRegAdd = 0x04;
                    else if (iIndex == 0x3A)
                        byRegAdd = 0x06;
                    else if (iIndex == 0x3B)
                        byRegAdd = 0x02;
                    else if (iIndex == 0x3C)
                        byRegAdd = 0x03;
                    else
                        byRegAdd = 0xF2;
                    sPreReg.adwRegAdd[iIndex] = byRegAdd;
                    sPreReg.adwRegVal[iIndex] = m_byEfuseArr[iIndex];
                }
                else
                {
                    sPreReg.adwRegAdd[iIndex] = (uint)(0x85 + iIndex);
                    sPreReg.adwRegVal[iIndex] = m_byEfuseArr[iIndex];
                }

            }
            return 0;
        }
    }

}
