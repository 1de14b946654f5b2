/*
 * Turns the current register settings into an offline download file and keeps the speed-curve,
 * start, FG and limit-mode controls in step with the shared motor parameter structure
 * m_sMotorParamCfg. The generate handler runs one fixed pipeline: it copies the register values
 * into an efuse byte array, expands them into a bit buffer with CRC and ECC bits, appends a
 * 256-byte scrambled information block, and writes the result to a time-stamped file. The slider
 * and combo handlers write the selected value into m_sMotorParamCfg, then refresh a text block
 * through HandleTxtBlkCurveDisplay, whose output depends on m_byChipType, m_i16SensorMode and the
 * speed-control combo boxes. Several handlers also recompute which current-limit radio button is
 * checked from other widgets. The rest loads the downloader DLL and re-enumerates devices when
 * Windows reports a device change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

using System.IO;

using System.Runtime.InteropServices;//DLLImport





using System.Data.OleDb;



using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;



namespace TelviLix
{
    public partial class MainWindow : Window
    {
        private void btn_Generate_Click(object sender, RoutedEventArgs e)
        {
            // byEn is set to 0x07 here, so the file-name block below runs on every click.
            byte byEn = 0x07;
            int i32Ret = 0;
            // The timestamp makes each generated file name distinct to the second, e.g.
            // 20240102_030405 for 03:04:05 on 2 Jan.
            string strNowTime = string.Format("{0:yyyyMMdd_HHmmss}", DateTime.Now);

            //clear writebitbuffer
            m_byWEfuseBitArr = new byte[1024];

            if (byEn == 0x07)
            {
                // New file name..
                if (m_byChipType == 0)
                {
                    // m_byChipType values 0, 1 and 2 each get their own file-name prefix, and any
                    // other value falls to the last branch. The path is built from the process
                    // working directory, so it moves if that directory changes.
                    m_strWriteBinFile = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT8161S_" + strNowTime + ".bin";
                }
                else if (m_byChipType == 1)
                {
                    m_strWriteBinFile = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT8161N_" + strNowTime + ".bin";
                }
                else if (m_byChipType == 2)
                {
                    m_strWriteBinFile = System.Environment.CurrentDirectory + "\\UserConfigFile\\FS9336AS_" + strNowTime + ".bin";
                }
                else
                {
                    m_strWriteBinFile = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT8061_" + strNowTime + ".bin";
                }
            }


            // Showing the path here also makes the code-file text box non-empty, and the CRC label
            // update further down depends on that.
            textBox_CodeFile.Text = m_strWriteBinFile;


            //create file
            int i32Err = 0;
            // The buffer is cleared again before the file is created, so every bit position that
            // is not written later stays zero.
            System.Array.Clear(m_byWEfuseBitArr, 0x0, m_byWEfuseBitArr.Length);

            // A nonzero return stops generation before any CRC or file data is produced.
            i32Ret = CreateDebugOrDwnFile(0);

            if (i32Ret != 0)
            {
                MessageBox.Show("create bin file failed..");
                return;
            }

            //EFUSE Address..
            int i;
            byte byRegLen;
            // The whole efuse array is zeroed first, so any bytes after the 54 copied register
            // bytes count as zeros in the 66-byte CRC below.
            for (i = 0; i < m_byEfuseArr.Length; i++)
            {
                m_byEfuseArr[i] = 0;
            }
            byRegLen = 54;
            for (i = 0; i < byRegLen; i++)
            {
                // Register values start at index 3 of adwRegVal, and only their low byte is kept
                // by the cast.
                m_byEfuseArr[i] = (byte)sPreReg.adwRegVal[3 + i];
            }
            //CRC16 of m_byEfuseArr, CRC0 and CRC1 will be recalculate in save function...
            UInt16 wCrc0;
            UInt16 wMaxLen;
            UInt16 wOffset;
            wCrc0 = 0;
            wMaxLen = 66;
            // unchecked wraps -1 to 0xFFFF, the seed value passed to crc16.
            wOffset = unchecked((UInt16)(-1));
            // This CRC covers 66 bytes of the byte array, which is more than the 54 copied
            // register bytes, so the zero padding is part of it.
            wCrc0 = crc16(m_byEfuseArr, 0, wMaxLen, wOffset);



            //WEfuse Bit Buffer
            byte byBitOffset;
            byBitOffset = 128;
            // The register bytes are spread into m_byWEfuseBitArr one bit per element. The CRC and
            // ECC steps below then address that buffer by bit position from offset 128.
            ConvertRegByte2MtpBitBuf(byRegLen, sPreReg);

            // The 16 CRC bits go in least significant bit first at elements 854 to 869 (128 + 726
            // + i), one 0 or 1 per element.
            for (i = 0; i < 16; i++)
                m_byWEfuseBitArr[byBitOffset + 726 + i] = (byte)((wCrc0 >> i) & 0x0001);

            UInt16 u16Counter;
            u16Counter = 748;
            // calcECC works on the first 748 bit positions of the buffer, which include the CRC
            // bits written just above.
            calcECC(m_byWEfuseBitArr, u16Counter);//插入编码位

            UInt16 wCrc;
            wCrc = 0;
            // A second CRC is taken over the 748 bit elements from offset 128. It replaces wCrc0
            // and is what the source CRC label shows, e.g. 0x1A2B.
            wCrc = crc16(m_byWEfuseBitArr, byBitOffset, u16Counter, wOffset);
            wCrc0 = wCrc;
            string strCrc0;
            strCrc0 = string.Format("0x{0:X4}", wCrc0);

            string strtmp;
            strtmp = textBox_CodeFile.Text;
            if (strtmp.Length > 0)
                label_SrcCrc.Content = strCrc0;


            //add signature..
            AddDisplayInfoForOffline(ref m_byWEfuseBitArr);


            //write data here..
            bool blIsOffline = true;
            string strBinfile = m_strWriteBinFile;
            // A nonzero error code returns early, so the I2C address label, the timer and the
            // write-buffer mode are left as they were.
            i32Err = WriteEfuse2Bin(blIsOffline, m_byWEfuseBitArr, strBinfile);

            if (i32Err != 0)
                return;

            //Display the I2C addr
            byte byAddr7bit, byRegValue;
            byAddr7bit = (byte)(byBitOffset);
            // Elements 129 to 135 are taken as bits 1 to 7 of a byte, and bit 0 is not used. If
            // only elements 129 and 131 are 1, the value is 2 + 8 = 10, and shifting right by one
            // gives the 7-bit address 0x05.
            byRegValue = (byte)((m_byWEfuseBitArr[byAddr7bit + 7] << 7) + (m_byWEfuseBitArr[byAddr7bit + 6] << 6) + (m_byWEfuseBitArr[byAddr7bit + 5] << 5) + (m_byWEfuseBitArr[byAddr7bit + 4] << 4) + (m_byWEfuseBitArr[byAddr7bit + 3] << 3) + (m_byWEfuseBitArr[byAddr7bit + 2] << 2) + (m_byWEfuseBitArr[byAddr7bit + 1] << 1));
            strCrc0 = string.Format("0x{0:X2}", byRegValue >> 1);
            label_Bin_I2CAddr.Content = strCrc0;

            Downloadtimer.Start();

            // Marks the bit buffer as the source for the following write, with mode value 1.
            m_byWriteBufSrcMode = 1;

            if (checkBox_SimulateComm.IsChecked == true)
            {
                LogWriteDataToTxt();
            }

        }



        /// <summary>
        /// Appends a 256-byte information block to buffer and replaces the caller's array through
        /// ref. The block is laid out as text and random bytes, sealed with a CRC, and then every
        /// byte has its nibbles swapped.
        /// </summary>
        private void AddDisplayInfoForOffline(ref byte[] buffer)
        {
            // A new array is needed because arrays can't grow; the original contents are copied to
            // the front unchanged.
            byte[] new_eff = new byte[buffer.Length + 256];
            byte[] eff = new byte[256];

            Array.Copy(buffer, new_eff, buffer.Length);

            // Bytes 0 to 7 hold a fixed eight-character ASCII tag.
            eff[0] = (byte)'F';
            eff[1] = (byte)'T';
            eff[2] = (byte)'L';
            eff[3] = (byte)'X';
            eff[4] = (byte)'8';
            eff[5] = (byte)'1';
            eff[6] = (byte)'0';
            eff[7] = (byte)'1';

            int iTemp;
            iTemp = m_byChipType;


            string ss=string.Empty;

            eff[8] = (byte)'0';
            eff[9] = (byte)'0';
            eff[10] = (byte)'0';
            eff[11] = 0;
            // The characters of ss are written from byte 12, and the next loop zeroes the
            // remaining bytes up to 29.
            for (int i = 0; i < ss.ToCharArray().Length; i++)
            {
                eff[12 + i] = (byte)ss.ToCharArray()[i];
            }
            for (int j = 12 + ss.Length; j < 30; j++)
            {
                eff[j] = 0;
            }
            // Bytes 30 and 31 copy the last two bytes of the incoming buffer, taken before it is
            // extended.
            eff[30] = buffer[buffer.Length - 2];//write the generated GolbeSel, w0-byGolbeSel, w1-tmp1.
            eff[31] = buffer[buffer.Length - 1];//write thegenerated the RPD AMP, w2-RPD Amp.


            // The universal sortable format "yyyy-MM-dd HH:mm:ssZ" loses its space, dashes and
            // colons here, and the regex then removes the trailing Z. That leaves 14 digits, e.g.
            // 20240102030405, stored at bytes 32 to 45.
            string  timestr=DateTime.Now.ToString("u").Replace(" ","").Replace("-","").Replace(":","");
            timestr = System.Text.RegularExpressions.Regex.Replace(timestr, "[a-z]", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            char[] hourtoday = timestr .ToCharArray();

            for (int i = 0; i < timestr.Length; i++)
            {
                eff[32 + i] = (byte)hourtoday[i];
            }
            // Every remaining byte up to 249 gets a value from a fresh Random seeded with the
            // first four bytes of a new Guid, so the fill differs on every run.
            for (int j = 32 + timestr.Length; j < 250; j++)
            {
                byte[] guidAsBytes = Guid.NewGuid().ToByteArray();
                Int32 guidAsInt = BitConverter.ToInt32(guidAsBytes, 0);
                Random randomNum = new Random(guidAsInt);
                int iii = randomNum.Next(0, 256);
                eff[j] = (byte)iii;
            }
                
            eff[250] = (byte)'d';
            eff[251] = (byte)'T';
            eff[252] = (byte)'T';
            eff[253] = (byte)'K';

            //calc crc16
            UInt16 u16crc16;
            u16crc16 = new UInt16();

            // The CRC covers bytes 0 to 253 and is stored low byte first at 254 and 255. It is
            // taken before the nibble swap below, so the stored CRC bytes are swapped too.
            u16crc16 = crc16(eff, 0, 254, 0xFFFF);
            eff[254] = (byte)(u16crc16 & 0x00FF);
            eff[255] = (byte)((u16crc16 & 0xFF00) >> 8);


            //DISORDERmode
            byte byshift = 4;
            byte bybits = 8;
            for (int i = 0; i < 256; i++)
            {
                UInt16 u16moveBits;
                u16moveBits = eff[i];

                // The byte is duplicated into both halves of a 16-bit value, so shifting right by
                // 8 - 4 = 4 and keeping the low byte rotates it by four bits. For example, 0x12
                // gives 0x1212, then 0x0121, then 0x21.
                u16moveBits = (UInt16)((u16moveBits) + (u16moveBits << bybits));//00010010 00010010 
                eff[i] = (byte)(u16moveBits >> (bybits - (byshift % bybits)));//01000100 mybyshift:4,
            }

            Array.Copy(eff, 0, new_eff, buffer.Length, eff.Length);

            // Only the caller's reference is replaced; other references to the old array keep the
            // shorter data.
            buffer = new_eff;

        }



        private void textBox_FailedCnt_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void textBox_PassedCnt_LostFocus(object sender, RoutedEventArgs e)
        {

        }


        private void slider_WOutMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }


        private int HandleAlignDutyDisplay(byte byAlignDuty)
        {
            // The displayed duty is 1.5 times the register value plus one; for example, value 9
            // shows 15.
            float fAlignDuty = (float)(1.5 * (byAlignDuty + 1));
            textBlock_AlignDuty.Text = fAlignDuty.ToString();

            return 0;
        }
        private int HandleAlignTimeDisplay(byte byAlignTime)
        {
            float fAlignTm;
            // Each step of the register adds 0.2048 to the displayed time, with an offset of one.
            // Value 4 gives 1.024, shown as 1.02 by the #0.00 format.
            fAlignTm = (float)(0.2048d * (byAlignTime + 1));

            textBlock_AlignTime.Text = fAlignTm.ToString("#0.00");

            return 0;
        }

        //脉宽
        private void slider_XMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // sender is cast with as, so the handler depends on being attached only to a Slider.
            Slider slideX = sender as Slider;
            byte bySdXmax = (byte)(slideX.Value);

            // XMax is kept at or above the stored XON, as a load fills XMax before XON. Setting Value
            // here raises ValueChanged again, and that nested call is the one that stores the adjusted value.
            if (bySdXmax < m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON)
                slider_XMax.Value = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;

            // The maximum is 125 when the X98 PWM option is checked and 127 otherwise.
            if (radioBtn_PwmX98En.IsChecked == true)
            {
                slider_XMax.Maximum = 125.0f;
            }
            else
            {
                slider_XMax.Maximum = 127.0f;
            }


            // The value is read again here because the X_ON clamp or the new Maximum may have
            // changed it since the first read.
            bySdXmax = (byte)slider_XMax.Value;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = bySdXmax;
            // 50/64 scales the slider's 0–127 range to about 0–99.2 before any speed-control
            // conversion.
            HandleTxtBlkCurveDisplay(textBlock_XMax, (UInt16)bySdXmax, 50, 64, true);



        }


        private void slider_XON0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UInt16 u16Value = (UInt16)slider_XON0.Value;
            // XON0 must not go above XON; slider_XON_ValueChanged applies the matching lower bound
            // from the other side. Both compare with the stored value, as a load fills XON0 first.
            if (slider_XON0.Value > m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON)
            {
                slider_XON0.Value = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
                u16Value = (UInt16)slider_XON0.Value;
            }

            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = (byte)u16Value;
            // 25/32 has the same ratio as 50/64, and the false flag shows the scaled value
            // directly; for example, 32 shows 25.00.
            HandleTxtBlkCurveDisplay(textBlock_XON0, u16Value, 25, 32, false);
        }

        private void slider_XON_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UInt16 u16Value = (UInt16)slider_XON.Value;

            if (slider_XON.Value < m_sMotorParamCfg.m_sTargetSpdCurve.byXON0)
            {
                slider_XON.Value = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
                u16Value = (UInt16)slider_XON.Value;
            }

            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = (byte)u16Value;
            HandleTxtBlkCurveDisplay(textBlock_XON, u16Value, 50, 64, true);
        }

        #region 调速曲线

        /// <summary>
        /// Scales wWOutMaxVal by wFactor1/wFactor2 and writes it with two decimals. When bl is
        /// true, the combo box that matches the chip and sensor mode decides the form: index 0
        /// turns the value into value/100 × 4.5 × 10/7, and any other index shows the scaled value.
        /// With 64 and 50/64, index 0 shows 3.21 and other indexes show 50.00. Every call ends by
        /// refreshing the control-mode curve.
        /// </summary>
        private int HandleTxtBlkCurveDisplay(TextBlock txbBlk, UInt16 wWOutMaxVal, UInt16 wFactor1, UInt16 wFactor2, bool bl)
        {
            float fFactor2 = (float)wFactor2;
            // wFactor1 is divided by a float, so the ratio keeps its fraction; 50/64 gives 0.78125
            // rather than 0.
            float fRatio = (float)(wFactor1 / fFactor2);
            float fTmpTxtBlkCurve = 0;


            fTmpTxtBlkCurve = fRatio * wWOutMaxVal;
            //如果不是斜率转换
            if (bl)
            {
                //PWM模式
                if (m_byChipType == 2 && //FS9336
                    m_i16SensorMode == 1)//双霍尔
                {
                    if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                    {
                        float K = 4.5f;
                        fTmpTxtBlkCurve = fTmpTxtBlkCurve / 100;
                        float fTmpTxtBlkCurve1 = fTmpTxtBlkCurve * K * 10 / 7;//RPM
                        txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve1);
                    }
                    else
                        txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve);
                }
                else//除了FS9336
                {
                    // Chip type 2 or 0 with sensor mode 2 reads comboBox_SpdCtrlMD2, and all other
                    // combinations read comboBox_SpdCtrlMD.
                    if ((m_byChipType == 2 || m_byChipType == 0) &&
                        m_i16SensorMode == 2)//无传感器
                    {
                        if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                        {
                            float K = 4.5f;
                            fTmpTxtBlkCurve = fTmpTxtBlkCurve / 100;
                            float fTmpTxtBlkCurve1 = fTmpTxtBlkCurve * K * 10 / 7;//RPM
                            txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve1);
                        }
                        else
                            txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve);
                    }
                    else//单霍尔或者两线制
                    {
                        if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                        {
                            float K = 4.5f;
                            fTmpTxtBlkCurve = fTmpTxtBlkCurve / 100;
                            float fTmpTxtBlkCurve1 = fTmpTxtBlkCurve * K * 10 / 7;//RPM
                            txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve1);
                        }
                        else
                            txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve);
                    }
                }

            }
            //如果是斜率转换
            else
            {
                txbBlk.Text = string.Format("{0:F2}", fTmpTxtBlkCurve);
            }
            HandleCtrlModeCurveShow();

            return 0;
        }

        private int HandleTxtBlkCurveDisplay(TextBlock txbBlk, UInt16 wWOutMaxVal)
        {
            // A fixed factor of 0.78125 (50/64) is used with three decimals; for example, 8 shows
            // 6.250.
            float fTmp = (float)(0.78125) * wWOutMaxVal;
            txbBlk.Text = string.Format("{0:F3}", fTmp);

            HandleCtrlModeCurveShow();
            return 0;
        }

        #endregion


        private void comboBox_FanDaBeiShu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = (byte)comboBox_FanDaBeiShu.SelectedIndex;

        }

        private void comboBox_SMPMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte bySMPMode = 0;
            bySMPMode = ((byte)comboBox_SMPMode.SelectedIndex);

            // Combo index 2 is stored as mode 3, and indexes 0 and 1 are stored as they are.
            if (bySMPMode == 2)
                m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = (byte)(bySMPMode + 1);
            else
                m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = (byte)bySMPMode;

            // Mode 0 forces the first amplitude option and locks both radio buttons, so the user
            // can't pick the other one in that mode.
            if (bySMPMode == 0)
            {
                radioBtn_AmpFs0.IsChecked = true;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_AmpFs1.IsEnabled = false;
            }
            else
            {
                radioBtn_AmpFs0.IsEnabled = true;
                radioBtn_AmpFs1.IsEnabled = true;
            }

        }

        private void comboBox_ContrlMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sStartCfg.byControlMode = (byte)comboBox_ContrlMode.SelectedIndex;
            // For chip type 1 with sensor mode 1, combo index 1 is stored as control mode 2. Later
            // checks in this handler still read the combo index, not the stored value.
            if ((m_byChipType == 1)
            && (m_i16SensorMode == 1))//FT8161 双霍尔
            {
                if ((byte)comboBox_ContrlMode.SelectedIndex == 1)
                {
                    m_sMotorParamCfg.m_sStartCfg.byControlMode = 2;
                }
            }
            HandleSpdCtrlShow(m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
            byte byControlMode;
            byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            // The label update runs before the limit-mode checks below, so the labels follow the
            // new control mode even when the sensor mode skips those checks.
            this.HandleCurveCfgSpeedDisplay(byControlMode);



            // Limit-mode radio buttons are only adjusted for sensor modes 0 and 2. Both buttons
            // are unchecked first, so a stale check can't survive a mode change.
            if (m_i16SensorMode == 0x2
                || m_i16SensorMode == 0x0)//无传感
            {
                if (comboBox_ContrlMode.SelectedIndex == 3)
                {
                    if (radioBtn_LimitMod3.IsChecked == true)
                        radioBtn_LimitMod3.IsChecked = false;
                    if (radioBtn_LimitMod4.IsChecked == true)
                        radioBtn_LimitMod4.IsChecked = false;

                    radioBtn_LimitMod3.IsEnabled = false;
                    radioBtn_LimitMod4.IsEnabled = true;

                }
                else if (comboBox_ContrlMode.SelectedIndex != 3)
                {
                    if (radioBtn_LimitMod3.IsChecked == true)
                        radioBtn_LimitMod3.IsChecked = false;
                    if (radioBtn_LimitMod4.IsChecked == true)
                        radioBtn_LimitMod4.IsChecked = false;

                    radioBtn_LimitMod4.IsEnabled = false;
                    radioBtn_LimitMod3.IsEnabled = true;
                }
                // Limit mode 3 is checked only outside control index 3, with limit re-enable 1, a
                // nonzero ITrip, ITrip source 0 and the LCP slider at its top value of 63.
                if (
                    comboBox_ContrlMode.SelectedIndex != 3 &&
                    radioBtn_IripRe1.IsChecked == true &&
                    slider_LimitITrip.Value != 0 &&
                    radioBtn_ItripSrc0.IsChecked == true &&
                    slider_LcpDa.Value == 63
                    )
                {
                    radioBtn_LimitMod3.IsChecked = true;
                }
                else
                {
                    radioBtn_LimitMod3.IsChecked = false;
                }

                // Limit mode 4 needs control index 3, a nonzero index on either speed-control
                // combo, and the same ITrip conditions as above, but with the LCP slider at 0.
                if (
                    comboBox_ContrlMode.SelectedIndex == 3 &&
                    (comboBox_SpdCtrlMD2.SelectedIndex != 0 ||
                    comboBox_SpdCtrlMD.SelectedIndex != 0) &&
                    radioBtn_IripRe1.IsChecked == true &&
                    slider_LimitITrip.Value != 0 &&
                    radioBtn_ItripSrc0.IsChecked == true &&
                    slider_LcpDa.Value == 0
                    )
                {
                    radioBtn_LimitMod4.IsChecked = true;
                }
                else
                {
                    radioBtn_LimitMod4.IsChecked = false;
                }
            }

        }

        private void comboBox_RPDAlign_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = (byte)comboBox_RPDAlign.SelectedIndex;
            HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);

        }

        private void comboBox_FaultRestoreTimes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = (byte)comboBox_FaultRestoreTimes.SelectedIndex;

        }

        private void comboBox_SpdCtrlMD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte bySpdCtrlMd = (byte)comboBox_SpdCtrlMD.SelectedIndex;

            // Index 1 is stored as mode 2, and other indexes are stored as they are, so indexes 1
            // and 2 both give mode 2.
            if (bySpdCtrlMd == 1)
            {
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = 2;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)bySpdCtrlMd;
            }

            bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

            HandleSpdCtrlShow(bySpdCtrlMd);

            // Both branches redraw XON and XMax with the same scaling and differ only in the unit:
            // V for mode 0 and % otherwise.
            if (bySpdCtrlMd == 0)
            {
                UInt16 u16Value1, u16Value2;

                u16Value1 = (UInt16)slider_XON.Value;
                u16Value2 = (UInt16)slider_XMax.Value;

                HandleTxtBlkCurveDisplay(textBlock_XON, u16Value1, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, u16Value2, 50, 64, true);

                label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                UInt16 u16Value1, u16Value2;
                u16Value1 = (UInt16)slider_XON.Value;
                u16Value2 = (UInt16)slider_XMax.Value;

                HandleTxtBlkCurveDisplay(textBlock_XON, u16Value1, 50, 64, true);
                HandleTxtBlkCurveDisplay(textBlock_XMax, u16Value2, 50, 64, true);

                label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }



            // Each of the four limit-mode buttons is recomputed from the current widget states on
            // every speed-control change. All are evaluated, so more than one can end up checked.
            if (comboBox_ContrlMode.SelectedIndex == 3 &&
                (comboBox_SpdCtrlMD2.SelectedIndex != 0 ||
                comboBox_SpdCtrlMD.SelectedIndex != 0) &&
                radioBtn_IripRe1.IsChecked == true &&
                slider_LimitITrip.Value != 0 &&
                radioBtn_ItripSrc0.IsChecked == true &&
                slider_LcpDa.Value == 0)
            {
                radioBtn_LimitMod4.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod4.IsChecked = false;
            }

            if (radioBtn_HallSvMdEn.IsChecked == true &&
                radioBtn_IripRe0.IsChecked == true &&
                slider_LimitITrip.Value == 0 &&
                radioBtn_ItripSrc1.IsChecked == true)
            {
                radioBtn_LimitMod1.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod1.IsChecked = false;
            }


            // Limit mode 2 accepts index 0 on either comboBox_SpdCtrlMD1 or comboBox_SpdCtrlMD.
            if (radioBtn_HallSvMdEn.IsChecked == true &&
                (comboBox_SpdCtrlMD1.SelectedIndex == 0 ||
                comboBox_SpdCtrlMD.SelectedIndex == 0) &&
                radioBtn_IripRe1.IsChecked == true &&
                radioBtn_ItripSrc0.IsChecked == true &&
                slider_LimitITrip.Value == 0)
            {
                radioBtn_LimitMod2.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod2.IsChecked = false;
            }


            if (radioBtn_IripRe1.IsChecked == true &&
                slider_LimitITrip.Value != 0 &&
                slider_LcpDa.Value == 63 &&
                radioBtn_ItripSrc0.IsChecked == true &&
                radioBtn_HallSvMdDis.IsChecked == true)
            {
                radioBtn_LimitMod3.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod3.IsChecked = false;
            }
        }

        private void comboBox_StartClk_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk.SelectedIndex;


        }

        private void comboBox_FgDiv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv.SelectedIndex;
        }

        private void comboBox_FgMul_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul.SelectedIndex;

        }

        private void comboBox_FgRdMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd.SelectedIndex;
        }

        private void comboBox_FocDebug12_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = (byte)comboBox_FocDebug12.SelectedIndex;

        }

        private void comboBox_FocDebug34_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = (byte)comboBox_FocDebug34.SelectedIndex;
        }


        /// <summary>
        /// 根据当前的调速模式，确定当前的调速依据
        /// </summary>
        /// <param name="bySpdCtrlMd"></param>
        /// <returns></returns>
        private int HandleSpdCtrlShow(byte bySpdCtrlMd)
        {
            string str1 = "";
            string str2 = "";
            byte byControlMode;

            // The control mode is read from the stored configuration, so callers must store it
            // before calling, as comboBox_ContrlMode_SelectionChanged does.
            byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;

            // The hysteresis labels go to the _1 button pair for chip type 2 with sensor mode 1 or
            // 2, or chip type 0 with sensor mode 2, and to the plain pair otherwise.
            if (bySpdCtrlMd == 0 || (bySpdCtrlMd == 1))
            {
                if ((m_i16SensorMode == 1 && m_byChipType == 2) || //FS9336
                   (m_i16SensorMode == 2 && m_byChipType == 2)|| //3036
                   (m_i16SensorMode == 2 && m_byChipType == 0))//FT8061无传感
                {
                    radioButton_PwmOnOffhys0_1.Content = ("0.8%");
                    radioButton_PwmOnOffhys1_1.Content = ("1.6%");
                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = ("0.8%");
                    radioButton_PwmOnOffhys1.Content = ("1.6%");
                }


                str1 = "PWM:";
            }
            else
            {
                radioBtn_MotorDirDis.IsEnabled = true;
                radioBtn_MotorDirEn.IsEnabled = true;
            }
            // This test runs after the one above. For any mode other than 3, its else branch sets
            // the second label to 0.1%, so modes 0 and 1 end with 0.1% there, the same as mode 2.
            if (bySpdCtrlMd == 3)
            {
                if ((m_i16SensorMode == 1 && m_byChipType == 2) || //FS9336
                   (m_i16SensorMode == 2 && m_byChipType == 2) ||//3036
                   (m_i16SensorMode == 2 && m_byChipType == 0))//FT8061无传感
                {
                    radioButton_PwmOnOffhys0_1.Content = "8 Hz";
                    radioButton_PwmOnOffhys1_1.Content = "20 Hz";
                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = "8 Hz";
                    radioButton_PwmOnOffhys1.Content = "20 Hz";
                }

                str1 = "CLOCK:";
            }
            else
            {
                radioBtn_MotorDirDis.IsEnabled = true;
                radioBtn_MotorDirEn.IsEnabled = true;

                if ((m_i16SensorMode == 1 && m_byChipType == 2) || //FS9336
                     (m_i16SensorMode == 2 && m_byChipType == 2) ||//3036
                   (m_i16SensorMode == 2 && m_byChipType == 0))//FT8061无传感
                {
                    radioButton_PwmOnOffhys0_1.Content = ("0.8%");
                    radioButton_PwmOnOffhys1_1.Content = ("0.1%");
                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = ("0.8%");
                    radioButton_PwmOnOffhys1.Content = ("0.1%");
                }

                str1 = "PWM:";
            }

            // Control modes outside 0 to 3 leave the second label empty.
            switch (byControlMode)
            {
                case 0:
                    str2 = "OutDuty:";
                    break;
                case 1:
                    str2 = "CUR:";
                    break;
                case 2:
                    str2 = "RPM:";
                    break;
                case 3:
                    str2 = "POWER:";
                    break;
            }

            labelPWM.Content = str1;
            labelRPM.Content = str2;

            return 0;
        }


        private void radioBtn_SPIDebugDis_Checked(object sender, RoutedEventArgs e)
        {
            bool bResChk = false;

            if (bResChk == true)
            {
                HandleSpiDebug(1);
            }
        }

        private void radioBtn_SPIDebugEn_Checked(object sender, RoutedEventArgs e)
        {
            bool bResChk = false;

            if (bResChk == true)
            {
                HandleSpiDebug(0);
            }
        }

        private int HandleSpiDebug(byte bySpiDebug)
        {
            return 0;
        }

        #region Initialize 初始化部分

        /// <summary>
        /// 调用DLL加载配置文件，并赋值给当前变量
        /// </summary>
        /// <param name="strConfigFile"></param>
        /// <returns></returns>
        public bool InitUserConfig(string strConfigFile)//
        {
            try
            {
                // The ini path and the log workbook path are fixed under the working directory,
                // and only the second DLL argument comes from the caller.
                string configFile = System.Environment.CurrentDirectory + "\\conf\\FT8X_FS9X.ini";

                m_strFilePath = System.Environment.CurrentDirectory + "\\log\\FT8X_FS9X.xls";
                // The directory and strConfigFile are joined by plain concatenation, so
                // strConfigFile needs a leading separator, e.g. "\\UserConfigFile\\a.bin".
                string sss = System.Environment.CurrentDirectory + strConfigFile;
                // pfnStatusCallback is handed to native code, so the delegate it refers to must
                // stay alive for as long as the DLL may call it.
                bool bRet = DllDebuggerAPI.DLL_GPL32DownloaderInitialize(configFile, sss, pfnStatusCallback);
                if (bRet == false)
                    return false;

                // The unjoined relative path is stored, and only when the DLL reports success.
                _strCurPath = strConfigFile;
            }
            catch (Exception except)
            {
                // After an exception both message boxes are shown and the method still returns
                // true.
                MessageBox.Show(except.Message);

                MessageBox.Show("load dll failed.");
            }

            return true;
        }
        #endregion    

        private void win_SourceInitialized(object sender, EventArgs e)
        {
            // The window's HwndSource exists only once the native window has been created, which
            // is why the hook is added from SourceInitialized.
            System.Windows.Interop.HwndSource hs = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            if (hs != null)
            {
                // The hook lets WndProc see raw Win32 messages, including the device-change
                // broadcasts handled below.
                hs.AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));
            }
        }



        /// <summary>
        /// 处理设备插拔消息，并重新枚举设备
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // Only device-change messages are handled. handled is never set, so every message
                // still goes on to default processing.
                if (WM_DEVICE_CHANGE == msg)
                {
                    // For WM_DEVICECHANGE, wParam carries the event code, e.g. arrival or
                    // remove-complete.
                    Int32 bla = wParam.ToInt32();
                    OutputDebugString(bla.ToString());
                    i32Flag = 0;
                    switch (bla)
                    {
                        case DBT_DEVICEARRIVAL:
                            {
                                DriveInfo[] drivers = DriveInfo.GetDrives();
                                // Arrival sets the flag to 1 only if some removable drive is
                                // present. Once enumeration succeeds, the device count below
                                // replaces this result.
                                foreach (DriveInfo driver in drivers)
                                {
                                    if (driver.DriveType == DriveType.Removable)
                                    {
                                        i32Flag = 1;
                                        break;
                                    }
                                }

                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE:
                            {
                                i32Flag = 2;
                            }
                            break;
                    }

                    bool bRet = DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices();
                    // If enumeration fails, the method returns with i32Flag still holding the
                    // value from the switch above.
                    if (!bRet)
                        return IntPtr.Zero;

                    Int32 i32TotalCount;
                    i32TotalCount = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
                    // A nonzero device count sets the flag to 1 and zero sets it to 2, and
                    // EnumDevice runs with that value in place.
                    if (i32TotalCount > 0)
                        i32Flag = 1;
                    else
                        i32Flag = 2;

                    EnumDevice();

                    // The flag is reset to 0 after EnumDevice returns, so other code that reads it
                    // outside this window sees 0.
                    i32Flag = 0;
                }
            }
            catch (Exception e)//异常提示：在回调函数时，线程未提到UI, 弹框会部分卡死.
            {
                // Exceptions are shown in a message box, and WndProc still returns IntPtr.Zero.
                MessageBox.Show(e.Message);
            }

            return IntPtr.Zero;
        }
    }
}
