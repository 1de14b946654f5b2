/*
 * Reads efuse content back from a connected device through DllDebuggerAPI, checks it against a CRC
 * taken from a 0x500-byte bin file, and loads or saves such bin files. DoOpenOperation fills
 * m_byREfuseBitArr from a file and shows that buffer's CRC in label_SrcCrc. btn_Verify_Click later
 * reads the device through HandleVerifyFlow, which collects the readback in m_byAdminREfuseBitArr
 * and leaves its CRC in m_wTgtSrcVal, and CompreCrcVal compares that value with label_SrcCrc. Both
 * CRCs cover the same 748 bytes starting at 0x80, so the check only holds while those ranges stay
 * equal. m_wDownloadFlag is 0 during a run, 1 on a match and 2 on a mismatch.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.Windows.Threading;    // For DispatchTimer.
using System.Threading;    // For Thread.
using System.IO;        // System Input/Output.
using NPOI.HSSF.UserModel;

using Microsoft.Win32;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private void btn_Verify_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            int iSel = 0;

            // A disabled read-ID button is taken to mean no device is connected, so verification
            // stops before any device call.
            if (false == btn_ReadID.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                return;
            }

            // Every guard before SurspendReadThread returns without touching the device or the
            // status bar.
            if (false == VerifyClientID()) return;

            string strCodePath = textBox_CodeFile.Text;
            if (strCodePath.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

            int iRet = 0;
            OutputDebugString("38");
            // The read thread is suspended and the motor flow stopped before the efuse reads
            // begin. A nonzero StopMotorFlow result aborts the verify with no message of its own.
            SurspendReadThread();
            iRet = StopMotorFlow();
            if (iRet != 0) { return; }
            ClearWriteEfuseStatus();

            // The flag goes back to 0 while verification runs. It becomes 1 or 2 only after
            // HandleVerifyFlow succeeds.
            m_wDownloadFlag = 0;
            Thread.Sleep(50);

            // The status bar is emptied and rebuilt so that later GetItemAt calls find fixed
            // indices: 0 "Device:", 1 status text, 2 "Elaps Time:", 3 time value, 4 ellipse, 5
            // message copy, 6 progress bar. Adding, removing or reordering an item here breaks
            // those lookups.
            statusBar1.Items.Clear();

            TextBlock tb1 = new TextBlock();
            tb1.Text = "Device:";
            tb1.Width = 50;
            tb1.HorizontalAlignment = HorizontalAlignment.Left;

            statusBar1.Items.Add(tb1);

            TextBlock tb2 = new TextBlock();
            tb2.Text = "reading efuse...";
            tb2.Width = 80;
            tb2.HorizontalAlignment = HorizontalAlignment.Left;
            tb2.VerticalAlignment = VerticalAlignment.Stretch;
            statusBar1.Items.Add(tb2);

            TextBlock tbTimecount = new TextBlock();
            tbTimecount.Text = "Elaps Time:";
            tbTimecount.Width = 80;
            statusBar1.Items.Add(tbTimecount);

            TextBlock tbTimecountVal = new TextBlock();
            tbTimecountVal.Text = "00:00:00";
            tbTimecountVal.Width = 80;
            statusBar1.Items.Add(tbTimecountVal);


            Ellipse ep = new Ellipse();
            ep.HorizontalAlignment = HorizontalAlignment.Right;
            ep.VerticalAlignment = VerticalAlignment.Center;
            ep.Width = 12;
            ep.Height = 12;
            // The ellipse shares the Fill brush of flagEllipse, so it shows the same state colour.
            ep.Fill = flagEllipse.Fill;
            statusBar1.Items.Add(ep);


            TextBlock tb3 = new TextBlock();
            tb3.Text = lblMessage.Content.ToString();
            tb3.Width = 80;

            statusBar1.Items.Add(tb3);

            ProgressBar ps1 = new ProgressBar();
            ps1.Width = 480;
            ps1.Height = 20;
            Duration duration1 = new Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation1 = new System.Windows.Media.Animation.DoubleAnimation(20, duration1);
            // The progress bar is animated to 20 over one second. Index 6 later re-animates this
            // same bar to 40 and then to 100.
            ps1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);
            ToolTip toolTip = new ToolTip();
            toolTip.Content = "reading: 20%";
            ps1.ToolTip = toolTip;//移动鼠标到进度条上可以显示进度条的文本
            statusBar1.Items.Add(ps1);

            // Elapsed time is measured from here, after the status bar is built and before the
            // first device read.
            dtBeginTime = DateTime.Now;

            ProgressBar ps2 = new ProgressBar();
            // Index 6 is ps1, the seventh item added above.
            ps2 = (ProgressBar)statusBar1.Items.GetItemAt(6);//添加进度值
            Duration duration2 = new Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(40, duration2);
            ps2.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);
            ToolTip toolTip1 = new ToolTip();
            toolTip1.Content = "reading efs:60%";
            ps2.ToolTip = toolTip1;//移动鼠标到进度条上可以显示进度条的文本

            statusBar1.Items.Refresh();

            // As used in this file, a pass-through call takes the start address in adwRegAdd[0]
            // and the count in adwRegVal[0]. It returns the read values from adwRegVal[1] onward.
            // The 384-element arrays hold that header plus up to 383 values.
            DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();
            sPreReg.adwRegAdd = new UInt32[384];
            sPreReg.adwRegVal = new UInt32[384];

            // 1 --Read BFLASH be used customer psram trim value, response pdata.
            this.sPreReg.byRegisterNum = 50;
            for (i = 0; i < this.sPreReg.byRegisterNum; i++)
            {
                sPreReg.adwRegAdd[i] = 0x00000000;
                sPreReg.adwRegVal[i] = 0x00000000;
            }
            Byte byRegBankId;
            Byte flashBankId = 0x1;

            byRegBankId = 0x02;
            // Selects option type (0x1, 0x2) before a single-register read at 0xF4. Only the low
            // byte of the result is kept.
            bool bChg = DllDebuggerAPI.DLL_GPLB32SetOptType(flashBankId, byRegBankId);

            sPreReg.byRegisterNum = 1;
            sPreReg.adwRegAdd[0] = 0x000000F4;   //psram F4
            sPreReg.adwRegVal[0] = 0x00000000;

            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            Byte byPsramTrimValue = (Byte)(sPreReg.adwRegVal[0]);

            // Switches to option type (0x05, 0x05) for the block read. If the switch fails, the
            // method returns without a message.
            byRegBankId = 0x05; flashBankId = 0x05;
            bChg = DllDebuggerAPI.DLL_GPLB32SetOptType(flashBankId, byRegBankId);
            if (false == bChg) { iRet = 2; return; }

            ushort wShiftRAddrValue = 0x006e;
            ushort wShiftWAddrValue = 0x0000;

            // 896 is the second offset at which the same block is mirrored in the target buffer.
            ushort wLen = 896;
            // Reads 0x6e (110) values starting at address 0. The count is placed in adwRegVal[0],
            // and the results arrive in adwRegVal[1..110].
            sPreReg.adwRegAdd[0] = (uint)(wShiftWAddrValue);
            sPreReg.adwRegVal[0] = (ushort)(wShiftRAddrValue);
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            if (iRet != 0) { MessageBox.Show("read bflash Fail..."); return; }

            // Mode 1 puts the readback into the write buffer and mode 2 puts it into the buffer
            // loaded by DoOpenOperation. The same 110 values go to indices 0..109 and 896..1005.
            // Both ranges lie outside 128..875, so they do not change the CRC that CompreCrcVal
            // checks.
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < (wShiftRAddrValue); i++)
                {
                    m_byWEfuseBitArr[i] = (Byte)(sPreReg.adwRegVal[i + 1]);
                    m_byWEfuseBitArr[(i + wLen)] = (Byte)(sPreReg.adwRegVal[i + 1]);

                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < (wShiftRAddrValue); i++)
                {
                    m_byREfuseBitArr[i] = (Byte)(sPreReg.adwRegVal[i + 1]);
                    m_byREfuseBitArr[(i + wLen)] = (Byte)(sPreReg.adwRegVal[i + 1]);

                }
            }

            // HandleVerifyFlow fills m_byAdminREfuseBitArr and sets m_wTgtSrcVal. A nonzero return
            // leaves m_wDownloadFlag at 0.
            iRet = HandleVerifyFlow();
            if (iRet != 0)
            {
                MessageBox.Show("read efuse fail");
                return;
            }

            // CompreCrcVal also writes the target CRC to label_TargetCrc in both cases.
            if (CompreCrcVal(m_wTgtSrcVal) != 0)
            {
                m_wDownloadFlag = 2;
            }
            else
            {
                m_wDownloadFlag = 1;
                Thread.Sleep(10);

                dtEndTime = DateTime.Now;
                TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
                string strTmp = ts.ToString();
                // TimeSpan.ToString gives "hh:mm:ss.fffffff" for spans under a day. For example,
                // "00:00:01.2345678" is cut to "00:00:01.23".
                string strTime = strTmp.Substring(0, 11);

                TextBlock tbTime = new TextBlock();
                tbTime.Text = strTime;
                // Index 3 is tbTimecountVal, so the elapsed time replaces its "00:00:00" text.
                tbTime = (TextBlock)statusBar1.Items.GetItemAt(3);
                tbTime.Text = strTime;
                statusBar1.Items.Refresh();

                ps2 = (ProgressBar)statusBar1.Items.GetItemAt(6);//添加进度值
                duration2 = new Duration(TimeSpan.FromSeconds(1));
                doubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(100, duration2);
                ps2.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);
                toolTip1 = new ToolTip();
                toolTip1.Content = "100%, read efuse completely";
                ps2.ToolTip = toolTip1;//移动鼠标到进度条上可以显示进度条的文本
                statusBar1.Items.Refresh();
                Thread.Sleep(100);
            }

        }

        /// <summary>
        /// read efuse and see if it's right.
        /// </summary>
        /// <returns></returns>
        public int HandleVerifyFlow()
        {
            int iRet = 0;
            m_wTgtSrcVal = 0;
            int iLoopNum = 0;

            DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();
            sPreReg.adwRegAdd = new UInt32[384];
            sPreReg.adwRegVal = new UInt32[384];
            sPreReg.byRegisterNum = 68;
            for (iLoopNum = 0; iLoopNum < sPreReg.byRegisterNum; iLoopNum++)
            {
                sPreReg.adwRegAdd[iLoopNum] = 0x00000000;
                sPreReg.adwRegVal[iLoopNum] = 0x00000000;
            }

            // 1280 (0x500) is the bin-file size that WriteEfuse2Bin accepts, so the whole image
            // starts from zero before the segments are filled.
            for (iLoopNum = 0; iLoopNum < 1280; iLoopNum++)
            {
                m_byAdminREfuseBitArr[iLoopNum] = (0x0);
            }

            ushort wCrcVal = 0x0000;
            ushort wSrcVal = 0xFFFF;
            // Start address.

            ushort Pdata_max = 0x0080, Payload_max = 0x02ec, Shiftbit_max = 0x0000;
            ushort BkFlash_max = 0x6e;
            ushort subPdata_start = 896;

            byte SSEL_BIT_SUBPDATA = 0x05, SSEL_BIT9_10 = 0x05;
            bool bChg = DllDebuggerAPI.DLL_GPLB32SetOptType(SSEL_BIT9_10, SSEL_BIT_SUBPDATA);

            sPreReg.adwRegAdd[0] = 0x00000000;
            sPreReg.adwRegVal[0] = BkFlash_max;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            if (iRet != 0) { MessageBox.Show("read abflash Fail..."); return iRet; }

            // The values are copied out before the next read, because each pass-through call
            // overwrites sPreReg.adwRegVal.
            for (iLoopNum = 0; iLoopNum < BkFlash_max; iLoopNum++)
            {
                m_byAdminREfuseBitArr[iLoopNum] = (Byte)(sPreReg.adwRegVal[iLoopNum + 1]);
            }

            // Second block read: the same 110-value count from address 896, stored at image
            // indices 896..1005.
            sPreReg.adwRegAdd[0] = (uint)(subPdata_start);
            sPreReg.adwRegVal[0] = BkFlash_max;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            if (iRet != 0) { MessageBox.Show("read bkflash Fail..."); return iRet; }

            if (m_byWriteBufSrcMode == 1)
            {
                for (iLoopNum = 0; iLoopNum < (BkFlash_max); iLoopNum++)
                {
                    if (m_byWEfuseBitArr[Shiftbit_max + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "rbkgloc:" + iLoopNum.ToString() + "gsrc:" + m_byWEfuseBitArr[Shiftbit_max + iLoopNum].ToString() + "gtgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (iLoopNum = 0; iLoopNum < (BkFlash_max); iLoopNum++)
                {

                    if (m_byREfuseBitArr[Shiftbit_max + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "rbkoloc:" + iLoopNum.ToString() + "osrc:" + m_byREfuseBitArr[Shiftbit_max + iLoopNum].ToString() + "otgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }

            for (iLoopNum = 0; iLoopNum < BkFlash_max; iLoopNum++)
            {
                m_byAdminREfuseBitArr[subPdata_start + iLoopNum] = (Byte)(sPreReg.adwRegVal[iLoopNum + 1]);
            }

            SSEL_BIT_SUBPDATA = 0x06; SSEL_BIT9_10 = 0x05;
            bChg = DllDebuggerAPI.DLL_GPLB32SetOptType(SSEL_BIT_SUBPDATA, SSEL_BIT9_10);

            ushort wLen;
            sPreReg.adwRegAdd[0] = (uint)(Pdata_max);
            // Splits the 748-byte payload into two reads of 374. Each read needs 1+374 = 375 array
            // slots, which fits the 384-element arrays; a single read of 748 would not.
            wLen = 374;
            sPreReg.adwRegVal[0] = wLen;
            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            if (iRet != 0) { MessageBox.Show("read flash Fail..."); return iRet; }

            for (iLoopNum = 0; iLoopNum < wLen; iLoopNum++)
            {
                m_byAdminREfuseBitArr[Pdata_max + iLoopNum] = (Byte)(sPreReg.adwRegVal[iLoopNum + 1]);
            }
            if (m_byWriteBufSrcMode == 1)
            {
                for (iLoopNum = 0; iLoopNum < wLen; iLoopNum++)
                {

                    if (m_byWEfuseBitArr[Pdata_max + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "rcgloc:" + iLoopNum.ToString() + "gsrc:" + m_byWEfuseBitArr[Pdata_max + iLoopNum].ToString() + "gtgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (iLoopNum = 0; iLoopNum < wLen; iLoopNum++)
                {

                    if (m_byREfuseBitArr[Pdata_max + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "roloc:" + iLoopNum.ToString() + "osrc:" + m_byREfuseBitArr[Pdata_max + iLoopNum].ToString() + "otgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }

            // The second half starts at 0x80+374 = 502. Its length 748-374 = 374 ends the image at
            // index 875.
            sPreReg.adwRegAdd[0] = (uint)(Pdata_max) + wLen;
            ushort wLen2 = (ushort)(Payload_max - wLen);
            sPreReg.adwRegVal[0] = wLen2;

            iRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x0, ref sPreReg);
            if (iRet != 0) { MessageBox.Show("read flash Fail..."); return iRet; }

            for (iLoopNum = 0; iLoopNum < wLen2; iLoopNum++)
            {
                m_byAdminREfuseBitArr[Pdata_max + wLen + iLoopNum] = (Byte)(sPreReg.adwRegVal[iLoopNum + 1]);
            }
            if (m_byWriteBufSrcMode == 1)
            {
                for (iLoopNum = 0; iLoopNum < wLen2; iLoopNum++)
                {

                    if (m_byWEfuseBitArr[Pdata_max + wLen + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "rcgloc:" + iLoopNum.ToString() + "gsrc:" + m_byWEfuseBitArr[Pdata_max + iLoopNum].ToString() + "gtgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (iLoopNum = 0; iLoopNum < wLen2; iLoopNum++)
                {

                    if (m_byREfuseBitArr[Pdata_max + wLen + iLoopNum] != sPreReg.adwRegVal[1 + iLoopNum])
                    {
                        string str = "roloc:" + iLoopNum.ToString() + "osrc:" + m_byREfuseBitArr[Pdata_max + iLoopNum].ToString() + "otgt:" +
                            sPreReg.adwRegVal[1 + iLoopNum].ToString();
                    }
                }
            }

            // The seed 0xFFFF and the range 0x80/748 must match DoOpenOperation, or equal contents
            // would give different CRCs.
            wCrcVal = crc16(m_byAdminREfuseBitArr, Pdata_max, Payload_max, wSrcVal);

            m_wTgtSrcVal = wCrcVal;
            return iRet;
        }

        /// <summary>
        /// Saves the full 1280-byte readback image to the given path, then logs the readback as
        /// text. It returns WriteEfuse2Bin's code: 0 on success, 1 on failure.
        /// </summary>
        public int LogEfuse2Bin(string strUserFilePath)
        {
            int iRet = 0;
            ushort wTgtVal = 0;
            wTgtVal = m_wTgtSrcVal;
            iRet = WriteEfuse2Bin(true, m_byAdminREfuseBitArr, strUserFilePath);
            LogReadEfueToTxt();

            return iRet;
        }

        /// <summary>
        /// Resets the verify indicator to grey, clears the status text and shows 0x0000 as the
        /// target CRC before a new run.
        /// </summary>
        private int ClearWriteEfuseStatus()
        {
            ellipse_Verify.Fill = Brushes.LightGray;
            label_VerifyStatus.Content = "";
            ushort wCrcval = 0;
            string sHexVal = String.Format("0x{0:X4}", wCrcval);
            label_TargetCrc.Content = sHexVal;

            return 0;
        }

        /// <summary>
        /// Returns 0 when wCrcVal equals the source CRC shown in label_SrcCrc, and 1 otherwise. In
        /// both cases it writes wCrcVal to label_TargetCrc as "0xNNNN".
        /// </summary>
        private int CompreCrcVal(ushort wCrcVal)
        {
            int iRetVal = 0;

            string sCrcVal = label_SrcCrc.Content.ToString();
            // Convert.ToUInt16 with base 16 accepts the "0x" prefix that DoOpenOperation writes.
            // Text that is not valid hex throws instead of returning 1.
            ushort wSrcVal = System.Convert.ToUInt16(sCrcVal, 16);
            if (wSrcVal == wCrcVal)
            {
                iRetVal = 0;
            }
            else {
                iRetVal = 1;
            }

            string sHexVal = String.Format("0x{0:X4}", wCrcVal);
            label_TargetCrc.Content = sHexVal;

            return iRetVal;
        }

        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;


            OpenFileDialog openFileDialog = new OpenFileDialog();    //创建打开文件对话框
            // The dialog opens in the UserConfigFile folder under the process's current directory.
            openFileDialog.InitialDirectory = Environment.CurrentDirectory + "\\UserConfigFile";   //设置start目录
            openFileDialog.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == true)
            {
                string strTmp = openFileDialog.FileName; //文件名        
                DoOpenOperation(strTmp);
            }
        }

        /// <summary>
        /// Loads a 0x500-byte bin file into m_byREfuseBitArr. On success it records the path, shows
        /// the file's CRC and the I2C address read from it, selects buffer mode 2 and starts
        /// Downloadtimer. A wrong length stops the timer and shows a message. A read exception has
        /// its message shown by WriteEfuse2Bin and changes nothing else here. The method always
        /// returns 0.
        /// </summary>
        private int DoOpenOperation(string strTmp)
        {
            ushort wCrcVal = 0;

            int iRet = 0;
            string fileName = strTmp;
            iRet = WriteEfuse2Bin(false, m_byREfuseBitArr, fileName);
            if (iRet == 0)
            {
                textBox_CodeFile.Text = fileName;
                textBox_CodeFile.ToolTip = fileName;
                m_strWriteBinFile = fileName;
                // 固定
                Byte byAddrMode = 0x07;
                if (byAddrMode == 7)
                {
                    Byte wStartAddr = 0x80;
                    UInt16 wLength = 748;
                    UInt16 u16shift = 0xFFFF;
                    // The CRC covers 748 bytes from index 0x80, seeded with 0xFFFF, the same range
                    // HandleVerifyFlow checks on the device.
                    wCrcVal = crc16(m_byREfuseBitArr, wStartAddr, wLength, u16shift);

                    Byte byTmpIndex = wStartAddr;
                    // Elements 0x81..0x87 are weighted 2..128 by their offset, and element 0x80 is
                    // not included. Shifting right by one yields a 7-bit value with 0x81 as its
                    // lowest bit. For example, elements 1,0,1,0,0,0,0 give 2+8 = 10, then 10>>1 =
                    // 5, shown as "0x05".
                    Byte dwData = (Byte)((m_byREfuseBitArr[byTmpIndex + 7] << 7) + (m_byREfuseBitArr[byTmpIndex + 6] << 6)
                        + (m_byREfuseBitArr[byTmpIndex + 5] << 5) + (m_byREfuseBitArr[byTmpIndex + 4] << 4)
                        + (m_byREfuseBitArr[byTmpIndex + 3] << 3) + (m_byREfuseBitArr[byTmpIndex + 2] << 2)
                        + (m_byREfuseBitArr[byTmpIndex + 1] << 1));
                    string sI2CAddrHex = String.Format("0x{0:X2}", (UInt16)(dwData >> 1));
                    label_Bin_I2CAddr.Content = sI2CAddrHex;
                }

                string sHexVal = String.Format("0x{0:X4}", wCrcVal);
                label_SrcCrc.Content = sHexVal;
                // Mode 2 makes btn_Verify_Click place device readback into this file buffer
                // instead of the write buffer.
                m_byWriteBufSrcMode = 2; // open , save buffer to disk.
                Downloadtimer.Start();
            }
            else if (iRet == 2)
            {
                Downloadtimer.Stop();
                MessageBox.Show("invalid file length.");
            }
            return 0;
        }

        private void textBox_FailedCnt_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void textBox_PassedCnt_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// IsChecked is null only in the indeterminate state; then the control enable states are
        /// left as they are.
        /// </summary>
        private void checkBox_EnableWritingMode_Click(object sender, RoutedEventArgs e)
        {
            Boolean? bIsChecked = checkBox_EnableWritingMode.IsChecked;
            if (bIsChecked != null)
            {
                Boolean bChecked = (Boolean)bIsChecked;
                InitDownloadHShow(bChecked);
            }

        }

        /// <summary>
        /// Enables or disables the write, erase and verify buttons and the three counter boxes
        /// together, following the writing-mode checkbox.
        /// </summary>
        private int InitDownloadHShow(Boolean bChecked)
        {

            btn_WriteEfuse.IsEnabled = bChecked;
            btn_Erase.IsEnabled = bChecked;
            btn_Verify.IsEnabled = bChecked;
            textBox_TotalCnt.IsEnabled = bChecked;
            textBox_PassedCnt.IsEnabled = bChecked;
            textBox_FailedCnt.IsEnabled = bChecked;

            return 0;
        }

        // 计算CRC校验值
        private ushort crc16(Byte[] buf, ushort wStartAddr, ushort length, ushort u16shift)
        {
            ushort v, data = 0;
            ushort crc1 = 0;
            ushort crc = u16shift;
            int byteCnt = wStartAddr;

            for (int j = 0; j < length * 8; j++)
            {
                // A new byte is loaded into the high byte of data every eighth step, and each left
                // shift exposes its next bit.
                if ((j % 8) == 0) data = (ushort)(buf[byteCnt++] << 8);
                v = (ushort)(crc ^ data);
                crc <<= 1;
                data <<= 1;
                crc1 = (ushort)(v & (DBT_DEVICEARRIVAL));
                if (crc1 != 0) crc ^= 0x1021;
            }
            return crc;
        }

        /// <summary>
        /// With bWriteFlag true, writes the whole buffer to the path, creating or replacing the
        /// file, and returns 0, or 1 on an exception. With false, reads the file into pbyDataBuf
        /// only if it is exactly 0x500 (1280) bytes, and returns 0 on success, 2 for any other
        /// length and 1 on an exception. The caller's buffer must hold at least 1280 bytes.
        /// </summary>
        private int WriteEfuse2Bin(Boolean bWriteFlag, Byte[] pbyDataBuf, string strFilePath)
        {
            int iRet = 0;
            string fileName = strFilePath;

            if (bWriteFlag == true)
            {
                try
                {
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    //用BinaryWriter类来实现向二进制文件的写入操作
                    BinaryWriter bw = new BinaryWriter(fs);
                    if (null == pbyDataBuf)
                    {
                        MessageBox.Show("write buffer invalid.");
                        return 1;
                    }
                    bw.Write(pbyDataBuf);
                    bw.Close();
                    fs.Close();
                    iRet = 0;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    iRet = 1;
                }
            }
            else
            {
                try
                {
                    FileStream fs = new FileStream(fileName, FileMode.Open);
                    //read file. limit the file size = 0x500
                    BinaryReader br = new BinaryReader(fs);
                    if (fs.Length == 0x500)
                    {
                        // fileByte refers to the caller's array itself, so the read fills
                        // pbyDataBuf directly.
                        byte[] fileByte = pbyDataBuf;
                        br.Read(fileByte, 0, (Int32)(fs.Length));
                        iRet = 0;
                    }
                    else iRet = 2;
                    br.Close();
                    fs.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    iRet = 1;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Runs InitParamBeforeDebug, then parses the slave ID and UID1 text as hex bytes into
        /// m_sMotorParamCfg. It returns the InitParamBeforeDebug result. Parsing happens even when
        /// that result is nonzero. Text that is not hex, or exceeds 0xFF, makes Convert.ToByte
        /// throw.
        /// </summary>
        private int CreateDebugOrDwnFile(Byte byDebugMode)
        {
            int iRet = 0;
            iRet = InitParamBeforeDebug();
            string strTmp = textBox_SlvID.Text;
            Byte bySlvId = Convert.ToByte(strTmp, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = bySlvId;
            Byte byTmp = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            strTmp = textBox_UID1.Text;
            Byte byUID = Convert.ToByte(strTmp, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = byUID;
            int i32TmpIndex = 0;

            int iPageId = 0;
            i32TmpIndex = 32;

            if (iRet != 0) return iRet;
            return iRet;
        }
        
        
        /// <summary>
        /// Works on a one-bit-per-element buffer in 22-element blocks starting at index 128. In
        /// each block, elements j..j+15 are data and j+16..j+21 receive six check bits. Each check
        /// bit is the XOR of eight data elements masked to bit 0, and the bits at j+18 and j+19 are
        /// inverted. With i32Len 748 there are exactly 34 blocks, the last one spanning 854..875.
        /// The buffer is changed in place, and the return value is always 0.
        /// </summary>
        private UInt16 calcECC(Byte[] dwBuf, UInt16 i32Len)
        {
            Byte byOffset = 128;
            for (int j = byOffset; j < (i32Len + byOffset); j = j + 22)
            {      
                dwBuf[16 + j] = (Byte)((dwBuf[0 + 1 + j] ^ dwBuf[1 + 1 + j] ^ dwBuf[2 + 1 + j] ^ dwBuf[4 + 1 + j] ^ dwBuf[7 + 1 + j] ^ dwBuf[8 + 1 + j] ^ dwBuf[10 + 1 + j] ^ dwBuf[13 + 1 + j]) & 1);
                dwBuf[17 + j] = (Byte)((dwBuf[0 + j] ^ dwBuf[0 + 1 + j] ^ dwBuf[1 + 1 + j] ^ dwBuf[3 + 1 + j] ^ dwBuf[5 + 1 + j] ^ dwBuf[7 + 1 + j] ^ dwBuf[9 + 1 + j] ^ dwBuf[11 + 1 + j]) & 1);
                dwBuf[18 + j] = (Byte)((~(dwBuf[0 + j] ^ dwBuf[2 + 1 + j] ^ dwBuf[3 + 1 + j] ^ dwBuf[6 + 1 + j] ^ dwBuf[8 + 1 + j] ^ dwBuf[9 + 1 + j] ^ dwBuf[12 + 1 + j] ^ dwBuf[14 + 1 + j])) & 1);
                dwBuf[19 + j] = (Byte)((~(dwBuf[0 + j] ^ dwBuf[0 + 1 + j] ^ dwBuf[4 + 1 + j] ^ dwBuf[5 + 1 + j] ^ dwBuf[6 + 1 + j] ^ dwBuf[10 + 1 + j] ^ dwBuf[11 + 1 + j] ^ dwBuf[12 + 1 + j])) & 1);
                dwBuf[20 + j] = (Byte)((dwBuf[1 + 1 + j] ^ dwBuf[2 + 1 + j] ^ dwBuf[3 + 1 + j] ^ dwBuf[4 + 1 + j] ^ dwBuf[5 + 1 + j] ^ dwBuf[6 + 1 + j] ^ dwBuf[13 + 1 + j] ^ dwBuf[14 + 1 + j]) & 1);
                dwBuf[21 + j] = (Byte)((dwBuf[7 + 1 + j] ^ dwBuf[8 + 1 + j] ^ dwBuf[9 + 1 + j] ^ dwBuf[10 + 1 + j] ^ dwBuf[11 + 1 + j] ^ dwBuf[12 + 1 + j] ^ dwBuf[13 + 1 + j] ^ dwBuf[14 + 1 + j]) & 1);
            }
            return 0;
        }

        private int ConvertRegByte2MtpBitBuf(Byte byByteNum, DllDebuggerAPI.S_PreReg psPreReg)
        {
            int iRegNum = 0;
            int iBytePos = 0;
            int iBitPos = 0;
            Byte byEfuseStartAddr = 0x80;
            Byte byDataByteNum = 0x03;

            for (iRegNum = 0; iRegNum < byByteNum; iRegNum++)
            {
                // Each pair of registers fills 16 elements, then skips 6. Register 0 goes to
                // 128..135, register 1 to 136..143, and register 2 to 150..157. This leaves
                // 144..149 free, which are the six check positions calcECC writes for its first
                // block.
                iBytePos = iRegNum * 8 + 6 * (iRegNum / 2);
                for (iBitPos = 0; iBitPos < 8; iBitPos++)
                {
                    // Register values are taken from adwRegVal[3] onward, and each is spread least
                    // significant bit first, one bit per element of the write buffer.
                    m_byWEfuseBitArr[byEfuseStartAddr + iBytePos + iBitPos] =
                        (Byte)((psPreReg.adwRegVal[byDataByteNum + iRegNum] >> iBitPos) & 0x1);
                }
            }

            return 0;
        }

    }
}
