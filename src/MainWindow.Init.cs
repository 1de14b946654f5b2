/*
 * Builds and initializes the main parameter-editing window in two stages. The constructor resets
 * working buffers and counters, sets icon paths, rebuilds the status bar, sizes the register
 * caches, creates timers and a thread without starting them, enumerates devices and binds the
 * parameter object to the tab control. Window_Loaded then builds the navigation tree, loads the
 * saved or default configuration, resets the download page and wires a cancellable background
 * worker. Every tree selection change goes through ShowContent, which picks a tab by comparing the
 * node's DisplayName text, so the names built in ShowTreeView and the strings tested in
 * ShowContent have to match exactly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using NPOI.HSSF.UserModel;
using System.Windows.Markup;
using System.IO.Ports;
using System.Reflection.Emit;


namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region DLL Load
        #endregion

        #region Constructor&Destructor
        /// <summary>
        /// The order matters: InitUserControl and the checkbox test below touch XAML controls that
        /// only exist after InitializeComponent, and the icon paths must be set before
        /// Window_Loaded calls ShowTreeView.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            spWindow = new SpecialSettingWindow();
            // Only subscribes win_SourceInitialized; that handler runs later, when the window
            // handle is created, not during this constructor.
            InitControlEvent();

            // Only the first 64 of the 128 entries in each efuse byte array are written here,
            // while the three 1280-entry arrays below are cleared in full.
            for (int i = 0; i < 64; i++)
            {
                m_byEfuseArr[i] = 0x00;
            }

            for (int i = 0; i < 64; i++)
            {
                m_byREfuseArr[i] = 0x00;
            }

            for (int i = 0; i < 1280; i++)
            {
                m_byWEfuseBitArr[i] = 0x00;
                m_byREfuseBitArr[i] = 0x00;
                m_byAdminREfuseBitArr[i] = 0x00;
            }

            m_fMotorSpeedBase = 0;
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_byIsLoadDefault = 0;

            // Paths are built from Environment.CurrentDirectory, which is the process working
            // directory and can differ from the executable's folder when the program is started
            // from elsewhere. ShowTreeView assigns these strings to node icons.
            TAG_ICON = Environment.CurrentDirectory + "\\UIConfigFile\\Images\\Icon\\sample.ico";
            FOLDER_ICON = Environment.CurrentDirectory + "\\UIConfigFile\\Images\\Icon\\ft.ico";
            EDITABLE_ICON = Environment.CurrentDirectory + "\\UIConfigFile\\Images\\Icon\\favicon.ico";
            // Rebuilds statusBar1 and disables the debug, start and ID read/write buttons. It also
            // zeroes the success and failure counters.
            InitUserControl();

            // IsChecked is a nullable bool, so an indeterminate checkbox (null) takes the false
            // branch just like an unchecked one.
            if (checkBox_EnNewOnOffTest.IsChecked == true)
            {
                InitOnOffConfig(true);
            }
            else
            {
                InitOnOffConfig(false);
            }

            m_dwOkFailFlag = 0;

            m_wHubIndex = 0;
            m_wPortIndex = 0;

            m_byMotorStatus = 0;
            m_byFaultStatus = 0;
            m_byFaultStatus2 = 0;
            m_wRunningSpeed = 0;

            m_byFlagEllipseStopCnt = 5;

            // Each cache gets 12 × 32 = 384 address slots and 384 value slots. byRegisterNum is
            // set to 32 for sPreReg and sPreRReg only. sPreCcfgReg keeps whatever count its
            // default construction gives.
            sPreReg.byRegisterNum = 32;
            sPreReg.adwRegAdd = new uint[12 * 32];
            sPreReg.adwRegVal = new uint[12 * 32];
            sPreRReg.byRegisterNum = 32;
            sPreRReg.adwRegAdd = new uint[12 * 32];
            sPreRReg.adwRegVal = new uint[12 * 32];
            sPreCcfgReg.adwRegAdd = new uint[12 * 32];
            sPreCcfgReg.adwRegVal = new uint[12 * 32];

            commonConfigSetting = new FileScriptParser();
            m_clsDlgItemSet45 = new C_DlgItemSetting45();

            i32Flag = 1;

            // Polling timer at 200 ms, download timer at 50 ms and on-test timer at 3 s. None of
            // the timers created here is started; their Start calls must come from elsewhere.
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(200);
            timer.Tick += new EventHandler(timer_Tick);

            Downloadtimer = new DispatcherTimer();
            Downloadtimer.Interval = TimeSpan.FromMilliseconds(50);
            Downloadtimer.Tick += new EventHandler(Downloadtimer_Tick);

            OnTimer = new DispatcherTimer();
            OnTimer.Interval = TimeSpan.FromSeconds(3);
            OnTimer.Tick += new EventHandler(timer_OnTick);
            OutputDebugString("begin on test..\r\n");

            // The thread is only constructed. DispatcherThread does not run until Start is called
            // on timeThread.
            timeThread = new Thread(DispatcherThread);

            // OffTimer, OnOffTimer and readTimer get no Interval here, so they keep
            // DispatcherTimer's default of zero unless an interval is assigned before they are
            // started.
            OffTimer = new DispatcherTimer();
            OffTimer.Tick += new EventHandler(timer_OffTick);

            OnOffTimer = new DispatcherTimer();
            OnOffTimer.Tick += new EventHandler(OnOffTimer_Tick);

            readTimer = new DispatcherTimer();
            readTimer.Tick += new EventHandler(readTimer_Tick);

            EnumDevice();

            // Setting null first makes the second assignment a real change of DataContext, so
            // every binding under tabControl1 re-reads from m_paramClass even if that object was
            // already the context.
            SetParamBinding(null);
            SetParamBinding(m_paramClass);

        }
        #endregion
        #region Model BaseInfo
        /// <summary>
        /// Foreground brushes that mark a control as enabled (black) or disabled (slate gray).
        /// </summary>
        private Brush CTRL_EN_COLOR = Brushes.Black;
        private Brush CTRL_DIS_COLOR = Brushes.LightSlateGray;
        private void SetParamBinding(object dataSource)
        {
            tabControl1.DataContext = dataSource;
        }
        #region Device List
        private List<string> arrDeviceSN = new List<string>();
        private List<string> arrPulloutDeviceSN = new List<string>();
        public List<CDevListItemData> m_DevList = new List<CDevListItemData>();
        private List<DllDebuggerAPI.S_DevMapInfo> arrPortMapInfo = new List<DllDebuggerAPI.S_DevMapInfo>();
        #endregion
        #region Working Data
        private List<ParamStructureDef.S_OnOffTestRecordCfg> m_OnOffTestTotalList = new List<ParamStructureDef.S_OnOffTestRecordCfg>();
        private List<double> m_TimeList = new List<double>();
        private List<int> m_CountList = new List<int>();
        private List<float> m_fTableCurveXList = new List<float>();
        private List<float> m_fTableCurveYList = new List<float>();
        public byte[] m_byEfuseArr = new byte[128];
        public byte[] m_byREfuseArr = new byte[128];
        public byte[] m_byWEfuseBitArr = new byte[1280];
        public byte[] m_byREfuseBitArr = new byte[1280];
        public byte[] m_byAdminREfuseBitArr = new byte[1280];
        private DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();
        private DllDebuggerAPI.S_PreReg sPreRReg = new DllDebuggerAPI.S_PreReg();
        private DllDebuggerAPI.S_PreReg sPreCcfgReg = new DllDebuggerAPI.S_PreReg();
        private double m_ChartStep = 0;
        private string m_srcFilePath = string.Empty;
        private bool m_isDgv1ValueChangedEn = true;
        private bool m_isInitialized = false;
        private ParamStructureDef.S_OnOffTestRecordCfg m_OnOffTestRecordS = new ParamStructureDef.S_OnOffTestRecordCfg();
        private bool m_isWindowClosing = false;
        private byte m_byPreFaultCode = 0;
        private ParamClassDef m_paramClass = new ParamClassDef();
        private PointCollection m_hallLaCurveDataSource = new PointCollection();
        private byte m_byChipType = 0;
        /// <summary>
        /// Starts at -1, while chip type and circuit type start at 0. All three are passed together
        /// to CircuitTypeParamDisplay in Window_Loaded.
        /// </summary>
        private short m_i16SensorMode = -1;
        private byte m_byCircuitType = 0;
        private bool m_bReload = false;
        public float flXMax = 0;
        public float flYMax = 0;
        public List<float> m_listXMin = new List<float>();
        public bool m_blRecord = false;
        private byte m_byI2CIDFlag = 1;
        private byte m_byI2CIDHight = 0;
        public TextBlock txtOldItem = new TextBlock();
        public TextBlock txtNewItem = new TextBlock();
        private byte m_byPreCtrlMode = 2;
        private int i32Test = 0;
        private byte m_byMotorStatus = 0;
        private byte m_byFaultStatus = 0;
        private byte m_byFaultStatus2 = 0;
        public ushort m_wRunningSpeed = 0;
        private byte m_byStartTimeDelay = 0;
        private ushort m_wTheta = 0;
        private ushort m_wOmega = 0;
        private ushort m_wUDCVal = 0;
        private ushort m_wWOUTVal = 0;
        private ushort m_wUQVal = 0;
        private ushort m_wUDVal = 0;
        private ushort m_wIA_MaxVal = 0;
        private ushort m_wIB_MaxVal = 0;
        private ushort m_wIC_MaxVal = 0;
        private ushort m_wIA_ARefVal = 0;
        private ushort m_wIB_ARefVal = 0;
        private ushort m_wIC_ARefVal = 0;
        private ushort m_wEmfVal = 0;
        private ushort m_wPwmReal = 0;
        private ushort m_wIQFDBVal = 0;
        private ushort m_wTimArrVal = 0;
        private ushort m_wTrip = 0;
        private ushort m_wPower = 0;
        private ushort m_wHallOmega = 0;
        private ushort m_wRsv = 0;
        private ushort m_wIPDPositionVal = 0;
        private ushort m_wSpdCtrl = 0;
        private bool inOpenMode = false;
        private byte m_byDebugFlag = 0;
        private bool debuggingClick = false;
        private bool m_bFinishedTest = false;
        private bool m_bCanceled = false;
        private bool m_bIsFaultStop = false;
        private ushort m_wDownloadFlag = 0;
        private uint m_dwPassCnt = 0;
        private uint m_dwFailCnt = 0;
        private uint m_dwTotalCnt = 0;
        /// <summary>
        /// Storing the delegate in a field keeps it reachable for as long as the window exists,
        /// rather than only for the duration of a single call.
        /// </summary>
        private DllDebuggerAPI.PFN_GPL32DownloaderCallback pfnStatusCallback = new DllDebuggerAPI.PFN_GPL32DownloaderCallback(DllDebuggerAPI._DeviceStatusCallback);
        private int i32Flag = 0;
        private bool m_bFindDev = false;
        private ushort wTestIndex = 0;
        private ushort m_wFailRealCnt = 0;
        private byte m_byOldFaultVal = 0;
        private byte m_byFaultCnt = 0;
        private byte m_byCommunicationStatus = 0;
        private byte m_bySlaveId = 0;
        private int failedTimes = 0;
        private bool isConnented = false;
        private ushort m_wMotorFlag = 0;
        private bool thefirstLaunch = true;
        private byte theRegisterDeivceID = 0;
        private bool isFindDevice = false;
        private byte m_byTabIndex = 0;
        private byte m_byPowerSel = 0;
        private byte m_byPreRpdAlignSel = 0;
        private bool m_bStartFlag = true;
        private bool m_bStopFlag = false;
        #endregion
        #endregion
        #region ALL Control Init
        /// <summary>
        /// Attaches handlers that must be in place before the window handle exists; called from the
        /// constructor right after InitializeComponent.
        /// </summary>
        public void InitControlEvent()
        {
            this.SourceInitialized += new EventHandler(win_SourceInitialized);
        }
        /// <summary>
        /// Clears statusBar1 and adds seven items in a fixed order, so each item's position is its
        /// index. 0 is the "Device:" label, 1 the connection text, 2 the elapsed-time label, 3 the
        /// time value, 4 a 12×12 gray ellipse indicator, 5 the motor status text and 6 a footer.
        /// </summary>
        public void InitUserControl()
        {
            btnDebug.IsEnabled = false;
            btnStartBw.IsEnabled = false;
            btn_ReadID.IsEnabled = false;
            btn_WriteID.IsEnabled = false;
            m_i32TotalCnt = 0;
            m_i32SuccCnt = 0;
            m_i32FailCnt = 0;
            statusBar1.Items.Clear();
            TextBlock tb0 = new TextBlock();
            tb0.Text = "Device:";
            tb0.Width = 50;
            statusBar1.Items.Add(tb0);

            TextBlock tb1 = new TextBlock();
            tb1.Text = "Disconnected";
            tb1.Width = 80;
            statusBar1.Items.Add(tb1);

            TextBlock tb2 = new TextBlock();
            tb2.Text = "Elaps Time:";
            tb2.Width = 80;
            statusBar1.Items.Add(tb2);

            TextBlock tb3 = new TextBlock();
            tb3.Text = "00:00:00";
            tb3.Width = 80;
            statusBar1.Items.Add(tb3);

            Ellipse tb4 = new Ellipse();
            tb4.HorizontalAlignment = HorizontalAlignment.Right;
            tb4.VerticalAlignment = VerticalAlignment.Center;
            tb4.Width = 12;
            tb4.Height = 12;
            tb4.Fill = Brushes.Gray;
            statusBar1.Items.Add(tb4);


            // The StringBuilder is pre-sized to 30 characters for GetMotorStatusByIndex to fill
            // with the status text for index 0, which becomes the initial status shown.
            TextBlock tb5 = new TextBlock();
            StringBuilder commsentence = new StringBuilder();
            commsentence.Capacity = 30;
            GetMotorStatusByIndex(commsentence, 0);
            tb5.Width = 80;
            tb5.Text = commsentence.ToString();
            statusBar1.Items.Add(tb5);

            TextBlock tb6 = new TextBlock();
            tb6.Text = "All rights reserved.@2021 Selmerel Tech.";
            statusBar1.Items.Add(tb6);
        }

        /// <summary>
        /// Resets the three counter boxes to "0" and turns writing mode off. It always returns
        /// true.
        /// </summary>
        private bool InitDownloadPage()
        {
            textBox_TotalCnt.Text = "0";
            textBox_PassedCnt.Text = "0";
            textBox_FailedCnt.Text = "0";
            checkBox_EnableWritingMode.IsChecked = false;
            // The checkbox was set to false on the line above, so this always calls
            // InitDownloadHShow(false).
            InitDownloadHShow(checkBox_EnableWritingMode.IsChecked.Value);

            return true;
        }

        /// <summary>
        /// Replaced with a fresh ParamStructureDef on each InitUIConfig call, so references taken
        /// from an earlier instance go stale.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            set;
            get;
        }
        /// <summary>
        /// Loads the configuration whose path is stored in the CurrentConfig application setting.
        /// Example: an empty setting goes straight to LoadDefaultConfig. A non-empty path whose
        /// OpenSpecifyConfig returns 0 is pushed to the UI and the method returns true. Any nonzero
        /// result falls back to LoadDefaultConfig, and that call's result is returned.
        /// </summary>
        private bool InitUIConfig()
        {
            bool bRet = true;
            int iRet = 0;
            m_sMotorParamCfg = new ParamStructureDef();
            string szFilePathAndConfigFileName = TelviLix.Properties.Settings.Default.CurrentConfig;
            if (szFilePathAndConfigFileName.Length > 0)
            {
                iRet = OpenSpecifyConfig(szFilePathAndConfigFileName);
                // A nonzero return from OpenSpecifyConfig means the file could not be used. In
                // that case UpdateUserConfigToUI is skipped, because LoadDefaultConfig takes over.
                if (iRet != 0)
                {
                    bRet = LoadDefaultConfig();
                    return bRet;
                }
                else
                {
                    UpdateUserConfigToUI();
                }
            }
            else
            {
                bRet = LoadDefaultConfig();
            }
            return bRet;
        }


        /// <summary>
        /// Empties the item lists of the parameter combo boxes, including the 1 and 2 suffixed
        /// copies, and the dialog helper's own controls. It dereferences m_sMotorParamCfg, so
        /// InitUIConfig must have assigned that property first or this throws. It always returns
        /// true.
        /// </summary>
        private bool ClearUIContent()
        {
            comboBox_FanDaBeiShu.Items.Clear();
            comboBox_SMPMode.Items.Clear();
            comboBox_RPDAlign.Items.Clear();
            comboBox_RSDMode.Items.Clear();
            comboBox_RsdBrakeEn.Items.Clear();
            comboBox_ContrlMode.Items.Clear();
            comboBox_FaultRestoreTimes.Items.Clear();
            comboBox_SpdCtrlMD.Items.Clear();
            comboBox_StartClk.Items.Clear();
            comboBox_FocDebug12.Items.Clear();
            comboBox_FgDiv.Items.Clear();
            comboBox_FgMul.Items.Clear();
            comboBox_FgRdMd.Items.Clear();
            comboBox_SpeedVSet.Items.Clear();
            comboBox_FocDebug34.Items.Clear();
            byte bySlaveId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            string strBuilder = string.Format("0x{0:X2}", bySlaveId);

            bySlaveId = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            strBuilder = string.Format("0x{0:X2}", bySlaveId);

            comboBox_OtpAdj.Items.Clear();
            comboBox_LtpAdj.Items.Clear();
            comboBox_SlpDis.Items.Clear();
            comboBox_IdleBrakeEn.Items.Clear();
            // The helper class clears the controls it owns, so the combo boxes it manages are not
            // listed here.
            m_clsDlgItemSet45.ClearUIContent();
            comboBox_SpdCtrlMD1.Items.Clear();
            comboBox_StartClk1.Items.Clear();
            comboBox_RSDMode1.Items.Clear();
            comboBox_RsdBrakeEn1.Items.Clear();
            comboBox_FgDiv1.Items.Clear();
            comboBox_FgMul1.Items.Clear();
            comboBox_FgRdMd1.Items.Clear();
            comboBox_SpeedVSet1.Items.Clear();

            comboBox_SpdCtrlMD2.Items.Clear();
            comboBox_StartClk2.Items.Clear();
            comboBox_SpeedVSet2.Items.Clear();

            return true;
        }

        #endregion

        #region "Data Editing Control Event"
        /// <summary>
        /// Second-stage setup that needs the visual tree. The tree and initial tab come first, then
        /// the configuration fills the controls, then the download page is reset. Only after that
        /// are the worker and the circuit-type display set up.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowTreeView();
            ShowContent();
            InitUIConfig();
            InitDownloadPage();
            // A new worker is created on each Loaded event. Progress reporting and cancellation
            // are enabled because BackgroundWorker throws InvalidOperationException from
            // ReportProgress or CancelAsync when these flags are false.
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CompleteWork);
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            // Set only after the configuration and download page have been filled, so it marks the
            // point where the controls hold loaded values.
            m_isInitialized = true;
            CircuitTypeParamDisplay(m_byChipType, m_i16SensorMode, m_byCircuitType);
            // The result of OpenSpecialConfigFromPFDFile only goes to the debugger output; a
            // failure does not stop the rest of loading.
            OutputDebugString("Open config file result is: " + OpenSpecialConfigFromPFDFile());
            // With control mode index 0, both curve-speed radio buttons are disabled. For any
            // other index this method leaves them as they are.
            if (0 == comboBox_ContrlMode.SelectedIndex)
            {
                radioBtn_CurveSpdDis.IsEnabled = false;
                radioBtn_CurveSpdEn.IsEnabled = false;
            }

            // Limit modes 1 to 4 each check their own radio button, but only when m_byLimitEn is
            // 1. A mode of 0 or above 4, or any other enable value, leaves every limit radio
            // button unchanged.
            if (1 == commonConfigSetting.m_byLimitEn)
            {
                switch (commonConfigSetting.m_byLimitMd)
                {
                    case 1:
                        radioBtn_LimitMod1.IsChecked = true;
                        break;

                    case 2:
                        radioBtn_LimitMod2.IsChecked = true;
                        break;

                    case 3:
                        radioBtn_LimitMod3.IsChecked = true;
                        break;

                    case 4:
                        radioBtn_LimitMod4.IsChecked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the quoted Name of the previous node only when there was one, and always shows the
        /// new node's Name, or '' when nothing is selected. ShowContent then reads
        /// treeView1.SelectedItem itself rather than using e.NewValue.
        /// </summary>
        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            PropertyNodeItem node = e.NewValue as PropertyNodeItem;
            PropertyNodeItem old = e.OldValue as PropertyNodeItem;
            if (old != null) txtOldItem.Text = string.Format("'{0}'", old == null ? "" : old.Name);
            txtNewItem.Text = string.Format("'{0}'", node == null ? "" : node.Name);
            ShowContent();
        }

        /// <summary>
        /// Maps the selected node's DisplayName to a tab with exact, case-sensitive comparisons.
        /// For example, "HallParamCfg" selects tab 0, "RSD" tab 2, "CurveCfg2" tab 3 and "OnOff"
        /// tab 6. "Download" matches no branch and falls through to tab 7, and no selection also
        /// gives tab 0. Renaming a node in ShowTreeView without updating these strings sends it to
        /// tab 7.
        /// </summary>
        private void ShowContent()
        {
            var node = (PropertyNodeItem)treeView1.SelectedItem;
            if (node == null)
            {
                tabControl1.SelectedIndex = 0;
            }
            else if (node.DisplayName == "Setting1" || node.DisplayName == "Run" || node.DisplayName == "Startup" || node.DisplayName == "FOC Parameter" || node.DisplayName == "Motor & Hardware" || node.DisplayName == "SensorlessBasic")
            {
                tabControl1.SelectedIndex = 1;
                string header = groupBox_mortorHwParam.Header.ToString();                
            }
            else if (node.DisplayName == "Function" || node.DisplayName == "RSD" || node.DisplayName == "RPD & Align" || node.DisplayName == "FG & RD" || node.DisplayName == "SpeedCtrl")
            {
                tabControl1.SelectedIndex = 2;
            }
            else if (node.DisplayName == "Curve" || node.DisplayName == "CurveCfg1" || node.DisplayName == "CurveCfg2")
            {
                tabControl1.SelectedIndex = 3;
            }
            else if (node.DisplayName == "SensorBasic" || node.DisplayName == "HallParamCfg" || node.DisplayName == "HallLeadAngleCfg" || node.DisplayName == "HallLACurve")
            {
                tabControl1.SelectedIndex = 0;
            }
            else if (node.DisplayName == "Protect&Other" || node.DisplayName == "Protection" || node.DisplayName == "Other Cfg")
            {
                tabControl1.SelectedIndex = 4;
            }
            else if (node.DisplayName == "Display")
            {
                tabControl1.SelectedIndex = 5;
            }
            else if (node.DisplayName == "OnOff")
            {
                tabControl1.SelectedIndex = 6;
            }
            else
            {
                tabControl1.SelectedIndex = 7;
            }
        }

        /// <summary>
        /// Expands every generated node of a tree whose items come from ItemsSource. A tree filled
        /// through Items directly is left untouched, because ExpandInternal returns when
        /// ItemsSource is null.
        /// </summary>
        public static void ExpandAll(TreeView treeView)
        {
            ExpandInternal(treeView);
        }

        /// <summary>
        /// Walks the tree depth first. Items with no generated container get null back from
        /// ContainerFromItem and are skipped, because the recursive call returns at the null guard.
        /// </summary>
        private static void ExpandInternal(ItemsControl targetItemContainer)
        {
            var itemContainer = targetItemContainer;
            if (itemContainer == null || itemContainer.ItemsSource == null)
                return;

            foreach (var item in itemContainer.ItemsSource)
            {
                var currentContainer = itemContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

                if (currentContainer != null)
                {
                    currentContainer.IsExpanded = true;

                    // Calling UpdateLayout on a freshly expanded node forces its child containers
                    // to be generated. Without it, the recursive call would find no containers for
                    // the children and stop one level down.
                    if (currentContainer.ItemContainerGenerator.Status
                        != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        currentContainer.UpdateLayout();
                    }
                }

                // The child container's ItemsSource must be set, for example through its item
                // template, for the walk to go deeper than this level.
                ExpandInternal(currentContainer);
            }
        }

        /// <summary>
        /// Builds the navigation tree with eight top-level nodes using the folder icon: SensorBasic
        /// (3 children), SensorlessBasic (4), Function (4), Curve (2), then Protect&amp;Other,
        /// Display, OnOff and Download with no children. Child nodes use the tag icon. Each node's
        /// Name is the description text shown when it is selected.
        /// </summary>
        private void ShowTreeView()
        {
            List<PropertyNodeItem> nodeList = new List<PropertyNodeItem>();
            PropertyNodeItem senBanN = new PropertyNodeItem()
            {
                DisplayName = "SensorBasic",
                Name = "This is the setting of hall parameters",
                Icon = FOLDER_ICON
            };

            PropertyNodeItem hallCfgCN = new PropertyNodeItem()
            {
                DisplayName = "HallParamCfg",
                Name = "It is the config of some hall parameters",
                Icon = TAG_ICON
            };

            PropertyNodeItem halLACN = new PropertyNodeItem()
            {
                DisplayName = "HallLeadAngleCfg",
                Name = "It is the config of some hall parameters",
                Icon = TAG_ICON
            };

            PropertyNodeItem halLACurveN = new PropertyNodeItem()
            {
                DisplayName = "HallLACurve",
                Name = "It is the config of some hall parameters",
                Icon = TAG_ICON
            };

            senBanN.Children.Add(hallCfgCN);
            senBanN.Children.Add(halLACN);
            senBanN.Children.Add(halLACurveN);
            nodeList.Add(senBanN);

            PropertyNodeItem sensorlessBasicN = new PropertyNodeItem()
            {
                DisplayName = "SensorlessBasic",
                Name = "This is the setting of basic parameters",
                Icon = FOLDER_ICON
            };

            PropertyNodeItem motHardN = new PropertyNodeItem()
            {
                DisplayName = "Motor & Hardware",
                Name = "It is the config of motor parameters.",
                Icon = TAG_ICON
            };

            PropertyNodeItem focPaN = new PropertyNodeItem()
            {
                DisplayName = "FOC Parameter",
                Name = "It is the config of FOC parameters",
                Icon = TAG_ICON
            };

            PropertyNodeItem startupN = new PropertyNodeItem()
            {
                DisplayName = "Startup",
                Name = "It is the config of start current",
                Icon = TAG_ICON
            };

            PropertyNodeItem runN = new PropertyNodeItem()
            {
                DisplayName = "Run",
                Name = "It is the config of running",
                Icon = TAG_ICON
            };

            sensorlessBasicN.Children.Add(motHardN);
            sensorlessBasicN.Children.Add(focPaN);
            sensorlessBasicN.Children.Add(startupN);
            sensorlessBasicN.Children.Add(runN);
            nodeList.Add(sensorlessBasicN);

            PropertyNodeItem functionN = new PropertyNodeItem()
            {
                DisplayName = "Function",
                Name = "This is the setting of advanced parameters",
                Icon = FOLDER_ICON
            };

            PropertyNodeItem alignN = new PropertyNodeItem()
            {
                DisplayName = "RPD & Align",
                Name = "It is the config of align",
                Icon = TAG_ICON
            };

            PropertyNodeItem RSDN = new PropertyNodeItem()
            {
                DisplayName = "RSD",
                Name = "It is the config of Wind parameter",
                Icon = TAG_ICON
            };

            PropertyNodeItem FGRDN = new PropertyNodeItem()
            {
                DisplayName = "FG & RD",
                Name = "It is the config of protection parameters",
                Icon = TAG_ICON
            };

            PropertyNodeItem spdCtrlN = new PropertyNodeItem()
            {
                DisplayName = "SpeedCtrl",
                Name = "It is the config of others control info",
                Icon = TAG_ICON
            };

            functionN.Children.Add(alignN);
            functionN.Children.Add(RSDN);
            functionN.Children.Add(FGRDN);
            functionN.Children.Add(spdCtrlN);
            nodeList.Add(functionN);

            PropertyNodeItem curveN = new PropertyNodeItem()
            {
                DisplayName = "Curve",
                Name = "This is the setting of extend & curve parameters",
                Icon = FOLDER_ICON
            };

            PropertyNodeItem curveC1 = new PropertyNodeItem()
            {
                DisplayName = "CurveCfg1",
                Name = "It is the config of some extend parameters",
                Icon = TAG_ICON
            };

            PropertyNodeItem curveC2 = new PropertyNodeItem()
            {
                DisplayName = "CurveCfg2",
                Name = "It is the config of curve parameter",
                Icon = TAG_ICON
            };

            curveN.Children.Add(curveC1);
            curveN.Children.Add(curveC2);
            nodeList.Add(curveN);

            PropertyNodeItem protectAndOtherN = new PropertyNodeItem()
            {
                DisplayName = "Protect&Other",
                Name = "This is the setting of hall other parameters",
                Icon = FOLDER_ICON
            };
            nodeList.Add(protectAndOtherN);

            PropertyNodeItem displayN = new PropertyNodeItem()
            {
                DisplayName = "Display",
                Name = "It shows motor status",
                Icon = FOLDER_ICON
            };
            nodeList.Add(displayN);
            PropertyNodeItem onoFFN = new PropertyNodeItem()
            {
                DisplayName = "OnOff",
                Name = "It shows how to test motor performance",
                Icon = FOLDER_ICON
            };
            nodeList.Add(onoFFN);

            PropertyNodeItem downloadN = new PropertyNodeItem()
            {
                DisplayName = "Download",
                Name = "It shows how to download and verify efuse",
                Icon = FOLDER_ICON
            };
            nodeList.Add(downloadN);

            // Assigning ItemsSource replaces the whole tree at once. ExpandInternal depends on
            // this binding, because it walks ItemsSource rather than Items.
            treeView1.ItemsSource = nodeList;
        }
        #endregion
    }
}
