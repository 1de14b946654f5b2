/*
 * Reads a chip's register block through a DLL pass-through interface while showing progress in the
 * status bar, and checks motor-configuration entries when their text boxes lose focus.
 * ReadRegister pauses the read thread and sets the operation type. It reads 35 registers, retrying
 * and rescanning the I2C address while the communication status stays 1, then reads 4 more and
 * appends them. It copies the low bytes into m_byREfuseArr before logging. The LostFocus handlers
 * share one pattern: parse, range-check, and on failure show a message and put back either the
 * stored config value or a resource default, chosen by m_byIsLoadDefault. The slider, combo box
 * and check box handlers write straight into m_sMotorParamCfg, and the Hall lead-angle sliders
 * redraw a nine-point curve.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using NPOI.HSSF.UserModel;
using System.Windows;

namespace TelviLix
{
    public partial class MainWindow : Window, IComponentConnector
    {
        /// <summary>
        /// Reads 35 registers into sPreReg and 4 more into sPreCcfgReg, then merges them so that
        /// sPreReg ends with 39 entries and m_byREfuseArr holds the low byte of each. Returns 0 on
        /// success and 2 if setting the operation type fails. Otherwise it returns the nonzero code
        /// from the pass-through, GetCommStatus or ScanI2CAddrDevID. Only the path that runs to the
        /// end reaches LogReadDataToTxt.
        /// </summary>
        public int ReadRegister()
        {
            int nRetVal = 0;

            // The read thread stays paused for the whole method, and every return below calls
            // RestoreReadThread first. Any new exit path must do the same.
            SurspendReadThread();

            // The bar is rebuilt on each call, and the order of the Add calls below fixes the
            // indices used later: item 3 is the elapsed-time value and item 6 is the progress bar.
            // Inserting or removing an item before them breaks the GetItemAt casts.
            statusBar1.Items.Clear();
            //StatusDev 读状态栏
            TextBlock StatusDev = new TextBlock();
            StatusDev.Text = "Device:";
            StatusDev.Width = 50;
            StatusDev.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(StatusDev);
            //StatusCmm 显示状态：读寄存器
            TextBlock StatusCmm = new TextBlock();
            StatusCmm.Text = "reading reg...";
            StatusCmm.Width = 80;
            StatusCmm.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            StatusCmm.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(StatusCmm);
            //StatusElapsedTime 显示读寄存器时经过的时间
            TextBlock StatusElapsedTime = new TextBlock();
            StatusElapsedTime.Text = "Elaps Time:";
            StatusElapsedTime.Width = 80;
            statusBar1.Items.Add(StatusElapsedTime);
            TextBlock StatusElapsedTime_Value = new TextBlock();
            StatusElapsedTime_Value.Text = "00:00:00";
            StatusElapsedTime_Value.Width = 80;
            statusBar1.Items.Add(StatusElapsedTime_Value);
            //flagEllipse 显示芯片是否ready的状态
            Ellipse flagStatBar = new Ellipse();
            flagStatBar.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            flagStatBar.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            flagStatBar.Width = 12;
            flagStatBar.Height = 12;
            // Takes the same brush object as flagEllipse, so the dot shows the ready state as it
            // is when the bar is built.
            flagStatBar.Fill = flagEllipse.Fill;
            statusBar1.Items.Add(flagStatBar);
            //StusMessage 显示状态：读取完成
            TextBlock StusMessage = new TextBlock();
            // lblMessage.Content must not be null here, since ToString is called on it directly.
            StusMessage.Text = lblMessage.Content.ToString();
            StusMessage.Width = 80;
            statusBar1.Items.Add(StusMessage);
            //pb
            ProgressBar pb = new ProgressBar();
            pb.Width = 480;
            pb.Height = 20;
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            // Animates Value from its current level to 20 over one second. Later steps animate the
            // same bar to 40 and then to 100.
            DoubleAnimation doubleanimation = new DoubleAnimation(20, duration);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            //pb ToolTip
            ToolTip toolTip = new ToolTip();
            toolTip.Content = "reading efs: 20%";
            pb.ToolTip = toolTip;
            statusBar1.Items.Add(pb);

            // Kept in a field and paired with dtEndTime near the end to fill the elapsed-time
            // item.
            dtBeginTime = (System.DateTime.Now);

            // The 35 addresses run from 0x85 to 0xA7 (0x85 + 34), and each value is cleared before
            // the read.
            sPreReg.byRegisterNum = 35;
            for (int i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPreReg.adwRegAdd[i] = (uint)(0x85 + i);
                sPreReg.adwRegVal[i] = 0;
            }

            byte _bSlaveAddr = 0x04;      //Read
            byte _bOptType = 0x13;
            // The slave address and operation type are passed as the constants shown. A false
            // result returns 2 before any register is read.
            bool _bResFunc = DllDebuggerAPI.DLL_GPLB32SetOptType(_bSlaveAddr, _bOptType);

            if (_bResFunc == false)
            {
                this.RestoreReadThread();
                nRetVal = 2;
                return nRetVal;
            }

            uint uiRegAddr = 0;

            //Just for Debugger tool
            //只有在USB linked判断失败的情况下，才会变更成对UI端清晰
            for (int i = 0; i < 3; i++)
            {
                // Fills sPreReg by reference with the values read. A nonzero result is returned as
                // it is, without a message.
                nRetVal = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(0, ref sPreReg);
                if (nRetVal != 0)
                {
                    this.RestoreReadThread();
                    return nRetVal;
                }

                // A GetCommStatus failure is reported to the user in a message box, unlike the
                // pass-through failure above.
                nRetVal = this.GetCommStatus();
                if (nRetVal != 0)
                {
                    this.RestoreReadThread();
                    System.Windows.MessageBox.Show("usb communication fail.");
                    return nRetVal;
                }
                // Any status other than 1 ends the retries and the read values are kept. With
                // status 1, pass 0 simply retries. Pass 1 also runs ScanI2CAddrDevID and returns 0
                // if the status is still 1, so no registers are stored. Pass 2 runs only after the
                // scan changed the status, and if that pass reads 1 again the loop ends and the
                // data is used anyway.
                if (m_byCommunicationStatus != 1) break;

                //表明USB Linked
                if (1 == i)
                {
                    nRetVal = this.ScanI2CAddrDevID();
                    if (nRetVal != 0)    //进行pScanI2CAddrDevID出错
                    {
                        this.RestoreReadThread();
                        System.Windows.MessageBox.Show("usb communication fail.");
                        return nRetVal;
                    }
                    if (m_byCommunicationStatus == 1)//表明USB Linked
                    {
                        this.RestoreReadThread();
                        // nRetVal is 0 here, so a caller sees success although m_byREfuseArr and
                        // the progress items were not updated.
                        return nRetVal;
                    }
                }
            }

            //read E-Fuse, total 35 REG
            uiRegAddr = 0;
            // Copies the low byte of each of the 35 values into m_byREfuseArr[0..34]; the cast
            // drops upper bits, so 0x1A5 becomes 0xA5. Both branches do the same work, and with 35
            // entries the index never passes 34.
            sPreReg.byRegisterNum = 35;
            for (int i = 0; i < sPreReg.byRegisterNum; ++i)
            {
                if (i <= 34)
                {
                    uiRegAddr = (byte)(sPreReg.adwRegAdd[i]);
                    this.m_byREfuseArr[i] = ((byte)(sPreReg.adwRegVal[i]));
                }
                else
                {
                    uiRegAddr = ((byte)(sPreReg.adwRegAdd[i]));
                    this.m_byREfuseArr[i] = ((byte)(sPreReg.adwRegVal[i]));
                }

            }

            ProgressBar pb_Ref = new ProgressBar();
            // Index 6 is the progress bar added above, and the cast fails if the item order
            // changes.
            pb_Ref = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration_Ref = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation_Ref = new DoubleAnimation(40, duration_Ref);
            pb_Ref.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, doubleanimation_Ref);
            //pb ToolTip
            ToolTip toolTip_Ref = new ToolTip();
            toolTip_Ref.Content = "reading:40%";
            pb_Ref.ToolTip = toolTip_Ref;
            statusBar1.Items.Refresh();

            //  E-Fuse CCFG
            sPreCcfgReg.byRegisterNum = 4;
            // Runs after the first read, so sPreReg.byRegisterNum becomes 39 (35 + 4) and covers
            // the entries appended after the second read. The adwRegAdd and adwRegVal arrays must
            // hold at least 39 elements.
            sPreReg.byRegisterNum += sPreCcfgReg.byRegisterNum;
            for (int i = 0; i < sPreCcfgReg.byRegisterNum; ++i)
            {
                // The four addresses are 4, 6, 2 and 3, in that order. Entry i lands at index 35 +
                // i in both m_byREfuseArr and sPreReg.
                if (0 == i)
                    sPreCcfgReg.adwRegAdd[i] = 4;
                else if (1 == i)
                    sPreCcfgReg.adwRegAdd[i] = 6;
                else if (2 == i)
                    sPreCcfgReg.adwRegAdd[i] = 2;
                else
                    sPreCcfgReg.adwRegAdd[i] = 3;

                sPreCcfgReg.adwRegVal[i] = 0;
            }

            _bSlaveAddr = 0x04;      //Read
            _bOptType = 0x13;
            // The operation type is set again before the second pass-through, with the same
            // constants as the first time.
            _bResFunc = DllDebuggerAPI.DLL_GPLB32SetOptType(_bSlaveAddr, _bOptType);
            if (_bResFunc == false)
            {
                this.RestoreReadThread();
                nRetVal = 2;
                return nRetVal;
            }

            // Unlike the first read, this one has no retry and no status check. A nonzero code is
            // returned after the read thread is restored.
            nRetVal = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(0, ref sPreCcfgReg);

            if (nRetVal != 0) { this.RestoreReadThread(); return nRetVal; }
            uiRegAddr = 0;
            for (int i = 0; i < sPreCcfgReg.byRegisterNum; ++i)
            {
                uiRegAddr = ((byte)(sPreCcfgReg.adwRegAdd[i]));
                // For i = 2, address 2 and the low byte of its value go to index 37 of both
                // arrays. sPreReg thus ends with the 35 earlier registers followed by these four.
                this.m_byREfuseArr[35 + i] = ((byte)sPreCcfgReg.adwRegVal[i]);
                this.sPreReg.adwRegAdd[35 + i] = uiRegAddr;
                this.sPreReg.adwRegVal[35 + i] = ((byte)sPreCcfgReg.adwRegVal[i]);
            }

            // The 10 ms pause comes before dtEndTime is taken, so it is counted in the elapsed
            // time.
            System.Threading.Thread.Sleep(10);

            dtEndTime = (System.DateTime.Now);
            TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
            String ElapsedTimeString = ts.ToString();
            // For spans under a day TimeSpan.ToString gives hh:mm:ss.fffffff. Keeping 11
            // characters turns 1.2345678 s, "00:00:01.2345678", into "00:00:01.23".
            ElapsedTimeString = ElapsedTimeString.Substring(0, 11);
            TextBlock StatusElapsedTime_Iterm = new TextBlock();
            StatusElapsedTime_Iterm.Text = ElapsedTimeString;

            // Item 3 is the "00:00:00" value block, not its "Elaps Time:" label at index 2.
            StatusElapsedTime_Iterm = (TextBlock)statusBar1.Items.GetItemAt(3);
            StatusElapsedTime_Iterm.Text = ElapsedTimeString;
            statusBar1.Items.Refresh();

            ProgressBar pb_Done = new ProgressBar();
            pb_Done = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration_Done = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation_Done = new DoubleAnimation(100, duration_Done);
            pb_Done.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, doubleanimation_Done);
            //pb ToolTip
            ToolTip toolTip_Done = new ToolTip();
            toolTip_Done.Content = "100%, read register completely";
            pb_Done.ToolTip = toolTip_Done;
            statusBar1.Items.Refresh();

            // Logging happens only on this path; every earlier return skips it.
            LogReadDataToTxt();

            this.RestoreReadThread();

            return nRetVal;
        }

        /// <summary>
        /// Checks that the Ebw box holds an unsigned 16-bit integer no greater than
        /// DBT_DEVICEARRIVAL. Empty, negative, non-numeric or over-65535 text throws in Parse and
        /// goes to the catch, which shows the same message as an out-of-range value. A valid entry
        /// stays in the box and is not written to m_sMotorParamCfg here.
        /// </summary>
        private void textBox_EBw_LostFocus(object sender, RoutedEventArgs e)
        {
            int nCheck = 0;//此处如果将函数设置为int型返回值会报错，故移到外部，数据定义为字符串和整型

            string EbwStringText = this.textBox_EBw.Text;
            UInt16 Ebw;
            bool bFlag;
            try
            {
                Ebw = UInt16.Parse(EbwStringText);
                bFlag = (Ebw <= DBT_DEVICEARRIVAL);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 32768.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 32768.");
                nCheck = 1;
            }

            // On failure the box is reset. When m_byIsLoadDefault is 1 it shows the stored wEbw,
            // otherwise the Cfg_FocEbwTxtBox resource string. Because of the double negation
            // through bFlag, the first branch runs only for 1.
            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_EBw.Text = (this.m_sMotorParamCfg.m_sFocParamCfg.wEbw).ToString();
                else this.textBox_EBw.Text = ((string)FindResource("Cfg_FocEbwTxtBox"));
            }
        }

        /// <summary>
        /// byte.Parse rejects anything above 255 by throwing. So 201 to 255 fail the range check
        /// and 256 or more fail in the catch, both with the same message. On failure, fAtoBw is
        /// restored when m_byIsLoadDefault is 1, otherwise the Cfg_FocAtoBw resource.
        /// </summary>
        private void textBox_AtoBw_LostFocus(object sender, RoutedEventArgs e)
        {
            int nCheck = 0;//此处如果将函数设置为int型返回值会报错，故移到外部，数据定义为字符串和整型

            string AtoBwStringText = this.textBox_AtoBw.Text;
            byte AtoBw;
            bool bFlag;
            try
            {
                AtoBw = byte.Parse(AtoBwStringText);
                bFlag = (AtoBw <= 200);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 200.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 200.");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_AtoBw.Text = (this.m_sMotorParamCfg.m_sFocParamCfg.fAtoBw).ToString();
                else this.textBox_AtoBw.Text = ((string)FindResource("Cfg_FocAtoBw"));
            }
        }

        /// <summary>
        /// float.Parse follows the current culture's number format, so the decimal separator the
        /// user must type depends on system settings. The bounds are inclusive: 0.001 and 20.000
        /// pass, while 0.0009 and 20.01 fail. On failure, fStartCurrent or Cfg_StartCurrent is
        /// restored, chosen by m_byIsLoadDefault as in the other handlers.
        /// </summary>
        private void textBox_StartCurrent_LostFocus(object sender, RoutedEventArgs e)
        {
            string startCurrentStringText = this.textBox_StartCurrent.Text;
            int nCheck = 0;
            float startCurrent;
            bool bFlag;
            try
            {
                startCurrent = float.Parse(startCurrentStringText);
                bFlag = !((startCurrent < 0.001) || (startCurrent > 20.000));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.001 and 20.000.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.001 and 20.000.");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_StartCurrent.Text = (this.m_sMotorParamCfg.m_sStartCfg.fStartCurrent).ToString();
                else this.textBox_StartCurrent.Text = ((string)FindResource("Cfg_StartCurrent"));
            }
        }

        /// <summary>
        /// Accepts 0.0 to 4.0 inclusive. On failure, fDqKp from m_sRunCfg or the Cfg_RunDQKP
        /// resource is restored.
        /// </summary>
        private void textBox_DQKp_LostFocus(object sender, RoutedEventArgs e)
        {
            string dqKpStringText = this.textBox_DQKp.Text;
            int nCheck = 0;
            float dqKp;
            bool bFlag;
            try
            {
                dqKp = float.Parse(dqKpStringText);
                bFlag = !((dqKp < 0.0) || (dqKp > 4.0));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_DQKp.Text = (this.m_sMotorParamCfg.m_sRunCfg.fDqKp).ToString();
                else this.textBox_DQKp.Text = ((string)FindResource("Cfg_RunDQKP"));
            }
        }

        /// <summary>
        /// Same pattern as DQKp with a tighter upper bound of 0.5. On failure, fDqKi or Cfg_RunDQKI
        /// is restored.
        /// </summary>
        private void textBox_DQKi_LostFocus(object sender, RoutedEventArgs e)
        {
            string dqKiStringText = this.textBox_DQKi.Text;
            int nCheck = 0;
            float dqKi;
            bool bFlag;
            try
            {
                dqKi = float.Parse(dqKiStringText);
                bFlag = !((dqKi < 0.0) || (dqKi > 0.5));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_DQKi.Text = (this.m_sMotorParamCfg.m_sRunCfg.fDqKi).ToString();
                else this.textBox_DQKi.Text = ((string)FindResource("Cfg_RunDQKI"));
            }
        }

        /// <summary>
        /// WKp uses the same 0.0 to 4.0 range as DQKp. On failure, fWKp or Cfg_RunWKP is restored.
        /// </summary>
        private void textBox_WKp_LostFocus(object sender, RoutedEventArgs e)
        {
            string wKpStringText = this.textBox_WKp.Text;
            int nCheck = 0;
            float wKp;
            bool bFlag;
            try
            {
                wKp = float.Parse(wKpStringText);
                bFlag = !((wKp < 0.0) || (wKp > 4.0));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {

                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_WKp.Text = (this.m_sMotorParamCfg.m_sRunCfg.fWKp).ToString();
                else this.textBox_WKp.Text = ((string)FindResource("Cfg_RunWKP"));
            }
        }

        /// <summary>
        /// WKi shares the 0.0 to 0.5 range of DQKi. On failure, fWKi or Cfg_RunWKI is restored.
        /// </summary>
        private void textBox_WKi_LostFocus(object sender, RoutedEventArgs e)
        {
            string wKiStringText = this.textBox_WKi.Text;
            int nCheck = 0;
            float wKi;
            bool bFlag;
            try
            {
                wKi = float.Parse(wKiStringText);
                bFlag = !((wKi < 0.0) || (wKi > 0.5));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {

                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_WKi.Text = (this.m_sMotorParamCfg.m_sRunCfg.fWKi).ToString();
                else this.textBox_WKi.Text = ((string)FindResource("Cfg_RunWKI"));
            }
        }

        private void textBox_LockMinSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            // The three bases are zeroed first, so the bound comes from what
            // CacluCurrenAndSpeedBase leaves in m_fMotorSpeedBase on this call.
            m_fMotorVoltageBase = 0.0f;
            m_fMotorCurrentBase = 0.0f;
            m_fMotorSpeedBase = 0.0f;
            this.CacluCurrenAndSpeedBase();

            int nCheck = 0;
            // The bound is a quarter of the speed base, truncated. A base of 1001.0 gives 250, so
            // 250 passes and 251 fails.
            uint up = (uint)(m_fMotorSpeedBase / 4);
            string textBoxText = this.textBox_LockMinSpeed.Text;
            uint inputValue;
            bool bFlag;
            try
            {
                inputValue = UInt32.Parse(textBoxText);
                bFlag = (inputValue <= up);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                // On failure, wLockMinSpeed from m_sProtectCfg or the Cfg_PtLockMinSpeed resource
                // is restored, chosen by m_byIsLoadDefault.
                if (!bFlag) this.textBox_LockMinSpeed.Text = (this.m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed).ToString();
                else this.textBox_LockMinSpeed.Text = ((string)FindResource("Cfg_PtLockMinSpeed"));
            }
        }

        private void textBox_LockMaxSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0.0f;
            m_fMotorCurrentBase = 0.0f;
            m_fMotorSpeedBase = 0.0f;
            this.CacluCurrenAndSpeedBase();

            int nCheck = 0;
            // Unlike the minimum lock speed, the bound is the whole speed base, truncated: 1001.9
            // allows up to 1001. On failure, wLocMaxSpeed or Cfg_PtLockMaxSpeed is restored.
            uint up = (uint)m_fMotorSpeedBase;
            string textBoxText = this.textBox_LockMaxSpeed.Text;
            uint inputValue;
            bool bFlag;
            try
            {
                inputValue = UInt32.Parse(textBoxText);
                bFlag = (inputValue <= up);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_LockMaxSpeed.Text = (this.m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed).ToString();
                else this.textBox_LockMaxSpeed.Text = ((string)FindResource("Cfg_PtLockMaxSpeed"));
            }
        }

        private void textBox_LPNorhCur_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0.0f;
            m_fMotorCurrentBase = 0.0f;
            m_fMotorSpeedBase = 0.0f;
            this.CacluCurrenAndSpeedBase();

            int nCheck = 0;
            // The bound is half the current base, kept as a float: a base of 5.0 allows up to 2.5.
            // The message shows this bound through float ToString.
            float up = m_fMotorCurrentBase / 2;
            string textBoxText = this.textBox_LPNorhCur.Text;
            float inputValue;
            bool bFlag;
            try
            {
                inputValue = float.Parse(textBoxText);
                bFlag = (!(inputValue > up));
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and " + up.ToString());
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input float data between 0.0 and " + up.ToString());
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                // On failure, fLpNorhCurrent or Cfg_PtLPNorhCurrent is restored, chosen by
                // m_byIsLoadDefault.
                if (!bFlag) this.textBox_LPNorhCur.Text = (this.m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent).ToString();
                else this.textBox_LPNorhCur.Text = ((string)FindResource("Cfg_PtLPNorhCurrent"));
            }
        }

        private void textBox_LimitSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0.0f;
            m_fMotorCurrentBase = 0.0f;
            m_fMotorSpeedBase = 0.0f;
            this.CacluCurrenAndSpeedBase();

            int nCheck = 0;
            float ctrlCurran = m_fMotorCurrentBase;
            uint up = (uint)m_fMotorSpeedBase;
            // The bound is one less than the truncated speed base: 3000.7 becomes 3000, then 2999.
            // The limit must therefore stay strictly below the base.
            up--;
            string textBoxText = this.textBox_LimitSpeed.Text;
            uint inputValue;
            bool bFlag;
            try
            {
                inputValue = UInt32.Parse(textBoxText);
                bFlag = (inputValue <= up);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and " + up.ToString());
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                // On failure, wLimitSpeed from m_sExtendCfg or the Cfg_RunLimitSpeed resource is
                // restored.
                if (!bFlag) this.textBox_LimitSpeed.Text = (this.m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed).ToString();
                else this.textBox_LimitSpeed.Text = ((string)FindResource("Cfg_RunLimitSpeed"));
            }
        }

        /// <summary>
        /// Accepts 0 to 31. UInt16.Parse lets 32 to 65535 reach the range check and sends anything
        /// else to the catch. On failure, byXON0 or Cfg_CurveCfgXON0Def is restored.
        /// </summary>
        private void textBox_XON0_LostFocus(object sender, RoutedEventArgs e)
        {
            int nCheck = 0;
            string xon0StringText = this.textBox_XON0.Text;
            ushort xon0;
            bool bFlag;
            try
            {
                xon0 = UInt16.Parse(xon0StringText);
                bFlag = (xon0 <= 31);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_XON0.Text = (this.m_sMotorParamCfg.m_sTargetSpdCurve.byXON0).ToString();
                else this.textBox_XON0.Text = ((string)FindResource("Cfg_CurveCfgXON0Def"));
            }
        }

        /// <summary>
        /// Same as XON0 but with a bound of 63. On failure, byX_ON or Cfg_CurveCfgXONDef is
        /// restored.
        /// </summary>
        private void textBox_XON_LostFocus(object sender, RoutedEventArgs e)
        {
            int nCheck = 0;
            string xonStringText = this.textBox_XON.Text;
            ushort xon1;
            bool bFlag;
            try
            {
                xon1 = UInt16.Parse(xonStringText);
                bFlag = (xon1 <= 63);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_XON.Text = (this.m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON).ToString();
                else this.textBox_XON.Text = ((string)FindResource("Cfg_CurveCfgXONDef"));
            }
        }

        //      Wout Max
        private void textBox_WOutMax_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Accepts 0 to 100 through byte.Parse. On failure, bySpdCtrl from m_sUserStatusInfoCfg or
        /// Cfg_UserCfgSpdCtrlDef is restored.
        /// </summary>
        private void textBox_SpdCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            int nCheck = 0;
            string spdCtrlStringText = this.textBox_SpdCtrl.Text;
            byte spdCtrl;
            bool bFlag;
            try
            {
                spdCtrl = byte.Parse(spdCtrlStringText);
                bFlag = (spdCtrl <= 100);
                if (!bFlag)
                {
                    System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 100.");
                    nCheck = 1;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 100.");
                nCheck = 1;
            }

            bFlag = (0 == nCheck);
            if (!bFlag)
            {
                bFlag = !(1 == this.m_byIsLoadDefault);
                if (!bFlag) this.textBox_SpdCtrl.Text = (this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl).ToString();
                else this.textBox_SpdCtrl.Text = ((string)FindResource("Cfg_UserCfgSpdCtrlDef"));
            }
        }

        private void checkBox_DirSwitch_Checked(object sender, RoutedEventArgs e)
        {
            bool FWD;
            bool? NULLABLE;
            NULLABLE = checkBox_DirSwitch.IsChecked;
            // An indeterminate (null) IsChecked has GetValueOrDefault false, so it stores 0 like
            // an unchecked box. Only true stores 1.
            FWD = ((NULLABLE.GetValueOrDefault() && NULLABLE.HasValue) == true);
            if (FWD)
            {
                this.m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch = 1;
            }
            else
            {
                this.m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch = (byte)(0);
            }
        }

        /// <summary>
        /// Limits the RSD mode index by the hall mode index from comboBox_HallMd. Hall modes 1, 5
        /// or 7 allow only index 1, mode 3 allows 1 or 3, and mode 0 allows 1, 2 or 3. Any other
        /// hall mode leaves the choice alone. A disallowed pick is moved to index 1, with a warning
        /// for hall modes 3 and 0. The choice itself is not stored in m_sMotorParamCfg here.
        /// </summary>
        private void comboBox_RSDMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBox combobx = sender as ComboBox;

            byte HallMd = (byte)comboBox_HallMd.SelectedIndex;

            if ((1 == HallMd) || (5 == HallMd) || (7 == HallMd))
            {
                //not RSD1:
                if (1 != combobx.SelectedIndex)
                    combobx.SelectedIndex = 1;
            }
            else if (3 == HallMd)
            {
                if ((1 != combobx.SelectedIndex) && (3 != combobx.SelectedIndex))
                {
                    // The warning names the item at the stored byRsdMode index rather than the new
                    // selection, so byRsdMode must be a valid index into combobx.Items.
                    string warningStringText = "If hall_md equals 0, RSD Mode can only choose \"RSD1\" / \"RSD2\" / \"RSD3\" selection. But now RSD Mode is \"" + combobx.Items[(int)this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". So change RSD Mode selection to \"RSD1\".";
                    System.Windows.MessageBox.Show(warningStringText, "Message", MessageBoxButton.OK, MessageBoxImage.Warning);

                    // Setting SelectedIndex raises SelectionChanged again. Index 1 is allowed in
                    // every branch, so the second pass changes nothing and the recursion stops.
                    combobx.SelectedIndex = 1;
                }
            }
            else if (0 == HallMd)
            {
                if ((1 != combobx.SelectedIndex) && (2 != combobx.SelectedIndex) && (3 != combobx.SelectedIndex))
                {
                    string warningStringText = "If hall_md equals 0, RSD Mode can only choose \"RSD1\" / \"RSD2\" / \"RSD3\" selection. But now RSD Mode is \"" + combobx.Items[(int)this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode].ToString() + "\". So change RSD Mode selection to \"RSD1\".";
                    System.Windows.MessageBox.Show(warningStringText, "Message", MessageBoxButton.OK, MessageBoxImage.Warning);

                    combobx.SelectedIndex = 1;
                }
            }

            // The threshold radio buttons and the mode-2 time slider can be used only for indices
            // 2 and 3. Any other index disables them and sets the slider back to 0.
            if ((2 == combobx.SelectedIndex) || (3 == combobx.SelectedIndex))
            {
                radioBtn_ThresholdL.IsEnabled = (true);
                radioBtn_ThresholdH.IsEnabled = (true);
                slider_IsdMd2Time.IsEnabled = (true);
                textBlock_IsdMd2Time.IsEnabled = (true);

            }
            else
            {
                radioBtn_ThresholdL.IsEnabled = (false);
                radioBtn_ThresholdH.IsEnabled = (false);
                slider_IsdMd2Time.IsEnabled = (false);
                textBlock_IsdMd2Time.IsEnabled = (false);

                slider_IsdMd2Time.Value = 0;
            }
        }
        private void comboBox_RsdBrakeEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectedIndex is stored as a byte, so the item order of the combo box is the stored
            // code.
            this.m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = (byte)(comboBox_RsdBrakeEn.SelectedIndex);
        }

        //      Align Duty
        private void slider_AlignDuty_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates, so a slider value of 12.9 stores 12, and HandleAlignDutyDisplay
            // then shows that stored code.
            byte value = (byte)(this.slider_AlignDuty.Value);
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = value;
            HandleAlignDutyDisplay(value);
        }
        //      Align Time
        private void slider_AlignTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Truncates the same way as Align Duty and stores the result in byAlignTime.
            byte value = (byte)(this.slider_AlignTime.Value);
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = value;
            HandleAlignTimeDisplay(value);
        }

        private void slider_HallLockSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            float value = (float)(this.slider_HallLockSel.Value);
            this.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = (float)(value);

            // The lock-min-speed box is refreshed from the slider only while it is disabled. While
            // it is enabled it keeps what the user typed.
            if (false == this.textBox_LockMinSpeed.IsEnabled) ShowLockMinSpeedValue();
        }

        private void slider_HallSwiMd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallSwiMd.Value);
            this.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = (byte)(value);

            // The label text is looked up by the stored byte index, so it follows the truncated
            // slider value.
            this.textBlock_HallSwiMd.Text = m_clsDlgItemSet45.GetHallSwiStrByIdx(this.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd);
        }

        /// <summary>
        /// Stores the hall mode picked in comboBox_HallMode. The layouts rebuild the list (modes
        /// 0/1/3/5/7, 1/5/7, 5/7, or without 3), so the item at index is matched back to the
        /// Cfg_HallModeN resource it was added from. No match keeps the stored mode.
        /// </summary>
        public void CalculationHallModelSelectedResult(byte index)
        {
            byte[] abyHallMd = { 0, 1, 3, 5, 7 };

            // Each mode is tried in turn and a match overwrites byHallMd. If two resources
            // compared equal, the later mode in the array would win.
            foreach (byte byHallMd in abyHallMd)
            {
                // The Count check runs first and short-circuits. An out-of-range index therefore
                // never reaches Items[index] or FindResource and leaves byHallMd unchanged.
                if (index < this.comboBox_HallMode.Items.Count &&
                    Equals(this.comboBox_HallMode.Items[index], this.FindResource("Cfg_HallMode" + byHallMd)))
                {
                    this.m_sMotorParamCfg.m_sHallParamCfg.byHallMd = byHallMd;
                }
            }
        }

        //Hall LA Param
        private void slider_HallLa0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Each Hall lead-angle slider stores its truncated code in one of the nine byHallLA
            // fields and redraws the whole curve. A code of 10 plots at 28.2 degrees.
            ushort value = (ushort)(this.slider_HallLa0.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa125_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa125.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa250_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa250.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa375_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa375.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa500_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa500.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa625_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa625.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa750_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa750.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa875_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort value = (ushort)(this.slider_HallLa875.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = (byte)value;

            HandleLACurveShow();
        }

        private void slider_HallLa999_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The last slider feeds the point at 99.9 on the x axis, not 100.
            ushort value = (ushort)(this.slider_HallLa999.Value);
            this.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = (byte)value;

            HandleLACurveShow();
        }

        /// <summary>
        /// Redraws the Hall lead-angle curve in grid_HallLaCurve: the nine points sit at 0, 12.5,
        /// ... 87.5 and 99.9 % of the range, and each code is shown in degrees. The chart is built
        /// per call, as a DrawPolyLine does not redraw when its points change.
        /// </summary>
        private void HandleLACurveShow()
        {
            // No table gives the lead-angle step; it is taken as the 2.82 degree step of the FOC
            // lead angle (GetLeadAnglebyValue: 0, 2.82, 5.64 ... for codes 0, 1, 2 ...).
            double fDegPerStep = 2.82;
            ParamStructureDef.S_HallLeadAngelMfpCfg sHallLA = this.m_sMotorParamCfg.m_sHallLAMfpCfg;

            // The same list is cleared and refilled, so it always holds exactly these nine points
            // in x order. For example, byHallLA500 = 20 adds (50, 56.4).
            m_hallLaCurveDataSource.Clear();
            m_hallLaCurveDataSource.Add(new Point(0, sHallLA.byHallLA0 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(12.5, sHallLA.byHallLA125 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(25, sHallLA.byHallLA250 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(37.5, sHallLA.byHallLA375 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(50, sHallLA.byHallLA500 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(62.5, sHallLA.byHallLA625 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(75, sHallLA.byHallLA750 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(87.5, sHallLA.byHallLA875 * fDegPerStep));
            m_hallLaCurveDataSource.Add(new Point(99.9, sHallLA.byHallLA999 * fDegPerStep));

            // A new chart object is built on every call and replaces the previous one in
            // m_hallLaCurveDpl. The padding leaves 50 units on the left and 20 at the bottom for
            // the axis text.
            m_hallLaCurveDpl = new DrawPolyLine()
            {
                DataSource = m_hallLaCurveDataSource,
                XUnit = "%",
                YUnit = "°",

                PolyPen = new Pen(Brushes.Yellow, 1),
                DashPen = new Pen(Brushes.LightGray, 1),
                AxisPen = new Pen(Brushes.Yellow, 1),
                TextColor = Brushes.LightBlue,
                Padding = new Thickness(50, 0, 0, 20),
            };

            // Clearing first leaves only the new chart in the grid, instead of adding one more for
            // each slider move.
            grid_HallLaCurve.Children.Clear();
            grid_HallLaCurve.Children.Add(m_hallLaCurveDpl);
        }
    }
}
