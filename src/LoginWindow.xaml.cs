/*
 * Asks for a password. When it matches a fixed value, the window hides itself and opens
 * SpecialSettingWindow modally on the main window's motor parameter configuration, then writes
 * back whatever that window passes through PassValuesEvent. The OK button and the Return key both
 * go through HandleOK, and isParamDisable must be set before OK is pressed to have any effect on
 * the settings window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using NPOI;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace TelviLix
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        public bool isParamDisable
        {
            get { return _isParamDisable; }
            set { _isParamDisable = value; }
        }
        private bool _isParamDisable = false;
        public LoginWindow()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow.
            mainWindow = (MainWindow)Application.Current.MainWindow;

            System.Windows.Input.FocusManager.SetFocusedElement(this, this.passwordBox_Super);

            passwordBox_Super.SelectAll();
            passwordBox_Super.Focus();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            HandleOK();
        }

        /// <summary>
        /// Returns 0 after the settings dialog closes, 1 for a wrong password and 2 for empty
        /// input; both the click and key handlers ignore the value.
        /// </summary>
        private int HandleOK()
        {
            int iResult = 0;

            // Trimming first means input of only spaces counts as empty, and surrounding spaces
            // don't cause a mismatch.
            this.passwordBox_Super.Password = this.passwordBox_Super.Password.Trim();

            string strSuper = "fT8101";

            if (this.passwordBox_Super.Password.Length > 0)
             {
                // 超级管理员
                if (this.passwordBox_Super.Password == strSuper)
                {
                    SpecialSettingWindow specialSw = new SpecialSettingWindow();
                    specialSw.m_sSpecialParamCfg = mainWindow.m_sMotorParamCfg;
                    SpecialSettingWindow settingWindow = specialSw;
                    
                    // When isParamDisable is true, DisableComponent receives false; when it is
                    // false the call is skipped entirely.
                    if (isParamDisable)
                    {
                        settingWindow.DisableComponent(!isParamDisable);
                    }

                   // Subscribing before ShowDialog ensures that values raised while the dialog is
                   // open reach ReceiveValues.
                   settingWindow.PassValuesEvent +=
                                    new SpecialSettingWindow.PassValuesHandler(ReceiveValues);
                    
                    this.Visibility = Visibility.Hidden;
                    settingWindow.ShowDialog();
                    // ShowDialog blocks until the settings window closes, so this window closes
                    // only afterwards, whatever the settings window's result.
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Error password，please input correct password！");
                    this.passwordBox_Super.Password = "";
                    iResult = 1;
                }
            }
            else
            {
                MessageBox.Show("The input string should not be empty！");
                iResult = 2;
            }

            return iResult;
        }

        /// <summary>
        /// Replaces the special register config on the main window's motor parameter object with
        /// the value carried by the event.
        /// </summary>
        private void ReceiveValues(object sender, PassValuesEventArgs e)
        {
            mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg = e.SpecialParamCfg;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ShowModalDialog(bool bShow)
        {
            
        }

        public MainWindow mainWindow 
        {
            get;
            set;
        }

        private void passwordBox_Super_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                HandleOK();
            }
        }
    }
}
