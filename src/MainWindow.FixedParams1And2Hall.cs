/*
 * Sets the fixed controls of the motor-parameter form for three sensor layouts: two Hall sensors
 * with 2RES, two Hall sensors with 1RES, and one Hall sensor with 1RES. Each method first trims
 * the RSD-mode list, and the two-Hall methods also trim the Hall-mode list. Each then reads
 * radioBtn_HallSvMdEn once and takes one of two branches. Each branch forces a set of radio
 * buttons, combo-box indexes and sliders to fixed values, and enables or disables them and their
 * labels. The methods keep no state of their own; everything they read or change lives in the
 * window's controls, so whatever was set last wins.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NPOI.HSSF.UserModel;
using Microsoft.Win32;
using System.Xml.Linq;
using NPOI.SS.UserModel;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sets up the two-Hall, 2RES layout. When HallSvMd is on, the Hall-learn sliders open and
        /// most sensorless, alignment and protection settings are pinned. When it is off, the
        /// sensorless and start-mode options open and the Hall-learn sliders close. In both
        /// branches SMPMode is pinned to index 1 and CmpModeSel to index 8; the 1RES variant uses
        /// SMPMode index 0 instead.
        /// </summary>
        private void ParamFixed_2HALL_Sensor_2RES()
        {
            // The count guard lets repeated calls skip the trim once the list holds two or fewer
            // entries. Removing an item that is already gone does nothing.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                // Items are matched against the objects held in the window's resources under these
                // keys. FindResource throws if a key cannot be found, so the keys must exist in
                // scope.
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
            }

            // Trims the Hall-mode list the same way. If it starts with four entries, removing
            // three leaves one, and later calls skip this block.
            if (comboBox_HallMode.Items.Count > 2)
            {
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode0"));
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode1"));
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode3"));
                // After the removal the old selection may be gone, so the first remaining entry is
                // selected.
                comboBox_HallMode.SelectedIndex = 0;
            }

            System.Nullable<bool> sureORnot;

            // IsChecked is a nullable bool; a null (indeterminate) state is not equal to true, so
            // it falls to the else branch with unchecked.
            sureORnot = radioBtn_HallSvMdEn.IsChecked;

            // True branch: HallSvMd is on. Both other Hall modes are forced to Dis and disabled,
            // the Hall-learn sliders are opened, and the sensorless and protection controls are
            // pinned to fixed choices.
            if ((sureORnot == true) && (sureORnot != null))
            {
                // HallForMd is forced to Dis and disabled in both branches of every two-Hall
                // method, so the user can never turn it on here.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;
                // Labels 131 to 139 are enabled only in this branch, alongside the nine Hall-learn
                // sliders enabled below; the else branch disables both together.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;
                label136.IsEnabled = true;
                // The alignment (RPD) group is fixed to index 0 and the 6us and 2us choices, then
                // closed. The else branch applies the same values, so this group is pinned
                // whatever HallSvMd says.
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
                // Setting SelectedIndex raises SelectionChanged, so any handler attached to this
                // combo box runs before the next line. In this method index 1 is used in both
                // branches.
                comboBox_SMPMode.SelectedIndex = 1;
                comboBox_SMPMode.IsEnabled = false;
                // The sensorless-estimator choices (PllSmo, Mfp, StaPll, Atan, NewSingle) are
                // forced to fixed values and locked, and their sliders, text box and labels are
                // disabled. The else branch re-enables the same controls without changing which
                // option is checked.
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
                // Protection settings in this branch: LossPhase, Lock1 and Lock2 are all forced to
                // En and locked. The 1RES and one-Hall variants force them to Dis instead.
                radioBtn_LossPhaseEn.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                radioBtn_Lock1En.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2En.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                // CmpModeSel is pinned to index 8 and disabled in every branch of all three
                // methods.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;
                // EtcEn, AmpFs and DirEn are forced to fixed choices and locked in both branches
                // of this method. The 1RES method never touches them.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
                radioBtn_AmpFs1.IsChecked = true;
                radioBtn_AmpFs1.IsEnabled = false;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_DirEn01.IsChecked = true;
                radioBtn_DirEn01.IsEnabled = false;
                radioBtn_DirEn00.IsEnabled = false;
                label_LossPhase.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_AmpFs.IsEnabled = false;
                label_DirEn0.IsEnabled = false;
                label_EtcEn.IsEnabled = false;

                // The nine Hall-learn sliders become editable only when HallSvMd is on.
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
                // Else branch: HallSvMd is off. HallStaMd stays open for the user, and the
                // sensorless-estimator options are re-enabled.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                // HallStaMd is enabled but its checked state is left as the user last set it. The
                // true branch, by contrast, forces it to Dis.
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
                // SMPMode keeps the same index 1 as the true branch, so switching HallSvMd never
                // changes it.
                comboBox_SMPMode.SelectedIndex = 1;
                comboBox_SMPMode.IsEnabled = false;
                // Re-enables the estimator radio buttons without choosing a value, so the choices
                // forced by an earlier run of the true branch remain checked until the user
                // changes them.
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
                // label_SMPMode stays disabled even here, matching the combo box, which is also
                // disabled in this branch.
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
                // LossPhase is left for the user to choose. Neither radio button is checked here,
                // so the previous choice carries over.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                // Unlike the true branch, Lock1 and Lock2 are forced to Dis. Both buttons and
                // their labels stay disabled, so the user cannot change them.
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                // These labels are disabled in both branches, so their controls never look
                // editable in this layout.
                label_CmpModeSel.IsEnabled = false;
                label_AmpFs.IsEnabled = false;
                label_DirEn0.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                // The Hall-learn sliders close whenever HallSvMd is off, undoing the true branch.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;
                // The same alignment values as the true branch are applied, so this group reads
                // identically in both branches.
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
                // CmpModeSel index 8 again, so a HallSvMd toggle cannot leave it at another value.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;
                // EtcEn0, AmpFs1 and DirEn01 are forced and locked exactly as in the true branch.
                // label_LossPhase is not touched here, so it keeps whatever state an earlier call
                // gave it.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
                radioBtn_AmpFs1.IsChecked = true;
                radioBtn_AmpFs1.IsEnabled = false;
                radioBtn_AmpFs0.IsEnabled = false;
                radioBtn_DirEn01.IsChecked = true;
                radioBtn_DirEn01.IsEnabled = false;
                radioBtn_DirEn00.IsEnabled = false;
            }
        }

        /// <summary>
        /// Sets up the two-Hall, 1RES layout. It follows the 2RES method step for step, with three
        /// differences: SMPMode is pinned to index 0, the HallSvMd branch forces LossPhase, Lock1
        /// and Lock2 to Dis, and EtcEn, AmpFs and DirEn are left alone.
        /// </summary>
        private void ParamFixed_2HALL_Sensor_1RES()
        {
            // Same trim as the 2RES method. The count guard makes it a no-op once either method
            // has already run.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
            }

            // Shares the Hall-mode trim with the 2RES method, so whichever method runs first
            // shrinks the list for both.
            if (comboBox_HallMode.Items.Count > 2)
            {
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode0"));
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode1"));
                comboBox_HallMode.Items.Remove(this.FindResource("Cfg_HallMode3"));
                comboBox_HallMode.SelectedIndex = 0;
            }

            // As in the 2RES method, an indeterminate IsChecked takes the else branch.
            System.Nullable<bool> sureORnot;

            sureORnot = radioBtn_HallSvMdEn.IsChecked;

            if ((sureORnot == true) && (sureORnot != null))
            {
                // HallSvMd on: HallForMd and HallStaMd are both forced to Dis and locked, leaving
                // Hall learning as the only Hall mode enabled.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;

                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;
                // These labels are enabled together with the Hall-learn sliders below.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;
                label136.IsEnabled = true;
                // The alignment group gets the same fixed values as every other branch in this
                // file and stays closed.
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
                // Index 0 here, where the 2RES method uses 1. Both branches of this method use 0,
                // so the value depends only on which method runs.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;
                // Estimator choices are forced and locked exactly as in the 2RES method.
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
                // Differs from 2RES: LossPhase, Lock1 and Lock2 are forced to Dis rather than En,
                // and all are locked.
                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                // CmpModeSel is pinned to index 8 as in every branch.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;

                // Hall-learn sliders open only in this HallSvMd branch.
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;

                // These labels are disabled after the sliders are set. EtcEn, AmpFs and DirEn get
                // no update in this method, so their controls keep the state an earlier call left.
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_LossPhase.IsEnabled = false;
            }
            else
            {
                // HallSvMd off: HallForMd stays locked at Dis while HallStaMd and the estimator
                // options open.
                label121.IsEnabled = false;
                radioBtn_HallForMdDis.IsChecked = true;
                radioBtn_HallForMdDis.IsEnabled = false;
                radioBtn_HallForMDEn.IsEnabled = false;
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                // Labels 131 to 139 close with the Hall-learn sliders.
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;
                // SMPMode stays at index 0, the same as the true branch.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;
                // Re-enabled without a checked value, so the choice left by the true branch or by
                // the user persists.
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
                // LossPhase opens for the user without resetting its value. If the true branch ran
                // earlier, Dis stays checked.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                // Lock1 and Lock2 are forced to Dis and locked. In this method that matches the
                // true branch, so both are Dis whatever HallSvMd says.
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                // Only these labels are disabled here. label_LossPhase, label_AmpFs, label_DirEn0
                // and label_EtcEn are not touched in this branch.
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                // Hall-learn sliders close when HallSvMd is off.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;
                // Alignment values match every other branch, so the RPD group stays pinned.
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
                // CmpModeSel index 8 again. This branch ends without touching EtcEn, AmpFs or
                // DirEn.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;
            }
        }

        /// <summary>
        /// Sets up the one-Hall, 1RES layout. Instead of trimming the Hall-mode list, it selects
        /// index 2 and locks the combo box, so the entry shown is whichever item sits third in the
        /// list at that moment. Its HallSvMd branch matches the two-Hall 1RES method and also
        /// forces EtcEn0. Its else branch forces Lock1 and Lock2 to En rather than Dis.
        /// </summary>
        private void ParamFixed_1HALL_Sensor_1RES()
        {
            // The RSD-mode trim is shared with both two-Hall methods. The Hall-mode list is not
            // trimmed here, so it keeps whatever entries remain from earlier calls.
            if (comboBox_RSDMode.Items.Count > 2)
            {
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2"));
                comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3"));
            }

         

            // An indeterminate IsChecked falls to the else branch here too.
            System.Nullable<bool> sureORnot;

            sureORnot = radioBtn_HallSvMdEn.IsChecked;

            if ((sureORnot == true) && (sureORnot != null))
            {
                // Index 2 is applied in both branches, and the combo box is disabled, so the user
                // cannot pick another Hall mode in this layout.
                comboBox_HallMode.SelectedIndex = 2;
                comboBox_HallMode.IsEnabled = false;

                // Only HallStaMd is forced to Dis here. HallForMd and label121 are not touched, so
                // they keep the state set by any earlier call.
                label122.IsEnabled = false;
                radioBtn_HallStaMdDis.IsChecked = true;
                radioBtn_HallStaMdDis.IsEnabled = false;
                radioBtn_HallStaMdEn.IsEnabled = false;
                // These labels are enabled together with the Hall-learn sliders further down.
                label131.IsEnabled = true;
                label132.IsEnabled = true;
                label133.IsEnabled = true;
                label134.IsEnabled = true;
                label135.IsEnabled = true;
                label137.IsEnabled = true;
                label138.IsEnabled = true;
                label139.IsEnabled = true;
                label136.IsEnabled = true;
                // The same alignment values as the two-Hall methods are applied and the group is
                // closed.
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
                // SMPMode is pinned to index 0, the same as the two-Hall 1RES method.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;
                // The estimator options get the same forced choices and locking as the two-Hall
                // methods.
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
                // LossPhase, Lock1 and Lock2 are forced to Dis and locked, as in the two-Hall 1RES
                // method.
                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseEn.IsEnabled = false;
                radioBtn_LossPhaseDis.IsEnabled = false;
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2Dis.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                // CmpModeSel is pinned to index 8 as everywhere else in this file.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;

                // EtcEn is forced to its 0 option and locked in both branches of this method.
                // AmpFs and DirEn are not touched.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;

                // The Hall-learn sliders become editable only while HallSvMd is on.
                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;
                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;
                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;

                // label_EtcEn is disabled in both branches, matching its locked radio buttons.
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_LossPhase.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
            }
            else
            {
                // HallSvMd off: the Hall-mode combo box is still pinned to index 2 and locked.
                comboBox_HallMode.SelectedIndex = 2;
                comboBox_HallMode.IsEnabled = false;

                // HallStaMd opens for the user without resetting its value.
                label122.IsEnabled = true;
                radioBtn_HallStaMdDis.IsEnabled = true;
                radioBtn_HallStaMdEn.IsEnabled = true;
                // Labels 131 to 139 close together with the Hall-learn sliders.
                label131.IsEnabled = false;
                label132.IsEnabled = false;
                label133.IsEnabled = false;
                label134.IsEnabled = false;
                label135.IsEnabled = false;
                label137.IsEnabled = false;
                label138.IsEnabled = false;
                label139.IsEnabled = false;
                label136.IsEnabled = false;
                // SMPMode index 0 is applied in both branches.
                comboBox_SMPMode.SelectedIndex = 0;
                comboBox_SMPMode.IsEnabled = false;
                // The estimator options are re-enabled and keep their current checked state.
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
                // label_SMPMode stays disabled, matching its locked combo box.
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
                // LossPhase opens for the user without resetting its value. If the true branch ran
                // earlier, Dis stays checked.
                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;
                // Lock1 and Lock2 are forced to En and locked. This is the reverse of this
                // method's true branch and of the two-Hall 1RES method, so toggling HallSvMd flips
                // both between En and Dis.
                radioBtn_Lock1En.IsChecked = true;
                radioBtn_Lock1En.IsEnabled = false;
                radioBtn_Lock1Dis.IsEnabled = false;
                radioBtn_Lock2En.IsChecked = true;
                radioBtn_Lock2En.IsEnabled = false;
                radioBtn_Lock2Dis.IsEnabled = false;
                label_Lock1.IsEnabled = false;
                label_Lock2.IsEnabled = false;
                label_CmpModeSel.IsEnabled = false;
                label_EtcEn.IsEnabled = false;
                // The Hall-learn sliders close when HallSvMd is off.
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.IsEnabled = false;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.IsEnabled = false;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.IsEnabled = false;
                // The alignment group gets the same pinned values as every other branch.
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
                // CmpModeSel is pinned to index 8 again.
                comboBox_CmpModeSel.SelectedIndex = 8;
                comboBox_CmpModeSel.IsEnabled = false;
                // EtcEn0 is forced and locked as in the true branch, so EtcEn does not depend on
                // HallSvMd in this layout.
                radioBtn_EtcEn0.IsChecked = true;
                radioBtn_EtcEn0.IsEnabled = false;
                radioBtn_EtcEn1.IsEnabled = false;
            }
        }
    }
}
