/*
 * Holds the constants, timers, counters, interop declarations and other state that the main window
 * keeps. No methods are defined here.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TelviLix
{
	/// <summary>
	/// MainWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// This pair of opacities is full (1.0) and half (0.5) strength.
		/// </summary>
		private const float CTRL_EN_OPACITY = 1.0f;
		private const float CTRL_DIS_OPACITY = 0.5f;
		/// <summary>
		/// 当确认框提示对话框在此时限时间内自动关闭，默认自动点击“确认“，此值越大，则消息框持续时间越长
		/// </summary>
		const int AUTO_EXIT_MSG_BOX_TIME = 1000;
		/// <summary>
		/// Being a single bit, this value can be tested in a flag word with a bitwise AND.
		/// </summary>
		public const int ONOFF_SIMULATE_MOTOR = 0x0001;
		/// <summary>
		/// crc16计算的种子常数
		/// </summary>
		public const UInt16 CRC_SEED = 0xFFFF;
		/// <summary>
		/// crc16计算的多项式
		/// </summary>
		public const UInt16 POLY16 = 0x1021;
		/// <summary>
		/// 最大偏移计数
		/// </summary>
		public const int MAX_OFFSET_CNT = 3;

		#region 设备插拔事件

		/// <summary>
		/// 设备变化
		/// </summary>
		public const Int32 WM_DEVICE_CHANGE = 0x0219;// WM_DEVICECHANGE

		/// <summary>
		/// 设备到达
		/// </summary>
		private const int DBT_DEVICEARRIVAL = 0x8000;
		/// <summary>
		/// 设备移除
		/// </summary>
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

		#endregion 设备插拔事件

		const bool SW_SIMULATOR = false;
		/// <summary>
		/// The value 25000 fits within UInt16, whose maximum is 65535.
		/// </summary>
		const UInt16 cst_wSampleFreq = 25000;
		const float cst_fDOUTMAX = 0.051f;
		const byte METHOD_PLL = 0x00;
		const byte METHOD_SMO = 0x01;
		const byte cst_Disable = 0x00;
		const byte cst_Enable = 0x01;
		/// <summary>
		/// Four loop selectors use the distinct byte values 0 through 3, so a single byte can carry
		/// any one of them.
		/// </summary>
		const byte Voltage_LOOP = 0x00;
		const byte Current_LOOP = 0x01;
		const byte Speed_LOOP = 0x02;
		const byte Power_LOOP = 0x03;

		/// <summary>
		/// Three speed-control selectors use the distinct byte values 0, 1 and 2.
		/// </summary>
		const byte SpdCtrlM_Anolog = 0;
		const byte SpdCtrlM_DIGITAL = 1;
		const byte SpdCtrlM_I2C = 2;
		/// <summary>
		/// This is 2π rounded to single precision.
		/// </summary>
		const float cst_2PI = 6.283185f;

		public const ushort MAX_SPEED_CNT = 5;
		public const ushort MAX_SPEED_PWM_CNT = 6;
		public const ushort MAX_VOL_CNT = 5;

		public System.ComponentModel.BackgroundWorker bw;

		Storyboard myStoryboard;
		Storyboard myStaustStoryboard;
		DispatcherTimer timer;
		DispatcherTimer Downloadtimer;
		private DispatcherTimer OnTimer;
		private DispatcherTimer OffTimer;
		private DispatcherTimer OnOffTimer;
		private DispatcherTimer readTimer;

		DateTime dtBeginTime, dtEndTime, dtBeginOnTestTime;
		DateTime dtInitTime, dtFinalTime;

		ushort m_wHubIndex;
		ushort m_wPortIndex;

		/// <summary>
		/// This 32-bit flag word starts cleared at 0.
		/// </summary>
		UInt32 m_dwOkFailFlag = 0;

		public string FOLDER_ICON;
		public string TAG_ICON;
		public string EDITABLE_ICON;

		float m_fMotorSpeedBase = 0;
		float m_fMotorVoltageBase = 0;
		float m_fMotorCurrentBase = 0;

		byte m_byFlagEllipseStopCnt = 0;

		byte m_byIsLoadDefault = 0;

		bool m_isExitMsgBoxAuto = false;

		System.Threading.Thread timeThread;

		private DrawPolyLine m_hallLaCurveDpl;

		private System.IO.StreamWriter sw;

		private SpecialSettingWindow spWindow;

		/// <summary>
		/// The total, success and failure counters all start at zero and are public.
		/// </summary>
		public int m_i32TotalCnt = 0;
		public int m_i32SuccCnt = 0;
		public int m_i32FailCnt = 0;

		DoubleAnimation da;
		DoubleAnimation daStatusLed;
		public int i32OptVal = 0;

		CSVHelper g_csvHelper = new CSVHelper();

		public ushort m_wTgtSrcVal = 0;
		private String m_strWriteBinFile;
		Byte m_byWriteBufSrcMode = 0;

		private string _strCurPath;
		private string m_strFilePath;
		private string m_strFailRemark;

		/// <summary>
		/// The button operation type starts as eBtn_OPT_DEBUG until another value is assigned.
		/// </summary>
		E_BtnOptType m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;

		float m_fHW_RSHUNT, m_fHW_AMPGAIN, m_fHW_ADC_REF;

		ParamStructureDef m_paramStructDef;

		FileScriptParser m_fileScriptParser;

		private C_DlgItemSetting45 m_dlgItemSetting45;

		/// <summary>
		/// With CharSet.Auto, the marshaler can bind to the wide-character export and pass the
		/// string as Unicode.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "OutputDebugString", CharSet = CharSet.Auto)]
		public static extern void OutputDebugString(string message);

		/// <summary>
		/// No CharSet is given, so strings are marshaled as ANSI, which matches the "A" entry
		/// point. The last argument is a time limit.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "MessageBoxTimeoutA")]
		public static extern int MessageBoxTimeoutA(IntPtr hWnd, string msg, string caps, int type, int Id, int time);
	}
}
