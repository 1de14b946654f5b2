/*
 * Resets the window's motor-parameter configuration to fixed default values. Init2DefaultConfig
 * writes literal values into each sub-structure of m_sMotorParamCfg, picking four special-register
 * flags from the sensor mode and chip type. It then hands off to the dialog-settings object's own
 * Init2DefaultConfig and finally clears m_paramClass through ClearMyParamClass. The two properties
 * give outside code direct get/set access to the parser and dialog-settings fields held here.
 * Apart from those four flags, each call writes the same values whatever the struct held before.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Effects;

#region using Entiie
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Remoting.Messaging;


using System.Windows.Media.Animation;

using System.Xml.XPath;
#endregion

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Plain accessor over m_fileScriptParser, with no checks on get or set.
        /// </summary>
        public FileScriptParser commonConfigSetting
        {
            get { return m_fileScriptParser; }
            set { m_fileScriptParser = value; }
        }

        /// <summary>
        /// Plain accessor over m_dlgItemSetting45, with no checks. Init2DefaultConfig calls through it.
        /// </summary>
        public C_DlgItemSetting45 m_clsDlgItemSet45
        {
            get { return m_dlgItemSetting45; }
            set { m_dlgItemSetting45 = value; }
        }

        /// <summary>
        /// 初始化MotorParamCfg2101配置结构体
        /// </summary>
        /// <returns></returns>
        public int Init2DefaultConfig()
        {
            #region buffer3
            // Each assignment below is an unconditional overwrite with a literal. Running the
            // method twice gives the same result, and no earlier value survives in any field it
            // names. Fields of these sub-structures that are not listed keep whatever they held.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = 2;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = 0.37183f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = 0.0000952f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = 0.21435f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = 0.1f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = 0;
            // This fRV belongs to the hardware sub-structure and defaults to 12.0. The
            // special-register sub-structure has its own fRV, set to 10.0 further down, and the
            // two are independent.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = 12.0f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0;

            m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = 3;
            m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En = 0;
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 1;
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 0;
            m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = 1;
            m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn = 0;
            m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = 1;
            m_sMotorParamCfg.m_sFocParamCfg.byStaSin = 0;
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = 1600;
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = 0;
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = 2;
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = 0;
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = 0;
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = 0;
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = 3200;
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = 50.0f;
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = 0;
            // The literal 2.0f makes this a float division, so the stored value is 0.5. Writing 1
            // / 2 would be integer division and store 0.
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = 1 / 2.0f;
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = 0;

            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = 1;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2 = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = 0;
            // The same name, byRvsAlignEn, also exists in m_eSpecialRegCfg. Both are set to 0
            // here, but they are separate fields, so changing one default does not change the
            // other.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = 0;

            m_sMotorParamCfg.m_sStartCfg.byControlMode = 2;
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = 0.393f;
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = 10;
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = 0.6f;
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 1;
            m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 0;

            m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 3;
            m_sMotorParamCfg.m_sRunCfg.byStbInc = 4;
            m_sMotorParamCfg.m_sRunCfg.byStaInc = 3;
            m_sMotorParamCfg.m_sRunCfg.fDqKp = 0.999f;
            m_sMotorParamCfg.m_sRunCfg.fDqKi = 0.0035f;
            m_sMotorParamCfg.m_sRunCfg.fWKp = 0.999f;
            m_sMotorParamCfg.m_sRunCfg.fWKi = 0.0035f;
            m_sMotorParamCfg.m_sRunCfg.byTBlock = 0;
            m_sMotorParamCfg.m_sRunCfg.byGliBlkEn = 0;
            m_sMotorParamCfg.m_sRunCfg.byLowSpdEn = 0;
            m_sMotorParamCfg.m_sRunCfg.byPwmFltEn = 0;
            m_sMotorParamCfg.m_sRunCfg.byItripSrc = 1;
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 0;

            m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn = 1;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = 0;
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = 1;
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = 7;
            m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 3;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = 0;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD231 = 0;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter = 0;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdBrakeEn = 1;

            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = 0;
            m_sMotorParamCfg.m_sProtectCfg.byLock0 = 1;
            m_sMotorParamCfg.m_sProtectCfg.byLock1 = 1;
            m_sMotorParamCfg.m_sProtectCfg.byLock2 = 1;
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = 1;
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = 200;
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = 34000;
            m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd = 3;
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = 2.0f;
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = 0.25f;
            m_sMotorParamCfg.m_sProtectCfg.byOtpAdj = 0;
            m_sMotorParamCfg.m_sProtectCfg.byLtpAdj = 0;

            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = 2;
            m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 0;
            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = 0;
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = 0;
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = 0;
            m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 0;
            m_sMotorParamCfg.m_sOhterCfg.byFgSet = 1;
            m_sMotorParamCfg.m_sOhterCfg.byFgRd = 0;
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = 0;

            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = 0;
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 0;
            m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 0;
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = 11999;
            // bySpeedVSet is written a second time with the same value, so the final result is
            // still 0.
            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = 0;

            #region ucTabControl 2101
            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = 0x00;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = 0x00;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = 2;
            // A leading zero does not make a C# literal octal, so 0500 is stored as decimal 500.
            m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed = 0500;
            m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed = 32000;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = 0.1f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = 6.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = 0.1f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = 8.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol = 0.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol = 0.0f;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = 0x00;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0x00;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON = 0x00;
            // Hex literals: 0x08 is 8 and 0x10 is 16. Both byY_50 and byY_75 receive 16.
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_25 = 0x08;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_50 = 0x10;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_75 = 0x10;
            #endregion
            #endregion

            #region Test2102
            // 0xff stores 255 in both bySlaveId and UID1.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = 0xff;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = 0xff;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = 50;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = 0;

            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel = 0;
            // This line writes into m_sOhterCfg even though it sits among the m_eSpecialRegCfg
            // defaults. Look for bySlpDis in the other-settings sub-structure, not the
            // special-register one.
            m_sMotorParamCfg.m_sOhterCfg.bySlpDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet = 0;


            // Both fields are read at call time, so they must hold their final values before this
            // method runs, or the wrong branch is taken. Worked cases: sensor mode 1 with chip
            // type 0 or 1 takes the else branch and sets all four flags to 1. Sensor mode 0 with
            // any chip type, or sensor mode 1 with chip type 2, sets them to 0.
            if (m_i16SensorMode == 0 || (m_byChipType != 0 && m_byChipType != 1))
            {
                m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;
            }
            else
            {
                m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 1;
                m_sMotorParamCfg.m_eSpecialRegCfg.byOutMap = 1;
                m_sMotorParamCfg.m_eSpecialRegCfg.byLRev = 1;
                m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 1;
            }
            

            // The remaining special-register defaults do not depend on sensor mode or chip type.
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.bySvpwmDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.fRV = 10.0f;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.AnTrgDlyDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOtpMod = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocLdVoltKp = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocLqVoltKp = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byVspDivSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byLtpHysPd = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byLcpHys = 0;
            #endregion

            #region Debug2102
            // The on/off test defaults set the counters wExecutedCnt and wFailCnt back to 0, so
            // any counts held from a previous run are discarded by this call.
            m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = 100;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = 5;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = 10;
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 100;
            m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = 0;
            #endregion

            #region DlgItemSetting2101
            // This reads m_clsDlgItemSet45, which returns m_dlgItemSetting45. If that is null, this throws. The
            // parameter object is then left uncleared, even though the motor struct has already
            // been reset.
            m_clsDlgItemSet45.Init2DefaultConfig();
            #endregion

            // This runs only after the dialog-settings reset has returned normally. It is the last
            // step before the return.
            ClearMyParamClass();

            // Every path that reaches the end returns 0. Failures show up only as exceptions from
            // the calls above, never as a different return code.
            return 0;
        }

        /// <summary>
        /// Resets m_paramClass by reflection instead of naming each property. A new public instance
        /// property of a handled type is cleared automatically. A property of any other type needs
        /// a new branch, or it keeps its value.
        /// </summary>
        private void ClearMyParamClass()
        {
            // If m_paramClass is null, the GetType call on the next line throws a
            // NullReferenceException.
            ParamClassDef myParamClass = m_paramClass;
            Type type = myParamClass.GetType();
            // The flags return public instance properties, including inherited public ones. Static
            // and non-public properties are left untouched. The order of the array does not
            // matter, because each property is set independently.
            PropertyInfo[] pInfoArr = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < pInfoArr.Length; i++)
            {
                PropertyInfo pInfo = pInfoArr[i];
                Type tp = pInfo.PropertyType;
                // The type checks use exact equality. Enums (even byte-based ones), nullable types
                // such as int?, and types like float, double, Int64 or SByte match no branch and
                // are skipped.
                if (tp == typeof(String))
                {
                    // Strings are reset to the text "0", not to null or an empty string. Code
                    // reading these properties after a reset will see "0".
                    pInfo.SetValue(myParamClass, "0", null);
                }
                else if (tp == typeof(Boolean))
                {
                    // Any matched property must have a public setter, because SetValue on a
                    // getter-only property throws an ArgumentException and stops the loop partway.
                    pInfo.SetValue(myParamClass, false, null);
                }
                else if (tp == typeof(byte) || tp == typeof(Int16) || tp == typeof(Int32) || tp == typeof(UInt16) || tp == typeof(UInt32))
                {
                    // One boxed Byte zero is used for all five integer types. Reflection widens a
                    // byte to Int16, Int32, UInt16 or UInt32 when setting the property, so each
                    // ends up holding 0 of its own type.
                    pInfo.SetValue(myParamClass, (Byte)0, null);
                }
            }
        }
    }
}
