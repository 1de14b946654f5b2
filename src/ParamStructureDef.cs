/*
 * Groups configuration values, labelled in comments as E2P configuration pages, into
 * sequential-layout structs, one per settings group. The class holds one public field of each
 * struct type, plus the control-mode enum and a reference to the main window. Nothing in this file
 * fills, validates or serializes the structs; they are plain data for other code to read and
 * write. Because they are value types, each field starts zeroed when the class is constructed, and
 * copying one yields an independent copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace TelviLix
{
    public class ParamStructureDef
    {
        public const int MAX_VALUE = 250;
        /// <summary>
        /// Members take the implicit values 0, 1 and 2 in declaration order, so inserting or
        /// reordering them changes the numbers that m_eCtrlMode holds.
        /// </summary>
        public enum E_ControlMode : int
        {
            eFT32_CTRL_VOLTAGE_LOOP,
            eFT32_CTRL_CURRENT_LOOP,
            eFT32_CTRL_SPEED_LOOP
        };
        /********************************E2P Config Adjustment Page Define*****************************
         * a. S_HallParamCfg
         * b. S_HallLeadAngelMfpCfg 
         * c. S_OhterParamS5Cfg 
         * d. S_AppStartupCfg 
         * e. S_MotorParamHwCfg 
         * f. S_FocParamCfg 
         * g. S_RpdAlignCfg 
         * h. S_StartCfg 
         * i. S_RunCfg 
         * j. S_WindHandleCfg 
         * k. S_OtherCfg 
         * l. S_ProtectCfg 
         * n. S_OnOffTestCfg 
         *********************************************************************************************/
        #region Config Adjusutment Struct Define 
        /// <summary>
        /// A. Hall Parameter 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_HallParamCfg
        {
            /// <summary>
            /// LayoutKind.Sequential fixes field order for marshalling, so reordering or inserting
            /// fields in any of these structs shifts the offsets of every later field. With default
            /// packing the float is aligned to 4. The nine bytes here sit at offsets 0 to 8, three
            /// pad bytes follow, the float sits at 12 and the last twelve bytes at 16 to 27, giving
            /// a marshalled size of 28.
            /// </summary>
            public byte byHallMd;
            public byte byHallComMd;
            public byte byHall0RevEn;
            public byte byHall1RevEn;
            public byte byHall2RevEn;
            public byte byHallFgMd;
            public byte byHallForMd;
            public byte byHallStaMd;
            public byte byHallCorMd;
            public float fHallLockSel;
            public byte byHallPllEn;
            public byte byHallLockSwi;
            public byte byHallStaOp;
            public byte byHallSwiMd;
            public byte byHallCalMd;
            public byte byHallSvMd;
            public byte byHallLockExt;
            public byte byHallLimSel;
            public byte byHallRsv1;
            public byte byHaDu;
            public byte byHaTi;
            public byte byHallAlignSpeed;
        }

        /// <summary>
        /// B. Hall Lead Angle MFP 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_HallLeadAngelMfpCfg
        {
            /// <summary>
            /// Ten byte fields fill offsets 0 to 9, so fMfpEk3 lands at 12 after two pad bytes. The
            /// four trailing bytes then end the struct at size 20.
            /// </summary>
            public byte byHallLA0;
            public byte byHallLA125;
            public byte byHallLA250;
            public byte byHallLA375;
            public byte byHallLA500;
            public byte byHallLA625;
            public byte byHallLA750;
            public byte byHallLA875;
            public byte byHallLA999;
            public byte byMfpEn;
            public float fMfpEk3;
            public byte byCarrierSel;
            public byte byRdsPu;
            public byte byHallPu;
            public byte byOuvpThr;
        }

        /// <summary>
        /// C. Control Mode Parameter
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_OhterParamS5Cfg
        {
            /// <summary>
            /// Fifteen bytes precede wSpdBlk0, so one pad byte puts that ushort at offset 16 for
            /// 2-byte alignment, followed by the other three at 18, 20 and 22.
            /// </summary>
            public byte byMcOffSel;
            public byte byIdleTime;
            public byte byTsdSel;

            public byte byOvpThr;
            public byte byPwrFltSel;
            public byte byEtcEn;

            public byte byPwrAmpSel;
            public byte byLimitSel;
            public byte byITripEn;

            public byte byLimitITrip;
            public byte byIsdMd2Time;
            public byte byIsdFltSel;

            public byte byIsdThr;
            public byte byITripRe;
            public byte byUvpThr;

            public ushort wSpdBlk0;
            public ushort wSpdBlk1;
            public ushort wSpdBlk2;
            public ushort wSpdBlkWid;

            public byte byTheCompSel;
            public byte byOcpDa;

            public byte byCmp0ModSel;
            public byte byCmp0Hys;
            /*************************************/
            public byte byAmpSingle;
            public byte byAmpFs;

            public byte byOvpDis;
            public byte byOcpDis;
            public byte byOcpSel;
            public byte byOcpMod;

            public byte byStallTstQMax;
            public byte byStallTstInc;
            public byte byDirInv;
            public byte byDirEn0;
            public byte byDirEn1;

            public byte byUdcUqEn;

            public byte byLcpDa;
            public byte byLimitMode;
            public byte byLimitEn;
        }

        /// <summary>
        /// D. App Mode Setting
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_AppStartupCfg
        {
            /// <summary>
            /// A 2-byte signed value followed by two bytes packs into 4 bytes with no padding.
            /// </summary>
            public Int16 i16SensorMode;
            public byte byCircuitType;
            public byte byChipType;
        }

        /// <summary>
        /// E. Motor hardware configuration
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_MotorParamHwCfg
        {
            /// <summary>
            /// The single leading byte is followed by three pad bytes before fDianZu at offset 4.
            /// The floats then sit at 4, 8, 12 and 16, byFanDaBeiShu at 20, fRV at 24 and byVdcAdj
            /// at 28, for a size of 32.
            /// </summary>
            public byte byJiDuiShu;
            public float fDianZu;
            public float fDianGan;
            public float fFanDianDongShi;
            public float fCaiYangDDianZu;
            public byte byFanDaBeiShu;
            public float fRV;
            public byte byVdcAdj;
        }

        /// <summary>
        /// F. S2 FOC Parameter
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_FocParamCfg
        {
            /// <summary>
            /// Eight flag bytes sit at offsets 0 to 7, so wFreqBase needs no padding at 8. The
            /// three bytes after it end at 12, and fLeadAngleSet is padded to 16.
            /// </summary>
            public byte bySMPMode;
            public byte byStaTsam0En;
            public byte byPllSmoEn;
            public byte byStaPllEn;
            public byte bySeg7En;
            public byte bySta7SegEn;
            public byte byAtanEn;
            public byte byStaSin;
            public ushort wFreqBase;

            public byte bySampleTime;
            public byte bySpdBw;
            public byte byEbwMode;
            public float fLeadAngleSet;
            public byte byEkNum;
            public ushort wEbw;
            public float fAtoBw;
            public byte byTSMIN;
            public float fDTSEL;
            public byte byKSILDE;
        }

        /// <summary>
        /// G.  Alignment 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_RpdAlignCfg
        {
            /// <summary>
            /// Ten plain bytes with no wider field, so the marshalled size is exactly 10 with no
            /// padding.
            /// </summary>
            public byte byRpdAlignEn;
            public byte byAlignTime;
            public byte byAlignDuty;
            public byte byRPD10;
            public byte byRPD11;
            public byte byRPD12;
            public byte byRPD20;
            public byte byRPD21;
            public byte byRPD123_2;

            public byte byRvsAlignEn;
        }

        /// <summary>
        /// H.  Start Parameter
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_StartCfg
        {
            /// <summary>
            /// Bytes alternate with floats, so each float is padded to the next multiple of 4.
            /// Offsets: byControlMode 0, fStartCurrent 4, byFocEfreqAccx 8, fFocEfreqMinx 12, two
            /// bytes at 16 and 17, fStartDutys 20, for a size of 24.
            /// </summary>
            public byte byControlMode;
            public float fStartCurrent;
            public byte byFocEfreqAccx;
            public float fFocEfreqMinx;
            public byte byFocEfreqHold;
            public byte byCloSpeed;
            public float fStartDutys;
        }

        /// <summary>
        /// I. Regiceted parameter
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_RunCfg
        {
            /// <summary>
            /// Three bytes come first, then four consecutive floats at 4, 8, 12 and 16. The seven
            /// trailing bytes fill 20 to 26, and the struct rounds up to 28.
            /// </summary>
            public byte byStaIncTime;
            public byte byStbInc;
            public byte byStaInc;
            public float fDqKp;
            public float fDqKi;
            public float fWKp;
            public float fWKi;
            public byte byTBlock;
            public byte byGliBlkEn;
            public byte byLowSpdEn;

            public byte byPwmFltEn;
            public byte byItripSrc;
            public byte byPwmOnoffhys;
            public byte byPwmOnoffhysClk;
        }

        /// <summary>
        /// J. Phase Advance
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_WindHandleCfg
        {
            /// <summary>
            /// The double forces 8-byte alignment, so dStaticSpeed sits at offset 8 after six pad
            /// bytes. The six trailing bytes fill 16 to 21, and the size rounds up to 24.
            /// </summary>
            public byte byRsdEn;
            public byte byRsdMode;
            public double dStaticSpeed;
            public byte byRevBrakeSpeed;
            public byte byForwardStaSpeed;
            public byte byRSD230;
            public byte byRSD231;
            public byte byRsdHallFilter;

            public byte byRsdBrakeEn;
        }

        /// <summary>
        /// K.  Other configuration
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_OtherCfg
        {
            /// <summary>
            /// Thirteen byte fields and nothing wider, so no padding is inserted and the size is
            /// 13.
            /// </summary>
            public byte bySpdCtrlMd;
            public byte byPwmOffDis;
            public byte byPwmRevEn;

            public byte byQuickSta;
            public byte byCurveEnSpd;
            public byte byFgMul;
            public byte byFgDiv;
            public byte byFgIdleSet;
            public byte byFgSet;
            public byte byFgRd;
            public byte byStartClk;

            public byte byFgRdMd;
            public byte bySlpDis;
         }

        /// <summary>
        ///  L. Protect Others
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_ProtectCfg
        {
            /// <summary>
            /// Five bytes precede wLockMinSpeed, so three pad bytes place the two UInt32 fields at
            /// offsets 8 and 12. byLockEmfThd follows at 16, and the two floats are padded to 20
            /// and 24.
            /// </summary>
            public byte byFaultRecovTimes;
            public byte byLock0;
            public byte byLock1;
            public byte byLock2;
            public byte byLossPhaseEn;
            public UInt32 wLockMinSpeed;
            public UInt32 wLocMaxSpeed;
            public byte byLockEmfThd;
            public float fLockEmf;
            public float fLpNorhCurrent;
            public byte byOtpAdj;
            public byte byLtpAdj;
        }

        /// <summary>
        /// N. OnOff test configuration
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_OnOffTestCfg
        {
            /// <summary>
            /// Five bytes and one pad byte put the four UInt16 counters at 6 to 13. Two more pad
            /// bytes align dTgtSpeed to 16, the three doubles fill 16 to 39, and byDirSwitch at 40
            /// rounds the size up to 48.
            /// </summary>
            public byte byOnOffTestEn;

            public byte byStartDuty;
            public byte byStopDuty;

            public byte byStartDuration;
            public byte byStopDuration;

            public UInt16 wTotalSetCnt;
            public UInt16 wExecutedCnt;
            public UInt16 wFailCnt;
            public UInt16 wPassCnt;

            public Double dTgtSpeed;
            public Double dMinDetectTime;
            public Double dMaxDetectTime;

            public byte byDirSwitch;
        };

        /// <summary>
        /// n. User control configuration
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_UserStatusInfoCtrlCfg
        {
            /// <summary>
            /// Nine single-byte fields, including UID1, so the struct marshals to exactly 9 bytes.
            /// </summary>
            public byte bySlaveId;
            public byte UID1;
            public byte bySpdCtrl;
            public byte bySpiDebug;
            public byte byDbgMd;
            public byte byMotorDir;
            public byte byPwmEn;
            public byte byFDS0;
            public byte byFDS1;
        };
        /// <summary>
        /// CharSet.Unicode has an effect only in this struct, because strStatus is the one string
        /// field in the file. It makes that field marshal as wide characters, and the string also
        /// means this struct cannot be copied as raw bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_OnOffTestRecordCfg
        {
            public DateTime dtBeginTime;
            public DateTime dtEndTime;
            public Double dTimeInterval;
            public Double dCurSpeed;
            public string strStatus;
            public byte byPassStatus;
        }
        /********************************E2P Config Other Page Define*****************************
         * a. S_ExtendParamCfg
         * b. S_TargetSpeedCurveCfg 
         * c. S_SpecialRegCfg
         ******************************************************************************************/
        /// <summary>
        /// a. Extend function
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_ExtendParamCfg
        {

            /// <summary>
            /// Three bytes and one pad byte put wLimitSpeed at offset 4. The sixteen single-byte
            /// fields fill 8 to 23, byAddr_94 sits at 24, and fMpf_K3 is padded to 28.
            /// </summary>
            public byte bySpeedVSet;
            public byte byVRefSel;
            public byte byFgTimeSel;
            public UInt32 wLimitSpeed;

            public byte byAddr_A8;
            public byte byAddr_A9;
            public byte byAddr_AA;
            public byte byAddr_AB;
            public byte byAddr_AC;
            public byte byAddr_AD;
            public byte byAddr_AE;
            public byte byAddr_AF;
            public byte byAddr_B0;
            public byte byAddr_B1;
            public byte byAddr_B2;
            public byte byAddr_B3;
            public byte byAddr_B4;
            public byte byAddr_B5;
            public byte byAddr_B6;
            public byte byAddr_B7;
            //BEMF_K3 control
            public byte byAddr_94; 
            public float fMpf_K3;
            public byte byAddr_B8;
            public byte byAddr_B9;
            public byte byAddr_BA;
            public byte byAddr_BB;
            public byte byAddr_BC;
            public byte byAddr_BD;
            public byte byAddr_BE;
            public byte byAddr_BF;
            public byte byAddr_97;
            public byte byAddr_98;
            public byte byAddr_99;
            public byte byAddr_9A;
            public byte byAddr_9B;
            public byte byAddr_A1;
            public byte byAddr_A2;
        }

        /// <summary>
        /// b. FG Control Mode Setting
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_TargetSpeedCurveCfg
        {
            /// <summary>
            /// Four bytes exactly fill offsets 0 to 3, so the two UInt32 fields start at 4 and 8
            /// with no padding. The six floats follow at 12 to 35, and the six trailing bytes bring
            /// the size to 44 after rounding.
            /// </summary>
            public byte byXON0;
            public byte byX_ON;
            public byte byX_Max;
            public byte byPreCtrlMode;
            public UInt32 wMinSpeed;
            public UInt32 wMaxSpeed;
            public float fMinCurrent;
            public float fMaxCurrent;
            public float fMinPower;
            public float fMaxPower;
            public float fMinSpeedVol;
            public float fMaxSpeedVol;
            public byte byYMaxSel;
            public byte byPwmX98En;
            public byte byY_ON;
            public byte byY_25;
            public byte byY_50;
            public byte byY_75;
        }

        /// <summary>
        /// c. Other special register
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_SpecialRegCfg
        {
            /// <summary>
            /// Nineteen bytes precede fRV, so it is padded to offset 20, and the remaining byte
            /// fields follow it without gaps.
            /// </summary>
            public byte byOcpSel;
            public byte byIsdDirRev;
            public byte byOvpSel;
            public byte byTsdSel;
            public byte byDzSet;
            public byte byDpmDis;

            public byte byOvpDis;
            public byte byOcpDis;
            public byte byTsdDis;
            public byte byFocDis;
            public byte byBootMod;
            public byte byUvloDis;
            public byte byIdleBrakeEn;

            public byte byTSMin;
            public byte byRvsAlignEn;
            public byte byRvsCutSel;
            public byte byNewSingle;
            public byte byDigTst;
            public byte byDigMoniCt;
            public float fRV;
            public byte byTestMode;

            public byte byIrefDis;
            public byte ItripTrgDlyDis;
            public byte AnTrgDlyDis;
            public byte byOutMap;
            public byte byLRev;

            public byte bySvpwmDis;
            public byte byFocLdVoltKp;
            public byte byFocLqVoltKp;
            public byte byFocFluxVoltKp;

            public byte byOtpMod;
            public byte byHallOvMd;
            public byte byHallLttEn;

            public byte byDrvDisMod;
            public byte byStallTstEn;
            public byte byCmp0CkSel;
            public byte byVspDivSel;
            public byte byUvloSel;
            public byte byLtpHysPd;
            public byte byLcpHys;
        }

        /// <summary>
        /// Each of these fields is a struct, not a reference. Members can be assigned in place
        /// through the field, but copying a field into a local gives an independent copy whose
        /// changes never reach this object.
        /// </summary>
        public S_HallParamCfg m_sHallParamCfg;
        public S_HallLeadAngelMfpCfg m_sHallLAMfpCfg;
        public S_OhterParamS5Cfg m_sOtherParamS5Cfg;
        public S_AppStartupCfg m_sAppStartupCfg;
        public S_MotorParamHwCfg m_sMotorParamHwCfg;
        public S_FocParamCfg m_sFocParamCfg;
        public S_RpdAlignCfg m_sIpdAlignCfg;
        public S_StartCfg m_sStartCfg;
        public S_RunCfg m_sRunCfg;
        public S_WindHandleCfg m_sWindHandleCfg;
        public S_OtherCfg m_sOhterCfg;
        public S_ProtectCfg m_sProtectCfg;
        public S_OnOffTestCfg m_sOnOffTestCfg;
        public S_UserStatusInfoCtrlCfg m_sUserStatusInfoCfg;
        /// <summary>
        /// Starts at the enum's zero value, eFT32_CTRL_VOLTAGE_LOOP, until something assigns it.
        /// </summary>
        public E_ControlMode m_eCtrlMode;
        public S_SpecialRegCfg m_eSpecialRegCfg;
        public S_ExtendParamCfg m_sExtendCfg;
        public S_TargetSpeedCurveCfg m_sTargetSpdCurve;

        public MainWindow mainWindow
        {
            get;
            set;
        }

        public ParamStructureDef()
        {
            // Needs a running WPF Application, or Application.Current is null and this throws. A
            // main window of a different type makes the cast throw, and a null MainWindow is
            // simply stored as null.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
        }
        #endregion


    }
}
