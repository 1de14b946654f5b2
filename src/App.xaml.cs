/*
 * Runs application startup. Unless too many processes with this name are already running, it shows
 * a startup dialog and reads the chip type, sensor mode, circuit type and reload flag that the
 * dialog gathered. It passes these to the main window and then shows it. If the dialog is not
 * accepted, or the process count is too high, it signals a named event and exits. Startup
 * exceptions are reported in a message box, and unhandled dispatcher exceptions are appended to a
 * log file, shown, and marked handled.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TelviLix
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Win32 constants: GWL_STYLE and WS_MINIMIZE pair with GetWindowLong to read a window's
        /// style bits, and SW_SHOWNOACTIVATE pairs with ShowWindow.
        /// </summary>
        const int GWL_STYLE = (-16);
        const int SW_SHOWNOACTIVATE = 4;
        const long WS_MINIMIZE = 0x20000000L;
        /// <summary>
        /// CreateEvent creates or opens a named kernel event, and SetEvent signals it, so a process
        /// waiting on that same name is woken.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset,
        bool binitialState, string lpName);
        [DllImport("user32.dll")]
        private static extern long GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern long SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
        [DllImport("kernel32.dll")]
        private static extern bool SetEvent(IntPtr lpHandle);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                // Counts the processes that share this process's name, the current one included,
                // so startup continues only when that count is one or two.
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length <= 2) 
                {
                    MyStartupWindow myStartupWindow = new MyStartupWindow();
                    // Only a true result goes on to the main window; false, or null from closing
                    // the dialog, takes the exit branch.
                    if (myStartupWindow.ShowDialog() == true)
                    {
                        byte chipType;
                        short sensorMode;
                        byte circuitType;
                        // These values are read after the dialog has closed and are handed to the
                        // main window before Show, so it opens with them already set.
                        chipType = myStartupWindow.GetChipType();
                        sensorMode = myStartupWindow.GetSensorMode();
                        circuitType = myStartupWindow.GetCircuitType();
                        MainWindow mainWindow = new MainWindow();
                        mainWindow.SetSensorModeCircuitType(chipType, sensorMode, circuitType);
                        mainWindow.SetReloadFlag(myStartupWindow.GetReloadFlag());
                        mainWindow.Show();
                    }
                    else
                    {
                        // Creates an auto-reset event that starts unsignaled, signals it at once,
                        // and then Environment.Exit(0) ends the process with exit code 0.
                        SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8161 & FS9336AS Debugger"));
                        Environment.Exit(0);
                        Application.Current.Shutdown();
                    }
                    base.OnStartup(e);
                }
                else
                {
                    // Takes the same exit path as a dialog that was not accepted.
                    SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8161 & FS9336AS Debugger"));
                    Environment.Exit(0);
                    Application.Current.Shutdown();
                }
            }
            catch (Exception expt)
            {
                // Shows the error text again until the box returns OK or Yes.
                MessageBoxResult result;
                do
                {
                    result = MessageBox.Show("OnStartUp: " + expt.ToString());
                } while (result != MessageBoxResult.OK && result != MessageBoxResult.Yes);
            }
        }

        /// <summary>
        /// Appends a time stamp and the full exception text to log\ErrInfo.log under the current
        /// directory, and writes the message to the debugger output. It then shows the message and
        /// sets Handled, so the dispatcher keeps running instead of ending the application.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            string pFilePath = Environment.CurrentDirectory + "\\log\\ErrInfo.log";
            // Passing true opens the file in append mode, so earlier entries are kept.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(pFilePath, true);
            sw.WriteLine("Time:" + DateTime.Now.ToString());

            sw.WriteLine(e.Exception.ToString());
            sw.Close();
            OutputDebugString("Exception:" + e.Exception.Message);
            MessageBox.Show(e.Exception.ToString(), "Exception");
            e.Handled = true;
        }
    }
}
