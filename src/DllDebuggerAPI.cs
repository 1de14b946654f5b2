/*
 * Declares the interop layer for a native USB downloader library: callback codes and enums,
 * sequential structs that mirror native layouts, a Cdecl callback delegate, and extern entry
 * points that take device serials, indices, register tables and buffers. The native side reports
 * events by calling _DeviceStatusCallback with a parameter struct. That method switches on the
 * event type and records step counts, status text and a status number in static fields that other
 * code can read. An instance holds a delegate bound to the callback and the application's main
 * window.
 */
using System;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;

namespace TelviLix
{
    class DllDebuggerAPI
    {
        #region Con  

        /// <summary>
        /// Targets for _DeviceStatusCallback's translation, where each native event type maps to
        /// one code; for example, SET_PROGRESS_MAX_POS becomes CBCODE_BEGINSUBTASK (8) and
        /// SET_PROGRESS_POS becomes CBCODE_DOSUBTASK (9).
        /// </summary>
        public const int CBCODE_DEVICEPLUGED = 1;
        public const int CBCODE_DEVICEPULLOUTED = 2;
        public const int CBCODE_BEGINTASK = 3;
        public const int CBCODE_DOTASK = 4;
        public const int CBCODE_ENDTASK = 5;
        public const int CBCODE_STATUSTXTCHANGED = 6;
        public const int CBCODE_BEGINSUBTASK = 8;
        public const int CBCODE_DOSUBTASK = 9;
        public const int CBCODE_WRITECODEFILE = 16;
        public const int CBCODE_RESETTYPE = 17;
        public const int CBCODE_SENDTRACKINFO = 18;
        public const int MAX_EFUSE_NUM = 1280;
        /// <summary>
        /// Equals the SizeConst of the three register arrays in S_PreReg.
        /// </summary>
        public const int MAX_REG_NUM = 384;
        public const int MAX_VALUE = 250;
        /// <summary>
        /// Progress state written only by _DeviceStatusCallback. The total arrives with BEGIN_TASK
        /// and the current step with each DONE_TASK_STEP, so a fraction such as 3 of 12 comes from
        /// the pair; new int() is simply 0.
        /// </summary>
        public static int _sTotalStepCnt = new int();
        public static int _sCurrentStepCnt = new int();
        /// <summary>
        /// Holds the text of the most recent TEXT_CHANGED event and is null until the first one.
        /// </summary>
        public static String _strTextChanged;
        /// <summary>
        /// Set to 4 when a task begins, 2 after each step and 3 at the end; other events leave it
        /// alone.
        /// </summary>
        public static uint _dwDevStatus = new uint();

        #endregion

        #region Enum  

        /// <summary>
        /// Native code writes this as a 32-bit integer into eParamType, so member order fixes the
        /// numbers 0 to 9 that the callback's switch compares; reordering the members would route
        /// events to the wrong case.
        /// </summary>
        public enum E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE
        {
            eGPL32_DOWNLOADER_CALLBACK_DEVICE_PLUGGED = 0,
            eGPL32_DOWNLOADER_CALLBACK_DEVICE_UNPLUGGED,
            eGPL32_DOWNLOADER_CALLBACK_BEGIN_TASK,
            eGPL32_DOWNLOADER_CALLBACK_DONE_TASK_STEP,
            eGPL32_DOWNLOADER_CALLBACK_END_TASK,
            eGPL32_DOWNLOADER_CALLBACK_TEXT_CHANGED,
            eGPL32_DOWNLOADER_CALLBACK_WRITE_CODE_FILE,
            eGPL32_DOWNLOADER_CALLBACK_SET_PROGRESS_MAX_POS,
            eGPL32_DOWNLOADER_CALLBACK_SET_PROGRESS_POS,
            eGPL32_DOWNLOADER_CALLBACK_SEND_TRACK_INFO
        };
        #endregion

        #region Enum

        public enum E_GPL32_MORTO_STATUS_TYPE
        {
            eFT8213_MOTOR_STATUS_IDLE = 0,
            eFT8213_MOTOR_STATUS_INITIAL,
            eFT8213_MOTOR_STATUS_ISD,
            eFT8213_MOTOR_STATUS_START,
            eFT8213_MOTOR_STATUS_RUN,
            eFT8213_MOTOR_STATUS_BRAKE,
            eFT8213_MOTOR_STATUS_ALIGN,
            eFT8213_MOTOR_STATUS_FAULT,
            eFT8213_MOTOR_STATUS_SLEEP,
            eFT8213_MOTOR_STATUS_IPD
        };
        #endregion

        #region Structure

        /// <summary>
        /// Filled through a ref argument by DLL_GPDwnLibGetUSBPortInfoByIdx. In this layout
        /// bDisplayd marshals by default as a 4-byte Win32 BOOL and tszDevSN as 250 inline UTF-16
        /// chars, so the native struct must match field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_DevMapInfo
        {
            public Boolean bDisplayd;
            public ushort wHubIndex;
            public ushort wPortIndex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
            public char[] tszDevSN;
        }

        /// <summary>
        /// Sequential layout makes this field order the byte order the native caller writes, with
        /// eParamType between the two nested structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_GPL32DownloaderCallbackParam
        {
            public S_UParam sParam;
            public E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE eParamType;
            public S_StatusParam sStatusParam;
        }

        /// <summary>
        /// ptszParam is stored inline rather than as a pointer, and the marshaller reads it up to
        /// the first null. dwParam carries the numeric payload, such as step counts and progress
        /// positions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_UParam
        {
            public uint dwParam;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]// 512/2
            public string ptszParam;
        }

        /// <summary>
        /// Default packing adds one padding byte after byFlag so wCBCode is 2-byte aligned. The
        /// size and alignment of hStatusReportWnd follow the process bitness, so the native build
        /// must match this process.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_StatusParam
        {
            public byte byFlag;
            public ushort wCBCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string ptszDevSN;
            public IntPtr hStatusReportWnd;
        }
        /// <summary>
        /// Passed by ref, so native writes into the arrays are copied back. Each array needs
        /// exactly 384 elements before the call, because an embedded array of a different length
        /// fails to marshal.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_PreReg
        {
            public ushort byRegisterNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public byte[] byCheckOpt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public uint[] adwRegAdd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public uint[] adwRegVal;

        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_ByteArrayDef
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] byStatusBuf;
        }

        #endregion

        #region Delegate  
        /// <summary>
        /// The native side calls this with Cdecl while the exports use StdCall; the pointer it
        /// passes is marshalled into the struct by reference.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PFN_GPL32DownloaderCallback(ref S_GPL32DownloaderCallbackParam psParam);
        #endregion

        #region DLL API

        /// <summary>
        /// CharSet.Auto means UTF-16 strings on current Windows. The delegate passed here must stay
        /// reachable for as long as the library may call it.
        /// </summary>
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloaderInitialize(String ptszConfigFile,
                                                                String ptszScriptFile,
                                                                PFN_GPL32DownloaderCallback pfnCallback);

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloaderEnumerateDevices();

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_GPL32DownloaderGetDeviceCount();

        /// <summary>
        /// The caller sets Capacity on strBldDevSn, and the marshaller hands a buffer of that size
        /// to native code and copies the text back.
        /// </summary>
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPL32DownloaderGetDeviceSerial(int i32DeviceIndex, StringBuilder strBldDevSn);
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloadPlugInDevice(ushort wHubId, ushort wPortId, String ptszDeviceSN);
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloadPlugOutDevice(ushort wHubId, ushort wPortId, String ptszDeviceSN);
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloaderSelectDevice(String ptszDeviceSN);
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPL32DownloaderCloseDevice(int i32DeviceIndex);
        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_GPLB32DownloaderUninit(String ptszDevSN);


        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_GPL32DownloadUninitUSBAgentLib();

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPDwnLibGetUSBPortInfoByIdx(int i32DevIndex, ref S_DevMapInfo psMapInfo);

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool DLL_GPLB32SetOptType(byte byOptType, byte byAccType);

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_GPLB32CmdPassThrough(byte byWriteData, ref S_PreReg psPreReg);

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_FT8215CmdPassThrough(byte byWriteData, ref S_PreReg psPreReg);

        [DllImport("FTechUsbWrapperDllU.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int DLL_GPLB32DownloaderGetNandID(String ptszDeviceSN, uint dwStartAddr, ref S_ByteArrayDef pbyNandID, uint dwDataCnt);

        #endregion


        /// <summary>
        /// A field reference keeps this delegate from being collected while the object lives;
        /// calling a collected callback delegate from native code crashes the process.
        /// </summary>
        private PFN_GPL32DownloaderCallback pfnStatusCallback = new PFN_GPL32DownloaderCallback(_DeviceStatusCallback);
        private MainWindow _mainWindow;
        public DllDebuggerAPI()
        {
            // Application.MainWindow must be read on the UI thread. The cast gives null when no
            // main window is set and throws InvalidCastException for any other Window type.
            mainWindow = (MainWindow)Application.Current.MainWindow;
        }
        /// <summary>
        /// _dwParam starts as the raw event number and _strWParam as the device serial, and each
        /// case overwrites what it uses. A number outside the enum matches no case and changes
        /// nothing. Only the static fields keep values after the call returns.
        /// </summary>
        static public void _DeviceStatusCallback(ref S_GPL32DownloaderCallbackParam pParam)
        {
            uint _CBCode = 0;
            uint _dwParam = (uint)pParam.eParamType;
            String _strWParam = pParam.sStatusParam.ptszDevSN;

            switch (pParam.eParamType)
            {
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_DEVICE_PLUGGED:
                    _CBCode = CBCODE_DEVICEPLUGED;
                    _dwParam = 0;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_DEVICE_UNPLUGGED:
                    _CBCode = CBCODE_DEVICEPULLOUTED;
                    _dwParam = 0;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_BEGIN_TASK:
                    _CBCode = CBCODE_BEGINTASK;
                    _dwParam = pParam.sParam.dwParam;
                    // Converting a uint above int.MaxValue wraps to a negative number in the
                    // default unchecked context.
                    _sTotalStepCnt = (int)_dwParam;
                    _dwDevStatus = 4;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_DONE_TASK_STEP:
                    _CBCode = CBCODE_DOTASK;
                    // Only the low 16 bits are kept, so 0x00030007 becomes 7.
                    _dwParam = (uint)(UInt16)pParam.sParam.dwParam;
                    _sCurrentStepCnt = (int)_dwParam;
                    _dwDevStatus = 2;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_END_TASK:
                    _CBCode = CBCODE_ENDTASK;
                    _dwParam = pParam.sParam.dwParam;
                    _dwDevStatus = 3;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_TEXT_CHANGED:
                    _CBCode = CBCODE_STATUSTXTCHANGED;
                    _strWParam = pParam.sParam.ptszParam;
                    _strTextChanged = _strWParam;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_WRITE_CODE_FILE:
                    _CBCode = CBCODE_WRITECODEFILE;
                    _strWParam = pParam.sParam.ptszParam;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_SET_PROGRESS_MAX_POS:
                    _CBCode = CBCODE_BEGINSUBTASK;
                    _dwParam = (uint)pParam.sParam.dwParam;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_SET_PROGRESS_POS:
                    _CBCode = CBCODE_DOSUBTASK;
                    _dwParam = (uint)pParam.sParam.dwParam;
                    break;
                case E_GPL32_DOWNLOADER_CALLBACK_PARAM_TYPE.eGPL32_DOWNLOADER_CALLBACK_SEND_TRACK_INFO:
                    _CBCode = CBCODE_SENDTRACKINFO;
                    _strWParam = pParam.sParam.ptszParam;
                    break;
            }
        }

        public MainWindow mainWindow
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }


    }
}
