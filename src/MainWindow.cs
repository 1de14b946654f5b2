/*
 * Moves the motor configuration between the in-memory parameter structure and commonConfigSetting,
 * the object that is loaded from and saved to a configuration file. When saving,
 * UpdateUIDataToUserCfg copies fixed fields out of m_sMotorParamCfg and the chip, sensor-mode and
 * circuit fields. It then lets m_clsDlgItemSet45 add its own values. Finally
 * UpdateUIDataToUserCfgNew packs further values into a name-to-text dictionary, using
 * AddDictionaryItem. Loading runs the same path in reverse: OpenSpecifyConfig loads the file,
 * rejects one made for other hardware, copies the fixed fields back, then calls the helper, and
 * OpenSpecifyConfigNew parses the named values. The two directions are kept in step field by
 * field, so a value added to one side needs its counterpart on the other.
 */
using Microsoft.Win32;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// UserConfig 
        /// </summary>
        private bool UpdateUIDataToUserCfg()
        {
            // Both objects are needed for the copy. If either is null, nothing is written and
            // commonConfigSetting keeps whatever it held before, so a later save would store stale
            // values.
            if(commonConfigSetting == null || m_sMotorParamCfg == null)
            {
                // The caller sees false, and neither m_clsDlgItemSet45 nor the named-value
                // dictionary is updated on this path.
                return false;
            }

            #region  Other

            // These three identify the hardware the values were made for. OpenSpecifyConfig
            // compares them against the current fields and refuses the file with 2 on any
            // difference, so they must be written on every save.
            commonConfigSetting.m_byChipType = m_byChipType;
            commonConfigSetting.m_i16SensorMode = m_i16SensorMode;
            commonConfigSetting.m_byCircuitType = m_byCircuitType;
            // Each assignment is independent, so their order inside this region has no effect.
            // What matters is that every line here has a mirror line in OpenSpecifyConfig that
            // copies the same pair the other way.
            commonConfigSetting.m_byPolePairs = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            commonConfigSetting.m_fRS = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu;
            commonConfigSetting.m_fLQ = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan;
            commonConfigSetting.m_fKe = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi;
            commonConfigSetting.m_fHwRSHunt = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;
            commonConfigSetting.m_byHwAmpGain = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            commonConfigSetting.m_fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            commonConfigSetting.m_byVdcAdj = m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj;

            // The FOC group. Source and target names match apart from the prefixes, which keeps
            // the reverse block in OpenSpecifyConfig easy to check line by line.
            commonConfigSetting.m_bySMPMode = m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;
            commonConfigSetting.m_byStaTsam0En = m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En;
            commonConfigSetting.m_byPllSmoEn = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            commonConfigSetting.m_byStaPllEn = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            commonConfigSetting.m_bySeg7En = m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            commonConfigSetting.m_bySta7SegEn = m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn;
            commonConfigSetting.m_byAtanEn = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
            commonConfigSetting.m_byStaSin = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            commonConfigSetting.m_wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            commonConfigSetting.m_bySampleTime = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime;
            commonConfigSetting.m_bySpdBw = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw;
            commonConfigSetting.m_byEbwMode = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode;
            commonConfigSetting.m_fLeadAngleSet = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet;
            commonConfigSetting.m_byEkNum = m_sMotorParamCfg.m_sFocParamCfg.byEkNum;
            commonConfigSetting.m_wEbw = m_sMotorParamCfg.m_sFocParamCfg.wEbw;
            commonConfigSetting.m_fAtoBw = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw;
            // m_byTSMIN from m_sFocParamCfg is a different field from m_byTSMin, which is filled
            // from m_eSpecialRegCfg further down. The two names differ only in letter case, so
            // take care when editing either one.
            commonConfigSetting.m_byTSMIN = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN;
            commonConfigSetting.m_fDTSEL = m_sMotorParamCfg.m_sFocParamCfg.fDTSEL;
            commonConfigSetting.m_byKSILDE = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE;

            // The IPD alignment group. Two keys here do not follow their source names: m_byRPD12
            // is fed from byRPD123_2, and m_byRPDRvsAlignEn from byRvsAlignEn.
            commonConfigSetting.m_byRpdAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;
            commonConfigSetting.m_byAlignTime = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            commonConfigSetting.m_byAlignDuty = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            commonConfigSetting.m_byRPD10 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            commonConfigSetting.m_byRPD11 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            commonConfigSetting.m_byRPD12 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2;
            commonConfigSetting.m_byRPD20 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            // This byRvsAlignEn belongs to m_sIpdAlignCfg and is stored under m_byRPDRvsAlignEn.
            // The byRvsAlignEn of m_eSpecialRegCfg goes to m_byRvsAlignEn, so both can travel
            // without overwriting each other.
            commonConfigSetting.m_byRPDRvsAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            commonConfigSetting.m_byRPD21 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;

            commonConfigSetting.m_byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            commonConfigSetting.m_fStartCurrent = m_sMotorParamCfg.m_sStartCfg.fStartCurrent;
            // The source names end in x (byFocEfreqAccx, fFocEfreqMinx) but the stored keys do
            // not. The load side maps them back the same way.
            commonConfigSetting.m_byFocEfreqAcc = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx;
            commonConfigSetting.m_fFocEfreqMin = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx;
            commonConfigSetting.m_byFocEfreqHold = m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            commonConfigSetting.m_byCloSpeed = m_sMotorParamCfg.m_sStartCfg.byCloSpeed;
            commonConfigSetting.m_fStartDutys = m_sMotorParamCfg.m_sStartCfg.fStartDutys;

            // The run group. It includes the speed and current loop gains fDqKp, fDqKi, fWKp and
            // fWKi, which are copied as they stand without any scaling.
            commonConfigSetting.m_byStaIncTime = m_sMotorParamCfg.m_sRunCfg.byStaIncTime;
            commonConfigSetting.m_byStbInc = m_sMotorParamCfg.m_sRunCfg.byStbInc;
            commonConfigSetting.m_byStaInc = m_sMotorParamCfg.m_sRunCfg.byStaInc;
            commonConfigSetting.m_fDqKp = m_sMotorParamCfg.m_sRunCfg.fDqKp;
            commonConfigSetting.m_fDqKi = m_sMotorParamCfg.m_sRunCfg.fDqKi;
            commonConfigSetting.m_fWKp = m_sMotorParamCfg.m_sRunCfg.fWKp;
            commonConfigSetting.m_fWKi = m_sMotorParamCfg.m_sRunCfg.fWKi; 
            commonConfigSetting.m_byTBlock = m_sMotorParamCfg.m_sRunCfg.byTBlock;
            commonConfigSetting.m_byGliBlkEn = m_sMotorParamCfg.m_sRunCfg.byGliBlkEn;
            commonConfigSetting.m_byLowSpdEn = m_sMotorParamCfg.m_sRunCfg.byLowSpdEn;
            commonConfigSetting.m_byPwmFltEn = m_sMotorParamCfg.m_sRunCfg.byPwmFltEn;
            commonConfigSetting.m_byItripSrc = m_sMotorParamCfg.m_sRunCfg.byItripSrc;
            commonConfigSetting.m_byPwmOnoffhys = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
            commonConfigSetting.m_byPwmOnoffhysClk = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
            
            // The wind-handling group. Its last line stores byRsdBrakeEn under m_byIsdBrakeEn, and
            // the load side restores it to byRsdBrakeEn.
            commonConfigSetting.m_byRsdEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn;
            commonConfigSetting.m_byRsdMode = m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;
            commonConfigSetting.m_dStaticSpeed = m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed;
            commonConfigSetting.m_byRevBrakeSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            commonConfigSetting.m_byForwardStaSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;
            commonConfigSetting.m_byRSD230 = m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            commonConfigSetting.m_byRSD231 = m_sMotorParamCfg.m_sWindHandleCfg.byRSD231;
            commonConfigSetting.m_byRsdHallFilter = m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter;
            commonConfigSetting.m_byIsdBrakeEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn;

            // Values from m_sOhterCfg, which is spelled that way in the structure. bySlpDis from
            // this same group is copied separately, after the on/off test values.
            commonConfigSetting.m_bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            commonConfigSetting.m_byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            commonConfigSetting.m_byPwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            commonConfigSetting.m_byQuickSta = m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
            commonConfigSetting.m_byCurveEnSpd = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            commonConfigSetting.m_byFgMul = m_sMotorParamCfg.m_sOhterCfg.byFgMul;
            commonConfigSetting.m_byFgRdMd = m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;
            commonConfigSetting.m_byFgDiv = m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
            commonConfigSetting.m_byFgIdleSet = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            commonConfigSetting.m_byFgSet = m_sMotorParamCfg.m_sOhterCfg.byFgSet;
            commonConfigSetting.m_byFgRd = m_sMotorParamCfg.m_sOhterCfg.byFgRd;
            commonConfigSetting.m_byStartClk = m_sMotorParamCfg.m_sOhterCfg.byStartClk;

            // The protection group. byOtpAdj and byLtpAdj also come from m_sProtectCfg but are
            // copied after the on/off test values.
            commonConfigSetting.m_byFaultRecovTimes = m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            commonConfigSetting.m_byLock0 = m_sMotorParamCfg.m_sProtectCfg.byLock0;
            commonConfigSetting.m_byLock1 = m_sMotorParamCfg.m_sProtectCfg.byLock1;
            commonConfigSetting.m_byLock2 = m_sMotorParamCfg.m_sProtectCfg.byLock2;
            commonConfigSetting.m_byLossPhaseEn = m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            commonConfigSetting.m_wLockMinSpeed = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed;
            // wLocMaxSpeed and m_wLocMaxSpeed keep this spelling on both sides, which is why they
            // pair up, unlike wLockMinSpeed on the line before.
            commonConfigSetting.m_wLocMaxSpeed = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed;
            commonConfigSetting.m_byLockEmfThd = m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd;
            commonConfigSetting.m_fLockEmf = m_sMotorParamCfg.m_sProtectCfg.fLockEmf;
            commonConfigSetting.m_fLpNorhCurrent = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent;

            // The byAddr_BA to byAddr_BD fields are stored under the m_byRegBA to m_byRegBD keys,
            // and the load side maps them back in the same pairs.
            commonConfigSetting.m_bySpeedVSet = m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
            commonConfigSetting.m_byVRefSel = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;
            commonConfigSetting.m_byFgTimeSel = m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
            commonConfigSetting.m_wLimitSpeed = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed;
            commonConfigSetting.m_byRegBA = m_sMotorParamCfg.m_sExtendCfg.byAddr_BA;
            commonConfigSetting.m_byRegBB = m_sMotorParamCfg.m_sExtendCfg.byAddr_BB;
            commonConfigSetting.m_byRegBC = m_sMotorParamCfg.m_sExtendCfg.byAddr_BC;
            commonConfigSetting.m_byRegBD = m_sMotorParamCfg.m_sExtendCfg.byAddr_BD;

            // The target speed curve group. byX_Max is stored as m_byXMax, while the other X and Y
            // points keep their underscores.
            commonConfigSetting.m_byXON0 = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
            commonConfigSetting.m_byX_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
            commonConfigSetting.m_byPreCtrlMode = m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode;
            commonConfigSetting.m_wMinSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed;
            commonConfigSetting.m_wMaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed;
            commonConfigSetting.m_fMinCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            commonConfigSetting.m_fMaxCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            commonConfigSetting.m_fMinPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
            commonConfigSetting.m_fMaxPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
            commonConfigSetting.m_fMinSpeedVol = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol;
            commonConfigSetting.m_fMaxSpeedVol = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol;
            commonConfigSetting.m_byXMax = m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max;
            commonConfigSetting.m_byPwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            commonConfigSetting.m_byY_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;
            commonConfigSetting.m_byY_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            commonConfigSetting.m_byY_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            commonConfigSetting.m_byY_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;

            // The slave ID is saved as text, not as a byte. The format gives "0x" plus two
            // uppercase hex digits, so 26 becomes "0x1A" and 5 becomes "0x05". OpenSpecifyConfig
            // reads it back with base 16 parsing.
            byte bySlaveId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            string strSlaveId = string.Format("0x{0:X2}", bySlaveId);
            commonConfigSetting.m_strSlaveId = strSlaveId;

            // The bySlaveId variable is reused to hold UID1, which gets the same two-digit hex
            // text, for example 255 becomes "0xFF".
            bySlaveId = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            string uid1 = string.Format("0x{0:X2}", bySlaveId);
            commonConfigSetting.m_strUID1 = uid1;

            commonConfigSetting.m_bySpdCtrl = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            commonConfigSetting.m_bySpiDebug = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug;
            commonConfigSetting.m_byDbgMd = m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd;
            commonConfigSetting.m_byMotorDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            commonConfigSetting.m_byPwmEn = m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            commonConfigSetting.m_byFDS0 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;
            commonConfigSetting.m_byFDS1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;

            // The special register group. Two of its members, ItripTrgDlyDis and AnTrgDlyDis, are
            // not copied here; they go through the named-value dictionary in
            // UpdateUIDataToUserCfgNew.
            commonConfigSetting.m_byOcpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel;
            commonConfigSetting.m_byIsdDirRev = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev;
            commonConfigSetting.m_byOvpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel;
            commonConfigSetting.m_byTsdSel = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel;
            commonConfigSetting.m_byDzSet = m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet;
            commonConfigSetting.m_byOutMap = m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap;
            commonConfigSetting.m_byLRev = m_sMotorParamCfg.m_eSpecialRegCfg.byLRev;
            commonConfigSetting.m_byDpmDis = m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis;
            commonConfigSetting.m_byOvpDis = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis;
            commonConfigSetting.m_byOcpDis = m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis;
            commonConfigSetting.m_byTsdDis = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis;
            commonConfigSetting.m_bySvpwmDis = m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis;
            commonConfigSetting.m_byFocDis = m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis;
            commonConfigSetting.m_byBootMod = m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod;
            commonConfigSetting.m_byUvloDis = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            commonConfigSetting.m_byIdleBrakeEn = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;
            // This m_byTSMin comes from m_eSpecialRegCfg. It is distinct from m_byTSMIN of the FOC
            // group above.
            commonConfigSetting.m_byTSMin = m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin;
            commonConfigSetting.m_byRvsAlignEn = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn;
            commonConfigSetting.m_byRvsCutSel = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel;
            commonConfigSetting.m_byNewSingle = m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle;
            commonConfigSetting.m_byDigTst = m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst;
            commonConfigSetting.m_byDigMoniCt = m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt;
            commonConfigSetting.m_byTestMode = m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode;
            commonConfigSetting.m_byIrefDis = m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis;
            commonConfigSetting.m_byOtpMod = m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod;
            
            // The on/off test group. Its keys are named differently from its sources: byStartDuty
            // becomes m_byStartOnOffDuty, byStartDuration becomes m_byStartDurationTime,
            // byStopDuration becomes m_byStopDurationTime, and wTotalSetCnt becomes m_wTotalCnt.
            commonConfigSetting.m_byStartOnOffDuty = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            commonConfigSetting.m_byStartDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            commonConfigSetting.m_byStopDuty = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            commonConfigSetting.m_byStopDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            commonConfigSetting.m_wTotalCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;

            // These three lines belong to the protection and other groups but sit here on their
            // own. OpenSpecifyConfig copies them at the same spot, after its on/off test block.
            commonConfigSetting.m_byOtpAdj = m_sMotorParamCfg.m_sProtectCfg.byOtpAdj;
            commonConfigSetting.m_byLtpAdj = m_sMotorParamCfg.m_sProtectCfg.byLtpAdj;
            commonConfigSetting.m_bySlpDis = m_sMotorParamCfg.m_sOhterCfg.bySlpDis;

            #endregion


            // Runs only after the fixed fields are filled, and OpenSpecifyConfig calls the
            // helper's load at the same point. The helper's result and that of
            // UpdateUIDataToUserCfgNew are not checked, so the method returns true once the null
            // check has passed.
            m_clsDlgItemSet45.UpdateUIDataToUserCfg();
            UpdateUIDataToUserCfgNew();
            return true;
        }

        /// <summary>
        /// This method is reached from UpdateUIDataToUserCfg after its null check, so
        /// commonConfigSetting is not tested again here. Each value is turned into text with
        /// ToString, and OpenSpecifyConfigNew parses it back with byte.Parse. Every stored text
        /// must therefore be a plain decimal number from 0 to 255.
        /// </summary>
        private bool UpdateUIDataToUserCfgNew()
        {
            // A new dictionary is built on each call, so what SetParamDict receives holds exactly
            // the fifteen keys added below.
            Dictionary<string, string> paramDict = new Dictionary<string, string>();

            // Each key string must match the name passed to GetValue in OpenSpecifyConfigNew
            // exactly. If a key is renamed on one side only, loading asks for a name the file does
            // not carry.
            AddDictionaryItem(paramDict, "LowSpdSel", m_paramClass.LowSpdSel.ToString());
            AddDictionaryItem(paramDict, "LcpDa", m_paramClass.LcpDa.ToString());
            AddDictionaryItem(paramDict, "VspDivSel", m_paramClass.VspDivSel.ToString());
            AddDictionaryItem(paramDict, "UvloSel", m_paramClass.UvloSel.ToString());
            AddDictionaryItem(paramDict, "LipHysPd", m_paramClass.LipHysPd.ToString());
            AddDictionaryItem(paramDict, "LcpHys", m_paramClass.LcpHys.ToString());
            AddDictionaryItem(paramDict, "FgMod", m_paramClass.FgMod.ToString());
            AddDictionaryItem(paramDict, "FgPu", m_paramClass.FgPu.ToString());
            AddDictionaryItem(paramDict, "ChargeSel", m_paramClass.ChargeSel.ToString());
            AddDictionaryItem(paramDict, "LcpSel", m_paramClass.LcpSel.ToString());
            AddDictionaryItem(paramDict, "ThecompMd", m_paramClass.ThecompMd.ToString());
            AddDictionaryItem(paramDict, "LtpSel", m_paramClass.LtpSel.ToString());
            AddDictionaryItem(paramDict, "OtpDis", m_paramClass.OtpDis.ToString());
            // These two come from m_eSpecialRegCfg, not from m_paramClass. OpenSpecifyConfigNew
            // writes them back into m_eSpecialRegCfg, so the pairing holds even though they travel
            // by name.
            AddDictionaryItem(paramDict, "ItripTrgDlyDis", m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis.ToString());
            AddDictionaryItem(paramDict, "AnTrgDlyDis", m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis.ToString());

            // 设置到配置文件
            commonConfigSetting.SetParamDict(paramDict);

            // Returns true without checking what SetParamDict did.
            return true;
        }

        /// <summary>
        /// The counterpart of SaveSpecifyConfig: reads the file into the user configuration and
        /// copies it into m_sMotorParamCfg, the reverse of UpdateUIDataToUserCfg and
        /// UpdateUIDataToUserCfgNew. Returns 1 when the file cannot be loaded, and 2 when it was
        /// saved for another chip type, sensor mode or circuit type; m_sMotorParamCfg is then left
        /// as it was. The caller refreshes the UI.
        /// </summary>
        public int OpenSpecifyConfig(string filename)
        {
            // Stays 0 unless LoadConfig fails, so the value returned at the end is 0 after a full
            // load.
            int nRet = 0;

            // Without the settings object there is nothing to load into. In that case the method
            // returns 1 before the file is read or m_sMotorParamCfg is touched.
            if (null == commonConfigSetting)
                return 1;

            // The same name is later passed to m_clsDlgItemSet45.OpenSpecifyConfig, so the helper
            // reads its values from the same file.
            string strFullName = filename;
            nRet = commonConfigSetting.LoadConfig(strFullName);
            // Any nonzero code from LoadConfig is passed through unchanged, and no field of
            // m_sMotorParamCfg has been written yet.
            if (0 != nRet)
                return nRet;

            // The check runs after LoadConfig, so commonConfigSetting already holds the file's
            // values even when 2 is returned. For example, a file saved with chip type 3 while
            // m_byChipType is 1 fails here. Its fixed fields stay in commonConfigSetting until the
            // next UpdateUIDataToUserCfg overwrites them.
            if (commonConfigSetting.m_byChipType != m_byChipType
                || commonConfigSetting.m_i16SensorMode != m_i16SensorMode
                || commonConfigSetting.m_byCircuitType != m_byCircuitType)
            {
                // Leaving early here means m_sMotorParamCfg, m_clsDlgItemSet45 and the named
                // values keep their previous contents.
                return 2;
            }

            #region  Other

            // From this point on, each line is the reverse of one assignment in
            // UpdateUIDataToUserCfg, with source and target swapped, including the renamed pairs.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = commonConfigSetting.m_byPolePairs;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = commonConfigSetting.m_fRS;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = commonConfigSetting.m_fLQ;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = commonConfigSetting.m_fKe;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = commonConfigSetting.m_fHwRSHunt;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = commonConfigSetting.m_byHwAmpGain;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = commonConfigSetting.m_fRV;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = commonConfigSetting.m_byVdcAdj;

            m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = commonConfigSetting.m_bySMPMode;
            m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En = commonConfigSetting.m_byStaTsam0En;
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = commonConfigSetting.m_byPllSmoEn;
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = commonConfigSetting.m_byStaPllEn;
            m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = commonConfigSetting.m_bySeg7En;
            m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn = commonConfigSetting.m_bySta7SegEn;
            m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = commonConfigSetting.m_byAtanEn;
            m_sMotorParamCfg.m_sFocParamCfg.byStaSin = commonConfigSetting.m_byStaSin;
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = commonConfigSetting.m_wFreqBase;
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = commonConfigSetting.m_bySampleTime;
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = commonConfigSetting.m_bySpdBw;
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = commonConfigSetting.m_byEbwMode;
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = commonConfigSetting.m_fLeadAngleSet;
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = commonConfigSetting.m_byEkNum;
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = commonConfigSetting.m_wEbw;
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = commonConfigSetting.m_fAtoBw;
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = commonConfigSetting.m_byTSMIN;
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = commonConfigSetting.m_fDTSEL;
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = commonConfigSetting.m_byKSILDE;

            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = commonConfigSetting.m_byRpdAlignEn;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = commonConfigSetting.m_byAlignTime;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = commonConfigSetting.m_byAlignDuty;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = commonConfigSetting.m_byRPD10;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = commonConfigSetting.m_byRPD11;
            // Saved from byRPD123_2, so it is read back into the same field.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2 = commonConfigSetting.m_byRPD12;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = commonConfigSetting.m_byRPD20;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = commonConfigSetting.m_byRPDRvsAlignEn;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = commonConfigSetting.m_byRPD21;

            // The start group. m_byFocEfreqAcc and m_fFocEfreqMin go back into the fields whose
            // names end in x, matching the save side.
            m_sMotorParamCfg.m_sStartCfg.byControlMode = commonConfigSetting.m_byControlMode;
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = commonConfigSetting.m_fStartCurrent;
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = commonConfigSetting.m_byFocEfreqAcc;
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = commonConfigSetting.m_fFocEfreqMin;
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = commonConfigSetting.m_byFocEfreqHold;
            m_sMotorParamCfg.m_sStartCfg.byCloSpeed = commonConfigSetting.m_byCloSpeed;
            m_sMotorParamCfg.m_sStartCfg.fStartDutys = commonConfigSetting.m_fStartDutys;

            m_sMotorParamCfg.m_sRunCfg.byStaIncTime = commonConfigSetting.m_byStaIncTime;
            m_sMotorParamCfg.m_sRunCfg.byStbInc = commonConfigSetting.m_byStbInc;
            m_sMotorParamCfg.m_sRunCfg.byStaInc = commonConfigSetting.m_byStaInc;
            m_sMotorParamCfg.m_sRunCfg.fDqKp = commonConfigSetting.m_fDqKp;
            m_sMotorParamCfg.m_sRunCfg.fDqKi = commonConfigSetting.m_fDqKi;
            m_sMotorParamCfg.m_sRunCfg.fWKp = commonConfigSetting.m_fWKp;
            m_sMotorParamCfg.m_sRunCfg.fWKi = commonConfigSetting.m_fWKi;
            m_sMotorParamCfg.m_sRunCfg.byTBlock = commonConfigSetting.m_byTBlock;
            m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = commonConfigSetting.m_byGliBlkEn;
            m_sMotorParamCfg.m_sRunCfg.byLowSpdEn = commonConfigSetting.m_byLowSpdEn;
            m_sMotorParamCfg.m_sRunCfg.byPwmFltEn = commonConfigSetting.m_byPwmFltEn;
            m_sMotorParamCfg.m_sRunCfg.byItripSrc = commonConfigSetting.m_byItripSrc;
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = commonConfigSetting.m_byPwmOnoffhys;
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = commonConfigSetting.m_byPwmOnoffhysClk;

            // The wind-handling group. Its last line restores m_byIsdBrakeEn into byRsdBrakeEn,
            // the field it was saved from.
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn = commonConfigSetting.m_byRsdEn;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = commonConfigSetting.m_byRsdMode;
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = commonConfigSetting.m_dStaticSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = commonConfigSetting.m_byRevBrakeSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = commonConfigSetting.m_byForwardStaSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = commonConfigSetting.m_byRSD230;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD231 = commonConfigSetting.m_byRSD231;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter = commonConfigSetting.m_byRsdHallFilter;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = commonConfigSetting.m_byIsdBrakeEn;

            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = commonConfigSetting.m_bySpdCtrlMd;
            m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = commonConfigSetting.m_byPwmOffDis;
            m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = commonConfigSetting.m_byPwmRevEn;
            m_sMotorParamCfg.m_sOhterCfg.byQuickSta = commonConfigSetting.m_byQuickSta;
            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = commonConfigSetting.m_byCurveEnSpd;
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = commonConfigSetting.m_byFgMul;
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = commonConfigSetting.m_byFgRdMd;
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = commonConfigSetting.m_byFgDiv;
            m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = commonConfigSetting.m_byFgIdleSet;
            m_sMotorParamCfg.m_sOhterCfg.byFgSet = commonConfigSetting.m_byFgSet;
            m_sMotorParamCfg.m_sOhterCfg.byFgRd = commonConfigSetting.m_byFgRd;
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = commonConfigSetting.m_byStartClk;

            // The protection group, except byOtpAdj and byLtpAdj, which are restored after the
            // on/off test values just as they were saved.
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = commonConfigSetting.m_byFaultRecovTimes;
            m_sMotorParamCfg.m_sProtectCfg.byLock0 = commonConfigSetting.m_byLock0;
            m_sMotorParamCfg.m_sProtectCfg.byLock1 = commonConfigSetting.m_byLock1;
            m_sMotorParamCfg.m_sProtectCfg.byLock2 = commonConfigSetting.m_byLock2;
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = commonConfigSetting.m_byLossPhaseEn;
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = commonConfigSetting.m_wLockMinSpeed;
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = commonConfigSetting.m_wLocMaxSpeed;
            m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd = commonConfigSetting.m_byLockEmfThd;
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = commonConfigSetting.m_fLockEmf;
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = commonConfigSetting.m_fLpNorhCurrent;

            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = commonConfigSetting.m_bySpeedVSet;
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = commonConfigSetting.m_byVRefSel;
            m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = commonConfigSetting.m_byFgTimeSel;
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = commonConfigSetting.m_wLimitSpeed;
            // The m_byRegBA to m_byRegBD keys go back into the byAddr_BA to byAddr_BD fields, in
            // the same pairs used on save.
            m_sMotorParamCfg.m_sExtendCfg.byAddr_BA = commonConfigSetting.m_byRegBA;
            m_sMotorParamCfg.m_sExtendCfg.byAddr_BB = commonConfigSetting.m_byRegBB;
            m_sMotorParamCfg.m_sExtendCfg.byAddr_BC = commonConfigSetting.m_byRegBC;
            m_sMotorParamCfg.m_sExtendCfg.byAddr_BD = commonConfigSetting.m_byRegBD;

            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = commonConfigSetting.m_byXON0;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = commonConfigSetting.m_byX_ON;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = commonConfigSetting.m_byPreCtrlMode;
            m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = commonConfigSetting.m_wMinSpeed;
            m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = commonConfigSetting.m_wMaxSpeed;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = commonConfigSetting.m_fMinCurrent;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = commonConfigSetting.m_fMaxCurrent;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = commonConfigSetting.m_fMinPower;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = commonConfigSetting.m_fMaxPower;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol = commonConfigSetting.m_fMinSpeedVol;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = commonConfigSetting.m_fMaxSpeedVol;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = commonConfigSetting.m_byXMax;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = commonConfigSetting.m_byPwmX98En;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON = commonConfigSetting.m_byY_ON;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_25 = commonConfigSetting.m_byY_25;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_50 = commonConfigSetting.m_byY_50;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_75 = commonConfigSetting.m_byY_75;

            // Both IDs were saved as "0x" plus two hex digits; base 16 parsing accepts the prefix.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = System.Convert.ToByte(commonConfigSetting.m_strSlaveId, 16);
            // Convert.ToByte with base 16 throws FormatException when the text is not hexadecimal,
            // and OverflowException when the value is above 0xFF. If that happens, the fields
            // assigned above keep their new values and the calls at the end are never made.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = System.Convert.ToByte(commonConfigSetting.m_strUID1, 16);

            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = commonConfigSetting.m_bySpdCtrl;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug = commonConfigSetting.m_bySpiDebug;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = commonConfigSetting.m_byDbgMd;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = commonConfigSetting.m_byMotorDir;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = commonConfigSetting.m_byPwmEn;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = commonConfigSetting.m_byFDS0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = commonConfigSetting.m_byFDS1;

            // The special register group. Its two dictionary members, ItripTrgDlyDis and
            // AnTrgDlyDis, are restored later by OpenSpecifyConfigNew.
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel = commonConfigSetting.m_byOcpSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev = commonConfigSetting.m_byIsdDirRev;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = commonConfigSetting.m_byOvpSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel = commonConfigSetting.m_byTsdSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet = commonConfigSetting.m_byDzSet;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = commonConfigSetting.m_byOutMap;
            m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = commonConfigSetting.m_byLRev;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = commonConfigSetting.m_byDpmDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis = commonConfigSetting.m_byOvpDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis = commonConfigSetting.m_byOcpDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis = commonConfigSetting.m_byTsdDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis = commonConfigSetting.m_bySvpwmDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = commonConfigSetting.m_byFocDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = commonConfigSetting.m_byBootMod;
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = commonConfigSetting.m_byUvloDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = commonConfigSetting.m_byIdleBrakeEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin = commonConfigSetting.m_byTSMin;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn = commonConfigSetting.m_byRvsAlignEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel = commonConfigSetting.m_byRvsCutSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle = commonConfigSetting.m_byNewSingle;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst = commonConfigSetting.m_byDigTst;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt = commonConfigSetting.m_byDigMoniCt;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode = commonConfigSetting.m_byTestMode;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis = commonConfigSetting.m_byIrefDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod = commonConfigSetting.m_byOtpMod;

            // The on/off test group. It reverses the renamed pairs, for example m_byStartOnOffDuty
            // back into byStartDuty and m_wTotalCnt back into wTotalSetCnt.
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = commonConfigSetting.m_byStartOnOffDuty;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = commonConfigSetting.m_byStartDurationTime;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = commonConfigSetting.m_byStopDuty;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = commonConfigSetting.m_byStopDurationTime;
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = commonConfigSetting.m_wTotalCnt;

            // This mirrors the three separate lines at the end of the save region, so byOtpAdj,
            // byLtpAdj and bySlpDis are not lost.
            m_sMotorParamCfg.m_sProtectCfg.byOtpAdj = commonConfigSetting.m_byOtpAdj;
            m_sMotorParamCfg.m_sProtectCfg.byLtpAdj = commonConfigSetting.m_byLtpAdj;
            m_sMotorParamCfg.m_sOhterCfg.bySlpDis = commonConfigSetting.m_bySlpDis;

            #endregion

            // The same order as the save: the dialog's group after the fixed fields, the named
            // values last.
            m_clsDlgItemSet45.OpenSpecifyConfig(strFullName);
            // Named values are read last, from the data LoadConfig already placed in
            // commonConfigSetting. The result of this call is not checked.
            OpenSpecifyConfigNew();
            // nRet is 0 here, because every nonzero result returned earlier.
            return nRet;
        }

        /// <summary>
        /// The reverse of UpdateUIDataToUserCfgNew: every named value is read back from the loaded
        /// file as decimal text. A key missing from the file reads as "0".
        /// </summary>
        private bool OpenSpecifyConfigNew()
        {
            // byte.Parse uses the current culture and accepts only decimal text in the byte range.
            // "12" gives 12, "256" throws OverflowException, and "0x0C" throws FormatException. If
            // any key fails, the keys parsed before it keep their new values.
            m_paramClass.LowSpdSel = byte.Parse(commonConfigSetting.GetValue("LowSpdSel"));
            m_paramClass.LcpDa = byte.Parse(commonConfigSetting.GetValue("LcpDa"));
            m_paramClass.VspDivSel = byte.Parse(commonConfigSetting.GetValue("VspDivSel"));
            m_paramClass.UvloSel = byte.Parse(commonConfigSetting.GetValue("UvloSel"));
            m_paramClass.LipHysPd = byte.Parse(commonConfigSetting.GetValue("LipHysPd"));
            m_paramClass.LcpHys = byte.Parse(commonConfigSetting.GetValue("LcpHys"));
            m_paramClass.FgMod = byte.Parse(commonConfigSetting.GetValue("FgMod"));
            m_paramClass.FgPu = byte.Parse(commonConfigSetting.GetValue("FgPu"));
            m_paramClass.ChargeSel = byte.Parse(commonConfigSetting.GetValue("ChargeSel"));
            m_paramClass.LcpSel = byte.Parse(commonConfigSetting.GetValue("LcpSel"));
            m_paramClass.ThecompMd = byte.Parse(commonConfigSetting.GetValue("ThecompMd"));
            m_paramClass.LtpSel = byte.Parse(commonConfigSetting.GetValue("LtpSel"));
            m_paramClass.OtpDis = byte.Parse(commonConfigSetting.GetValue("OtpDis"));
            // These go back into m_eSpecialRegCfg, the structure the save side read them from, not
            // into m_paramClass.
            m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis = byte.Parse(commonConfigSetting.GetValue("ItripTrgDlyDis"));
            m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis = byte.Parse(commonConfigSetting.GetValue("AnTrgDlyDis"));

            // This is reached only if all fifteen parses succeed; otherwise an exception ends the
            // method before this line.
            return true;
        }

        /// <summary>
        /// 添加或更新字典项
        /// </summary>
        /// <param name="dict">字典</param>
        /// <param name="key">键名</param>
        /// <param name="value">值</param>
        private void AddDictionaryItem(Dictionary<string, string> dict, string key, string value)
        {
            // Checking for the key first turns a repeated key into an overwrite instead of the
            // ArgumentException that Dictionary.Add throws. For example, adding "FgMod" with "1"
            // and then with "2" leaves "2". A null key still throws, from ContainsKey.
            if (dict.ContainsKey(key))
            {
                // Replaces the earlier text for the key, so the last value added is the one passed
                // to SetParamDict.
                dict[key] = value;
            }
            else
            {
                // A new key is added, which keeps the dictionary to one entry per name.
                dict.Add(key, value);
            }
        }
    }
}
