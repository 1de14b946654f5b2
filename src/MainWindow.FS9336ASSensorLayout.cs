/*
 * Puts the shared MainWindow controls into one fixed chip layout by editing their properties in
 * place. It hides and disables options this layout does not offer, pins each of them to a default,
 * and drops a few entries from combo boxes. It then moves the limit, protection and compare
 * controls to new Grid rows and columns, and shifts the close-loop speed and XON/XMax fields with
 * margins. Finally it reveals the speed-control group and the RSD/FG group. The method returns
 * nothing and restores nothing; every change stays on the window's controls until other code sets
 * them again.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs from top to bottom with no branches, so every call applies the same settings. Later
        /// blocks rely on earlier ones: for example, LockEmf is hidden first and only moved to row
        /// 4 further down, and its hidden state carries over. WPF controls have thread affinity, so
        /// this must run on the window's UI thread. Each FindResource call throws if its key is not
        /// in scope, so those resource keys must exist before the method is called.
        /// </summary>
        private void FS9336AS_SensorCommom()
        {
            // Hall, Sensorless Mode, Rsd and Sensorless VDSK Delete these options.
            comboBox_HallMode.Items.Remove(FindResource("Cfg_HallMode3"));

            // Hall  Initial Position Align
            label121.IsEnabled = false;
            // Visibility.Hidden keeps the element's layout slot, unlike Collapsed. The surrounding
            // rows and columns therefore keep their size and the visible controls do not shift.
            label121.Visibility = Visibility.Hidden;
            // The Dis button is checked before the pair is disabled and hidden. The hidden setting
            // then keeps a defined value that the user can no longer change.
            radioBtn_HallForMdDis.IsChecked = true;
            radioBtn_HallForMdDis.IsEnabled = false;
            radioBtn_HallForMdDis.Visibility = Visibility.Hidden;
            radioBtn_HallForMDEn.IsEnabled = false;
            radioBtn_HallForMDEn.Visibility = Visibility.Hidden;

            // Windmill Align
            label_SMPMode.IsEnabled = false;
            // The label and combo box are disabled but not hidden. The combo stays on screen,
            // greyed out and showing its first entry.
            comboBox_SMPMode.SelectedIndex = 0;
            comboBox_SMPMode.IsEnabled = false;

            // Align Cfg
            groupBox_AligneCfg.Header = "";
            label49.IsEnabled = false;
            label49.Visibility = Visibility.Hidden;
            comboBox_RPDAlign.SelectedIndex = 0;
            comboBox_RPDAlign.IsEnabled = false;
            comboBox_RPDAlign.Visibility = Visibility.Hidden;
            label50.IsEnabled = false;
            label50.Visibility = Visibility.Hidden;
            // A WPF Slider coerces Value into its Minimum..Maximum range. If a slider's Minimum is
            // above 0, writing 0 leaves it at that Minimum, not at 0.
            slider_AlignDuty.Value = 0;
            slider_AlignDuty.IsEnabled = false;
            slider_AlignDuty.Visibility = Visibility.Hidden;
            textBlock_AlignDuty.IsEnabled = false;
            textBlock_AlignDuty.Visibility = Visibility.Hidden;
            label_AlignDutyUnit.Visibility = Visibility.Hidden;
            label51.IsEnabled = false;
            label51.Visibility = Visibility.Hidden;
            slider_AlignTime.Value = 0;
            slider_AlignTime.IsEnabled = false;
            slider_AlignTime.Visibility = Visibility.Hidden;
            textBlock_AlignTime.IsEnabled = false;
            textBlock_AlignTime.Visibility = Visibility.Hidden;
            label_AlignTimeUnit.Visibility = Visibility.Hidden;
            label52.IsEnabled = false;
            label52.Visibility = Visibility.Hidden;
            // Each RPD radio pair is handled the same way: the first button is checked, then both
            // are disabled and hidden. This fixes the choice at its first option.
            radioBtn_RPD10_6us.IsChecked = true;
            radioBtn_RPD10_6us.IsEnabled = false;
            radioBtn_RPD10_6us.Visibility = Visibility.Hidden;
            radioBtn_RPD10_4us.IsEnabled = false;
            radioBtn_RPD10_4us.Visibility = Visibility.Hidden;
            label53.IsEnabled = false;
            label53.Visibility = Visibility.Hidden;
            radioBtn_RPD11_2us.IsChecked = true;
            radioBtn_RPD11_2us.IsEnabled = false;
            radioBtn_RPD11_2us.Visibility = Visibility.Hidden;
            radioBtn_RPD11_4us.IsEnabled = false;
            radioBtn_RPD11_4us.Visibility = Visibility.Hidden;
            label54.IsEnabled = false;
            label54.Visibility = Visibility.Hidden;
            slider_RPD12.Value = 0;
            slider_RPD12.IsEnabled = false;
            slider_RPD12.Visibility = Visibility.Hidden;
            textBlock_RPD12.IsEnabled = false;
            textBlock_RPD12.Visibility = Visibility.Hidden;
            label56.IsEnabled = false;
            label56.Visibility = Visibility.Hidden;
            slider_RPD21.Value = 0;
            slider_RPD21.IsEnabled = false;
            slider_RPD21.Visibility = Visibility.Hidden;
            textBlock_RPD21.IsEnabled = false;
            textBlock_RPD21.Visibility = Visibility.Hidden;

            // Wind Rsd Cfg
            comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode2"));
            comboBox_RSDMode.Items.Remove(FindResource("Cfg_WindRSDMode3"));

            label_RSD230.IsEnabled = false;
            label_RSD230.Visibility = Visibility.Hidden;
            // The L threshold is checked and both threshold buttons are hidden. The RSD threshold
            // is therefore fixed at its L choice.
            radioBtn_ThresholdL.IsChecked = true;
            radioBtn_ThresholdL.IsEnabled = false;
            radioBtn_ThresholdL.Visibility = Visibility.Hidden;
            radioBtn_ThresholdH.IsEnabled = false;
            radioBtn_ThresholdH.Visibility = Visibility.Hidden;

            label_RSD31.IsEnabled = false;
            label_RSD31.Visibility = Visibility.Hidden;
            // The ISD mode-2 time slider is set to 0, which is subject to the same range coercion
            // as the align sliders, before it is hidden.
            slider_IsdMd2Time.Value = 0;
            slider_IsdMd2Time.IsEnabled = false;
            slider_IsdMd2Time.Visibility = Visibility.Hidden;
            textBlock_IsdMd2Time.IsEnabled = false;
            textBlock_IsdMd2Time.Visibility = Visibility.Hidden;

            label_hadu.IsEnabled = false;
            label_hadu.Visibility = Visibility.Hidden;
            // Unlike the sliders, these text boxes are only disabled and hidden, never cleared.
            // Whatever text they already held stays in place.
            textBox_HaDu.IsEnabled = false;
            textBox_HaDu.Visibility = Visibility.Hidden;

            label_hati.IsEnabled = false;
            label_hati.Visibility = Visibility.Hidden;
            textBox_HaTi.IsEnabled = false;
            textBox_HaTi.Visibility = Visibility.Hidden;

            label_HallAlignSpeed.IsEnabled = false;
            label_HallAlignSpeed.Visibility = Visibility.Hidden;
            textBox_HallAlignSpeed.IsEnabled = false;
            textBox_HallAlignSpeed.Visibility = Visibility.Hidden;

            label_RsdFltSel.IsEnabled = false;
            label_RsdFltSel.Visibility = Visibility.Hidden;
            // The radio button inside the group is checked, and then the whole uniform container
            // is disabled and hidden. In WPF, IsEnabled and Visibility on a parent carry over to
            // its children, so every button in it becomes unusable.
            radioBtn_IsdFltSel0.IsChecked = true;
            uniform_RsdFltSel.IsEnabled = false;
            uniform_RsdFltSel.Visibility = Visibility.Hidden;
            label_RvsAlignEn.IsEnabled = false;
            label_RvsAlignEn.Visibility = Visibility.Hidden;
            radioBtn_RvsAlignEn0.IsChecked = true;
            uniform_RvsAlignEn.IsEnabled = false;
            uniform_RvsAlignEn.Visibility = Visibility.Hidden;

            //Sensorless FG Rd Mode. Adaptive Mode
            comboBox_FgRdMd.Items.Remove(FindResource("Cfg_OtherFgRdMd3"));

            label_RSDPU.IsEnabled = false;
            label_RSDPU.Visibility = Visibility.Hidden;
            radioBtn_RdsPu0.IsChecked = true;
            uniform_RSDPU.IsEnabled = false;
            uniform_RSDPU.Visibility = Visibility.Hidden;
            label_RdRev.IsEnabled = false;
            label_RdRev.Visibility = Visibility.Hidden;
            radioBtn_LowSpdEn0.IsChecked = true;
            uniform_RdRev.IsEnabled = false;
            uniform_RdRev.Visibility = Visibility.Hidden;
            label_FgMod.IsEnabled = false;
            label_FgMod.Visibility = Visibility.Hidden;
            radioBtn_FgMod0.IsChecked = true;
            uniform_FgMod.IsEnabled = false;
            uniform_FgMod.Visibility = Visibility.Hidden;

            // ADC Vref
            label_ADCVRef.IsEnabled = false;
            label_ADCVRef.Visibility = Visibility.Hidden;
            // The 45V button is checked, and all four reference buttons are then disabled and
            // hidden. This fixes the ADC reference at that choice.
            radioBtn_45V.IsChecked = true;
            radioBtn_45V.IsEnabled = false;
            radioBtn_45V.Visibility = Visibility.Hidden;
            radioBtn_50V.IsEnabled = false;
            radioBtn_50V.Visibility = Visibility.Hidden;
            radioBtn_30V.IsEnabled = false;
            radioBtn_30V.Visibility = Visibility.Hidden;
            radioBtn_40V.IsEnabled = false;
            radioBtn_40V.Visibility = Visibility.Hidden;

            // Pwm On/Off
            label_PwmOffDis.IsEnabled = false;
            // The row change applies even while the label is hidden, because Hidden elements still
            // take part in Grid layout.
            label_PwmOffDis.SetValue(Grid.RowProperty, 0);
            label_PwmOffDis.Visibility = Visibility.Hidden;
            radioBtn_PwmOffDis.IsChecked = true;
            radioBtn_PwmOffDis.IsEnabled = false;
            radioBtn_PwmOffDis.Visibility = Visibility.Hidden;
            radioBtn_PwmOffEn.IsEnabled = false;
            radioBtn_PwmOffEn.Visibility = Visibility.Hidden;
            radioBtn_PwmOffEn.Background = Brushes.Blue;

            // Pwm Rev
            label_PwmRev.IsEnabled = false;
            label_PwmRev.Visibility = Visibility.Hidden;
            radioBtn_PwmRevDis.IsChecked = true;
            radioBtn_PwmRevDis.IsEnabled = false;
            radioBtn_PwmRevDis.Visibility = Visibility.Hidden;
            radioBtn_PwmRevEn.IsEnabled = false;
            radioBtn_PwmRevEn.Visibility = Visibility.Hidden;

            // Pwm Filter Enable
            label_PwmFltEn.IsEnabled = false;
            label_PwmFltEn.Visibility = Visibility.Hidden;
            radioBtn_PwmFltEn0.IsChecked = true;
            radioBtn_PwmFltEn0.IsEnabled = false;
            radioBtn_PwmFltEn0.Visibility = Visibility.Hidden;
            radioBtn_PwmFltEn1.IsEnabled = false;
            radioBtn_PwmFltEn1.Visibility = Visibility.Hidden;
            // The PWM filter label and both of its buttons move to row 1 together, so the set
            // stays on a single line.
            label_PwmFltEn.SetValue(Grid.RowProperty, 1);
            radioBtn_PwmFltEn0.SetValue(Grid.RowProperty, 1);
            radioBtn_PwmFltEn1.SetValue(Grid.RowProperty, 1);

            // Fg Pwm Curve Mod
            label_CurveEn.IsEnabled = false;
            label_CurveEn.Visibility = Visibility.Hidden;
            // The curve controls also go to row 1, the same row number given to the PWM filter
            // controls above. Their columns are left as they were.
            label_CurveEn.SetValue(Grid.RowProperty, 1);
            radioBtn_CurveSpdDis.IsChecked = true;
            radioBtn_CurveSpdDis.IsEnabled = false;
            radioBtn_CurveSpdDis.Visibility = Visibility.Hidden;
            radioBtn_CurveSpdEn.IsEnabled = false;
            radioBtn_CurveSpdEn.Visibility = Visibility.Hidden;
            radioBtn_CurveSpdDis.SetValue(Grid.RowProperty, 1);
            radioBtn_CurveSpdEn.SetValue(Grid.RowProperty, 1);

            // VP+VPF Mode. Hidden
            label_PwmX98.IsEnabled = false;
            label_PwmX98.Visibility = Visibility.Hidden;
            radioBtn_PwmX98Dis.IsChecked = true;
            radioBtn_PwmX98Dis.IsEnabled = false;
            radioBtn_PwmX98Dis.Visibility = Visibility.Hidden;
            radioBtn_PwmX98En.IsEnabled = false;
            radioBtn_PwmX98En.Visibility = Visibility.Hidden;

            // XON0
            label_XON0.IsEnabled = false;
            label_XON0.Visibility = Visibility.Hidden;
            // XON0 is set to 0 and hidden along with its text box, text block and percent label.
            // The text box's content is left unchanged.
            slider_XON0.Value = 0;
            slider_XON0.IsEnabled = false;
            slider_XON0.Visibility = Visibility.Hidden;
            textBox_XON0.IsEnabled = false;
            textBox_XON0.Visibility = Visibility.Hidden;
            textBlock_XON0.IsEnabled = false;
            textBlock_XON0.Visibility = Visibility.Hidden;
            label_XON0_Percent.Visibility = Visibility.Hidden;

            // Lock
            label_Lock1.IsEnabled = false;
            label_Lock1.Visibility = Visibility.Hidden;
            // Both lock switches are pinned to Dis in the same way as the other radio pairs.
            radioBtn_Lock1Dis.IsChecked = true;
            radioBtn_Lock1Dis.IsEnabled = false;
            radioBtn_Lock1Dis.Visibility = Visibility.Hidden;
            radioBtn_Lock1En.IsEnabled = false;
            radioBtn_Lock1En.Visibility = Visibility.Hidden;
            label_Lock2.IsEnabled = false;
            label_Lock2.Visibility = Visibility.Hidden;
            radioBtn_Lock2Dis.IsChecked = true;
            radioBtn_Lock2Dis.IsEnabled = false;
            radioBtn_Lock2Dis.Visibility = Visibility.Hidden;
            radioBtn_Lock2En.IsEnabled = false;
            radioBtn_Lock2En.Visibility = Visibility.Hidden;

            // Lock Emf seletor
            label_EtcEn.IsEnabled = false;
            label_EtcEn.Visibility = Visibility.Hidden;
            radioBtn_EtcEn0.IsChecked = true;
            radioBtn_EtcEn0.IsEnabled = false;
            radioBtn_EtcEn0.Visibility = Visibility.Hidden;
            radioBtn_EtcEn1.IsEnabled = false;
            radioBtn_EtcEn1.Visibility = Visibility.Hidden;

            // Lock Max speed
            label_LockMaxSpeed.IsEnabled = false;
            label_LockMaxSpeed.Visibility = Visibility.Hidden;
            // A fixed string is written into the hidden lock max-speed box. It is not parsed or
            // checked here; whatever reads the box sees this text.
            textBox_LockMaxSpeed.Text = "34000";
            textBox_LockMaxSpeed.IsEnabled = false;
            textBox_LockMaxSpeed.Visibility = Visibility.Hidden;

            // Lock Emf
            LockEmf.IsEnabled = false;
            LockEmf.Visibility = Visibility.Hidden;
            // LockEmf is set to 2 rather than 0. The same range coercion applies before the slider
            // is hidden.
            slider_LockEmf.Value = 2;
            slider_LockEmf.IsEnabled = false;
            slider_LockEmf.Visibility = Visibility.Hidden;
            TextBox_LockEmf.IsEnabled = false;
            TextBox_LockEmf.Visibility = Visibility.Hidden;

            // Amp single mode enable
            label_AmpSingle.IsEnabled = false;
            label_AmpSingle.Visibility = Visibility.Hidden;
            radioBtn_AmpSingle0.IsChecked = true;
            radioBtn_AmpSingle0.IsEnabled = false;
            radioBtn_AmpSingle0.Visibility = Visibility.Hidden;
            radioBtn_AmpSingle1.IsEnabled = false;
            radioBtn_AmpSingle1.Visibility = Visibility.Hidden;

            // Amp gain select
            label_AmpFs.IsEnabled = false;
            label_AmpFs.Visibility = Visibility.Hidden;
            radioBtn_AmpFs0.IsChecked = true;
            radioBtn_AmpFs0.IsEnabled = false;
            radioBtn_AmpFs0.Visibility = Visibility.Hidden;
            radioBtn_AmpFs1.IsEnabled = false;
            radioBtn_AmpFs1.Visibility = Visibility.Hidden;

            // Itrip source select
            label_ItripSrc.IsEnabled = false;
            label_ItripSrc.Visibility = Visibility.Hidden;
            // The Itrip and Irip buttons are only hidden, not unchecked or disabled, so they keep
            // whatever checked state they already had.
            radioBtn_ItripSrc0.Visibility = Visibility.Hidden;
            radioBtn_ItripSrc1.Visibility = Visibility.Hidden;

            // Irip re-sampling phase
            label_IripRe.IsEnabled = false;
            label_IripRe.Visibility = Visibility.Hidden;
            radioBtn_IripRe0.Visibility = Visibility.Hidden;
            radioBtn_IripRe1.Visibility = Visibility.Hidden;

            // Limit
            label_LimitMod.Visibility = Visibility.Visible;
            uniform_LimitMod.Visibility = Visibility.Visible;

            label_LcpDa.Visibility = Visibility.Visible;
            label_LcpDa.IsEnabled = true;
            slider_LcpDa.IsEnabled = true;
            slider_LcpDa.Visibility = Visibility.Visible;
            textBox_LcpDa.IsEnabled = true;
            textBox_LcpDa.Visibility = Visibility.Visible;
            label_LcpDaCalcul.IsEnabled = true;
            label_LcpDaCalcul.Visibility = Visibility.Visible;

            // label120 and comboBox_HallFgMd move side by side into columns 3 and 4 of row 0. The
            // combo box gets a 49-unit right margin that narrows the space it fills.
            label120.SetValue(Grid.RowProperty, 0);
            label120.SetValue(Grid.ColumnProperty, 3);
            label120.Margin = new Thickness(0, 3, 1, 3);
            comboBox_HallFgMd.SetValue(Grid.RowProperty, 0);
            comboBox_HallFgMd.SetValue(Grid.ColumnProperty, 4);
            comboBox_HallFgMd.Margin = new Thickness(5, 3, 49, 6);

            // ColumnSpan is reset to 1, which confines the label to column 0 so the brake combo
            // box can take column 1 of the same row.
            label_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
            label_RsdBrakeEn.SetValue(Grid.ColumnProperty, 0);
            label_RsdBrakeEn.SetValue(Grid.ColumnSpanProperty, 1);
            label_RsdBrakeEn.Margin = new Thickness(0);
            label_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;
            comboBox_RsdBrakeEn.SetValue(Grid.RowProperty, 1);
            comboBox_RsdBrakeEn.SetValue(Grid.ColumnProperty, 1);
            comboBox_RsdBrakeEn.Margin = new Thickness(0);
            comboBox_RsdBrakeEn.HorizontalAlignment = HorizontalAlignment.Left;

            // The static-speed label, slider and text block move to row 2 together, keeping them
            // on one line.
            label82.SetValue(Grid.RowProperty, 2);
            slider_StaticSpeed.SetValue(Grid.RowProperty, 2);
            textBlock_StaticSpeed.SetValue(Grid.RowProperty, 2);

            // The LockEmf row is hidden but still placed at row 4, where its hidden slot holds
            // space.
            LockEmf.SetValue(Grid.RowProperty, 4);
            slider_LockEmf.SetValue(Grid.RowProperty, 4);
            TextBox_LockEmf.SetValue(Grid.RowProperty, 4);

            // The FG pull-up label goes to column 0, and its buttons span columns 1 and 2. This
            // gives the buttons two columns of width.
            label_FgPu.SetValue(Grid.ColumnProperty, 0);
            uniform_FgPu.SetValue(Grid.ColumnProperty, 1);
            uniform_FgPu.SetValue(Grid.ColumnSpanProperty, 2);

            // Enable Limit in 9336 is controlled by Fg mask
            label_LimitEn.IsEnabled = true;
            label_LimitEn.Visibility = Visibility.Visible;
            com_LimitEn.IsEnabled = true;
            com_LimitEn.Visibility = Visibility.Visible;
            // com_LimitEn is fixed at 80 wide and left-aligned, so it does not stretch across
            // column 1.
            com_LimitEn.Width = 80;
            label_LimitEn.SetValue(Grid.RowProperty, 3);
            label_LimitEn.SetValue(Grid.ColumnProperty, 0);
            com_LimitEn.SetValue(Grid.RowProperty, 3);
            com_LimitEn.SetValue(Grid.ColumnProperty, 1);
            com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;

            // From here the limit and protection controls are restacked one setting per row. Limit
            // enable is row 3, limit mode 4, ITrip 5, LCP DA 6, LCP select 7, OCP rows 8 to 11,
            // OVP/UVP rows 12 to 14, OTP rows 15 and 16, and LTP rows 17 and 18.
            label_LimitMod.SetValue(Grid.RowProperty, 4);
            uniform_LimitMod.SetValue(Grid.RowProperty, 4);
            label_LimitITrip.SetValue(Grid.RowProperty, 5);
            slider_LimitITrip.SetValue(Grid.RowProperty, 5);
            textBox_LimitITrip.SetValue(Grid.RowProperty, 5);
            label_LimitITripCalcul.SetValue(Grid.RowProperty, 5);
            label_LcpDa.SetValue(Grid.RowProperty, 6);
            slider_LcpDa.SetValue(Grid.RowProperty, 6);
            textBox_LcpDa.SetValue(Grid.RowProperty, 6);
            label_LcpDaCalcul.SetValue(Grid.RowProperty, 6);

            // The label and combo box go to columns 0 and 1. The combo box's zero margin aligns it
            // with the other column-1 controls of this stack.
            label_LcpSel.SetValue(Grid.RowProperty, 7);
            label_LcpSel.SetValue(Grid.ColumnProperty, 0);
            comboBox_LcpSel.SetValue(Grid.RowProperty, 7);
            comboBox_LcpSel.SetValue(Grid.ColumnProperty, 1);
            comboBox_LcpSel.Margin = new Thickness(0);

            // The four OCP settings take consecutive rows 8 to 11. The voltage text block shares
            // row 9 with the DA text box.
            label_OcpDis.SetValue(Grid.RowProperty, 8);
            uniform_OcpDis.SetValue(Grid.RowProperty, 8);
            label_OcpDa.SetValue(Grid.RowProperty, 9);
            textBox_OcpDa.SetValue(Grid.RowProperty, 9);
            textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 9);
            label_OcpMod.SetValue(Grid.RowProperty, 10);
            uniform_OcpMod.SetValue(Grid.RowProperty, 10);
            label_OcpSel.SetValue(Grid.RowProperty, 11);
            uniform_OcpSel.SetValue(Grid.RowProperty, 11);

            // The OVP and UVP sliders each move with their text box and unit label, so every
            // threshold stays on one row.
            label_OuvpThr.SetValue(Grid.RowProperty, 12);
            uniform_OuvpThr.SetValue(Grid.RowProperty, 12);
            label_OvpThr.SetValue(Grid.RowProperty, 13);
            slider_OvpThr.SetValue(Grid.RowProperty, 13);
            textBox_OvpThr.SetValue(Grid.RowProperty, 13);
            label_OvpThrUnit.SetValue(Grid.RowProperty, 13);
            label_UvpThr.SetValue(Grid.RowProperty, 14);
            slider_UvpThr.SetValue(Grid.RowProperty, 14);
            textBox_UvpThr.SetValue(Grid.RowProperty, 14);
            label_UvpThrUnit.SetValue(Grid.RowProperty, 14);

            // OTP adjust is pinned to columns 0 and 1 with a zero margin, the same as the LCP
            // select combo box.
            label_OtpDis.SetValue(Grid.RowProperty, 15);
            uniform_OtpDis.SetValue(Grid.RowProperty, 15);
            label_OtpAdj.SetValue(Grid.RowProperty, 16);
            label_OtpAdj.SetValue(Grid.ColumnProperty, 0);
            comboBox_OtpAdj.SetValue(Grid.RowProperty, 16);
            comboBox_OtpAdj.SetValue(Grid.ColumnProperty, 1);
            comboBox_OtpAdj.Margin = new Thickness(0);

            // Only the row is set for the LTP select pair. Its columns are kept as they were.
            label_LtpSel.SetValue(Grid.RowProperty, 17);
            comboBox_LtpSel.SetValue(Grid.RowProperty, 17);

            label_LtpAdj.SetValue(Grid.RowProperty, 18);
            label_LtpAdj.SetValue(Grid.ColumnProperty, 0);
            comboBox_LtpAdj.SetValue(Grid.RowProperty, 18);
            comboBox_LtpAdj.SetValue(Grid.ColumnProperty, 1);
            comboBox_LtpAdj.HorizontalAlignment = HorizontalAlignment.Left;
            comboBox_LtpAdj.Margin = new Thickness(0);

            // Rows here count within each control's own parent Grid. Row numbers 10 to 15 are
            // reused from the protection stack; two controls given one row in the same Grid share
            // a cell.
            label_Cmp0Phy.SetValue(Grid.RowProperty, 10);
            label_Cmp0Phy.SetValue(Grid.ColumnProperty, 0);
            uniform_Cmp0Phy.Margin = new Thickness(0);
            uniform_Cmp0Phy.SetValue(Grid.ColumnProperty, 1);
            // All four compare-phase buttons get an equal width of 80, so the row spans 320 units
            // no matter how long each caption is.
            radioBtn_Cmp0Phy0.Width = 80;
            radioBtn_Cmp0Phy1.Width = 80;
            radioBtn_Cmp0Phy2.Width = 80;
            radioBtn_Cmp0Phy3.Width = 80;

            // DirInv stays in its existing columns, while DirEn0 takes columns 2 and 3. Both pairs
            // then sit side by side on row 11.
            label_DirInv.SetValue(Grid.RowProperty, 11);
            uniform_DirInv.SetValue(Grid.RowProperty, 11);
            label_DirEn0.SetValue(Grid.RowProperty, 11);
            label_DirEn0.SetValue(Grid.ColumnProperty, 2);
            uniform_DirEn0.SetValue(Grid.RowProperty, 11);
            uniform_DirEn0.SetValue(Grid.ColumnProperty, 3);
            label_LimitSel.SetValue(Grid.RowProperty, 12);
            slider_LimitSel.SetValue(Grid.RowProperty, 12);
            textBlock_LimitSel.SetValue(Grid.RowProperty, 12);
            label_UdcUqEn.SetValue(Grid.RowProperty, 13);
            uniform_UdcUqEn.SetValue(Grid.RowProperty, 13);
            // The low-speed and charge-select pairs both get row 14. Only their row is set here,
            // so their columns decide whether they overlap.
            label_LowSpdSel.SetValue(Grid.RowProperty, 14);
            cmb_LowSpdSel.SetValue(Grid.RowProperty, 14);
            label_ChargeSel.SetValue(Grid.RowProperty, 14);
            com_ChargeSel.SetValue(Grid.RowProperty, 14);

            label_ThecompMd.SetValue(Grid.RowProperty, 15);
            uniform_ThecompMd.SetValue(Grid.RowProperty, 15);

            // OCP mode buttons 1 and 2 and carrier button 2 are disabled and hidden. Their hidden
            // slots still hold space.
            radioBtn_OcpMod2.IsEnabled = false;
            radioBtn_OcpMod2.Visibility = Visibility.Hidden;
            radioBtn_CarrierSel2.IsEnabled = false;
            radioBtn_CarrierSel2.Visibility = Visibility.Hidden;
            // CarrierSel3 moves into column 2, and its -75 left margin pulls it 75 units left of
            // that column's edge.
            radioBtn_CarrierSel3.SetValue(Grid.ColumnProperty, 2);
            radioBtn_CarrierSel3.Margin = new Thickness(-75, 0, 0, 0);
            radioBtn_OcpMod1.IsEnabled = false;
            radioBtn_OcpMod1.Visibility = Visibility.Hidden;

            #region Close Loop control
            // Layout for Qsplit-6202 */
            // Speed Limit
            label_LimitSpeed.SetValue(Grid.RowProperty, 0);
            label_LimitSpeed.Margin = new Thickness(0, 2, 0, 0);

            textBox_LimitSpeed.SetValue(Grid.RowProperty, 0);
            textBox_LimitSpeed.Width = 60;
            textBox_LimitSpeed.Margin = new Thickness(-30, 2, 0, 0);

            // Min and Max speed.
            textBox_MinSpeed.Height = 25;
            textBox_MinSpeed.Width = 60;
            textBox_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            textBox_MinSpeed.VerticalAlignment = VerticalAlignment.Top;

            label_MinSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            label_MinSpeed.VerticalAlignment = VerticalAlignment.Top;
            label_MinSpeed.SetValue(Grid.ColumnProperty, 1);
            // Thickness is left, top, right, bottom. The label shifts 70 right and 308 up, and the
            // text box shifts 140 right and 306 up, which puts the box 70 units to the right of
            // the label on almost the same line.
            label_MinSpeed.Margin = new Thickness(70, -308, 0, 100);
            textBox_MinSpeed.Margin = new Thickness(140, -306, 0, 200);


            // Max speed uses the same 25×60 Left/Top sizing. Its label and box share a top offset
            // of -298, and the box is drawn 10 units left.
            textBox_MaxSpeed.Height = 25;
            textBox_MaxSpeed.Width = 60;
            textBox_MaxSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            textBox_MaxSpeed.VerticalAlignment = VerticalAlignment.Top;
            label_MaxSpeed.Margin = new Thickness(0, -298, 0, 300);
            textBox_MaxSpeed.Margin = new Thickness(-10, -298, 0, 200);

            // QSP-6202 control panel layout
            label_XON.SetValue(Grid.ColumnProperty, 0);
            slider_XON.SetValue(Grid.ColumnProperty, 1);
            textBox_XON.SetValue(Grid.ColumnProperty, 2);
            textBlock_XON.SetValue(Grid.ColumnProperty, 2);
            label_XON_Percent.SetValue(Grid.ColumnProperty, 2);
            // Every XON piece is pulled about 234 units up (232 to 236) so they line up on one
            // line. Within column 2, the left offsets -40, -8 and 28 place the box, the value and
            // the percent sign from left to right.
            label_XON.Margin = new Thickness(0, -234, 0, 230);
            slider_XON.Width = 155;
            slider_XON.Height = 30;
            slider_XON.HorizontalAlignment = HorizontalAlignment.Left;
            slider_XON.VerticalAlignment = VerticalAlignment.Bottom;
            slider_XON.Margin = new Thickness(-10, -234, 0, 230);
            textBox_XON.Width = 30;
            textBox_XON.HorizontalAlignment = HorizontalAlignment.Left;
            textBox_XON.VerticalAlignment = VerticalAlignment.Top;
            textBox_XON.Margin = new Thickness(-40, -234, 0, 0);
            textBlock_XON.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock_XON.VerticalAlignment = VerticalAlignment.Top;
            textBlock_XON.Margin = new Thickness(-8, -232, 0, 0);
            label_XON_Percent.HorizontalAlignment = HorizontalAlignment.Left;
            label_XON_Percent.VerticalAlignment = VerticalAlignment.Top;
            label_XON_Percent.Margin = new Thickness(28, -236, 0, 0);

            // XMax repeats the XON arrangement with top offsets near -230. It reuses the same -40,
            // -8 and 28 left offsets within column 2.
            label_XMax.SetValue(Grid.ColumnProperty, 0);
            slider_XMax.SetValue(Grid.ColumnProperty, 1);
            textBox_XMax.SetValue(Grid.ColumnProperty, 2);
            textBlock_XMax.SetValue(Grid.ColumnProperty, 2);
            label_XMaxUnit.SetValue(Grid.ColumnProperty, 2);
            label_XMax.Margin = new Thickness(0, -230, 0, 230);
            slider_XMax.Width = 155;
            slider_XMax.Height = 30;
            slider_XMax.HorizontalAlignment = HorizontalAlignment.Left;
            slider_XMax.VerticalAlignment = VerticalAlignment.Bottom;
            slider_XMax.Margin = new Thickness(-10, -230, 0, 230);
            textBox_XMax.Width = 30;
            textBox_XMax.HorizontalAlignment = HorizontalAlignment.Left;
            textBox_XMax.VerticalAlignment = VerticalAlignment.Top;
            textBox_XMax.Margin = new Thickness(-40, -230, 0, 0);
            textBlock_XMax.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock_XMax.VerticalAlignment = VerticalAlignment.Top;
            textBlock_XMax.Margin = new Thickness(-8, -228, 0, 0);
            label_XMaxUnit.HorizontalAlignment = HorizontalAlignment.Left;
            label_XMaxUnit.VerticalAlignment = VerticalAlignment.Top;
            label_XMaxUnit.Margin = new Thickness(28, -232, 0, 0);
            #endregion

            // A zero width removes tabItem2's header from the tab strip, but the tab item itself
            // is kept.
            tabItem2.Width = 0;
            // Three speed-control label/combo pairs are shown, enabled and given rows 0, 1 and 2.
            // This forms a three-line block inside groupBox_speedctrl.
            groupBox_speedctrl.Visibility = Visibility.Visible;
            label_SpdCtrlMode1.Visibility = Visibility.Visible;
            label_SpdCtrlMode1.IsEnabled = true;
            label_SpdCtrlMode1.SetValue(Grid.RowProperty, 0);
            comboBox_SpdCtrlMD1.Visibility = Visibility.Visible;
            comboBox_SpdCtrlMD1.IsEnabled = true;
            comboBox_SpdCtrlMD1.SetValue(Grid.RowProperty, 0);
            comboBox_SpdCtrlMD1.Margin = new Thickness(0, 5, 0, 0);

            label_StartClk1.Visibility = Visibility.Visible;
            label_StartClk1.IsEnabled = true;
            label_StartClk1.SetValue(Grid.RowProperty, 1);
            comboBox_StartClk1.Visibility = Visibility.Visible;
            comboBox_StartClk1.IsEnabled = true;
            comboBox_StartClk1.SetValue(Grid.RowProperty, 1);

            label_SpeedVSet1.Visibility = Visibility.Visible;
            label_SpeedVSet1.IsEnabled = true;
            label_SpeedVSet1.SetValue(Grid.RowProperty, 2);
            comboBox_SpeedVSet1.Visibility = Visibility.Visible;
            comboBox_SpeedVSet1.IsEnabled = true;
            comboBox_SpeedVSet1.SetValue(Grid.RowProperty, 2);


            // for 6501 curve RSD setting */
            groupBox_CurveCfg.Header = "RSD&FG";
            label_RSDMode1.Visibility = Visibility.Visible;
            comboBox_RSDMode1.Visibility = Visibility.Visible;
            label_RsdBrakeEn1.Visibility = Visibility.Visible;
            comboBox_RsdBrakeEn1.Visibility = Visibility.Visible;
            label82_1.Visibility = Visibility.Visible;
            slider_StaticSpeed1.Visibility = Visibility.Visible;
            textBlock_StaticSpeed1.Visibility = Visibility.Visible;
            label_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            slider_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            textBlock_ReverseBrakeSpeed1.Visibility = Visibility.Visible;
            label_ForwardStaSpeed1.Visibility = Visibility.Visible;
            uniform_ForwardStaSpeed1.Visibility = Visibility.Visible;

            // FG divider multiplier related. */
            label_FgDiv1.Visibility = Visibility.Visible;
            comboBox_FgDiv1.Visibility = Visibility.Visible;
            label_FgMul1.Visibility = Visibility.Visible;
            comboBox_FgMul1.Visibility = Visibility.Visible;
            label_FgRdMd1.Visibility = Visibility.Visible;
            comboBox_FgRdMd1.Visibility = Visibility.Visible;
            label_FgTimeSel1.Visibility = Visibility.Visible;
            uniform_FgTimeSel1.Visibility = Visibility.Visible;
            label_FgIdleSet1.Visibility = Visibility.Visible;
            uniform_FgIdleSet1.Visibility = Visibility.Visible;
            label_FgPu1.Visibility = Visibility.Visible;
            uniform_FgPu1.Visibility = Visibility.Visible;
            labelPwmOnOffhys1.Visibility = Visibility.Visible;
            uniform_PwmOnOffhys1.Visibility = Visibility.Visible;
            label_QuickSta1.Visibility = Visibility.Visible;
            uniform_QuickSta1.Visibility = Visibility.Visible;
            label_GliBlkEn1.Visibility = Visibility.Visible;
            uniform_GliBlkEn1.Visibility = Visibility.Visible;
        }
    }
}
