/*
 * Runs the operator actions of the main window: starting a debug run on the listed devices,
 * stopping it, the on/off cycling test, CSV logging and checks on motor-parameter text boxes.
 * ExecuteDebugOpt reads and writes register blocks through DllDebuggerAPI pass-through calls for
 * each device. It moves a status-bar progress bar through 20, 70, 90 and 100 and then starts the
 * BackgroundWorker bw, whose DoWork handler calls PollDeviceStatus. The stop path zeroes the speed
 * control, sends it, cancels bw and timer and re-enables buttons. The paths share
 * m_sMotorParamCfg, DllDebuggerAPI._sTotalStepCnt, the CSV writer sw and the flags m_bCanceled,
 * m_bStartFlag and m_bStopFlag.
 */
using TelviLix;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace TelviLix
{
    /// <summary>
    /// MainWindow1.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns 0 on success, 1 when InitParamBeforeDebug fails or a device is in neither the
        /// ready nor the ended-task state, 0x2 when selecting the operation type, the first
        /// register read or the override clear fails, and otherwise the nonzero status of a
        /// pass-through, a communication check or a rescan. Breaks leave the device loop and return
        /// the current iResult. Returns inside the loop skip the devices after the current one.
        /// </summary>
        private Int32 ExecuteDebugOpt()
        {
            Int32 iResult = 1;
            bool bStatus = false;
            UInt32 iuFaultCode = 0;

            LimitModEnanle();
            iResult = InitParamBeforeDebug();

            if (iResult != 0x0)
                return iResult;
            // The status bar is rebuilt on every run with exactly seven items: device label,
            // status, elapsed label, time, ellipse, motor status text and progress bar. Later code
            // fetches the progress bar with GetItemAt(6), so adding, removing or reordering items
            // here breaks those casts.
            statusBar1.Items.Clear();

            System.Windows.Controls.TextBlock textSelectedBoard = new System.Windows.Controls.TextBlock();
            textSelectedBoard.Text = "Device:";
            textSelectedBoard.Width = 50;
            textSelectedBoard.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(textSelectedBoard);

            System.Windows.Controls.TextBlock textStatus = new System.Windows.Controls.TextBlock();
            textStatus.Text = "Debugging...";
            textStatus.Width = 80;
            textStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            textStatus.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(textStatus);


            System.Windows.Controls.TextBlock ElapsTime = new System.Windows.Controls.TextBlock();
            ElapsTime.Text = "Elaps Time:";
            ElapsTime.Width = 80;
            statusBar1.Items.Add(ElapsTime);

            System.Windows.Controls.TextBlock textTime = new System.Windows.Controls.TextBlock();
            textTime.Text = "00:00:00";
            textTime.Width = 80;
            statusBar1.Items.Add(textTime);

            System.Windows.Shapes.Ellipse myEllipse = new System.Windows.Shapes.Ellipse();
            myEllipse.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            myEllipse.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myEllipse.Width = 12;
            myEllipse.Height = 12;
            myEllipse.Fill = System.Windows.Media.Brushes.YellowGreen;
            statusBar1.Items.Add(myEllipse);

            System.Windows.Controls.TextBlock textStatus2 = new System.Windows.Controls.TextBlock();
            StringBuilder stbStatus = new StringBuilder();
            stbStatus.Capacity = 30;
            GetMotorStatusByIndex(stbStatus, 4 /* 4 stand for running*/);
            textStatus2.Text = stbStatus.ToString();
            textStatus2.Width = 80;
            statusBar1.Items.Add(textStatus2);

            System.Windows.Controls.ProgressBar progressBar = new System.Windows.Controls.ProgressBar();
            progressBar.Width = 480;
            progressBar.Height = 20;
            // ProgressBar's default Maximum is 100, so animating Value to 20.0 over one second
            // shows 20 percent, which matches the tooltip text.
            System.Windows.Duration duration = new Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(20.0, duration);
            progressBar.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, doubleanimation2);
            System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
            toolTip.Content = "downloading: 20%";
            progressBar.ToolTip = toolTip;

            statusBar1.Items.Add(progressBar);


            // Both fault codes are cleared and shown as 0 before any device is touched. They are
            // cleared again just before the poller starts.
            m_byFaultStatus = 0;
            m_byFaultStatus2 = 0;
            textBox_FaultStatus.Text = m_byFaultStatus.ToString();
            GetFaultStringByIndex(stbStatus, m_byFaultStatus);
            m_byFaultStatus2 = 0;
            textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();
            GetFaultStringByIndex2(stbStatus, m_byFaultStatus2);

            SurspendReadThread();
            int i = 0;
            i32OptVal = 0;
            // i32OptVal is reset to 0 above and is later handed to bw.RunWorkerAsync as the worker
            // argument.
            for (int iDev = 0; iDev < m_DevList.Count; iDev++)
            {
                string strTmp1 = m_DevList.ElementAt(iDev).m_strDevSN;
                // A device left in the ended-task state from a previous run is put back to ready.
                // Any other non-ready state ends the method with 1 at once, even if earlier
                // devices in the list were already configured.
                if (m_DevList.ElementAt(iDev).DevWorkState == CDevListItemData.WORKER_STATE.WS_ENDEDTASK)
                    m_DevList.ElementAt(iDev).DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;
                if (m_DevList.ElementAt(iDev).DevWorkState != CDevListItemData.WORKER_STATE.WS_READY)
                    return 1;
                m_dwOkFailFlag = 0;
                // dtBeginTime and m_dwOkFailFlag are reset for each device, so after the loop they
                // hold the values for the last device handled.
                dtBeginTime = DateTime.Now;
                iResult = SetCurrentDevID();

                byte bytChipId = 0x04, bytOprType = 0x13;
                // The operation type must be set before each group of pass-through calls. A false
                // return breaks out with 0x2 before any register access for this device.
                bStatus = DllDebuggerAPI.DLL_GPLB32SetOptType(bytChipId, bytOprType);
                if (!bStatus)
                {
                    iResult = 0x2;
                    break;
                }
                // The first three register addresses of sPreReg are copied with zero values into
                // sPreCcfgReg and read with mode 0x0. The code after the call uses the adwRegVal
                // entries that this call filled in.
                sPreCcfgReg.byRegisterNum = 0x3;
                for (i = 0; i < sPreCcfgReg.byRegisterNum; i++)
                {
                    sPreCcfgReg.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                    sPreCcfgReg.adwRegVal[i] = 0;
                }
                iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreCcfgReg);
                if (iResult != 0)
                {
                    iResult = 0x2;
                    break;
                }
                // For chip type 1, the three values just read are copied unchanged into sPreReg.
                // Value 1 is also captured once as theRegisterDeivceID, because thefirstLaunch is
                // cleared right away.
                if (m_byChipType == 1)
                {
                    sPreReg.adwRegVal[0] = sPreCcfgReg.adwRegVal[0];
                    sPreReg.adwRegVal[1] = sPreCcfgReg.adwRegVal[1];

                    //to solve WTS USB DEVICE ID issue , after power up , 
                    //when main.bin downloaded and current  is _first_launch_ runing , 
                    // the device id get from reg 0x06 is not correct. and m_byDeviceID is not correct.
                    // so added code here to fix it.
                    if (thefirstLaunch == true)
                    {
                        thefirstLaunch = false;
                        theRegisterDeivceID = (byte)sPreReg.adwRegVal[1];
                    }

                    sPreReg.adwRegVal[2] = sPreCcfgReg.adwRegVal[2];
                }
                else
                {
                    // For other chip types, the read values are merged bit by bit into the stored
                    // values. For register 0 the read bits b0-b5 replace the stored ones and the
                    // stored b6-b7 are kept: stored 0xC5 and read 0x2A give 0xC0 | 0x2A = 0xEA.
                    iuFaultCode = (byte)sPreCcfgReg.adwRegVal[0];
                    iuFaultCode &= 0x3F; /* b0-b5 */
                    sPreReg.adwRegVal[0] = (byte)((sPreReg.adwRegVal[0] & 0xC0) | iuFaultCode);
                    iuFaultCode = (byte)sPreCcfgReg.adwRegVal[1];
                    iuFaultCode &= 0xB7; /* b0-b2-b4-b5-b7 */

                    // Masking with 0xFF keeps every stored bit, so registers 1 and 2 are
                    // OR-merged. For example, stored 0x01 and read 0xFF masked by 0xB7 give 0xB7.
                    // A bit already set in sPreReg stays set.
                    sPreReg.adwRegVal[1] = (byte)((sPreReg.adwRegVal[1] & 0xFF) | iuFaultCode);

                    iuFaultCode = (byte)sPreCcfgReg.adwRegVal[2];
                    iuFaultCode &= 0xFF; /* b0-b7 */
                    sPreReg.adwRegVal[2] = (byte)((sPreReg.adwRegVal[2] & 0xFF) | iuFaultCode);
                }

                // 0x39 is 57 registers, written in up to three attempts. The loop breaks early
                // once the communication status is not 1 (healthy).
                sPreReg.byRegisterNum = 0x39;
                // reading is 57 common register.
                for (i = 0; i < 3; i++)
                {
                    iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0001, ref sPreReg);
                    // A nonzero result from either the pass-through or GetCommStatus takes the
                    // failure path, because the two are OR-combined.
                    iResult |= GetCommStatus();
                    if (iResult != 0x0)
                    {
                        String strInfo = "usb communication fail";
                        if (m_isExitMsgBoxAuto) //non block
                            MessageBoxTimeoutA(IntPtr.Zero, strInfo, "EDO", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                        else
                            System.Windows.MessageBox.Show(strInfo, "EDO");
                        Console.WriteLine("write failed");
                        // With the new on/off test enabled, a failed attempt is retried instead of
                        // ending the method. When all three attempts fail this way, i ends at 3
                        // and the check after the loop sets m_bCanceled.
                        if (checkBox_EnNewOnOffTest.IsChecked == true)
                        {
                            continue;
                        }

                        return iResult;
                    }
                    if (m_byCommunicationStatus == 1)
                    {
                        // On the second attempt with a bad communication status (1), the I2C
                        // address and device id are rescanned. If the status is still 1, the
                        // method returns.
                        if (i == 1)
                        {
                            iResult = ScanI2CAddrDevID();
                            if (iResult != 0x0)
                            {
                                String strInfo = "usb communication fail";
                                if (m_isExitMsgBoxAuto) //non block
                                    MessageBoxTimeoutA(IntPtr.Zero, strInfo, "EDO Scan", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                else
                                    System.Windows.MessageBox.Show(strInfo, "EDO Scan");
                                if (m_bIsFaultStop)
                                {
                                    m_bCanceled = true;
                                }
                                return iResult;
                            }
                            // This point is reached only after ScanI2CAddrDevID returned 0, so
                            // iResult is 0 here. The method then returns 0 without starting the
                            // worker.
                            if (m_byCommunicationStatus == 1)
                            {
                                return iResult;
                            }
                        }
                    }
                    else
                    {
                        // A communication status other than 1 counts as success: failedTimes is
                        // cleared and the retry loop ends with i below 3.
                        failedTimes = 0;
                        break;
                    }
                }

                // i equals 3 only when the retry loop ran out without reaching the break, for
                // example after three skipped failures in on/off test mode.
                if (checkBox_EnNewOnOffTest.IsChecked == true && i == 3)
                {
                    m_bCanceled = true;
                }
                // Any exception while updating the progress bar to 70 percent is swallowed, for
                // example when item 6 is not a ProgressBar, and the register write goes on.
                try
                {
                    System.Windows.Controls.ProgressBar TxProgressBar = new System.Windows.Controls.ProgressBar();
                    TxProgressBar = (System.Windows.Controls.ProgressBar)statusBar1.Items.GetItemAt(6);
                    System.Windows.Duration txduration = new Duration(TimeSpan.FromSeconds(1));
                    System.Windows.Media.Animation.DoubleAnimation txdoubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(70.0, txduration);

                    TxProgressBar.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, txdoubleanimation2);
                    System.Windows.Controls.ToolTip txToolTip = new System.Windows.Controls.ToolTip();
                    txToolTip.Content = "downloading:70%";
                    TxProgressBar.ToolTip = txToolTip;
                    statusBar1.Items.Refresh();
                }
                catch (Exception e) { }

                sPreCcfgReg.byRegisterNum = 0x5;
                sPreReg.byRegisterNum = 0x39;
                // The register count becomes 0x39 + 5 = 62. The loop below copies sPreReg entries
                // 57 to 61, the five registers after the common block, into slots 0 to 4 of
                // sPreCcfgReg, and only those five are sent next.
                sPreReg.byRegisterNum = (UInt16)(sPreReg.byRegisterNum + sPreCcfgReg.byRegisterNum);

                byte bytLowDutyCtrl = 0;

                for (i = 0; i < sPreCcfgReg.byRegisterNum; i++)
                {
                    sPreCcfgReg.adwRegAdd[i] = sPreReg.adwRegAdd[0x39 + i];
                    sPreCcfgReg.adwRegVal[i] = sPreReg.adwRegVal[0x39 + i];
                }

                byte bytChipId1 = 0x01, bytOprType1 = 0x2;
                bStatus = DllDebuggerAPI.DLL_GPLB32SetOptType(bytChipId1, bytOprType1);
                if (!bStatus)
                {
                    iResult = 0x2;
                    break;
                }
                // When the poller is already running, the shared DllDebuggerAPI._sTotalStepCnt is
                // zeroed and the call waits 10 ms before the write. The counter is set back to 1
                // before the worker check further down.
                if (!bw.IsBusy)
                    iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0001, ref sPreCcfgReg);
                else
                {
                    DllDebuggerAPI._sTotalStepCnt = 0;

                    Thread.Sleep(10);
                    iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0001, ref sPreCcfgReg);
                }

                if (iResult != 0x0)
                    break;

                System.Windows.Controls.ProgressBar TxProgressBar90 = new System.Windows.Controls.ProgressBar();
                TxProgressBar90 = (System.Windows.Controls.ProgressBar)statusBar1.Items.GetItemAt(6);
                System.Windows.Duration txduration90 = new Duration(TimeSpan.FromSeconds(1));
                System.Windows.Media.Animation.DoubleAnimation txdoubleanimation90 = new System.Windows.Media.Animation.DoubleAnimation(90.0, txduration90);

                TxProgressBar90.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, txdoubleanimation90);
                System.Windows.Controls.ToolTip txToolTip90 = new System.Windows.Controls.ToolTip();
                txToolTip90.Content = "downloading:90%";
                TxProgressBar90.ToolTip = txToolTip90;
                statusBar1.Items.Refresh();

                byte bytTmpData = 1;
                byte bytSpdCtrl = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd; // spd ctrl md
                // Unless the speed control mode is 2, register 0x4 is read, its bit 0 is cleared
                // and the value is written back, e.g. 0x07 becomes 0x06. Only the write's result
                // is checked, and a failure ends the method with 0x2 after a blocking message.
                if (bytSpdCtrl != 2 /*high O.F*/)
                {
                    sPreCcfgReg.byRegisterNum = 1;
                    sPreCcfgReg.adwRegAdd[0] = (UInt32)(0x4);
                    sPreCcfgReg.adwRegVal[0] = 0x0;
                    bytTmpData = 0;

                    bytChipId1 = 0x01;
                    bytOprType1 = 0x2;
                    bStatus = DllDebuggerAPI.DLL_GPLB32SetOptType(bytChipId1, bytOprType1);
                    iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0000, ref sPreCcfgReg);
                    bytTmpData = (byte)sPreCcfgReg.adwRegVal[0];
                    sPreCcfgReg.adwRegVal[0] = (UInt32)((bytTmpData & 0xFE) | 0x0);
                    iResult = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0001, ref sPreCcfgReg);

                    if (iResult != 0x0)
                    {
                        System.Windows.MessageBox.Show("clear override fail..");
                        return 0x2;//return
                    }
                }

                System.Windows.Controls.ProgressBar TxProgressBar100 = new System.Windows.Controls.ProgressBar();
                TxProgressBar100 = (System.Windows.Controls.ProgressBar)statusBar1.Items.GetItemAt(6);
                System.Windows.Duration txduration100 = new Duration(TimeSpan.FromSeconds(1));
                System.Windows.Media.Animation.DoubleAnimation txdoubleanimation100 = new System.Windows.Media.Animation.DoubleAnimation(100.0, txduration100);

                TxProgressBar100.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, txdoubleanimation100);
                System.Windows.Controls.ToolTip txToolTip100 = new System.Windows.Controls.ToolTip();
                txToolTip100.Content = "100%, write register completely";
                TxProgressBar100.ToolTip = txToolTip100;
                statusBar1.Items.Refresh();
                m_byFaultStatus = 0;
                m_byFaultStatus2 = 0;

                // _sTotalStepCnt is set to 1 before the worker starts. CancelBackWorker and
                // ExecuteStopOperation set it back to 0.
                DllDebuggerAPI._sTotalStepCnt = 1;

                // timer and bw are started only when the worker is idle. When the worker is
                // already running from an earlier device or run, it keeps polling and no second
                // RunWorkerAsync is issued, which would throw on a busy BackgroundWorker.
                if (!bw.IsBusy)
                {
                    timer.Start();
                    bw.RunWorkerAsync(i32OptVal);
                }
                flagEllipse.Fill = System.Windows.Media.Brushes.YellowGreen;
                lblMessage.Content = "Running...";

                // A nonzero idle time from the configuration arms m_byStartTimeDelay.
                if (m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime != 0)
                    m_byStartTimeDelay = 1;

                // Opacity goes from 1 to 0 in 0.5 s and back, repeating forever, so the flag
                // ellipse blinks with a one-second period.
                da = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.5)));
                da.Name = "ani";

                da.AutoReverse = true;
                da.RepeatBehavior = RepeatBehavior.Forever;

                try
                {
                    myStoryboard = new Storyboard();
                    myStoryboard.Children.Add(da);

                    Storyboard.SetTargetName(da, flagEllipse.Name);
                    Storyboard.SetTargetProperty(da, new System.Windows.PropertyPath(Ellipse.OpacityProperty));

                    // Passing true makes the storyboard controllable, which Storyboard.Remove
                    // needs when CancelBackWorker later stops the blinking of flagEllipse.
                    // SnapshotAndReplace replaces any opacity animation already running on the
                    // target.
                    myStoryboard.Begin(flagEllipse, HandoffBehavior.SnapshotAndReplace, true);

                    daStatusLed = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(0.5)));
                    daStatusLed.Name = "ani";

                    daStatusLed.AutoReverse = true;
                    daStatusLed.RepeatBehavior = RepeatBehavior.Forever;
                    myStaustStoryboard = new Storyboard();
                    myStaustStoryboard.Children.Add(daStatusLed);
                    Storyboard.SetTargetName(daStatusLed, StatusLed.Name);
                    Storyboard.SetTargetProperty(daStatusLed, new PropertyPath(Ellipse.OpacityProperty));
                    myStaustStoryboard.Begin(StatusLed, HandoffBehavior.SnapshotAndReplace, true);
                }
                catch (Exception e)
                { }
            }
            // After the loop, iResult holds the result for the last device handled, or 0x2 from a
            // break.
            return iResult;
        }

        //record csv file when speed the motor.
        public void RecordSpeedFaultCodeCSV()
        {
            // Each call opens a new file under the working directory's log folder, named with the
            // month, day and time to the second. Two calls within the same second append to the
            // same file.
            string file = Environment.CurrentDirectory + "\\log";

            //文件保存路径
            string filepath = file + "\\logSpeedTime" + DateTime.Now.ToString("MM-dd HH-mm-ss") + ".csv";

            if (!Directory.Exists(file))
            {
                //如果文件不存在则创建
                Directory.CreateDirectory(file);
            }

            //创建文件信息对象
            var fi = new DirectoryInfo(filepath);
            // FileMode.Append creates the file when it is missing and positions at the end. The
            // writer is kept in the field sw for later rows and is closed by btnStartBw_Click.
            var fs = new FileStream(filepath, FileMode.Append);
            sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));

            if (!File.Exists(filepath))
            {
                File.Create(filepath).Close();
            }
            // The column header is written only when the file is empty, so appending to an
            // existing file does not repeat it.
            if (fs.Length <= 0)
            {
                sw.WriteLine("Time" + "," + "MotorStatus" + "," + "Speed" + "," + "FaultCode" + "," + "FaultCode2");
            }

        }

        /// <summary>
        /// Appends one row per call, with the time, executed cycle count, the given description and
        /// the first fault code. The path is fixed at the base directory's log\OnOffErrorInfo.csv.
        /// </summary>
        public void RecordOnOffError2CSV(string errorInfo)
        {
            //文件保存路径
            string filepath = AppDomain.CurrentDomain.BaseDirectory + "log\\OnOffErrorInfo.csv"; ;
            string[] array = new string[] { "Time", "ExeCnt", "Desc", "Fault Code" };


            DataTable dt = new DataTable();
            DataRow dr = dt.NewRow();
            foreach (string item in array)
            {
                dt.Columns.Add(item);
            }
            dr["Time"] = DateTime.Now.ToString("MM/dd HH:mm:ss");
            dr["ExeCnt"] = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;

            dr["Desc"] = errorInfo;
            dr["Fault Code"] = m_byFaultStatus;
            dt.Rows.Add(dr);
            // The CSVHelper is created on the first call with the path and column names and is
            // reused after that.
            if (g_csvHelper == null)
            {
                g_csvHelper = new CSVHelper(filepath, array);
            }
            g_csvHelper.ExportDataTable2CSV(dt);
        }

        /// <summary>
        /// CancelAsync only requests cancellation, so the worker stops only when PollDeviceStatus
        /// sees CancellationPending. The 200 ms sleep then blocks the calling thread. Only the
        /// flag-ellipse storyboard is removed here.
        /// </summary>
        private void CancelBackWorker()
        {
            DllDebuggerAPI._sTotalStepCnt = 0;
            bw.CancelAsync();
            timer.Stop();
            if (myStoryboard != null)
            {
                myStoryboard.Remove(flagEllipse);
                myStoryboard = null;
            }

            Thread.Sleep(2 * 100);
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread with i32OptVal as its argument. The value returned by
        /// PollDeviceStatus becomes e.Result for the completion event.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = PollDeviceStatus(worker, e);

        }

        /// <summary>
        /// The speed CSV writer is closed before stopping, so recording ends together with the run.
        /// </summary>
        private void btnStartBw_Click(object sender, RoutedEventArgs e)
        {
            if (sw != null)
            {
                sw.Close();
                sw.Dispose();
            }
            m_blRecord = false;
            debuggingClick = false;

            m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
            ExecuteStopOperation();
        }

        /// <summary>
        /// Sends a speed control of 0 through ExecuteDebugOperation before cancelling the poller,
        /// so the zero command goes out while the worker state is still unchanged. It always
        /// returns true.
        /// </summary>
        private bool ExecuteStopOperation()
        {
            byte byStatus = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byStatus;
            Int32 iResult = ExecuteDebugOperation();
            DllDebuggerAPI._sTotalStepCnt = 0;
            CancelBackWorker();
            timer.Stop();

            bool bCtrlShow = true;
            byStatus = m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn;

            // In on/off test mode, HandleOnoffDisplay(true) enables btnDebug. The next line
            // disables it again, so the order of these two lines decides the final state.
            if (byStatus == 1)
            {
                HandleOnoffDisplay(bCtrlShow);
                btnDebug.IsEnabled = !bCtrlShow;
            }
            else
            {
                btn_OnOffTest.IsEnabled = !bCtrlShow;
                btnDebug.IsEnabled = bCtrlShow;
                btnStartBw.IsEnabled = bCtrlShow;
            }

            m_bCanceled = true;
            m_bStartFlag = false;
            m_bStopFlag = false;
            return true;
        }

        /// <summary>
        /// The checkbox state is mirrored into byOnOffTestEn as 1 or 0. ExecuteStopOperation and
        /// HandleOnoffDisplay later branch on that value.
        /// </summary>
        private void checkBox_EnOnOffTest_Click(object sender, RoutedEventArgs e)
        {
            bool bChecked;
            bChecked = checkBox_EnNewOnOffTest.IsChecked == true;
            InitOnOffConfig(bChecked);
            if (bChecked)
                m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x01;
            else
                m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x00;
        }

        /// <summary>
        /// bChecked unlocks the five on/off input boxes. The buttons depend on m_bFindDev as well:
        /// with a device found and the test checked, only the on/off button is enabled. Otherwise
        /// the on/off button is off and debug and start follow m_bFindDev. It always returns true.
        /// </summary>
        private bool InitOnOffConfig(bool bChecked)
        {
            textBox_StartDuty.IsEnabled = bChecked;
            textBox_StopDuty.IsEnabled = bChecked;
            textBox_StartDurationTime.IsEnabled = bChecked;
            textBox_StopDurationTime.IsEnabled = bChecked;
            textBox_TotalOnOffCnt.IsEnabled = bChecked;

            if (m_bFindDev == true && bChecked == true)
            {
                btn_OnOffTest.IsEnabled = true;
                btnDebug.IsEnabled = false;
                btnStartBw.IsEnabled = false;
            }
            else
            {
                btn_OnOffTest.IsEnabled = false;
                btnDebug.IsEnabled = m_bFindDev;
                btnStartBw.IsEnabled = m_bFindDev;
            }
            return true;
        }

        /// <summary>
        /// bCtrlShow true means idle and editable, false means a test is running. Trace with false,
        /// the test on and a device found: InitOnOffConfig(false) locks the boxes, then the
        /// checkbox is disabled, start becomes enabled so the test can be stopped, and debug is
        /// disabled.
        /// </summary>
        private bool HandleOnoffDisplay(bool bCtrlShow)
        {
            byte byStatus;
            bool bChecked = true;
            bChecked = checkBox_EnNewOnOffTest.IsChecked == true;
            if (bChecked)
            {
                InitOnOffConfig(bCtrlShow);
            }
            checkBox_EnNewOnOffTest.IsEnabled = bCtrlShow;
            byStatus = m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn;
            if (byStatus == 1)
            {
                btnStartBw.IsEnabled = !bCtrlShow;
                btnDebug.IsEnabled = bCtrlShow;
            }
            return true;
        }

        private void btn_OnOffTest_Click(object sender, RoutedEventArgs e)
        {
            // The click is passed on only when the on/off test checkbox is checked.
            var info = checkBox_EnNewOnOffTest.IsChecked;
            if (info == true)
                btn_OnOffTest_Display_Click(sender, e);

        }

        private void btn_OnOffTest_Display_Click(object sender, RoutedEventArgs e)
        {
            byte byStatus = 0;
            byStatus = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;

            DateTime now = DateTime.Now;
            int unixTimestamp = 0;
            string strF = now.ToString("yyyy_MM_dd_HH_mm_ss");
            // The target path is an .xls file in the working directory's log folder, with a
            // timestamp formatted as yyyy_MM_dd_HH_mm_ss.
            m_strFilePath = System.Environment.CurrentDirectory + "\\log\\" + "FT8X_FS9X" + "_" + strF + ".xls";

            bool bCtrlShow = false;
            // The controls are locked before parsing. Every failure path must call
            // HandleOnoffDisplay(true) to unlock them again.
            HandleOnoffDisplay(bCtrlShow);

            #region 饱和值过滤
            byte byTmpValue = 0;
            m_eBtnOptType = E_BtnOptType.eBtn_OPT_ON_OFF_TEST;
            UInt16 wValue = 0;
            // Empty or non-numeric text, or a value above 255 (above 65535 for the count), is
            // refused with a message, and the inputs are unlocked again before returning.
            try
            {
                // Fields are stored as each box parses, so when a later box fails, the values from
                // earlier boxes are already in m_sMotorParamCfg.
                string str1 = textBox_StartDuty.Text;
                byTmpValue = Convert.ToByte(str1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = byTmpValue;

                str1 = textBox_StopDuty.Text;
                byTmpValue = Convert.ToByte(str1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = byTmpValue;

                str1 = textBox_StartDurationTime.Text;
                byTmpValue = Convert.ToByte(str1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = byTmpValue;

                str1 = textBox_StopDurationTime.Text;
                byTmpValue = Convert.ToByte(str1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = byTmpValue;

                str1 = textBox_TotalOnOffCnt.Text;
                wValue = Convert.ToUInt16(str1, 10);
                m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = wValue;
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, please input decimal integers: duties and durations 0 to 255, count 0 to 65535.");
                HandleOnoffDisplay(true);
                return;
            }

            // The executed and failed counters are reset to 0 and shown before the test starts.
            m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = 0;

            wValue = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
            textBox_DoneCnt.Text = wValue.ToString();
            wValue = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt;
            textBox_FailCnt.Text = wValue.ToString();
            byte byStartDura = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            byte byStopDura = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;

            // The byte durations are taken as seconds, e.g. 5 gives a five-second on phase. A
            // value of 0 gives a zero interval.
            OnTimer.Interval = TimeSpan.FromSeconds(byStartDura);
            OffTimer.Interval = TimeSpan.FromSeconds(byStopDura);
            #endregion 饱和值过滤

            int iResult = 0;
            byTmpValue = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            // The start duty becomes the speed control that ExecuteDebugOperation sends. Its
            // result is not checked before the test flags are set.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byTmpValue;
            iResult = ExecuteDebugOperation();
            if (checkBox_SimulateComm.IsChecked == true)
            {
                LogWriteDataToTxt();
            }

            byte byOldOnCnt = 0;
            byte byOldOffCnt = 0;
            OutputDebugString("begin onoff test..\r\n");
            m_bFinishedTest = false;
            m_bCanceled = false;
            m_bStartFlag = true;
            m_bStopFlag = false;

            // A Thread can be started only once and throws on a second Start. A later test reuses
            // the already running timeThread, which sees the reset flags.
            if (timeThread.ThreadState == System.Threading.ThreadState.Unstarted)
                timeThread.Start();
        }

        /// <summary>
        /// Returns 0 when the text parses as a byte from 1 to 20, otherwise 1. Values 0 and 21 to
        /// 255 fail the range check, while text that isn't a number or is 256 or more fails in the
        /// catch with the same message. On failure the text is restored from the configuration when
        /// m_byIsLoadDefault is 1, and from the resource "TextBox_JiDuiShu" otherwise.
        /// </summary>
        private int CheckJiDuiShuValidation()
        {
            int iResult = 0;
            string str1 = textBox_JiDuiShu.Text;
            Byte iTmpVal;
            try
            {
                iTmpVal = Byte.Parse(str1);
                if (iTmpVal < 1 || iTmpVal > 20)
                {
                    MessageBox.Show("invalid value, " + "please input decimal integer between 1 and 20.");
                    iResult = 1;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("invalid value, " + "please input decimal integer between 1 and 20.");
                iResult = 1;
            }
            if (iResult != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_JiDuiShu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString();
                else
                    textBox_JiDuiShu.Text = (string)this.FindResource("TextBox_JiDuiShu");
            }
            return iResult;
        }

        private void textBox_JiDuiShu_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int iRes;
            // Only the Return key triggers validation. Leaving the box runs the same sequence in
            // textBox_JiDuiShu_LostFocus, so Enter followed by a focus change runs it twice.
            if (e.Key == Key.Return)
            {
                iRes = 0;
                iRes = CheckJiDuiShuValidation();
                if (iRes != 0)
                    return;
                //savedata
                HandleJiDuiShuShow();

                // The lock minimum speed value is refreshed only while its box is disabled, i.e.
                // while it is shown as a derived value rather than edited.
                if (textBox_LockMinSpeed.IsEnabled == false)
                    ShowLockMinSpeedValue();

                DisplayReverseBrakeSpeedText();
            }
        }

        private void textBox_JiDuiShu_LostFocus(object sender, RoutedEventArgs e)
        {
            UInt32 u32tmpVal = 0;
            int iRes = 0;
            iRes = CheckJiDuiShuValidation();
            if (iRes != 0)
                return;
            HandleJiDuiShuShow();

            if (textBox_LockMinSpeed.IsEnabled == false)
                ShowLockMinSpeedValue();

            DisplayReverseBrakeSpeedText();
        }

        /// <summary>
        /// Byte.Parse throws on invalid text, so call this only after CheckJiDuiShuValidation has
        /// returned 0. The parsed value is stored in byJiDuiShu, and the method always returns 0.
        /// </summary>
        private int HandleJiDuiShuShow()
        {
            UInt32 u32tmpVal = 0;
            bool bRes = false;
            if (m_byIsLoadDefault == 1)
                bRes = false;
            else
                bRes = true;

            Byte u8tmpVal = Byte.Parse(textBox_JiDuiShu.Text);
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = u8tmpVal;

            return 0;
        }

        /// <summary>
        /// Only values above 200.00 are refused. The parsed value isn't stored here, and on failure
        /// only the text is reset, from the configuration or from the "TextBox_DianZu" resource.
        /// float.Parse follows the current culture's decimal separator.
        /// </summary>
        private void textBox_DianZu_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            string str1 = textBox_DianZu.Text;
            float iTmpVal;
            try
            {
                iTmpVal = float.Parse(str1);
                if (iTmpVal > 200.00)
                {
                    MessageBox.Show("invalid value, " + "please input float between 0.0 and 200.00");
                    iResult = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, " + "please input float between 0.0 and 200.00.");
                iResult = 1;
            }
            if (iResult != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_DianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString();
                else
                    textBox_DianZu.Text = (string)this.FindResource("TextBox_DianZu");
            }
        }

        /// <summary>
        /// Accepts 0.0 to 1.0 inclusive. A parse failure or an out-of-range value resets the text,
        /// from the configuration when m_byIsLoadDefault is 1 and from the "TextBox_DianGan"
        /// resource otherwise.
        /// </summary>
        private void textBox_DianGan_LostFocus(object sender, RoutedEventArgs e)
        {
            string str1 = textBox_DianGan.Text;
            int iResult = 0;
            float iTmpVal;
            try
            {
                iTmpVal = float.Parse(str1);
                if (iTmpVal < 0.0 || iTmpVal > 1.00)
                {
                    MessageBox.Show("invalid value, " + "please input float data between 0.00000 and 1.00000.");
                    iResult = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, " + "please input float data between 0.00000 and 1.00000.");
                iResult = 1;
            }
            if (iResult != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_DianGan.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString();
                else
                    textBox_DianGan.Text = (string)this.FindResource("TextBox_DianGan");
            }
        }

        /// <summary>
        /// Same check with the range 0.0 to 100.0 inclusive. A rejected value is replaced by
        /// fFanDianDongShi or by the "TextBox_FanDianDongShi" resource, and the parsed value is not
        /// stored.
        /// </summary>
        private void textBox_FanDianDongShi_LostFocus(object sender, RoutedEventArgs e)
        {
            string str1 = textBox_FanDianDongShi.Text;
            int iResult = 0;
            float iTmpVal;
            try
            {
                iTmpVal = float.Parse(str1);
                if (iTmpVal < 0.0 || iTmpVal > 100.0)
                {
                    MessageBox.Show("invalid value, " + "please input float data between 0.0000 and 100.0000.");
                    iResult = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, " + "please input float data between 0.0000 and 100.0000.");
                iResult = 1;
            }
            if (iResult != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_FanDianDongShi.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString();
                else
                    textBox_FanDianDongShi.Text = (string)this.FindResource("TextBox_FanDianDongShi");
            }
        }
    }
}
