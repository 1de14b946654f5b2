/*
 * Adjusts the sensorless-mode parameter page of the main window to a chip type and a circuit type.
 * Settings that are fixed for a combination are written into their controls first and then
 * disabled or hidden, drop-down entries that don't apply are removed, and the remaining controls
 * are moved to other grid rows and columns or shifted with margins. ParamDisplayInSensorlessMode
 * is the only entry point. It first hides one tab and moves the selection off the first tab, then
 * branches on the chip type, and two of the three branches act only for circuit type 0. Each
 * active branch ends with a call to a shared helper, SensorlessCommon, FT8161NAndFS9336Common or
 * both; when two steps set the same property, the later one wins. The method only sets properties
 * and never reverts them, so the page shows the combined result of every call so far unless other
 * code resets it.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Collections.Generic;

namespace TelviLix
{
    public partial class MainWindow : Window
    {
        #region ParamDisplayInSensorlessMode函数解析
        /// <summary>
        /// Sets up the page for one chip-type and circuit-type pair. chiptype 0 and any chiptype
        /// other than 1 change the page only when CircuitType is 0. chiptype 1 always runs its
        /// shared part and its helper, and it adds per-circuit settings only for CircuitType 0 to
        /// 3. The tab changes at the top run on every call, whatever the two arguments are.
        /// </summary>
        void ParamDisplayInSensorlessMode(byte chiptype, byte CircuitType)
        {
            // A width of 0 leaves tabItem7 in the tab strip with no room for its header, so the
            // user can't click it. It stays in the collection and can still be selected from code.
            tabItem7.Width = 0;
            // The selection moves from index 0 to index 1 only when index 0 is the current tab; a
            // selection on any other tab is left as it is.
            if (tabControl1.SelectedIndex == 0)
                tabControl1.SelectedIndex = 1;

            #region FT8161&9336 CPD
            // Three branches: 0, 1, and default, which covers every other byte value, 2 to 255.
            switch (chiptype)
            {
                case 0://FT8161&9336
                    // For chiptype 0, any CircuitType other than 0 skips the whole block,
                    // including SensorlessCommon. The call then changes only the tab selection.
                    if (CircuitType == 0)
                    {
                        #region (一) 人机交互界面变灰&&赋值
                        // Throughout the method a fixed value is written into a control before the
                        // control is disabled. Anything that reads the control later gets that
                        // value, and the user can no longer change it.
                        label_SMPMode.IsEnabled = false;
                        comboBox_SMPMode.SelectedIndex = 0;//
                        comboBox_SMPMode.IsEnabled = false;

                        label_PllSmo.IsEnabled = false;//
                        radioButton_PllSmo_Dis.IsEnabled = false;//
                        // In WPF, checking a radio button clears the other buttons in its group.
                        // Checking the enable button and then disabling both buttons locks the
                        // setting on, so the user can't switch it back.
                        radioButton_PllSmo_En.IsChecked = true;
                        radioButton_PllSmo_En.IsEnabled = false;

                        label_SinAtan.IsEnabled = false;//
                        radioButton_Atan_Dis.IsEnabled = false;//
                        radioButton_Atan_En.IsChecked = true;
                        radioButton_Atan_En.IsEnabled = false;

                        // The text box is disabled but keeps whatever text it already had; no
                        // value is written into it here.
                        label_EBW.IsEnabled = false;
                        textBox_EBw.IsEnabled = false;

                        // These two captions are literal strings, not resource lookups, so they
                        // show the same text in every language the window is shown in.
                        groupBox_AligneCfg.Header = "Align";
                        label49.Content = "Align";
                        //RPD_Align
                        comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn2") as String);
                        // Removal matches the string from the resource dictionary by value, so
                        // each item is removed only if the combo box holds that same string.
                        // Entries later in the list move up by one, so any SelectedIndex set
                        // afterwards counts positions in the shortened list. FindResource throws
                        // if the key is missing.
                        comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn3") as String);
                        comboBox_RPDAlign.Items.Remove(this.FindResource("Cfg_AlignIPDEn4") as String);

                        // Visibility.Hidden, unlike Collapsed, keeps the control's space in the
                        // layout. The hidden rows still take up room, which is why many visible
                        // controls are given new rows or margins below.
                        label52.IsEnabled = false;
                        label52.Visibility = Visibility.Hidden;//
                        radioBtn_RPD10_6us.IsChecked = true;
                        radioBtn_RPD10_6us.IsEnabled = false;
                        radioBtn_RPD10_6us.Visibility = Visibility.Hidden;//
                        radioBtn_RPD10_4us.IsEnabled = false;
                        radioBtn_RPD10_4us.Visibility = Visibility.Hidden;//

                        label53.IsEnabled = false;
                        label53.Visibility = Visibility.Hidden;//
                        radioBtn_RPD11_2us.IsChecked = true;
                        radioBtn_RPD11_2us.IsEnabled = false;
                        radioBtn_RPD11_2us.Visibility = Visibility.Hidden;//
                        radioBtn_RPD11_4us.IsEnabled = false;
                        radioBtn_RPD11_4us.Visibility = Visibility.Hidden;//

                        label54.IsEnabled = false;
                        label54.Visibility = Visibility.Hidden;//
                        // A WPF slider coerces Value into its Minimum..Maximum range. If this
                        // slider's Minimum is above 0, Value ends at Minimum, and a change of
                        // value raises ValueChanged as usual.
                        slider_RPD12.Value = 0;
                        slider_RPD12.IsEnabled = false;
                        slider_RPD12.Visibility = Visibility.Hidden;//
                        textBlock_RPD12.IsEnabled = false;//
                        textBlock_RPD12.Visibility = Visibility.Hidden;

                        label56.IsEnabled = false;
                        label56.Visibility = Visibility.Hidden;//
                        slider_RPD21.Value = 0;
                        slider_RPD21.IsEnabled = false;
                        slider_RPD21.Visibility = Visibility.Hidden;
                        textBlock_RPD21.IsEnabled = false;
                        textBlock_RPD21.Visibility = Visibility.Hidden;

                        label_RSDMode.IsEnabled = false;
                        // Unlike chiptype 1 and the default branch, this branch removes no entries
                        // from comboBox_RSDMode. Index 2 therefore counts positions in the list as
                        // it stands when this line runs.
                        comboBox_RSDMode.SelectedIndex = 2;
                        comboBox_RSDMode.IsEnabled = false;

                        label_RSD31.IsEnabled = false;//
                        label_RSD31.Visibility = Visibility.Hidden;//
                        slider_IsdMd2Time.Value = 0;//
                        slider_IsdMd2Time.IsEnabled = false;//
                        slider_IsdMd2Time.Visibility = Visibility.Hidden;//
                        textBlock_IsdMd2Time.IsEnabled = false;//
                        textBlock_IsdMd2Time.Visibility = Visibility.Hidden;//

                        label_hadu.IsEnabled = false;//
                        label_hadu.Visibility = Visibility.Hidden;
                        textBox_HaDu.IsEnabled = false;
                        textBox_HaDu.Visibility = Visibility.Hidden;
                        label_hati.IsEnabled = false;
                        label_hati.Visibility = Visibility.Hidden;
                        textBox_HaTi.IsEnabled = false;
                        textBox_HaTi.Visibility = Visibility.Hidden;
                        label_HallAlignSpeed.IsEnabled = false;//
                        label_HallAlignSpeed.Visibility = Visibility.Hidden;
                        textBox_HallAlignSpeed.IsEnabled = false;
                        textBox_HallAlignSpeed.Visibility = Visibility.Hidden;
                        // One read-mode entry is removed and the FG mode pair is locked on its
                        // first button and hidden. Both changes run only for chiptype 0 with
                        // CircuitType 0.
                        comboBox_FgRdMd.Items.Remove(this.FindResource("Cfg_OtherFgRdMd3") as String);//
                        label_FgMod.IsEnabled = false;//
                        label_FgMod.Visibility = Visibility.Hidden;//
                        radioBtn_FgMod0.IsChecked = true;//
                        radioBtn_FgMod0.IsEnabled = false;//
                        radioBtn_FgMod0.Visibility = Visibility.Hidden;//
                        radioBtn_FgMod1.IsEnabled = false;//
                        radioBtn_FgMod1.Visibility = Visibility.Hidden;//

                        label_ADCVRef.IsEnabled = false;
                        label_ADCVRef.Visibility = Visibility.Hidden;//
                        radioBtn_45V.IsEnabled = false;//
                        radioBtn_45V.Visibility = Visibility.Hidden;//
                        radioBtn_50V.IsChecked = true;
                        radioBtn_50V.IsEnabled = false;
                        radioBtn_50V.Visibility = Visibility.Hidden;//
                        radioBtn_30V.IsEnabled = false;//
                        radioBtn_30V.Visibility = Visibility.Hidden;//
                        radioBtn_40V.IsEnabled = false;//
                        radioBtn_40V.Visibility = Visibility.Hidden;//

                        label_PwmOffDis.IsEnabled = false;//
                        label_PwmOffDis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmOffDis.IsChecked = true;
                        radioBtn_PwmOffDis.IsEnabled = false;//
                        radioBtn_PwmOffDis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmOffEn.IsEnabled = false;//
                        radioBtn_PwmOffEn.Visibility = Visibility.Hidden;//

                        label_PwmFltEn.IsEnabled = false;//
                        label_PwmFltEn.Visibility = Visibility.Hidden;//
                        radioBtn_PwmFltEn0.IsChecked = true;
                        radioBtn_PwmFltEn0.IsEnabled = false;//
                        radioBtn_PwmFltEn0.Visibility = Visibility.Hidden;//
                        radioBtn_PwmFltEn1.IsEnabled = false;//
                        radioBtn_PwmFltEn1.Visibility = Visibility.Hidden;//

                        label_CurveEn.IsEnabled = false;//
                        label_CurveEn.Visibility = Visibility.Hidden;//
                        radioBtn_CurveSpdDis.IsChecked = true;
                        radioBtn_CurveSpdDis.IsEnabled = false;//
                        radioBtn_CurveSpdDis.Visibility = Visibility.Hidden;//
                        radioBtn_CurveSpdEn.IsEnabled = false;//
                        radioBtn_CurveSpdEn.Visibility = Visibility.Hidden;//

                        label_EtcEn.IsEnabled = false;//
                        label_EtcEn.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn0.IsChecked = true;
                        radioBtn_EtcEn0.IsEnabled = false;//
                        radioBtn_EtcEn0.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn1.IsEnabled = false;//
                        radioBtn_EtcEn1.Visibility = Visibility.Hidden;//
                        // Here only the label is disabled and the two source buttons are hidden.
                        // Their IsChecked and IsEnabled are left untouched, so whatever choice
                        // they held before stays in place.
                        label_ItripSrc.IsEnabled = false;//
                        label_ItripSrc.Visibility = Visibility.Hidden;//
                        radioBtn_ItripSrc0.Visibility = Visibility.Hidden;//
                        radioBtn_ItripSrc1.Visibility = Visibility.Hidden;//

                        label_IripRe.IsEnabled = false;//
                        label_IripRe.Visibility = Visibility.Hidden;//
                        radioBtn_IripRe0.IsEnabled = false;//
                        radioBtn_IripRe0.Visibility = Visibility.Hidden;//
                        // In this pair the second button is the one checked, not the first, so the
                        // locked value here is the opposite position from the pairs above.
                        radioBtn_IripRe1.IsChecked = true;//
                        radioBtn_IripRe1.IsEnabled = false;//
                        radioBtn_IripRe1.Visibility = Visibility.Hidden;//

                        //Limit
                        label_LimitMod.Visibility = Visibility.Visible;//
                        // The limit-mode row is made visible even though many of its neighbours
                        // are hidden. Which of its buttons stay usable is decided further down, in
                        // the new-layout part.
                        uniform_LimitMod.Visibility = Visibility.Visible;

                        label_LcpDa.Visibility = Visibility.Hidden;//
                        label_LcpDa.IsEnabled = false;

                        slider_LcpDa.Value = 0;
                        slider_LcpDa.IsEnabled = false;
                        slider_LcpDa.Visibility = Visibility.Hidden;//
                        textBox_LcpDa.IsEnabled = false;//
                        textBox_LcpDa.Visibility = Visibility.Hidden;//
                        label_LcpDaCalcul.IsEnabled = false;//
                        label_LcpDaCalcul.Visibility = Visibility.Hidden;//

                        label_LcpSel.IsEnabled = false;//
                        label_LcpSel.Visibility = Visibility.Hidden;//
                        comboBox_LcpSel.SelectedIndex = 0;
                        comboBox_LcpSel.IsEnabled = false;
                        comboBox_LcpSel.Visibility = Visibility.Hidden;//

                        label_CmpModeSel.IsEnabled = false;//
                        label_CmpModeSel.Visibility = Visibility.Hidden;//
                        // Index 13 applies to chiptype 0 only. chiptype 1 uses 12 or 8 depending
                        // on the circuit, and the default branch uses 12.
                        comboBox_CmpModeSel.SelectedIndex = 13;//
                        comboBox_CmpModeSel.IsEnabled = false;
                        comboBox_CmpModeSel.Visibility = Visibility.Hidden;//
                        label_AmpSingle.IsEnabled = false;//
                        label_AmpSingle.Visibility = Visibility.Hidden;//
                        // This branch locks the amplifier on button 1, while the default branch
                        // locks it on button 0. The two branches deliberately leave different
                        // values in these controls.
                        radioBtn_AmpSingle1.IsChecked = true;//
                        radioBtn_AmpSingle1.IsEnabled = false;//
                        radioBtn_AmpSingle1.Visibility = Visibility.Hidden;//
                        radioBtn_AmpSingle0.IsEnabled = false;//
                        radioBtn_AmpSingle0.Visibility = Visibility.Hidden;//

                        label_AmpFs.IsEnabled = false;//
                        label_AmpFs.Visibility = Visibility.Hidden;//
                        radioBtn_AmpFs0.IsChecked = true;//
                        radioBtn_AmpFs0.IsEnabled = false;//
                        radioBtn_AmpFs0.Visibility = Visibility.Hidden;//
                        radioBtn_AmpFs1.IsEnabled = false;//
                        radioBtn_AmpFs1.Visibility = Visibility.Hidden;//

                        label_DirEn0.IsEnabled = false;//
                        label_DirEn0.Visibility = Visibility.Hidden;//
                        radioBtn_DirEn00.IsEnabled = false;//
                        radioBtn_DirEn00.Visibility = Visibility.Hidden;//
                        radioBtn_DirEn01.IsChecked = true;//
                        radioBtn_DirEn01.IsEnabled = false;//
                        radioBtn_DirEn01.Visibility = Visibility.Hidden;//
                        // The uniform container is hidden along with its label and buttons. The
                        // default branch instead leaves it visible and moves it into row 11.
                        uniform_DirEn0.Visibility = Visibility.Hidden;//
                        #endregion (一) 人机交互界面--变灰&&赋值

                        #region (二) 人机交互界面--删除&&编辑
                        // From here on the code only rearranges controls. It sets Grid.Row and
                        // Grid.Column, which are attached properties read by the Grid that holds
                        // each control, plus margins and alignment; none of it changes a setting's
                        // value.
                        label49.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                        // Both the row and the column are set, so label50 lands at row 1, column 0
                        // of its grid whatever position it had before.
                        label50.SetValue(Grid.RowProperty, 1);
                        label50.SetValue(Grid.ColumnProperty, 0);
                        label50.Margin = new Thickness(10, 0, 0, 0);

                        // The duty slider, its value text and its unit label are all moved to row
                        // 1, beside label50, so the label, control and readout form a single row.
                        slider_AlignDuty.SetValue(Grid.RowProperty, 1);
                        slider_AlignDuty.SetValue(Grid.ColumnProperty, 1);
                        textBlock_AlignDuty.SetValue(Grid.RowProperty, 1);
                        textBlock_AlignDuty.SetValue(Grid.ColumnProperty, 2);
                        label_AlignDutyUnit.SetValue(Grid.RowProperty, 1);
                        // The value text and the unit label share column 2 of row 1. How they sit
                        // side by side is left to their own margins and alignment, which aren't
                        // set here.
                        label_AlignDutyUnit.SetValue(Grid.ColumnProperty, 2);

                        label51.SetValue(Grid.RowProperty, 2);
                        label51.SetValue(Grid.ColumnProperty, 0);
                        label51.Margin = new Thickness(10, 0, 0, 0);

                        slider_AlignTime.SetValue(Grid.RowProperty, 2);
                        slider_AlignTime.SetValue(Grid.ColumnProperty, 1);
                        textBlock_AlignTime.SetValue(Grid.RowProperty, 2);
                        textBlock_AlignTime.SetValue(Grid.ColumnProperty, 2);
                        label_AlignTimeUnit.SetValue(Grid.RowProperty, 2);
                        label_AlignTimeUnit.SetValue(Grid.ColumnProperty, 2);

                        // ColumnSpan 1 limits the label to column 0, so it can't spread into the
                        // combo box now placed in column 1 of the same row. The zero margin and
                        // left alignment keep the label at the left edge of its cell.
                        label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                        label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
                        label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
                        label_RsdBrakeEn.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        label_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
                        comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                        comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
                        comboBox_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;

                        // Only the row is set for these three controls, so each keeps the column
                        // it already had.
                        label82.SetValue(Grid.RowProperty, 2);
                        slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
                        textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);

                        // The threshold label and both threshold buttons are moved to row 3
                        // together.
                        label_RSD230.SetValue(Grid.RowProperty, 3);
                        radioBtn_ThresholdL.SetValue(Grid.RowProperty, 3);
                        radioBtn_ThresholdH.SetValue(Grid.RowProperty, 3);
                        //Limit
                        label_LimitSpeed.SetValue(Grid.RowProperty, 0);
                        // The limit-speed label and text box are moved to row 0, the top of their
                        // grid.
                        textBox_LimitSpeed.SetValue(Grid.RowProperty, 0);

                        label_PwmRev.SetValue(Grid.RowProperty, 3);
                        uniform_PwmRev.SetValue(Grid.RowProperty, 3);

                        // Enabled and Visible are set explicitly here. That way the limit switch
                        // shows even if an earlier call, or an earlier step, left it disabled or
                        // hidden.
                        label_LimitEn.IsEnabled = true;
                        com_LimitEn.IsEnabled = true;
                        label_LimitEn.Visibility = Visibility.Visible;
                        com_LimitEn.Visibility = Visibility.Visible;
                        // A fixed width of 80 with left alignment stops the combo box from
                        // stretching across column 1.
                        com_LimitEn.Width = 80;
                        com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;
                        // Row 6 begins a run of rows for the limit and protection settings, which
                        // continues in order through rows 7 to 17 below.
                        label_LimitEn.SetValue(Grid.RowProperty, 6);
                        label_LimitEn.SetValue(Grid.ColumnProperty, 0);
                        com_LimitEn.SetValue(Grid.RowProperty, 6);
                        com_LimitEn.SetValue(Grid.ColumnProperty, 1);

                        // The limit-mode label and its button container move together, as do the
                        // label/control pairs that follow, one row step at a time.
                        label_LimitMod.SetValue(Grid.RowProperty, 7);
                        uniform_LimitMod.SetValue(Grid.RowProperty, 7);

                        label_LimitITrip.SetValue(Grid.RowProperty, 8);
                        slider_LimitITrip.SetValue(Grid.RowProperty, 8);
                        textBox_LimitITrip.SetValue(Grid.RowProperty, 8);
                        // The slider, its text box and the computed-value label all share row 8;
                        // only their columns, set elsewhere, keep them apart.
                        label_LimitITripCalcul.SetValue(Grid.RowProperty, 8);

                        label_OcpDis.SetValue(Grid.RowProperty, 9);
                        uniform_OcpDis.SetValue(Grid.RowProperty, 9);

                        label_OcpDa.SetValue(Grid.RowProperty, 10);
                        textBox_OcpDa.SetValue(Grid.RowProperty, 10);
                        textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 10);

                        // Two label/control pairs, overcurrent mode and overcurrent select, go to
                        // rows 11 and 12.
                        label_OcpMod.SetValue(Grid.RowProperty, 11);
                        uniform_OcpMod.SetValue(Grid.RowProperty, 11);
                        label_OcpSel.SetValue(Grid.RowProperty, 12);
                        uniform_OcpSel.SetValue(Grid.RowProperty, 12);

                        label_OuvpThr.SetValue(Grid.RowProperty, 13);
                        uniform_OuvpThr.SetValue(Grid.RowProperty, 13);

                        label_OvpThr.SetValue(Grid.RowProperty, 14);
                        slider_OvpThr.SetValue(Grid.RowProperty, 14);
                        textBox_OvpThr.SetValue(Grid.RowProperty, 14);
                        label_OvpThrUnit.SetValue(Grid.RowProperty, 14);

                        label_UvpThr.SetValue(Grid.RowProperty, 15);
                        slider_UvpThr.SetValue(Grid.RowProperty, 15);
                        textBox_UvpThr.SetValue(Grid.RowProperty, 15);
                        label_UvpThrUnit.SetValue(Grid.RowProperty, 15);

                        // Two pairs share row 16 and two more share row 17, so each of those rows
                        // holds two settings side by side.
                        label_OtpDis.SetValue(Grid.RowProperty, 16);
                        uniform_OtpDis.SetValue(Grid.RowProperty, 16);
                        label_OtpAdj.SetValue(Grid.RowProperty, 16);
                        comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);

                        label_LtpSel.SetValue(Grid.RowProperty, 17);
                        comboBox_LtpSel.SetValue(Grid.RowProperty, 17);
                        label_LtpAdj.SetValue(Grid.RowProperty, 17);
                        comboBox_LtpAdj.SetValue(Grid.RowProperty, 17);

                        // Row 10 is also the row given to the OcpDa controls above. The two sets
                        // sit apart only if they are in different Grids or different columns.
                        label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                        label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
                        uniform_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                        uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
                        // A zero margin with left alignment pins the container to the left edge of
                        // column 1.
                        uniform_Cmp0Phy.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        uniform_Cmp0Phy.HorizontalAlignment = HorizontalAlignment.Left;
                        // Each of the four phase buttons is 82 wide in this branch and 80 in the
                        // default branch, so they fit the space that branch leaves.
                        radioBtn_Cmp0Phy0.Width = 82;
                        radioBtn_Cmp0Phy1.Width = 82;
                        radioBtn_Cmp0Phy2.Width = 82;
                        radioBtn_Cmp0Phy3.Width = 82;

                        label_DirInv.SetValue(Grid.RowProperty, 11);
                        uniform_DirInv.SetValue(Grid.RowProperty, 11);

                        // Rows 11 to 15 are assigned in order to direction, limit select,
                        // voltage-limit enable, the low-speed and charge selects, and compensation
                        // mode.
                        label_LimitSel.SetValue(Grid.RowProperty, 12);
                        slider_LimitSel.SetValue(Grid.RowProperty, 12);
                        textBlock_LimitSel.SetValue(Grid.RowProperty, 12);

                        label_UdcUqEn.SetValue(Grid.RowProperty, 13);
                        uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);

                        label_LowSpdSel.SetValue(Grid.RowProperty, 14);
                        cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);

                        // Both the low-speed pair and the charge pair go to row 14. Only their
                        // rows are set here, so their columns come from the layout defined
                        // elsewhere.
                        label_ChargeSel.SetValue(Grid.RowProperty, 14);
                        com_ChargeSel.SetValue(Grid.RowProperty, 14);

                        label_ThecompMd.SetValue(Grid.RowProperty, 15);
                        uniform_ThecompMd.SetValue(Grid.RowProperty, 15);
                        #endregion (二) 人机交互界面--删除&&编辑

                        #region (三) 人机交互界面--新界面设计
                        // The first two limit modes are disabled, so only modes 3 and 4 remain for
                        // this branch.
                        radioBtn_LimitMod1.IsEnabled = false;
                        radioBtn_LimitMod2.IsEnabled = false;

                        // The checks run in order. If mode 3 is checked, mode 4 is disabled, and
                        // the second check then fails, so mode 3 stays enabled. If neither is
                        // checked, both keep their current IsEnabled state.
                        if (radioBtn_LimitMod3.IsChecked == true)
                            radioBtn_LimitMod4.IsEnabled = false;

                        if (radioBtn_LimitMod4.IsChecked == true)
                            radioBtn_LimitMod3.IsEnabled = false;
                        //另起一行独立设置参数
                        textBox_MinSpeed.Visibility = Visibility.Visible;
                        // A fixed 25x80 size with top-left alignment stops the text box from
                        // filling its cell, so the margins below decide exactly where it appears.
                        textBox_MinSpeed.Height = 25;
                        textBox_MinSpeed.Width = 80;
                        textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;

                        label_MinSpeed.Height = 28;
                        label_MinSpeed.Visibility = Visibility.Visible;
                        // A Thickness is left, top, right, bottom. The top margin of -300 pulls
                        // the label about 300 pixels above its cell's top edge, into space freed
                        // by the hidden rows. The bottom margin of 250 limits how far the label
                        // can stretch down.
                        label_MinSpeed.Margin = new System.Windows.Thickness(0, -300, 0, 250);
                        label_MinSpeed.VerticalContentAlignment = VerticalAlignment.Top;
                        // The text box's top of -275 sits 25 pixels below the label's -300 and is
                        // offset 20 pixels to the right. That places the box just under its
                        // caption.
                        textBox_MinSpeed.Margin = new System.Windows.Thickness(20, -275, 0, 200);

                        textBox_MaxSpeed.Visibility = Visibility.Visible;
                        textBox_MaxSpeed.Height = 25;
                        textBox_MaxSpeed.Width = 80;
                        textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                        label_MaxSpeed.Visibility = Visibility.Visible;
                        // The maximum-speed label uses top -270, slightly below the minimum-speed
                        // controls, and its text box uses -268 just under it. These values only
                        // work together with the top alignment set here.
                        label_MaxSpeed.Margin = new System.Windows.Thickness(0, -270, 0, 200);
                        label_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                        textBox_MaxSpeed.Margin = new System.Windows.Thickness(20, -268, 0, 200);

                        // The same height of 25 is assigned twice to the disable button; the
                        // enable button keeps whatever height it already had.
                        label_PwmX98.Height = 28;
                        radioBtn_PwmX98Dis.Height = 25;
                        radioBtn_PwmX98Dis.Height = 25;

                        label_PwmX98.Visibility = Visibility.Visible;
                        // The label goes to column 0 and both buttons to column 1, so the label
                        // and the buttons keep apart horizontally even though they share the same
                        // negative top offsets.
                        label_PwmX98.SetValue(Grid.ColumnProperty, 0);
                        label_PwmX98.Margin = new System.Windows.Thickness(0, -232, 0, 200);
                        label_PwmX98.VerticalAlignment = VerticalAlignment.Top;

                        radioBtn_PwmX98Dis.SetValue(Grid.ColumnProperty, 1);
                        radioBtn_PwmX98En.SetValue(Grid.ColumnProperty, 1);
                        // Both buttons get the same margin, left 20 and top -228, so they start at
                        // one spot. They appear side by side only if their own content width or a
                        // container lays them out apart.
                        radioBtn_PwmX98Dis.Margin = new System.Windows.Thickness(20, -228, 0, 200);
                        radioBtn_PwmX98En.Margin = new System.Windows.Thickness(20, -228, 0, 200);
                        radioBtn_PwmX98En.Visibility = Visibility.Visible;
                        radioBtn_PwmX98Dis.Visibility = Visibility.Visible;
                        radioBtn_PwmX98Dis.VerticalAlignment = VerticalAlignment.Top;
                        radioBtn_PwmX98En.VerticalAlignment = VerticalAlignment.Top;

                        label_XON.Visibility = Visibility.Visible;
                        slider_XON.Visibility = Visibility.Visible;
                        textBox_XON.Visibility = Visibility.Visible;
                        textBlock_XON.Visibility = Visibility.Visible;
                        label_XON_Percent.Visibility = Visibility.Visible;

                        // Each row of controls is spread over three columns: the caption in column
                        // 0, the slider in column 1, and the text box, value text and percent
                        // label all in column 2.
                        label_XON.SetValue(Grid.ColumnProperty, 0);
                        slider_XON.SetValue(Grid.ColumnProperty, 1);
                        textBox_XON.SetValue(Grid.ColumnProperty, 2);
                        textBlock_XON.SetValue(Grid.ColumnProperty, 2);
                        label_XON_Percent.SetValue(Grid.ColumnProperty, 2);

                        // The slider sits at left 18, top -138. Its column-2 neighbours use left
                        // -40 for the text box, -8 for the value text and 28 for the percent sign.
                        // The -40 pulls the text box back over the right end of column 1, while
                        // the other two follow after it.
                        label_XON.Margin = new System.Windows.Thickness(0, -188, 0, 100);
                        slider_XON.Width = 130;
                        slider_XON.Height = 30;
                        slider_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        slider_XON.VerticalAlignment = VerticalAlignment.Top;
                        slider_XON.Margin = new System.Windows.Thickness(18, -138, 0, 100);
                        textBox_XON.Width = 30;
                        textBox_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_XON.VerticalAlignment = VerticalAlignment.Top;
                        // A width of 30 with left -40 leaves the text box ending 10 pixels before
                        // column 2's left edge. The value text at -8 and the percent label at 28
                        // then sit to its right.
                        textBox_XON.Margin = new System.Windows.Thickness(-40, -138, 0, 100);
                        textBlock_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock_XON.VerticalAlignment = VerticalAlignment.Top;
                        textBlock_XON.Margin = new System.Windows.Thickness(-8, -136, 0, 100);
                        label_XON_Percent.HorizontalAlignment = HorizontalAlignment.Left;
                        label_XON_Percent.VerticalAlignment = VerticalAlignment.Top;
                        label_XON_Percent.Margin = new System.Windows.Thickness(28, -140, 0, 100);

                        label_XMax.Visibility = Visibility.Visible;//
                        slider_XMax.Visibility = Visibility.Visible;//
                        textBox_XMax.Visibility = Visibility.Visible;//
                        textBlock_XMax.Visibility = Visibility.Visible;//
                        label_XMaxUnit.Visibility = Visibility.Visible;//

                        // The XMax controls repeat the XON scheme with tops between -165 and -128;
                        // only the vertical offsets differ.
                        label_XMax.SetValue(Grid.ColumnProperty, 0);
                        slider_XMax.SetValue(Grid.ColumnProperty, 1);
                        textBox_XMax.SetValue(Grid.ColumnProperty, 2);
                        textBlock_XMax.SetValue(Grid.ColumnProperty, 2);
                        label_XMaxUnit.SetValue(Grid.ColumnProperty, 2);

                        // The caption's top is -165 while the slider and text box use -130 and the
                        // unit label -132. The differences line up the baselines of controls with
                        // different heights.
                        label_XMax.Margin = new System.Windows.Thickness(0, -165, 0, 100);
                        slider_XMax.Width = 130;
                        slider_XMax.Height = 30;
                        slider_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        slider_XMax.VerticalAlignment = VerticalAlignment.Top;
                        slider_XMax.Margin = new System.Windows.Thickness(18, -130, 0, 100);
                        textBox_XMax.Width = 30;
                        textBox_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_XMax.VerticalAlignment = VerticalAlignment.Top;
                        textBox_XMax.Margin = new System.Windows.Thickness(-40, -130, 0, 100);
                        textBlock_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock_XMax.VerticalAlignment = VerticalAlignment.Top;
                        textBlock_XMax.Margin = new System.Windows.Thickness(-8, -128, 0, 100);
                        label_XMaxUnit.HorizontalAlignment = HorizontalAlignment.Left;
                        label_XMaxUnit.VerticalAlignment = VerticalAlignment.Top;
                        label_XMaxUnit.Margin = new System.Windows.Thickness(28, -132, 0, 100);

                        // The XON0 controls repeat the same scheme once more, with tops between
                        // -145 and -120. They are shown only in this branch, because the default
                        // branch hides them.
                        label_XON0.Visibility = Visibility.Visible;//
                        slider_XON0.Visibility = Visibility.Visible;//
                        textBox_XON0.Visibility = Visibility.Visible;//
                        textBlock_XON0.Visibility = Visibility.Visible;//
                        label_XON0_Percent.Visibility = Visibility.Visible;//

                        label_XON0.SetValue(Grid.ColumnProperty, 0);
                        slider_XON0.SetValue(Grid.ColumnProperty, 1);
                        textBox_XON0.SetValue(Grid.ColumnProperty, 2);
                        textBlock_XON0.SetValue(Grid.ColumnProperty, 2);
                        label_XON0_Percent.SetValue(Grid.ColumnProperty, 2);

                        label_XON0.Margin = new System.Windows.Thickness(0, -145, 0, 100);
                        slider_XON0.Width = 130;
                        slider_XON0.Height = 30;
                        slider_XON0.HorizontalAlignment = HorizontalAlignment.Left;
                        slider_XON0.VerticalAlignment = VerticalAlignment.Top;
                        slider_XON0.Margin = new System.Windows.Thickness(18, -122, 0, 100);
                        textBox_XON0.Width = 30;
                        textBox_XON0.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_XON0.VerticalAlignment = VerticalAlignment.Top;
                        textBox_XON0.Margin = new System.Windows.Thickness(-40, -122, 0, 100);
                        textBlock_XON0.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock_XON0.VerticalAlignment = VerticalAlignment.Top;
                        textBlock_XON0.Margin = new System.Windows.Thickness(-8, -120, 0, 100);
                        label_XON0_Percent.HorizontalAlignment = HorizontalAlignment.Left;
                        label_XON0_Percent.VerticalAlignment = VerticalAlignment.Top;
                        label_XON0_Percent.Margin = new System.Windows.Thickness(28, -122, 0, 100);
                        #endregion (三) 人机交互界面--新界面设计

                        // SensorlessCommon runs last, after every change made above. Any property
                        // it sets therefore overrides the values this branch wrote.
                        SensorlessCommon();
                    }
                    // When CircuitType isn't 0, this break is reached without any of the changes
                    // above.
                    break;

                // chiptype 1 has no outer CircuitType check. The shared part and the helper run
                // for every circuit value, while the switch below changes settings only for
                // CircuitType 0 to 3.
                case 1://FT8161N
                    {
                        #region (一) 人机交互界面--变灰&&赋值
                        // Two rotation-mode entries are removed by string match, so any later
                        // SelectedIndex on this combo box counts positions in the shortened list.
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2") as String);
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3") as String);
                        // Only the reference label is disabled. The 4.5 V and 5.0 V buttons stay
                        // usable and no button is checked here, so the current choice between them
                        // stays as it is.
                        label_ADCVRef.IsEnabled = false;
                        radioBtn_45V.IsEnabled = true;
                        radioBtn_50V.IsEnabled = true;
                        radioBtn_30V.IsEnabled = false;
                        radioBtn_40V.IsEnabled = false;
                        label_LcpSel.IsEnabled = false;
                        comboBox_LcpSel.SelectedIndex = 0;
                        comboBox_LcpSel.IsEnabled = false;
                        // The ETC controls are first locked on button 0 and hidden. The
                        // CircuitType 1 case below shows them again, so this order of steps must
                        // be kept.
                        label_EtcEn.IsEnabled = false;
                        label_EtcEn.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn0.IsChecked = true;
                        radioBtn_EtcEn0.IsEnabled = false;
                        radioBtn_EtcEn0.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn1.IsEnabled = false;
                        radioBtn_EtcEn1.Visibility = Visibility.Hidden;//
                        // Cases 0, 2 and 3 differ only in the SMP mode index (0, 1, 3). Case 1
                        // differs in the comparator index (8 rather than 12) and in showing the
                        // ETC controls. Any other CircuitType changes nothing here.
                        switch (CircuitType)
                        {
                            case 0://33 6NPN
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 0;
                                comboBox_SMPMode.IsEnabled = false;

                                label_CmpModeSel.IsEnabled = false;
                                // Index 12 is shared by CircuitType 0, 2 and 3 of this chip type
                                // and by the default branch.
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 1://33上6下3
                                label_SMPMode.IsEnabled = false;
                                comboBox_SMPMode.SelectedIndex = 0;
                                comboBox_SMPMode.IsEnabled = false;

                                // This undoes the hiding done above only for this circuit type.
                                // Button 0 is checked again, so the default value stays 0 while
                                // the user is now allowed to change it.
                                label_EtcEn.IsEnabled = true;//
                                label_EtcEn.Visibility = Visibility.Visible;//
                                radioBtn_EtcEn0.IsChecked = true;
                                radioBtn_EtcEn0.IsEnabled = true;
                                radioBtn_EtcEn0.Visibility = Visibility.Visible;//
                                radioBtn_EtcEn1.IsEnabled = true;
                                radioBtn_EtcEn1.Visibility = Visibility.Visible;//
                                // The ETC label and its button container are moved to row 18,
                                // after the last protection row (17) used by the chiptype 0
                                // layout.
                                label_EtcEn.SetValue(Grid.RowProperty, 18);
                                uniform_EtcEn.SetValue(Grid.RowProperty, 18);

                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 8;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 2://33上3下6
                                label_SMPMode.IsEnabled = false;
                                // CircuitType 2 uses SMP index 1 where cases 0 and 1 use index 0.
                                comboBox_SMPMode.SelectedIndex = 1;//
                                comboBox_SMPMode.IsEnabled = false;

                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                            case 3://33半6NPN
                                label_SMPMode.IsEnabled = false;
                                // CircuitType 3 uses SMP index 3, the only case here that uses it.
                                comboBox_SMPMode.SelectedIndex = 3;
                                comboBox_SMPMode.IsEnabled = false;

                                label_CmpModeSel.IsEnabled = false;
                                comboBox_CmpModeSel.SelectedIndex = 12;
                                comboBox_CmpModeSel.IsEnabled = false;
                                break;
                        }
                        #endregion (一) 人机交互界面--变灰&&赋值

                        // The helper runs after the per-circuit switch, so any value it sets on
                        // the same controls replaces what the switch wrote. Unlike the other two
                        // branches, this branch doesn't call SensorlessCommon here.
                        FT8161NAndFS9336Common();
                    }
                    break;

                // This branch handles every chiptype value other than 0 and 1, but only when
                // CircuitType is 0; otherwise it does nothing beyond the tab changes at the top.
                default://FS9336AS
                    if (CircuitType == 0)//33NPN
                    {
                        #region 一、人机交互界面变灰&&赋值
                        // The same two rotation-mode entries as for chiptype 1 are removed, plus
                        // the FG read-mode entry that chiptype 0 removes.
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode2") as String);
                        comboBox_RSDMode.Items.Remove(this.FindResource("Cfg_WindRSDMode3") as String);
                        comboBox_FgRdMd.Items.Remove(this.FindResource("Cfg_OtherFgRdMd3") as String);

                        // The threshold is locked at the low setting and hidden. chiptype 0
                        // instead keeps these controls and moves them into row 3.
                        label_RSD230.IsEnabled = false;
                        label_RSD230.Visibility = Visibility.Hidden;//
                        radioBtn_ThresholdL.IsChecked = true;
                        radioBtn_ThresholdL.IsEnabled = false;
                        radioBtn_ThresholdL.Visibility = Visibility.Hidden;//
                        radioBtn_ThresholdH.IsEnabled = false;
                        radioBtn_ThresholdH.Visibility = Visibility.Hidden;//

                        label_RSD31.IsEnabled = false;//
                        label_RSD31.Visibility = Visibility.Hidden;//
                        slider_IsdMd2Time.Value = 0;//
                        slider_IsdMd2Time.IsEnabled = false;//
                        slider_IsdMd2Time.Visibility = Visibility.Hidden;//
                        textBlock_IsdMd2Time.IsEnabled = false;//
                        textBlock_IsdMd2Time.Visibility = Visibility.Hidden;//

                        label_hadu.IsEnabled = false;//
                        label_hadu.Visibility = Visibility.Hidden;//
                        textBox_HaDu.IsEnabled = false;//
                        textBox_HaDu.Visibility = Visibility.Hidden;//
                        label_hati.IsEnabled = false;//
                        label_hati.Visibility = Visibility.Hidden;//
                        textBox_HaTi.IsEnabled = false;//
                        textBox_HaTi.Visibility = Visibility.Hidden;//
                        label_HallAlignSpeed.IsEnabled = false;//
                        label_HallAlignSpeed.Visibility = Visibility.Hidden;//
                        textBox_HallAlignSpeed.IsEnabled = false;//
                        textBox_HallAlignSpeed.Visibility = Visibility.Hidden;//

                        // The reference is fixed at 4.5 V and all four buttons are disabled, but
                        // they stay visible. chiptype 0 locks 5.0 V and hides them instead.
                        label_ADCVRef.IsEnabled = false;
                        radioBtn_45V.IsChecked = true;
                        radioBtn_45V.IsEnabled = false;
                        radioBtn_50V.IsEnabled = false;
                        radioBtn_30V.IsEnabled = false;
                        radioBtn_40V.IsEnabled = false;

                        label_PwmOffDis.IsEnabled = false;//
                        label_PwmOffDis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmOffDis.IsChecked = true;
                        radioBtn_PwmOffDis.IsEnabled = false;//
                        radioBtn_PwmOffDis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmOffEn.IsEnabled = false;//
                        radioBtn_PwmOffEn.Visibility = Visibility.Hidden;//

                        label_PwmRev.IsEnabled = false;//
                        label_PwmRev.Visibility = Visibility.Hidden;//
                        radioBtn_PwmRevDis.IsChecked = true;//
                        radioBtn_PwmRevDis.IsEnabled = false;//
                        radioBtn_PwmRevDis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmRevEn.IsEnabled = false;//
                        radioBtn_PwmRevEn.Visibility = Visibility.Hidden;//

                        label_PwmFltEn.IsEnabled = false;//
                        label_PwmFltEn.Visibility = Visibility.Hidden;//
                        radioBtn_PwmFltEn0.IsChecked = true;
                        radioBtn_PwmFltEn0.IsEnabled = false;//
                        radioBtn_PwmFltEn0.Visibility = Visibility.Hidden;//
                        radioBtn_PwmFltEn1.IsEnabled = false;//
                        radioBtn_PwmFltEn1.Visibility = Visibility.Hidden;//

                        label_CurveEn.IsEnabled = false;//
                        label_CurveEn.Visibility = Visibility.Hidden;//
                        radioBtn_CurveSpdDis.IsChecked = true;
                        radioBtn_CurveSpdDis.IsEnabled = false;
                        radioBtn_CurveSpdDis.Visibility = Visibility.Hidden;//
                        radioBtn_CurveSpdEn.IsEnabled = false;//
                        radioBtn_CurveSpdEn.Visibility = Visibility.Hidden;//

                        // The PWM x98 controls are locked off and hidden. chiptype 0 shows them
                        // and places them with negative margins, so the two branches leave
                        // opposite visibility.
                        label_PwmX98.IsEnabled = false;//
                        label_PwmX98.Visibility = Visibility.Hidden;//
                        radioBtn_PwmX98Dis.IsChecked = true;
                        radioBtn_PwmX98Dis.IsEnabled = false;//
                        radioBtn_PwmX98Dis.Visibility = Visibility.Hidden;//
                        radioBtn_PwmX98En.IsEnabled = false;//
                        radioBtn_PwmX98En.Visibility = Visibility.Hidden;//

                        // XON0 is reset to 0 and hidden. Unlike its neighbours, the percent label
                        // is hidden but not disabled.
                        label_XON0.IsEnabled = false;//
                        label_XON0.Visibility = Visibility.Hidden;//
                        slider_XON0.Value = 0;//
                        slider_XON0.IsEnabled = false;//
                        slider_XON0.Visibility = Visibility.Hidden;//
                        textBox_XON0.IsEnabled = false;//
                        textBox_XON0.Visibility = Visibility.Hidden;//
                        textBlock_XON0.IsEnabled = false;//
                        textBlock_XON0.Visibility = Visibility.Hidden;//
                        label_XON0_Percent.Visibility = Visibility.Hidden;//

                        label_SMPMode.IsEnabled = false;
                        comboBox_SMPMode.SelectedIndex = 0;
                        comboBox_SMPMode.IsEnabled = false;

                        label_CmpModeSel.IsEnabled = false;
                        label_CmpModeSel.Visibility = Visibility.Hidden;//
                        comboBox_CmpModeSel.SelectedIndex = 12;
                        comboBox_CmpModeSel.IsEnabled = false;
                        comboBox_CmpModeSel.Visibility = Visibility.Hidden;//

                        label_AmpSingle.IsEnabled = false;//
                        label_AmpSingle.Visibility = Visibility.Hidden;//
                        // The amplifier is locked on button 0, the opposite of chiptype 0, which
                        // uses button 1.
                        radioBtn_AmpSingle0.IsChecked = true;
                        radioBtn_AmpSingle0.IsEnabled = false;//
                        radioBtn_AmpSingle0.Visibility = Visibility.Hidden;//
                        radioBtn_AmpSingle1.IsEnabled = false;//
                        radioBtn_AmpSingle1.Visibility = Visibility.Hidden;//

                        label_AmpFs.IsEnabled = false;//
                        label_AmpFs.Visibility = Visibility.Hidden;//
                        radioBtn_AmpFs0.IsChecked = true;
                        radioBtn_AmpFs0.IsEnabled = false;//
                        radioBtn_AmpFs0.Visibility = Visibility.Hidden;//
                        radioBtn_AmpFs1.IsEnabled = false;
                        radioBtn_AmpFs1.Visibility = Visibility.Hidden;//

                        label_EtcEn.IsEnabled = false;//
                        label_EtcEn.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn0.IsChecked = true;
                        radioBtn_EtcEn0.IsEnabled = false;//
                        radioBtn_EtcEn0.Visibility = Visibility.Hidden;//
                        radioBtn_EtcEn1.IsEnabled = false;//
                        radioBtn_EtcEn1.Visibility = Visibility.Hidden;//

                        // The LC select is fixed at index 0 and disabled but stays visible, unlike
                        // the hidden ETC and amplifier rows above.
                        label_LcpSel.IsEnabled = false;//
                        comboBox_LcpSel.SelectedIndex = 0;
                        comboBox_LcpSel.IsEnabled = false;
                        #endregion

                        // The shared helper runs before the layout blocks below, so these later
                        // position and margin assignments override any the helper makes on the
                        // same properties. SensorlessCommon is called as well, at the very end.
                        FT8161NAndFS9336Common();
                        #region Master
                        // These row and column moves repeat those made in the chiptype 0 branch.
                        // Here they also reset the combo box margin to zero, which chiptype 0
                        // doesn't do.
                        label82.SetValue(Grid.RowProperty, 2);
                        slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
                        textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);

                        label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                        label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
                        label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
                        label_RsdBrakeEn.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        label_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
                        comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
                        comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
                        comboBox_RsdBrakeEn.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        comboBox_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
                        #endregion Master

                        #region 三、人机交互界面--新界面设计
                        //另起一行独立设置参数
                        textBox_MinSpeed.Height = 25;
                        // The speed boxes get the same fixed size as in chiptype 0, but smaller
                        // negative tops (-242 to -230 against -300 to -268). This branch hides
                        // fewer rows above them, so there is less space to pull them into.
                        textBox_MinSpeed.Width = 80;
                        textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
                        // The label's bottom margin of 230, against the text box's 200, limits how
                        // far the label can stretch down while its top is pulled up by 242.
                        label_MinSpeed.Margin = new System.Windows.Thickness(0, -242, 0, 230);
                        textBox_MinSpeed.Margin = new System.Windows.Thickness(20, -236, 0, 200);

                        textBox_MaxSpeed.Height = 25;
                        textBox_MaxSpeed.Width = 80;
                        textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
                        label_MaxSpeed.Margin = new System.Windows.Thickness(0, -232, 0, 230);
                        textBox_MaxSpeed.Margin = new System.Windows.Thickness(20, -230, 0, 200);

                        label_XON.SetValue(Grid.ColumnProperty, 0);
                        slider_XON.SetValue(Grid.ColumnProperty, 1);
                        textBox_XON.SetValue(Grid.ColumnProperty, 2);
                        textBlock_XON.SetValue(Grid.ColumnProperty, 2);
                        label_XON_Percent.SetValue(Grid.ColumnProperty, 2);

                        // The XON row gets its own offsets here: caption -200, slider and text box
                        // -164, value text -162, percent label -166. The heights of 28 and 25, set
                        // only in this branch, keep those offsets consistent.
                        label_XON.Margin = new System.Windows.Thickness(0, -200, 0, 140);
                        label_XON.Height = 28;
                        slider_XON.Width = 130;
                        slider_XON.Height = 30;
                        slider_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        slider_XON.VerticalAlignment = VerticalAlignment.Top;
                        // This bottom margin is 0, while chiptype 0 uses 100 for the same slider.
                        // The slider can therefore extend further down in this branch.
                        slider_XON.Margin = new System.Windows.Thickness(18, -164, 0, 0);
                        textBox_XON.Width = 30;
                        textBox_XON.Height = 25;
                        textBox_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_XON.VerticalAlignment = VerticalAlignment.Top;
                        textBox_XON.Margin = new System.Windows.Thickness(-40, -164, 0, 0);
                        textBlock_XON.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock_XON.VerticalAlignment = VerticalAlignment.Top;
                        textBlock_XON.Margin = new System.Windows.Thickness(-8, -162, 0, 0);
                        label_XON_Percent.HorizontalAlignment = HorizontalAlignment.Left;
                        label_XON_Percent.VerticalAlignment = VerticalAlignment.Top;
                        label_XON_Percent.Height = 25;
                        label_XON_Percent.Margin = new System.Windows.Thickness(28, -166, 0, 0);

                        label_XMax.SetValue(Grid.ColumnProperty, 0);
                        slider_XMax.SetValue(Grid.ColumnProperty, 1);
                        textBox_XMax.SetValue(Grid.ColumnProperty, 2);
                        textBlock_XMax.SetValue(Grid.ColumnProperty, 2);
                        label_XMaxUnit.SetValue(Grid.ColumnProperty, 2);

                        // The XMax row sits 20 pixels below XON at the caption (-180 against -200)
                        // and 4 below at the slider (-160 against -164), using the same horizontal
                        // scheme of 18, -40, -8 and 28.
                        label_XMax.Margin = new System.Windows.Thickness(0, -180, 0, 140);
                        label_XMax.Height = 28;
                        slider_XMax.Width = 130;
                        slider_XMax.Height = 30;
                        slider_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        slider_XMax.VerticalAlignment = VerticalAlignment.Top;
                        slider_XMax.Margin = new System.Windows.Thickness(18, -160, 0, 100);
                        textBox_XMax.Width = 30;
                        textBox_XMax.Height = 25;
                        textBox_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        textBox_XMax.VerticalAlignment = VerticalAlignment.Top;
                        textBox_XMax.Margin = new System.Windows.Thickness(-40, -160, 0, 100);
                        textBlock_XMax.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock_XMax.VerticalAlignment = VerticalAlignment.Top;
                        textBlock_XMax.Margin = new System.Windows.Thickness(-8, -158, 0, 100);
                        label_XMaxUnit.HorizontalAlignment = HorizontalAlignment.Left;
                        label_XMaxUnit.VerticalAlignment = VerticalAlignment.Top;
                        label_XMaxUnit.Height = 25;
                        label_XMaxUnit.Margin = new System.Windows.Thickness(28, -162, 0, 100);
                        #endregion 三、人机交互界面

                        #region 四、人机交互界面--删除&&编辑

                        // The phase container gets a zero margin and moves to column 1, but its
                        // row isn't changed here. Each button is 80 wide, 2 less than in chiptype
                        // 0.
                        label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
                        label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
                        uniform_Cmp0Phy.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
                        radioBtn_Cmp0Phy0.Width = 80;
                        radioBtn_Cmp0Phy1.Width = 80;
                        radioBtn_Cmp0Phy2.Width = 80;
                        radioBtn_Cmp0Phy3.Width = 80;

                        label_DirInv.SetValue(Grid.RowProperty, 11);
                        uniform_DirInv.SetValue(Grid.RowProperty, 11);
                        // Unlike chiptype 0, which hides it, the direction-enable pair is kept and
                        // placed in row 11, columns 2 and 3. It shares that row with the
                        // direction-invert pair in columns 0 and 1.
                        label_DirEn0.SetValue(Grid.RowProperty, 11);
                        label_DirEn0.SetValue(Grid.ColumnProperty, 2);
                        uniform_DirEn0.SetValue(Grid.RowProperty, 11);
                        uniform_DirEn0.SetValue(Grid.ColumnProperty, 3);

                        // The same row assignments as in chiptype 0, rows 12 to 15, are repeated,
                        // so both branches end with these settings in matching rows.
                        label_LimitSel.SetValue(Grid.RowProperty, 12);
                        slider_LimitSel.SetValue(Grid.RowProperty, 12);
                        textBlock_LimitSel.SetValue(Grid.RowProperty, 12);

                        label_UdcUqEn.SetValue(Grid.RowProperty, 13);
                        uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);

                        label_LowSpdSel.SetValue(Grid.RowProperty, 14);
                        cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);
                        label_ChargeSel.SetValue(Grid.RowProperty, 14);
                        com_ChargeSel.SetValue(Grid.RowProperty, 14);

                        label_ThecompMd.SetValue(Grid.RowProperty, 15);
                        uniform_ThecompMd.SetValue(Grid.RowProperty, 15);
                        #endregion 四、人机交互界面--删除&&编辑

                        #region 五、人机交互界面--新界面设计
                        // Carrier option 2 is disabled and hidden. Because Hidden keeps its space,
                        // the next button is moved instead.
                        radioBtn_CarrierSel2.IsEnabled = false;
                        radioBtn_CarrierSel2.Visibility = Visibility.Hidden;//
                        // Option 3 goes to column 2 with a left margin of -75, which pulls it
                        // about 75 pixels left, roughly into the spot hidden option 2 leaves.
                        radioBtn_CarrierSel3.SetValue(Grid.ColumnProperty, 2);
                        radioBtn_CarrierSel3.Margin = new System.Windows.Thickness(-75, 0, 0, 0);
                        #endregion 五、人机交互界面--新界面设计

                        // SensorlessCommon runs last here, after FT8161NAndFS9336Common and all
                        // the layout changes. Any property it sets has the final say for this chip
                        // type.
                        SensorlessCommon();
                    }
                    // When CircuitType isn't 0, the block above is skipped and neither helper is
                    // called.
                    break;

            }


            #endregion FT8161&9336 CPD
        }
        #endregion
    }
}
