/*
 * Handles part of the main window's motor-parameter page and its download routine. Losing focus on
 * the sense-resistor or RV box checks the typed number and, if it is rejected, restores a loaded
 * or resource default; the RV handler also stores the value and refreshes the over/under-voltage
 * threshold texts and radio labels from fRV, the selected reference voltage and the threshold
 * codes. The write handler runs a fixed sequence of DllDebuggerAPI calls: each step picks an
 * operation with DLL_GPLB32SetOptType, then exchanges an S_PreReg register block with
 * DLL_FT8215CmdPassThrough to read, erase and write the device and then verify it. The pass/fail
 * result goes into m_wDownloadFlag, which Downloadtimer_Tick polls to paint the verify indicator,
 * and m_byWriteBufSrcMode chooses which of the two buffers (m_byWEfuseBitArr or m_byREfuseBitArr)
 * is used throughout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;
using System.Windows.Threading;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using Microsoft.Win32;
using NPOI.SS.Util;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region EVENT FUNCTION
        #region TEXTBOX CONTROL
        /// <summary>
        /// 电流采样电阻 (0.001 - 2.0) ohms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_CaiYandDianZu_LostFocus(object sender, RoutedEventArgs e)
        {
            String strCaiYandDianZu = textBox_CaiYandDianZu.Text;
            int result = 0;
            float x;
            bool bInRange=false;

            // float.Parse throws on empty or non-numeric text and is caught below with the same
            // message, so either failure sets result to 1; the range is inclusive, so 0.001 and 2
            // pass while 2.0001 or 0 fail.
            try
            {
                x = float.Parse(strCaiYandDianZu);
                bInRange = ((x >= 0.001) && (x <= 2));
                if (bInRange == false) {
                    MessageBox.Show("invalid value, please input float data between 0.001 and 2.000.");
                    result = 1;
                }

            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.001 and 2.000.");
                result = 1;
            }

            if (result != 0)
            {
                // Only rejected input is replaced: with defaults loaded (m_byIsLoadDefault == 1)
                // the box gets fCaiYangDDianZu from the config, otherwise the window resource
                // string; accepted text is left exactly as typed.
                if (m_byIsLoadDefault == 1)
                    textBox_CaiYandDianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString();
                else
                    textBox_CaiYandDianZu.Text = (string)this.FindResource("TextBox_CaiYandDianZu");
            }
        }
        /// <summary>
        /// 分子电阻 Range: 1-200 Ohms 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_RV_LostFocus(object sender, RoutedEventArgs e)
        {
           
            String strRV = textBox_RV.Text;
            int result = 0;
            float x;
            bool bInRange = false;

            // Same check as the sense-resistor box but for 1 to 200 inclusive; text such as "abc"
            // or "250" both end with result 1 and a restored value.
            try
            {
                x = float.Parse(strRV);
                bInRange = ((x >= 1) && (x <= 200));
                if (bInRange == false)
                {
                    MessageBox.Show("invalid value, please input data between 1 and 200.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input data between 1 and 200.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_RV.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString();
                else
                    textBox_RV.Text = (string)this.FindResource("TextBox_RV");
            }

            // Runs for both accepted and restored text, and must come before the three display
            // calls because each of them reads fRV.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = float.Parse(textBox_RV.Text);

            ShowOvpThrText();
            ShowUvpThrText();
            HandleOuvpThrDisplay();

        }
        #endregion
        /// <summary>
        /// Picks the reference voltage from whichever of the 4.5, 5, 3 or 4 V radio buttons is
        /// checked, in that order; with none checked x stays 0 and both labels read "0.000 V".
        /// </summary>
        private void HandleOuvpThrDisplay()
        {
            float x = 0.0f;
            if (radioBtn_45V.IsChecked == true)
            {
                x = 4.5f;
            }
            else if (radioBtn_50V.IsChecked == true)
            {
                x = 5;
            }
            else if (radioBtn_30V.IsChecked == true)
            {
                x = 3;
            }
            else if(radioBtn_40V.IsChecked == true)
            {
                x = 4;
            }

            // One threshold step for each divider, shown with three decimals and a " V" suffix:
            // with 4.5 V and fRV = 10, OuvpThr0 shows 4.5 / 64 * 10 = "0.703 V" and OuvpThr1 shows
            // 4.5 / 32 * 10 = "1.406 V".
            radioBtn_OuvpThr0.Content = (x / 64d * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
            radioBtn_OuvpThr1.Content = (x / 32d * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
        }

        /// <summary>
        /// Shows the over-voltage threshold of byOvpThr in volts beside its slider.
        /// </summary>
        private void ShowOvpThrText()
        {
            textBox_OvpThr.Text = GetOuvpThrVoltage(m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr).ToString("0.000");
        }

        /// <summary>
        /// Shows the under-voltage threshold of byUvpThr; it uses the same scale as OVP.
        /// </summary>
        private void ShowUvpThrText()
        {
            textBox_UvpThr.Text = GetOuvpThrVoltage(m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr).ToString("0.000");
        }

        /// <summary>
        /// Result is linear in the code, so code 0 gives 0 V; unlike HandleOuvpThrDisplay, the
        /// reference comes from GetAdcRefVoltage with byVRefSel, not from the radio buttons.
        /// </summary>
        private double GetOuvpThrVoltage(byte byThr)
        {
            // No table is given for these 5-bit codes; as in HandleOuvpThrDisplay the ADC
            // reference is divided by 64 for OuvpThr0 and by 32 for OuvpThr1 and scaled by fRV,
            // one code being that step. For example, OuvpThr0, 4.5 V, fRV = 12 and code 20 give
            // 16.875 V.
            float fAdcRef = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            // Any nonzero byOuvpThr selects the 32 divider, doubling the step compared with 0.
            double fDiv = (0 == m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr) ? 64d : 32d;

            return byThr * (fAdcRef / fDiv * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV);
        }
        

        //VdcAdj
        private void radioButton_VdcAdj12_Checked(object sender, RoutedEventArgs e)
        {
            // The 12 option stores 0 and the 65 option below stores 1 in byVdcAdj.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0x00;
        }

        private void radioButton_VdcAdj65_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0x01;
        }

        private void checkBox_EnNewOnOffTest_Click(object sender, RoutedEventArgs e)
        {

            bool bEn;

            // IsChecked is a nullable bool, so an indeterminate (null) state takes the else branch
            // and disables the test; the flag and the InitOnOffConfig argument always agree.
            if (checkBox_EnNewOnOffTest.IsChecked == true)
            {

                m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x01;
                bEn = true;
            }
            else
            {

                m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x00;
                bEn = false;
            }
            InitOnOffConfig(bEn);
        }
        /// <summary>
        /// Polls the flag set at the end of btn_WriteEfuse_Click: 1 paints the indicator green with
        /// PASS, 2 paints it red with FAIL, and both re-enable the verify button; 0, set when a
        /// write starts, leaves the indicator as it was.
        /// </summary>
        private void Downloadtimer_Tick(object sender, EventArgs e)
        {
            if (m_wDownloadFlag == 1)
            {
                  
                OutputDebugString("1");
                Color colorOK = Color.FromRgb(0, 255, 0);
                Brush brushColorOK = new SolidColorBrush(colorOK);

                ellipse_Verify.Fill = brushColorOK;
                label_VerifyStatus.Content = "PASS";

                btn_Verify.IsEnabled = true;
            }
            else if (m_wDownloadFlag == 2)
            {
                OutputDebugString("2");
                ellipse_Verify.Fill = Brushes.Red;
                label_VerifyStatus.Content = "FAIL";

                btn_Verify.IsEnabled = true;
            }

        }

        /// <summary>
        /// 连续压录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_WriteEfuse_Click(object sender, RoutedEventArgs e)
        {
            String strCodeFilePath = textBox_CodeFile.Text;
            // 128 is both the buffer index and the device address where the two 374-byte blocks
            // start; wXorValueStartAdd is set later.
            ushort wWEfuseAdd = 128;
            ushort wXorValueStartAdd;
            ushort wCkSumRamLength = 374;

            byte byStatus=0;

		    // A disabled Read ID button is taken to mean no device is connected, and the handler
		    // stops before touching the hardware.
		    if ( false == btn_ReadID.IsEnabled )
		    {
                System.Windows.MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                return;
            }
		
	        if (true != VerifyClientID())
            {
                return;
            }
		
            if (strCodeFilePath.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

		    int result = 0;

	// The read thread is suspended before the motor is stopped; if StopMotorFlow returns nonzero
	// the thread is resumed and nothing is written.
	SurspendReadThread();
		result = StopMotorFlow();
		if( 0 != result )
			{
				//还原读IC类型的线
				RestoreReadThread();
				return;
			}


            ClearWriteEfuseStatus();
            // Resetting the flag keeps Downloadtimer_Tick from showing the previous run's PASS or
            // FAIL while this one is in progress.
            m_wDownloadFlag = 0;
            
            // The status bar is rebuilt in a fixed order: 0 "Device:", 1 "downloading...", 2
            // "Elaps Time:", 3 time text, 4 dot copying flagEllipse, 5 copy of lblMessage, 6
            // progress bar; later steps fetch items 3 and 6 by position, so this order must not
            // change.
            statusBar1.Items.Clear();
            TextBlock txtBox0 = new TextBlock();
            txtBox0.Text = "Device:";
            txtBox0.Width = 50;
            txtBox0.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(txtBox0);
            TextBlock txtBox2 = new TextBlock();
            txtBox2.Text = "downloading...";
            txtBox2.Width = 80;
            txtBox2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txtBox2.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(txtBox2);
            TextBlock txtBox3 = new TextBlock();
            txtBox3.Text = "Elaps Time:";
            txtBox3.Width = 80;
            statusBar1.Items.Add(txtBox3);
            TextBlock textBlock_TimeElapsed = new TextBlock();
            textBlock_TimeElapsed.Text = "00:00:00";
            textBlock_TimeElapsed.Width = 80;
            statusBar1.Items.Add(textBlock_TimeElapsed);
            Ellipse tipIcon2 = new Ellipse();
            tipIcon2.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
	        tipIcon2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            tipIcon2.Width = 12;
            tipIcon2.Height = 12;
            tipIcon2.Fill = flagEllipse.Fill;
            statusBar1.Items.Add(tipIcon2);
            TextBlock txtBox4 = new TextBlock();
            txtBox4.Text = lblMessage.Content.ToString();
            txtBox4.Width = 80;
            statusBar1.Items.Add(txtBox4);
            // The progress bar is animated to 20 over one second; later steps raise the same bar
            // to 60, 80 and 100.
            ProgressBar pb = new ProgressBar();           //进度条
            pb.Width = 480;
            pb.Height = 20;
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation = new DoubleAnimation(20, duration);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            ToolTip tip = new ToolTip();
            tip.Content = "write efs: 20%";
            pb.ToolTip = tip;
            statusBar1.Items.Add(pb);
            
            // Start time for the elapsed-time text written after the writes finish.
            dtBeginTime = DateTime.Now; 

	        int i = 0;
	        int arrIndex = 0;

            // Slot 0 carries the address and byte count of a transfer and data starts at slot 1,
            // so the largest transfer here (374 bytes) uses 375 of the 384 slots.
            DllDebuggerAPI.S_PreReg sPreWReg = new DllDebuggerAPI.S_PreReg();
            sPreWReg.adwRegAdd = new uint[384];
            sPreWReg.adwRegVal = new uint[384];
		
	        // The loop bound comes from the field sPreReg, set to 34 here, while the slots cleared
	        // belong to the local sPreWReg.
	        sPreReg.byRegisterNum = 34;

            for (i = 0, arrIndex = 0; i < sPreReg.byRegisterNum; i++, arrIndex++)
            {
                sPreWReg.adwRegAdd[arrIndex] = 0;
            sPreWReg.adwRegVal[arrIndex] = 0;
            }

            ProgressBar pb2 = new ProgressBar();           //进度条
    	    // Item 6 is the progress bar added above; it is moved on to 60%.
    	    pb2 = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration2 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation2 = new DoubleAnimation(60, duration2);
	        pb2.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);
            ToolTip tip2 = new ToolTip();
            tip2.Content = "writing efs:60%";
            pb2.ToolTip = tip2;
            statusBar1.Items.Refresh();
            


            byte byDataSrc = 2;
            byte byMask = 1;

		    bool bOperRs;
		    // Mask 1 with source 2 and address 0xF4 reads one status value: pass-through mode 0
		    // returns it in adwRegVal[0], and the same pattern recurs before each later status
		    // check.
		    bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

		    sPreWReg.byRegisterNum = 1;
            sPreWReg.adwRegAdd[0] = 0xF4;
            sPreWReg.adwRegVal[0] = 0x0;

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreWReg);
            byStatus = (byte)sPreWReg.adwRegVal[0];
	
	
		
		    byMask = 5;
		    byDataSrc = 5;
		    // Only this operation selection is checked; if it fails the handler returns with no
		    // message and the status bar left at 60%.
		    bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);


            if (!bOperRs)
            {
                result = 2;
                return;
            }
		
            // 110 bytes are read from address 0, and 0x380 (896) is the buffer offset for a second
            // copy of them.
            ushort wByteLength;
		    wByteLength = 110;
            wXorValueStartAdd = 0x380;
		
		    //读流程
            sPreWReg.adwRegAdd[0] = 0x00;
            sPreWReg.adwRegVal[0] = wByteLength;

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreWReg);
		
		    if (0 != result)
		    {
			    MessageBox.Show("read bflash Fail...");
			    return;
		    }
		
            // Each byte read is stored twice, at i and at i + 0x380, so byte 5 lands at indices 5
            // and 901; the chosen buffer therefore needs at least 0x380 + 110 = 1006 entries, and
            // any other mode copies nothing.
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < wByteLength; i++)
                {
                    m_byWEfuseBitArr[i] = (byte)(sPreWReg.adwRegVal[i + 1]);
                    m_byWEfuseBitArr[i + wXorValueStartAdd] = (byte)(sPreWReg.adwRegVal[i + 1]);
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < wByteLength; i++)
                {
                    m_byREfuseBitArr[i] = (byte)(sPreWReg.adwRegVal[i + 1]);
                    m_byREfuseBitArr[i + wXorValueStartAdd] = (byte)(sPreWReg.adwRegVal[i + 1]);
                }
                
            }
		//Read Status Reg
            byDataSrc = 2;
            byMask = 1;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

            sPreWReg.byRegisterNum = 1;
            sPreWReg.adwRegAdd[0] = 0xF4;
            sPreWReg.adwRegVal[0] = 0x0;

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreWReg);
            byStatus = (byte)sPreWReg.adwRegVal[0];

            // When bit 0x20 (32) is set, the value just read is written back unchanged to 0xF4
            // with mode 1; with the bit clear nothing is written.
            if ((byStatus & 0x20) == 0x20)
            {
                //clear  status
                byDataSrc = 2;
                byMask = 1;
                bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

                sPreWReg.byRegisterNum = 1;
                sPreWReg.adwRegAdd[0] = 0xF4;
                sPreWReg.adwRegVal[0] = (uint)byStatus;

                result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);
            }

		    // Mask 40 with address 0 and count 110 in write mode is the step the failure message
		    // calls a chip erase.
		    byMask = 40;
		    byDataSrc = 5;
		    bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);
		
		    sPreWReg.adwRegAdd[0] = 0x00;
            sPreWReg.adwRegVal[0] = wByteLength;
		    result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);
		
		    if (0 != result)
		    {
                MessageBox.Show("chip erase flash Fail...");
			    return;
		    }

            //Read Status Reg
            byDataSrc = 2;
            byMask = 1;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

            sPreWReg.byRegisterNum = 1;
            sPreWReg.adwRegAdd[0] = 0xF4;
            sPreWReg.adwRegVal[0] = 0x0;

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreWReg);
            byStatus = (byte)sPreWReg.adwRegVal[0];

            // The status check and write-back are repeated after the erase, with the same rule on
            // bit 0x20.
            if ((byStatus & 0x20) == 0x20)
            {
                //clear  status
                byDataSrc = 2;
                byMask = 1;
                bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

                sPreWReg.byRegisterNum = 1;
                sPreWReg.adwRegAdd[0] = 0xF4;
                sPreWReg.adwRegVal[0] = (uint)byStatus;

                result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);
            }
            // Mask 133 writes buffer entries 0 to 109, the bytes just read from address 0, to
            // device address 0x380.
            byMask = 133;
            byDataSrc = 5;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

            sPreWReg.adwRegAdd[0] = wXorValueStartAdd;
            sPreWReg.adwRegVal[0] = wByteLength;
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byWEfuseBitArr[i];
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byREfuseBitArr[i];
            }

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);

            if (0 != result)
            {
                MessageBox.Show("write bkflash Fail...");
                return;
            }

            //Read Status Reg
            byDataSrc = 2;
            byMask = 1;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

            sPreWReg.byRegisterNum = 1;
            sPreWReg.adwRegAdd[0] = 0xF4;
            sPreWReg.adwRegVal[0] = 0x0;

            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreWReg);
            byStatus = (byte)sPreWReg.adwRegVal[0];


            //cflash 1
            byMask = 133;
            byDataSrc = 5;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);
            //	374byte 文件
            wByteLength = wCkSumRamLength;

            // First block: address 128 and count 374, with data from buffer entries 128 to 501.
            sPreWReg.adwRegAdd[0] = wWEfuseAdd;
            sPreWReg.adwRegVal[0] = wByteLength;
		
		
		
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byWEfuseBitArr[i + wWEfuseAdd];
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byREfuseBitArr[i + wWEfuseAdd];
            }
		
            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);

            if (0 != result)
            {
                MessageBox.Show("write cflash1 Fail...");
                return;
            }
            //cflash 2
            sPreWReg.adwRegAdd[0] = (uint)(wWEfuseAdd + wByteLength);
            sPreWReg.adwRegVal[0] = wByteLength;
		
		
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byWEfuseBitArr[i + wWEfuseAdd + wByteLength];
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < wByteLength; i++)
                    sPreWReg.adwRegVal[i + 1] = m_byREfuseBitArr[i + wWEfuseAdd + wByteLength];
            }
            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreWReg);

            if (0 != result)
            {
                MessageBox.Show("write cflash1 Fail...");
                return;
            }
		

		   // A 10 ms pause separates the last write from the optional simulation and the verify
		   // step.
		   System.Threading.Thread.Sleep(10);
            //模拟测试
            if ((true == checkBox_SimulateComm.IsChecked) )
            {
                // In simulation mode the selected buffer is packed into sPreRReg registers by
                // Bit2Byte and then logged.
                sPreRReg.byRegisterNum = 58;

                if(m_byWriteBufSrcMode == 1)
                    Bit2Byte(sPreRReg.byRegisterNum , m_byWEfuseBitArr);
                else if(m_byWriteBufSrcMode == 2)
                    Bit2Byte(sPreRReg.byRegisterNum , m_byREfuseBitArr);

                LogWriteEfuseToTxt();
            }

            dtEndTime = DateTime.Now;
            TimeSpan t1 = dtEndTime.Subtract(dtBeginTime);
            string tt1 = t1.ToString();
            // TimeSpan.ToString gives hh:mm:ss.fffffff, and the first 11 characters keep two
            // fraction digits: 00:00:03.4567890 becomes "00:00:03.45".
            string tt2 = tt1.Substring(0, 11);
            textBlock_TimeElapsed = new TextBlock();
            textBlock_TimeElapsed.Text = tt2;
            // The text ends up in status item 3, the time block added at the start.
            textBlock_TimeElapsed = (TextBlock)statusBar1.Items.GetItemAt(3);
            textBlock_TimeElapsed.Text = tt2;
            statusBar1.Items.Refresh();

            ProgressBar pb3 = new ProgressBar();           //进度条
            pb3 = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration3 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation3 = new DoubleAnimation(80, duration3);
            pb3.BeginAnimation(ProgressBar.ValueProperty, doubleanimation3);
            ToolTip tip3 = new ToolTip();
            tip3.Content = "downloading:80%"; ;
            pb3.ToolTip = tip3;
            statusBar1.Items.Refresh();


            // If reading back fails the handler returns before counting, so neither counter
            // changes and m_wDownloadFlag stays 0.
            result = HandleVerifyFlow();
            if (0 != result)
            {
                System.Windows.MessageBox.Show("read efuse fail");
                return;
            }
	
		
            // A nonzero CRC comparison against m_wTgtSrcVal counts a fail and sets flag 2; zero
            // counts a pass, sets flag 1 and moves the bar to 100%.
            result = CompreCrcVal(m_wTgtSrcVal);
		
		    if (0 != result)
		    {
                m_dwFailCnt++;
                textBox_FailedCnt.Text = m_dwFailCnt.ToString();
                 m_wDownloadFlag = 2;
            }
            else
            {
                m_dwPassCnt++;
                 m_wDownloadFlag = 1;

                     textBox_PassedCnt.Text = m_dwPassCnt.ToString();
                  
                ProgressBar pb4 = new ProgressBar();           //进度条
                pb4 = (ProgressBar)statusBar1.Items.GetItemAt(6);
                Duration duration4 = new Duration(TimeSpan.FromSeconds(1));
                DoubleAnimation doubleanimation4 = new DoubleAnimation(100, duration4);
                pb4.BeginAnimation(ProgressBar.ValueProperty, doubleanimation4);
                ToolTip tip4 = new ToolTip();
                tip4.Content = "downloading:100%"; ;
                pb4.ToolTip = tip4;
                statusBar1.Items.Refresh();
            }

            // The total is recomputed from the two counters on every run rather than incremented.
            m_dwTotalCnt = m_dwPassCnt + m_dwFailCnt;
            textBox_TotalCnt.Text = m_dwTotalCnt.ToString();

            // Blocks the UI thread for 2 s, then sends a final pass-through with mode 7 and an
            // address and value of 0; its result is not acted on.
            System.Threading.Thread.Sleep(2000);

            byMask = 1;
            byDataSrc = 5;
            bOperRs = DllDebuggerAPI.DLL_GPLB32SetOptType(byMask, byDataSrc);

            sPreWReg.byRegisterNum = 1;
            sPreWReg.adwRegAdd[0] = 0x00;
            sPreWReg.adwRegVal[0] = 0x00;
            result = DllDebuggerAPI.DLL_FT8215CmdPassThrough(7, ref sPreWReg);
	        
	        return;		
		}
        /// <summary>
        /// Bit 转 Byte
        /// </summary>
        /// <param name="wByteNum"></param>
        /// <param name="byDataBuf"></param>
        /// <returns></returns>
		int Bit2Byte(ushort wByteNum , byte[] byDataBuf)
		{
		    // Packs one 0/1 entry per bit into register bytes: 8 registers from the start of the
		    // buffer at addresses 0x80 to 0x87, then 32 from offset 128 at 0x88 to 0xA7, filling
		    // sPreRReg slots 0 to 39; it always returns 0.
		    byte byLoop = 8;
		    byte byLoopEx = 32;
		
		    int i = 0;
		    int j = 0;
            int k = 0;
		
		    for(i = 0; i < byLoop; i++) 
		    {
			    sPreRReg.adwRegVal[i] = 0;
			    sPreRReg.adwRegAdd[i] = 0;
			
			    // Every pair of 8-entry groups is followed by 6 skipped entries, so groups start
			    // at 0, 8, 22, 30, 44 and so on.
			    j = i * 8 + 6 * (i/2);
			    for(k = 0; k < 8; k++)
			    {
				    // Entry k sets bit k, least significant first: entries 1,0,1,1,0,0,0,0 give
				    // 0x0D.
				    sPreRReg.adwRegVal[i] |= (byte)(byDataBuf[j + k] << k);
			    }
			
			    sPreRReg.adwRegAdd[i] = (byte)(0x80 + i);
		    }

            for (i = 0; i < byLoopEx; i++)
		    {
			    sPreRReg.adwRegVal[i + byLoop] = 0 ;
			    sPreRReg.adwRegAdd[i + byLoop] = 0;
			
			    // The second loop's last group is at 31 * 8 + 6 * 15 = 338, so it reads up to
			    // buffer index 128 + 345 = 473.
			    j = i * 8 + 6 * (i/2);
			    for(k = 0; k < 8; k++)
			    {
			        sPreRReg.adwRegVal[i + byLoop] |= (byte)(byDataBuf[128 + j + k] << k);
			    }

			    sPreRReg.adwRegAdd[i + byLoop] = (byte)(0x88 + i);
		    }
		
		
            return 0;
		}
		
		/// <summary>
		/// Spreads wBitNum bytes into m_byAdminREfuseBitArr, one 0/1 entry per bit, least
		/// significant first and with no gaps, unlike Bit2Byte: 0x0D at byte 0 gives entries
		/// 1,0,1,1,0,0,0,0 at 0 to 7; it always returns 0.
		/// </summary>
		int Byte2Bit(ushort wBitNum , byte[] byDataBuf)
        {
		    int i = 0;
		    for(i = 0; i < wBitNum; i++) 
		    {
			    for(int j = 0; j < 8; j++) 
			    {
				    m_byAdminREfuseBitArr[i * 8 + j] = (byte)((byDataBuf[i] >> j) & 0x1);
			    }
		    }
		
		    return 0;
        }
        #endregion
    }
}
