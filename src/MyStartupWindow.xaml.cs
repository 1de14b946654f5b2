/*
 * Lets the user pick a chip type, a sensor mode (sensor, sensorless or full) and a circuit type,
 * starting from the choices saved in FTClosedConfig.pfd. The constructor fills the chip list,
 * builds both circuit lists for the current chip, loads the saved choice and then applies which
 * controls are enabled. Changing the chip rebuilds both circuit lists, and the radio button
 * handlers record the mode. Confirming compares the result with the loaded values and sets
 * m_bReload if they differ and the user agrees. Callers read the outcome through the Get methods
 * after the dialog returns true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TelviLix
{
    /// <summary>
    /// MyStartupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MyStartupWindow : Window
    {
        public MyStartupWindow()
        {
            InitializeComponent();

            AddChipTypeItems();
            AddSensorCircuitTypeItems();
            AddSensorlessCircuitTypeItems();

            InitSensorModeAndCircuitType();
            radiobtnEnable();
        }

        #region 初始化。根据FTClosedConfig.pfd配置文件赋值
        /// <summary>
        /// Chip indexes 0, 1 and 2 map to resources ChipType0 to ChipType2, and every other method
        /// branches on this index; FindResource throws if a key is missing.
        /// </summary>
        private void AddChipTypeItems()
        {
            comboBox_ChipType.Items.Add((string)this.FindResource("ChipType0"));
            comboBox_ChipType.Items.Add((string)this.FindResource("ChipType1"));
            comboBox_ChipType.Items.Add((string)this.FindResource("ChipType2"));
            comboBox_ChipType.SelectedIndex = 0;
        }

        /// <summary>
        /// For chip 0 the sensor mode is unavailable, so sensorless is forced on. For any other
        /// chip all three modes are enabled, and each circuit combo is enabled only while its own
        /// radio button is checked; if no radio button is checked, the combos keep their current
        /// enabled state.
        /// </summary>
        private void radiobtnEnable()
        {
            if (comboBox_ChipType.SelectedIndex == 0) {
                radioButton_Sensor.IsEnabled = false;
                comboBox_Sensor_CircuitType.IsEnabled = false;
                radionButton_Full.IsEnabled = true;
                radioButton_Sensorless.IsEnabled = true;
                radioButton_Sensorless.IsChecked = true;
                comboBox_Sensorless_CircuitType.IsEnabled = true;
            } else if (comboBox_ChipType.SelectedIndex == 1) {
                radioButton_Sensor.IsEnabled = true;
                radioButton_Sensorless.IsEnabled = true;
                radionButton_Full.IsEnabled = true;

                if (radioButton_Sensor.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = true;
                    comboBox_Sensorless_CircuitType.IsEnabled = false;
                }
                if (radioButton_Sensorless.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = false;
                    comboBox_Sensorless_CircuitType.IsEnabled = true;
                }
                if (radionButton_Full.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = false;
                    comboBox_Sensorless_CircuitType.IsEnabled = false;
                }
            } else {
                radioButton_Sensor.IsEnabled = true;
                radioButton_Sensorless.IsEnabled = true;
                radionButton_Full.IsEnabled = true;

                if (radioButton_Sensor.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = true;
                    comboBox_Sensorless_CircuitType.IsEnabled = false;
                }
                if (radioButton_Sensorless.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = false;
                    comboBox_Sensorless_CircuitType.IsEnabled = true;
                }
                if (radionButton_Full.IsChecked == true) {
                    comboBox_Sensor_CircuitType.IsEnabled = false;
                    comboBox_Sensorless_CircuitType.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Number of sensor circuit resources used for chip 1, keys SensorCircuitType0 to
        /// SensorCircuitType6.
        /// </summary>
        private const byte SENSOR_CIRCUIT_TYPE_COUNT = 7;

        /// <summary>
        /// Exclusive upper bound of the sensorless resource keys; chip 1 uses keys 1 to 4, giving
        /// four entries.
        /// </summary>
        private const byte SENSORLESS_CIRCUIT_TYPE_COUNT = 5;

        /// <summary>
        /// Chip 1 gets all seven sensor circuits and chip 2 only keys 0 and 1; any other chip
        /// index, including 0, leaves the list empty.
        /// </summary>
        private void AddSensorCircuitTypeItems()
        {
            comboBox_Sensor_CircuitType.Items.Clear();

            if (comboBox_ChipType.SelectedIndex == 1) {
                for (int i = 0; i < SENSOR_CIRCUIT_TYPE_COUNT; i++) {
                    string str = "SensorCircuitType" + i.ToString();
                    comboBox_Sensor_CircuitType.Items.Add((string)this.FindResource(str));
                }
            }

            if (comboBox_ChipType.SelectedIndex == 2) {
                for (int i = 0; i < 2; i++) {
                    string str = "SensorCircuitType" + i.ToString();
                    comboBox_Sensor_CircuitType.Items.Add((string)this.FindResource(str));
                }
            }

            comboBox_Sensor_CircuitType.SelectedIndex = 0;
        }

        /// <summary>
        /// Chip 0 gets only key 0, and any chip other than 0 or 1 gets only key 1, each giving a
        /// single entry.
        /// </summary>
        private void AddSensorlessCircuitTypeItems()
        {
            comboBox_Sensorless_CircuitType.Items.Clear();

            if (comboBox_ChipType.SelectedIndex == 0) {
                comboBox_Sensorless_CircuitType.Items.Add((string)this.FindResource("SensorlessCircuitType0"));
            } else if (comboBox_ChipType.SelectedIndex == 1) {
                // The loop starts at 1, so the combo index is one less than the resource key; for
                // chip 1, index 2 shows SensorlessCircuitType3.
                for (int i = 1; i < SENSORLESS_CIRCUIT_TYPE_COUNT; i++) {
                    string str = "SensorlessCircuitType" + i.ToString();
                    comboBox_Sensorless_CircuitType.Items.Add((string)this.FindResource(str));
                }
            } else {
                comboBox_Sensorless_CircuitType.Items.Add((string)this.FindResource("SensorlessCircuitType1"));
            }

            comboBox_Sensorless_CircuitType.SelectedIndex = 0;
        }

        private void InitSensorModeAndCircuitType()
        {
            // The path is built from the application base directory, so the file is read from the
            // install folder rather than the current working directory.
            commonConfigSetting.LoadConfig(AppDomain.CurrentDomain.BaseDirectory + "UserConfigFile\\FTClosedConfig.pfd");

            byte chipType = commonConfigSetting.m_byChipType;
            short sensorMode = commonConfigSetting.m_i16SensorMode;
            byte circuitType = commonConfigSetting.m_byCircuitType;
            comboBox_ChipType.SelectedIndex = chipType;
            // Saved mode 1 selects sensor and 2 selects sensorless. Any other value, including 0,
            // selects full, and in that case the saved circuit index is not applied.
            if (sensorMode == 1) {
                radioButton_Sensor.IsChecked = true;
                comboBox_Sensor_CircuitType.SelectedIndex = circuitType;
            } else if (sensorMode == 2) {
                radioButton_Sensorless.IsChecked = true;
                comboBox_Sensorless_CircuitType.SelectedIndex = circuitType;
            } else {
                radionButton_Full.IsChecked = true;
            }
        }
        #endregion

        /// <summary>
        /// Holds the values loaded at startup; button_Confirm compares against these, and the file
        /// is not read again.
        /// </summary>
        private FileScriptParser commonConfigSetting = new FileScriptParser();

        /// <summary>
        /// The getters return the values recorded by the selection handlers and button_Confirm;
        /// before any of them run, they hold the field defaults.
        /// </summary>
        public byte GetChipType()
        {
            return m_byChipType;
        }

        public short GetSensorMode()
        {
            return m_i16SensorMode;
        }

        public byte GetCircuitType()
        {
            return m_byCircuitType;
        }

        public bool GetReloadFlag()
        {
            return m_bReload;
        }

        /// <summary>
        /// Mode codes are -1 until a radio handler runs, 0 for full, 1 for sensor and 2 for
        /// sensorless, the same codes compared with the saved m_i16SensorMode.
        /// </summary>
        private short m_i16SensorMode = -1;
        private byte m_byCircuitType = 0;
        private byte m_byChipType = 0;
        /// <summary>
        /// Becomes true only when the user accepts a choice that differs from the loaded one, and
        /// nothing here sets it back to false.
        /// </summary>
        private bool m_bReload = false;

        private void radioButton_Sensor_Checked(object sender, RoutedEventArgs e)
        {
            m_i16SensorMode = 1;
            comboBox_Sensor_CircuitType.IsEnabled = true;
            comboBox_Sensorless_CircuitType.IsEnabled = false;
        }

        private void radioButton_Sensorless_Checked(object sender, RoutedEventArgs e)
        {
            m_i16SensorMode = 2;
            comboBox_Sensor_CircuitType.IsEnabled = false;
            comboBox_Sensorless_CircuitType.IsEnabled = true;
        }

        private void radionButton_Full_Checked(object sender, RoutedEventArgs e)
        {
            // Full mode has no circuit choice, so the circuit type is reset to 0 here as well as
            // in button_Confirm.
            m_i16SensorMode = 0;
            m_byCircuitType = 0;
            comboBox_Sensor_CircuitType.IsEnabled = false;
            comboBox_Sensorless_CircuitType.IsEnabled = false;
        }

        /// <summary>
        /// Sets the tooltip to a description of the selected sensor circuit. Chip 0, an index of -1
        /// after a rebuild, or any index without a case leaves it empty.
        /// </summary>
        private void comboBox_Sensor_CircuitType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = comboBox_Sensor_CircuitType.SelectedIndex;

            string mystring = "";

            if (comboBox_ChipType.SelectedIndex == 1) {
                switch (index) {
                    case 0:
                        mystring = "3/2 HALL IC + SVPWM/单电阻FOC + ASpeed";
                        break;
                    case 1:
                        mystring = "3/2 HALL sensor + SVPWM/单电阻FOC + ASpeed";
                        break;
                    case 2:
                        mystring = "1 HALL IC/sensor + SVPWM/单电阻FOC + UV/UW + AS";
                        break;
                    case 3:
                        mystring = "2 HALL sensor + SVPWM/单电阻FOC + NTC + AS";
                        break;
                    case 4:
                        mystring = "3/2 HALL IC + 双电阻 FOC + AS";
                        break;
                    case 5:
                        mystring = "2 HALL sensor + 双电阻FOC + AS";
                        break;
                    case 6:
                        mystring = "3/2 HALL IC + 三电阻FOC + AS";
                        break;
                    default:
                        break;
                }
            }

            if (comboBox_ChipType.SelectedIndex == 2) {
                switch (index) {
                    case 0:
                        mystring = "3/2 HALL IC + SVPWM/单电阻FOC + ASpeed";
                        break;
                    case 1:
                        mystring = "3/2 HALL sensor + SVPWM/单电阻FOC + ASpeed";
                        break;
                    default:
                        break;
                }
            }

            comboBox_Sensor_CircuitType.ToolTip = mystring;
        }

        /// <summary>
        /// Chip 0 and chips other than 0 or 1 each have one fixed description; chip 1 uses indexes
        /// 0 to 3, matching resource keys 1 to 4.
        /// </summary>
        private void comboBox_Sensorless_CircuitType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = comboBox_Sensorless_CircuitType.SelectedIndex;

            string mystring = "";

            if (comboBox_ChipType.SelectedIndex == 0) {
                mystring = "单电阻FOC + UV + AS";
            } else if (comboBox_ChipType.SelectedIndex == 1) {
                switch (index) {
                    case 0:
                        mystring = "单电阻FOC + UVW + AS";
                        break;
                    case 1:
                        mystring = "单电阻FOC + UV/UW + NTC + AS";
                        break;
                    case 2:
                        mystring = "双电阻FOC + UVW + AS";
                        break;
                    case 3:
                        mystring = "三电阻FOC + UVW + AS";
                        break;
                    default:
                        break;
                }
            } else {
                mystring = "单电阻FOC + UVW + AS";
            }

            comboBox_Sensorless_CircuitType.ToolTip = mystring;
        }

        private void button_Confirm_Click(object sender, RoutedEventArgs e)
        {
            // The guard triggers only if no radio button is checked, and the window stays open so
            // the user can choose.
            if (radioButton_Sensor.IsChecked == false
             && radioButton_Sensorless.IsChecked == false
             && radionButton_Full.IsChecked == false) {
                MessageBox.Show("Choose one of the three modes.", "Message", MessageBoxButton.OK);
                return;
            } else {
                // Convert.ToByte throws OverflowException if no chip is selected (index -1).
                m_byChipType = Convert.ToByte(comboBox_ChipType.SelectedIndex);
                if (m_i16SensorMode == 1) {         // 有感
                    // In the default unchecked context, this cast turns an index of -1 into 255.
                    m_byCircuitType = (byte)comboBox_Sensor_CircuitType.SelectedIndex;
                } else if (m_i16SensorMode == 2) {  // 无感
                    m_byCircuitType = (byte)comboBox_Sensorless_CircuitType.SelectedIndex;
                } else {                            // 全能
                    m_byCircuitType = 0;
                }
            }

            // Compares against the values loaded at startup. For example, loaded chip 1,
            // sensorless, circuit 1 followed by a new choice of circuit 3 counts as a change and
            // triggers the warning.
            short m_i16SensorMode_Old = commonConfigSetting.m_i16SensorMode;
            byte m_byCircuitType_Old = commonConfigSetting.m_byCircuitType;
            byte m_byChipType_old = commonConfigSetting.m_byChipType;

            if (m_i16SensorMode != m_i16SensorMode_Old || m_byCircuitType != m_byCircuitType_Old || m_byChipType != m_byChipType_old) {
                MessageBoxResult result = MessageBox.Show("The choice is different from last time! If you click [Yes] button, "
                            + "some parameters will be reset.\r\n\r\nStill confirm?", "Warning", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                // Any answer other than Yes (No, Cancel or closing the box) returns here and
                // leaves the window open, though m_byChipType and m_byCircuitType already hold the
                // new choice.
                if (result == MessageBoxResult.Yes || result == MessageBoxResult.OK) {
                    m_bReload = true;
                } else {
                    return;
                }
            }

            // Setting DialogResult to true closes a window shown with ShowDialog and makes
            // ShowDialog return true; it throws InvalidOperationException if the window was opened
            // with Show.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Records the chip, reapplies enablement, then rebuilds both lists; each rebuild resets
        /// its selection to index 0, discarding the previous circuit choice.
        /// </summary>
        private void comboBox_ChipType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_byChipType = Convert.ToByte(comboBox_ChipType.SelectedIndex);
            radiobtnEnable();
            AddSensorCircuitTypeItems();
            AddSensorlessCircuitTypeItems();
        }
    }
}
