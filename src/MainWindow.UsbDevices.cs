/*
 * Keeps the window in step with USB devices reported by the native downloader DLL and shows live
 * motor telemetry read from them. EnumDevice acts on i32Flag, which holds a plug-in or plug-out
 * value. It compares the DLL's device list with arrDeviceSN, moves vanished serials into
 * arrPulloutDeviceSN and saves their hub and port in m_wHubIndex and m_wPortIndex. It then
 * registers a new device through PluginUSBDevice or releases a gone one through PulloutUSBDevice,
 * rebuilding statusBar1 each time. PollDeviceStatus loops until bw is cancelled, decoding a
 * 64-byte status block into the m_by and m_w fields that timer_Tick turns into text, CSV rows and
 * on/off-test fault counts. The status bar built in EnumDevice must keep the indicator ellipse at
 * item 4 and the message text at item 5, because timer_Tick finds them by those positions.
 */
using System;
using System.Windows.Media;
using static TelviLix.DllDebuggerAPI;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Text;
using NPOI.HSSF.UserModel;
using System.Data.OleDb;
using static TelviLix.DbaseHelper;
using static TelviLix.InterFace;

namespace TelviLix
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Reconciles the window's device list with what the DLL currently enumerates, in the
        /// direction given by i32Flag, which must be set before the call. It returns false only
        /// when enumeration, reading a serial, reading port info, or selecting and configuring the
        /// device fails. Every no-op path and every finished path returns true.
        /// </summary>
        public bool EnumDevice()
        {
            bool bRet = false;
            int i32DevCount = 0;
            int i32Ret = 0;
            int i32DevCntInGUI = 0;
            StringBuilder strSN;

            //枚举DevLoader/UFDLoader设备
            bRet = DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices();
            if (bRet == false)
            {
                //枚举设备失败；
                return false;
            }

            // i32DevCount is what the DLL sees now and i32DevCntInGUI is how many serials the
            // window already tracks; a smaller DLL count is how a removal is detected below.
            i32DevCount = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
            i32DevCntInGUI = arrDeviceSN.Count();
            // A plug-in event while a device is already tracked changes nothing, because the
            // plug-in loop below only ever adds one device. Likewise, a plug-out event with
            // nothing tracked has nothing to remove.
            if (i32Flag == DEV_ENUM_FLAG_DEVPLUGIN && i32DevCntInGUI > 0)
            {
                return true;
            }
            if (i32Flag == DEV_ENUM_FLAG_DEVPLUGOUT && i32DevCntInGUI <= 0)
            {
                return true;
            }
            // strSN is reused for every serial query below, with 50 characters reserved for the
            // DLL to fill.
            strSN = new StringBuilder();
            strSN.Capacity = 50;
            // Removal step: runs only when the DLL reports fewer devices than the window tracks.
            // Each tracked serial that differs from the one the DLL reports at index i is treated
            // as pulled out.
            if (i32DevCount < i32DevCntInGUI)
            {
                for (int i = 0; i < i32DevCntInGUI; i++)
                {
                    i32Ret = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(i, strSN);
                    int i32Index = 0;
                    // Iterating a ToArray snapshot lets entries be removed from arrDeviceSN inside
                    // the loop without breaking the enumeration. i32Index is the matching position
                    // in arrPortMapInfo. It advances past matches but not past removals, because
                    // RemoveAt shifts the next entry into the same slot. Example: arrDeviceSN =
                    // [A, B] and the DLL reports A. A matches and i32Index becomes 1. B is moved
                    // to arrPulloutDeviceSN, and arrPortMapInfo[1] is read and removed.
                    foreach (string str in arrDeviceSN.ToArray())
                    {
                        if (str.CompareTo(strSN.ToString()) == 0)
                        {
                            i32Index++;
                            continue;
                        }
                        else
                        {
                            arrPulloutDeviceSN.Add(str);

                            //find has device
                            arrDeviceSN.Remove(str);

                            // The hub and port of the removed device are stored in fields because
                            // PulloutUSBDevice takes them from these fields, not from its
                            // argument.
                            m_wHubIndex = arrPortMapInfo.ElementAt(i32Index).wHubIndex;
                            m_wPortIndex = arrPortMapInfo.ElementAt(i32Index).wPortIndex;
                            arrPortMapInfo.RemoveAt(i32Index);
                        }
                    }
                }
            }

            // Plug-in step: the return at i >= 1 means at most the first enumerated device, index
            // 0, is added per call.
            if (i32Flag == DEV_ENUM_FLAG_DEVPLUGIN)
            {
                for (int i = 0; i < i32DevCount; i++)
                {
                    if (i >= 1)
                    {
                        return true;
                    }
                    // Index 0 is skipped when the first m_DevList entry is in any state other than
                    // WS_IDLE; with an empty list the check is bypassed.
                    if (m_DevList.Count > 0 && m_DevList.ElementAt(i).DevWorkState != CDevListItemData.WORKER_STATE.WS_IDLE)
                    {
                        continue;
                    }
                    CDevListItemData temp = new CDevListItemData();
                    try
                    {
                        // An empty serial aborts the whole enumeration with false. If the DLL call
                        // throws, "fail" is appended to strSN and the device is still registered
                        // under that text.
                        i32Ret = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(i, strSN);
                        if (strSN == null || strSN.Length == 0)
                            return false;
                    }
                    catch (Exception)
                    {
                        strSN.Append("fail");
                    }

                    // The serial goes into arrDeviceSN and m_DevList together, and its port info
                    // into arrPortMapInfo just after. This keeps the three lists index-aligned,
                    // which the removal step relies on.
                    temp.DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;
                    arrDeviceSN.Add(strSN.ToString());
                    temp.m_strDevSN = strSN.ToString();
                    m_DevList.Add(temp);


                    S_DevMapInfo portMapInfo = new S_DevMapInfo();
                    // If the port lookup fails, the two entries just added are removed again so
                    // that no list holds a device without port info.
                    bRet = DllDebuggerAPI.DLL_GPDwnLibGetUSBPortInfoByIdx(i, ref portMapInfo);
                    if (!bRet)
                    {
                        arrDeviceSN.RemoveAt(arrDeviceSN.Count - 1);
                        m_DevList.RemoveAt(m_DevList.Count - 1);
                        return false;
                    }

                    arrPortMapInfo.Add(portMapInfo);
                    string SN = new string(portMapInfo.tszDevSN);

                    // Selection and config loading run after the lists are updated; a false result
                    // here returns false and leaves the entries added above in place.
                    bRet = PluginUSBDevice(strSN.ToString(), portMapInfo.wHubIndex, portMapInfo.wPortIndex);
                    if (!bRet)
                        return false;

                    //statusBar ui
                    statusBar1.Items.Clear();

                    // The bar is rebuilt from scratch in a fixed order: label 0, connection state
                    // 1, time label 2, time value 3, indicator ellipse 4, message 5, footer 6.
                    // timer_Tick fetches items 4 and 5 by position, so inserting or reordering
                    // items here changes what it updates.
                    TextBlock simpleBlock = new TextBlock();
                    simpleBlock.Text = "Device:";
                    simpleBlock.Width = 50;
                    simpleBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    statusBar1.Items.Add(simpleBlock);

                    TextBlock simpleBlock1 = new TextBlock();
                    simpleBlock1.Text = "Connected";
                    simpleBlock1.Width = 70;
                    simpleBlock1.HorizontalAlignment = HorizontalAlignment.Left;
                    simpleBlock1.VerticalAlignment = VerticalAlignment.Stretch;
                    statusBar1.Items.Add(simpleBlock1);

                    TextBlock timeStatus = new TextBlock();
                    timeStatus.Text = "Elaps Time:";
                    timeStatus.Width = 80;
                    statusBar1.Items.Add(timeStatus);

                    TextBlock timeStatus1 = new TextBlock();
                    timeStatus1.Text = "00:00:00";
                    timeStatus1.Width = 80;
                    statusBar1.Items.Add(timeStatus1);


                    Ellipse flagEllipse0 = new System.Windows.Shapes.Ellipse();
                    flagEllipse0.HorizontalAlignment = HorizontalAlignment.Right;
                    flagEllipse0.VerticalAlignment = VerticalAlignment.Center;
                    flagEllipse0.Width = 12;
                    flagEllipse0.Height = 12;
                    // The new indicator copies the main indicator's current brush so both show the
                    // same color.
                    flagEllipse0.Fill = flagEllipse.Fill;
                    statusBar1.Items.Add(flagEllipse0);

                    TextBlock messageStatus = new TextBlock();
                    messageStatus.Width = 80;
                    // Starts with whatever message the label already shows; timer_Tick replaces it
                    // on its next pass.
                    messageStatus.Text = lblMessage.Content.ToString();
                    statusBar1.Items.Add(messageStatus);



                    TextBlock simpleBlock3 = new TextBlock();
                    simpleBlock3.Text = "All rights reserved.@2021 Selmerel Tech.";

                    statusBar1.Items.Add(simpleBlock3);

                    // Read ID and Write ID become available once a device is connected, and
                    // m_bFindDev records that a device is present.
                    btn_ReadID.IsEnabled = true;
                    btn_WriteID.IsEnabled = true;
                    m_bFindDev = true;
                }
            }
            // Plug-out step: works through the serials collected by the removal step, which runs
            // earlier in this call.
            if (i32Flag == DEV_ENUM_FLAG_DEVPLUGOUT)
            {
                if (arrPulloutDeviceSN.Count > 0)
                {
                    int j = 0;
                    foreach (string str in arrPulloutDeviceSN)
                    {
                        // Each m_DevList entry with a matching serial is released through the DLL
                        // and dropped. Entries in WS_DOINGTASK or WS_ENDEDTASK are removed without
                        // touching the status bar. Any other state also resets the displayed
                        // device state.
                        for (j = 0; j < m_DevList.Count; j++)
                        {
                            string SN = m_DevList.ElementAt(j).m_strDevSN;
                            if (SN.CompareTo(str) == 0)
                            {
                                if (m_DevList.ElementAt(j).DevWorkState == CDevListItemData.WORKER_STATE.WS_DOINGTASK ||
                                    m_DevList.ElementAt(j).DevWorkState == CDevListItemData.WORKER_STATE.WS_ENDEDTASK)
                                {
                                    PulloutUSBDevice(str);
                                    m_DevList.RemoveAt(j);
                                }
                                else
                                {
                                    PulloutUSBDevice(str);
                                    m_DevList.RemoveAt(j);

                                    //statusBar ui
                                    statusBar1.Items.Clear();

                                    // Rebuilds the bar in the same seven-item order as the plug-in
                                    // step, with Disconnected text and a gray indicator, so
                                    // timer_Tick's lookups by position still land on the ellipse
                                    // and the message.
                                    TextBlock simpleBlock = new TextBlock();
                                    simpleBlock.Text = "Device:";
                                    simpleBlock.Width = 50;
                                    statusBar1.Items.Add(simpleBlock);

                                    TextBlock simpleBlock1 = new TextBlock();
                                    simpleBlock1.Text = "Disconnected";
                                    simpleBlock1.Width = 80;
                                    statusBar1.Items.Add(simpleBlock1);

                                    TextBlock timeStatus = new TextBlock();
                                    timeStatus.Text = "Elaps Time:";
                                    timeStatus.Width = 80;
                                    statusBar1.Items.Add(timeStatus);

                                    TextBlock timeStatus1 = new TextBlock();
                                    timeStatus1.Text = "00:00:00";
                                    timeStatus1.Width = 80;
                                    statusBar1.Items.Add(timeStatus1);

                                    Ellipse flagEllipse0 = new System.Windows.Shapes.Ellipse();
                                    flagEllipse0.HorizontalAlignment = HorizontalAlignment.Right;
                                    flagEllipse0.VerticalAlignment = VerticalAlignment.Center;
                                    flagEllipse0.Width = 12;
                                    flagEllipse0.Height = 12;
                                    flagEllipse0.Fill = Brushes.Gray;
                                    statusBar1.Items.Add(flagEllipse0);

                                    // Zeroing the cached telemetry makes the status text computed
                                    // below show status 0 rather than the last reading.
                                    m_byMotorStatus = 0;
                                    m_byFaultStatus = 0;
                                    m_byFaultStatus2 = 0;
                                    m_wRunningSpeed = 0;
                                    flagEllipse.Fill = (SolidColorBrush)Brushes.Gray;

                                    TextBlock messageStatus = new TextBlock();
                                    messageStatus.Width = 80;
                                    textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
                                    StringBuilder strStatus = new StringBuilder();
                                    strStatus.Capacity = 30;
                                    GetMotorStatusByIndex(strStatus, m_byMotorStatus);
                                    lblMessage.Content = strStatus.ToString();
                                    messageStatus.Text = lblMessage.Content.ToString();
                                    statusBar1.Items.Add(messageStatus);

                                    TextBlock simpleBlock3 = new TextBlock();
                                    simpleBlock3.Text = "All rights reserved.@2021 Selmerel Tech.";
                                    statusBar1.Items.Add(simpleBlock3);
                                }
                            }
                        }
                    }
                }
                // These buttons are disabled on every plug-out event, even when no tracked entry
                // matched.
                btnDebug.IsEnabled = false;
                btnStartBw.IsEnabled = false;
                btn_ReadID.IsEnabled = false;
                btn_WriteID.IsEnabled = false;
                btn_OnOffTest.IsEnabled = false;
                m_bFindDev = false;
            }
            return true;
        }

        /// <summary>
        /// Makes the device with this serial the DLL's current target, then loads the fixed config
        /// file through InitUserConfig. It returns false at the first step that fails.
        /// </summary>
        private bool PluginUSBDevice(string lpszDeviceSN, ushort wHubIndex, ushort wPortIndex)
        {
            bool bRet = false;
            string cfgFile = "";
            bRet = DllDebuggerAPI.DLL_GPL32DownloaderSelectDevice(lpszDeviceSN);
            if (bRet == false)
            {
                return false;
            }

            cfgFile = @"\conf\FT8X_FS9X.conf";
            bRet = InitUserConfig(cfgFile);
            if (bRet == false)
            {
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// Tells the DLL that the device is gone, using m_wHubIndex and m_wPortIndex as last set by
        /// EnumDevice's removal step rather than values looked up from lpszDeviceSN, so it must run
        /// after that step.
        /// </summary>
        private bool PulloutUSBDevice(string lpszDeviceSN)
        {
            if (DLL_GPL32DownloadPlugOutDevice(m_wHubIndex, m_wPortIndex, lpszDeviceSN) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Periodic refresh: turns the cached telemetry filled by PollDeviceStatus into text, logs
        /// a CSV row while recording, and drives fault counting for the on/off test.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                string strSystemTime = "";
                strSystemTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                // Running speed is scaled as a fraction of 32768 of m_fMotorSpeedBase and
                // truncated to uint. Example: m_wRunningSpeed 16384 with a base of 3000 gives
                // 16384 / 32768 * 3000 = 1500.
                uint speed = (uint)(m_wRunningSpeed / 32768f * m_fMotorSpeedBase);
                if (m_blRecord == true)
                {
                    // Each row holds time, motor status, scaled speed, fault and second fault, in
                    // decimal; flushing on every tick keeps the file current.
                    sw.WriteLine(strSystemTime + "," + m_byMotorStatus + "," + speed + "," + m_byFaultStatus + "," + m_byFaultStatus2);
                    sw.Flush();
                }

                textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
                StringBuilder strStatus = new StringBuilder();
                strStatus.Capacity = 30;
                GetMotorStatusByIndex(strStatus, m_byMotorStatus);

                lblMessage.Content = strStatus.ToString();
                TextBlock timeBlock1 = new TextBlock();
                // Item 5 is the message TextBlock from EnumDevice's layout. If the bar has not
                // been built, GetItemAt throws and the empty catch at the end skips the rest of
                // this tick.
                timeBlock1 = (TextBlock)statusBar1.Items.GetItemAt(5);
                timeBlock1.Text = lblMessage.Content.ToString();
                statusBar1.Items.Refresh();

                // Motor status 7 is handled as a fault, as in PollDeviceStatus, and turns the
                // indicator red.
                if (m_byMotorStatus == 7)
                {
                    flagEllipse.Fill = (SolidColorBrush)Brushes.Red;
                    StringBuilder strStr = new StringBuilder();
                    strStr.Capacity = 30;
                    string str;

                    // Both fault lookups write into the same strStr, and its content after both
                    // calls is what becomes m_strFailRemark.
                    GetFaultStringByIndex(strStr, m_byFaultStatus);
                    textBox_FaultStatus.Text = m_byFaultStatus.ToString();

                    GetFaultStringByIndex2(strStr, m_byFaultStatus2);
                    textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();

                    if (m_eBtnOptType == E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                    {
                        // A fault is counted once per change of fault code. With m_byOldFaultVal
                        // at 0 and fault 0x04, the count rises. Further ticks with 0x04 add
                        // nothing, a tick with fault 0 clears the memory, and 0x04 after that
                        // counts again. wFailCnt is a ushort, so 65535 + 1 wraps to 0.
                        if (m_byFaultStatus != 0)
                        {
                            if (m_byOldFaultVal != m_byFaultStatus)
                            {
                                m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = (ushort)(m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt + 1);
                                str = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt.ToString();
                                textBox_FailCnt.Text = str;

                                // m_wFailRealCnt keeps the number of executed cycles at the moment
                                // of the failure.
                                m_wFailRealCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
                                m_byOldFaultVal = m_byFaultStatus;
                                OutputDebugString("old_val" + m_byOldFaultVal.ToString());

                                byte byRet = 0;
                                // The speed-control byte is changed before ExecuteDebugOperation
                                // is called; the returned res is not examined here.
                                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byRet;//set stop cmd

                                int res = ExecuteDebugOperation();

                                string path = m_strFilePath;

                                m_strFailRemark = strStr.ToString();
                                OutputDebugString(m_strFailRemark);
                                // m_strFailRemark is set first so that it holds this fault's text
                                // when SaveAsExcel runs with m_strFilePath.
                                SaveAsExcel(path);
                            }
                        }
                        else
                        {
                            m_byOldFaultVal = 0;
                            OutputDebugString("clear old_val");
                        }

                        // With m_bIsFaultStop set, any status-7 tick during the on/off test sets
                        // m_bCanceled, whether or not the fault code changed.
                        if (m_bIsFaultStop == true)
                        {
                            m_bCanceled = true;
                        }

                    }
                }
                else
                {
                    // Outside a fault, the indicator turns yellow-green only while the speed is
                    // nonzero. At speed 0 it keeps its previous color, so red from an earlier
                    // fault stays until the motor runs.
                    if (m_wRunningSpeed != 0)
                        flagEllipse.Fill = (SolidColorBrush)Brushes.YellowGreen;

                    StringBuilder strStr = new StringBuilder();
                    strStr.Capacity = 30;

                    GetFaultStringByIndex(strStr, m_byFaultStatus);
                    textBox_FaultStatus.Text = m_byFaultStatus.ToString();

                    GetFaultStringByIndex2(strStr, m_byFaultStatus2);
                    textBox_FaultStatus2.Text = m_byFaultStatus2.ToString();
                }

                //statusBar ui
                Ellipse flagEllipse0 = new System.Windows.Shapes.Ellipse();
                // Item 4 is the status bar's indicator ellipse; it mirrors flagEllipse after the
                // branch above has chosen its color.
                flagEllipse0 = (Ellipse)statusBar1.Items.GetItemAt(4);
                flagEllipse0.Fill = flagEllipse.Fill;
                statusBar1.Items.Refresh();

                string str1 = speed.ToString();
                textBox_TargetSpeed.Text = str1;

                // Every register is shown as 0x plus four uppercase hex digits; for example, 255
                // becomes 0x00FF.
                string databf = String.Format("0x{0:X4}", m_wTheta);
                textBox_THETA.Text = databf;
                databf = String.Format("0x{0:X4}", m_wOmega);
                textBox_OMEGA.Text = databf;
                databf = String.Format("0x{0:X4}", m_wUDCVal);
                textBox_UDC.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIPDPositionVal);
                textBox_IPDPOSITION.Text = databf;
                databf = String.Format("0x{0:X4}", m_wWOUTVal);
                textBox_WOUT.Text = databf;
                databf = String.Format("0x{0:X4}", m_wUQVal);
                textBox_UQ.Text = databf;
                databf = String.Format("0x{0:X4}", m_wUDVal);
                textBox_UD.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIA_MaxVal);
                textBox_IA_MAX.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIB_MaxVal);
                textBox_IB_MAX.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIC_MaxVal);
                textBox_IC_MAX.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIA_ARefVal);
                textBox_IA_AREF.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIB_ARefVal);
                textBox_IB_AREF.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIC_ARefVal);
                textBox_IC_AREF.Text = databf;
                databf = String.Format("0x{0:X4}", m_wEmfVal);
                textBox_EMF.Text = databf;
                databf = String.Format("0x{0:X4}", m_wPwmReal);
                textBox_PWM_REAL.Text = databf;
                databf = String.Format("0x{0:X4}", m_wIQFDBVal);
                textBox_IQFDB.Text = databf;
                databf = String.Format("0x{0:X4}", m_wTimArrVal);
                textBox_tim_arr.Text = databf;
                databf = String.Format("0x{0:X4}", m_wTrip);
                textBox_ITRIP.Text = databf;

                databf = String.Format("0x{0:X4}", m_wPower);
                textBox_POWER.Text = databf;
                databf = String.Format("0x{0:X4}", m_wHallOmega);
                textBox_HallOmega.Text = databf;
                databf = String.Format("0x{0:X4}", m_wRsv);
                textBox_RSV.Text = databf;
                // m_wSpdCtrl comes from the separate two-byte read in PollDeviceStatus, not from
                // the 64-byte status block.
                databf = String.Format("0x{0:X4}", m_wSpdCtrl);

                textBox_StatusReg_SpdCtrl.Text = databf;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Polling loop: reads the device's status block repeatedly and stores the decoded values
        /// in fields for timer_Tick. It returns 2 if the read mode cannot be set, -1 when cancelled
        /// through bw, and 1 after a failed pass.
        /// </summary>
        private int PollDeviceStatus(object sender, DoWorkEventArgs e)
        {
            int intRet = 0;
            byte byRet = 0;

            m_byFaultCnt = 0;

            S_ByteArrayDef daBuf = new S_ByteArrayDef();
            daBuf.byStatusBuf = new byte[64];
            // The DLL is switched to the user-read mode before any status read; if that fails,
            // polling ends at once with 2.
            byte byOptObj = (byte)DWN_LIB_OPT_OBJECT_DEV.DWN_DEV_PLUGIN;
            byte byOptType = (byte)DWN_LIB_OPT_TYPE.DWN_OPT_FOR_USER_READ_MODEL;
            bool bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptObj, byOptType);
            if (false == bRet)
            {
                intRet = 2;
                return intRet;
            }

            S_PreReg addresses = new S_PreReg();
            addresses.adwRegAdd = new uint[384];
            addresses.adwRegVal = new uint[384];

            ClearStatusReg();

            int flag_scan = 0;
            bool isScan = false;

            while (true)
            {
                OutputDebugString("While true\r\n");


                // Any exception inside a pass is discarded and the next pass starts, so only
                // cancellation and the failure break end the loop.
                try
                {
                    // Cancellation is checked once per pass, so a pending cancel is noticed only
                    // after the current reads and any fault sleep finish.
                    if (bw.CancellationPending == true)
                    {
                        e.Cancel = true;

                        return -1;
                    }

                    isScan = false;
                    //usb version
                    uint usb_capacity = 64;
                    string dev = null;
                    // The first tracked serial is used; with no device tracked, a fixed default
                    // name is passed instead.
                    int devCnt = arrDeviceSN.Count;
                    if (0 == devCnt)
                        dev = "Selmerel Device1";
                    else
                        dev = arrDeviceSN.First();
                    // Reads happen only while _sTotalStepCnt is positive. Otherwise daBuf keeps
                    // the previous pass's contents and intRet keeps its previous value, so the
                    // same data is decoded again.
                    if (DllDebuggerAPI._sTotalStepCnt > 0)
                    {
                        //usb version - iic->usb version
                        usb_capacity = 2;
                        // A 2-byte read fills m_wSpdCtrl big-endian from bytes 0 and 1. On failure
                        // m_wSpdCtrl is left unchanged, and intRet is overwritten by the next
                        // read.
                        intRet = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(dev, usb_capacity, ref daBuf,
                         2);
                        if (intRet == 0)
                        {
                            m_wSpdCtrl = (ushort)(daBuf.byStatusBuf[0] << 8);
                            m_wSpdCtrl |= daBuf.byStatusBuf[1];
                        }

                        usb_capacity = 64;

                        // Makes up to three attempts, each reading the 64-byte block and then
                        // querying the communication status. A status other than 1 ends the
                        // attempts. Status 1 on attempt 0 retries, and on attempt 1 runs the I2C
                        // address scan and gives up with 1 if the status is still 1. After attempt
                        // 2 the loop ends with intRet 0 from the status query.
                        for (flag_scan = 0; flag_scan < 3; flag_scan++)
                        {
                            intRet = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(dev, usb_capacity, ref daBuf,
                                50);
                            if (intRet != 0)
                            {
                                //communication fail
                                RestoreReadThread();

                                // With auto-closing message boxes, the break leaves intRet at the
                                // nonzero code from the failed read, so the outer check still ends
                                // polling. Otherwise a blocking box is shown first.
                                if (m_isExitMsgBoxAuto == true)
                                {
                                    MessageBoxTimeoutA(System.IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                    break;
                                }
                                System.Windows.MessageBox.Show("usb communication fail.");
                                intRet = 1;
                                break;
                            }

                            // Reset before GetCommStatusCmd, so that unless that call sets it, the
                            // check below sees 0 and ends the attempts.
                            m_byCommunicationStatus = 0;

                            addresses.byRegisterNum = 2;
                            addresses.adwRegVal[0] = (uint)0;
                            addresses.adwRegVal[1] = (uint)1;

                            intRet = this.GetCommStatusCmd();

                            if (intRet != 0)
                            {
                                //communication fail
                                RestoreReadThread();

                                OutputDebugString("While--ret!=0--2\r\n");

                                // As with the read failure, intRet already holds the nonzero
                                // result of GetCommStatusCmd when the auto-close path breaks.
                                if (m_isExitMsgBoxAuto == true)
                                {
                                    MessageBoxTimeoutA(System.IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                    break;
                                }
                                System.Windows.MessageBox.Show("usb communication fail.");
                                intRet = 1;
                                break;
                            }

                            if (m_byCommunicationStatus == 1)
                            {
                                if (flag_scan == 1)
                                {
                                    intRet = this.ScanI2CAddrDevID();
                                    if (intRet != 0)
                                    {
                                        //communication fail
                                        if (m_isExitMsgBoxAuto == true)
                                        {
                                            MessageBoxTimeoutA(System.IntPtr.Zero, "usb communication fail.", "", 0, 0, AUTO_EXIT_MSG_BOX_TIME);
                                            break;
                                        }
                                        System.Windows.MessageBox.Show("usb communication fail.");
                                        intRet = 1;
                                        break;
                                    }

                                    if (m_byCommunicationStatus == 1)
                                    {
                                        intRet = 1;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // i32Test records the outcome of the pass: 1 when the reads succeeded, 0 just
                    // before polling stops.
                    if (intRet == 0)
                    {
                        intRet = 0;
                        i32Test = 1;
                    }
                    else
                    {
                        OutputDebugString("While--ret!=0--3\r\n");


                        intRet = 1;
                        i32Test = 0;
                        break;
                    }



                    // Decoding: byte 0 is the motor status, byte 1 the fault code and byte 48 the
                    // second fault code. The 16-bit values are big-endian pairs from offset 2 to
                    // 43. Example: bytes 4 and 5 of 0x01 and 0x2C give m_wRunningSpeed 0x012C =
                    // 300.
                    m_byMotorStatus = daBuf.byStatusBuf[0];
                    m_byFaultStatus = daBuf.byStatusBuf[1];
                    m_byFaultStatus2 = daBuf.byStatusBuf[48];
                    //usb version
                    m_wRunningSpeed = daBuf.byStatusBuf[4];
                    m_wRunningSpeed = (ushort)((m_wRunningSpeed << 8) | (daBuf.byStatusBuf[5]));
                    // m_wOmega is a copy of the running speed, not a separate field of the block.
                    m_wOmega = m_wRunningSpeed;

                    m_wTheta = daBuf.byStatusBuf[2];
                    m_wTheta = (ushort)((m_wTheta << 8) | (daBuf.byStatusBuf[3]));

                    m_wUDCVal = daBuf.byStatusBuf[6];
                    m_wUDCVal = (ushort)((m_wUDCVal << 8) | (daBuf.byStatusBuf[7]));
                    m_wIPDPositionVal = daBuf.byStatusBuf[8];
                    m_wIPDPositionVal = (ushort)((m_wIPDPositionVal << 8) | (daBuf.byStatusBuf[9]));
                    m_wWOUTVal = daBuf.byStatusBuf[10];
                    m_wWOUTVal = (ushort)((m_wWOUTVal << 8) | (daBuf.byStatusBuf[11]));

                    m_wUQVal = daBuf.byStatusBuf[12];
                    m_wUQVal = (ushort)((m_wUQVal << 8) | (daBuf.byStatusBuf[13]));
                    m_wUDVal = daBuf.byStatusBuf[14];
                    m_wUDVal = (ushort)((m_wUDVal << 8) | (daBuf.byStatusBuf[15]));

                    m_wIA_MaxVal = daBuf.byStatusBuf[16];
                    m_wIA_MaxVal = (ushort)((m_wIA_MaxVal << 8) | (daBuf.byStatusBuf[17]));
                    m_wIB_MaxVal = daBuf.byStatusBuf[18];
                    m_wIB_MaxVal = (ushort)((m_wIB_MaxVal << 8) | (daBuf.byStatusBuf[19]));
                    m_wIC_MaxVal = daBuf.byStatusBuf[20];
                    m_wIC_MaxVal = (ushort)((m_wIC_MaxVal << 8) | (daBuf.byStatusBuf[21]));

                    m_wIA_ARefVal = daBuf.byStatusBuf[22];
                    m_wIA_ARefVal = (ushort)((m_wIA_ARefVal << 8) | (daBuf.byStatusBuf[23]));
                    m_wIB_ARefVal = daBuf.byStatusBuf[24];
                    m_wIB_ARefVal = (ushort)((m_wIB_ARefVal << 8) | (daBuf.byStatusBuf[25]));
                    m_wIC_ARefVal = daBuf.byStatusBuf[26];
                    m_wIC_ARefVal = (ushort)((m_wIC_ARefVal << 8) | (daBuf.byStatusBuf[27]));

                    m_wEmfVal = daBuf.byStatusBuf[28];
                    m_wEmfVal = (ushort)((m_wEmfVal << 8) | (daBuf.byStatusBuf[29]));

                    m_wPwmReal = daBuf.byStatusBuf[30];
                    m_wPwmReal = (ushort)((m_wPwmReal << 8) | (daBuf.byStatusBuf[31]));
                    m_wIQFDBVal = daBuf.byStatusBuf[32];
                    m_wIQFDBVal = (ushort)((m_wIQFDBVal << 8) | (daBuf.byStatusBuf[33]));
                    m_wTimArrVal = daBuf.byStatusBuf[34];
                    m_wTimArrVal = (ushort)((m_wTimArrVal << 8) | (daBuf.byStatusBuf[35]));

                    m_wTrip = daBuf.byStatusBuf[36];
                    m_wTrip = (ushort)((m_wTrip << 8) | (daBuf.byStatusBuf[37]));

                    m_wPower = daBuf.byStatusBuf[38];
                    m_wPower = (ushort)((m_wPower << 8) | (daBuf.byStatusBuf[39]));
                    m_wHallOmega = daBuf.byStatusBuf[40];
                    m_wHallOmega = (ushort)((m_wHallOmega << 8) | (daBuf.byStatusBuf[41]));
                    m_wRsv = daBuf.byStatusBuf[42];
                    m_wRsv = (ushort)((m_wRsv << 8) | (daBuf.byStatusBuf[43]));

                    // After an earlier fault (m_byFaultCnt 1), a stopped motor sets intRet to 1.
                    // The next read overwrites intRet, so this value reaches the outer check only
                    // on a pass that skips reading, and it is reset below if the motor is still in
                    // fault.
                    if (m_byFaultCnt == 1 && m_wRunningSpeed == 0)
                    {
                        OutputDebugString("While--ret!=0--4\r\n");

                        intRet = 1;
                    }

                    // Status 7 is a fault. Polling pauses 800 ms for fault codes 0x04 and 0x08 and
                    // 5000 ms for any other, then records the fault in m_byFaultCnt and
                    // m_byPreFaultCode. Outside this branch there is no delay between passes.
                    if (m_byMotorStatus == 7)//fault
                    {
                        OutputDebugString("While--ms fault\r\n");

                        intRet = 0;

                        if ((m_byFaultStatus == 0x04) || (m_byFaultStatus == 0x08))
                        {
                            OutputDebugString("While--U/O vol\r\n");

                            Thread.Sleep(800);
                        }
                        else
                        {
                            Thread.Sleep(5000);
                        }

                        m_byFaultCnt = 1;
                        m_byPreFaultCode = m_byFaultStatus;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                }
            }

            // Reached only through the break after a failed pass, so the value returned here is 1.
            return intRet;
        }
    }
}
