/*
 * Two methods put the configuration controls into fixed presets. Each one trims the RSD mode list
 * and rebuilds the Hall mode list from three resource strings. It then sets checked states,
 * selected indices and IsEnabled flags on radio buttons, sliders, combo boxes and labels. The
 * branch depends on radioBtn_HallSvMdEn at call time. When it is checked, the nine Hall lead-angle
 * sliders and labels 131–139 are unlocked, and most of the estimator and start-up controls are
 * pinned and locked. Otherwise the Hall state and estimator controls are unlocked, and the
 * lead-angle sliders are locked. The two presets differ in SMP mode index, loss-phase default,
 * Lock1/Lock2 defaults and compare-mode index.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;



using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;

//operating excel namespace
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.Model;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Util;

using NPOI.Util;
using System.Security.Cryptography;


using Microsoft.Win32;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fixed cfg

        #region 3_2HALL_sensor,1RES

        /// <summary>
        /// Applies the preset named 3_2HALL_Sensor_1RES. Call it again whenever radioBtn_HallSvMdEn
        /// changes, because the branch is chosen from its state at call time and nothing is
        /// re-evaluated afterwards.
        /// </summary>
        private void ParamFixed_3_2HALL_Sensor_1RES()
        {
            // The two extra RSD entries are removed only when the list holds more than two items.
            // This makes a repeat call harmless once the list is down to two. FindResource throws
            // if a key is missing from the resource lookup path.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                // The removed items are matched by the strings returned from the resources. So
                // this works only if the combo box items were added as those same string values.
                comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode2") as string);
                comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode3") as string);
            }

            // The Hall mode list is emptied on every call, so the count check below always sees
            // zero. Both branches then add exactly three entries and select the first.
            comboBox_HallMode.Items.Clear();
            if (radioBtn_HallSvMdEn.IsChecked == true)//Default Moe is not En,b7=1, En -> b7=0
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode1") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode5") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode7") as string);
                    // Index 0 selects the Cfg_HallMode1 entry, which is the first one added above.
                    comboBox_HallMode.SelectedIndex = 0;
                }

                // The HallForMd pair is forced to Dis and locked in both branches of this preset.
                // The user can never turn it on here.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                // With HallSvMdEn checked, the Hall state-mode choice is pinned to Dis and both of
                // its radio buttons are greyed out.
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;

                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                // Labels 131–139 go with the nine slider_HallLa sliders enabled at the end of this
                // branch. They are unlocked together and locked together in the other branch.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                // The RPD alignment settings are pinned to their first option and locked in both
                // branches. This includes the align index, the 10_6us and 11_2us choices, and the
                // align duty, align time and RPD21 sliders.
                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;

                // Two separate pairs are pinned: 10_6us wins over 10_4us, and 11_2us wins over
                // 11_4us. Each chosen button is checked before the pair is disabled, so the value
                // stays even though the user can't change it.
                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;

                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;

                // These labels sit beside the RPD and align controls locked just above. They are
                // greyed out to match.
                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                // SMP mode index 0 is this preset's value, and it is locked in both branches. The
                // 3RES preset uses index 3 instead.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;

                // With HallSvMdEn checked, the estimator options are pinned to fixed values and
                // locked: PllSmo En, Mfp Dis, StaPll Dis, Atan En and NewSingle Dis.
                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;
                radioBtn_MfpDis.IsChecked = true;
                radioBtn_MfpDis.IsEnabled = false;
                radioBtn_MfpEn.IsEnabled = false;
                // The order of disable and check does not matter here: a disabled radio button can
                // still be checked from code.
                radioButton_StaPll_Dis.IsEnabled = false;
                radioButton_StaPll_Dis.IsChecked = true;
                radioButton_StaPll_En.IsEnabled = false;
                radioButton_Atan_En.IsChecked = true;
                radioButton_Atan_En.IsEnabled = false;
                radioButton_Atan_Dis.IsEnabled = false;
                radioButton_NewSingle_Dis.IsChecked = true;
                radioButton_NewSingle_Dis.IsEnabled = false;
                radioButton_NewSingle_En.IsEnabled = false;

                // The AtoBw text box and the sample time, lead angle, EKNum and TSMIN sliders are
                // locked without being reset. They keep whatever values they already hold.
                textBox_AtoBw.IsEnabled = false;

                slider_SampleTime.IsEnabled = false;
                slider_LeadAngle.IsEnabled = false;
                slider_EKNum.IsEnabled = false;
                slider_TSMIN.IsEnabled = false;

                // These labels belong to the estimator controls locked above, so they are greyed
                // out with them.
                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = false;
                label_AOEN.IsEnabled = false;
                label5.IsEnabled = false;
                label_SinAtan.IsEnabled = false;
                label9.IsEnabled = false;
                label_AtoBw.IsEnabled = false;
                label11.IsEnabled = false;
                label14.IsEnabled = false;
                label15.IsEnabled = false;
                label_TSMIN.IsEnabled = false;
                
                // Loss-phase detection is forced to Dis and locked in this branch. In the other
                // branch the user may choose it.
                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;

                // Lock1 and Lock2 are both pinned to Dis here. The other branch of this preset
                // pins them to En instead.
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                // Compare mode index 8 is the ninth entry. The combo box must already hold at
                // least nine items when this runs.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;
                
                // The labels for loss phase, the locks, compare mode and Etc are greyed out. This
                // matches their controls, which are all locked in this branch.
                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                // The nine Hall lead-angle sliders are unlocked only in this branch. Their values
                // are not changed here.
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
            }
            else
            {
                // This branch runs when HallSvMdEn is unchecked or its IsChecked is null. The Hall
                // mode list is rebuilt the same way as in the first branch.
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode1") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode5") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode7") as string);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                // HallForMd stays pinned to Dis and locked, exactly as in the first branch.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                // The Hall state-mode pair is unlocked but not re-checked. Whatever the user or an
                // earlier call selected is kept, including the Dis set by the first branch.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;

                // Labels 131–139 are greyed out together with the lead-angle sliders disabled
                // below.
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                // SMP mode keeps the same fixed index 0 in this branch, so it is identical across
                // both branches of this preset.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;

                // The estimator radio pairs are unlocked without being re-checked. Values pinned
                // by an earlier call in the other branch stay selected until the user changes
                // them.
                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;
                radioBtn_MfpDis.IsEnabled = true;
                radioBtn_MfpEn.IsEnabled = true;
                radioButton_StaPll_Dis.IsEnabled = true;
                radioButton_StaPll_En.IsEnabled = true;
                radioButton_Atan_En.IsEnabled = true;
                radioButton_Atan_Dis.IsEnabled = true;
                radioButton_NewSingle_Dis.IsEnabled = true;
                radioButton_NewSingle_En.IsEnabled = true;

                // The AtoBw box and the four estimator sliders become editable again, keeping
                // their current values.
                textBox_AtoBw.IsEnabled = true;

                slider_SampleTime.IsEnabled = true;
                slider_LeadAngle.IsEnabled = true;
                slider_EKNum.IsEnabled = true;
                slider_TSMIN.IsEnabled = true;

                // label_SMPMode stays greyed out because comboBox_SMPMode is still locked, even
                // though the other estimator labels are re-enabled.
                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = true;
                label_AOEN.IsEnabled = true;
                label5.IsEnabled = true;
                label_SinAtan.IsEnabled = true;
                label9.IsEnabled = true;
                label_AtoBw.IsEnabled = true;
                label11.IsEnabled = true;

                label14.IsEnabled = true;
                label15.IsEnabled = true;
                label_TSMIN.IsEnabled = true;

                // Loss phase is unlocked with both buttons editable. Its checked state is left as
                // it was.
                label_LossPhase.IsEnabled = true;
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;

                // In this branch Lock1 and Lock2 are pinned to En and locked. This is the opposite
                // of the Dis setting in the first branch.
                radioBtn_Lock1En.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                
                radioBtn_Lock2En.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                
                // label_LossPhase is not in this list, so it stays enabled as set above. The other
                // four labels are greyed out.
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                
                // The lead-angle sliders are locked in this branch but keep their values.
                // Switching back to HallSvMdEn re-enables them with the same settings.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                // These RPD and align settings are the same as in the first branch. So they are
                // pinned whichever way HallSvMdEn is set.
                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;

                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;

                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;

                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                // Compare mode index 8 is forced here as well, so both branches of this preset end
                // on the same compare mode.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;

                // EtcEn is pinned to EtcEn0 only in this branch. The first branch locks
                // label_EtcEn but leaves both Etc buttons as they were.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }
        }

        #endregion

        #region 3_2HALL_IC,3RES
        /// <summary>
        /// Applies the preset named 3_2HALL_IC_3RES. It has the same structure and call rules as
        /// ParamFixed_3_2HALL_Sensor_1RES, and differs in the SMP mode, loss-phase, lock and
        /// compare-mode values.
        /// </summary>
        private void ParamFixed_3_2HALL_IC_3RES()
        {
            // The RSD list is trimmed to two entries in the same way as in the 1RES preset. It is
            // a no-op once the list holds two or fewer items.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode2") as string);
                comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode3") as string);
            }

            // As in the other preset, clearing first means the count check always passes and the
            // three Hall modes are always re-added.
            comboBox_HallMode.Items.Clear();
            if (radioBtn_HallSvMdEn.IsChecked == true)//Default Moe is not En,b7=1, En -> b7=0
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode1") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode5") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode7") as string);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;

                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;

                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;

                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;

                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;

                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                // SMP mode index 3 is this preset's fixed value. It is locked in both branches,
                // unlike the index 0 used by the 1RES preset.
                comboBox_SMPMode.SelectedIndex = 3;
                comboBox_SMPMode.IsEnabled = false;

                radioButton_PllSmo_En.IsChecked = true;
                radioButton_PllSmo_En.IsEnabled = false;
                radioButton_PllSmo_Dis.IsEnabled = false;
                radioBtn_MfpDis.IsChecked = true;
                radioBtn_MfpDis.IsEnabled = false;
                radioBtn_MfpEn.IsEnabled = false;
                radioButton_StaPll_Dis.IsEnabled = false;
                radioButton_StaPll_Dis.IsChecked = true;
                radioButton_StaPll_En.IsEnabled = false;
                radioButton_Atan_En.IsChecked = true;
                radioButton_Atan_En.IsEnabled = false;
                radioButton_Atan_Dis.IsEnabled = false;
                radioButton_NewSingle_Dis.IsChecked = true;
                radioButton_NewSingle_Dis.IsEnabled = false;
                radioButton_NewSingle_En.IsEnabled = false;

                textBox_AtoBw.IsEnabled = false;

                slider_SampleTime.IsEnabled = false;
                slider_LeadAngle.IsEnabled = false;
                slider_EKNum.IsEnabled = false;
                slider_TSMIN.IsEnabled = false;

                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = false;
                label_AOEN.IsEnabled = false;
                label5.IsEnabled = false;
                label_SinAtan.IsEnabled = false;
                label9.IsEnabled = false;
                label_AtoBw.IsEnabled = false;
                label11.IsEnabled = false;
                label14.IsEnabled = false;
                label15.IsEnabled = false;
                label_TSMIN.IsEnabled = false;

                // This preset forces loss phase to En when HallSvMdEn is checked. The 1RES preset
                // forces it to Dis in the same branch.
                radioBtn_LossPhaseEn.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;

                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                // Compare mode index 0 is used here in both branches, so the combo box needs at
                // least one item.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;
                
                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
            }
            else
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode1") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode5") as string);
                    comboBox_HallMode.Items.Add(FindResource("Cfg_HallMode7") as string);
                    comboBox_HallMode.SelectedIndex = 0;
                }

                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;

                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;

                // SMP mode stays at index 3 in this branch too, so the value does not depend on
                // HallSvMdEn for this preset.
                comboBox_SMPMode.SelectedIndex = 3;
                comboBox_SMPMode.IsEnabled = false;

                radioButton_PllSmo_En.IsEnabled = true;
                radioButton_PllSmo_Dis.IsEnabled = true;
                radioBtn_MfpDis.IsEnabled = true;
                radioBtn_MfpEn.IsEnabled = true;
                radioButton_StaPll_Dis.IsEnabled = true;
                radioButton_StaPll_En.IsEnabled = true;
                radioButton_Atan_En.IsEnabled = true;
                radioButton_Atan_Dis.IsEnabled = true;
                radioButton_NewSingle_Dis.IsEnabled = true;
                radioButton_NewSingle_En.IsEnabled = true;

                textBox_AtoBw.IsEnabled = true;

                slider_SampleTime.IsEnabled = true;
                slider_LeadAngle.IsEnabled = true;
                slider_EKNum.IsEnabled = true;
                slider_TSMIN.IsEnabled = true;

                label_SMPMode.IsEnabled = false;
                label_PllSmo.IsEnabled = true;
                label_AOEN.IsEnabled = true;
                label5.IsEnabled = true;
                label_SinAtan.IsEnabled = true;
                label9.IsEnabled = true;
                label_AtoBw.IsEnabled = true;
                label11.IsEnabled = true;

                label14.IsEnabled = true;
                label15.IsEnabled = true;
                label_TSMIN.IsEnabled = true;

                // Loss phase is unlocked but not re-checked. If the first branch ran earlier, En
                // stays selected until the user changes it.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;

                // Unlike the 1RES preset, Lock1 and Lock2 are pinned to Dis in both branches here.
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                // label_LossPhase is enabled after the other labels are greyed out. This keeps it
                // in line with the loss-phase buttons unlocked above.
                label_LossPhase.IsEnabled = true;
                
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;

                comboBox_RPDAlign.SelectedIndex = 0;
                comboBox_RPDAlign.IsEnabled = false;

                radioBtn_RPD10_6us.IsChecked = true;
                radioBtn_RPD10_6us.IsEnabled = false;
                radioBtn_RPD10_4us.IsEnabled = false;
                radioBtn_RPD11_2us.IsChecked = true;
                radioBtn_RPD11_2us.IsEnabled = false;
                radioBtn_RPD11_4us.IsEnabled = false;

                slider_AlignDuty.IsEnabled = false;
                slider_AlignTime.IsEnabled = false;
                slider_RPD21.IsEnabled = false;

                label49.IsEnabled = false;
                label52.IsEnabled = false;
                label53.IsEnabled = false;
                label54.IsEnabled = false;
                label50.IsEnabled = false;
                label51.IsEnabled = false;
                label55.IsEnabled = false;
                label56.IsEnabled = false;

                // Compare mode index 0 is repeated so the else branch ends on the same compare
                // mode as the first branch.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                // EtcEn0 is pinned and locked only in this branch, matching the 1RES preset. The
                // first branch greys out label_EtcEn but does not touch the Etc buttons.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }       
        }
        #endregion

        #endregion
    }
}
