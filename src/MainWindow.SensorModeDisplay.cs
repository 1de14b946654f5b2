/*
 * Lays out the sensor-mode parameter panel of the main window for one of two chip types, changing
 * which controls are enabled or visible and which grid row each one sits in.
 * ParamDisplayInSensorMode is the entry point: chip type 1 gets its layout set inline and then
 * hands on to MainFixedEnteryPoint, and chip type 2 goes through FS9336AS_SensorCommom and then a
 * per-circuit tweak to the comparator-mode selector. Any other chip type changes only the tab
 * width.
 */
using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using System.Timers;

namespace TelviLix
{
	public partial class MainWindow : Window
	{
		/* FT8161 & FS9336AS Debugger AS Sensor Mode Func.
		 */
        private void ParamDisplayInSensorMode(byte chiptype, byte CircuitType)
        {
            // The tab width is set before the chip checks, so it applies to every chiptype value,
            // including ones neither branch handles.
            tabItem7.Width = 105;

            // The chip checks are two separate ifs rather than if/else, so a chiptype of 0 or 3
            // and up leaves every control below exactly as it was.
            if (chiptype == 1)
            {
                // Only the 45 V and 50 V options can be picked for this chip, and the 30 V and 40
                // V buttons are greyed out. Their visibility is not changed here.
                radioBtn_45V.IsEnabled = true;
                radioBtn_50V.IsEnabled = true;
                radioBtn_30V.IsEnabled = false;
                radioBtn_40V.IsEnabled = false;
                label_LimitMod.Visibility = Visibility.Visible;
                label_LimitMod.IsEnabled = true;
                uniform_LimitMod.Visibility = Visibility.Visible;
                /* 6 */
                label_LimitEn.IsEnabled = true;
                label_LimitEn.Visibility = Visibility.Visible;
                com_LimitEn.IsEnabled = true;
                com_LimitEn.Visibility = Visibility.Visible;
                // Row 6 is the only row where the column is set too, placing the label in column 0
                // and the combo box next to it in column 1.
                label_LimitEn.SetValue(Grid.RowProperty, 6);
                label_LimitEn.SetValue(Grid.ColumnProperty, 0);
                com_LimitEn.SetValue(Grid.RowProperty, 6);
                com_LimitEn.SetValue(Grid.ColumnProperty, 1);
                // The fixed width and left alignment stop the combo box from stretching across the
                // whole column.
                com_LimitEn.Width = 80;
                com_LimitEn.HorizontalAlignment = HorizontalAlignment.Left;

                /* 7 */
                label_LimitMod.SetValue(Grid.RowProperty, 7);
                uniform_LimitMod.SetValue(Grid.RowProperty, 7);
                /* 8 */
                label_LimitITrip.SetValue(Grid.RowProperty, 8);
                slider_LimitITrip.SetValue(Grid.RowProperty, 8);
                textBox_LimitITrip.SetValue(Grid.RowProperty, 8);
                label_LimitITripCalcul.SetValue(Grid.RowProperty, 8);
                /* 9 */
                label_LcpDa.SetValue(Grid.RowProperty, 9);
                slider_LcpDa.SetValue(Grid.RowProperty, 9);
                textBox_LcpDa.SetValue(Grid.RowProperty, 9);
                label_LcpDaCalcul.SetValue(Grid.RowProperty, 9);
                /* 10 */
                label_OcpDis.SetValue(Grid.RowProperty, 10);
                uniform_OcpDis.SetValue(Grid.RowProperty, 10);

                // This pair shares row 10 with the OcpDis pair. Only Grid.Row is set here, so any
                // overlap is avoided only by the columns already set on these controls.
                label_LcpSel.SetValue(Grid.RowProperty, 10);
                comboBox_LcpSel.SetValue(Grid.RowProperty, 10);
                /* 11 */
                label_OcpDa.SetValue(Grid.RowProperty, 11);
                textBox_OcpDa.SetValue(Grid.RowProperty, 11);
                textBlock_OcpDa_Voltage.SetValue(Grid.RowProperty, 11);
                /* 12 */
                label_OcpMod.SetValue(Grid.RowProperty, 12);
                uniform_OcpMod.SetValue(Grid.RowProperty, 12);
                /* 13 */
                label_OcpSel.SetValue(Grid.RowProperty, 13);
                uniform_OcpSel.SetValue(Grid.RowProperty, 13);
                /* 14 */
                label_OuvpThr.SetValue(Grid.RowProperty, 14);
                uniform_OuvpThr.SetValue(Grid.RowProperty, 14);
                /* 15 */
                label_OvpThr.SetValue(Grid.RowProperty, 15);
                slider_OvpThr.SetValue(Grid.RowProperty, 15);
                textBox_OvpThr.SetValue(Grid.RowProperty, 15);
                label_OvpThrUnit.SetValue(Grid.RowProperty, 15);
                /* 16 */
                label_UvpThr.SetValue(Grid.RowProperty, 16);
                slider_UvpThr.SetValue(Grid.RowProperty, 16);
                textBox_UvpThr.SetValue(Grid.RowProperty, 16);
                label_UvpThrUnit.SetValue(Grid.RowProperty, 16);
                /* 17 */
                label_OtpDis.SetValue(Grid.RowProperty, 17);
                uniform_OtpDis.SetValue(Grid.RowProperty, 17);
                // Row 17 holds two label/control pairs, and row 18 below does the same, again
                // relying on their existing columns.
                label_OtpAdj.SetValue(Grid.RowProperty, 17);
                comboBox_OtpAdj.SetValue(Grid.RowProperty, 17);
                /* 18 */
                label_LtpSel.SetValue(Grid.RowProperty, 18);
                comboBox_LtpSel.SetValue(Grid.RowProperty, 18);
                label_LtpAdj.SetValue(Grid.RowProperty, 18);
                comboBox_LtpAdj.SetValue(Grid.RowProperty, 18);
                // Both OCP mode radio buttons are hidden and disabled for this chip, but
                // uniform_OcpMod still occupies row 12.
                radioBtn_OcpMod1.IsEnabled = false;
                radioBtn_OcpMod1.Visibility = Visibility.Hidden;
                radioBtn_OcpMod2.IsEnabled = false;
                radioBtn_OcpMod2.Visibility = Visibility.Hidden;

                // Runs after every row and visibility change above, so it sees the finished chip-1
                // layout.
                MainFixedEnteryPoint();
            }
            /* ---- FS9336AS ---- */
            if (chiptype == 2)
            {
                // The shared setup runs before the switch, so the switch only adjusts the
                // comparator-mode selector on top of it.
                FS9336AS_SensorCommom();
                // A CircuitType other than 0 or 1 matches no case, so the selector keeps whatever
                // state the shared setup left it in.
                switch (CircuitType)
                {
                    case 0:
                        label_CmpModeSel.IsEnabled = false;
                        label_CmpModeSel.Visibility = Visibility.Hidden;
                        // The selection is made before the control is hidden, so a value is fixed
                        // even though the user can no longer change it.
                        comboBox_CmpModeSel.SelectedIndex = 0;
                        comboBox_CmpModeSel.IsEnabled = false;
                        comboBox_CmpModeSel.Visibility = Visibility.Hidden;
                        break;
                    case 1:
                        label_CmpModeSel.IsEnabled = false;
                        label_CmpModeSel.Visibility = Visibility.Hidden;
                        // Same as case 0, except the selector is fixed at index 8.
                        comboBox_CmpModeSel.SelectedIndex = 8;
                        comboBox_CmpModeSel.IsEnabled = false;
                        comboBox_CmpModeSel.Visibility = Visibility.Hidden;
                        break;
                }
            }
            /* ---- End ---- */
        }
    }
}
