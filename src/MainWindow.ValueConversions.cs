/*
 * Converts motor settings entered in the window into the small index codes or scaled bytes that
 * the configuration stores, and derives the motor's voltage, current and speed bases from the
 * current configuration. Most lookups compare the input exactly against a fixed list of values and
 * fall back to a default code when nothing matches. CacluCurrenAndSpeedBase reads m_sMotorParamCfg
 * and writes its results into three member fields rather than returning them.
 */
using System;
using System.Windows;

namespace TelviLix
{
	public partial class MainWindow : Window
    {
        private ushort GetFreqBaseIdx(ushort wFreqBaseIdx)
        {
            // Any unlisted frequency keeps this default, so it gets the same code as 1600.
            ushort wIdx = 11;
            switch (wFreqBaseIdx)
            {
                case 100: { wIdx = 0; } break;
                case 160: { wIdx = 1; } break;
                case 200: { wIdx = 2; } break;
                case 250: { wIdx = 3; } break;
                case 320: { wIdx = 4; } break;
                case 400: { wIdx = 5; } break;
                case 500: { wIdx = 6; } break;
                case 640: { wIdx = 7; } break;
                case 800: { wIdx = 8; } break;
                case 1000: { wIdx = 9; } break;
                case 1280: { wIdx = 10; } break;
                case 1600: { wIdx = 11; } break;
                case 2000: { wIdx = 12; } break;
                case 2560: { wIdx = 13; } break;
                case 3200: { wIdx = 14; } break;
                case 4000: { wIdx = 15; } break;
            }
            return wIdx;
        }


        /// <summary>
        /// The ADC reference voltage is fetched once, before the other steps, because both the
        /// voltage base and the current base use it.
        /// </summary>
        private int  CacluCurrenAndSpeedBase()
        {
            //calculate Motor voltage base
            byte  byVrefSel = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;
            float fAdcVoltRef = GetAdcRefVoltage(byVrefSel);

            float fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;

            // For example, a reference of 3.3 and fRV of 10 gives 33 / 1.732, about 19.05.
            float fMotorVoltageBase = (float)((fAdcVoltRef * fRV) / (1.732));
            m_fMotorVoltageBase = fMotorVoltageBase;

            //calc Motor current base
            byte byFangDaBeiShu = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            float fFandaGain = GetAmpGain(byFangDaBeiShu);

            float fCaiYangDDianZu = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;
            // A zero gain or fCaiYangDDianZu makes this float division yield infinity rather than
            // throw.
            float fMotorCurrentBase = (float)(fAdcVoltRef / fFandaGain / fCaiYangDDianZu);
            m_fMotorCurrentBase = fMotorCurrentBase;

            //calc speed base
            ushort wFreBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            byte byJdShu = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            // This is integer arithmetic, so the remainder is dropped before the cast, and a zero
            // byJdShu throws DivideByZeroException. For example, 1000 and 7 give 60000 / 7 = 8571.
            float fMotorSpdBase = (float)(60 * wFreBase / byJdShu);
            m_fMotorSpeedBase = fMotorSpdBase;

            // Always returns 0; the caller reads the three fields instead.
            return 0;
        }

        
        private byte  GetLeadAnglebyValue(float fLeadAngle)
        {
            float fLeadVal = fLeadAngle;
            byte byLeadAngalIdx;
            // Each match is exact float equality against the listed constants, so a value that
            // differs even slightly falls through to code 7.
            if (fLeadVal == 0) byLeadAngalIdx = 0;
            else if (fLeadVal == (float)2.82) byLeadAngalIdx = 1;
            else if (fLeadVal == (float)5.64) byLeadAngalIdx = 2;
            else if (fLeadVal == (float)8.47) byLeadAngalIdx = 3;
            else if (fLeadVal == (float)11.3) byLeadAngalIdx = 4;
            else if (fLeadVal == (float)14.1) byLeadAngalIdx = 5;
            else if (fLeadVal == (float)16.9) byLeadAngalIdx = 6;
            else byLeadAngalIdx = 7;

            return byLeadAngalIdx;
        }

        private byte  GetRevBrakeSpeed(byte byRevBrakeSpeed)
        {
            // The input comes back unchanged.
            byte byRevValue = 0;
            byRevValue = byRevBrakeSpeed;

            return byRevValue;
        }

        private byte  GetStaticSpeed(Double isdStaTime)
        {
            byte byStaTmIdx = 0;
            // Each of the first three codes accepts any of three values. An unmatched time keeps
            // the initial 0, the same code as 28.
            if (isdStaTime == 28 || isdStaTime == 100 || isdStaTime == 0.5)       byStaTmIdx = 0;
            else if (isdStaTime == 24 || isdStaTime == 64 || isdStaTime == 0.25)   byStaTmIdx = 1;
            else if (isdStaTime == 20 || isdStaTime == 32 || isdStaTime == 0.167)  byStaTmIdx = 2;
            else if (isdStaTime == 16)            byStaTmIdx = 3;
            else if (isdStaTime == 8)             byStaTmIdx = 4;
            else if (isdStaTime == 4)             byStaTmIdx = 5;
            else if (isdStaTime == 2)             byStaTmIdx = 6;
            else if (isdStaTime == 1)            byStaTmIdx = 7;

            return byStaTmIdx;
        }

        private byte  GetFocEFreqMinVal(float fFocEFreqMin)
        {
            byte byFeqMinVal = 0;
            
            // Math.Round with no mode rounds a midpoint to the even neighbour. For example, 2.0 /
            // 0.2 gives 10.
            byFeqMinVal = (byte)Math.Round(fFocEFreqMin / 0.2,0);
            return byFeqMinVal;
        }

        private byte  GetLockEmfVal(float fLockEmf)
        {
            float fLockEmfVal = fLockEmf;
            byte byLockEmfIdx = 0;
            // The listed values halve from 16 down to 0.25 and map to codes 0 to 6. Anything else
            // gives 7.
            if (fLockEmfVal == (float)16.0) byLockEmfIdx = 0;
            else if (fLockEmfVal == (float)8.0) byLockEmfIdx = 1;
            else if (fLockEmfVal == (float)4.0) byLockEmfIdx = 2;
            else if (fLockEmfVal == (float)2.0) byLockEmfIdx = 3;
            else if (fLockEmfVal == (float)1.0) byLockEmfIdx = 4;
            else if (fLockEmfVal == (float)0.5) byLockEmfIdx = 5;
            else if (fLockEmfVal == (float)0.25)  byLockEmfIdx = 6;
            else byLockEmfIdx = 7;

            return byLockEmfIdx;
        }

        private byte  GetDtSelByValue(float fDtVal)
        {
            float fDtValue = fDtVal;
            byte byDtSelIdx = 0;
            // Codes 0 to 6 need an exact float match. Any other value, including one between two
            // entries, gives 7.
            if (fDtValue == (float)0.5) byDtSelIdx = 0;
            else if (fDtValue == (float)0.83) byDtSelIdx = 1;
            else if (fDtValue == (float)1) byDtSelIdx = 2;
            else if (fDtValue == (float)1.33) byDtSelIdx = 3;
            else if (fDtValue == (float)1.5) byDtSelIdx = 4;
            else if (fDtValue == (float)2) byDtSelIdx = 5;
            else if (fDtValue == (float)2.33) byDtSelIdx = 6;
            else  byDtSelIdx = 7;

            return byDtSelIdx;
        }

    }
}
