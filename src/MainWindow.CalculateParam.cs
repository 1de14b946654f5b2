/*
 * Packs the motor configuration held in m_sMotorParamCfg into the byte array m_byEfuseArr at
 * positions 0 through 61, along with a few values from m_paramClass, the slave ID text box and
 * m_byPowerSel. CalculateParam reads each setting and turns physical quantities such as currents,
 * speeds, gains and bandwidths into integer codes through helpers like GetQFamatVal and GetIValue.
 * It then clamps or compresses those codes into small fields and shifts and adds them into bytes;
 * many values are split across two or more bytes. Which fields a byte carries depends on byHallMd,
 * byHallSvMd, byMfpEn, byControlMode, bySpdCtrlMd and byRpdAlignEn. Along the way it stores
 * m_fHW_RSHUNT, m_fHW_AMPGAIN, m_fHW_ADC_REF and m_fMotorSpeedBase, and writes the slave ID and
 * power amp selection back into the configuration.
 */
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.IO.Ports;
using System.Windows;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads only instance state and writes everything into m_byEfuseArr, which must hold at
        /// least 62 bytes because the last write goes to nIndex + 58 = 61. Fields are combined with
        /// + rather than |. So every one-bit input must already be 0 or 1, and every unmasked
        /// multi-bit input must fit its slot; otherwise it carries into the neighbouring bits.
        /// </summary>
        private bool CalculateParam()
        {
            // Settings are copied into locals first. Several of them (bySta7SegEn, bySMPMode,
            // byCarrierSel) are then rewritten locally, and those rewrites stay in the locals and
            // are not written back to m_sMotorParamCfg.
            byte txt_bySeg7En = m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            byte txt_bySta7SegEn = m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn;
            byte txt_byStaPllEn = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            byte txtFoc_byStaTsam0En = m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En;
            byte txt_byPllSmoEn = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            byte txt_bySMPMode = m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;
            byte txtFrc_byRpdAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;
            byte txt_byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            byte txt_byOther_bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            byte txtProtect_byFaultRecovTimes = m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            byte txtProtect_byLossPhaseEn = m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            byte txtProtect_byLock0 = m_sMotorParamCfg.m_sProtectCfg.byLock0;
            byte txtProtect_byLock1 = m_sMotorParamCfg.m_sProtectCfg.byLock1;
            byte txtProtect_byLock2 = m_sMotorParamCfg.m_sProtectCfg.byLock2;
            byte txtRsd_byRsdEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn;
            byte txtOcpSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel;
            byte txt_bySlpDisable = m_sMotorParamCfg.m_sOhterCfg.bySlpDis;
            byte txt_byOvpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel;
            byte txt_byDpmDisable = m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis;
            byte txt_byOvpDisable = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis;
            byte txt_byOcpDisable = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis;
            byte txt_byTsdDisable = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis;
            byte txt_byFocDisable = m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis;
            byte txt_byBootMod = m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod;
            byte txt_byUvloDisable = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            byte txtIdleBrakeEn = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;
            byte txtRsdBrakeEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn;
            byte txt_byTSMIN = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN;
            // Read as a selection index and widened to ushort so the same local can hold the
            // carrier frequency chosen below.
            ushort txt_byCarrierSel = m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;


            // Index 0 gives 25000, 1 gives 16600, 2 gives 40000 and any other value gives 20000.
            // The frequency is used later only as txt_Ts = 1 / frequency, so 20000 gives 0.00005.
            if (txt_byCarrierSel == 0)
                txt_byCarrierSel = 25000;
            else if (txt_byCarrierSel == 1)
                txt_byCarrierSel = 16600;
            else if (txt_byCarrierSel == 2)
                txt_byCarrierSel = 40000;
            else
                txt_byCarrierSel = 20000;

            byte txtIpd_byRvsAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            byte txt_byRvsCutSel = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel;
            byte txt_byNewSingle = m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle;
            byte txt_byDigTst = m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst;

            float txtMotor_fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            byte txt_byCurveEnSpd = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            byte txt_byFgMul = m_sMotorParamCfg.m_sOhterCfg.byFgMul;
            byte txt_byFgDiv = m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
            byte txt_byFgIdleSet = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            byte txt_byFgSet = m_sMotorParamCfg.m_sOhterCfg.byFgSet;
            byte txt_byFgRd = m_sMotorParamCfg.m_sOhterCfg.byFgRd;
            byte txt_byVRefSel = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;

            // The reference voltage, the gain from GetAmpGain and the shunt value produce
            // txt_fHwLgch and txt_fHwAmpOut, the two scale factors that the observer, EBW, power
            // and feed-forward values below multiply or divide by.
            float txt_fAdcVerf = GetAdcRefVoltage(txt_byVRefSel);
            // Reference × fRV divided by 1.732 (√3): a reference of 5 with fRV 10 gives about
            // 28.87.
            float txt_fHwLgch = (float)(txt_fAdcVerf * txtMotor_fRV / 1.732);
            byte txt_fAmpGain = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;

            float txt_fGain = GetAmpGain(txt_fAmpGain);
            float txtMotor_fRshunt = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;
            // Reference / gain / shunt: a reference of 5, gain 10 and shunt 0.1 give 5. These are
            // float divisions, so a zero gain or shunt yields infinity rather than an exception.
            float txt_fHwAmpOut = txt_fAdcVerf / txt_fGain / txtMotor_fRshunt;
            // The three hardware values are kept in fields so they remain available after this
            // method returns.
            m_fHW_RSHUNT = txtMotor_fRshunt;
            m_fHW_AMPGAIN = txt_fGain;
            m_fHW_ADC_REF = txt_fAdcVerf;

            byte txt_ItripTrgDly_Dis = m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis;
            byte txt_AnTrgDly_Dis = m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis;
            // Byte 0 carries only two flags, in bits 7 and 6; bits 0–5 stay zero.
            m_byEfuseArr[0] = (byte)((txt_ItripTrgDly_Dis << 7) + (txt_AnTrgDly_Dis << 6));
            byte txt_byOutMap = m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap;
            byte txt_byLRev = m_sMotorParamCfg.m_eSpecialRegCfg.byLRev;

            byte txt_byOtpMod = m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod;

            // Byte 1 packs five one-bit flags into bits 7 down to 3; bits 0–2 stay zero.
            m_byEfuseArr[1] = (byte)((txt_byOtpMod << 7) + (txt_byOvpSel << 6) + (txt_byOutMap << 5) + (txt_byLRev << 4) + (txt_byDpmDisable << 3));
            byte txt_byBlockDis = m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis;
            // Byte 2 holds bySvpwmDis in bit 7, byFocDis in bit 6 and byBootMod in bit 5, with
            // bits 0–4 zero.
            m_byEfuseArr[2] = (byte)((txt_byBlockDis << 7) + (txt_byFocDisable << 6) + (txt_byBootMod << 5));


            // From here on each position is written as nIndex + n, so positions 3 to 61 follow the
            // three fixed bytes above.
            int nIndex = 3;
            string tx_Slval = textBox_SlvID.Text;
            // The text box is parsed as hexadecimal, so "2A" gives 42. Text that is not hex throws
            // FormatException and a value above FF throws OverflowException; either one leaves the
            // method before any later byte is written.
            Byte txt_Slval = Convert.ToByte(tx_Slval, 16);
            // The parsed ID is stored back into the configuration, so bySlaveId afterwards matches
            // what the text box held when this ran.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = txt_Slval;
            txt_Slval = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            // The ID is shifted left one bit, with byUvloDis in bit 0, and the cast keeps only
            // eight bits. Only the ID's low seven bits survive: 0x2A packs as 0x54 plus the flag,
            // and 0xAA also packs as 0x54.
            m_byEfuseArr[nIndex] = (byte)((txt_Slval << 1) + (txt_byUvloDisable & 0x1));
            byte txt_byStaSin = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            byte txt_byAtanEn = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;

            byte txt_bySpeedVSet = m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;

            byte txt_byIrefDis = m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis;

            // Here txt_fAmpGain is the raw byFanDaBeiShu index, not the gain returned by
            // GetAmpGain. Its low two bits land in bits 2–3, bySpeedVSet takes bits 4–5, and the
            // remaining single-bit flags fill bits 7, 6, 1 and 0.
            m_byEfuseArr[nIndex + 1] = (byte)((txt_byStaSin << 7) + (txt_byAtanEn << 6) + ((txt_bySpeedVSet & 0x3) << 4) + ((txt_fAmpGain & 0x3) << 2) + (txt_bySlpDisable << 1) + txt_byIrefDis);
            // The carrier selection is read again because txt_byCarrierSel now holds a frequency;
            // this raw index is what goes into bits 6–7.
            byte txt_byCarrierSel2 = m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;

            byte txt_byRsdMode = m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;

            // Packs four two-bit fields, from high to low: carrier index, byRsdMode, byControlMode
            // and bySpdCtrlMd. The carrier index is not masked, so it must be at most 3.
            m_byEfuseArr[nIndex + 2] = (byte)((txt_byCarrierSel2 << 6) + ((txt_byRsdMode & 0x3) << 4) + ((txt_byControlMode & 0x3) << 2) + (txt_byOther_bySpdCtrlMd & 0x3));

            // The override changes only the packed bits; m_sMotorParamCfg keeps its own bySMPMode.
            if (txt_byNewSingle == 1)                 // dq调制,可编程成bsvpwm  由OTP决定
                txt_bySMPMode = 2;

            // bySeg7En is a two-bit choice split into two flags: bit 1 becomes txt_bySta7SegEn and
            // bit 0 becomes txt_bySeg7En, so 2 gives 1 and 0. For values above 3 no case matches,
            // and both locals keep the values read from the configuration.
            switch (txt_bySeg7En)
            {
                case 0:
                    txt_bySta7SegEn = 0;
                    txt_bySeg7En = 0;
                    break;
                case 1:
                    txt_bySta7SegEn = 0;
                    txt_bySeg7En = 1;
                    break;
                case 2:
                    txt_bySta7SegEn = 1;
                    txt_bySeg7En = 0;
                    break;
                case 3:
                    txt_bySta7SegEn = 1;
                    txt_bySeg7En = 1;
                    break;
            }
            // The two 7-segment flags sit in bits 7 and 3, with the PLL, brake and smoothing flags
            // between them and bySMPMode masked into bits 0–1.
            m_byEfuseArr[nIndex + 3] = (byte)((txt_bySta7SegEn << 7) + (txt_byStaPllEn << 6) + (txtRsdBrakeEn << 5) + (txtIdleBrakeEn << 4) + (txt_bySeg7En << 3)
                + (txt_byPllSmoEn << 2) + (txt_bySMPMode & 0x3));


            float txt_fLeadAngleSet = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet;

            // The lead-angle code is three bits wide. Bits 0–1 go into bits 6–7 of this byte and
            // bit 2 goes into bit 0 of the next one, so code 5 puts 0x40 here and 1 there.
            byte txt_byLeadAngleSet = GetLeadAnglebyValue(txt_fLeadAngleSet);

            // byFaultRecovTimes takes bits 4–5, the loss-phase flag bit 3, and the three lock
            // flags bits 2, 1 and 0.
            m_byEfuseArr[nIndex + 4] = (byte)(((txt_byLeadAngleSet & 0x3) << 6) + ((txtProtect_byFaultRecovTimes & 0x3) << 4) + (txtProtect_byLossPhaseEn << 3)
                + (txtProtect_byLock2 << 2) + (txtProtect_byLock1 << 1) + txtProtect_byLock0);


            byte txt_byFgRdMd = m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;

            byte txt_byFgIdleSet2 = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;

            // byFgDiv and byFgMul take two bits each at the top, byFgIdleSet bit 3 and byFgRdMd
            // starts at bit 1. Bit 2 of the lead-angle code, extracted by & 0x7 >> 2, fills bit 0.
            m_byEfuseArr[nIndex + 5] = (byte)(((txt_byFgDiv & 0x3) << 6) + ((txt_byFgMul & 0x3) << 4) + (txt_byFgIdleSet2 << 3) + (txt_byFgRdMd << 1) + ((txt_byLeadAngleSet & 0x7) >> 2));

            byte txt_byPwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            byte txt_byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            byte txt_byQuickSta = m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
            byte txt_byStaIncTime = m_sMotorParamCfg.m_sRunCfg.byStaIncTime;

            byte txt_byFgTimeSel = m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;

            // byStaIncTime is shifted to bit 2 without a mask, so it must fit two bits to stay
            // clear of the byQuickSta bit.
            m_byEfuseArr[nIndex + 6] = (byte)((txt_byCurveEnSpd << 7) + (txt_byPwmRevEn << 6) + (txt_byPwmOffDis << 5) + (txt_byQuickSta << 4) + (txt_byStaIncTime << 2) + (txt_byFgTimeSel & 0x3));
            byte txt_byForwardStaSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;

            byte txt_byBrakeSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            // byRevBrakeSpeed is replaced by the code from GetRevBrakeSpeed; only the code's low
            // four bits are packed, into nIndex + 8.
            txt_byBrakeSpeed = GetRevBrakeSpeed(txt_byBrakeSpeed);


            byte txt_fStaticSpeed = GetStaticSpeed(m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);

            byte txt_Isd_Md2_Time = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time;

            // Forward start speed takes two bits, byIsdMd2Time three bits and the static-speed
            // code three bits.
            m_byEfuseArr[nIndex + 7] = (byte)(((txt_byForwardStaSpeed & 3) << 6) + ((txt_Isd_Md2_Time & 7) << 3) + (txt_fStaticSpeed & 7));

            float txt_fStartCurrent = m_sMotorParamCfg.m_sStartCfg.fStartCurrent;

            float txt_IQ = (txt_fStartCurrent * txtMotor_fRshunt * txt_fGain) / (txt_fAdcVerf / 2.0f);
            uint txt_IQ_val = GetQFamatVal(txt_IQ, 15);
            // The packed start-current field comes from GetIValue and is bits 9–13 of its result.
            // For example, 0x1600 gives (0x1600 >> 9) & 0x1F = 11.
            uint txt_iValue = GetIValue(txt_fStartCurrent);
            byte txt_iValue_15_9 = (byte)((txt_iValue >> 9) & 0x1F);
            if (txt_iValue_15_9 > 0x1F)
            {
                txt_iValue_15_9 = 0x1F;
            }


            byte txtIpd_byAlignDuty = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;

            byte txtIpd_byAlignTime = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            byte txt_byRPD10 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            byte txt_byRPD11 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            byte txt_byRPD12 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD12;
            byte txt_byRPD20 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            byte txt_byRPD21 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;

            byte pre_rpd_align_sel = 0;

            if (m_byPreRpdAlignSel == 0 && txtFrc_byRpdAlignEn == 0)
                pre_rpd_align_sel = 0;
            else if (m_byPreRpdAlignSel != 0 && txtFrc_byRpdAlignEn == 0)
                pre_rpd_align_sel = m_byPreRpdAlignSel;
            else
                pre_rpd_align_sel = txtFrc_byRpdAlignEn;

            // The five-bit start-current field is split: bits 0–3 go into the high nibble here and
            // bit 4 into bit 0 of the next byte. So 11 puts 0xB0 here and 0 there, and the brake
            // code fills the low nibble.
            m_byEfuseArr[nIndex + 8] = (byte)(((txt_iValue_15_9 & 0xF) << 4) + (txt_byBrakeSpeed & 0xF));
            byte txt_byFocEfreqAccx = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx;
            byte txt_byStbInc = m_sMotorParamCfg.m_sRunCfg.byStbInc;
            byte txt_byStaInc = m_sMotorParamCfg.m_sRunCfg.byStaInc;





            // Bit 0 of byFocEfreqAccx goes into bit 7, byStbInc and byStaInc take three bits each,
            // and start-current bit 4 fills bit 0.
            m_byEfuseArr[nIndex + 9] = (byte)(((txt_byFocEfreqAccx & 1) << 7) + ((txt_byStbInc & 7) << 4) + ((txt_byStaInc & 7) << 1) + ((txt_iValue_15_9 & 0x10) >> 4));
            float txt_fFocEfreqMinx = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx;

            byte txt_byFocEFreqMinVal = GetFocEFreqMinVal(txt_fFocEfreqMinx);
            // byFocEfreqAccx bits 1–4 fill the low nibble, so byFocEfreqAccx is a five-bit value
            // split over two bytes. For example, 0x13 puts 1 in the previous byte's bit 7 and 9
            // here.
            m_byEfuseArr[nIndex + 10] = (byte)(((txt_byFocEFreqMinVal & 0xF) << 4) + ((txt_byFocEfreqAccx >> 1) & 0xF));

            ushort txt_wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;


            // wFreqBase stays raw for the arithmetic below; only its GetFreqBaseIdx index is
            // packed, in the high nibble.
            byte txt_byFreqBase = (byte)GetFreqBaseIdx(txt_wFreqBase);

            byte txt_byCloSpeed = m_sMotorParamCfg.m_sStartCfg.byCloSpeed;

            byte txt_byFocEfreqHold = m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            m_byEfuseArr[nIndex + 11] = (byte)(((txt_byFreqBase & 0xF) << 4) + ((txt_byCloSpeed & 3) << 2) + (txt_byFocEfreqHold & 3));

            byte txt_byJdNum = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            // Computed in integer arithmetic before being stored as float. wFreqBase 200 with
            // byJiDuiShu 4 gives 60 × 200 / 4 = 3000, while byJiDuiShu 7 gives 1714, not 1714.29.
            // A zero byJiDuiShu throws DivideByZeroException.
            float txt_mSpeedBase = (60 * txt_wFreqBase) / txt_byJdNum;
            // The lock-speed ratios below divide by m_fMotorSpeedBase. The same base also scales
            // the speed limit, speed duties and feed-forward values later in this method.
            m_fMotorSpeedBase = txt_mSpeedBase;
            float txt_fLockMinSpeed = (float)m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed / m_fMotorSpeedBase;

            // The lock minimum speed is a ratio to the speed base. Bits 9–14 of its GetQFamatVal
            // result are kept and then capped at 15 so they fit a four-bit field; a result of 3276
            // gives 3276 >> 9 = 6.
            uint txt_LockMinSpeedVal = GetQFamatVal(txt_fLockMinSpeed, 15);
            byte txt_LockMinSpeedVal_Byte = (byte)((txt_LockMinSpeedVal >> 9) & 0x3F);
            if (txt_LockMinSpeedVal_Byte >= 0xF)

            {
                txt_LockMinSpeedVal_Byte = 0xF;
            }
            float txt_fLockMaxSpeed = (float)m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed / m_fMotorSpeedBase;
            uint txt_LockMaxSpeedVal = GetQFamatVal(txt_fLockMaxSpeed, 15);

            // The lock maximum keeps bits 8–14, seven bits in all. It is spread over two bytes:
            // bits 2–5 go into nIndex + 12, and bit 6 and bits 0–1 go into nIndex + 13.
            byte txt_LockMaxSpeedVal_Byte = (byte)((txt_LockMaxSpeedVal >> 8) & 0x7F);
            if (txt_LockMaxSpeedVal_Byte >= 0x7F)
                txt_LockMaxSpeedVal_Byte = 0x7F;

            byte txt_byHallMd = m_sMotorParamCfg.m_sHallParamCfg.byHallMd;
            // Only the low three bits of byHallMd count. Zero selects the lock-speed and lock-EMF
            // layout for nIndex + 12 to + 14 and the alignment layout for nIndex + 37 and + 38;
            // any other value selects the Hall settings layout.
            txt_byHallMd &= 0x07;
            byte txt_byReserved = m_sMotorParamCfg.m_sExtendCfg.byAddr_94;
            byte txt_byHallFgMd = m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;
            byte txt_byHallForMd = m_sMotorParamCfg.m_sHallParamCfg.byHallForMd;
            byte txt_byHallStaMd = m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd;
            byte txt_byHallCorMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;

            byte txt_byHallLockSel = m_clsDlgItemSet45.GetHallLockSelByIdx(m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel);

            // With byHallMd 0, the high nibble takes lock maximum bits 2–5 and the low nibble the
            // capped lock minimum. Otherwise the byte packs the Hall FG, forward, start and
            // correction modes with a three-bit lock selection.
            if (txt_byHallMd == 0)
                m_byEfuseArr[nIndex + 12] = (byte)((((txt_LockMaxSpeedVal_Byte >> 2) & 0x0F) << 4) + (txt_LockMinSpeedVal_Byte & 0x0f));
            else
                m_byEfuseArr[nIndex + 12] = (byte)(((txt_byHallFgMd & 3) << 6) + ((txt_byHallForMd & 1) << 5) + ((txt_byHallStaMd & 1) << 4) + ((txt_byHallCorMd & 1) << 3) + (txt_byHallLockSel & 7));

            float txt_fLockNormalI = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent;
            uint txt_LockNormalIVal = GetIValue(txt_fLockNormalI);



            byte txt_LockNormalIValVal_Byte = 0;
            // The lock current is compressed into a four-bit code. Below 0x400 it is bits 7–9
            // (0–7); from 0x400 it is 8 plus bits 10–12; from 0x2000 it is 15. So 0x0180 gives 3
            // and 0x0C00 gives 11, while 0x2400 gives 15 where the middle rule would give 9.
            if (txt_LockNormalIVal >= 0x2000)
            {
                txt_LockNormalIValVal_Byte = 15;
            }
            else if (txt_LockNormalIVal >= 0x400)

            {
                txt_LockNormalIValVal_Byte = (byte)(8 + (byte)((txt_LockNormalIVal >> 10) & 0x07));
            }
            else

            {
                txt_LockNormalIValVal_Byte = (byte)((txt_LockNormalIVal >> 7) & 0x07);
            }



            uint txt_LoCurrentDownVal = txt_LockNormalIVal;

            byte txt_byLockEmfThd = m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd;

            float txt_fLockEmf = m_sMotorParamCfg.m_sProtectCfg.fLockEmf;
            // The lock EMF code is packed as three bits, only when byHallMd is 0. Bit 2 (code >>
            // 2, unmasked) goes into bit 0 of nIndex + 13, and bits 0–1 go into nIndex + 14.
            byte txt_byLockEmf = GetLockEmfVal(txt_fLockEmf);



            byte txt_HallOverMd = m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd;
            byte txt_HallPu = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu;
            byte txt_HallPll = m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn;
            byte txt_HallLockSwi = m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi;


            // The current code fills the high nibble in both layouts; only the low nibble follows
            // byHallMd.
            if (txt_byHallMd == 0)
                m_byEfuseArr[nIndex + 13] = (byte)((txt_LockNormalIValVal_Byte << 4) + (((txt_LockMaxSpeedVal_Byte >> 6) & 0x1) << 3) + ((txt_LockMaxSpeedVal_Byte & 3) << 1) + (txt_byLockEmf >> 2));
            else
                m_byEfuseArr[nIndex + 13] = (byte)((txt_LockNormalIValVal_Byte << 4) + ((txt_HallOverMd & 1) << 3) + ((txt_HallPu & 1) << 2) + ((txt_HallPll & 1) << 1) + (txt_HallLockSwi & 1));


            byte txt_bySpdBw = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw;

            byte txt_byEbwMode = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode;

            byte txt_byEkNum = m_sMotorParamCfg.m_sFocParamCfg.byEkNum;

            byte txt_byHallLockExt = m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt;
            byte txt_byHallLttEn = m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn;
            // Speed bandwidth, EBW mode and Ek number take two bits each at the top. None of them
            // is masked, so each must be at most 3.
            if (txt_byHallMd == 0)
                m_byEfuseArr[nIndex + 14] = (byte)((txt_bySpdBw << 6) + (txt_byEbwMode << 4) + (txt_byEkNum << 2) + (txt_byLockEmf & 0x3));
            else
                m_byEfuseArr[nIndex + 14] = (byte)((txt_bySpdBw << 6) + (txt_byEbwMode << 4) + (txt_byEkNum << 2) + ((txt_byHallLockExt & 0x01) << 1) + (txt_byHallLttEn & 1));

            byte txt_MfpEn = m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn;
            byte txt_byHallSvMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;




            // txt_SvBaseRs holds fDianGan and txt_SvBaseRvr holds fDianZu. Together with txt_Ts
            // they feed the coefficients Rs, Rs2 and Ek3, whose formulas and GetQFamatVal second
            // argument change with byMfpEn.
            float txt_SvBaseRs = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan;
            UInt32 txt_Rs_val = 0;
            float txt_SvBaseRvr = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu;
            float txt_Ts = (float)(1.0 / txt_byCarrierSel);
            if (txt_MfpEn == 0)
            {
                // Without MFP, Rs = fDianGan / (fDianGan + fDianZu × Ts), passed with 15. For
                // example, fDianGan 0.001, fDianZu 1 and Ts 0.00005 give about 0.952.
                float txt_fRs = (float)(txt_SvBaseRs / (txt_SvBaseRs + txt_SvBaseRvr * txt_Ts));
                txt_Rs_val = GetQFamatVal(txt_fRs, 15);
            }
            else
            {
                // With MFP, fDianGan / Ts is multiplied by 0.024 and by the txt_fHwAmpOut /
                // txt_fHwLgch ratio, then passed with 13.
                float txt_fRs = (float)(0.024 * (txt_SvBaseRs / txt_Ts) * (txt_fHwAmpOut / txt_fHwLgch));
                txt_Rs_val = GetQFamatVal(txt_fRs, 13);
            }

            // Rs, Rs2 and Ek3 are each clamped into 0x10..0x7FFF, so each fits 15 bits and is
            // never below 16. Their bits are later scattered over several bytes.
            if (txt_Rs_val < 0x10)
            {
                txt_Rs_val = 0x10;
            }
            else if (txt_Rs_val > 0x7FFF)
            {
                txt_Rs_val = 0x7FFF;
            }



            UInt32 txt_Rs2_val = 0;
            if (txt_MfpEn == 0)
            {
                // Without MFP, Rs2 reuses the Ts / (fDianGan + fDianZu × Ts) factor times
                // txt_fHwLgch / txt_fHwAmpOut and is passed with 13. With MFP it is fDianZu ×
                // txt_fHwAmpOut / txt_fHwLgch, passed with 11.
                float txt_fRs2 = (float)(txt_Ts / (txt_SvBaseRs + txt_SvBaseRvr * txt_Ts) * (txt_fHwLgch / txt_fHwAmpOut));
                txt_Rs2_val = GetQFamatVal(txt_fRs2, 13);
            }
            else
            {
                float txt_fRs2 = (float)(txt_SvBaseRvr * txt_fHwAmpOut / txt_fHwLgch);
                txt_Rs2_val = GetQFamatVal(txt_fRs2, 11);
            }

            if (txt_Rs2_val < 0x10)
            {
                txt_Rs2_val = 0x10;
            }
            else if (txt_Rs2_val > 0x7FFF)
            {
                txt_Rs2_val = 0x7FFF;
            }



            float txt_FanDianDongShi = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi;
            // Speed base × fFanDianDongShi / 1000, so 3000 and 5 give 15.
            float txt_fMotorElaspeV = (float)(txt_mSpeedBase * txt_FanDianDongShi / 1000.0);


            UInt32 txt_Ek3Val = 0;
            if (txt_MfpEn == 0)
            {
                // Without MFP, Ek3 reuses the same Ts / (fDianGan + fDianZu × Ts) factor times
                // txt_fMotorElaspeV / txt_fHwAmpOut. With MFP it is the configured fMfpEk3 passed
                // with 8.
                float txt_fEk3 = (float)(txt_Ts / (txt_SvBaseRs + txt_SvBaseRvr * txt_Ts) * (txt_fMotorElaspeV / txt_fHwAmpOut));
                txt_Ek3Val = GetQFamatVal(txt_fEk3, 15);
            }
            else
            {
                float txt_fEk3 = m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3;
                txt_Ek3Val = GetQFamatVal(txt_fEk3, 8);
            }


            if (txt_Ek3Val < 0x10)
            {
                txt_Ek3Val = 0x10;
            }
            else if (txt_Ek3Val > 0x7FFF)
            {
                txt_Ek3Val = 0x7FFF;
            }



            byte txt_byHallLowSpdHys = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime;
            byte txt_byHallLowSpdEn = 0;
            // The low-speed enable comes from byPwmOnoffhysClk in speed-control mode 3 and from
            // byPwmOnoffhys otherwise. It is shifted to bit 4 unmasked, so it must be 0 or 1; the
            // hysteresis value beside it comes from bySampleTime.
            if (txt_byOther_bySpdCtrlMd == 3)

            {
                txt_byHallLowSpdEn = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
            }
            else
            {
                txt_byHallLowSpdEn = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;

            }


            byte txt_rdsPU = m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu;
            byte txt_byHallLA0 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0;
            byte txt_byHallLA125 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125;
            byte txt_byHallLA250 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250;
            byte txt_byHallLA375 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375;
            // With byHallSvMd 1, nine four-bit Hall lead-angle entries (LA0 to LA999) go into
            // nIndex + 16, + 17, + 18, + 25 and + 26 in place of the coefficient bits.
            if (txt_byHallSvMd == 1)
            {
                m_byEfuseArr[nIndex + 15] = (byte)((txt_byHallLowSpdEn << 4) + ((txt_byHallLowSpdHys & 7) << 1) + txt_rdsPU);
                m_byEfuseArr[nIndex + 16] = (byte)(((txt_byHallLA125 & 15) << 4) + (txt_byHallLA0 & 15));
                m_byEfuseArr[nIndex + 17] = (byte)(((txt_byHallLA375 & 15) << 4) + (txt_byHallLA250 & 15));

            }
            else
            {
                if (txt_MfpEn == 0)
                {
                    // Both byMfpEn branches pack the same layout; byMfpEn mattered only in how the
                    // coefficients were computed. This byte takes Rs bits 8–10 in bits 5–7, the
                    // next takes Rs2 bits 6–9 and Rs bits 11–14, and the third takes Ek3 bits 6–8
                    // and Rs2 bits 10–14.
                    m_byEfuseArr[nIndex + 15] = (byte)((((txt_Rs_val >> 8) & 0x7) << 5) + (txt_byHallLowSpdEn << 4) + ((txt_byHallLowSpdHys & 7) << 1) + txt_rdsPU);
                    m_byEfuseArr[nIndex + 16] = (byte)((((txt_Rs2_val >> 6) & 0x0F) << 4) + ((txt_Rs_val >> 11) & 0x0F));
                    m_byEfuseArr[nIndex + 17] = (byte)((((txt_Ek3Val >> 6) & 0x7) << 5) + ((txt_Rs2_val >> 10) & 0x1F));
                }
                else
                {
                    m_byEfuseArr[nIndex + 15] = (byte)((((txt_Rs_val >> 8) & 0x7) << 5) + (txt_byHallLowSpdEn << 4) + ((txt_byHallLowSpdHys & 7) << 1) + txt_rdsPU);
                    m_byEfuseArr[nIndex + 16] = (byte)((((txt_Rs2_val >> 6) & 0x0F) << 4) + ((txt_Rs_val >> 11) & 0x0F));
                    m_byEfuseArr[nIndex + 17] = (byte)((((txt_Ek3Val >> 6) & 0x7) << 5) + ((txt_Rs2_val >> 10) & 0x1F));

                }

            }

            float txt_fKp = m_sMotorParamCfg.m_sRunCfg.fDqKp;

            // Kp is passed with 12 and compressed into a five-bit code. Up to 64 gives 0, below
            // 1024 gives bits 6–9, exactly 1024 gives 16, below 16384 gives 16 plus bits 10–13,
            // and anything larger gives 31. So 640 gives 10 and 5120 gives 21; 1024 has its own
            // case because the fourth rule would give 17.
            uint txt_qKpVal = GetQFamatVal(txt_fKp, 12);


            byte txt_qKpVal_Byte = 0;
            if (txt_qKpVal <= 64)
            {
                txt_qKpVal_Byte = 0;
            }
            else if (txt_qKpVal < 1024)
            {
                txt_qKpVal_Byte = (byte)((txt_qKpVal >> 6) & 0x0F);
            }
            else if (txt_qKpVal == 1024)
            {
                txt_qKpVal_Byte = 16;
            }
            else if (txt_qKpVal < 16384)
            {
                txt_qKpVal_Byte = (byte)(16 + ((txt_qKpVal >> 10) & 0x0F));
            }
            else
            {
                txt_qKpVal_Byte = 31;
            }




            float txt_fKi = m_sMotorParamCfg.m_sRunCfg.fDqKi;
            // Ki is passed with 15 and coded in steps of eight codes. Up to 1 gives 0, below 16
            // gives bits 1–3, below 128 gives 8 plus bits 4–6, below 1024 gives 16 plus bits 7–9,
            // below 8192 gives 24 plus bits 10–12, and anything else gives 31. For example, 300
            // gives 16 + (300 >> 7) = 18.
            uint txt_qKiVal = GetQFamatVal(txt_fKi, 15);


            byte txt_qKiVal_Byte = 0;
            if (txt_qKiVal <= 1)
            {
                txt_qKiVal_Byte = 0;
            }
            else if (txt_qKiVal < 16)
            {
                txt_qKiVal_Byte = (byte)((txt_qKiVal >> 1) & 0x07);
            }
            else if (txt_qKiVal < 128)
            {
                txt_qKiVal_Byte = (byte)(8 + ((txt_qKiVal >> 4) & 0x07));
            }
            else if (txt_qKiVal < 1024)
            {
                txt_qKiVal_Byte = (byte)(16 + ((txt_qKiVal >> 7) & 0x07));
            }
            else if (txt_qKiVal < 8192)
            {
                txt_qKiVal_Byte = (byte)(24 + ((txt_qKiVal >> 10) & 0x07));
            }
            else
            {
                txt_qKiVal_Byte = 31;
            }


            byte txt_HallLimSel = m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel;

            byte txt_HallRvs1sel = m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1;

            byte txt_byHallLA500 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500;



            // Kp code bits 0–1 sit at the top. The rest holds the LA500 entry in Hall lead-angle
            // mode, or Ek3 bits 9–14 otherwise.
            if (txt_byHallSvMd == 1)
            {
                m_byEfuseArr[nIndex + 18] = (byte)(((txt_qKpVal_Byte & 3) << 6) + (txt_byHallLA500 & 15));
            }
            else
            {
                m_byEfuseArr[nIndex + 18] = (byte)(((txt_qKpVal_Byte & 3) << 6) + ((txt_Ek3Val >> 9) & 0x3F));
            }
            // The whole five-bit Ki code fills bits 3–7, and Kp code bits 2–4 fill bits 0–2.
            m_byEfuseArr[nIndex + 19] = (byte)(((txt_qKiVal_Byte & 31) << 3) + ((txt_qKpVal_Byte >> 2) & 0x7));

            float txt_fWKp = m_sMotorParamCfg.m_sRunCfg.fWKp;
            // The speed-loop gains fWKp and fWKi go through exactly the same arguments and code
            // ranges as Kp and Ki above. So 640 again gives 10 and 300 gives 18.
            uint txt_wKpVal = GetQFamatVal(txt_fWKp, 12);

            byte txt_wKpVal_Byte = 0;

            float txt_fWki = m_sMotorParamCfg.m_sRunCfg.fWKi;
            uint txt_wKiVal = GetQFamatVal(txt_fWki, 15);
            byte txt_wKiVal_Byte = 0;

            if (txt_wKpVal <= 64)
            {
                txt_wKpVal_Byte = 0;
            }
            else if (txt_wKpVal < 1024)
            {
                txt_wKpVal_Byte = (byte)((txt_wKpVal >> 6) & 0x0F);
            }
            else if (txt_wKpVal == 1024)
            {
                txt_wKpVal_Byte = 16;
            }
            else if (txt_wKpVal < 16384)
            {
                txt_wKpVal_Byte = (byte)(16 + ((txt_wKpVal >> 10) & 0x0F));
            }
            else
            {
                txt_wKpVal_Byte = 31;
            }

            if (txt_wKiVal <= 1)
            {
                txt_wKiVal_Byte = 0;
            }
            else if (txt_wKiVal < 16)
            {
                txt_wKiVal_Byte = (byte)((txt_wKiVal >> 1) & 0x07);
            }
            else if (txt_wKiVal < 128)
            {
                txt_wKiVal_Byte = (byte)(8 + ((txt_wKiVal >> 4) & 0x07));
            }
            else if (txt_wKiVal < 1024)
            {
                txt_wKiVal_Byte = (byte)(16 + ((txt_wKiVal >> 7) & 0x07));
            }
            else if (txt_wKiVal < 8192)
            {
                txt_wKiVal_Byte = (byte)(24 + ((txt_wKiVal >> 10) & 0x07));
            }
            else
            {
                txt_wKiVal_Byte = 31;
            }


            // Speed Ki code bits 0–2 sit above the five-bit speed Kp code; Ki bits 3–4 land in
            // bits 0–1 of the next byte.
            m_byEfuseArr[nIndex + 20] = (byte)(((txt_wKiVal_Byte & 7) << 5) + (txt_wKpVal_Byte & 31));
            byte txt_TBlock = m_sMotorParamCfg.m_sRunCfg.byTBlock;

            byte txt_byGliBlkEn = m_sMotorParamCfg.m_sRunCfg.byGliBlkEn;
            byte txt_byLowSpdEn = m_sMotorParamCfg.m_sRunCfg.byLowSpdEn;

            byte txt_byPwmFltEn = m_sMotorParamCfg.m_sRunCfg.byPwmFltEn;

            byte txt_byItripSrc = m_sMotorParamCfg.m_sRunCfg.byItripSrc;

            //文件读取对8101而言就是直接ram写入不需要考虑EXE版和8101原性
            m_byEfuseArr[nIndex + 21] = (byte)((txt_byItripSrc << 7) + (txt_byPwmFltEn << 6) + (txt_byLowSpdEn << 5) + (txt_byGliBlkEn << 4) + ((txt_TBlock & 3) << 2) + ((txt_wKiVal_Byte >> 3) & 3));

            // The speed limit is kept below the speed base and expressed in 256ths of it. Base
            // 3000 with limit 1500 gives 128, and a limit of 3000 or more becomes 2999, which
            // gives 255.
            uint txt_LimitSpeed = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed;
            if (txt_LimitSpeed >= (uint)txt_mSpeedBase)
                txt_LimitSpeed = (uint)(txt_mSpeedBase - 1);
            byte txt_LimitSpeedVal = (byte)(256.0 * (float)((float)txt_LimitSpeed / txt_mSpeedBase));
            m_byEfuseArr[nIndex + 22] = txt_LimitSpeedVal;
            float txt_fAtoBw = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw;
            // 43751.0738281250 × fAtoBw / wFreqBase, truncated to uint; a bandwidth of 100 with
            // wFreqBase 200 gives 21875.
            uint txt_AtoBwVal = (uint)(43751.0738281250 * txt_fAtoBw / txt_wFreqBase);
            byte txt_AtoBwByte = 0;
            // Compressed into one byte: bits 6–7 pick a shift of 0, 3, 6 or 9, and bits 0–5 hold
            // the shifted value. So 21875 becomes 0xC0 + (21875 >> 9) = 0xEA; zero becomes 1, and
            // 0x8000 or more becomes 0xFF. The ATO Km and both EBW values use the same encoding.
            if (txt_AtoBwVal < 0x01)
            {
                txt_AtoBwByte = 0x01;
            }
            else if (txt_AtoBwVal < 0x40)
            {
                txt_AtoBwByte = (byte)((txt_AtoBwVal) & 0x3F);
            }
            else if (txt_AtoBwVal < 0x200)
            {
                txt_AtoBwByte = (byte)(0x40 + ((txt_AtoBwVal >> 3) & 0x3F));
            }

            else if (txt_AtoBwVal < 0x1000)
            {
                txt_AtoBwByte = (byte)(0x80 + ((txt_AtoBwVal >> 6) & 0x3F));
            }
            else if (txt_AtoBwVal < 0x8000)
            {
                txt_AtoBwByte = (byte)(0xC0 + ((txt_AtoBwVal >> 9) & 0x3F));
            }
            else
            {
                txt_AtoBwByte = (byte)(0xFF);
            }

            // cst_2PI × bandwidth² × Ts / wFreqBase is passed with 15 before the same byte
            // encoding.
            float txt_AtoLKm = cst_2PI * txt_fAtoBw * txt_fAtoBw * txt_Ts / txt_wFreqBase;
            uint txt_AtoLKmVal = (uint)(GetQFamatVal(txt_AtoLKm, 15));
            byte txt_AtoLKm_Byte = 0;
            if (txt_AtoLKmVal < 0x01)
            {
                txt_AtoLKm_Byte = 0x01;
            }
            else if (txt_AtoLKmVal < 0x40)
            {
                txt_AtoLKm_Byte = (byte)((txt_AtoLKmVal) & 0x3F);
            }
            else if (txt_AtoLKmVal < 0x200)
            {
                txt_AtoLKm_Byte = (byte)(0x40 + ((txt_AtoLKmVal >> 3) & 0x3F));
            }

            else if (txt_AtoLKmVal < 0x1000)
            {
                txt_AtoLKm_Byte = (byte)(0x80 + ((txt_AtoLKmVal >> 6) & 0x3F));
            }
            else if (txt_AtoLKmVal < 0x8000)
            {
                txt_AtoLKm_Byte = (byte)(0xC0 + ((txt_AtoLKmVal >> 9) & 0x3F));
            }
            else
            {
                txt_AtoLKm_Byte = (byte)(0xFF);
            }

            m_byEfuseArr[nIndex + 23] = txt_AtoBwByte;
            m_byEfuseArr[nIndex + 24] = txt_AtoLKm_Byte;

            byte txt_EBw_Byte = 0;
            byte txt_EBwKm_Byte = 0;
            ushort txt_EBw = m_sMotorParamCfg.m_sFocParamCfg.wEbw;

            // EBW multiplies wEbw by 10.68141450881958 and fDianGan, subtracts fDianZu and applies
            // the txt_fHwAmpOut / txt_fHwLgch ratio. The Km term uses (cst_2PI × wEbw)² × fDianGan
            // × Ts with the same ratio, and both are passed with 11.
            float txt_fEBw = (float)((10.68141450881958 * txt_EBw * txt_SvBaseRs - txt_SvBaseRvr) * txt_fHwAmpOut / txt_fHwLgch);
            uint txt_EbwVal = (uint)GetQFamatVal(txt_fEBw, 11);

            float txt_fEBwKm = (float)(cst_2PI * txt_EBw * cst_2PI * txt_EBw * txt_SvBaseRs * txt_Ts * txt_fHwAmpOut / txt_fHwLgch);
            uint txt_EbwKmVal = (uint)GetQFamatVal(txt_fEBwKm, 11);
            if (txt_EbwVal < 0x01)
            {
                txt_EBw_Byte = 0x01;
            }
            else if (txt_EbwVal < 0x40)
            {
                txt_EBw_Byte = (byte)((txt_EbwVal) & 0x3F);
            }
            else if (txt_EbwVal < 0x200)
            {
                txt_EBw_Byte = (byte)(0x40 + ((txt_EbwVal >> 3) & 0x3F));
            }

            else if (txt_EbwVal < 0x1000)
            {
                txt_EBw_Byte = (byte)(0x80 + ((txt_EbwVal >> 6) & 0x3F));
            }
            else if (txt_EbwVal < 0x8000)
            {
                txt_EBw_Byte = (byte)(0xC0 + ((txt_EbwVal >> 9) & 0x3F));
            }
            else
            {
                txt_EBw_Byte = (byte)(0xFF);
            }
            if (txt_EbwKmVal < 0x01)
            {
                txt_EBwKm_Byte = 0x01;
            }
            else if (txt_EbwKmVal < 0x40)
            {
                txt_EBwKm_Byte = (byte)((txt_EbwKmVal) & 0x3F);
            }
            else if (txt_EbwKmVal < 0x200)
            {
                txt_EBwKm_Byte = (byte)(0x40 + ((txt_EbwKmVal >> 3) & 0x3F));
            }

            else if (txt_EbwKmVal < 0x1000)
            {
                txt_EBwKm_Byte = (byte)(0x80 + ((txt_EbwKmVal >> 6) & 0x3F));
            }
            else if (txt_EbwKmVal < 0x8000)
            {
                txt_EBwKm_Byte = (byte)(0xC0 + ((txt_EbwKmVal >> 9) & 0x3F));
            }
            else
            {
                txt_EBwKm_Byte = (byte)(0xFF);
            }

            byte txt_byHallLA625 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625;
            byte txt_byHallLA750 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750;
            byte txt_byHallLA875 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875;
            byte txt_byHallLA999 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999;

            // In Hall lead-angle mode these two bytes carry LA625 to LA999. Without MFP they carry
            // the encoded EBW and EBW Km; with MFP they carry the low byte of Rs, then Ek3 bits
            // 1–2 over Rs2 bits 0–5.
            if (txt_byHallSvMd == 1)
            {
                m_byEfuseArr[nIndex + 25] = (byte)(((txt_byHallLA750 & 15) << 4) + (txt_byHallLA625 & 15));
                m_byEfuseArr[nIndex + 26] = (byte)(((txt_byHallLA999 & 15) << 4) + (txt_byHallLA875 & 15));

            }
            else
            {
                if (txt_MfpEn == 0)
                {
                    m_byEfuseArr[nIndex + 25] = txt_EBw_Byte;
                    m_byEfuseArr[nIndex + 26] = txt_EBwKm_Byte;
                }
                else
                {
                    m_byEfuseArr[nIndex + 25] = (byte)(txt_Rs_val & 0xFF);
                    m_byEfuseArr[nIndex + 26] = (byte)((((txt_Ek3Val >> 1) & 3) << 6) + (txt_Rs2_val & 0x3F));

                }
            }
            byte txt_X_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
            byte txt_X_Max = m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max;
            byte txt_XON0 = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
            uint txt_dwMinSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed;
            uint txt_dwMaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed;
            float txt_fMinCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            var txt_iMinCurrnet = GetIValue(txt_fMinCurrent);

            float txt_fMaxCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            uint txt_iMaxCurrent = GetIValue(txt_fMaxCurrent);
            float txt_fMinPower = 0;
            float txt_fMaxPower = 0;
            float txt_W = 0;
            float txt_Vbus = 0;
            float txt_fQ = 0;
            ushort txt_wQ = 0;
            ushort txt_wPowerExpVal;
            float txt_fPowerExpVal = 0;
            // Power mode (byControlMode 3) derives its full scale from the hardware. Vbus =
            // reference × fRV and W = txt_fHwAmpOut × 2 × Vbus; W / fMaxPower, truncated to
            // ushort, goes to GetPowerExponent, and W divided by that result becomes the divisor
            // for both power targets.
            if (txt_byControlMode == 3)
            {
                txt_fMinPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
                txt_fMaxPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
                txt_Vbus = (float)(txt_fAdcVerf * txtMotor_fRV);

                txt_W = (float)(txt_fHwAmpOut * 2 * txt_Vbus);
                txt_fQ = txt_W / txt_fMaxPower;
                txt_wQ = (ushort)txt_fQ;
                txt_wPowerExpVal = GetPowerExponent(txt_wQ);
                txt_fPowerExpVal = (float)txt_W / txt_wPowerExpVal;

            }
            byte txt_pwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            byte txt_Y_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;
            byte txt_Y_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            byte txt_Y_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            byte txt_Y_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;


            // Bits 0–4 of byX_ON sit above three single-bit flags. X_ON bits 5–6 go into the next
            // byte only when bySpdCtrlMd is not 3.
            m_byEfuseArr[nIndex + 27] = (byte)(((txt_X_ON & 31) << 3) + (txt_pwmX98En << 2) + (txtIpd_byRvsAlignEn << 1) + txt_byRvsCutSel);
            ushort txt_DutyMax = 0;
            ushort txt_DutyMin = 0;

            // DutyMax is capped at 4095 (12 bits) and DutyMin at 2047 (11 bits). Their source
            // depends on byControlMode: voltage percentages for 0, current for 1, speed for 2 and
            // power for 3; any other mode leaves both at 0.
            if (txt_byControlMode == 0)
            {
                float txt_Udig98 = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol;

                float txt_Udig02 = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol;

                if (txt_Udig98 > 0)
                {

                    // A percentage maps onto 4096 steps minus one: 98 gives 0.98 × 4096 − 1 =
                    // 4013.08, truncated to 4013. Very small positive percentages truncate to 0.
                    txt_DutyMax = (ushort)((txt_Udig98 / 100.0) * 4096 - 1);

                    if (txt_DutyMax > 4095)
                        txt_DutyMax = 4095;
                }
                else
                    txt_DutyMax = 0;

                if (txt_Udig02 > 0)
                {
                    // For example, 2 gives 80.92, truncated to 80; the cap of 2047 limits the
                    // minimum to half scale.
                    txt_DutyMin = (ushort)((txt_Udig02 / 100.0) * 2048 * 2 - 1);
                    if (txt_DutyMin > 2047)
                        txt_DutyMin = 2047;
                }
                else
                    txt_DutyMin = 0;
            }
            else if (txt_byControlMode == 2 || txt_byControlMode == 3)
            {
                if (txt_byControlMode == 2)
                {
                    // Speeds are fractions of the speed base in 4095 steps, so base 3000 with 1500
                    // gives 2047.
                    txt_DutyMax = (ushort)(4095 * ((float)txt_dwMaxSpeed / txt_mSpeedBase));
                    if (txt_DutyMax > 4095)
                    {
                        txt_DutyMax = 4095;
                    }
                    txt_DutyMin = (ushort)(4095 * ((float)txt_dwMinSpeed / txt_mSpeedBase));
                    if (txt_DutyMin > 2047)
                    {
                        txt_DutyMin = 2047;
                    }
                }
                else
                {
                    // Power targets use the W / exponent value from the power-mode block as full
                    // scale.
                    txt_DutyMax = (ushort)(4095 * (txt_fMaxPower / txt_fPowerExpVal));
                    if (txt_DutyMax > 4095)
                    {
                        txt_DutyMax = 4095;
                    }
                    txt_DutyMin = (ushort)(4095 * (txt_fMinPower / txt_fPowerExpVal));
                    if (txt_DutyMin > 2047)
                    {
                        txt_DutyMin = 2047;
                    }
                }
                byte txt_StartClk = m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                byte txt_CurveCLK = 10;
            }
            else if (txt_byControlMode == 1)
            {
                // Currents are measured against 0x4000, so a GetIValue result of 0x2000 gives
                // 2047.
                txt_DutyMax = (ushort)(4095 * (txt_iMaxCurrent / (float)0x4000));
                if (txt_DutyMax > 4095)
                {
                    txt_DutyMax = 4095;
                }
                txt_DutyMin = (ushort)(4095 * (txt_iMinCurrnet / (float)0x4000));
                if (txt_DutyMin > 2047)
                {
                    txt_DutyMin = 2047;
                }
            }


            // In speed-control mode 3 this byte carries only byStartClk in bits 6–7. Otherwise it
            // holds byX_Max bits 0–5 and byX_ON bits 5–6.
            if (txt_byOther_bySpdCtrlMd == 3)
            {
                byte txt_StartClk = m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                m_byEfuseArr[nIndex + 28] = (byte)((txt_StartClk & 0x3) << 6);

            }
            else
            {
                m_byEfuseArr[nIndex + 28] = (byte)(((txt_X_Max & 0x3f) << 2) + ((txt_X_ON >> 5) & 3));

            }

            // The duty fields span three bytes: DutyMin bits 0–6 with byX_Max bit 6, then DutyMax
            // bits 0–3 over DutyMin bits 7–10, then DutyMax bits 4–11. DutyMax 4013 (0xFAD) with
            // DutyMin 80 (0x50) gives 0xA0, 0xD0 and 0xFA before byX_Max is added.
            m_byEfuseArr[nIndex + 29] = (byte)((((txt_DutyMin) & 0x7f) << 1) + ((txt_X_Max >> 6) & 1));

            m_byEfuseArr[nIndex + 30] = (byte)((((txt_DutyMax) & 0xf) << 4) + ((txt_DutyMin >> 7) & 0xf));
            m_byEfuseArr[nIndex + 31] = (byte)((txt_DutyMax >> 4) & 0xff);
            byte txt_McOffSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel;

            byte txt_LcpDa = m_paramClass.LcpDa;
            // The configured byLcpDa replaces the value just taken from m_paramClass. Its six bits
            // are scattered: bit 0 goes into bit 5 here, bit 1 into bit 7 of nIndex + 40, bits 2–4
            // into nIndex + 48, and bit 5 into nIndex + 49.
            txt_LcpDa = m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa;
            byte txt_OvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            m_byEfuseArr[nIndex + 32] = (byte)(((txt_McOffSel & 3) << 6) + ((txt_LcpDa & 0x1) << 5) + (txt_OvpThr & 0x1F));

            byte txt_IdleTime = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime;

            byte txt_Dead_Timer = GetDtSelByValue(m_sMotorParamCfg.m_sFocParamCfg.fDTSEL);



            // byPwrAmpSel is overwritten with m_byPowerSel before being read, so the configuration
            // ends up holding m_byPowerSel. Only its low three bits are packed.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel = m_byPowerSel;
            byte txt_PowerAmp_Sel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel;
            m_byEfuseArr[nIndex + 33] = (byte)(((txt_IdleTime & 3) << 6) + ((txt_Dead_Timer & 7) << 3) + (txt_PowerAmp_Sel & 7));
            byte txt_I_TripEn = m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn;
            byte txt_LimitI_Trip = m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip;
            // byMfpEn bit 0 is recorded in bit 6, beside the I-trip enable and the six-bit trip
            // limit.
            m_byEfuseArr[nIndex + 34] = (byte)((txt_I_TripEn << 7) + ((txt_MfpEn & 1) << 6) + (txt_LimitI_Trip & 0x3F));
            byte txt_IsdFlt_Sel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel;
            byte txt_I_TripRe = m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe;
            byte txt_RSD230 = m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            m_byEfuseArr[nIndex + 35] = (byte)((txt_byTSMIN << 4) + ((txt_IsdFlt_Sel & 3) << 2) + ((txt_I_TripRe & 1) << 1) + (txt_RSD230 & 1));
            byte txt_byKsiLde = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE;
            byte Uvp_Thr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;

            // The top three bits hold byKSILDE without MFP and Ek3 bits 3–5 with MFP; byUvpThr
            // fills the low five bits in both cases.
            if (txt_MfpEn == 0)
                m_byEfuseArr[nIndex + 36] = (byte)((txt_byKsiLde << 5) + (Uvp_Thr & 0x1F));
            else
                m_byEfuseArr[nIndex + 36] = (byte)((((txt_Ek3Val >> 3) & 7) << 5) + (Uvp_Thr & 0x1F));
            byte Pwr_Flt_Sel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel;
            // nIndex + 37 always keeps the three-bit byHallMd in bits 0–2, and nIndex + 38 always
            // starts with byPwrFltSel in bits 6–7. With byHallMd 0, byRpdAlignEn 2 or 3 stores
            // RPD10 and RPD11 flags, 4 stores two bits of RPD21, and other values store
            // byAlignTime bits 0–1. Values 2–4 put byRPD123_2 into nIndex + 38, where other values
            // put byAlignDuty and byAlignTime bits 2–3.
            if ((txt_byHallMd & 0x07) == 0)
            {
                if ((txtFrc_byRpdAlignEn == 2) || (txtFrc_byRpdAlignEn == 3))
                {
                    byte txt_RpdSel205 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
                    byte txt_RVSU = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;

                    m_byEfuseArr[nIndex + 37] = (byte)(((txt_RpdSel205 & 1) << 7) + ((txt_RVSU & 1) << 6) + ((txtFrc_byRpdAlignEn & 7) << 3)
                        + (txt_byHallMd & 7));
                }
                else if (txtFrc_byRpdAlignEn == 4)
                {
                    byte txt_RVSW = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;
                    m_byEfuseArr[nIndex + 37] = (byte)(((txt_RVSW & 3) << 6) + ((txtFrc_byRpdAlignEn & 7) << 3)
        + (txt_byHallMd & 7));
                }
                else
                {
                    m_byEfuseArr[nIndex + 37] = (byte)(((txtIpd_byAlignTime & 3) << 6) + ((txtFrc_byRpdAlignEn & 7) << 3)
        + (txt_byHallMd & 7));
                }

                if (txtFrc_byRpdAlignEn == 2 || txtFrc_byRpdAlignEn == 3 || txtFrc_byRpdAlignEn == 4)
                {
                    byte txt_Rpd = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2;
                    m_byEfuseArr[nIndex + 38] = (byte)((Pwr_Flt_Sel << 6) + (txt_Rpd & 0x3F));
                }
                else
                {
                    m_byEfuseArr[nIndex + 38] = (byte)((Pwr_Flt_Sel << 6) + ((txtIpd_byAlignDuty & 0xF) << 2) + ((txtIpd_byAlignTime >> 2) & 3));
                }
            }
            else
            {
                // With a nonzero byHallMd, the two bytes hold the Hall commutation mode, three
                // per-sensor reverse flags, and the start, switch, calculation and SV mode
                // settings.
                byte Hall_ComMd = m_sMotorParamCfg.m_sHallParamCfg.byHallComMd;
                byte Hall2_RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn;
                byte Hall1_RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn;
                byte Hall0_RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn;
                m_byEfuseArr[nIndex + 37] = (byte)(((Hall_ComMd & 3) << 6) + ((Hall2_RevEn & 1) << 5) + ((Hall1_RevEn & 1) << 4) + ((Hall0_RevEn & 1) << 3)
                      + (txt_byHallMd & 7));

                byte Hall_StaOp = m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp;
                byte Hall_SwiMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd;
                byte Hall_CalMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd;
                byte Hall_SvMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;

                m_byEfuseArr[nIndex + 38] = (byte)((Pwr_Flt_Sel << 6) + ((Hall_StaOp & 1) << 5) + ((Hall_SwiMd & 7) << 2) + ((Hall_CalMd & 1) << 1) +
                                                   (Hall_SvMd & 1));
            }
            float txt_fLdKf = m_sMotorParamCfg.m_eSpecialRegCfg.byFocLdVoltKp;
            float txt_fLqKf = m_sMotorParamCfg.m_eSpecialRegCfg.byFocLqVoltKp;
            float txt_fFluxKf = m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp;
            // txt_wLqKf and txt_wEcomp share the factor speed base × cst_2PI × txt_fHwAmpOut / (60
            // × txt_fHwLgch), times fDianGan, the respective Lq or Ld voltage Kp and 256,
            // truncated to ushort. txt_wFlux_Kf rescales the already truncated txt_wLqKf by
            // fFanDianDongShi × speed base × cst_2PI / (60000 × txt_fHwLgch).
            ushort txt_wLqKf = (ushort)(txt_SvBaseRs * txt_fLqKf * (txt_mSpeedBase * cst_2PI * txt_fHwAmpOut / (60.0 * txt_fHwLgch)) * 256);


            float txt_fKf_Ecomp = txt_SvBaseRs;
            ushort txt_wEcomp = (ushort)(txt_fKf_Ecomp * txt_fLdKf * (txt_mSpeedBase * cst_2PI * txt_fHwAmpOut / (60.0 * txt_fHwLgch)) * 256);
            ushort txt_wFlux_Kf = (ushort)(txt_wLqKf * (txt_FanDianDongShi * txt_mSpeedBase * cst_2PI / (60000.0 * txt_fHwLgch)));
            byte txt_byKffp_ld_MSB;
            byte txt_byKffp_lq_MSB;
            byte txt_byKffp_flux;
            // Each feed-forward value is compressed to a five-bit code. Up to 240 it is bits 4–7
            // (0–15), above 3840 it is 31, and otherwise it is 16 plus bits 8–11. So 160 gives 10
            // and 1000 (0x3E8) gives 19.
            if (txt_wEcomp <= 240)
            {
                txt_byKffp_ld_MSB = (byte)(((txt_wEcomp & 0x0f0) >> 4));
            }
            else if (txt_wEcomp > 3840)
            {
                txt_byKffp_ld_MSB = (byte)0x1F;
            }
            else
            {
                txt_byKffp_ld_MSB = (byte)((((txt_wEcomp & 0x0f00) >> 8)) + 16);
            }
            if (txt_wLqKf <= 240)
            {
                txt_byKffp_lq_MSB = (byte)(((txt_wLqKf & 0x0f0) >> 4));
            }
            else if (txt_wLqKf > 3840)
            {
                txt_byKffp_lq_MSB = (byte)0x1F;
            }
            else
            {
                txt_byKffp_lq_MSB = (byte)((((txt_wLqKf & 0x0f00) >> 8)) + 16);
            }
            // The flux code is txt_wFlux_Kf shifted right seven bits; only its low five bits are
            // packed.
            txt_byKffp_flux = (byte)(txt_wFlux_Kf >> 7);
            // In Hall lead-angle mode these bytes hold the five-bit byHaTi split 3 + 2, byHaDu and
            // the alignment speed. Otherwise they hold lq code bits 0–2 over the ld code, then the
            // flux code and lq code bits 3–4. Bit 7 of nIndex + 40 is byLcpDa bit 1 in both
            // layouts.
            if (txt_byHallSvMd == 1)
            {
                byte txt_HaDu = m_sMotorParamCfg.m_sHallParamCfg.byHaDu;
                byte txt_HaTi = m_sMotorParamCfg.m_sHallParamCfg.byHaTi;
                byte txt_HallAlignSpeed = m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed;

                m_byEfuseArr[nIndex + 39] = (byte)(((txt_HaTi & 7) << 5) + (txt_HaDu & 31));
                m_byEfuseArr[nIndex + 40] = (byte)((((txt_LcpDa >> 1) & 1) << 7) + ((txt_HallAlignSpeed & 31) << 2) + ((txt_HaTi >> 3) & 3));
            }
            else
            {
                m_byEfuseArr[nIndex + 39] = (byte)(((txt_byKffp_lq_MSB & 7) << 5) + (txt_byKffp_ld_MSB & 31));
                m_byEfuseArr[nIndex + 40] = (byte)((((txt_LcpDa >> 1) & 1) << 7) + ((txt_byKffp_flux & 31) << 2) + ((txt_byKffp_lq_MSB >> 3) & 3));
            }


            // Each speed-blank word is truncated to its low byte, so 300 would pack as 44.
            m_byEfuseArr[nIndex + 41] = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0;
            m_byEfuseArr[nIndex + 42] = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1;
            m_byEfuseArr[nIndex + 43] = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2;
            byte txt_byTheCompSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel;
            byte txt_bySpeedBlank = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid;
            // Only the low four bits of byTheCompSel and of the truncated wSpdBlkWid are packed.
            m_byEfuseArr[nIndex + 44] = (byte)(((txt_byTheCompSel & 0x0F) << 4) + (txt_bySpeedBlank & 0x0F));
            // byCmp0ModSel carries two fields: bits 0–1 move to bits 6–7 and bits 2–3 move to bits
            // 4–5. So 0b0110 becomes 0x80 + 0x10 before the hysteresis and clock bits are added.
            byte txt_byCmp0ModSel = (byte)(m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel & 0x3);
            byte txt_byCmpSel = (byte)((m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel & 0xC) >> 2);
            byte txt_byCmp0Hys = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys;
            byte txt_byCmp0CkSel = m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel;
            m_byEfuseArr[nIndex + 45] = (byte)(((txt_byCmp0ModSel & 3) << 6) + ((txt_byCmpSel & 3) << 4) + ((txt_byCmp0Hys & 3) << 2) + (txt_byCmp0CkSel & 3));
            // nIndex + 46, + 50 and + 51 take several fields from m_paramClass rather than
            // m_sMotorParamCfg. Those fields are shifted without masks, so each must fit its slot.
            byte txt_LowSpdSel = m_paramClass.LowSpdSel;
            m_byEfuseArr[nIndex + 46] = (byte)((txt_LowSpdSel << 6) + (m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa & 0x3f));
            byte ByAmpSingle = m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle;
            byte txt_ByAmpFs = m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs;
            byte txt_byOcpMod = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod;
            m_byEfuseArr[nIndex + 47] = (byte)(((ByAmpSingle & 1) << 7) + ((txt_ByAmpFs & 1) << 6) + ((txt_byOvpDisable & 1) << 5) + ((txt_byOcpDisable & 1) << 4) + ((txtOcpSel & 3) << 2) + (txt_byOcpMod & 3));
            byte txt_EtcEn = m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn;
            byte txt_OuvpThr = m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr;
            byte txt_StallTstEn = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn;
            byte txt_byDirInv = m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv;
            byte txt_DirEn0 = m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0;
            m_byEfuseArr[nIndex + 48] = (byte)((txt_EtcEn << 7) + ((txt_OuvpThr & 1) << 6) + (((txt_LcpDa >> 4) & 1) << 5) + (((txt_LcpDa >> 3) & 1) << 4) + ((txt_StallTstEn & 1) << 3) + ((txt_byDirInv & 1) << 2) + (((txt_LcpDa >> 2) & 1) << 1) + (txt_DirEn0 & 1));
            byte txt_byUdcUqEn = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn;
            byte txt_byLimitSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel;
            byte txt_ByOtpAdj = m_sMotorParamCfg.m_sProtectCfg.byOtpAdj;
            byte txt_ByLtpAdj = m_sMotorParamCfg.m_sProtectCfg.byLtpAdj;
            m_byEfuseArr[nIndex + 49] = (byte)((((txt_LcpDa >> 5) & 1) << 7) + ((txt_byUdcUqEn & 1) << 6) + ((txt_byLimitSel & 3) << 4) + ((txt_ByOtpAdj & 3) << 2) + (txt_ByLtpAdj & 3));
            byte txt_VspDivSel = m_sMotorParamCfg.m_eSpecialRegCfg.byVspDivSel;
            byte txt_byUvloSel = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloSel;
            byte txt_LtpHysPd = m_sMotorParamCfg.m_eSpecialRegCfg.byLtpHysPd;
            byte txt_LcpHys = m_sMotorParamCfg.m_eSpecialRegCfg.byLcpHys;
            byte txt_FgMod = m_paramClass.FgMod;
            byte txt_FgPu = m_paramClass.FgPu;

            // byVRefSel here is the same setting that chose the ADC reference voltage at the
            // start; only its low two bits are packed.
            m_byEfuseArr[nIndex + 50] = (byte)((txt_VspDivSel << 7) + (txt_byUvloSel << 6) + (txt_LtpHysPd << 5) + (txt_LcpHys << 4) + (txt_FgMod << 3) + (txt_FgPu << 2) + (txt_byVRefSel & 3));
            byte txt_ChargeSel = m_paramClass.ChargeSel;
            byte txt_LcpSel = m_paramClass.LcpSel;
            byte txt_ThecompMd = m_paramClass.ThecompMd;
            byte txt_LtpSel = m_paramClass.LtpSel;
            byte txt_OtpDis = m_paramClass.OtpDis;

            m_byEfuseArr[nIndex + 51] = (byte)((txt_ChargeSel << 6) + (txt_LcpSel << 4) + (txt_ThecompMd << 3) + (txt_LtpSel << 1) + (txt_OtpDis & 1));

            // These two configuration bytes are copied into the array unchanged.
            m_byEfuseArr[nIndex + 52] = m_sMotorParamCfg.m_sExtendCfg.byAddr_BC;
            m_byEfuseArr[nIndex + 53] = m_sMotorParamCfg.m_sExtendCfg.byAddr_BD;

            byte txtDebug_byUpChinle = 0;
            byte txtDebug_byOscPd = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            byte txtDebug_byMotor = m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            byte txtDebug_byTestMode = m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode;
            byte txtDebug_byOpenMode = m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd;
            byte txtDebug_byDbgEn = 1;                     //调试模式是否启用
            var txt_ByIsdDirRev = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev;
            // byDbgMd takes bits 6–7, byIsdDirRev bit 5, byPwmEn bit 4, byTestMode bit 3 and
            // byMotorDir bit 1. Bit 0 is always 1 and bit 2 always 0.
            m_byEfuseArr[nIndex + 54] = (byte)(((txtDebug_byOpenMode & 3) << 6) + ((txt_ByIsdDirRev & 1) << 5) + ((txtDebug_byMotor & 1) << 4) + ((txtDebug_byTestMode & 1) << 3)
                + ((txtDebug_byUpChinle & 1) << 2) + ((txtDebug_byOscPd & 1) << 1) + (txtDebug_byDbgEn & 1));
            byte txt_byFDS0 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;

            byte txt_byFDS1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;

            // byFDS1 takes the high nibble and byFDS0 the low nibble, each masked to four bits.
            byte txt_byFDS = (byte)(((txt_byFDS1 & 15) << 4) + (txt_byFDS0 & 15));
            m_byEfuseArr[nIndex + 55] = txt_byFDS;

            ushort txt_SpeedCtrl = 0;

            float txt_CurveSpeedVol = 0;
            txt_CurveSpeedVol = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;


            float DPMSelProduct_Val = 40.96f;
            // The speed command is multiplied by 40.96 and truncated, so 10 gives 409 and 100
            // reaches the 4095 cap. The 12-bit result is then shifted left four bits, so 409
            // becomes 0x1990.
            txt_SpeedCtrl = (ushort)(DPMSelProduct_Val * txt_CurveSpeedVol);
            if (txt_SpeedCtrl > 4095)
                txt_SpeedCtrl = 4095;
            txt_SpeedCtrl = (ushort)(txt_SpeedCtrl << 4);


            // The high byte is written first and the low byte second, so 0x1990 packs as 0x19 then
            // 0x90.
            m_byEfuseArr[nIndex + 56] = ((byte)(txt_SpeedCtrl >> 8));

            m_byEfuseArr[nIndex + 57] = (byte)(txt_SpeedCtrl & 0xFF);


            byte txt_byDigMoniCt = m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt;
            // The last byte holds two bits of byDigMoniCt over six bits of byDigTst.
            m_byEfuseArr[nIndex + 58] = (byte)(((txt_byDigMoniCt & 0x3) << 6) + (txt_byDigTst & 0x3F));

            // Reaching the end means every byte up to nIndex + 58 was written; the method has no
            // return path other than true.
            return true;
        }
    }
}
