#pragma warning disable 1591

namespace TelviLix {
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        private void CurveCommom()
        {
            groupBox_CurveCfg.Header = "";
            groupBox_ExtendCfg.SetValue(System.Windows.Controls.Grid.RowSpanProperty, 2);
            groupBox_Curve.SetValue(System.Windows.Controls.Grid.RowSpanProperty, 2);
        }
        private void SensorlessCommon()
        {
            groupBox_OtherConfig.Width = 0;
            groupBox_OtherConfig.IsEnabled = false;
            groupBox_OtherConfig.Visibility = System.Windows.Visibility.Hidden;
            groupBox_FGRD.Width = 829;
            groupBox_FGRD.SetValue(System.Windows.Controls.Grid.ColumnSpanProperty, 2);
            groupBox_CurveCfg.Header = "SpeedCtrl";
            label_FgIdleSet.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            label_FgIdleSet.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            label_FgIdleSet.Margin = new System.Windows.Thickness(110, 0, 0, 0);
            uniform_FgIdleSet.Width = 200;
            uniform_FgIdleSet.Margin = new System.Windows.Thickness(240, 0, 0, 0);
            label_RSDPU.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            label_RSDPU.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            label_RSDPU.Margin = new System.Windows.Thickness(110, 0, 0, 0);
            uniform_RSDPU.Width = 200;
            uniform_RSDPU.Margin = new System.Windows.Thickness(240, 0, 0, 0);
            label_RdRev.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            label_RdRev.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            label_RdRev.Margin = new System.Windows.Thickness(110, 0, 0, 0);
            uniform_RdRev.Width = 200;
            uniform_RdRev.Margin = new System.Windows.Thickness(240, 0, 0, 0);
            label_FgPu.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            label_FgPu.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            label_FgPu.Margin = new System.Windows.Thickness(110, 0, 0, 0);
            uniform_FgPu.Width = 200;
            uniform_FgPu.Margin = new System.Windows.Thickness(240, 0, 0, 0);
            label_FgTimeSel.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            label_FgTimeSel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            label_FgTimeSel.Margin = new System.Windows.Thickness(110, 0, 0, 0);
            uniform_FgTimeSel.Width = 200;
            uniform_FgTimeSel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            uniform_FgTimeSel.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            uniform_FgTimeSel.Margin = new System.Windows.Thickness(240, 0, 0, 0);
            label_SpdCtrlMode2.Visibility = System.Windows.Visibility.Visible;
            label_SpdCtrlMode2.IsEnabled = true;
            comboBox_SpdCtrlMD2.Visibility = System.Windows.Visibility.Visible;
            comboBox_SpdCtrlMD2.IsEnabled = true;
            label_StartClk2.Visibility = System.Windows.Visibility.Visible;
            label_StartClk2.IsEnabled = true;
            comboBox_StartClk2.Visibility = System.Windows.Visibility.Visible;
            comboBox_StartClk2.IsEnabled = true;
            label_SpeedVSet2.Visibility = System.Windows.Visibility.Visible;
            label_SpeedVSet2.IsEnabled = true;
            comboBox_SpeedVSet2.Visibility = System.Windows.Visibility.Visible;
            comboBox_SpeedVSet2.IsEnabled = true;
            labelPwmOnOffhys1.Visibility = System.Windows.Visibility.Visible;
            labelPwmOnOffhys1.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            labelPwmOnOffhys1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 2);
            labelPwmOnOffhys1.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            uniform_PwmOnOffhys1.Width = 150;
            uniform_PwmOnOffhys1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            uniform_PwmOnOffhys1.Visibility = System.Windows.Visibility.Visible;
            uniform_PwmOnOffhys1.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            uniform_PwmOnOffhys1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            uniform_PwmOnOffhys1.Margin = new System.Windows.Thickness(10, 0, 0, 0);
            label_QuickSta1.Visibility = System.Windows.Visibility.Visible;
            label_QuickSta1.SetValue(System.Windows.Controls.Grid.RowProperty, 1);
            label_QuickSta1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 2);
            label_QuickSta1.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            uniform_QuickSta1.Width = 150;
            uniform_QuickSta1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            uniform_QuickSta1.Visibility = System.Windows.Visibility.Visible;
            uniform_QuickSta1.SetValue(System.Windows.Controls.Grid.RowProperty, 1);
            uniform_QuickSta1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            uniform_QuickSta1.Margin = new System.Windows.Thickness(10, 0, 0, 0);
            label_GliBlkEn1.Visibility = System.Windows.Visibility.Visible;
            label_GliBlkEn1.SetValue(System.Windows.Controls.Grid.RowProperty, 2);
            label_GliBlkEn1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 2);
            label_GliBlkEn1.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            uniform_GliBlkEn1.Width = 150;
            uniform_GliBlkEn1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            uniform_GliBlkEn1.Visibility = System.Windows.Visibility.Visible;
            uniform_GliBlkEn1.SetValue(System.Windows.Controls.Grid.RowProperty, 2);
            uniform_GliBlkEn1.SetValue(System.Windows.Controls.Grid.ColumnProperty, 3);
            uniform_GliBlkEn1.Margin = new System.Windows.Thickness(10, 0, 0, 0);
        }
    }
}
#pragma warning restore 1591
