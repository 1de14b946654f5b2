/*
 * Adjusts the motor-configuration window's controls for a hall-sensor chip setup, checks a
 * connected device through the debugger library, and reloads a default parameter file into the UI.
 * The two ParamFixed methods rebuild the hall mode list. Depending on whether radioBtn_HallSvMdEn
 * is checked, they either force fixed choices and disable those controls, or enable them; the two
 * methods differ in only a few controls. OpenSpecialConfigFromPFDFile picks a file path from
 * m_byChipType, m_i16SensorMode and m_byCircuitType, sets the inOpenMode flag around the reload
 * and then refreshes the UI. VerifyClientID runs a fixed sequence of library calls: scan, switch
 * protocol, read and test one register, switch again, read another. The remaining handlers copy
 * combo box indexes into m_sMotorParamCfg.m_eSpecialRegCfg or re-run an OCP input check.
 */
namespace TelviLix
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;
    using System.Windows.Media.Animation;
    using Microsoft.Win32;
    using System.Windows.Controls.Primitives;
    using NPOI.XSSF.UserModel;
    using NPOI.SS.UserModel;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region util fuction

        /// <summary>
        /// Sets the fixed layout for the 2RES variant. Both branches rebuild the hall mode list
        /// with the same three resource strings, lock adaptive forward/reverse to Dis and lock the
        /// RPD align group. The checked state of radioBtn_HallSvMdEn decides the rest. When it is
        /// checked, the hall SVPWM labels and the nine hall adjust sliders are enabled while the
        /// sensorless SVPWM options are forced and locked. Otherwise that pattern is reversed and
        /// adaptive start becomes selectable.
        /// </summary>
        private void ParamFixed_3_2HALL_IC_2RES()
        {
            #region RSD Mode
            // The two RSD mode strings are removed only when more than two entries are present, so
            // a list already cut down to two entries by an earlier call is left as it is.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                // FindResource throws if the key is missing, and the cast needs the resource to be
                // a string; Remove then finds the entry by that string.
                comboBox_RSDMode.Items.Remove((String)FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove((String)FindResource("Cfg_WindRSDMode3"));
            }
            #endregion

            #region hall mode
            // Because the list is emptied here, the Count != 3 checks below always see zero items.
            // Both branches therefore re-add the three entries and reset the selection to the
            // first one on every call.
            comboBox_HallMode.Items.Clear();
            // IsChecked is a nullable bool, so only an explicit true takes this branch; false and
            // null both go to the else branch.
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode7"));
                    // Setting SelectedIndex raises the combo box's SelectionChanged event, so any
                    // handler attached to it runs at this point.
                    comboBox_HallMode.SelectedIndex = 0;
                }
                #region adaptive forward reverse
                // Forward/reverse adaptation is forced to Dis and locked in both branches of this
                // method, so it is never selectable here.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                #endregion           
                #region adaptive start
                // With hall SVPWM on, adaptive start is also forced to Dis and locked; only the
                // else branch opens it.
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;
                #endregion
                #region hall svpwm mode
                // These nine labels are enabled only in this branch; the else branch disables the
                // same nine.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;

                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                // The RPD align group is reset to index 0, with radioBtn_RPD10_6us and
                // radioBtn_RPD11_2us selected, and then locked. The else branch applies the same
                // reset, so this group is locked whichever hall mode is set.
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
                #endregion
                #region sensorless svpwm mode
                // The sensorless SVPWM mode index is fixed at 1 in both branches of this 2RES
                // method, while the 1RES method uses 0; the combo box stays disabled either way.
                comboBox_SMPMode.SelectedIndex = 1;
                comboBox_SMPMode.IsEnabled = false;
                // Each sensorless option is pushed to one fixed choice, and both of its radio
                // buttons are disabled so the other value cannot be picked while hall SVPWM is on.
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
                #endregion
                #region sensorless specia
                // Loss-phase detection stays selectable in this branch, with its radio reset to
                // Dis on each call. The 1RES method's matching branch locks it instead.
                label_LossPhase.IsEnabled = true;

                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                radioBtn_LossPhaseDis.IsEnabled = true;
                // Lock1 and Lock2 are reset to Dis and locked in both branches.
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                // The compare mode selection is reset to index 0 and locked. The EtcEn radio
                // buttons are not touched in this branch, only their label.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                #endregion
                #region hall adjust
                // The nine hall adjust sliders can be edited only while hall SVPWM is on; the else
                // branch disables all nine.
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
                #endregion
            }
            else
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }
                #region adaptive forward reverse
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                #endregion
                #region adaptive start
                // Adaptive start is opened here, but its checked state is kept, so a Dis forced by
                // an earlier hall-SVPWM pass stays selected until the user changes it.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                #endregion

                #region hall svpwm mode
                // label136 to label139 are disabled here along with the rest of the hall SVPWM
                // labels that the other branch enables.
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;

                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;

                label136.IsEnabled = false;
                #endregion

                #region sensorless svpwm
                // SMPMode stays fixed at 1 and disabled. The other sensorless options are
                // re-enabled without resetting their checked states, so values forced by the other
                // branch remain until changed.
                comboBox_SMPMode.SelectedIndex = 1;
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

                // label_SMPMode stays disabled, matching its locked combo box, while every other
                // label in this group is enabled.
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
                #endregion

                #region sensorless etc
                // The loss-phase radio buttons are enabled without resetting their checked state,
                // unlike the other branch, which first selects Dis.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;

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
                #endregion

                #region hall adjust
                // Disabled counterpart of the hall adjust block in the hall SVPWM branch.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;
                #endregion
                #region hall lossphase detect
                label_LossPhase.IsEnabled = true;
                #endregion
                #region hall rpd align
                // Same RPD align reset and lock as in the hall SVPWM branch.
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
                #endregion
                #region sensorless etc
                // In this branch the EtcEn choice is also forced to EtcEn0 and locked, in addition
                // to the compare mode reset.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Same layout logic as ParamFixed_3_2HALL_IC_2RES, for the 1RES variant. The sensorless
        /// SVPWM mode index is fixed at 0. With hall SVPWM on, loss-phase detection and EtcEn are
        /// also reset and locked. In both branches AmpFs is forced to AmpFs0 and locked. Because
        /// each method resets the same controls, the most recent call decides the final layout.
        /// </summary>
        private void ParamFixed_3_2HALL_IC_1RES()
        {
            #region RSD Mode
            // Same guard as in the 2RES method: the two RSD mode strings are removed only while
            // more than two entries remain.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove((String)FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove((String)FindResource("Cfg_WindRSDMode3"));
            }
            #endregion

            #region hall mode
            // The list is emptied first, so the count checks below always pass and the three hall
            // modes are re-added with index 0 selected.
            comboBox_HallMode.Items.Clear();
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }
                #region adaptive forward reverse
                // Forward/reverse adaptation is locked to Dis in both branches, as in the 2RES
                // method.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                #endregion           
                #region adaptive start
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;
                #endregion
                #region hall svpwm mode
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;

                label136.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;

                // The RPD align group is reset and locked here and again in the else branch.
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
                #endregion
                #region sensorless svpwm mode
                // Index 0 here against 1 in the 2RES method is the difference in this group; the
                // rest of the forced values match.
                comboBox_SMPMode.SelectedIndex = 0;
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
                #endregion
                #region sensorless specia
                // Unlike the 2RES method, this branch locks loss-phase detection to Dis and
                // disables its label.
                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;
                #endregion
                #region sensorless etc
                // EtcEn and AmpFs are forced to their 0 choice and locked.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;

                radioBtn_AmpFs0.IsChecked = true;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_AmpFs1.IsEnabled = false;
                label_AmpFs.IsEnabled = false;
                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                #endregion
                #region hall adjust
                // The hall adjust sliders are editable only in this branch.
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
                #endregion
            }
            else
            {
                if (comboBox_HallMode.Items.Count != 3)
                {
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode5"));
                    comboBox_HallMode.Items.Add((String)FindResource("Cfg_HallMode7"));
                    comboBox_HallMode.SelectedIndex = 0;
                }
                #region adaptive forward reverse
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                #endregion
                #region adaptive start
                // Adaptive start is opened without changing which of its radio buttons is checked.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                #endregion

                #region hall svpwm mode
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;

                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;

                label136.IsEnabled = false;
                #endregion

                #region sensorless svpwm
                // SMPMode is fixed at 0 and disabled, while the remaining sensorless options are
                // re-enabled with their checked states left as they are.
                comboBox_SMPMode.SelectedIndex = 0;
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
                #endregion

                #region sensorless specia
                // The loss-phase radio buttons become selectable again, after the other branch had
                // locked them, but their checked state is kept.
                label_LossPhase.IsEnabled = true;
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;

                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;

                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                #endregion
                #region sensorless etc
                // AmpFs stays forced to AmpFs0 and locked in this branch too, so this method never
                // lets it be chosen.
                radioBtn_AmpFs0.IsChecked = true;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_AmpFs1.IsEnabled = false;
                label_AmpFs.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                #endregion

                #region hall adjust
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;
                #endregion
                #region hall rpd align
                // Same RPD align reset and lock as in the hall SVPWM branch.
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
                #endregion
                #region sensorless etc
                // Compare mode and EtcEn are reset to their first choice and locked.
                comboBox_CmpModeSel.SelectedIndex = 0;
                comboBox_CmpModeSel.IsEnabled = false;

                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Locks or unlocks the FG divider and multiplier for a hall FG mode index, and only for
        /// chip type 1 in sensor mode 1; any other combination returns before touching a control.
        /// Index 1 fixes the divider at 0 and the multiplier at 2. Index 2 fixes both at 0. Both
        /// indexes then leave the four controls disabled. Any other index, for example 3, enables
        /// the four controls, and the switch falls to default without changing either selection.
        /// </summary>
        private void HallFgMdParamFixed(Byte selectedIndex)
        {
            if (!(m_byChipType == 1 && m_i16SensorMode == 1))
                return;

            // The enable state is decided before the switch, so the forced selections below are
            // applied to controls that are already disabled.
            if (selectedIndex == 1 || selectedIndex == 2)
            {
                this.label_FgDiv.IsEnabled = false;
                this.label_FgMul.IsEnabled = false;
                this.comboBox_FgDiv.IsEnabled = false;
                this.comboBox_FgMul.IsEnabled = false;
            }
            else
            {
                this.label_FgDiv.IsEnabled = true;
                this.label_FgMul.IsEnabled = true;
                this.comboBox_FgDiv.IsEnabled = true;
                this.comboBox_FgMul.IsEnabled = true;
            }

            switch (selectedIndex)
            {
                case 1:
                    {
                        this.comboBox_FgDiv.SelectedIndex = 0;
                        this.comboBox_FgMul.SelectedIndex = 2;//设置Hall1D00为1倍频率
                        break;
                    }
                case 2:
                    {
                        this.comboBox_FgDiv.SelectedIndex = 0;
                        this.comboBox_FgMul.SelectedIndex = 0;
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// 校验客户码，客户码不对则报错
        /// </summary>
        /// <returns></returns>
        bool VerifyClientID()
        {
            // Returns true only when every step succeeds: the scan finds the device, both protocol
            // switches succeed, register 0x86 holds an accepted value and register 0x88 can be
            // read. Scan and protocol-switch failures return false with no message; the register
            // checks show a warning box.
            int udrv_ret;

            DllDebuggerAPI.S_PreReg Param;
            Param = new DllDebuggerAPI.S_PreReg();
            // The struct has 384 address/value slots, but each call here uses only slot 0, with
            // byRegisterNum set to 1.
            Param.adwRegAdd = new UInt32[384];
            Param.adwRegVal = new UInt32[384];

            const byte ScanMde = (byte)E_DEBUG_DEVICE.DEVICE_I2C;
            const byte NewVal = (byte)E_DEBUG_PARA.PARA_I2C_MODE_SPEED;
            bool opt_ret = DllDebuggerAPI.DLL_GPLB32SetOptType(NewVal, ScanMde);//设置扫描模式为i2c模式

            Param.byRegisterNum = 1;//chip id
            Param.adwRegAdd[0] = 0;
            Param.adwRegVal[0] = 0;
            udrv_ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_MODULE_TYPE.TYPE_8101, ref Param);


            // ScanI2CAddrDevID must return 0 and isConnented must be true; either failing ends the
            // check with no message.
            udrv_ret = ScanI2CAddrDevID();
            bool bIsScanedDev = (udrv_ret == 0) && isConnented;
            if (!bIsScanedDev)
            {
                return false;
            }

            #region 检查客户码，不等于0xff的话，继续检查
            // Param is reused from the previous call, so the address and value of slot 0 are set
            // again before register 0x86 is read.
            Param.byRegisterNum = 1;
            Param.adwRegAdd[0] = 0x86;
            Param.adwRegVal[0] = 0;
            byte t_NewVal = (byte)E_DEBUG_PARA.PARA_SET_DBGPRTL_TYPE;
            byte t_ScanMde = (byte)E_DBGPRTL_TYPE.PRTL_PARE_BYTE;
            // The debug protocol type must be switched before the register read below; if the
            // switch fails, the read is never issued.
            opt_ret = DllDebuggerAPI.DLL_GPLB32SetOptType(t_NewVal, t_ScanMde);
            bIsScanedDev = opt_ret;
            if (!bIsScanedDev)
            {
                return false;
            }
            udrv_ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_MODULE_TYPE.TYPE_8161C_REG, ref Param);
            // Only the low byte of the 32-bit value is tested. For example, 0x1FF truncates to
            // 0xFF and is rejected, while 0x107 becomes 0x07 and passes this test.
            bIsScanedDev = ((byte)Param.adwRegVal[0] != 0xFF) && ((byte)Param.adwRegVal[0] != 0x55) && ((byte)Param.adwRegVal[0] != 0xaa);
            if (!bIsScanedDev)
            {
                MessageBox.Show("Invalid Device.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                return false;
            }
            #endregion

            #region 是否是需要的客户，检查低3位
            // The return code of the 0x86 read is checked here. After that, the low three bits
            // must be all set or all clear. For example, 0x0F & 0x7 = 7 and 0x08 & 0x7 = 0 pass,
            // while 0x0A & 0x7 = 2 fails. 0xFF also has low bits 7, but the test above has already
            // rejected it.
            bIsScanedDev = (udrv_ret == 0) && (((Param.adwRegVal[0] & 0x7) == 0x7) || ((Param.adwRegVal[0] & 0x7) == 0x0));
            if (!bIsScanedDev)
            {
                MessageBox.Show("Error Drivers.", "Warning!", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                return false;
            }
            #endregion

            t_NewVal = (byte)E_DEBUG_PARA.PARA_SET_DBGPRTL_TYPE;
            t_ScanMde = (byte)E_DBGPRTL_TYPE.PRTL_PARE_BYTE;
            // The protocol type is set again before the second read; only this failure path calls
            // RestoreReadThread before returning false.
            opt_ret = DllDebuggerAPI.DLL_GPLB32SetOptType(t_NewVal, t_ScanMde);
            bIsScanedDev = opt_ret;
            if (!bIsScanedDev)
            {
                RestoreReadThread();
                udrv_ret = (int)E_DBG_RET_TYPE.DBG_PORT_ERROR;
                return false;
            }

            #region 读取UI唯一码
            Param.byRegisterNum = 1;
            Param.adwRegAdd[0] = 0x88;//唯一码
            // Only the return code decides the outcome; the value read back into adwRegVal[0] is
            // not inspected.
            udrv_ret = DllDebuggerAPI.DLL_FT8215CmdPassThrough((byte)E_MODULE_TYPE.TYPE_8161C_REG, ref Param);
            bIsScanedDev = (udrv_ret == 0x0);
            if (!bIsScanedDev)
            {
                MessageBox.Show("usb communication fail.");
                return false;
            }
            #endregion
            return true;
        }

        private void comboBox_IdleBrakeEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and in an unchecked context the byte
            // cast turns that into 255; indexes 0 to 255 are stored unchanged.
            this.m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = (byte)this.comboBox_IdleBrakeEn.SelectedIndex;
        }

        /// <summary>
        /// 从默认的pfd文件index打开正文配置
        /// </summary>
        /// <returns></returns>
        bool OpenSpecialConfigFromPFDFile()
        {
            // Paths are built from the process's current directory, so whether the default files
            // are found depends on where the process was started, not on where the executable
            // lives.
            string strCurrentDir = System.Environment.CurrentDirectory;
            string strTmp = String.Empty;

            bool isPFDfind = true;
            bool isPFCurIncdeFind = false;
            int ret = 0;

            // Chip type 0, and sensor mode 0 for either listed chip type, returns false before any
            // lookup. Only five combinations name a file: chip 1 in sensor mode 2 with circuit
            // type 0, 1 or 2; chip 2 in sensor mode 1 with circuit type 1; and chip 2 in any other
            // nonzero sensor mode with circuit type 0. Any other chip type also leaves the path
            // empty.
            if (m_byChipType == 0)
                return false;
            else if (m_byChipType == 1)
            {
                if (m_i16SensorMode == 0)
                    return false;
                else if (m_i16SensorMode == 2)
                {
                    // Circuit type 3, or any unlisted value, leaves strTmp empty, so the method
                    // returns false at the length check.
                    switch (m_byCircuitType)
                    {
                        case 0:
                            {
                                strTmp = strCurrentDir + "\\UserConfigFile\\DefaultConfig\\FT8061_8161N_sensorless_1res_foc_uvw_as.pfd";
                                if (File.Exists(strTmp))
                                {
                                    isPFCurIncdeFind = true;
                                }
                                break;
                            }
                        case 1:
                            {
                                strTmp = strCurrentDir + "\\UserConfigFile\\DefaultConfig\\FT8061_8161N_sensorless_1res_foc_uv_uw_ntc_as.pfd";
                                if (File.Exists(strTmp))
                                {
                                    isPFCurIncdeFind = true;
                                }
                                break;
                            }
                        case 2:
                            {
                                strTmp = strCurrentDir + "\\UserConfigFile\\DefaultConfig\\FT8061_8161N_sensorless_2res_foc_uvw_as.pfd";
                                if (File.Exists(strTmp))
                                {
                                    isPFCurIncdeFind = true;
                                }
                                break;
                            }
                        case 3:
                            {
                                break;
                            }
                    }
                }
            }
            else if (m_byChipType == 2)
            {
                if (m_i16SensorMode == 0)
                    return false;
                else if (m_i16SensorMode == 1)
                {
                    // Circuit type 0 leaves the path empty; only circuit type 1 names a file here.
                    switch (m_byCircuitType)
                    {
                        case 0://3相霍尔
                        {
                            break;
                        }
                        case 1://3相霍尔
                            {
                                strTmp = strCurrentDir + "\\UserConfigFile\\DefaultConfig\\FS9336_hall_sensor_svpwm_1res_foc_aspeed.pfd";
                                if (File.Exists(strTmp))
                                {
                                    isPFCurIncdeFind = true;
                                }
                                break;
                            }
                    }
                }
                else
                {//无感
                    // Every chip 2 sensor mode other than 0 and 1 lands here, and only circuit
                    // type 0 has a file.
                    switch (m_byCircuitType)
                    {
                        case 0:
                            {
                                strTmp = strCurrentDir + "\\UserConfigFile\\DefaultConfig\\FS9336_sensorless_1res_foc_uvw_as.pfd";
                                if (File.Exists(strTmp))
                                {
                                    isPFCurIncdeFind = true;
                                }
                                break;
                            }
                    }
                }
            }

            // Returning here, before inOpenMode is set, leaves both the UI and the flag untouched
            // when no file is defined for the combination.
            if (strTmp.Length == 0)
                return false;

            // The mode flag is set before the UI is cleared and refilled. It is cleared again on
            // both the success and failure paths below. A missing default file leaves ret at 0,
            // so the UI is refilled from the configuration already held.
            inOpenMode = true;
            // The UI is cleared before the file is opened. If OpenSpecifyConfig then fails, the
            // method returns false without refilling the controls.
            ClearUIContent();

            OutputDebugString(strTmp);
            if (isPFCurIncdeFind)
            {
                // A nonzero result from OpenSpecifyConfig skips the whole refresh block.
                ret = OpenSpecifyConfig(strTmp);
            }
            if (ret == 0)
            {
                UpdateUserConfigToUI();
                // The checkbox mirrors commonConfigSetting.m_byLogEn: only the value 1 checks it,
                // and any other value leaves it unchecked.
                this.checkBox_SimulateComm.IsChecked = false;
                if (commonConfigSetting.m_byLogEn == 1)
                    this.checkBox_SimulateComm.IsChecked = true;
                // CircuitTypeParamDisplay runs after the loaded config has been pushed to the UI
                // and before inOpenMode is cleared, so it still sees the flag set.
                CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
                inOpenMode = false;
                return true;
            }

            inOpenMode = false;
            return false;
        }

        #endregion

        #region special fields

        private void comboBox_uvlo_dis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same byte cast as the other selection handlers: no selection (-1) is stored as 255.
            this.m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = (byte)this.comboBox_uvlo_dis.SelectedIndex;
        }

        private void textBox_StartDuty_Setup_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tempStateTextbox = sender as TextBox;
        }

        /// <summary>
        /// Checked fires only when a button becomes checked, so choosing either OCP mode re-runs
        /// the same validation, while unchecking alone does not.
        /// </summary>
        private void radioBtn_OcpMod0_Checked(object sender, RoutedEventArgs e)
        {
            CheckOcpDaInputValid();
        }

        private void radioBtn_OcpMod1_Checked(object sender, RoutedEventArgs e)
        {
            CheckOcpDaInputValid();
        }

        private void comboBox_DpmDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the selected index as a byte, so no selection (-1) becomes 255 here as well.
            this.m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = (byte)this.comboBox_DpmDis.SelectedIndex;
        }
        #endregion
    }
}
