/*
 * Moves one page of motor and Hall settings between three places on the main window: the
 * commonConfigSetting object, the working m_sMotorParamCfg structure and the page's WPF controls.
 * OpenSpecifyConfig copies commonConfigSetting into m_sMotorParamCfg. HandleParamDisplay writes
 * m_sMotorParamCfg into the controls, and ConverUIToParam reads the controls back into
 * m_sMotorParamCfg. UpdateUIDataToUserCfg then copies m_sMotorParamCfg into commonConfigSetting,
 * while Init2DefaultConfig resets m_sMotorParamCfg instead of loading it. HandleParamDisplay only
 * appends combo box items, so ClearUIContent has to run before each repeat display.
 */
using System;
using System.Windows.Controls;

namespace TelviLix
{
    /// <summary>
    /// Holds no data of its own beyond the mainWindow reference; every method reads and writes
    /// fields on that window. Each instance built by the constructor points at the application's
    /// main window, so all such instances act on the same data unless the setter replaces the
    /// reference.
    /// </summary>
    public class C_DlgItemSetting45
    {
        /// <summary>
        /// Binds to the application's current main window. The explicit cast throws
        /// InvalidCastException when that window is another Window type. If no main window exists
        /// yet, the property is null and the first method call fails with NullReferenceException
        /// instead, so build this only after the MainWindow has been created and assigned.
        /// </summary>
        public C_DlgItemSetting45()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
        }

        /// <summary>
        /// Backing field for mainWindow and the only field the class has.
        /// </summary>
        private MainWindow k;
        /// <summary>
        /// Every method dereferences this without checking it for null, so a null assigned through
        /// the setter makes the next call throw NullReferenceException.
        /// </summary>
        public MainWindow mainWindow
        {
            get { return k; }
            set { k = value; }
        }

        /// <summary>
        /// Resets the m_sHallParamCfg, m_sHallLAMfpCfg and m_sOtherParamS5Cfg sections of
        /// m_sMotorParamCfg to fixed defaults, most of them zero. fMfpEk3 (2.5) and byITripRe (1)
        /// are the only non-zero defaults. m_eSpecialRegCfg and m_sExtendCfg are not touched, so
        /// they keep their previous values. The controls are not refreshed here, so
        /// HandleParamDisplay has to follow for the page to show the defaults. Always returns 0.
        /// </summary>
        public int Init2DefaultConfig()
        {
            // Status code; nothing below changes it, so callers always receive 0.
            int e = 0;
            // Hall section: every field is cleared to 0, including the float fHallLockSel.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 0;
            // A cleared fHallLockSel of 0 is the value GetHallLockSelByIdx maps to position 0.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaDu = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaTi = 0;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed = 0;

            // All nine byHallLA values start at 0, and HandleParamDisplay writes them into their
            // labels as the text "0".
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = 0;
            // With byMfpEn at 0, HandleParamDisplay checks radioBtn_MfpDis.
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = 0;
            // 2.5f is the default written here. ConverUIToParam later overwrites it with whatever
            // text textBox_MfpEk3 holds.
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = 2.5f;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = 0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = 0;

            // S5 section. The 16-bit wSpdBlk fields are cleared the same way as the byte fields.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTsdSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdThr = 0;
            // byITripRe defaults to 1, which HandleParamDisplay shows by checking
            // radioBtn_IripRe1.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = 0;
            // The four speed-block words start at 0 and appear as "0" in their text boxes on the
            // next display.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpDis = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstQMax = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstInc = 0;
            // byDirInv, byDirEn0 and byDirEn1 all start at 0. Only the first two have controls
            // that ConverUIToParam reads.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1 = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = 0;
            // byLimitMode 0 makes HandleParamDisplay leave all four LimitMod buttons unchecked.
            // byLimitEn 0 selects index 0 in com_LimitEn.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = 0;
            return e;
        }

        /// <summary>
        /// Loads every page field from mainWindow.commonConfigSetting into m_sMotorParamCfg,
        /// including the m_eSpecialRegCfg values that Init2DefaultConfig leaves alone. The copy
        /// pairs each m_-prefixed member with its section field; a few pairs differ in name, as
        /// noted below. Unlike UpdateUIDataToUserCfg, this method does not null-check
        /// commonConfigSetting, so a null value throws NullReferenceException. Always returns 0.
        /// </summary>
        public int OpenSpecifyConfig(string filename)
        {
            // Status code; nothing below changes it, so callers always receive 0.
            int e = 0;

            // Values are copied as they are, with no range check. An out-of-range byte only shows
            // up later in HandleParamDisplay: for example, byHallMd 2 selects combo position (2 +
            // 1) / 2 = 1.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallMd = mainWindow.commonConfigSetting.m_byHallMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = mainWindow.commonConfigSetting.m_byHallComMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = mainWindow.commonConfigSetting.m_byHall0RevEn;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = mainWindow.commonConfigSetting.m_byHall1RevEn;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = mainWindow.commonConfigSetting.m_byHall2RevEn;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = mainWindow.commonConfigSetting.m_byHallFgMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = mainWindow.commonConfigSetting.m_byHallForMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = mainWindow.commonConfigSetting.m_byHallStaMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = mainWindow.commonConfigSetting.m_byHallCorMd;
            // fHallLockSel is a float copied without rounding. GetHallLockSelByIdx compares it by
            // exact equality, so the stored value has to match one of its listed constants
            // exactly.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = mainWindow.commonConfigSetting.m_fHallLockSel;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = mainWindow.commonConfigSetting.m_byHallPllEn;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = mainWindow.commonConfigSetting.m_byHallLockSwi;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = mainWindow.commonConfigSetting.m_byHallStaOp;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = mainWindow.commonConfigSetting.m_byHallSwiMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = mainWindow.commonConfigSetting.m_byHallCalMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = mainWindow.commonConfigSetting.m_byHallSvMd;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = mainWindow.commonConfigSetting.m_byHallLockExt;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = mainWindow.commonConfigSetting.m_byHallLimSel;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = mainWindow.commonConfigSetting.m_byHallRsv1;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaDu = mainWindow.commonConfigSetting.m_byHaDu;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaTi = mainWindow.commonConfigSetting.m_byHaTi;
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed = mainWindow.commonConfigSetting.m_byHallAlignSpeed;

            // m_sHallLAMfpCfg section, copied one to one, including the float fMfpEk3.
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = mainWindow.commonConfigSetting.m_byHallLA0;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = mainWindow.commonConfigSetting.m_byHallLA125;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = mainWindow.commonConfigSetting.m_byHallLA250;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = mainWindow.commonConfigSetting.m_byHallLA375;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = mainWindow.commonConfigSetting.m_byHallLA500;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = mainWindow.commonConfigSetting.m_byHallLA625;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = mainWindow.commonConfigSetting.m_byHallLA750;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = mainWindow.commonConfigSetting.m_byHallLA875;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = mainWindow.commonConfigSetting.m_byHallLA999;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = mainWindow.commonConfigSetting.m_byMfpEn;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = mainWindow.commonConfigSetting.m_fMfpEk3;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = mainWindow.commonConfigSetting.m_byCarrierSel;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = mainWindow.commonConfigSetting.m_byRdsPu;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = mainWindow.commonConfigSetting.m_byHallPu;
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = mainWindow.commonConfigSetting.m_byOuvpThr;

            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = mainWindow.commonConfigSetting.m_byMcOffSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = mainWindow.commonConfigSetting.m_byIdleTime;
            // The source name differs here: commonConfigSetting keeps this value as m_byS5TsdSel.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTsdSel = mainWindow.commonConfigSetting.m_byS5TsdSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = mainWindow.commonConfigSetting.m_byOvpThr;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = mainWindow.commonConfigSetting.m_byEtcEn;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = mainWindow.commonConfigSetting.m_byPwrFltSel;
            // byPwrAmpSel is loaded here and saved by UpdateUIDataToUserCfg. No control in
            // ConverUIToParam or HandleParamDisplay reads or writes it, so it passes through
            // unchanged.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel = mainWindow.commonConfigSetting.m_byPwrAmpSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = mainWindow.commonConfigSetting.m_byLimitSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = mainWindow.commonConfigSetting.m_byITripEn;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = mainWindow.commonConfigSetting.m_byLimitITrip;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = mainWindow.commonConfigSetting.m_byIsdMd2Time;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = mainWindow.commonConfigSetting.m_byIsdFltSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdThr = mainWindow.commonConfigSetting.m_byIsdThr;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = mainWindow.commonConfigSetting.m_byITripRe;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = mainWindow.commonConfigSetting.m_byUvpThr;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = mainWindow.commonConfigSetting.m_wSpdBlk0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = mainWindow.commonConfigSetting.m_wSpdBlk1;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = mainWindow.commonConfigSetting.m_wSpdBlk2;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = mainWindow.commonConfigSetting.m_wSpdBlkWid;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = mainWindow.commonConfigSetting.m_byTheCompSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = mainWindow.commonConfigSetting.m_byOcpDa;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = mainWindow.commonConfigSetting.m_byCmp0ModSel;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = mainWindow.commonConfigSetting.m_byCmp0Hys;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = mainWindow.commonConfigSetting.m_byAmpSingle;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = mainWindow.commonConfigSetting.m_byAmpFs;
            // byOvpDis, byOcpDis and byOcpSel come from the Bk-suffixed members.
            // UpdateUIDataToUserCfg writes them back to the same three members.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpDis = mainWindow.commonConfigSetting.m_byOvpDisBk;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = mainWindow.commonConfigSetting.m_byOcpDisBk;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = mainWindow.commonConfigSetting.m_byOcpSelBk;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = mainWindow.commonConfigSetting.m_byOcpMod;
            // byStallTstQMax and byStallTstInc are loaded and saved but have no control on this
            // page, so they keep the loaded value through a display and read-back cycle.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstQMax = mainWindow.commonConfigSetting.m_byStallTstQMax;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstInc = mainWindow.commonConfigSetting.m_byStallTstInc;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = mainWindow.commonConfigSetting.m_byDirInv;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = mainWindow.commonConfigSetting.m_byDirEn0;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1 = mainWindow.commonConfigSetting.m_byDirEn1;
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn = mainWindow.commonConfigSetting.m_byUdcUqEn;

            // Within this class, m_eSpecialRegCfg is filled only here. The page controls never
            // edit it, and UpdateUIDataToUserCfg copies it back unchanged.
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn = mainWindow.commonConfigSetting.m_byHallLttEn;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn = mainWindow.commonConfigSetting.m_byStallTstEn;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel = mainWindow.commonConfigSetting.m_byCmp0CkSel;
            // The source members are spelled m_byFlocLdVoltKp and m_byFlocLqVoltKp, while the
            // targets are byFocLdVoltKp and byFocLqVoltKp. Keep both spellings when editing either
            // side.
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocLdVoltKp = mainWindow.commonConfigSetting.m_byFlocLdVoltKp;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocLqVoltKp = mainWindow.commonConfigSetting.m_byFlocLqVoltKp;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp = mainWindow.commonConfigSetting.m_byFocFluxVoltKp;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd = mainWindow.commonConfigSetting.m_byHallOvMd;
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod = mainWindow.commonConfigSetting.m_byDrvDisMod;

            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = mainWindow.commonConfigSetting.m_byLcpDa;
            // byLimitMode is read from m_byLimitMd. It has to be copied before the check below,
            // which reads the copied value.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = mainWindow.commonConfigSetting.m_byLimitMd;
            
            // Copies byLimitEn as stored; the check below may raise it.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = mainWindow.commonConfigSetting.m_byLimitEn;

            byte byLimitMd = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode;
            byte byLimitEn = mainWindow.commonConfigSetting.m_byLimitEn;
            // A non-zero limit mode is never left with byLimitEn at 0 after loading. In that case
            // byLimitEn is forced to 1. Examples: mode 3 with enable 0 loads as enable 1; mode 0
            // with enable 0 stays 0; mode 2 with enable 2 stays 2.
            if (byLimitMd != 0 && byLimitEn == 0)
            {
                // Only the working copy changes. commonConfigSetting still holds 0 until
                // UpdateUIDataToUserCfg writes the forced value back.
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = 1;
            }
            return e;
        }

        /// <summary>
        /// Copies m_sMotorParamCfg back into commonConfigSetting, the reverse of OpenSpecifyConfig,
        /// using the same renamed pairs. Returns false and copies nothing when either object is
        /// null, and true otherwise. It reads only m_sMotorParamCfg, not the controls, so
        /// ConverUIToParam has to run first for on-screen edits to be included.
        /// </summary>
        public bool UpdateUIDataToUserCfg()
        {
            // Both objects are dereferenced on every line below. Checking them up front means the
            // null case copies nothing at all, rather than failing halfway.
            if (mainWindow.commonConfigSetting == null || mainWindow.m_sMotorParamCfg == null)
            {
                return false;
            }
            // Hall section copied back field for field into the m_-prefixed members.
            mainWindow.commonConfigSetting.m_byHallMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallMd;
            mainWindow.commonConfigSetting.m_byHallComMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd;
            mainWindow.commonConfigSetting.m_byHall0RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn;
            mainWindow.commonConfigSetting.m_byHall1RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn;
            mainWindow.commonConfigSetting.m_byHall2RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn;
            mainWindow.commonConfigSetting.m_byHallFgMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;
            mainWindow.commonConfigSetting.m_byHallForMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd;
            mainWindow.commonConfigSetting.m_byHallStaMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd;
            mainWindow.commonConfigSetting.m_byHallCorMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;
            mainWindow.commonConfigSetting.m_fHallLockSel = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel;
            mainWindow.commonConfigSetting.m_byHallPllEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn;
            mainWindow.commonConfigSetting.m_byHallLockSwi = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi;
            mainWindow.commonConfigSetting.m_byHallStaOp = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp;
            mainWindow.commonConfigSetting.m_byHallSwiMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd;
            mainWindow.commonConfigSetting.m_byHallCalMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd;
            mainWindow.commonConfigSetting.m_byHallSvMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;
            mainWindow.commonConfigSetting.m_byHallLockExt = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt;
            mainWindow.commonConfigSetting.m_byHallLimSel = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel;
            mainWindow.commonConfigSetting.m_byHallRsv1 = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1;
            mainWindow.commonConfigSetting.m_byHaDu = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaDu;
            mainWindow.commonConfigSetting.m_byHaTi = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaTi;
            mainWindow.commonConfigSetting.m_byHallAlignSpeed = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed;

            mainWindow.commonConfigSetting.m_byHallLA0 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0;
            mainWindow.commonConfigSetting.m_byHallLA125 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125;
            mainWindow.commonConfigSetting.m_byHallLA250 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250;
            mainWindow.commonConfigSetting.m_byHallLA375 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375;
            mainWindow.commonConfigSetting.m_byHallLA500 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500;
            mainWindow.commonConfigSetting.m_byHallLA625 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625;
            mainWindow.commonConfigSetting.m_byHallLA750 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750;
            mainWindow.commonConfigSetting.m_byHallLA875 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875;
            mainWindow.commonConfigSetting.m_byHallLA999 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999;
            mainWindow.commonConfigSetting.m_byMfpEn = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn;
            mainWindow.commonConfigSetting.m_fMfpEk3 = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3;
            mainWindow.commonConfigSetting.m_byCarrierSel = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;
            mainWindow.commonConfigSetting.m_byRdsPu = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu;
            mainWindow.commonConfigSetting.m_byHallPu = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu;
            mainWindow.commonConfigSetting.m_byOuvpThr = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr;

            mainWindow.commonConfigSetting.m_byMcOffSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel;
            mainWindow.commonConfigSetting.m_byIdleTime = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime;
            // Mirrors the renamed load: byTsdSel is saved to m_byS5TsdSel.
            mainWindow.commonConfigSetting.m_byS5TsdSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTsdSel;
            mainWindow.commonConfigSetting.m_byOvpThr = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            mainWindow.commonConfigSetting.m_byPwrFltSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel;
            mainWindow.commonConfigSetting.m_byEtcEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn;
            mainWindow.commonConfigSetting.m_byPwrAmpSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel;
            mainWindow.commonConfigSetting.m_byLimitSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel;
            mainWindow.commonConfigSetting.m_byITripEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn;
            mainWindow.commonConfigSetting.m_byLimitITrip = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip;

            mainWindow.commonConfigSetting.m_byLcpDa = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa;
            // byLimitMode goes back to m_byLimitMd. Because of OpenSpecifyConfig's forcing rule,
            // the m_byLimitEn saved at the end may now be 1 where the loaded value was 0.
            mainWindow.commonConfigSetting.m_byLimitMd = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode;
            mainWindow.commonConfigSetting.m_byIsdMd2Time = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time;
            mainWindow.commonConfigSetting.m_byIsdFltSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel;
            mainWindow.commonConfigSetting.m_byIsdThr = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdThr;
            mainWindow.commonConfigSetting.m_byITripRe = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe;
            mainWindow.commonConfigSetting.m_byUvpThr = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;
            mainWindow.commonConfigSetting.m_wSpdBlk0 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0;
            mainWindow.commonConfigSetting.m_wSpdBlk1 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1;
            mainWindow.commonConfigSetting.m_wSpdBlk2 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2;
            mainWindow.commonConfigSetting.m_wSpdBlkWid = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid;
            mainWindow.commonConfigSetting.m_byTheCompSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel;
            mainWindow.commonConfigSetting.m_byOcpDa = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;
            mainWindow.commonConfigSetting.m_byCmp0ModSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel;
            mainWindow.commonConfigSetting.m_byCmp0Hys = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys;
            mainWindow.commonConfigSetting.m_byAmpSingle = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle;
            mainWindow.commonConfigSetting.m_byAmpFs = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs;
            // The Bk-suffixed members receive byOvpDis, byOcpDis and byOcpSel, matching the
            // members OpenSpecifyConfig reads from.
            mainWindow.commonConfigSetting.m_byOvpDisBk = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpDis;
            mainWindow.commonConfigSetting.m_byOcpDisBk = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis;
            mainWindow.commonConfigSetting.m_byOcpSelBk = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel;
            mainWindow.commonConfigSetting.m_byOcpMod = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod;
            mainWindow.commonConfigSetting.m_byStallTstQMax = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstQMax;
            mainWindow.commonConfigSetting.m_byStallTstInc = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byStallTstInc;
            mainWindow.commonConfigSetting.m_byDirInv = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv;
            mainWindow.commonConfigSetting.m_byDirEn0 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0;
            mainWindow.commonConfigSetting.m_byDirEn1 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1;
            mainWindow.commonConfigSetting.m_byUdcUqEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn;

            // Special-register values round-trip unchanged, since nothing in this class edits them
            // between load and save. The Floc spelling is kept on the commonConfigSetting side.
            mainWindow.commonConfigSetting.m_byFlocLdVoltKp = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocLdVoltKp;
            mainWindow.commonConfigSetting.m_byFlocLqVoltKp = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocLqVoltKp;
            mainWindow.commonConfigSetting.m_byFocFluxVoltKp = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp;
            mainWindow.commonConfigSetting.m_byHallOvMd = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd;
            mainWindow.commonConfigSetting.m_byHallLttEn = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn;
            mainWindow.commonConfigSetting.m_byDrvDisMod = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod;
            mainWindow.commonConfigSetting.m_byStallTstEn = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn;
            mainWindow.commonConfigSetting.m_byCmp0CkSel = mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel;
            // byLimitEn is saved last. It holds either the com_LimitEn position read by
            // ConverUIToParam or the value forced on load.
            mainWindow.commonConfigSetting.m_byLimitEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn;



            return true;
        }

        /// <summary>
        /// Empties the three combo boxes that HandleParamDisplay fills from resources.
        /// HandleParamDisplay appends without clearing, so a second call without this in between
        /// would give 10, 8 and 32 items instead of 5, 4 and 16. After clearing, SelectedIndex is
        /// -1, so ConverUIToParam should not run before the boxes are refilled. Always returns
        /// true.
        /// </summary>
        public bool ClearUIContent()
        {
            mainWindow.comboBox_HallMode.Items.Clear();
            mainWindow.comboBox_HallFgMd.Items.Clear();
            mainWindow.comboBox_CmpModeSel.Items.Clear();
            return true;
        }

        /// <summary>
        /// Reads every control on the page back into m_sMotorParamCfg and two m_sExtendCfg
        /// registers. Returns false only when m_sMotorParamCfg is null; otherwise it returns true
        /// or throws. The Parse calls throw FormatException or OverflowException on bad text, and
        /// the (bool) casts throw InvalidOperationException when IsChecked is null. Values are
        /// written in place as they are read, so a failure midway leaves the earlier fields already
        /// updated. Fields with no control here keep whatever was loaded.
        /// </summary>
        public bool ConverUIToParam()
        {
            if (mainWindow.m_sMotorParamCfg == null)
            {
                return false;
            }

            // SelectedIndex is -1 when nothing is selected, and the cast then yields 255 in the
            // default unchecked context. This method never assigns byHallMd directly; the list
            // position is handed to CalculationHallModelSelectedResult. HandleParamDisplay maps
            // the other way with (byHallMd + 1) / 2.
            byte byTemp = (byte)mainWindow.comboBox_HallMode.SelectedIndex;
            mainWindow.CalculationHallModelSelectedResult(byTemp);

            // Three separate ifs rather than else-if: if several buttons are checked, the last one
            // wins, and if none is checked, byHallComMd keeps its previous value. Only 0, 1 and 3
            // can be produced here.
            if (true == (bool)mainWindow.radioBtn_HallComMd0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = 0;
            }
            if (true == (bool)mainWindow.radioBtn_HallComMd1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = 1;
            }
            if (true == (bool)mainWindow.radioBtn_HallComMd3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = 3;
            }

            // Two-button groups are read from one button only. The Dis or 0 button checked gives
            // 0; anything else, including neither button checked, gives 1.
            if (true == (bool)mainWindow.radioBtn_Hall0RevDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = 1;
            }

            if (true == (bool)mainWindow.radioBtn_Hall1RevDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = 1;
            }

            if (true == (bool)mainWindow.radioBtn_Hall2RevDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = 1;
            }

            // The position is stored directly, so entries 0 to 3 become byHallFgMd 0 to 3. With no
            // selection, -1 becomes 255.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = (byte)mainWindow.comboBox_HallFgMd.SelectedIndex;

            if (true == (bool)mainWindow.radioBtn_HallForMdDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallStaMdDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallCorMdDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallPllDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallLockSwiDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallStaOpDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallCalMdDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallSvMdDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = 1;
            }

            // This group is inverted compared with the others: radioBtn_HallLockExtEn checked
            // stores 0, and anything else stores 1. HandleParamDisplay uses the same inverted
            // mapping, so the value round-trips.
            if (true == (bool)mainWindow.radioBtn_HallLockExtEn.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallLimSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallRsv1_0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = 1;
            }

            // byHallSwiMd comes from the label text, not slider_HallSwiMd.Value.
            // GetHallSwiMdByName turns "ACB" into 3 and any unrecognised text into 5.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = GetHallSwiMdByName(mainWindow.textBlock_HallSwiMd.Text);
            // Parsed with the current culture, the same culture HandleParamDisplay's ToString used
            // when it wrote the label, so the decimal separator written there is read the same way
            // here.
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = Single.Parse(mainWindow.textBlock_HallLockSel.Text);
            // Byte.Parse throws FormatException for empty or non-numeric text, and
            // OverflowException for numbers outside 0 to 255, such as "300" or "-1".
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaDu = Byte.Parse(mainWindow.textBox_HaDu.Text);
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaTi = Byte.Parse(mainWindow.textBox_HaTi.Text);
            mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed = Byte.Parse(mainWindow.textBox_HallAlignSpeed.Text);

            // The nine byHallLA values are taken from their labels, not from the slider values.
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = Byte.Parse(mainWindow.textBlock_HallLa0.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = Byte.Parse(mainWindow.textBlock_HallLa125.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = Byte.Parse(mainWindow.textBlock_HallLa250.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = Byte.Parse(mainWindow.textBlock_HallLa375.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = Byte.Parse(mainWindow.textBlock_HallLa500.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = Byte.Parse(mainWindow.textBlock_HallLa625.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = Byte.Parse(mainWindow.textBlock_HallLa750.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = Byte.Parse(mainWindow.textBlock_HallLa875.Text);
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = Byte.Parse(mainWindow.textBlock_HallLa999.Text);

            if (true == (bool)mainWindow.radioBtn_MfpDis.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = 1;
            }

            // Single.Parse uses the current culture and allows thousands separators. Under an
            // English culture, the text "2,5" therefore reads as 25, not 2.5.
            mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = (float)Single.Parse(mainWindow.textBox_MfpEk3.Text);

            // Four-button groups use the same separate-if pattern. With no button checked,
            // byCarrierSel keeps its previous value.
            if (true == (bool)mainWindow.radioBtn_CarrierSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = 0;
            }
            if (true == (bool)mainWindow.radioBtn_CarrierSel1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = 1;
            }
            if (true == (bool)mainWindow.radioBtn_CarrierSel2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = 2;
            }
            if (true == (bool)mainWindow.radioBtn_CarrierSel3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = 3;
            }

            if (true == (bool)mainWindow.radioBtn_RdsPu0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = 1;
            }

            if (true == (bool)mainWindow.radioBtn_HallPu0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = 1;
            }

            if (true == (bool)mainWindow.radioBtn_OuvpThr0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = 1;
            }

            // byMcOffSel and byIdleTime follow the four-button pattern. HandleParamDisplay checks
            // button 3 for any stored value above 2, so a stored 7 reads back as 3.
            if (true == (bool)mainWindow.radioBtn_McOffSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = 0;
            }
            if (true == (bool)mainWindow.radioBtn_McOffSel1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = 1;
            }
            if (true == (bool)mainWindow.radioBtn_McOffSel2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = 2;
            }
            if (true == (bool)mainWindow.radioBtn_McOffSel3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = 3;
            }

            if (true == (bool)mainWindow.radioBtn_IdleTime0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = 0;
            }
            if (true == (bool)mainWindow.radioBtn_IdleTime1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = 1;
            }
            if (true == (bool)mainWindow.radioBtn_IdleTime2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = 2;
            }
            if (true == (bool)mainWindow.radioBtn_IdleTime3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = 3;
            }

            // Slider.Value is a double, and the cast drops the fraction, so 3.7 stores 3. For
            // byOvpThr, the slider rather than a text box is the source.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = (byte)mainWindow.slider_OvpThr.Value;

            if (true == (bool)mainWindow.radioBtn_PwrFltSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = 0;
            }
            if (true == (bool)mainWindow.radioBtn_PwrFltSel1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = 1;
            }
            if (true == (bool)mainWindow.radioBtn_PwrFltSel2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = 2;
            }
            if (true == (bool)mainWindow.radioBtn_PwrFltSel3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = 3;
            }

            if (true == (bool)mainWindow.radioBtn_EtcEn0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = 1;
            }

            // byLimitSel is parsed from its label, not from slider_LimitSel.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = Byte.Parse(mainWindow.textBlock_LimitSel.Text);

            if (true == (bool)mainWindow.radioBtn_ITripEn0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = 1;
            }
            // HandleParamDisplay sets both textBox_LimitITrip and slider_LimitITrip, but only the
            // text box is read here. If the two disagree, the text box wins; byLcpDa below works
            // the same way.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = Byte.Parse(mainWindow.textBox_LimitITrip.Text);

            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = Byte.Parse(mainWindow.textBlock_IsdMd2Time.Text);
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa = Byte.Parse(mainWindow.textBox_LcpDa.Text);

            // Unlike the other multi-button groups, none checked maps to 0 (handled below). All
            // values 0 to 4 therefore round-trip with HandleParamDisplay, which unchecks all four
            // buttons for 0.
            if (true == (bool)mainWindow.radioBtn_LimitMod1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 1;
            }
            if (true == (bool)mainWindow.radioBtn_LimitMod2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 2;
            }
            if (true == (bool)mainWindow.radioBtn_LimitMod3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 3;
            }
            if (true == (bool)mainWindow.radioBtn_LimitMod4.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 4;
            }

            // Runs after the four ifs so that 0 replaces any earlier mode when no button is
            // checked. HandleParamDisplay also unchecks all four buttons for values above 4, so a
            // stored 5 reads back here as 0.
            if (true != (bool)mainWindow.radioBtn_LimitMod1.IsChecked && true != (bool)mainWindow.radioBtn_LimitMod2.IsChecked &&
                true != (bool)mainWindow.radioBtn_LimitMod3.IsChecked && true != (bool)mainWindow.radioBtn_LimitMod4.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode = 0;
            }

            // The com_LimitEn position is stored as it is. The link to byLimitMode that
            // OpenSpecifyConfig enforces is not applied here, so mode 2 with position 0 is kept
            // until the next load.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn = (byte)mainWindow.com_LimitEn.SelectedIndex;
            

            // Four-button group. With none checked, byIsdFltSel keeps its previous value.
            if (true == (bool)mainWindow.radioBtn_IsdFltSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = 0;
            }
            if (true == (bool)mainWindow.radioBtn_IsdFltSel1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = 1;
            }
            if (true == (bool)mainWindow.radioBtn_IsdFltSel2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = 2;
            }
            if (true == (bool)mainWindow.radioBtn_IsdFltSel3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = 3;
            }

            // radioBtn_IripRe0 checked stores 0, otherwise 1. Init2DefaultConfig's default of 1
            // therefore shows on radioBtn_IripRe1.
            if (true == (bool)mainWindow.radioBtn_IripRe0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = 1;
            }

            // Same fraction-dropping double-to-byte cast as byOvpThr.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = (byte)mainWindow.slider_UvpThr.Value;

            // UInt16.Parse accepts 0 to 65535. Text such as "70000" throws OverflowException,
            // leaving the fields above already written.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = UInt16.Parse(mainWindow.textBox_SpdBlk0.Text);
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = UInt16.Parse(mainWindow.textBox_SpdBlk1.Text);
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = UInt16.Parse(mainWindow.textBox_SpdBlk2.Text);
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = UInt16.Parse(mainWindow.textBox_SpdBlkWid.Text);

            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = Byte.Parse(mainWindow.textBox_TheCompSel.Text);
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = Byte.Parse(mainWindow.textBox_OcpDa.Text);
            // Position 0 to 15 matches the sixteen Cfg_Com0MdSel entries that HandleParamDisplay
            // adds.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = (byte)mainWindow.comboBox_CmpModeSel.SelectedIndex;

            // Buttons radioBtn_Cmp0Phy0 to radioBtn_Cmp0Phy3 give byCmp0Hys 0 to 3.
            if (true == (bool)mainWindow.radioBtn_Cmp0Phy0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = 0;
            }
            if (true == (bool)mainWindow.radioBtn_Cmp0Phy1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = 1;
            }
            if (true == (bool)mainWindow.radioBtn_Cmp0Phy2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = 2;
            }
            if (true == (bool)mainWindow.radioBtn_Cmp0Phy3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = 3;
            }

            if (true == (bool)mainWindow.radioBtn_UdcUqEn0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn = 1;
            }

            if (true == (bool)mainWindow.radioBtn_AmpSingle0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = 1;
            }

            // Only radioBtn_AmpFs0 is read. When HandleParamDisplay checked that button because
            // bySMPMode was 0, byAmpFs is stored here as 0 even if it was loaded as 1.
            if (true == (bool)mainWindow.radioBtn_AmpFs0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = 1;
            }

            if (true == (bool)mainWindow.radioBtn_OcpDis0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = 1;
            }

            if (true == (bool)mainWindow.radioBtn_OcpSel0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = 0;
            }
            if (true == (bool)mainWindow.radioBtn_OcpSel1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = 1;
            }
            if (true == (bool)mainWindow.radioBtn_OcpSel2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = 2;
            }
            if (true == (bool)mainWindow.radioBtn_OcpSel3.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = 3;
            }

            // Three-button group: byOcpMod takes 0, 1 or 2, and with none checked it keeps its old
            // value.
            if (true == (bool)mainWindow.radioBtn_OcpMod0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = 0;
            }
            if (true == (bool)mainWindow.radioBtn_OcpMod1.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = 1;
            }
            if (true == (bool)mainWindow.radioBtn_OcpMod2.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = 2;
            }

            if (true == (bool)mainWindow.radioBtn_DirInv0.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = 1;
            }

            // Only byDirEn0 has controls here; byDirEn1 keeps the value it was loaded with.
            if (true == (bool)mainWindow.radioBtn_DirEn00.IsChecked)
            {
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = 0;
            }
            else{
                mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = 1;
            }

            // Convert.ToByte with base 16 reads the text as hexadecimal, so "1F" stores 31 and
            // "FF" stores 255. "100" overflows and non-hex text throws. Within this class, these
            // two registers are not loaded, saved or displayed by the other methods.
            mainWindow.m_sMotorParamCfg.m_sExtendCfg.byAddr_BC = Convert.ToByte(mainWindow.textBox_RegBC.Text, 16);
            mainWindow.m_sMotorParamCfg.m_sExtendCfg.byAddr_BD = Convert.ToByte(mainWindow.textBox_RegBD.Text, 16);

            return true;
        }

        /// <summary>
        /// Pass-through to MainWindow.InitSliderTicks, so HandleParamDisplay can prepare each
        /// slider from a resource-key prefix.
        /// </summary>
        public void InitSliderTicks(Slider slider, string strValPrefix)
        {
            mainWindow.InitSliderTicks(slider, strValPrefix);
        }

        /// <summary>
        /// Pushes every field of m_sMotorParamCfg onto the page: fills three combo boxes from
        /// window resources, checks radio buttons, sets sliders and text, and refreshes computed
        /// labels through MainWindow helpers. Most multi-button groups use else-if chains whose
        /// last branch catches every other value. For example, byCarrierSel 9 shows
        /// radioBtn_CarrierSel3, and ConverUIToParam then stores 3. A missing resource key makes
        /// FindResource throw. Returns 0.
        /// </summary>
        public int HandleParamDisplay()
        {
            int nRet = 0;
            int i = 0;
            string strResName = "Cfg_HallMode" ;
            string strResId = "" ;
            string strValue = "" ;
            // Builds five Hall mode entries from keys ending in 0, 1, 3, 5 and 7. For i of 0 and 1
            // the suffix is i; for i of 2, 3 and 4, i * 2 - 1 gives 3, 5 and 7.
            for(i=0; i<5; i++)
            {
                if (i <= 1)
                {
                    strResId = strResName + i.ToString();
                }
                else
                {
                    strResId = strResName + (i * 2 - 1).ToString();
                }
                // The (string) cast throws InvalidCastException if the resource exists but is not
                // a string.
                strValue = (string)System.Windows.Window.GetWindow(mainWindow).FindResource(strResId);
                mainWindow.comboBox_HallMode.Items.Add(strValue);
            }
            Byte tmpHallMode = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallMd;
            // Maps byHallMd back to a list position with integer division: 0 gives 0, 1 gives 1, 3
            // gives 2, 5 gives 3 and 7 gives 4. Even values land on a neighbour; for example, 4
            // gives (4 + 1) / 2 = 2, the entry for mode 3.
            mainWindow.comboBox_HallMode.SelectedIndex = (tmpHallMode + 1) / 2;


            Byte tmpHallComMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallComMd;
            // Any value other than 0 or 1 checks radioBtn_HallComMd3. A stored 2 therefore shows
            // as 3, and ConverUIToParam stores 3.
            if (tmpHallComMd == 0)
            {
                mainWindow.radioBtn_HallComMd0.IsChecked = true;
            }
            else if (tmpHallComMd == 1)
            {
                mainWindow.radioBtn_HallComMd1.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallComMd3.IsChecked = true;
            }


            Byte tmpHall0RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn;
            // Two-state fields show 0 on the Dis or 0 button and any non-zero value on the other.
            // A stored 2 or 255 therefore shows as enabled and comes back as 1.
            if (tmpHall0RevEn == 0)
            {
                mainWindow.radioBtn_Hall0RevDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_Hall0RevEn.IsChecked = true;
            }

            Byte tmpHall1RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn;
            if (tmpHall1RevEn == 0)
            {
                mainWindow.radioBtn_Hall1RevDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_Hall1RevEn.IsChecked = true;
            }

            Byte tmpHall2RevEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn;
            if (tmpHall2RevEn == 0)
            {
                mainWindow.radioBtn_Hall2RevDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_Hall2RevEn.IsChecked = true;
            }
            // Resources are resolved through the window that contains mainWindow.
            System.Windows.Window win = System.Windows.Window.GetWindow(mainWindow);
            string resName = null;
            resName = (string)win.FindResource("Cfg_HallFgMode0");
            mainWindow.comboBox_HallFgMd.Items.Add(resName);
            resName = (string)win.FindResource("Cfg_HallFgMode1");
            mainWindow.comboBox_HallFgMd.Items.Add(resName);
            resName = (string)win.FindResource("Cfg_HallFgMode2");
            mainWindow.comboBox_HallFgMd.Items.Add(resName);
            resName = (string)win.FindResource("Cfg_HallFgMode3");
            mainWindow.comboBox_HallFgMd.Items.Add(resName);
            // The position equals the stored value, the same mapping ConverUIToParam reads back.
            mainWindow.comboBox_HallFgMd.SelectedIndex = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;

            Byte tmpByHallForMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallForMd;
            if (tmpByHallForMd == 0)
            {
                mainWindow.radioBtn_HallForMdDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallForMDEn.IsChecked = true;
            }

            Byte tmpByHallStaMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd;
            if (tmpByHallStaMd == 0)
            {
                mainWindow.radioBtn_HallStaMdDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallStaMdEn.IsChecked = true;
            }

            Byte tmpByHallCorMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;
            if (tmpByHallCorMd == 0)
            {
                mainWindow.radioBtn_HallCorMdDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallCorMdEn.IsChecked = true;
            }

            string strValPrefix = "Cfg_HallLockSel" ;
            // Ticks come from the Cfg_HallLockSel resources, but the value goes only to the label;
            // slider_HallLockSel.Value is not set here.
            InitSliderTicks(mainWindow.slider_HallLockSel, strValPrefix);
            // This label text is what ConverUIToParam parses back into fHallLockSel.
            mainWindow.textBlock_HallLockSel.Text = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel.ToString();

            Byte tmpByHallPllEn = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn;
            if (tmpByHallPllEn == 0)
            {
                mainWindow.radioBtn_HallPllDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallPllEn.IsChecked = true;
            }

            Byte tmpByHallLockSwi = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi;
            if (tmpByHallLockSwi == 0)
            {
                mainWindow.radioBtn_HallLockSwiDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallLockSwiEn.IsChecked = true;
            }

            Byte tmpByHallStaOp = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp;
            if (tmpByHallStaOp == 0)
            {
                mainWindow.radioBtn_HallStaOpDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallStaOpEn.IsChecked = true;
            }

            strValPrefix = "Cfg_HallSwiMd";
            InitSliderTicks(mainWindow.slider_HallSwiMd, strValPrefix);
            // The slider gets the raw index, and the label gets its name from GetHallSwiStrByIdx;
            // for example, 1 shows "BAC". ConverUIToParam reads the label, so an index above 5
            // shows an empty label and comes back as 5.
            mainWindow.slider_HallSwiMd.Value = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd;
            string hallSwiMdStr = GetHallSwiStrByIdx(mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd);
            mainWindow.textBlock_HallSwiMd.Text = hallSwiMdStr;

            Byte tmpByHallCalMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd;
            if (tmpByHallCalMd == 0)
            {
                mainWindow.radioBtn_HallCalMdDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallCallMdEn.IsChecked = true;
            }

            Byte tmpByHallSvMd = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;
            if (tmpByHallSvMd == 0)
            {
                mainWindow.radioBtn_HallSvMdDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallSvMdEn.IsChecked = true;
            }

            Byte tmpByHallLockExt = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt;
            // Inverted, as in ConverUIToParam: 0 checks the En button, and any other value checks
            // Dis.
            if (tmpByHallLockExt == 0)
            {
                mainWindow.radioBtn_HallLockExtEn.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallLockExtDis.IsChecked = true;
            }

            Byte tmpByHallLimSel = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel;
            if (tmpByHallLimSel == 0)
            {
                mainWindow.radioBtn_HallLimSel0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallLimSel1.IsChecked = true;
            }

            Byte tmpByHallRsv1 = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1;
            if (tmpByHallRsv1 == 0)
            {
                mainWindow.radioBtn_HallRsv1_0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallRsv1_1.IsChecked = true;
            }
            
            // Written as decimal text, which Byte.Parse in ConverUIToParam reads back.
            mainWindow.textBox_HaDu.Text = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaDu.ToString();
            mainWindow.textBox_HaTi.Text = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHaTi.ToString();
            mainWindow.textBox_HallAlignSpeed.Text = mainWindow.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed.ToString();

            // All nine sliders use the same Cfg_HallLA0 prefix, so they share one set of tick
            // labels. Each value goes to its label, which ConverUIToParam parses.
            strValPrefix = "Cfg_HallLA0";
            InitSliderTicks(mainWindow.slider_HallLa0, strValPrefix);
            mainWindow.textBlock_HallLa0.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0.ToString();
            InitSliderTicks(mainWindow.slider_HallLa125, strValPrefix);
            mainWindow.textBlock_HallLa125.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125.ToString();
            InitSliderTicks(mainWindow.slider_HallLa250, strValPrefix);
            mainWindow.textBlock_HallLa250.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250.ToString();
            InitSliderTicks(mainWindow.slider_HallLa375, strValPrefix);
            mainWindow.textBlock_HallLa375.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375.ToString();
            InitSliderTicks(mainWindow.slider_HallLa500, strValPrefix);
            mainWindow.textBlock_HallLa500.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500.ToString();
            InitSliderTicks(mainWindow.slider_HallLa625, strValPrefix);
            mainWindow.textBlock_HallLa625.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625.ToString();
            InitSliderTicks(mainWindow.slider_HallLa750, strValPrefix);
            mainWindow.textBlock_HallLa750.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750.ToString();
            InitSliderTicks(mainWindow.slider_HallLa875, strValPrefix);
            mainWindow.textBlock_HallLa875.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875.ToString();
            InitSliderTicks(mainWindow.slider_HallLa999, strValPrefix);
            mainWindow.textBlock_HallLa999.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999.ToString();

            Byte tmpByMfpEn = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn;
            if (tmpByMfpEn == 0)
            {
                mainWindow.radioBtn_MfpDis.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_MfpEn.IsChecked = true;
            }

            mainWindow.textBox_MfpEk3.Text = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3.ToString();

            // Values above 2 all check radioBtn_CarrierSel3.
            Byte tmpByCarrierSel = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;
            if (tmpByCarrierSel == 0)
            {
                mainWindow.radioBtn_CarrierSel0.IsChecked = true;
            }
            else if (tmpByCarrierSel == 1)
            {
                mainWindow.radioBtn_CarrierSel1.IsChecked = true;
            }
            else if (tmpByCarrierSel == 2)
            {
                mainWindow.radioBtn_CarrierSel2.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_CarrierSel3.IsChecked = true;
            }

            Byte tmpByRdsPu = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu;
            if (tmpByRdsPu == 0)
            {
                mainWindow.radioBtn_RdsPu0.IsChecked = true;
            }
            else{
                mainWindow.radioBtn_RdsPu1.IsChecked = true;
            }

            Byte tmpByHallPu = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu;
            if (tmpByHallPu == 0)
            {
                mainWindow.radioBtn_HallPu0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_HallPu1.IsChecked = true;
            }

            Byte tmpByOuvpThr = mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr;
            if (tmpByOuvpThr == 0)
            {
                mainWindow.radioBtn_OuvpThr0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_OuvpThr1.IsChecked = true;
                
            }
                     
            Byte tmpByMcOffSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel;
            if (tmpByMcOffSel == 0)
            {
                mainWindow.radioBtn_McOffSel0.IsChecked = true;
            }
            else if (tmpByMcOffSel == 1)
            {
                mainWindow.radioBtn_McOffSel1.IsChecked = true;
            }
            else if (tmpByMcOffSel == 2)
            {
                mainWindow.radioBtn_McOffSel2.IsChecked = true;
                
            }
            else
            {
                mainWindow.radioBtn_McOffSel3.IsChecked = true;
                
            }

            Byte tmpByIdleTime = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime;
            if (tmpByIdleTime == 0)
            {
                mainWindow.radioBtn_IdleTime0.IsChecked = true;
                
            }
            else if (tmpByIdleTime == 1)
            {
                mainWindow.radioBtn_IdleTime1.IsChecked = true;
                
            }
            else if (tmpByIdleTime == 2)
            {
                mainWindow.radioBtn_IdleTime2.IsChecked = true;
                
            }
            else
            {
                mainWindow.radioBtn_IdleTime3.IsChecked = true;
                
            }

            strValPrefix = "Cfg_S5OvpThr";
            InitSliderTicks(mainWindow.slider_OvpThr, strValPrefix);
            // WPF keeps Slider.Value within the slider's Minimum and Maximum. A stored value
            // outside that range is shown at the nearest limit, and ConverUIToParam later reads it
            // back that way.
            mainWindow.slider_OvpThr.Value = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;

            Byte tmpByPwrFltSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel;
            if (tmpByPwrFltSel == 0)
            {
                mainWindow.radioBtn_PwrFltSel0.IsChecked = true;
                
            }
            else if (tmpByPwrFltSel == 1)
            {
                mainWindow.radioBtn_PwrFltSel1.IsChecked = true;
                
            }
            else if (tmpByPwrFltSel == 2)
            {
                mainWindow.radioBtn_PwrFltSel2.IsChecked = true;
                
            }
            else
            {
                mainWindow.radioBtn_PwrFltSel3.IsChecked = true;
                
            }

            Byte tmpByEtcEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn;
            if (tmpByEtcEn == 0)
            {
                mainWindow.radioBtn_EtcEn0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_EtcEn1.IsChecked = true;
            }

            Byte tmpByITripRe = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe;
            if (tmpByITripRe == 0)
            {
                mainWindow.radioBtn_IripRe0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_IripRe1.IsChecked = true;
            }

            strValPrefix = "Cfg_LimitSel";
            InitSliderTicks(mainWindow.slider_LimitSel, strValPrefix);
            // byLimitSel is shown in the label only, and ConverUIToParam reads it from there.
            mainWindow.textBlock_LimitSel.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel.ToString();

            Byte tmpByITripEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn;
            if (tmpByITripEn == 0)
            {
                mainWindow.radioBtn_ITripEn0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_ITripEn1.IsChecked = true;
            }

            strValPrefix = "Cfg_LcpDa";
            InitSliderTicks(mainWindow.slider_LcpDa, strValPrefix);
            mainWindow.textBox_LcpDa.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa.ToString();
            // The text box and the slider both get byLcpDa. The voltage label is computed from the
            // slider's value, which WPF keeps inside its range, so after clamping the label can
            // differ from the text box.
            mainWindow.slider_LcpDa.Value = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLcpDa;
            mainWindow.label_LcpDaCalcul.Content = Convert.ToString(mainWindow.CalculateLcpDaVolt((byte)mainWindow.slider_LcpDa.Value)) + " V";

            strValPrefix = "Cfg_S5LimitTrip";
            InitSliderTicks(mainWindow.slider_LimitITrip, strValPrefix);
            mainWindow.textBox_LimitITrip.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip.ToString();
            mainWindow.slider_LimitITrip.Value = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip;
            // Same pattern, with a percentage label computed by CalculateLimitITripVolt from the
            // slider's value.
            mainWindow.label_LimitITripCalcul.Content = Convert.ToString(mainWindow.CalculateLimitITripVolt((byte)mainWindow.slider_LimitITrip.Value)) + " %";

            Byte tmpByLimitMd = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitMode;
            // Values 1 to 4 check their button. 0, or anything above 4, leaves all four unchecked,
            // which ConverUIToParam reads back as 0.
            if (tmpByLimitMd == 1)
            {
                mainWindow.radioBtn_LimitMod1.IsChecked = true;
            }
            else if (tmpByLimitMd == 2)
            {
                mainWindow.radioBtn_LimitMod2.IsChecked = true;
            }
            else if (tmpByLimitMd == 3)
            {
                mainWindow.radioBtn_LimitMod3.IsChecked = true;
            }
            else if (tmpByLimitMd == 4)
            {
                mainWindow.radioBtn_LimitMod4.IsChecked = true;
            }
            else
            {
                // Setting false explicitly clears a button left checked by an earlier display.
                mainWindow.radioBtn_LimitMod1.IsChecked = false;
                mainWindow.radioBtn_LimitMod2.IsChecked = false;
                mainWindow.radioBtn_LimitMod3.IsChecked = false;
                mainWindow.radioBtn_LimitMod4.IsChecked = false;
            }

            strValPrefix = "Cfg_PwrAmpSel";

            // slider_IsdMd2Time takes its ticks from the Cfg_PwrAmpSel prefix; its value appears
            // only in the label.
            InitSliderTicks(mainWindow.slider_IsdMd2Time, strValPrefix);
            mainWindow.textBlock_IsdMd2Time.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time.ToString();

            Byte tmpByIsdFltSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel;
            if (tmpByIsdFltSel == 0)
            {
                mainWindow.radioBtn_IsdFltSel0.IsChecked = true;
                
            }
            else if (tmpByIsdFltSel == 1)
            {
                mainWindow.radioBtn_IsdFltSel1.IsChecked = true;
                
            }
            else if (tmpByIsdFltSel == 2)
            {
                mainWindow.radioBtn_IsdFltSel2.IsChecked = true;
                
            }
            else
            {
                mainWindow.radioBtn_IsdFltSel3.IsChecked = true;
                
            }

            strValPrefix = "Cfg_S5OvpThr";
            // slider_UvpThr takes its ticks from the same Cfg_S5OvpThr prefix as slider_OvpThr.
            InitSliderTicks(mainWindow.slider_UvpThr, strValPrefix);
            mainWindow.slider_UvpThr.Value = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;

            // Each speed-block text box is filled before the matching MainWindow Show call runs.
            mainWindow.textBox_SpdBlk0.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0.ToString();
            mainWindow.ShowSpdBlk0Speed();

            mainWindow.textBox_SpdBlk1.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1.ToString();
            mainWindow.ShowSpdBlk1Speed();

            mainWindow.textBox_SpdBlk2.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2.ToString();
            mainWindow.ShowSpdBlk2Speed();

            mainWindow.textBox_SpdBlkWid.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid.ToString();
            mainWindow.ShowSpdBlkWidSpeed();

            strValPrefix = "Cfg_S5TheCompSel";
            InitSliderTicks(mainWindow.slider_TheCompSel, strValPrefix);
            mainWindow.textBox_TheCompSel.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel.ToString();
            // byOcpDa goes into its text box first, then ShowOcpDaVoltage runs, the same order as
            // the speed blocks.
            mainWindow.textBox_OcpDa.Text = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa.ToString();
            mainWindow.ShowOcpDaVoltage();

            // Sixteen entries, keys Cfg_Com0MdSel0 to Cfg_Com0MdSel15, matching byCmp0ModSel 0 to
            // 15. strResName is reused here as a full key rather than a prefix.
            for (i = 0; i < 16; i++)
            {
                strResName = "Cfg_Com0MdSel" + i.ToString();
                strValue = (string)System.Windows.Window.GetWindow(mainWindow).FindResource(strResName);
                mainWindow.comboBox_CmpModeSel.Items.Add(strValue);
            }
            // The position equals byCmp0ModSel, and ConverUIToParam stores the position back.
            mainWindow.comboBox_CmpModeSel.SelectedIndex = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel;

            Byte tmpByCmp0Hys = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys;
            if (tmpByCmp0Hys == 0)
            {
                mainWindow.radioBtn_Cmp0Phy0.IsChecked = true;
                
            }
            else if (tmpByCmp0Hys == 1)
            {
                mainWindow.radioBtn_Cmp0Phy1.IsChecked = true;
                
            }
            else if (tmpByCmp0Hys == 2)
            {
                mainWindow.radioBtn_Cmp0Phy2.IsChecked = true;
                
            }
            else
            {
                mainWindow.radioBtn_Cmp0Phy3.IsChecked = true;
                
            }

            Byte tmpByUdcUqEn = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byUdcUqEn;
            if (tmpByUdcUqEn == 0)
            {
                mainWindow.radioBtn_UdcUqEn0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_UdcUqEn1.IsChecked = true;
            }

            Byte tmpByAmpSingle = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle;
            if (tmpByAmpSingle == 0)
            {
                mainWindow.radioBtn_AmpSingle0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_AmpSingle1.IsChecked = true;
            }

            Byte tmpByAmpFs = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs;
            // The display depends on two fields: radioBtn_AmpFs0 is checked when byAmpFs is 0 or
            // when m_sFocParamCfg.bySMPMode is 0. For example, byAmpFs 1 with bySMPMode 0 shows
            // AmpFs0, and ConverUIToParam then saves 0. byAmpFs 1 with bySMPMode 2 shows AmpFs1.
            if (tmpByAmpFs == 0 || mainWindow.m_sMotorParamCfg.m_sFocParamCfg.bySMPMode == 0)
            {
                mainWindow.radioBtn_AmpFs0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_AmpFs1.IsChecked = true;
            }

            Byte tmpByOcpDis = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis;
            if (tmpByOcpDis == 0)
            {
                mainWindow.radioBtn_OcpDis0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_OcpDis1.IsChecked = true;
            }

            Byte tmpByOcpSel = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel;
            if (tmpByOcpSel == 0)
            {
                mainWindow.radioBtn_OcpSel0.IsChecked = true;
            }
            else if (tmpByOcpSel == 1)
            {
                mainWindow.radioBtn_OcpSel1.IsChecked = true;
            }
            else if (tmpByOcpSel == 2)
            {
                mainWindow.radioBtn_OcpSel2.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_OcpSel3.IsChecked = true;
            }

            Byte tmpByOcpMod = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod;
            // Any value from 2 up checks radioBtn_OcpMod2.
            if (tmpByOcpMod == 0)
            {
                mainWindow.radioBtn_OcpMod0.IsChecked = true;
            }
            else if (tmpByOcpMod == 1)
            {
                mainWindow.radioBtn_OcpMod1.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_OcpMod2.IsChecked = true;
            }

            Byte tmpByDirInv = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv;
            if (tmpByDirInv == 0)
            {
                mainWindow.radioBtn_DirInv0.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_DirInv1.IsChecked = true;
            }

            Byte tmpByDirEn0 = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0;
            if (tmpByDirEn0 == 0)
            {
                mainWindow.radioBtn_DirEn00.IsChecked = true;
            }
            else
            {
                mainWindow.radioBtn_DirEn01.IsChecked = true;
            }

            // The com_LimitEn position equals byLimitEn, set after the limit mode buttons.
            mainWindow.com_LimitEn.SelectedIndex = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitEn;

            return nRet;
        }

        /// <summary>
        /// Returns 0 without reading or changing anything.
        /// </summary>
        private int HandleParamDisplayPage6()
        {
            int nRet = 0;

            return nRet;
        }


        /// <summary>
        /// Inverse of GetHallSwiStrByIdx for the first five names. Every other string, including
        /// "CAB" and empty text, returns 5, which GetHallSwiStrByIdx turns into "CAB".
        /// String.CompareTo uses culture-sensitive comparison, and a null argument throws
        /// NullReferenceException at the first comparison.
        /// </summary>
        private byte GetHallSwiMdByName(string strTxt)
        {
            Byte byRetVal = 0;
            if (0 == strTxt.CompareTo("ABC"))
            {
                byRetVal = 0;
            }
            else if (0 == strTxt.CompareTo("BAC"))
            {
                byRetVal = 1;
            }
            else if (0 == strTxt.CompareTo("CBA"))
            {
                byRetVal = 2;
            }
            else if (0 == strTxt.CompareTo("ACB"))
            {
                byRetVal = 3;
            }
            else if (0 == strTxt.CompareTo("BCA"))
            {
                byRetVal = 4;
            }
            else {
                byRetVal = 5;
            }
            return byRetVal;
        }

        /// <summary>
        /// Maps index 0 to 5 to a three-letter name. Any other index returns the empty string; for
        /// example, 6 gives "", which GetHallSwiMdByName reads back as 5.
        /// </summary>
        public string GetHallSwiStrByIdx(byte byHallSwiMd)
        {
            string strRetVal = "";
            switch (byHallSwiMd)
            {
                case 0:
                    strRetVal = "ABC";
                    break;
                case 1:
                    strRetVal = "BAC";
                    break;
                case 2:
                    strRetVal = "CBA";
                    break;
                case 3:
                    strRetVal = "ACB";
                    break;
                case 4:
                    strRetVal = "BCA";
                    break;
                case 5:
                    strRetVal = "CAB";
                    break;
                default:
                    break;
            }
            return strRetVal;

        }

        /// <summary>
        /// Maps an fHallLockSel value to a position 0 to 7 by exact equality against 0, 1.6, 2.4,
        /// 3.2, 4.1, 4.9 and 5.7. Everything else, including NaN and near misses such as 1.59,
        /// returns 7.
        /// </summary>
        public Byte GetHallLockSelByIdx(float fHallLockSel)
        {
            float hallLockSel = fHallLockSel; 
            byte byHallLockSel = 0;
            // The float is widened to double for this test, which is exact. Both 0 and -0 match.
            if (hallLockSel == 0.0)
            {
                byHallLockSel = 0;
            }
            else if (hallLockSel == 1.6f)
            {
                byHallLockSel = 1;
            }
            else if (hallLockSel == 2.4f)
            {
                byHallLockSel = 2;
            }
            else if (hallLockSel == 3.2f)
            {
                byHallLockSel = 3;
            }
            else if (hallLockSel == 4.1f)
            {
                byHallLockSel = 4;
            }
            else if (hallLockSel == 4.9f)
            {
                byHallLockSel = 5;
            }
            else if (hallLockSel == 5.7f)
            {
                byHallLockSel = 6;
            }
            else
            {
                // Catch-all: any value not listed above, including values larger than 5.7, returns
                // 7.
                byHallLockSel = 7;
            }
            return byHallLockSel;
        }
    }
}
