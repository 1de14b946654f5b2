/*
 * Part of the main window that prepares WPF sliders and switches motor-configuration controls on
 * and off. Three InitSliderTicks overloads fill a slider's Minimum, Maximum and Ticks, from string
 * resources, from a min/max/step range, or from a ready tick list. HandleAlignDisplay and
 * HandleCurveCfgSpeedDisplay read the alignment type or control mode and the values held in
 * m_sMotorParamCfg, then enable, relabel or refill the matching controls.
 * HandleCurveCfgSpeedDisplay hands the common enable step to HandleCurveCtrl and finishes by
 * calling HandleCtrlModeCurveShow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices; //引用这个后才可以使用Dll导入

using NPOI.HSSF.UserModel;
using System.Timers;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 通用方法

        /// <summary>
        /// Builds the tick list from string resources named after strValPrefix: the key
        /// prefix+"Cnt" gives the count, and keys prefix+"0" through prefix+(count-1) give the
        /// values. FindResource throws if a key is missing, and the (string) cast fails if a
        /// resource is not a string. For example, with "Cnt" = "3" the keys prefix0, prefix1 and
        /// prefix2 are read.
        /// </summary>
        public void InitSliderTicks(Slider slider, string strValPrefix)
        {
            // Slider setting
            slider.Ticks = null;
            double minVal = 0;
            double maxVal = 0;
            double tempVal = 0;
            UInt16 valIndex = 0;
            UInt16 valCnt;
            DoubleCollection tickMarks = new DoubleCollection();
            string str = strValPrefix + "Cnt";
            string strValCntKey = (string)FindResource(str);
            // A count of "0" makes valCnt - 1 wrap to 65535 in the UInt16 cast, so the maximum
            // lookup then asks for prefix+"65535".
            valCnt = UInt16.Parse(strValCntKey);
            //궐渴놔0늪櫓돨令
            str = strValPrefix + valIndex;
            string strMinValKey = (string)FindResource(str);            
            // double.Parse uses the current culture, so the resource text must match that
            // culture's decimal separator.
            minVal = double.Parse(strMinValKey);
            //궐渴놔董늪櫓돨令
            valIndex = (UInt16)(valCnt - 1);
            str = strValPrefix + valIndex;
            string strMaxValKey = (string)FindResource(str);
            maxVal = double.Parse(strMaxValKey);
            //꿨refresh status
            slider.Minimum = minVal;
            slider.Maximum = maxVal;
            //궐渴놔櫓쇌令，꿨refresh range
            for (valIndex = 0; valIndex < valCnt; valIndex++)
            {
                string strResKey;
                // For these prefixes the tick value is the index itself and no per-index resource
                // is read. With "Cfg_HallLA0" and a count of 4, the ticks are 0, 1, 2 and 3, while
                // the range still comes from Cfg_HallLA00 and Cfg_HallLA03.
                if (strValPrefix.CompareTo("Cfg_RunWoutMax") == 0 ||
                    strValPrefix.CompareTo("Cfg_UserCfgSpdCtrl") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgXON0") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgXON") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgYON") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY25") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY50") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgY75") == 0 ||
                    strValPrefix.CompareTo("Cfg_WindRevBrakeSpeed") == 0 ||
                    strValPrefix.CompareTo("Cfg_HallSwiMd") == 0 ||
                    strValPrefix.CompareTo("Cfg_HallLA0") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5TsdSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5OvpThr") == 0 ||
                    strValPrefix.CompareTo("Cfg_PwrAmpSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5LimitTrip") == 0 ||
                    strValPrefix.CompareTo("Cfg_LimitSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_CurveCfgYMaxSel") == 0 ||                                                                    
                    strValPrefix.CompareTo("Cfg_S5TheCompSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_S5Cmp0CkSel") == 0 ||
                    strValPrefix.CompareTo("Cfg_RunTblock") == 0 ||
                    strValPrefix.CompareTo("Cfg_LcpDa") == 0)
                {
                    strResKey = valIndex.ToString();
                                        
                }
                else
                {
                    str = strValPrefix + valIndex;
                    //楷冑董늪令
                    strResKey = (string)FindResource(str);
                    
                }
                tempVal = double.Parse(strResKey);
                tickMarks.Add(tempVal);
            }

            // Ticks was set to null at the start so the slider holds no old list while the range
            // changes; the new list is assigned only once it is complete.
            slider.Ticks = tickMarks; // To actually draw ticks
            slider.Foreground = Brushes.Red; // To actually make them visible

        }
        /// <summary>
        /// Steps from minVal by tickStep and forces the last tick to maxVal. For example, min 0,
        /// max 10, step 3 gives 0, 3, 6, then 9 becomes 10 because 9+3 passes 10. tickStep must be
        /// positive, or the index never passes maxVal and the loop does not end.
        /// </summary>
        public void InitSliderTicks(Slider slider, double minVal, double maxVal, int tickStep)
        {
            double tickMarkIdx;
            double tickVal;
            DoubleCollection tickMarks = new DoubleCollection();
            
            // Slider setting
            slider.Ticks = null;
            for (tickMarkIdx = minVal; tickMarkIdx <= maxVal; tickMarkIdx += tickStep)
            {
                // A tick is replaced by maxVal when the next step would pass maxVal. This puts a
                // tick at the maximum even when the range is not a whole number of steps.
                if ((tickMarkIdx + tickStep) > maxVal)
                    tickVal = maxVal;
                else
                    tickVal = tickMarkIdx;
                tickMarks.Add(tickVal);
            }

            // Range is set on the slider passed in.
            slider.Minimum = minVal;
            slider.Maximum = maxVal;

            slider.Ticks = tickMarks; // To actually draw ticks
            slider.Foreground = Brushes.Red; // To actually make them visible
        }
        /// <summary>
        /// Takes the range from the smallest and largest tick. LINQ Min() and Max() throw
        /// InvalidOperationException on an empty collection.
        /// </summary>
        public void InitSliderTicks(Slider slider, DoubleCollection tickMarks)
        {
            slider.Ticks = null;
            slider.Minimum = tickMarks.Min();
            slider.Maximum = tickMarks.Max();

            slider.Ticks = tickMarks; // To actually draw ticks
            slider.Foreground = Brushes.Red; // To actually make them visible
        }

        /// <summary>
        /// 怜똥勤澗렝鑒絹선뻣꽝鑒
        /// </summary>
        /// <param name="byAlignType"></param>
        /// <returns></returns>
        private int HandleAlignDisplay(Byte byAlignType)
        {
            Boolean bEnabled;
            Byte rvsAlignEn;
            if (byAlignType == 0)
            {
                //꼇욋끼땍
                bEnabled = false;
                radioBtn_RPD10_6us.IsEnabled = bEnabled;
                radioBtn_RPD10_4us.IsEnabled = bEnabled;
                radioBtn_RPD11_2us.IsEnabled = bEnabled;
                radioBtn_RPD11_4us.IsEnabled = bEnabled;
                textBlock_RPD12.IsEnabled = bEnabled;
                slider_RPD12.IsEnabled = bEnabled;
                radioBtn_RPD20_6us.IsEnabled = bEnabled;
                radioBtn_RPD20_4us.IsEnabled = bEnabled;
                textBlock_RPD21.IsEnabled = bEnabled;
                slider_RPD21.IsEnabled = bEnabled;
            }
            else if (byAlignType == 1)
            {
                //뒤넣走땍
                bEnabled = true;
                // Only the last assignment counts, so this branch leaves every RPD control
                // disabled.
                bEnabled = false;
                radioBtn_RPD10_6us.IsEnabled = bEnabled;
                radioBtn_RPD10_4us.IsEnabled = bEnabled;
                radioBtn_RPD11_2us.IsEnabled = bEnabled;
                radioBtn_RPD11_4us.IsEnabled = bEnabled;
                textBlock_RPD12.IsEnabled = bEnabled;
                slider_RPD12.IsEnabled = bEnabled;
                radioBtn_RPD20_6us.IsEnabled = bEnabled;
                radioBtn_RPD20_4us.IsEnabled = bEnabled;
                textBlock_RPD21.IsEnabled = bEnabled;
                slider_RPD21.IsEnabled = bEnabled;
            }
            else if (byAlignType == 2 || byAlignType == 3)
            {
                //뚜뚜走땍         
                bEnabled = false;
                bEnabled = true;
                radioBtn_RPD10_6us.IsEnabled = bEnabled;
                radioBtn_RPD10_4us.IsEnabled = bEnabled;
                radioBtn_RPD11_2us.IsEnabled = bEnabled;
                radioBtn_RPD11_4us.IsEnabled = bEnabled;
                textBlock_RPD12.IsEnabled = bEnabled;
                slider_RPD12.IsEnabled = bEnabled;
                // bEnabled is switched halfway through, so the two groups get opposite states.
                bEnabled = false;
                radioBtn_RPD20_6us.IsEnabled = bEnabled;
                radioBtn_RPD20_4us.IsEnabled = bEnabled;
                textBlock_RPD21.IsEnabled = bEnabled;
                slider_RPD21.IsEnabled = bEnabled;
            }
            else
            {
                // 觀爐꿔굳뚜뚜冷換法闕，꼇욋끼땍
                bEnabled = false;
                radioBtn_RPD10_6us.IsEnabled = bEnabled;
                radioBtn_RPD10_4us.IsEnabled = bEnabled;
                radioBtn_RPD11_2us.IsEnabled = bEnabled;
                radioBtn_RPD11_4us.IsEnabled = bEnabled;
                textBlock_RPD12.IsEnabled = bEnabled;
                slider_RPD12.IsEnabled = bEnabled;
                // 摸속
                bEnabled = true;
                // RPD12 is disabled a few lines above and enabled again here; the later setting is
                // the one that stays.
                slider_RPD12.IsEnabled = bEnabled;
                textBlock_RPD12.IsEnabled = bEnabled;
                radioBtn_RPD20_6us.IsEnabled = bEnabled;
                radioBtn_RPD20_4us.IsEnabled = bEnabled;
                textBlock_RPD21.IsEnabled = bEnabled;
                slider_RPD21.IsEnabled = bEnabled;
            }

            //땍屢랙속
            rvsAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            if ((byAlignType == 1) || (rvsAlignEn == 1))
                bEnabled = true;
            else
                bEnabled = false;
            slider_AlignDuty.IsEnabled = bEnabled;
            textBlock_AlignDuty.IsEnabled = bEnabled;
            slider_AlignTime.IsEnabled = bEnabled;
            textBlock_AlignTime.IsEnabled = bEnabled;

            return 0;
        }
        /// <summary>
        /// 鈴窟왠齡딧痰친駕
        /// </summary>
        /// <param name="byCtrlMode"></param>
        /// <param name="bEnabled"></param>
        /// <returns></returns>
        private int HandleCurveCtrl(Byte byCtrlMode,Boolean bEnabled)
        {
            Boolean bEnabledTmp;
            bEnabledTmp = bEnabled;
            label_MinSpeed.IsEnabled = bEnabledTmp;
            label_MaxSpeed.IsEnabled = bEnabledTmp;
            textBox_MinSpeed.IsEnabled = bEnabledTmp;
            textBox_MaxSpeed.IsEnabled = bEnabledTmp;
            label_XON0.IsEnabled = bEnabledTmp;
            slider_XON0.IsEnabled = bEnabledTmp;
            textBox_XON0.IsEnabled = bEnabledTmp;
            textBlock_XON0.IsEnabled = bEnabledTmp;
            label_XON0_Percent.IsEnabled = bEnabledTmp;

            return 0;
        }
        /// <summary>
        /// TR꿨쇱꿎棺諒匡굶MD늪궐닒UI뫘劤
        /// </summary>
        /// <param name="byCtrlMode"></param>
        /// <returns></returns>
        private int HandleCurveCfgSpeedDisplay(Byte byCtrlMode)
        {
            Boolean bEnabledTmp;
            if (byCtrlMode == 2)
            {
                // m_byPreCtrlMode is recorded for modes 1, 2 and 3 only; the duty branch leaves
                // the earlier value in place.
                m_byPreCtrlMode = 2;
                label_MinSpeed.Content = "MinSpeed";
                label_MaxSpeed.Content = "MaxSpeed";
                textBox_MinSpeed.MaxLength = 5;
                textBox_MaxSpeed.MaxLength = 6;
                //鑒앴俚륜눔陋변鑒寧짦낀궐
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMinSpeed.ToString();
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.wMaxSpeed.ToString();
                radioBtn_CurveSpdDis.IsEnabled = true;
                radioBtn_CurveSpdEn.IsEnabled = true;
                HandleCurveCtrl(byCtrlMode, true);
            }
            else if (byCtrlMode == 1)
            {
                m_byPreCtrlMode = 1;
                label_MinSpeed.Content = "MinCurrent";
                label_MaxSpeed.Content = "MaxCurrent";
                // Only this branch clears the tooltips. Modes 2 and 3 keep whatever tooltip is
                // already set, including the duty range text from an earlier duty display.
                textBox_MinSpeed.ToolTip = null;
                textBox_MaxSpeed.ToolTip = null;
                textBox_MinSpeed.MaxLength = 6;
                textBox_MaxSpeed.MaxLength = 6;

                //鑒앴俚륜눔陋변鑒慤숭낀궐
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString("0.000");
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                radioBtn_CurveSpdDis.IsEnabled = true;
                radioBtn_CurveSpdEn.IsEnabled = true;
                HandleCurveCtrl(byCtrlMode, true);
            }
            else if (byCtrlMode == 3)
            {
                m_byPreCtrlMode = 3;
                label_MinSpeed.Content = "MinPower";
                label_MaxSpeed.Content = "MaxPower";
                textBox_MinSpeed.MaxLength = 7;
                textBox_MaxSpeed.MaxLength = 7;
                //鑒앴俚륜눔陋변鑒稼溝
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                // The speed-curve radio buttons are enabled for modes 1, 2 and 3 and disabled only
                // in the duty branch.
                radioBtn_CurveSpdDis.IsEnabled = true;
                radioBtn_CurveSpdEn.IsEnabled = true;
                HandleCurveCtrl(byCtrlMode, true);
            }
            else
            {
                //時쌥땍
                bEnabledTmp = false;
                radioBtn_CurveSpdDis.IsEnabled = bEnabledTmp;
                radioBtn_CurveSpdEn.IsEnabled = bEnabledTmp;
                label_MinSpeed.Content = "MinDuty";
                label_MaxSpeed.Content = "MaxDuty";
                // The tooltip states the range, but these boxes do not enforce it; MaxLength 5
                // limits only the length of the text.
                textBox_MinSpeed.ToolTip = "range:0-50 integer";
                textBox_MaxSpeed.ToolTip = "range:0-100 integer";
                textBox_MinSpeed.MaxLength = 5;
                textBox_MaxSpeed.MaxLength = 5;
                //鑒앴俚륜눔陋변鑒塘秘눼맧愷좆叫硫눔왯
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinSpeedVol.ToString();
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxSpeedVol.ToString();
                HandleCurveCtrl(byCtrlMode, true);
                
            }
            //딧痰鈴窟친駕뻘깃邱
            HandleCtrlModeCurveShow();
            return 0;
        }
        #endregion
    }
}
