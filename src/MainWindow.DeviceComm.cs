/*
 * Talks to a motor-driver target through the DllDebuggerAPI USB bridge and shows the results in
 * the window. Most device calls follow one pattern: build an S_PreReg with 384-slot address and
 * value arrays, select a data format and read/write type with DLL_GPLB32SetOptType, then send it
 * with a pass-through call. They return 0 on success, 2 when the type cannot be set, or otherwise
 * the DLL's own status. Shared fields carry results between methods: m_byCommunicationStatus is 1
 * when the target did not answer, m_byREfuseArr slots 38 and 39 hold the slave address byte and
 * chip ID, and m_sMotorParamCfg keeps the decoded configuration. Calls that must not overlap the
 * polling read path bracket their work with SurspendReadThread and RestoreReadThread, while
 * CompleteWork turns a finished background run into counters and a rebuilt status bar, and the
 * Q-format helpers scale floating values into fixed-point register words.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using System.Collections.Generic;

namespace TelviLix
{
    public partial class MainWindow : Window
    {

        #region Some _Thread Methods
        /// <summary>
        /// Handles the end of a BackgroundWorker run. Exactly one of three branches runs: an error
        /// shows a message box, a cancellation shows the pause state, and a normal finish counts
        /// the run as a pass or a fail from its integer result. The last two branches clear and
        /// rebuild the status bar with the same six items.
        /// </summary>
        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
            dtEndTime = DateTime.Now;
            TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
            String strTmp = ts.ToString();
            // ts.ToString() gives hh:mm:ss followed by fractional seconds when there are any, and
            // the first 11 characters keep two decimals; for example 00:01:05.4321987 becomes
            // "00:01:05.43".
            string strDispTime = strTmp.Substring(0, 11);

            string msg;

            // e.Result is read only in the last branch, because RunWorkerCompletedEventArgs throws
            // when Result is read after an error or a cancellation.
            if (e.Error != null)
            {
                // The error branch leaves the status bar, counters and storyboards as they were.
                lblMessage.Content = "ERROR";
                flagEllipse.Fill = Brushes.Red;
                msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else
                if (e.Cancelled)
                {
                    lblMessage.Content = "PAUSE";
                    flagEllipse.Fill = Brushes.Blue;

                    // Removing the storyboard from flagEllipse ends its animation so the blue fill
                    // set above is what shows. The field is nulled so the removal is not attempted
                    // again.
                    if (null != myStoryboard)
                    {
                        myStoryboard.Remove(flagEllipse);
                        myStoryboard = null;
                    }

                    // The status bar is rebuilt from scratch each time in the layout
                    // ResetStatusBar also uses: device label, state text, elapsed-time label,
                    // elapsed time, a 12x12 dot and the message text.
                    statusBar1.Items.Clear();
                    TextBlock tb_DeviceName = new TextBlock();
                    tb_DeviceName.Text = "Device:";
                    tb_DeviceName.Width = 50;
                    statusBar1.Items.Add(tb_DeviceName);

                    TextBlock tb_Status = new TextBlock();
                    tb_Status.Text = "Pause...";
                    tb_Status.Width = 70;
                    statusBar1.Items.Add(tb_Status);

                    TextBlock tb_Time1 = new TextBlock();
                    tb_Time1.Text = "Elaps Time:";
                    tb_Time1.Width = 80;
                    statusBar1.Items.Add(tb_Time1);

                    TextBlock tb_Time = new TextBlock();
                    tb_Time.Text = strDispTime;
                    tb_Time.Width = 80;
                    statusBar1.Items.Add(tb_Time);

                    Ellipse myEllipse = new Ellipse();
                    myEllipse.HorizontalAlignment = HorizontalAlignment.Right;
                    myEllipse.VerticalAlignment = VerticalAlignment.Center;
                    myEllipse.Width = 12;
                    myEllipse.Height = 12;
                    // The dot copies flagEllipse's fill, so it has to be created after that fill
                    // is set; here it comes out blue.
                    myEllipse.Fill = flagEllipse.Fill;
                    da.AutoReverse = false;
                    statusBar1.Items.Add(myEllipse);

                    TextBlock tb_Title = new TextBlock();
                    // lblMessage was set to "PAUSE" above, so that is the text shown at the end of
                    // the bar.
                    tb_Title.Text = lblMessage.Content.ToString();
                    statusBar1.Items.Add(tb_Title);
                }
                else
                {
                    msg = String.Format("Result = {0}", e.Result);
                    // The cast unboxes the worker's result, so the DoWork side must have stored a
                    // boxed int. 0 counts as a pass and any other value as a fail, and
                    // m_dwOkFailFlag keeps the last outcome as 0 or 1.
                    if (0 == (int)e.Result)
                    {
                        da.AutoReverse = false;

                        // Pure green is built from RGB (0, 255, 0); Brushes.Green would give the
                        // darker #008000.
                        Color c = Color.FromRgb(0, 255, 0);
                        SolidColorBrush canvasBrush = new SolidColorBrush(c);
                        flagEllipse.Fill = canvasBrush;
                        m_i32SuccCnt++;
                        m_dwOkFailFlag = 0;
                    }
                    else
                    {
                        flagEllipse.Fill = Brushes.Red;
                        m_i32FailCnt++;
                        m_dwOkFailFlag = 1;
                    }
                    // Same layout as the pause branch, but with "Stop..." as the state text and a
                    // dot that copies the pass or fail fill chosen above.
                    statusBar1.Items.Clear();
                    TextBlock tb_DeviceName = new TextBlock();
                    tb_DeviceName.Text = "Device:";
                    tb_DeviceName.Width = 50;
                    tb_DeviceName.HorizontalAlignment = HorizontalAlignment.Left; ;
                    statusBar1.Items.Add(tb_DeviceName);

                    TextBlock tb_Status = new TextBlock();
                    tb_Status.Text = "Stop...";
                    tb_Status.Width = 70;
                    tb_Status.HorizontalAlignment = HorizontalAlignment.Left;
                    tb_Status.VerticalAlignment = VerticalAlignment.Stretch;
                    statusBar1.Items.Add(tb_Status);

                    TextBlock tb_Time1 = new TextBlock();
                    tb_Time1.Text = "Elaps Time:";
                    tb_Time1.Width = 80;
                    statusBar1.Items.Add(tb_Time1);

                    TextBlock tb_Time = new TextBlock();
                    tb_Time.Text = strDispTime;
                    tb_Time.Width = 80;
                    statusBar1.Items.Add(tb_Time);

                    Ellipse myEllipse = new Ellipse();
                    myEllipse.HorizontalAlignment = HorizontalAlignment.Right;
                    myEllipse.VerticalAlignment = VerticalAlignment.Center;
                    myEllipse.Width = 12;
                    myEllipse.Height = 12;
                    myEllipse.Fill = flagEllipse.Fill;
                    da.AutoReverse = false;
                    statusBar1.Items.Add(myEllipse);

                    TextBlock tb_Title = new TextBlock();
                    if (0 == (int)e.Result)
                    {
                        tb_Title.Text = lblMessage.Content.ToString();
                    }
                    else
                    {
                        tb_Title.Text = " ";
                    }
                    tb_Title.Width = 80;
                    tb_Title.Text = lblMessage.Content.ToString();
                    statusBar1.Items.Add(tb_Title);
                    if (null != myStoryboard)
                    {
                        myStoryboard.Remove(flagEllipse);
                        myStoryboard = null;
                    }

                    // Unlike myStoryboard, this storyboard is removed without a null check, so it
                    // is expected to be set whenever a run finishes normally.
                    myStaustStoryboard.Remove(StatusLed);
                    myStaustStoryboard = null;
                }
        }
        #endregion
        #region do some init for debugger graphics

        #region DeviceID Operation

        /// <summary>
        /// Writes register 136 with the slave address from textBox_SlvID in the upper seven bits
        /// and the UvloDis flag in bit 0. The same byte is kept in m_byREfuseArr[38], the slot
        /// btn_ReadID_Click later fills from register 136. Example: "2A" with UvloDis 1 gives (0x2A
        /// &lt;&lt; 1) + 1 = 0x55. This call goes through DLL_GPLB32CmdPassThrough with type 1 and
        /// sets no op type first.
        /// </summary>
        private int WriteChipIDReg()
        {
            int iRetStatus = 0;
            DllDebuggerAPI.S_PreReg sTmpRegContent;

            sTmpRegContent = new DllDebuggerAPI.S_PreReg();
            sTmpRegContent.adwRegAdd = new uint[384];
            sTmpRegContent.adwRegVal = new uint[384];
            sTmpRegContent.byRegisterNum = 1;
            //Read Slave ID
            string strTemp = textBox_SlvID.Text;
            // Convert.ToByte with base 16 accepts "2A" or "0x2A". It throws FormatException on
            // non-hex text and OverflowException above FF, and nothing here catches either.
            byte byTemp = Convert.ToByte(strTemp, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = byTemp;
            byte bySlvId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            byte byUvloDis = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            // The shift happens in int and the byte cast truncates it, so an address above 0x7F
            // loses its top bit. For example, 0x80 shifts to 0x100 and is stored as 0x00 plus the
            // flag.
            sTmpRegContent.adwRegVal[0] = (byte)((bySlvId << 1) + (byUvloDis & 0x01));//7bit's Address and UvloDis 
            sTmpRegContent.adwRegAdd[0] = 136;
            m_byREfuseArr[38] = (byte)sTmpRegContent.adwRegVal[0];
            // Only index 0 of the arrays is filled, matching byRegisterNum of 1.
            iRetStatus = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(1, ref sTmpRegContent);

            if (0 != iRetStatus) return iRetStatus;


            return iRetStatus;
        }

        /// <summary>
        /// Sends a two-register write: register 54 gets the hex byte from textBox_SetI2CAddr and
        /// register 55 gets 5. The op type is set to hardware-register format with read/write
        /// access first, and if that fails the method returns 2 without sending anything.
        /// </summary>
        private int SetCurrentDevID()
        {
            int iRetStatus = 0;
            DllDebuggerAPI.S_PreReg REQDataPacket;

            REQDataPacket = new DllDebuggerAPI.S_PreReg();
            REQDataPacket.adwRegAdd = new uint[384];
            REQDataPacket.adwRegVal = new uint[384];
            REQDataPacket.byRegisterNum = 2;
            REQDataPacket.adwRegAdd[0] = 54;
            string strTemp = textBox_SetI2CAddr.Text;
            // Same parsing as in WriteChipIDReg, so non-hex or oversized text throws here.
            byte byTemp = Convert.ToByte(strTemp, 16);
            REQDataPacket.adwRegVal[0] = byTemp;

            REQDataPacket.adwRegAdd[1] = 55;
            REQDataPacket.adwRegVal[1] = 5;//Chip ID


            byte byDataFormat = (byte)E_USB_COMMON_FORMAT.eUsbDataType_HWREG;
            byte byRWType = (byte)E_USB_OPT_TYPE.eUsbOptType_ReadWrite;
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            if (bSetOptTypeSucc != true)
            {
                iRetStatus = 2;//err code:2;
                return iRetStatus;
            }


            iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_REG_WR, ref REQDataPacket);
            if (iRetStatus != 0)
            {
                return iRetStatus;
            }


            return iRetStatus;
        }

        /// <summary>
        /// Reads the slave ID and communication flag through a two-register read. Value slot 0 is
        /// kept in m_bySlaveId and slot 1 in m_byCommunicationStatus.
        /// </summary>
        private int GetCommStatusCmd()
        {
            int iRetStatus = 0;
            // Cleared up front so that any failed call leaves the flag at 0.
            m_byCommunicationStatus = 0;
            DllDebuggerAPI.S_PreReg REQDataPacket;

            REQDataPacket = new DllDebuggerAPI.S_PreReg();
            REQDataPacket.adwRegAdd = new uint[384];
            REQDataPacket.adwRegVal = new uint[384];

            REQDataPacket.byRegisterNum = 2;

            byte byDataFormat = (byte)E_USB_COMMON_FORMAT.eUsbDataType_HWREG;
            byte byRWType = (byte)E_USB_OPT_TYPE.eUsbOptType_ReadWrite;
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            if (bSetOptTypeSucc != true)
            {
                iRetStatus = 2;//err code:2；
                return iRetStatus;
            }

            // The request bytes go into the value slots, not the address slots. After the REG_RD
            // call, the same two slots are taken as the results.
            REQDataPacket.adwRegVal[0] = 4;//SlaveID position 74
            REQDataPacket.adwRegVal[1] = 1;//ChipID  position 75
            iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_REG_RD, ref REQDataPacket);
            if (iRetStatus != 0)
            {

                return iRetStatus;
            }

            m_bySlaveId = (byte)REQDataPacket.adwRegVal[0];
            m_byCommunicationStatus = (byte)REQDataPacket.adwRegVal[1];
            return iRetStatus;
        }

        /// <summary>
        /// Reads the communication status and, when the target answered (flag 0), copies the read
        /// slave ID into m_sMotorParamCfg and shows it in textBox_SetI2CAddr as two-digit hex; 0x2A
        /// shows as "0x2A". The ID is shown as read, without the right shift that ShowChipIDInfo
        /// applies. A nonzero status from the read is returned unchanged and leaves the flag at 0.
        /// </summary>
        private int GetCommStatus()
        {
            int iRetStatus = 0;
            m_byCommunicationStatus = 0;

            iRetStatus = GetCommStatusCmd();
            if (iRetStatus != 0)
            {
                return iRetStatus;
            }

            // m_byCommunicationStatus holds the flag read back by GetCommStatusCmd.
            if (0 == m_byCommunicationStatus)
            {
                byte byPhyAddress = m_bySlaveId;
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)(byPhyAddress & 0xff);
                string strTemp = string.Format("0x{0:X2}", m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
                textBox_SetI2CAddr.Text = strTemp;
            }


            return iRetStatus;
        }

        /// <summary>
        /// byVal is handed to DLL_GPLB32SetOptType as the data format instead of being written into
        /// a register. The write that follows carries only the fixed value slots 4 and 0, and a
        /// failed type set returns 2.
        /// </summary>
        private int SetVoltage55V(byte byVal)
        {

            int iRetStatus = 0;
            DllDebuggerAPI.S_PreReg REQDataPacket;

            REQDataPacket = new DllDebuggerAPI.S_PreReg();
            REQDataPacket.byRegisterNum = 2;
            REQDataPacket.adwRegAdd = new uint[384];
            REQDataPacket.adwRegVal = new uint[384];


            byte byDataFormat = byVal;//57:5.7; 50:5.0; 45:4.5;40:4.0;30:3.0
            byte byRWType = (byte)E_USB_OPT_TYPE.eUsbOptType_ReadWrite;
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            if (bSetOptTypeSucc != true)
            {
                iRetStatus = 2;//Load dll error!;
                return iRetStatus;
            }

            REQDataPacket.adwRegVal[0] = 4;//SlaveID position 74
            REQDataPacket.adwRegVal[1] = 0;//ChipID  position 75
            iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_REG_WR, ref REQDataPacket);
            if (iRetStatus != 0)
            {
                return iRetStatus;
            }

            return iRetStatus;
        }
        /// <summary>
        /// Probes the target with a two-slot read: slot 1 is taken as the communication flag and
        /// slot 0 as the device ID. isConnented is cleared first and set only when the flag is not
        /// 1, so every early exit leaves it false. When the flag is 1 a message is shown but 0 is
        /// still returned, so callers must test m_byCommunicationStatus as well as the return
        /// value.
        /// </summary>
        private int ScanI2CAddrDevID()
        {
            int iRetStatus = 0;
            isConnented = false;
            DllDebuggerAPI.S_PreReg REQDataPacket;

            REQDataPacket = new DllDebuggerAPI.S_PreReg();
            REQDataPacket.byRegisterNum = 2;
            REQDataPacket.adwRegAdd = new uint[384];
            REQDataPacket.adwRegVal = new uint[384];

            byte byDataFormat = (byte)E_USB_COMMON_FORMAT.eUsbDataType_HWREG;
            byte byRWType = (byte)E_USB_OPT_TYPE.eUsbOptType_ReadWrite;

            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            if (bSetOptTypeSucc != true)
            {
                iRetStatus = 2;//Load dll error!;
                return iRetStatus;
            }

            // Slot 1 is sent as 0 here, where GetCommStatusCmd sends 1.
            REQDataPacket.adwRegVal[0] = 4;//SlaveID position 74
            REQDataPacket.adwRegVal[1] = 0;
            iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_REG_RD, ref REQDataPacket);
            if (iRetStatus != 0)
            {
                return iRetStatus;
            }

            byte byDevId = 0;
            m_byCommunicationStatus = (byte)REQDataPacket.adwRegVal[1];
            if (m_byCommunicationStatus == 1)
            {
                string strInfo = "Communication fail, Are you sure to connect the target?";
                MessageBox.Show(strInfo, "Scan DID");

                // During the on/off test, failures are counted across calls in failedTimes. The
                // first failure sets it to 1 and returns; the second resets it to 0, sets
                // m_bCanceled, stops the on, off and on/off timers and puts the status bar back to
                // its idle layout. Failures outside the test, and successful reads, leave the
                // counter unchanged.
                if (checkBox_EnNewOnOffTest.IsChecked == true)
                {
                    failedTimes++;
                    if (failedTimes >= 2)
                    {
                        failedTimes = 0;
                        m_bCanceled = true;
                        OnTimer.Stop();
                        OffTimer.Stop();
                        OnOffTimer.Stop();
                        ResetStatusBar();
                    }
                }
                return iRetStatus;
            }

            byDevId = (byte)REQDataPacket.adwRegVal[0];
            isConnented = true;
            isConnented = true;
            return iRetStatus;
        }

        /// <summary>
        /// Rebuilds the status bar in the pause layout used by CompleteWork, with "Pause..." and a
        /// zeroed "00:00:00" time. The dot copies flagEllipse's current fill and the last item
        /// copies lblMessage, whose Content must be non-null or ToString throws.
        /// </summary>
        private void ResetStatusBar()
        {
            statusBar1.Items.Clear();
            TextBlock tb_DeviceName = new TextBlock();
            tb_DeviceName.Text = "Device:";
            tb_DeviceName.Width = 50;
            statusBar1.Items.Add(tb_DeviceName);

            TextBlock tb_Status = new TextBlock();
            tb_Status.Text = "Pause...";
            tb_Status.Width = 70;
            statusBar1.Items.Add(tb_Status);

            TextBlock tb_Time1 = new TextBlock();
            tb_Time1.Text = "Elaps Time:";
            tb_Time1.Width = 80;
            statusBar1.Items.Add(tb_Time1);

            TextBlock tb_Time = new TextBlock();
            tb_Time.Text = "00:00:00";
            tb_Time.Width = 80;
            statusBar1.Items.Add(tb_Time);

            Ellipse myEllipse = new Ellipse();
            myEllipse.HorizontalAlignment = HorizontalAlignment.Right;
            myEllipse.VerticalAlignment = VerticalAlignment.Center;
            myEllipse.Width = 12;
            myEllipse.Height = 12;
            myEllipse.Fill = flagEllipse.Fill;
            da.AutoReverse = false;
            statusBar1.Items.Add(myEllipse);

            TextBlock tb_Title = new TextBlock();
            tb_Title.Text = lblMessage.Content.ToString();
            statusBar1.Items.Add(tb_Title);
        }
        #endregion
        #region Debug Tab Event

        /// <summary>
        /// Stops any background run first, then sends a one-register write with format 5 whose
        /// address and value in slot 0 are still zero from the new arrays. A failed type set just
        /// returns; a failed write marks m_byCommunicationStatus as 1 and returns, with no message
        /// in either case.
        /// </summary>
        private void btn_WriteID_Click(object sender, RoutedEventArgs e)
        {
            int iRetStatus = 0;

            CancelBackWorker();
            DllDebuggerAPI.S_PreReg sTmpRegContent;
            byte byReadDevOpt = 0;

            sTmpRegContent = new DllDebuggerAPI.S_PreReg();
            sTmpRegContent.byRegisterNum = 1;
            sTmpRegContent.adwRegAdd = new uint[384];
            sTmpRegContent.adwRegVal = new uint[384];
            byte byDataFormat = 5;
            byte byRWType = (byte)E_USB_OPT_TYPE.eUsbOptType_ReadWrite;
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            if (bSetOptTypeSucc != true)
            {
                iRetStatus = 2;//Usb communication fail.
                return;
            }

            m_byCommunicationStatus = 0;
            iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_REG_WR, ref sTmpRegContent);
            if (iRetStatus != 0)
            {
                m_byCommunicationStatus = 1;
                return;
            }


            if (0 == byReadDevOpt)
            {
                if (m_byCommunicationStatus == 1)
                {
                    MessageBox.Show("Communication fail, Are you sure to connect the target?");
                    return;
                }
                // After a successful write, the address box shows "0xFF" and the debug and start
                // buttons are disabled. An EE_WR with format 1 then writes value 0 to address 0.
                byReadDevOpt = 0xff;
                string strTemp = string.Format("0x{0:X2}", byReadDevOpt);
                textBox_SetI2CAddr.Text = strTemp;

                InitAllBtnDisplay(false);
                byDataFormat = 1;
                bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
                sTmpRegContent.byRegisterNum = 1;
                sTmpRegContent.adwRegAdd[0] = 0;
                sTmpRegContent.adwRegVal[0] = 0;
                iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_EE_WR, ref sTmpRegContent);
            }


        }


        /// <summary>
        /// Pauses the polling read path by switching the shared DllDebuggerAPI._sTotalStepCnt from
        /// 1 to 0, noting this in m_wMotorFlag, and then waiting 20 ms. If the counter is not 1,
        /// nothing changes and there is no wait, so repeated calls do nothing more. Always returns
        /// 0.
        /// </summary>
        private int SurspendReadThread()
        {
            if (DllDebuggerAPI._sTotalStepCnt == 1)
            {
                DllDebuggerAPI._sTotalStepCnt = 0;
                m_wMotorFlag = 1;
                System.Threading.Thread.Sleep(20);
            }

            return 0;
        }

        /// <summary>
        /// Undoes SurspendReadThread by setting the counter back to 1, but only when m_wMotorFlag
        /// is nonzero. m_wMotorFlag is not cleared here, so once a suspend has happened, each later
        /// restore sets the counter to 1.
        /// </summary>
        private int RestoreReadThread()
        {
            if (m_wMotorFlag != 0)  
                DllDebuggerAPI._sTotalStepCnt = 1;
            return 0;
        }

        /// <summary>
        /// Reads the target's identity and configuration on demand. It pauses the read path, sends
        /// a format-49 EE_WR, and probes the target with ScanI2CAddrDevID. It then uses format 19
        /// to read register 1 (stored as the chip ID), optionally register 134, and register 136
        /// (the slave address byte), filling m_byREfuseArr, the text boxes and m_sMotorParamCfg. At
        /// the end it resumes the read path, sets the buttons from m_bFindDev and runs a stop
        /// operation under register speed mode.
        /// </summary>
        private void btn_ReadID_Click(object sender, RoutedEventArgs e)
        {
            int iOptTimes = 0;
            thefirstLaunch = true;
            DllDebuggerAPI.S_PreReg sTmpRegContent;
            byte byDataFormat = 49;
            byte byRWType = 2;
            if (btn_ReadID.IsEnabled == false)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            SurspendReadThread();
            sTmpRegContent = new DllDebuggerAPI.S_PreReg();
            sTmpRegContent.adwRegAdd = new uint[384];
            sTmpRegContent.adwRegVal = new uint[384];
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            sTmpRegContent.byRegisterNum = 1;
            sTmpRegContent.adwRegAdd[0] = 0;
            sTmpRegContent.adwRegVal[0] = 0;
            iOptTimes = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_UsbOPT_Type.eUsbOptType_EE_WR, ref sTmpRegContent);

            // These values are assigned now but only sent by the DLL_GPLB32SetOptType call after
            // the scan. The re-send is needed because ScanI2CAddrDevID sets its own op type.
            byDataFormat = 19;
            byRWType = 19;
            {
                // Any exit after SurspendReadThread should call RestoreReadThread.
                iOptTimes = ScanI2CAddrDevID();
                if (iOptTimes != 0)//Usb communication fail.
                {
                    RestoreReadThread();
                    MessageBox.Show("usb communication fail.");
                    return;
                }
                // The scan returns 0 even when the target did not answer, so the flag is tested
                // separately; the scan has already shown its message in that case.
                if (m_byCommunicationStatus == 1)
                {
                    RestoreReadThread();
                    return;
                }
            }

            bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            sTmpRegContent.byRegisterNum = 1;
            sTmpRegContent.adwRegAdd[0] = 1;
            sTmpRegContent.adwRegVal[0] = 0;
            // Op type 0 is used for every read in this method. Register 1 must read back exactly
            // 1, otherwise the method returns with no message.
            iOptTimes = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sTmpRegContent);

            if (iOptTimes != 0 || (byte)sTmpRegContent.adwRegVal[0] != 1)
            {
                RestoreReadThread();
                return;
            }


            // Kept as the chip ID byte that ShowChipIDInfo displays; after the check above it is
            // always 1 on this path.
            m_byREfuseArr[39] = (byte)sTmpRegContent.adwRegVal[0];
            // Register 134 is checked only when all three conditions hold: chip type is not 2,
            // sensor mode is nonzero and circuit type is nonzero.
            if ((m_byChipType != 2 && m_i16SensorMode != 0 && m_byCircuitType != 0))
            {
                sTmpRegContent.byRegisterNum = 1;
                sTmpRegContent.adwRegAdd[0] = 134;
                sTmpRegContent.adwRegVal[0] = 0;
                bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
                if (!bSetOptTypeSucc)
                {
                    RestoreReadThread();
                    iOptTimes = 2;
                    return;
                }
                iOptTimes = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sTmpRegContent);
                // 0xFF, 0x55 and 0xAA are rejected as an invalid device before the read status is
                // even tested.
                if ((byte)sTmpRegContent.adwRegVal[0] == 0xff || (byte)sTmpRegContent.adwRegVal[0] == 0x55 || (byte)sTmpRegContent.adwRegVal[0] == 0xAA)
                {
                    MessageBox.Show("Invalid Device.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    RestoreReadThread();
                    return;
                }
                // Passes only when the read succeeded and the low three bits are all set or all
                // clear. For example, 0x78 gives 0 and passes, 0x7F gives 7 and passes, and 0x73
                // gives 3 and is rejected.
                if (!(iOptTimes == 0 && ((byte)(sTmpRegContent.adwRegVal[0] & 0x07) == 0x07 || ((byte)(sTmpRegContent.adwRegVal[0] & 0x07) == 0x00))))
                {
                    MessageBox.Show("Error Drivers.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    RestoreReadThread();
                    return;
                }

                // For chip type 1, only the exact values 0x78, 0x70 and 0x60 are accepted. All
                // three set OvpSel and OutMap to 1 and DpmDis to 0; LRev is 1 for 0x78 and 0x70
                // but 0 for 0x60, and UvloSel is cleared only for 0x78 and 0x70. Any other value
                // aborts with a message, and the six fields after the branch are cleared for every
                // accepted value.
                if (m_byChipType == 1)
                {
                    if (sTmpRegContent.adwRegVal[0] == 0x78 || sTmpRegContent.adwRegVal[0] == 0x70)
                    {
                        m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 1;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 1;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 1;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byUvloSel = 0;
                    }
                    else if (sTmpRegContent.adwRegVal[0] == 0x60)
                    {
                        m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 1;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 1;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 0;
                        m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;
                    }
                    else
                    {
                        MessageBox.Show("Incompleted Chip Type!", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                        RestoreReadThread();
                        return;
                    }

                    m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis = 0;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod = 0;
                }
            }

            //1. Read Slave Info
            bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            // The type set just above is repeated so the register 136 read uses format 19 whether
            // or not the register 134 block ran.
            if (!bSetOptTypeSucc)
            {
                RestoreReadThread();
                iOptTimes = 2;
                return;
            }

            //2.Read slave ID
            sTmpRegContent.byRegisterNum = 1;
            // Register 136 holds the byte that WriteChipIDReg writes: the slave address in bits 7
            // to 1 and UvloDis in bit 0. ShowChipIDInfo shifts it right to display the address.
            sTmpRegContent.adwRegAdd[0] = 136;
            iOptTimes = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sTmpRegContent);
            if (iOptTimes != 0)
            {
                MessageBox.Show("usb communication fail.");
                RestoreReadThread();
                return;
            }

            byte byPhyAddress = (byte)sTmpRegContent.adwRegVal[0];


            m_byREfuseArr[38] = byPhyAddress;
            ShowChipIDInfo(m_byREfuseArr[38], m_byREfuseArr[39]);

            // The buttons follow m_bFindDev, not the outcome of this method.
            InitAllBtnDisplay(m_bFindDev);
            RestoreReadThread();

            // Speed control mode is forced to register mode only for ExecuteStopOperation and is
            // then put back to the saved value, while m_eBtnOptType stays at STOP.
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            {
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)E_SPDCTRL_MODE.eSpdCtrl_RegMod;
                m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
                ExecuteStopOperation();
            }
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = bySpdCtrlMd;


            isFindDevice = true;
        }

        /// <summary>
        /// Enables or disables btnDebug and btnStartBw together; always returns 0.
        /// </summary>
        private int InitAllBtnDisplay(bool bParamEn)
        {
            int iRetStatus = 0;
            bool bEn = bParamEn;
            btnDebug.IsEnabled = bEn;
            btnStartBw.IsEnabled = bEn;


            return iRetStatus;
        }

        /// <summary>
        /// Drops bit 0 of the stored address byte with a right shift: 0x55 becomes 0x2A, which is
        /// kept in m_sMotorParamCfg and shown as "0x2A" in both address boxes. A chip ID of 0
        /// leaves textBox_SetChipID as it was. Always returns 0.
        /// </summary>
        private int ShowChipIDInfo(byte bySlaveId, byte byChipId)
        {
            int iRetStatus = 0;
            byte byPhyAddress = 0;

            byPhyAddress = bySlaveId;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)((byPhyAddress >> 1) & 0xff);
            string strTemp = string.Format("0x{0:X2}", m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
            textBox_SetI2CAddr.Text = strTemp;
            textBox_SlvID.Text = strTemp;

            if (byChipId != 0)
            {
                strTemp = string.Format("0x{0:X2}", byChipId);
                textBox_SetChipID.Text = strTemp;
            }
            return iRetStatus;
        }

        /// <summary>
        /// SelectionChanged is a bubbling routed event, so a ComboBox or ListBox inside a tab also
        /// raises it here. Only events whose source is exactly a TabControl update the tab state;
        /// the others are marked handled.
        /// </summary>
        private void tabControl1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.Source.GetType() == typeof(TabControl))
            {
                int index = tabControl1.SelectedIndex;
                InitTabControl((byte)index);
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Restores the default button and text box states, then, when tabItem5 is selected, hides
        /// the debug and start buttons, locks the ID controls and records eTab_Debug instead of
        /// eTab_I2C in m_byTabIndex. The result depends on tabItem5.IsSelected, not on the passed
        /// index. Always returns 0.
        /// </summary>
        private int InitTabControl(byte byTabIndex)
        {
            int iRetStatus = 0;
            btnDebug.Visibility = System.Windows.Visibility.Visible;
            btnStartBw.Visibility = System.Windows.Visibility.Visible;
            textBox_SlvID.IsEnabled = true;
            textBox_UID1.IsEnabled = true;
            // btn_WriteID follows btn_ReadID, whose disabled state btn_ReadID_Click treats as
            // meaning no device is connected.
            btn_WriteID.IsEnabled = btn_ReadID.IsEnabled;

            m_byTabIndex = (byte)E_TABINDEX.eTab_I2C;
            if (tabItem5.IsSelected)
            {
                btnDebug.Visibility = System.Windows.Visibility.Hidden;
                btnStartBw.Visibility = System.Windows.Visibility.Hidden;
                textBox_SlvID.IsEnabled = false;
                textBox_UID1.IsEnabled = false;
                btn_WriteID.IsEnabled = false;

                m_byTabIndex = (byte)E_TABINDEX.eTab_Debug;
            }
            return iRetStatus;
        }

        /// <summary>
        /// Zeroes registers 2 and 3, then waits for the reported speed to reach 0. If the speed
        /// has not dropped after 10 s (500 polls of 20 ms), the wait ends and 1 is returned.
        /// </summary>
        private int StopMotor()
        {
            int iRetStatus = 0;
            bool bSetOptTypeSucc = false;
            // If the motor is already reported at speed 0, the method returns 0 at once without
            // any write.
            if (m_wRunningSpeed != 0)
            {
                DllDebuggerAPI.S_PreReg REQDataPacket;

                REQDataPacket = new DllDebuggerAPI.S_PreReg();
                REQDataPacket.adwRegAdd = new uint[384];
                REQDataPacket.adwRegVal = new uint[384];

                REQDataPacket.byRegisterNum = 2;

                REQDataPacket.adwRegAdd[0] = 2;
                REQDataPacket.adwRegVal[0] = 0;
                REQDataPacket.adwRegAdd[1] = 3;
                REQDataPacket.adwRegVal[1] = 0;

                byte byDataFormat = 1;
                byte byRWType = 2;
                // The write uses format 1, read/write type 2 and pass-through type 1. The read
                // path is paused only around the write itself.
                bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
                if (bSetOptTypeSucc != true)
                {
                    iRetStatus = 2;//Load dll error!
                    return iRetStatus;
                }

                SurspendReadThread();
                iRetStatus = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref REQDataPacket);
                if (iRetStatus != 0)
                {
                    RestoreReadThread();
                    return iRetStatus;
                }
                RestoreReadThread();

                int iWaitCnt = 0;
                // m_wRunningSpeed is not changed in this method, so the loop ends early only if
                // other code updates it while the loop sleeps.
                while (m_wRunningSpeed != 0)
                {
                    System.Threading.Thread.Sleep(20);
                    if (m_wRunningSpeed == 0)
                    {
                        // On reaching 0, the read path is paused and given 150 ms; the timeout
                        // exit skips this.
                        SurspendReadThread();
                        System.Threading.Thread.Sleep(150);
                        break;
                    }
                    if (++iWaitCnt >= 500)
                    {
                        iRetStatus = 1;
                        break;
                    }
                }

                // Both loop exits then wait 50 ms and pause the read path again. That pause acts
                // only if the counter had been restored to 1, so the method can return with
                // polling paused.
                System.Threading.Thread.Sleep(50);
                SurspendReadThread();
            }
            return iRetStatus;
        }

        /// <summary>
        /// Checks that the motor is stopped before an operation and stops it if the user allows. It
        /// reads a 64-byte status buffer for the first device in m_DevList (ElementAt(0) throws if
        /// the list is empty) together with the communication flag, trying up to three times. Byte
        /// 0 of the buffer then decides: 0x00, 0x07 and 0x08 return 0. Any other value needs
        /// register speed mode, a confirmation outside the on/off test, and a successful StopMotor.
        /// Returns 1 when the user is refused or cancels.
        /// </summary>
        private int StopMotorFlow()
        {
            int iRetStatus = SetCurrentDevID();
            DllDebuggerAPI.S_ByteArrayDef MotorStatusBufElement;
            MotorStatusBufElement = new DllDebuggerAPI.S_ByteArrayDef();
            MotorStatusBufElement.byStatusBuf = new byte[64];

            byte byDataFormat = (byte)E_USB_COMMON_FORMAT.eUsbDataType_HWREG;
            byte byRWType = 19;
            bool bSetOptTypeSucc = DllDebuggerAPI.DLL_GPLB32SetOptType(byDataFormat, byRWType);
            uint length = 64;
            string DevSN = m_DevList.ElementAt<CDevListItemData>(0).m_strDevSN;
            int i = 0;
            // When the flag is 0 after an attempt the loop ends. When it is 1 the loop retries,
            // and on the second attempt (i == 1) ScanI2CAddrDevID probes the target, returning 0
            // at once if that also fails. If all three attempts end with the flag at 1, the last
            // buffer read is used anyway.
            for (i = 0; i < 3; i++)
            {
                iRetStatus = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(DevSN, length, ref MotorStatusBufElement, 1);
                if (0 != iRetStatus)//Usb communication fail.
                {
                    MessageBox.Show("usb communication fail.");
                    return iRetStatus;
                }

                // GetCommStatus also refreshes the slave ID display whenever the target answers.
                iRetStatus = GetCommStatus();
                if (0 != iRetStatus)//Usb communication fail.
                {
                    MessageBox.Show("usb communication fail.");
                    return iRetStatus;
                }

                if (m_byCommunicationStatus == 1)
                {
                    if (i == 1)
                    {
                        iRetStatus = ScanI2CAddrDevID();
                        if (0 != iRetStatus)//Usb communication fail.
                        {
                            MessageBox.Show("usb communication fail.");
                            return iRetStatus;
                        }

                        if (m_byCommunicationStatus == 1)
                        {
                            return iRetStatus;
                        }
                    }
                    continue;
                }
                else
                    break;
            }
            // Byte 0 of the last buffer read is the status tested below.
            m_byMotorStatus = MotorStatusBufElement.byStatusBuf[0];

            i = 0;
            if (m_byMotorStatus == 0x00 || m_byMotorStatus == 0x07 || m_byMotorStatus == 0x08)  //0x0:stop 0x07:over temp 0x08:undervoltage
            {
                iRetStatus = 0;
            }
            else
            {
                // Stopping is offered only in register speed mode; in other modes the user is told
                // to stop the motor and 1 is returned.
                byte byClosedLoopMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                if (byClosedLoopMd != (byte)E_SPDCTRL_MODE.eSpdCtrl_RegMod)
                {
                    MessageBoxResult result = MessageBox.Show("Please stop motor first and try again.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                    return 1;
                }

                // During the on/off test the confirmation is skipped and StopMotor runs directly.
                if (m_eBtnOptType != E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                {
                    MessageBoxResult result = MessageBox.Show("Do you want to execute this operation? It will stop motor if you do", "Warning", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK);
                    if (result == MessageBoxResult.Cancel)
                    {
                        return 1;
                    }
                }
                iRetStatus = 0;
                // A StopMotor timeout (1) or DLL status is returned before the background worker
                // is cancelled.
                iRetStatus = StopMotor();
                if (0 != iRetStatus)
                {
                    return iRetStatus;
                }
                CancelBackWorker();
                System.Threading.Thread.Sleep(20);
            }
            return iRetStatus;
        }
        #endregion

        #region FType (QFormat Operation

        /// <summary>
        /// Converts a value to a fixed-point word with wFormatCnt fractional bits by multiplying by
        /// 2 to that power: 0.5 at 15 gives 0.5 x 32768 = 16384, and 1.25 at 10 gives 1280. Count
        /// 16 returns 65535 whatever the input, and any count other than 8, 10 to 13, 15 or 16
        /// returns 0. The cast truncates toward zero, so 0.99999 at 8 gives 255.
        /// </summary>
        private uint GetQFamatVal(double fVal, ushort wFormatCnt)
        {
            uint dwTemp = 0;
            switch (wFormatCnt)
            {
                case 8: dwTemp = (uint)(fVal * 256); break;
                case 10: dwTemp = (uint)(fVal * 1024); break;
                case 11: dwTemp = (uint)(fVal * 2048); break;
                case 12: dwTemp = (uint)(fVal * 4096); break;
                case 13: dwTemp = (uint)(fVal * 8192); break;
                case 15: dwTemp = (uint)(fVal * 32768); break;
                case 16: dwTemp = 65535; break;
            }

            return dwTemp;
        }
        /// <summary>
        /// Picks a step size from wPowerTmp and records its index in m_byPowerSel. A value above
        /// 4^k and up to 4^(k+1) returns 4^k with index k; for example, 100 falls in (64, 256] and
        /// returns 64 with index 3. Values of 3 or 4 return 2 with index 0, anything above 16384
        /// returns 16384 with index 7, and 2 or less shows an error and returns 0 with index 0.
        /// </summary>
        private ushort GetPowerExponent(ushort wPowerTmp)
        {
            ushort PWM_CYCLE_CNTER = 0;
            if (wPowerTmp <= 2)
            {
                m_byPowerSel = 0;
                MessageBox.Show("PowerExponent err");
            }
            else if (wPowerTmp <= 4)
            {
                PWM_CYCLE_CNTER = 2; m_byPowerSel = 0;
            }
            else
            {
                if (wPowerTmp <= 16)
                {
                    PWM_CYCLE_CNTER = 4; m_byPowerSel = 1;
                }
                else if (wPowerTmp <= 64)
                {
                    PWM_CYCLE_CNTER = 16; m_byPowerSel = 2;
                }
                else if (wPowerTmp <= 256)
                {
                    PWM_CYCLE_CNTER = 64; m_byPowerSel = 3;
                }
                else if (wPowerTmp <= 1024)
                {
                    PWM_CYCLE_CNTER = 256; m_byPowerSel = 4;
                }
                else if (wPowerTmp <= 4096)
                {
                    PWM_CYCLE_CNTER = 1024; m_byPowerSel = 5;
                }
                else if (wPowerTmp <= 16384)
                {
                    PWM_CYCLE_CNTER = 4096; m_byPowerSel = 6;
                }
                else
                {
                    PWM_CYCLE_CNTER = 16384; m_byPowerSel = 7;
                }
            }

            return PWM_CYCLE_CNTER;
        }

        /// <summary>
        /// Scales the input by m_fHW_RSHUNT x m_fHW_AMPGAIN / m_fHW_ADC_REF and converts the ratio
        /// to Q15 with GetQFamatVal. For example, 1.0 with 0.1, gain 4 and reference 5.0 gives
        /// 0.08, and 0.08 x 32768 = 2621.44, truncated to 2621.
        /// </summary>
        private uint GetIValue(float fCurr_Value)
        {
            uint dwTmpVal = 0;
            float fTmpBuf = (fCurr_Value * m_fHW_RSHUNT) * m_fHW_AMPGAIN / m_fHW_ADC_REF;
            dwTmpVal = GetQFamatVal(fTmpBuf, 15);
            return dwTmpVal;
        }

        /// <summary>
        /// Maps index 0 to 3 to 4.5, 5.0, 3.0 and 4.0; any other index keeps the 4.5 default.
        /// </summary>
        private float GetAdcRefVoltage(byte byAdcIndex)
        {
            float fAdcRef = 4.5f;

            switch (byAdcIndex)
            {
                case 0: fAdcRef = 4.5f; break;
                case 1: fAdcRef = 5.0f; break;
                case 2: fAdcRef = 3.0f; break;
                case 3: fAdcRef = 4.0f; break;
            }

            return fAdcRef;
        }

        /// <summary>
        /// Maps index 0 to 3 to gains 2, 4, 6 and 8; any other index keeps the default of 2.
        /// </summary>
        private float GetAmpGain(byte byApmIndex)
        {
            float fAmpGain = 2;

            switch (byApmIndex)
            {
                case 0: fAmpGain = 2; break;
                case 1: fAmpGain = 4; break;
                case 2: fAmpGain = 6; break;
                case 3: fAmpGain = 8; break;
            }

            return fAmpGain;
        }
        #endregion

        #endregion
    }
}
