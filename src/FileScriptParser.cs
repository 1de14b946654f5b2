/*
 * Keeps a flat set of motor-driver settings as public properties and moves them between memory and
 * an XML file whose root element is UserConfig, with one child element per setting. LoadConfig
 * parses the file and fills the properties one by one through typed readers that turn an absent
 * element into zero. It then calls ReadSettingPage for a second block of properties and
 * LoadConfig2, which copies every root child into a name-to-text dictionary that GetValue serves.
 * SaveConfig builds a new document in the same order: named properties, WriteSettingPage, the
 * dictionary entries through SaveConfig2, and LogEn last. It then writes the document over the
 * target path. Both entry points return 0 on success and 1 when they catch an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;
namespace TelviLix
{
    /// <summary>
    /// One instance holds one configuration at a time. Callers may set any property between a
    /// LoadConfig and a SaveConfig, and SaveConfig writes whatever the properties and the
    /// dictionary hold at that moment, whether or not LoadConfig ever ran.
    /// </summary>
    public class FileScriptParser
    {
        /// <summary>
        /// Path of the configuration in use. LoadConfig sets it only after the XML has parsed, even
        /// if a later value read then throws. SaveConfig sets it before anything can fail, so it
        /// changes even when the save returns 1.
        /// </summary>
        public string m_ConfigFile
        {
            get;
            set;
        }
        /// <summary>
        /// Set to 1 by the constructor. Neither LoadConfig nor SaveConfig reads or writes it, so it
        /// is not stored in the XML file.
        /// </summary>
        public int m_MapMode
        {
            get;
            set;
        }
        /// <summary>
        /// Set to 1 by the constructor. Like m_MapMode, it has no element in the file that
        /// LoadConfig and SaveConfig handle.
        /// </summary>
        public uint m_CPIMode
        {
            get;
            set;
        }
        /// <summary>
        /// Starts at 0 from the constructor. No load or save step in this class touches it.
        /// </summary>
        public uint m_MouseID
        {
            get;
            set;
        }
        /// <summary>
        /// Captured once, in the constructor, from the running WPF application. It is not refreshed
        /// if the application later swaps its main window.
        /// </summary>
        public MainWindow mainWindow
        {
            get;
            set;
        }
        /// <summary>
        /// Starts empty, so GetValue returns "0" for every key until a load or SetParamDict.
        /// LoadConfig2 and SetParamDict replace the whole object rather than merging into it, and
        /// SaveConfig2 writes out its entries. The default comparer makes keys case-sensitive.
        /// </summary>
        Dictionary<string, string> m_paramDict = new Dictionary<string, string>();

        /// <summary>
        /// Must run where Application.Current exists, and on that application's dispatcher thread,
        /// because WPF's MainWindow getter checks thread access. The cast throws
        /// InvalidCastException if the main window is some other Window type, and yields null if no
        /// main window is set yet. Persisted properties not set here keep the language defaults (0,
        /// 0f, null) until LoadConfig runs.
        /// </summary>
        public FileScriptParser()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            m_MapMode = 1;
            m_CPIMode = 1;
            m_MouseID = 0;
            m_byLogEn = 0;
        }

        public float ReadXMLFloatValue(XmlElement root)
        {
            float ReadXMLFloatValue = 0;
            if (root != null)
            {
                ReadXMLFloatValue = (float)Convert.ToDouble(root.InnerText);
            }
            return ReadXMLFloatValue;
        }
        /// <summary>
        /// Same parsing as the one-argument overload, but an absent element yields defaultValue
        /// instead of 0. The default covers absence only: an element that exists with empty text
        /// still throws FormatException. LoadConfig uses this overload just for MotorParamHwRV.
        /// </summary>
        public float ReadXMLFloatValue(XmlElement root, float defaultValue)
        {
            float ReadXMLFloatValue = 0;
            if (root != null)
            {
                ReadXMLFloatValue = (float)Convert.ToDouble(root.InnerText);
            }
            else
            {
                ReadXMLFloatValue = defaultValue;
            }
            return ReadXMLFloatValue;
        }
        /// <summary>
        /// Absent element gives 0, and empty text also gives 0 through strToInt. For example, "-5"
        /// gives -5. Text with a decimal point, such as "1.5", or outside the int range makes
        /// int.Parse throw.
        /// </summary>
        public int ReadXMLIntValue(XmlElement root)
        {
            int ReadXMLIntValue = 0;

            if (root != null)
            {
                ReadXMLIntValue = strToInt(root.InnerText);
            }

            return ReadXMLIntValue;
        }

        /// <summary>
        /// The text is parsed as a full int and then narrowed. In C#'s default unchecked context,
        /// "300" becomes 44 (300 - 256) and "-1" becomes 255, with no error raised. An absent
        /// element leaves iByte at 0.
        /// </summary>
        public byte ReadXMLByteValue(XmlElement root)
        {
            byte ReadXMLByteValue = 0;
            int iByte = 0;

            if (root != null)
            {
                iByte = strToInt(root.InnerText);
            }

            ReadXMLByteValue = (byte)iByte;

            return ReadXMLByteValue;
        }

        /// <summary>
        /// Parsed as int and then narrowed to 16 bits, so "70000" becomes 4464 (70000 - 65536) and
        /// "-1" becomes 65535 in an unchecked context. An absent element or empty text gives 0.
        /// </summary>
        public ushort ReadXMLWordValue(XmlElement root)
        {
            ushort ReadXMLWordValue = 0;
            int iWord = 0;

            if (root != null)
            {
                iWord = strToInt(root.InnerText);
            }

            ReadXMLWordValue = (ushort)iWord;

            return ReadXMLWordValue;
        }

        /// <summary>
        /// Goes through int, so only text inside the int range parses. "-1" comes out as
        /// 4294967295. Text above 2147483647, such as "3000000000", makes int.Parse throw
        /// OverflowException, which fails the whole LoadConfig.
        /// </summary>
        public uint ReadXMLDWordValue(XmlElement root)
        {
            uint ReadXMLDWordValue = 0;
            int iWord = 0;

            if (root != null)
            {
                iWord = strToInt(root.InnerText);
            }

            ReadXMLDWordValue = (uint)iWord;

            return ReadXMLDWordValue;
        }
        /// <summary>
        /// An absent element gives "" rather than null, so the string properties are never null
        /// after a successful load. InnerText joins all descendant text, so nested markup inside
        /// the element is flattened.
        /// </summary>
        public string ReadXMLStringValue(XmlElement root)
        {
            string ReadXMLStringValue = "";

            if (root != null)
            {
                ReadXMLStringValue = root.InnerText;
            }

            return ReadXMLStringValue;
        }
        /// <summary>
        /// First of the settings LoadConfig reads directly. Like most properties down to m_byLogEn,
        /// it maps to one child of UserConfig, here ChipType, read with the reader that matches its
        /// type. An absent element leaves 0.
        /// </summary>
        public byte m_byChipType
        {
            get;
            set;
        }
        /// <summary>
        /// Read through the int reader and cast to short, so "-1" stays -1 and "70000" wraps to
        /// 4464. SaveConfig writes it back through the int overload of WriteXMLIntValue.
        /// </summary>
        public short m_i16SensorMode
        {
            get;
            set;
        }
        public byte m_byCircuitType
        {
            get;
            set;
        }
        public byte m_byPolePairs
        {
            get;
            set;
        }
        public float m_fRS
        {
            get;
            set;
        }
        public float m_fLQ
        {
            get;
            set;
        }
        public float m_fKe
        {
            get;
            set;
        }
        public float m_fHwRSHunt
        {
            get;
            set;
        }
        public byte m_byHwAmpGain
        {
            get;
            set;
        }
        public byte m_byVdcAdj
        {
            get;
            set;
        }
        public byte m_bySMPMode
        {
            get;
            set;
        }
        public byte m_byStaTsam0En
        {
            get;
            set;
        }
        public byte m_byPllSmoEn
        {
            get;
            set;
        }
        public byte m_byStaPllEn
        {
            get;
            set;
        }
        public byte m_bySeg7En
        {
            get;
            set;
        }
        public byte m_bySta7SegEn
        {
            get;
            set;
        }
        public byte m_byAtanEn
        {
            get;
            set;
        }
        public byte m_byStaSin
        {
            get;
            set;
        }
        /// <summary>
        /// A ushort read with ReadXMLWordValue and written through the int overload. A stored value
        /// above 65535 wraps when read back.
        /// </summary>
        public ushort m_wFreqBase
        {
            get;
            set;
        }
        public byte m_bySampleTime
        {
            get;
            set;
        }
        public byte m_bySpdBw
        {
            get;
            set;
        }
        public byte m_byEbwMode
        {
            get;
            set;
        }
        public float m_fLeadAngleSet
        {
            get;
            set;
        }
        public byte m_byEkNum
        {
            get;
            set;
        }
        public ushort m_wEbw
        {
            get;
            set;
        }
        public float m_fAtoBw
        {
            get;
            set;
        }
        /// <summary>
        /// Maps to FocCfgFocTSMIN. It is a different setting from m_byTSMin, which differs only in
        /// letter case and maps to SpcTSMin.
        /// </summary>
        public byte m_byTSMIN
        {
            get;
            set;
        }
        public float m_fDTSEL
        {
            get;
            set;
        }
        public byte m_byKSILDE
        {
            get;
            set;
        }
        public byte m_byRpdAlignEn
        {
            get;
            set;
        }
        public byte m_byAlignTime
        {
            get;
            set;
        }
        public byte m_byAlignDuty
        {
            get;
            set;
        }
        public byte m_byRPD10
        {
            get;
            set;
        }
        public byte m_byRPD11
        {
            get;
            set;
        }
        public byte m_byRPD12
        {
            get;
            set;
        }
        public byte m_byRPD20
        {
            get;
            set;
        }
        /// <summary>
        /// Maps to AlignCfgRvsAlignEn. It is separate from m_byRvsAlignEn, which maps to
        /// SpcRvsAlignEn.
        /// </summary>
        public byte m_byRPDRvsAlignEn
        {
            get;
            set;
        }
        public byte m_byRPD21
        {
            get;
            set;
        }
        public byte m_byControlMode
        {
            get;
            set;
        }
        public float m_fStartCurrent
        {
            get;
            set;
        }
        /// <summary>
        /// The XML element is StartCfgFocDfreqAcc, not a spelling that follows the property name.
        /// Searching the file for the property name will not find its key.
        /// </summary>
        public byte m_byFocEfreqAcc
        {
            get;
            set;
        }
        public float m_fFocEfreqMin
        {
            get;
            set;
        }
        public byte m_byFocEfreqHold
        {
            get;
            set;
        }
        public byte m_byCloSpeed
        {
            get;
            set;
        }
        public float m_fStartDutys
        {
            get;
            set;
        }
        public byte m_byStaIncTime
        {
            get;
            set;
        }
        public byte m_byStbInc
        {
            get;
            set;
        }
        public byte m_byStaInc
        {
            get;
            set;
        }
        public float m_fDqKp
        {
            get;
            set;
        }
        public float m_fDqKi
        {
            get;
            set;
        }
        public float m_fWKp
        {
            get;
            set;
        }
        public float m_fWKi
        {
            get;
            set;
        }
        public byte m_byTBlock
        {
            get;
            set;
        }
        public byte m_byGliBlkEn
        {
            get;
            set;
        }
        public byte m_byLowSpdEn
        {
            get;
            set;
        }
        public byte m_byPwmFltEn
        {
            get;
            set;
        }
        public byte m_byItripSrc
        {
            get;
            set;
        }
        public byte m_byPwmOnoffhys
        {
            get;
            set;
        }
        public byte m_byPwmOnoffhysClk
        {
            get;
            set;
        }
        public byte m_byRsdEn
        {
            get;
            set;
        }
        public byte m_byRsdMode
        {
            get;
            set;
        }
        /// <summary>
        /// The only double in the class. SaveConfig writes it as a string through double.ToString,
        /// and LoadConfig reads it without the float readers, so it keeps double precision.
        /// </summary>
        public double m_dStaticSpeed
        {
            get;
            set;
        }
        public byte m_byRevBrakeSpeed
        {
            get;
            set;
        }
        public byte m_byForwardStaSpeed
        {
            get;
            set;
        }
        public byte m_byRSD230
        {
            get;
            set;
        }
        public byte m_byRSD231
        {
            get;
            set;
        }
        public byte m_byRsdHallFilter
        {
            get;
            set;
        }
        public byte m_bySpdCtrlMd
        {
            get;
            set;
        }
        public byte m_byPwmOffDis
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under OtherCfgPwmReEn, an element name that differs from the property name.
        /// </summary>
        public byte m_byPwmRevEn
        {
            get;
            set;
        }
        public byte m_byQuickSta
        {
            get;
            set;
        }
        public byte m_byCurveEnSpd
        {
            get;
            set;
        }
        public byte m_byFgMul
        {
            get;
            set;
        }
        public byte m_byFgRdMd
        {
            get;
            set;
        }
        public byte m_byFgDiv
        {
            get;
            set;
        }
        public byte m_byFgIdleSet
        {
            get;
            set;
        }
        public byte m_byFgSet
        {
            get;
            set;
        }
        public byte m_byFgRd
        {
            get;
            set;
        }
        public byte m_byStartClk
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under PtCfgFaultRevTimes, an element name that differs from the property name.
        /// </summary>
        public byte m_byFaultRecovTimes
        {
            get;
            set;
        }
        public byte m_byLock0
        {
            get;
            set;
        }
        public byte m_byLock1
        {
            get;
            set;
        }
        public byte m_byLock2
        {
            get;
            set;
        }
        public byte m_byLossPhaseEn
        {
            get;
            set;
        }
        /// <summary>
        /// Declared uint, so LoadConfig reads it with the 32-bit reader and SaveConfig passes it to
        /// the float overload of WriteXMLIntValue, since uint converts implicitly to float but not
        /// to int.
        /// </summary>
        public uint m_wLockMinSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under PtCfgLockMaxSpeed. Like m_wLockMinSpeed, it is a uint and travels through
        /// the 32-bit reader and the float writer overload.
        /// </summary>
        public uint m_wLocMaxSpeed
        {
            get;
            set;
        }
        public byte m_byLockEmfThd
        {
            get;
            set;
        }
        public float m_fLockEmf
        {
            get;
            set;
        }
        public float m_fLpNorhCurrent
        {
            get;
            set;
        }
        public byte m_byOtpAdj
        {
            get;
            set;
        }
        public byte m_byLtpAdj
        {
            get;
            set;
        }
        public byte m_bySpeedVSet
        {
            get;
            set;
        }
        public byte m_byVRefSel
        {
            get;
            set;
        }
        public byte m_byFgTimeSel
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as ExtendCfgLimitSpeed. Being a uint, it follows the same read and write path as
        /// the other uint speed settings.
        /// </summary>
        public uint m_wLimitSpeed
        {
            get;
            set;
        }
        public byte m_byRegBA
        {
            get;
            set;
        }
        public byte m_byRegBB
        {
            get;
            set;
        }
        public byte m_byRegBC
        {
            get;
            set;
        }
        public byte m_byRegBD
        {
            get;
            set;
        }
        public byte m_byXON0
        {
            get;
            set;
        }
        public byte m_byX_ON
        {
            get;
            set;
        }
        public byte m_byPreCtrlMode
        {
            get;
            set;
        }
        /// <summary>
        /// Paired with m_wMaxSpeed under CurveCfgMinSpeed and CurveCfgMaxSpeed. Both use
        /// ReadXMLDWordValue, so text above the int range fails the load.
        /// </summary>
        public uint m_wMinSpeed
        {
            get;
            set;
        }
        public uint m_wMaxSpeed
        {
            get;
            set;
        }
        public float m_fMinCurrent
        {
            get;
            set;
        }
        public float m_fMaxCurrent
        {
            get;
            set;
        }
        public float m_fMinPower
        {
            get;
            set;
        }
        public float m_fMaxPower
        {
            get;
            set;
        }
        public float m_fMinSpeedVol
        {
            get;
            set;
        }
        public float m_fMaxSpeedVol
        {
            get;
            set;
        }
        public byte m_byXMax
        {
            get;
            set;
        }
        public byte m_byPwmX98En
        {
            get;
            set;
        }
        public byte m_byY_ON
        {
            get;
            set;
        }
        public byte m_byY_25
        {
            get;
            set;
        }
        public byte m_byY_50
        {
            get;
            set;
        }
        public byte m_byY_75
        {
            get;
            set;
        }
        /// <summary>
        /// Loaded from UserInfoCfgSlvID with the string reader, so it is "" rather than null after
        /// a successful load. It is written back verbatim.
        /// </summary>
        public string m_strSlaveId
        {
            get;
            set;
        }
        public string m_strUID1
        {
            get;
            set;
        }
        public byte m_bySpdCtrl
        {
            get;
            set;
        }
        public byte m_bySpiDebug
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under DbgMd, which, unlike its neighbours, has no UserInfo prefix on its element
        /// name.
        /// </summary>
        public byte m_byDbgMd
        {
            get;
            set;
        }
        public byte m_byMotorDir
        {
            get;
            set;
        }
        public byte m_byPwmEn
        {
            get;
            set;
        }
        public byte m_byFDS0
        {
            get;
            set;
        }
        public byte m_byFDS1
        {
            get;
            set;
        }
        public byte m_byOcpSel
        {
            get;
            set;
        }
        public byte m_bySlpDis
        {
            get;
            set;
        }
        public byte m_byIsdDirRev
        {
            get;
            set;
        }
        public byte m_byOvpSel
        {
            get;
            set;
        }
        /// <summary>
        /// Maps to SpcTsdSel. m_byS5TsdSel is a separate setting stored under St5OthCfgTsdSel.
        /// </summary>
        public byte m_byTsdSel
        {
            get;
            set;
        }
        public byte m_byDzSet
        {
            get;
            set;
        }
        public byte m_byOutMap
        {
            get;
            set;
        }
        public byte m_byLRev
        {
            get;
            set;
        }
        public byte m_byDpmDis
        {
            get;
            set;
        }
        public byte m_byOvpDis
        {
            get;
            set;
        }
        public byte m_byOcpDis
        {
            get;
            set;
        }
        public byte m_byTsdDis
        {
            get;
            set;
        }
        public byte m_bySvpwmDis
        {
            get;
            set;
        }
        public byte m_byFocDis
        {
            get;
            set;
        }
        public byte m_byBootMod
        {
            get;
            set;
        }
        public byte m_byUvloDis
        {
            get;
            set;
        }
        public byte m_byIsdBrakeEn
        {
            get;
            set;
        }
        public byte m_byIdleBrakeEn
        {
            get;
            set;
        }
        /// <summary>
        /// Maps to SpcTSMin. It is independent of m_byTSMIN (FocCfgFocTSMIN), though the two names
        /// differ only in case.
        /// </summary>
        public byte m_byTSMin
        {
            get;
            set;
        }
        /// <summary>
        /// Maps to SpcRvsAlignEn. It is independent of m_byRPDRvsAlignEn, which holds
        /// AlignCfgRvsAlignEn.
        /// </summary>
        public byte m_byRvsAlignEn
        {
            get;
            set;
        }
        public byte m_byRvsCutSel
        {
            get;
            set;
        }
        public byte m_byNewSingle
        {
            get;
            set;
        }
        public byte m_byDigTst
        {
            get;
            set;
        }
        public byte m_byDigMoniCt
        {
            get;
            set;
        }
        /// <summary>
        /// The one setting with a load default other than zero. When MotorParamHwRV is absent,
        /// LoadConfig sets it to 12, so an older file without that element still yields 12.
        /// </summary>
        public float m_fRV
        {
            get;
            set;
        }
        public byte m_byTestMode
        {
            get;
            set;
        }
        public byte m_byIrefDis
        {
            get;
            set;
        }
        public byte m_byOtpMod
        {
            get;
            set;
        }
        public byte m_byOnoffTestEn
        {
            get;
            set;
        }
        public byte m_byStartOnOffDuty
        {
            get;
            set;
        }
        public byte m_byStartDurationTime
        {
            get;
            set;
        }
        public byte m_byStopDuty
        {
            get;
            set;
        }
        public byte m_byStopDurationTime
        {
            get;
            set;
        }
        /// <summary>
        /// Loaded from and saved as TotalSetCnt, a 16-bit value that wraps above 65535 on read.
        /// </summary>
        public ushort m_wTotalCnt
        {
            get;
            set;
        }
        public ushort m_wExecutedCnt
        {
            get;
            set;
        }
        public ushort m_wFailCnt
        {
            get;
            set;
        }
        public byte m_byDirSwitch
        {
            get;
            set;
        }
        /// <summary>
        /// Read and written last, after the dictionary step in both LoadConfig and SaveConfig. The
        /// constructor sets it to 0, and an absent LogEn element also gives 0.
        /// </summary>
        public byte m_byLogEn
        {
            get;
            set;
        }



        /// <summary>
        /// Returns 0 when every step completes and 1 when anything throws. On failure it also shows
        /// a warning box, so it must run on the UI thread. Properties are assigned in sequence with
        /// no rollback. If, say, FocCfgFreqBase held "abc", every property assigned before it would
        /// already hold the new file's values and every later one would keep its old value. Paths
        /// are absolute under /UserConfig, so a file with another root name loads every property as
        /// 0 (or 12 for m_fRV) without an error.
        /// </summary>
        public int LoadConfig(string strConfigFile)
        {
            int iResult = 0;
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Throws for a missing file, an unreadable path or malformed XML. Each of these is
                // caught below, and no property has changed yet at that point.
                xmlDoc.Load(strConfigFile);
                // Recorded only after parsing succeeds, so a file that fails to parse leaves the
                // previous path in place.
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ChipType"));
                m_i16SensorMode = (short)ReadXMLIntValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SensorMode"));
                m_byCircuitType = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CircuitType"));
                m_byPolePairs = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamPolePairs"));
                m_fRS = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamRS"));
                m_fLQ = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamLQ"));
                m_fKe = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamKe"));
                m_fHwRSHunt = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamHwRSHunt"));
                m_byHwAmpGain = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamHwAmpGain"));
                // The only read here that passes a default. An absent MotorParamHwRV gives 12,
                // while empty text in it still throws.
                m_fRV = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamHwRV"), 12);
                m_byVdcAdj = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/MotorParamHwVdcAdj"));
                m_bySMPMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgSmpMode"));
                m_byStaTsam0En = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgStaTsam0En"));
                m_byPllSmoEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgPllSmoEn"));
                m_byStaPllEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgStaPllEn"));
                m_bySeg7En = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgSeg7En"));
                m_bySta7SegEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgSta7SegEn"));
                m_byAtanEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgAtan"));
                m_byStaSin = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgStaSin"));
                m_wFreqBase = ReadXMLWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFreqBase"));
                m_bySampleTime = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgSampleTime"));
                m_bySpdBw = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgSpdBw"));
                m_byEbwMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgEbwMode"));
                m_fLeadAngleSet = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgLeadAngleSet"));
                m_byEkNum = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgEkNum"));
                m_wEbw = ReadXMLWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFocEbw"));
                m_fAtoBw = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFocAtoBw"));
                m_byTSMIN = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFocTSMIN"));
                m_fDTSEL = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFocDTSEL"));
                m_byKSILDE = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/FocCfgFocKSILDE"));
                m_byRpdAlignEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpdAlignEn"));
                m_byAlignTime = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgAlignTime"));
                m_byAlignDuty = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgAlignDuty"));
                m_byRPD10 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpd10"));
                m_byRPD11 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpd11"));
                m_byRPD12 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpd12"));
                m_byRPD20 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpd20"));
                m_byRPDRvsAlignEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRvsAlignEn"));
                m_byRPD21 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/AlignCfgRpd21"));
                m_byControlMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgControlMode"));
                m_fStartCurrent = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgStartCurrent"));
                m_byFocEfreqAcc = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgFocDfreqAcc"));
                m_fFocEfreqMin = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgFocEfreqMin"));
                m_byFocEfreqHold = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgFocEFreqHold"));
                m_byCloSpeed = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgCloSpeed"));
                m_fStartDutys = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartCfgStartDutys"));
                m_byStaIncTime = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgStaIncTime"));
                m_byStbInc = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgStbInc"));
                m_byStaInc = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgStaInc"));
                m_fDqKp = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgDqKp"));
                m_fDqKi = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgDqKi"));
                m_fWKp = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgWKp"));
                m_fWKi = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgWKi"));
                m_byTBlock = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgTBlock"));
                m_byGliBlkEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgGliBlkEn"));
                m_byLowSpdEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgLowSpdEn"));
                m_byPwmFltEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgPwmFltEn"));
                m_byItripSrc = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgItripSrc"));
                m_byPwmOnoffhys = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgPwmOnoffhys"));
                m_byPwmOnoffhysClk = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RunCfgPwmOnoffhysClk"));
                m_byRsdEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/WindCfgRsdEn"));
                m_byRsdMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/WindCfgRsdMode"));
                // Read back as the double it is saved as, so GetStaticSpeed finds the saved value.
                XmlElement staticSpeedElement = (XmlElement)xmlDoc.SelectSingleNode("/UserConfig/WindCfgStaticSpeed");
                // An absent element yields 0, like the typed readers, but empty or non-numeric
                // text throws FormatException and ends the load.
                m_dStaticSpeed = staticSpeedElement != null ? Convert.ToDouble(staticSpeedElement.InnerText) : 0;
                m_byRevBrakeSpeed = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/WindCfgRevBrakeSpeed"));
                m_byForwardStaSpeed = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/WindCfgForwardStaSpeed"));
                m_byRSD230 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RSD230"));
                m_byRSD231 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RSD231"));
                m_byRsdHallFilter = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/RsdHallFilter"));
                m_byFaultRecovTimes = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgFaultRevTimes"));
                m_byLock0 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLock0"));
                m_byLock1 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLock1"));
                m_byLock2 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLock2"));
                m_byLossPhaseEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLossPhaseEn"));
                m_wLockMinSpeed = ReadXMLDWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLockMinSpeed"));
                m_wLocMaxSpeed = ReadXMLDWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLockMaxSpeed"));
                m_byLockEmfThd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLockEmfThd"));
                m_fLockEmf = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLockEmf"));
                m_fLpNorhCurrent = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLPNorhCur"));
                m_byOtpAdj = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgOtpAdj"));
                m_byLtpAdj = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/PtCfgLtpAdj"));
                m_bySpdCtrlMd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgSpdCtrlMd"));
                m_byPwmOffDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgPwmOffDis"));
                m_byPwmRevEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgPwmReEn"));
                m_byQuickSta = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgQuickSta"));
                m_byCurveEnSpd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgCurveEnSpd"));
                m_byFgMul = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgMul"));
                m_byFgRdMd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgRdMd"));
                m_byFgDiv = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgDiv"));
                m_byFgIdleSet = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgIdleSet"));
                m_byFgSet = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgSet"));
                m_byFgRd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgFgRd"));
                m_byStartClk = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtherCfgStartClk"));
                m_bySpeedVSet = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgSpeedVSet"));
                m_byVRefSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgVRefSel"));
                m_byFgTimeSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgFgTimeSel"));
                m_wLimitSpeed = ReadXMLDWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgLimitSpeed"));
                m_byRegBA = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgRegBA"));
                m_byRegBB = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgRegBB"));
                m_byRegBC = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgRegBC"));
                m_byRegBD = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/ExtendCfgRegBD"));
                m_byXON0 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgXON0"));
                m_byX_ON = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgXON"));
                m_byPreCtrlMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgPreCtrlMode"));
                // Read as 32-bit, like CurveCfgMaxSpeed, as the property is uint.
                m_wMinSpeed = ReadXMLDWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMinSpeed"));
                // Text such as "3E+09", which is not plain integer text, would throw in int.Parse
                // and end the load here.
                m_wMaxSpeed = ReadXMLDWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMaxSpeed"));
                m_fMinCurrent = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMinCurrent"));
                m_fMaxCurrent = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMaxCurrent"));
                m_fMinPower = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMinPower"));
                m_fMaxPower = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMaxPower"));
                m_fMinSpeedVol = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMinSpeedVol"));
                m_fMaxSpeedVol = ReadXMLFloatValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgMaxSpeedVol"));
                m_byXMax = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgXMax"));
                m_byPwmX98En = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgPwmX98"));
                m_byY_ON = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgYON"));
                m_byY_25 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgY25"));
                m_byY_50 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgY50"));
                m_byY_75 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/CurveCfgY75"));
                // These two strings use the string reader, so they come back as "" rather than
                // null when their elements are absent.
                m_strSlaveId = ReadXMLStringValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoCfgSlvID"));
                m_strUID1 = ReadXMLStringValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoCfgUID1"));
                m_bySpdCtrl = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoCfgSpdCtrl"));
                m_bySpiDebug = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoSpiDebug"));
                m_byDbgMd = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/DbgMd"));
                m_byMotorDir = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoMotorDir"));
                m_byPwmEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoPwmEn"));
                m_byFDS0 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoCfgFDS0"));
                m_byFDS1 = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/UserInfoCfgFDS1"));
                m_byOcpSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcOcpSel"));
                m_bySlpDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcSlpDis"));
                m_byIsdDirRev = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcIsdDirRev"));
                m_byOvpSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcOvpSel"));
                m_byTsdSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcTsdSel"));
                m_byDzSet = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcDzSet"));
                m_byOutMap = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcOutMap"));
                m_byLRev = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcLRev"));
                m_byDpmDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcDpmDis"));
                m_byOvpDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcOvpDis"));
                m_byOcpDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcOcpDis"));
                m_byTsdDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcTsdDis"));
                m_bySvpwmDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcSvpwmDis"));
                m_byFocDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcFocDis"));
                m_byBootMod = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcBootMod"));
                m_byUvloDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcUvloDis"));
                m_byIsdBrakeEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcIsdBrakeEn"));
                m_byIdleBrakeEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcIdleBrakeEn"));
                m_byTSMin = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcTSMin"));
                m_byRvsAlignEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcRvsAlignEn"));
                m_byRvsCutSel = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcRvsCutSel"));
                m_byNewSingle = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcNewSingle"));
                m_byDigTst = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcDigTst"));
                m_byDigMoniCt = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcDigMoniCt"));
                m_byTestMode = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcTestMode"));
                m_byIrefDis = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/SpcIrefDis"));
                m_byOtpMod = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/OtpMod"));
                m_byStartOnOffDuty = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartOnoffDuty"));
                m_byStartDurationTime = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StartDurationTime"));
                m_byStopDuty = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StopDuty"));
                m_byStopDurationTime = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/StopDurationTime"));
                m_wTotalCnt = ReadXMLWordValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/TotalSetCnt"));
                // Reads the Hall, LA, Mfp and St5Oth properties from the same parsed document. Its
                // exceptions propagate to the catch below, just as the reads above do.
                ReadSettingPage(0x05, xmlDoc, null);
                // Runs after every named property has been filled. Its dictionary therefore holds
                // the raw text of the whole file, including the elements already parsed into
                // properties. If it throws on a repeated element name, the named properties stay
                // loaded but the method still returns 1.
                LoadConfig2(xmlDoc);
                // Read after the dictionary step, so a failure in LoadConfig2 leaves m_byLogEn at
                // its previous value.
                m_byLogEn = ReadXMLByteValue((XmlElement)xmlDoc.SelectSingleNode("/UserConfig/LogEn"));
            }
            catch (Exception e)
            {
                // The exception text is shown as-is, followed by the fixed sentence. The caller
                // learns of the failure only through the return value of 1.
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                iResult = 1;
            }
            return iResult;
        }



        /// <summary>
        /// Rebuilds the whole dictionary from the root's child nodes: each node's Name becomes a
        /// key and its InnerText the value. Every child node counts, not only elements, so an XML
        /// comment would be keyed as "#comment". The return value is always 0, and any failure
        /// comes out as an exception.
        /// </summary>
        public int LoadConfig2(XmlDocument doc)
        {
            int iResult = 0;
            // The document must already have a root element. If it has none, root is null and the
            // foreach throws NullReferenceException.
            XmlNode root = doc.DocumentElement;

            Dictionary<string, string> dict = new Dictionary<string, string>();

            foreach (XmlNode node in root)
            {
                // Add throws ArgumentException when two children share a name. For example, two
                // ChipType elements make the build fail with the second one.
                dict.Add(node.Name, node.InnerText);
            }
            // Swapped in only after the loop finishes, so a build that throws part way leaves the
            // previous dictionary untouched.
            m_paramDict = dict;
            return iResult;
        }


        /// <summary>
        /// Returns the raw stored text, or "0" when the key is absent. The caller parses the text
        /// itself. For example, with &lt;ChipType&gt;3&lt;/ChipType&gt; in the file,
        /// GetValue("ChipType") returns "3" while GetValue("chiptype") returns "0", because the
        /// keys are case-sensitive.
        /// </summary>
        public string GetValue(string key)
        {
            string rstValue = "0";
            if (!m_paramDict.ContainsKey(key))
            {
                return rstValue;
            }
            else
            {
                // Overwrites the "0" default with the stored text, which the ContainsKey check
                // above has just confirmed exists.
                m_paramDict.TryGetValue(key, out rstValue);
                return rstValue;
            }
        }
        /// <summary>
        /// Stores the caller's dictionary object itself, not a copy, so later changes the caller
        /// makes to it show up in GetValue and in the next SaveConfig. Passing null makes later
        /// GetValue and SaveConfig2 calls throw NullReferenceException.
        /// </summary>
        public void SetParamDict(Dictionary<string, string> dict)
        {
            m_paramDict = dict;
        }
        /// <summary>
        /// Appends a new child on every call and never replaces an existing one, so writing the
        /// same name twice produces two elements. byte, short and ushort arguments arrive here
        /// through implicit conversion to int.
        /// </summary>
        public void WriteXMLIntValue(XmlDocument doc, XmlElement root, string strKeyName, int iValue)
        {
            XmlElement mode1 = doc.CreateElement(strKeyName);
            mode1.InnerText = iValue.ToString();
            root.AppendChild(mode1);
        }
        /// <summary>
        /// Chosen for float arguments, and also for uint ones, since C# converts uint implicitly to
        /// float but not to int. The text comes from float.ToString under the current culture.
        /// </summary>
        public void WriteXMLIntValue(XmlDocument doc, XmlElement root, string strKeyName, float fValue)
        {
            XmlElement mode1 = doc.CreateElement(strKeyName);
            mode1.InnerText = fValue.ToString();
            root.AppendChild(mode1);
        }
        /// <summary>
        /// Writes the string unchanged. The XML writer escapes any markup characters, so "&lt;" in
        /// a value reads back as "&lt;".
        /// </summary>
        public void WriteXMLStringValue(XmlDocument doc, XmlElement root, string strKeyName, string strValue)
        {
            XmlElement mode1 = doc.CreateElement(strKeyName);
            mode1.InnerText = strValue;
            root.AppendChild(mode1);
        }

        /// <summary>
        /// Builds the whole document in memory, and nothing reaches disk until doc.Save at the end.
        /// Any exception is swallowed and turned into a return of 1, with no message, so callers
        /// must check the result. A save after a failed or partial LoadConfig still writes every
        /// property, including those left at defaults or at old values.
        /// </summary>
        public int SaveConfig(string strCfgFileName)
        {
            int iResult = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;
                XmlElement settingpage = null;
                // Set first, so m_ConfigFile points at the new path even when the save later
                // fails.
                m_ConfigFile = strCfgFileName;

                doc.RemoveAll();
                // Filled completely before it is attached to the document, so each write below
                // only appends to a detached element.
                root = doc.CreateElement("UserConfig");
                // Written in the same order LoadConfig reads. Loading finds each element by XPath
                // name, though, so the element order in the file does not affect which property
                // gets which value.
                WriteXMLIntValue(doc, root, "ChipType", m_byChipType);
                WriteXMLIntValue(doc, root, "SensorMode", m_i16SensorMode);
                WriteXMLIntValue(doc, root, "CircuitType", m_byCircuitType);
                WriteXMLIntValue(doc, root, "MotorParamPolePairs", m_byPolePairs);
                WriteXMLIntValue(doc, root, "MotorParamRS", m_fRS);
                WriteXMLIntValue(doc, root, "MotorParamLQ", m_fLQ);
                WriteXMLIntValue(doc, root, "MotorParamKe", m_fKe);
                WriteXMLIntValue(doc, root, "MotorParamHwRSHunt", m_fHwRSHunt);
                WriteXMLIntValue(doc, root, "MotorParamHwAmpGain", m_byHwAmpGain);
                // Saved without a default. Only the loader supplies 12, and only when this element
                // is absent.
                WriteXMLIntValue(doc, root, "MotorParamHwRV", m_fRV);
                WriteXMLIntValue(doc, root, "MotorParamHwVdcAdj", m_byVdcAdj);
                WriteXMLIntValue(doc, root, "FocCfgSmpMode", m_bySMPMode);
                WriteXMLIntValue(doc, root, "FocCfgStaTsam0En", m_byStaTsam0En);
                WriteXMLIntValue(doc, root, "FocCfgPllSmoEn", m_byPllSmoEn);
                WriteXMLIntValue(doc, root, "FocCfgStaPllEn", m_byStaPllEn);
                WriteXMLIntValue(doc, root, "FocCfgSeg7En", m_bySeg7En);
                WriteXMLIntValue(doc, root, "FocCfgSta7SegEn", m_bySta7SegEn);
                WriteXMLIntValue(doc, root, "FocCfgAtan", m_byAtanEn);
                WriteXMLIntValue(doc, root, "FocCfgStaSin", m_byStaSin);
                WriteXMLIntValue(doc, root, "FocCfgFreqBase", m_wFreqBase);
                WriteXMLIntValue(doc, root, "FocCfgSampleTime", m_bySampleTime);
                WriteXMLIntValue(doc, root, "FocCfgSpdBw", m_bySpdBw);
                WriteXMLIntValue(doc, root, "FocCfgEbwMode", m_byEbwMode);
                WriteXMLIntValue(doc, root, "FocCfgLeadAngleSet", m_fLeadAngleSet);
                WriteXMLIntValue(doc, root, "FocCfgEkNum", m_byEkNum);
                WriteXMLIntValue(doc, root, "FocCfgFocEbw", m_wEbw);
                WriteXMLIntValue(doc, root, "FocCfgFocAtoBw", m_fAtoBw);
                WriteXMLIntValue(doc, root, "FocCfgFocTSMIN", m_byTSMIN);
                WriteXMLIntValue(doc, root, "FocCfgFocDTSEL", m_fDTSEL);
                WriteXMLIntValue(doc, root, "FocCfgFocKSILDE", m_byKSILDE);
                WriteXMLIntValue(doc, root, "AlignCfgRpdAlignEn", m_byRpdAlignEn);
                WriteXMLIntValue(doc, root, "AlignCfgAlignTime", m_byAlignTime);
                WriteXMLIntValue(doc, root, "AlignCfgAlignDuty", m_byAlignDuty);
                WriteXMLIntValue(doc, root, "AlignCfgRpd10", m_byRPD10);
                WriteXMLIntValue(doc, root, "AlignCfgRpd11", m_byRPD11);
                WriteXMLIntValue(doc, root, "AlignCfgRpd12", m_byRPD12);
                WriteXMLIntValue(doc, root, "AlignCfgRpd20", m_byRPD20);
                WriteXMLIntValue(doc, root, "AlignCfgRvsAlignEn", m_byRPDRvsAlignEn);
                WriteXMLIntValue(doc, root, "AlignCfgRpd21", m_byRPD21);
                WriteXMLIntValue(doc, root, "StartCfgControlMode", m_byControlMode);
                WriteXMLIntValue(doc, root, "StartCfgStartCurrent", m_fStartCurrent);
                WriteXMLIntValue(doc, root, "StartCfgFocDfreqAcc", m_byFocEfreqAcc);
                WriteXMLIntValue(doc, root, "StartCfgFocEfreqMin", m_fFocEfreqMin);
                WriteXMLIntValue(doc, root, "StartCfgFocEFreqHold", m_byFocEfreqHold);
                WriteXMLIntValue(doc, root, "StartCfgCloSpeed", m_byCloSpeed);
                WriteXMLIntValue(doc, root, "StartCfgStartDutys", m_fStartDutys);
                WriteXMLIntValue(doc, root, "RunCfgStaIncTime", m_byStaIncTime);
                WriteXMLIntValue(doc, root, "RunCfgStbInc", m_byStbInc);
                WriteXMLIntValue(doc, root, "RunCfgStaInc", m_byStaInc);
                WriteXMLIntValue(doc, root, "RunCfgDqKp", m_fDqKp);
                WriteXMLIntValue(doc, root, "RunCfgDqKi", m_fDqKi);
                WriteXMLIntValue(doc, root, "RunCfgWKp", m_fWKp);
                WriteXMLIntValue(doc, root, "RunCfgWKi", m_fWKi);
                WriteXMLIntValue(doc, root, "RunCfgTBlock", m_byTBlock);
                WriteXMLIntValue(doc, root, "RunCfgGliBlkEn", m_byGliBlkEn);
                WriteXMLIntValue(doc, root, "RunCfgLowSpdEn", m_byLowSpdEn);
                WriteXMLIntValue(doc, root, "RunCfgPwmFltEn", m_byPwmFltEn);
                WriteXMLIntValue(doc, root, "RunCfgItripSrc", m_byItripSrc);
                WriteXMLIntValue(doc, root, "RunCfgPwmOnoffhys", m_byPwmOnoffhys);
                WriteXMLIntValue(doc, root, "RunCfgPwmOnoffhysClk", m_byPwmOnoffhysClk);
                WriteXMLIntValue(doc, root, "WindCfgRsdEn", m_byRsdEn);
                WriteXMLIntValue(doc, root, "WindCfgRsdMode", m_byRsdMode);
                WriteXMLStringValue(doc, root, "WindCfgStaticSpeed", this.m_dStaticSpeed.ToString());
                WriteXMLIntValue(doc, root, "WindCfgRevBrakeSpeed", m_byRevBrakeSpeed);
                WriteXMLIntValue(doc, root, "WindCfgForwardStaSpeed", m_byForwardStaSpeed);
                WriteXMLIntValue(doc, root, "RSD230", m_byRSD230);
                WriteXMLIntValue(doc, root, "RSD231", m_byRSD231);
                WriteXMLIntValue(doc, root, "RsdHallFilter", m_byRsdHallFilter);
                WriteXMLIntValue(doc, root, "PtCfgFaultRevTimes", m_byFaultRecovTimes);
                WriteXMLIntValue(doc, root, "PtCfgLock0", m_byLock0);
                WriteXMLIntValue(doc, root, "PtCfgLock1", m_byLock1);
                WriteXMLIntValue(doc, root, "PtCfgLock2", m_byLock2);
                WriteXMLIntValue(doc, root, "PtCfgLossPhaseEn", m_byLossPhaseEn);
                // Both lock speeds are uint and go through the float overload, as CurveCfgMaxSpeed
                // does. Their reader is the 32-bit one.
                WriteXMLIntValue(doc, root, "PtCfgLockMinSpeed", m_wLockMinSpeed);
                WriteXMLIntValue(doc, root, "PtCfgLockMaxSpeed", m_wLocMaxSpeed);
                WriteXMLIntValue(doc, root, "PtCfgLockEmfThd", m_byLockEmfThd);
                WriteXMLIntValue(doc, root, "PtCfgLockEmf", m_fLockEmf);
                WriteXMLIntValue(doc, root, "PtCfgLPNorhCur", m_fLpNorhCurrent);
                WriteXMLIntValue(doc, root, "PtCfgOtpAdj", m_byOtpAdj);
                WriteXMLIntValue(doc, root, "PtCfgLtpAdj", m_byLtpAdj);
                WriteXMLIntValue(doc, root, "OtherCfgSpdCtrlMd", m_bySpdCtrlMd);
                WriteXMLIntValue(doc, root, "OtherCfgPwmOffDis", m_byPwmOffDis);
                WriteXMLIntValue(doc, root, "OtherCfgPwmReEn", m_byPwmRevEn);
                WriteXMLIntValue(doc, root, "OtherCfgQuickSta", m_byQuickSta);
                WriteXMLIntValue(doc, root, "OtherCfgCurveEnSpd", m_byCurveEnSpd);
                WriteXMLIntValue(doc, root, "OtherCfgFgMul", m_byFgMul);
                WriteXMLIntValue(doc, root, "OtherCfgFgRdMd", m_byFgRdMd);
                WriteXMLIntValue(doc, root, "OtherCfgFgDiv", m_byFgDiv);
                WriteXMLIntValue(doc, root, "OtherCfgFgIdleSet", m_byFgIdleSet);
                WriteXMLIntValue(doc, root, "OtherCfgFgSet", m_byFgSet);
                WriteXMLIntValue(doc, root, "OtherCfgFgRd", m_byFgRd);
                WriteXMLIntValue(doc, root, "OtherCfgStartClk", m_byStartClk);
                WriteXMLIntValue(doc, root, "ExtendCfgSpeedVSet", m_bySpeedVSet);
                WriteXMLIntValue(doc, root, "ExtendCfgVRefSel", m_byVRefSel); 
                WriteXMLIntValue(doc, root, "ExtendCfgFgTimeSel", m_byFgTimeSel);
                WriteXMLIntValue(doc, root, "ExtendCfgLimitSpeed", m_wLimitSpeed);
                WriteXMLIntValue(doc, root, "ExtendCfgRegBA", m_byRegBA);
                WriteXMLIntValue(doc, root, "ExtendCfgRegBB", m_byRegBB);
                WriteXMLIntValue(doc, root, "ExtendCfgRegBC", m_byRegBC);
                WriteXMLIntValue(doc, root, "ExtendCfgRegBD", m_byRegBD);
                WriteXMLIntValue(doc, root, "CurveCfgXON0", m_byXON0);
                WriteXMLIntValue(doc, root, "CurveCfgXON", m_byX_ON);
                WriteXMLIntValue(doc, root, "CurveCfgPreCtrlMode", m_byPreCtrlMode);
                WriteXMLIntValue(doc, root, "CurveCfgMinSpeed", m_wMinSpeed);
                // A uint written through the float overload. Its reader is 32-bit, like the
                // reader used for CurveCfgMinSpeed.
                WriteXMLIntValue(doc, root, "CurveCfgMaxSpeed", m_wMaxSpeed);
                WriteXMLIntValue(doc, root, "CurveCfgMinCurrent", m_fMinCurrent);
                WriteXMLIntValue(doc, root, "CurveCfgMaxCurrent", m_fMaxCurrent);
                WriteXMLIntValue(doc, root, "CurveCfgMinPower", m_fMinPower);
                WriteXMLIntValue(doc, root, "CurveCfgMaxPower", m_fMaxPower);
                WriteXMLIntValue(doc, root, "CurveCfgMinSpeedVol", m_fMinSpeedVol);
                WriteXMLIntValue(doc, root, "CurveCfgMaxSpeedVol", m_fMaxSpeedVol);
                WriteXMLIntValue(doc, root, "CurveCfgXMax", m_byXMax);
                WriteXMLIntValue(doc, root, "CurveCfgPwmX98", m_byPwmX98En);
                WriteXMLIntValue(doc, root, "CurveCfgYON", m_byY_ON);
                WriteXMLIntValue(doc, root, "CurveCfgY25", m_byY_25);
                WriteXMLIntValue(doc, root, "CurveCfgY50", m_byY_50);
                WriteXMLIntValue(doc, root, "CurveCfgY75", m_byY_75);
                // These two values are written unchanged. After a normal load they hold "" when
                // their elements were absent.
                WriteXMLStringValue(doc, root, "UserInfoCfgSlvID", this.m_strSlaveId);
                WriteXMLStringValue(doc, root, "UserInfoCfgUID1", this.m_strUID1);
                WriteXMLIntValue(doc, root, "UserInfoCfgSpdCtrl", m_bySpdCtrl);
                WriteXMLIntValue(doc, root, "UserInfoSpiDebug", m_bySpiDebug);
                WriteXMLIntValue(doc, root, "DbgMd", m_byDbgMd);
                WriteXMLIntValue(doc, root, "UserInfoMotorDir", m_byMotorDir);
                WriteXMLIntValue(doc, root, "UserInfoPwmEn", m_byPwmEn);
                WriteXMLIntValue(doc, root, "UserInfoCfgFDS0", m_byFDS0);
                WriteXMLIntValue(doc, root, "UserInfoCfgFDS1", m_byFDS1);
                WriteXMLIntValue(doc, root, "SpcOcpSel", m_byOcpSel);
                WriteXMLIntValue(doc, root, "SpcSlpDis", m_bySlpDis);
                WriteXMLIntValue(doc, root, "SpcIsdDirRev", m_byIsdDirRev);
                WriteXMLIntValue(doc, root, "SpcOvpSel", m_byOvpSel);
                WriteXMLIntValue(doc, root, "SpcTsdSel", m_byTsdSel);
                WriteXMLIntValue(doc, root, "SpcDzSet", m_byDzSet);
                WriteXMLIntValue(doc, root, "SpcOutMap", m_byOutMap);
                WriteXMLIntValue(doc, root, "SpcLRev", m_byLRev);
                WriteXMLIntValue(doc, root, "SpcDpmDis", m_byDpmDis);
                WriteXMLIntValue(doc, root, "SpcOvpDis", m_byOvpDis);
                WriteXMLIntValue(doc, root, "SpcOcpDis", m_byOcpDis);
                WriteXMLIntValue(doc, root, "SpcTsdDis", m_byTsdDis);
                WriteXMLIntValue(doc, root, "SpcSvpwmDis", m_bySvpwmDis);
                WriteXMLIntValue(doc, root, "SpcFocDis", m_byFocDis);
                WriteXMLIntValue(doc, root, "SpcBootMod", m_byBootMod);
                WriteXMLIntValue(doc, root, "SpcUvloDis", m_byUvloDis);
                WriteXMLIntValue(doc, root, "SpcIsdBrakeEn", m_byIsdBrakeEn);
                WriteXMLIntValue(doc, root, "SpcIdleBrakeEn", m_byIdleBrakeEn);
                WriteXMLIntValue(doc, root, "SpcTSMin", m_byTSMin);
                WriteXMLIntValue(doc, root, "SpcRvsAlignEn", m_byRvsAlignEn);
                WriteXMLIntValue(doc, root, "SpcRvsCutSel", m_byRvsCutSel);
                WriteXMLIntValue(doc, root, "SpcNewSingle", m_byNewSingle);
                WriteXMLIntValue(doc, root, "SpcDigTst", m_byDigTst);
                WriteXMLIntValue(doc, root, "SpcDigMoniCt", m_byDigMoniCt);
                WriteXMLIntValue(doc, root, "SpcTestMode", m_byTestMode);
                // The explicit int casts select the same overload a byte would reach implicitly,
                // so the saved text matches the other byte settings.
                WriteXMLIntValue(doc, root, "SpcIrefDis", (int)m_byIrefDis);
                WriteXMLIntValue(doc, root, "OtpMod", m_byOtpMod);
                WriteXMLIntValue(doc, root, "StartOnoffDuty", (int)m_byStartOnOffDuty);
                WriteXMLIntValue(doc, root, "StartDurationTime", (int)m_byStartDurationTime);
                WriteXMLIntValue(doc, root, "StopDuty", (int)m_byStopDuty);
                WriteXMLIntValue(doc, root, "StopDurationTime", (int)m_byStopDurationTime);
                WriteXMLIntValue(doc, root, "TotalSetCnt", m_wTotalCnt);
                // Appends the Hall, LA, Mfp and St5Oth elements after the named block, mirroring
                // where LoadConfig calls ReadSettingPage.
                WriteSettingPage(0x05, doc, root);
                // Adds one element per dictionary entry. After a LoadConfig those entries cover
                // the whole file that was read, so their names overlap the elements written above.
                SaveConfig2(doc, root);
                // Written after the dictionary entries, matching LoadConfig, which reads it after
                // LoadConfig2.
                WriteXMLIntValue(doc, root, "LogEn", m_byLogEn);
                doc.AppendChild(root);
                // Overwrites any existing file at the path. An unwritable path or missing folder
                // throws here and produces a return of 1.
                doc.Save(m_ConfigFile);

            }
            catch
            {
                // Every kind of failure, from an invalid element name to a disk error, ends here
                // as the same code with no detail kept.
                iResult = 1;
            }
            return iResult;

        }


        /// <summary>
        /// Appends one element per dictionary entry, in the dictionary's enumeration order.
        /// CreateElement throws XmlException for a key that is not a valid XML name, such as one
        /// containing a space. A null value throws NullReferenceException at ToString. Either
        /// exception propagates to SaveConfig's catch. The return value is always 0.
        /// </summary>
        public int SaveConfig2(XmlDocument doc, XmlElement root)
        {
            int iResult = 0;

            foreach (KeyValuePair<string, string> kp in m_paramDict)
            {
                XmlElement element = doc.CreateElement(kp.Key);
                element.InnerText = kp.Value.ToString();
                root.AppendChild(element);
            }
            doc.AppendChild(root);
            return iResult;
        }

        /// <summary>
        /// Empty text gives 0 without parsing. Other text goes to int.Parse under the current
        /// culture, which accepts surrounding whitespace and a leading sign, so " 12 " gives 12. It
        /// throws on hex such as "0x10", on decimals and on values outside the int range. A null
        /// argument would throw at the Length check.
        /// </summary>
        public int strToInt(string strVal)
        {
            int iVal = 0;
            if (strVal.Length <= 0)
            {
                return 0;
            }

            iVal = int.Parse(strVal);
            return iVal;
        }
        /// <summary>
        /// First of the properties filled by ReadSettingPage and written by WriteSettingPage, not
        /// directly by LoadConfig and SaveConfig. The element name is HallParamCfgHallMd.
        /// </summary>
        public byte m_byHallMd
        {
            get;
            set;
        }
        public byte m_byHallComMd
        {
            get;
            set;
        }
        public byte m_byHall0RevEn
        {
            get;
            set;
        }
        public byte m_byHall1RevEn
        {
            get;
            set;
        }
        public byte m_byHall2RevEn
        {
            get;
            set;
        }
        public byte m_byHallFgMd
        {
            get;
            set;
        }
        public byte m_byHallForMd
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under HallParamCfgStaMd, which has no Hall between the prefix and the rest of the
        /// name.
        /// </summary>
        public byte m_byHallStaMd
        {
            get;
            set;
        }
        public byte m_byHallCorMd
        {
            get;
            set;
        }
        /// <summary>
        /// A float among byte-sized Hall settings. It uses the float reader and the float overload
        /// of WriteXMLIntValue, with the current culture deciding its decimal separator.
        /// </summary>
        public float m_fHallLockSel
        {
            get;
            set;
        }
        public byte m_byHallPllEn
        {
            get;
            set;
        }
        public byte m_byHallLockSwi
        {
            get;
            set;
        }
        public byte m_byHallStaOp
        {
            get;
            set;
        }
        public byte m_byHallSwiMd
        {
            get;
            set;
        }
        public byte m_byHallCalMd
        {
            get;
            set;
        }
        public byte m_byHallSvMd
        {
            get;
            set;
        }
        public byte m_byHallLockExt
        {
            get;
            set;
        }
        public byte m_byHallLimSel
        {
            get;
            set;
        }
        public byte m_byHallRsv1
        {
            get;
            set;
        }
        public byte m_byHaDu
        {
            get;
            set;
        }
        public byte m_byHaTi
        {
            get;
            set;
        }

        public byte m_byHallAlignSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// Start of nine byte settings stored as HallLaCfgLA0 through HallLaCfgLA999. Each reads
        /// independently, and an absent one gives 0.
        /// </summary>
        public byte m_byHallLA0
        {
            get;
            set;
        }
        public byte m_byHallLA125
        {
            get;
            set;
        }
        public byte m_byHallLA250
        {
            get;
            set;
        }
        public byte m_byHallLA375
        {
            get;
            set;
        }
        public byte m_byHallLA500
        {
            get;
            set;
        }
        public byte m_byHallLA625
        {
            get;
            set;
        }
        public byte m_byHallLA750
        {
            get;
            set;
        }
        public byte m_byHallLA875
        {
            get;
            set;
        }
        public byte m_byHallLA999
        {
            get;
            set;
        }

        /// <summary>
        /// Heads the MfpCfg settings read right after the LA block.
        /// </summary>
        public byte m_byMfpEn
        {
            get;
            set;
        }

        /// <summary>
        /// Float setting stored as MfpCfgMfpEk3, read with ReadXMLFloatValue.
        /// </summary>
        public float m_fMfpEk3
        {
            get;
            set;
        }
        public byte m_byCarrierSel
        {
            get;
            set;
        }
        public byte m_byRdsPu
        {
            get;
            set;
        }
        /// <summary>
        /// Read and written among the MfpCfg settings but stored under the HallLaCfg prefix as
        /// HallLaCfgHallOvMd.
        /// </summary>
        public byte m_byHallOvMd
        {
            get;
            set;
        }
        public byte m_byHallPu
        {
            get;
            set;
        }
        public byte m_byOuvpThr
        {
            get;
            set;
        }
        public byte m_byHallLttEn
        {
            get;
            set;
        }


        /// <summary>
        /// First of the St5OthCfg settings, stored as St5OthCfgMcOffSel.
        /// </summary>
        public byte m_byMcOffSel
        {
            get;
            set;
        }
        public byte m_byIdleTime
        {
            get;
            set;
        }
        /// <summary>
        /// Holds St5OthCfgTsdSel. It is a different value from m_byTsdSel, which holds SpcTsdSel.
        /// </summary>
        public byte m_byS5TsdSel
        {
            get;
            set;
        }
        public byte m_byOvpThr
        {
            get;
            set;
        }
        public byte m_byPwrFltSel
        {
            get;
            set;
        }
        public byte m_byEtcEn
        {
            get;
            set;
        }
        public byte m_byPwrAmpSel
        {
            get;
            set;
        }
        public byte m_byLimitSel
        {
            get;
            set;
        }
        public byte m_byITripEn
        {
            get;
            set;
        }
        public byte m_byLimitITrip
        {
            get;
            set;
        }
        public byte m_byLcpDa
        {
            get;
            set;
        }
        public byte m_byLimitMd
        {
            get;
            set;
        }
        public byte m_byLimitEn
        {
            get;
            set;
        }
        public byte m_byIsdMd2Time
        {
            get;
            set;
        }
        public byte m_byIsdFltSel
        {
            get;
            set;
        }
        public byte m_byIsdThr
        {
            get;
            set;
        }
        public byte m_byITripRe
        {
            get;
            set;
        }
        public byte m_byUvpThr
        {
            get;
            set;
        }
        /// <summary>
        /// Stored under St5OthCfgFlocLdqVoltKp. The element name does not follow the property name.
        /// </summary>
        public byte m_byFlocLdVoltKp
        {
            get;
            set;
        }
        public byte m_byFlocLqVoltKp
        {
            get;
            set;
        }
        public byte m_byFocFluxVoltKp
        {
            get;
            set;
        }
        public byte m_byDrvDisMod
        {
            get;
            set;
        }

        /// <summary>
        /// One of four ushort values, SpdBlk0 to SpdBlk2 and SpdBlkWid. They are read with the
        /// 16-bit reader, so "70000" would wrap to 4464, and written through the int overload.
        /// </summary>
        public ushort m_wSpdBlk0
        {
            get;
            set;
        }
        public ushort m_wSpdBlk1
        {
            get;
            set;
        }
        public ushort m_wSpdBlk2
        {
            get;
            set;
        }
        public ushort m_wSpdBlkWid
        {
            get;
            set;
        }
        public byte m_byTheCompSel
        {
            get;
            set;
        }
        public byte m_byOcpDa
        {
            get;
            set;
        }
        public byte m_byCmp0ModSel
        {
            get;
            set;
        }
        public byte m_byCmp0Hys
        {
            get;
            set;
        }
        public byte m_byCmp0CkSel
        {
            get;
            set;
        }
        public byte m_byAmpSingle
        {
            get;
            set;
        }
        public byte m_byAmpFs
        {
            get;
            set;
        }
        /// <summary>
        /// Kept separate from m_byOvpDis. This one maps to St5OthCfgOvpDisBk, while m_byOvpDis maps
        /// to SpcOvpDis. The OcpDisBk and OcpSelBk settings that follow are separate from their
        /// Spc-prefixed counterparts in the same way.
        /// </summary>
        public byte m_byOvpDisBk
        {
            get;
            set;
        }
        public byte m_byOcpDisBk
        {
            get;
            set;
        }
        public byte m_byOcpSelBk
        {
            get;
            set;
        }
        public byte m_byOcpMod
        {
            get;
            set;
        }
        public byte m_byStallTstQMax
        {
            get;
            set;
        }
        public byte m_byStallTstInc
        {
            get;
            set;
        }
        public byte m_byStallTstEn
        {
            get;
            set;
        }
        public byte m_byDirInv
        {
            get;
            set;
        }
        public byte m_byDirEn0
        {
            get;
            set;
        }
        public byte m_byDirEn1
        {
            get;
            set;
        }
        public byte m_byUdcUqEn
        {
            get;
            set;
        }
        public byte m_byB9b7
        {
            get;
            set;
        }

        /// <summary>
        /// Reads each value by an absolute /UserConfig path from the given document, so it works on
        /// any parsed document with that root. Absent elements give zeros. An exception from any
        /// reader propagates to the caller, leaving the properties before it updated and those
        /// after it unchanged. It always returns true when it completes.
        /// </summary>
        public bool ReadSettingPage(byte byPgeNum, XmlDocument document, XmlElement root)
        {
            m_byHallMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallMd"));
            m_byHallComMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallComMd"));
            m_byHall0RevEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHall0RevEn"));
            m_byHall1RevEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHall1RevEn"));
            m_byHall2RevEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHall2RevEn"));
            m_byHallFgMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallFgMd"));
            m_byHallForMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallForMd"));
            m_byHallStaMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgStaMd"));
            m_byHallCorMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallCorMd"));
            m_fHallLockSel = ReadXMLFloatValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallLockSel"));
            m_byHallPllEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallPllEn"));
            m_byHallLockSwi = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallLockSwi"));
            m_byHallStaOp = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallStaOp"));
            m_byHallSwiMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallSwiMd"));
            m_byHallCalMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallCalMd"));
            m_byHallSvMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallSvMd"));
            m_byHallLockExt = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallLockExt"));
            m_byHallLimSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallLimSel"));
            m_byHallRsv1 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallRsv1"));
            m_byHaDu = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHaDu"));
            m_byHaTi = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHaTi"));
            m_byHallAlignSpeed = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallParamCfgHallAlignSpeed"));

            // The nine LA values, read in ascending order of their element-name suffixes.
            m_byHallLA0 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA0"));
            m_byHallLA125 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA125"));
            m_byHallLA250 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA250"));
            m_byHallLA375 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA375"));
            m_byHallLA500 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA500"));
            m_byHallLA625 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA625"));
            m_byHallLA750 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA750"));
            m_byHallLA875 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA875"));
            m_byHallLA999 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgLA999"));
            // MfpCfg values, with the HallLaCfgHallOvMd element read among them.
            m_byMfpEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgMfpEn"));
            m_fMfpEk3 = ReadXMLFloatValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgMfpEk3"));
            m_byCarrierSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgCarrierSel"));
            m_byRdsPu = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgRdsPu"));
            m_byHallOvMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/HallLaCfgHallOvMd"));
            m_byHallPu = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgHallPu"));
            m_byOuvpThr = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgOuvpThr"));
            m_byHallLttEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/MfpCfgHallLttEn"));

            // The St5OthCfg block, mostly bytes, read in the same order WriteSettingPage writes
            // them.
            m_byMcOffSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgMcOffSel"));
            m_byIdleTime = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgIdleTime"));
            m_byS5TsdSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgTsdSel"));
            m_byOvpThr = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOvpThr"));
            m_byPwrFltSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgPwrFltSel"));
            m_byEtcEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgEtcEn"));
            m_byPwrAmpSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgPwrAmpSel"));
            m_byLimitSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgLimitSel"));
            m_byITripEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgITripEn"));
            m_byLimitITrip = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgLimitITrip"));
            m_byLcpDa = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgLcpDa"));
            m_byLimitMd = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgLimitMd"));
            m_byLimitEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgLimitEn"));
            m_byIsdMd2Time = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgIsdMd2Time"));
            m_byIsdFltSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgIsdFltSel"));
            m_byIsdThr = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgIsdThr"));
            m_byITripRe = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgItripRe"));
            m_byUvpThr = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgUvpThr"));
            m_byFlocLdVoltKp = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgFlocLdqVoltKp"));
            m_byFlocLqVoltKp = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgFlocLqVoltKp"));
            m_byFocFluxVoltKp = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgFocFluxVoltKp"));
            m_byDrvDisMod = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgDrvDisMod"));

            // The four 16-bit values of the block, which use the word reader instead of the byte
            // reader.
            m_wSpdBlk0 = ReadXMLWordValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgSpdBlk0"));
            m_wSpdBlk1 = ReadXMLWordValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgSpdBlk1"));
            m_wSpdBlk2 = ReadXMLWordValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgSpdBlk2"));
            m_wSpdBlkWid = ReadXMLWordValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgSpdBlkWid"));
            m_byTheCompSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgTheCompSel"));
            m_byOcpDa = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOcpDa"));
            m_byCmp0ModSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgCmp0ModSel"));
            m_byCmp0Hys = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgCmp0Hys"));
            m_byCmp0CkSel = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgCmp0CkSel"));
            m_byAmpSingle = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgAmpSingle"));
            m_byAmpFs = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgAmpFs"));
            m_byOvpDisBk = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOvpDisBk"));
            m_byOcpDisBk = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOcpDisBk"));
            m_byOcpSelBk = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOcpSelBk"));
            m_byOcpMod = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgOcpMod"));
            m_byStallTstQMax = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgStallTstQMax"));
            m_byStallTstInc = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgStallTstInc"));
            m_byStallTstEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgStallTstEn"));
            m_byDirInv = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgDirInv"));
            m_byDirEn0 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgDirEn0"));
            m_byDirEn1 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgDirEn1"));
            m_byUdcUqEn = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgUdcUqEn"));
            m_byB9b7 = ReadXMLByteValue((XmlElement)document.SelectSingleNode("/UserConfig/St5OthCfgB9b7"));
            // Always true once every read has finished, since failures leave by exception instead
            // of by the return value.
            return true;
        }

        /// <summary>
        /// Appends this block's elements to root in the same sequence ReadSettingPage reads them.
        /// root must be non-null, because AppendChild on a null root throws NullReferenceException.
        /// Each call adds new elements, so calling it twice on one root duplicates the whole block.
        /// </summary>
        public bool WriteSettingPage(byte byPgeNum, XmlDocument doc, XmlElement root)
        {
            WriteXMLIntValue(doc, root, "HallParamCfgHallMd", m_byHallMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallComMd", m_byHallComMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHall0RevEn", m_byHall0RevEn);
            WriteXMLIntValue(doc, root, "HallParamCfgHall1RevEn", m_byHall1RevEn);
            WriteXMLIntValue(doc, root, "HallParamCfgHall2RevEn", m_byHall2RevEn);
            WriteXMLIntValue(doc, root, "HallParamCfgHallFgMd", m_byHallFgMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallForMd", m_byHallForMd);
            WriteXMLIntValue(doc, root, "HallParamCfgStaMd", m_byHallStaMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallCorMd", m_byHallCorMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallLockSel", m_fHallLockSel);
            WriteXMLIntValue(doc, root, "HallParamCfgHallPllEn", m_byHallPllEn);
            WriteXMLIntValue(doc, root, "HallParamCfgHallLockSwi", m_byHallLockSwi);
            WriteXMLIntValue(doc, root, "HallParamCfgHallStaOp", m_byHallStaOp);
            WriteXMLIntValue(doc, root, "HallParamCfgHallSwiMd", m_byHallSwiMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallCalMd", m_byHallCalMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallSvMd", m_byHallSvMd);
            WriteXMLIntValue(doc, root, "HallParamCfgHallLockExt", m_byHallLockExt);
            WriteXMLIntValue(doc, root, "HallParamCfgHallLimSel", m_byHallLimSel);
            WriteXMLIntValue(doc, root, "HallParamCfgHallRsv1", m_byHallRsv1);
            WriteXMLIntValue(doc, root, "HallParamCfgHaDu", m_byHaDu);
            WriteXMLIntValue(doc, root, "HallParamCfgHaTi", m_byHaTi);
            WriteXMLIntValue(doc, root, "HallParamCfgHallAlignSpeed", m_byHallAlignSpeed);

            WriteXMLIntValue(doc, root, "HallLaCfgLA0", m_byHallLA0);
            WriteXMLIntValue(doc, root, "HallLaCfgLA125", m_byHallLA125);
            WriteXMLIntValue(doc, root, "HallLaCfgLA250", m_byHallLA250);
            WriteXMLIntValue(doc, root, "HallLaCfgLA375", m_byHallLA375);
            WriteXMLIntValue(doc, root, "HallLaCfgLA500", m_byHallLA500);
            WriteXMLIntValue(doc, root, "HallLaCfgLA625", m_byHallLA625);
            WriteXMLIntValue(doc, root, "HallLaCfgLA750", m_byHallLA750);
            WriteXMLIntValue(doc, root, "HallLaCfgLA875", m_byHallLA875);
            WriteXMLIntValue(doc, root, "HallLaCfgLA999", m_byHallLA999);
            WriteXMLIntValue(doc, root, "MfpCfgMfpEn", m_byMfpEn);
            // The only float in this block, so it alone takes the float overload with
            // culture-dependent text.
            WriteXMLIntValue(doc, root, "MfpCfgMfpEk3", m_fMfpEk3);
            WriteXMLIntValue(doc, root, "MfpCfgCarrierSel", m_byCarrierSel);
            WriteXMLIntValue(doc, root, "MfpCfgRdsPu", m_byRdsPu);
            WriteXMLIntValue(doc, root, "HallLaCfgHallOvMd", m_byHallOvMd);
            WriteXMLIntValue(doc, root, "MfpCfgHallPu", m_byHallPu);
            WriteXMLIntValue(doc, root, "MfpCfgOuvpThr", m_byOuvpThr);
            WriteXMLIntValue(doc, root, "MfpCfgHallLttEn", m_byHallLttEn);
            WriteXMLIntValue(doc, root, "St5OthCfgMcOffSel", m_byMcOffSel);
            WriteXMLIntValue(doc, root, "St5OthCfgIdleTime", m_byIdleTime);
            WriteXMLIntValue(doc, root, "St5OthCfgTsdSel", m_byS5TsdSel);
            WriteXMLIntValue(doc, root, "St5OthCfgOvpThr", m_byOvpThr);
            WriteXMLIntValue(doc, root, "St5OthCfgPwrFltSel", m_byPwrFltSel);
            WriteXMLIntValue(doc, root, "St5OthCfgEtcEn", m_byEtcEn);
            WriteXMLIntValue(doc, root, "St5OthCfgPwrAmpSel", m_byPwrAmpSel);
            WriteXMLIntValue(doc, root, "St5OthCfgLimitSel", m_byLimitSel);
            WriteXMLIntValue(doc, root, "St5OthCfgITripEn", m_byITripEn);
            WriteXMLIntValue(doc, root, "St5OthCfgLimitITrip", m_byLimitITrip);
            WriteXMLIntValue(doc, root, "St5OthCfgLcpDa", m_byLcpDa);
            WriteXMLIntValue(doc, root, "St5OthCfgLimitMd", m_byLimitMd);
            WriteXMLIntValue(doc, root, "St5OthCfgLimitEn", m_byLimitEn);
            WriteXMLIntValue(doc, root, "St5OthCfgIsdMd2Time", m_byIsdMd2Time);
            WriteXMLIntValue(doc, root, "St5OthCfgIsdFltSel", m_byIsdFltSel);
            WriteXMLIntValue(doc, root, "St5OthCfgIsdThr", m_byIsdThr);
            WriteXMLIntValue(doc, root, "St5OthCfgItripRe", m_byITripRe);
            WriteXMLIntValue(doc, root, "St5OthCfgUvpThr", m_byUvpThr);
            WriteXMLIntValue(doc, root, "St5OthCfgFlocLdqVoltKp", m_byFlocLdVoltKp);
            WriteXMLIntValue(doc, root, "St5OthCfgFlocLqVoltKp", m_byFlocLqVoltKp);
            WriteXMLIntValue(doc, root, "St5OthCfgFocFluxVoltKp", m_byFocFluxVoltKp);
            WriteXMLIntValue(doc, root, "St5OthCfgDrvDisMod", m_byDrvDisMod);

            // The ushort values convert implicitly to int and are written as plain decimal text,
            // such as "4464".
            WriteXMLIntValue(doc, root, "St5OthCfgSpdBlk0", m_wSpdBlk0);
            WriteXMLIntValue(doc, root, "St5OthCfgSpdBlk1", m_wSpdBlk1);
            WriteXMLIntValue(doc, root, "St5OthCfgSpdBlk2", m_wSpdBlk2);
            WriteXMLIntValue(doc, root, "St5OthCfgSpdBlkWid", m_wSpdBlkWid);
            WriteXMLIntValue(doc, root, "St5OthCfgTheCompSel", m_byTheCompSel);
            WriteXMLIntValue(doc, root, "St5OthCfgOcpDa", m_byOcpDa);
            WriteXMLIntValue(doc, root, "St5OthCfgCmp0ModSel", m_byCmp0ModSel);
            WriteXMLIntValue(doc, root, "St5OthCfgCmp0Hys", m_byCmp0Hys);
            WriteXMLIntValue(doc, root, "St5OthCfgCmp0CkSel", m_byCmp0CkSel);
            WriteXMLIntValue(doc, root, "St5OthCfgAmpSingle", m_byAmpSingle);
            WriteXMLIntValue(doc, root, "St5OthCfgAmpFs", m_byAmpFs);
            WriteXMLIntValue(doc, root, "St5OthCfgOvpDisBk", m_byOvpDisBk);
            WriteXMLIntValue(doc, root, "St5OthCfgOcpDisBk", m_byOcpDisBk);
            WriteXMLIntValue(doc, root, "St5OthCfgOcpSelBk", m_byOcpSelBk);
            WriteXMLIntValue(doc, root, "St5OthCfgOcpMod", m_byOcpMod);
            WriteXMLIntValue(doc, root, "St5OthCfgStallTstQMax", m_byStallTstQMax);
            WriteXMLIntValue(doc, root, "St5OthCfgStallTstInc", m_byStallTstInc);
            WriteXMLIntValue(doc, root, "St5OthCfgStallTstEn", m_byStallTstEn);
            WriteXMLIntValue(doc, root, "St5OthCfgDirInv", m_byDirInv);
            WriteXMLIntValue(doc, root, "St5OthCfgDirEn0", m_byDirEn0);
            WriteXMLIntValue(doc, root, "St5OthCfgDirEn1", m_byDirEn1);
            WriteXMLIntValue(doc, root, "St5OthCfgUdcUqEn", m_byUdcUqEn);
            WriteXMLIntValue(doc, root, "St5OthCfgB9b7", m_byB9b7);


            // Always true. A failure surfaces as an exception that SaveConfig's catch turns into a
            // return of 1.
            return true;
        }
    }
}
