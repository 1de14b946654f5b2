using System.Windows;
using System.Windows.Controls;
using NPOI.HSSF.UserModel;

namespace TelviLix
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Button operation kinds; each member's int value is fixed explicitly, so the numbers are
        /// not sequential.
        /// </summary>
        public enum E_BtnOptType : int
        {
            eBtn_OPT_DEBUG = 1,
            eBtn_OPT_STOP = 2,
            /// <summary>
            /// The value jumps to 19 here.
            /// </summary>
            eBtn_OPT_ON_OFF_TEST = 19,
        }

        /// <summary>
        /// Chip kinds chosen in the start-up dialog; the value is the m_byChipType index.
        /// </summary>
        public enum QUALIFIER : byte
        {
            FT8161S = 0,
            FT8161Q = 1,
            FS9336AS = 2,
        }

        /// <summary>
        /// Sensor modes chosen in the start-up dialog; the value is m_i16SensorMode.
        /// </summary>
        public enum SensorMode : short
        {
            FOC_SIX_STEP = 0,
            FOC_SENSOR = 1,
            FOC_NO_SENSOR = 2,
        }

        /// <summary>
        /// The curve code compares these with m_byChipType and m_i16SensorMode, as the numeric
        /// checks beside it do (chip 0 or 2 with sensor mode 2).
        /// </summary>
        public enum CHIP_TYPE : byte
        {
            TYPE_FS3637 = 0,
            TYPE_FT8161 = 2,
        }

        public enum SENSORR_MODE : short
        {
            HALL_SENSORR_MODE = 2,
        }

        public enum ERROR_TYPE : int
        {
            VALID = 0,
            INVALID = 1,
        }

        /// <summary>
        /// Operation codes passed to DLL_FT8215CmdPassThrough, as the literal calls pass them:
        /// 0 reads, 1 writes, 7 follows the I2C speed setting.
        /// </summary>
        public enum E_UsbOPT_Type : byte
        {
            eUsbOptType_REG_RD = 0,
            eUsbOptType_REG_WR = 1,
            eUsbOptType_EE_WR = 7,
        }

        /// <summary>
        /// The two arguments of DLL_GPLB32SetOptType for hardware register access (literal 1, 2).
        /// </summary>
        public enum E_USB_COMMON_FORMAT : byte
        {
            eUsbDataType_HWREG = 1,
        }

        public enum E_USB_OPT_TYPE : byte
        {
            eUsbOptType_ReadWrite = 2,
        }

        /// <summary>
        /// DLL_GPLB32SetOptType arguments of the chip ID read: (49, 2) switches the link to I2C,
        /// (19, 19) sets the protocol before a register read.
        /// </summary>
        public enum E_DEBUG_PARA : byte
        {
            PARA_SET_DBGPRTL_TYPE = 19,
            PARA_I2C_MODE_SPEED = 49,
        }

        public enum E_DEBUG_DEVICE : byte
        {
            DEVICE_I2C = 2,
        }

        public enum E_DBGPRTL_TYPE : byte
        {
            PRTL_PARE_BYTE = 19,
        }

        /// <summary>
        /// Pass-through codes of the chip ID read: 7 after the I2C switch, 0 for a register read.
        /// </summary>
        public enum E_MODULE_TYPE : byte
        {
            TYPE_8161C_REG = 0,
            TYPE_8101 = 7,
        }

        /// <summary>
        /// The bridge calls return 0 on success; any other value is a failure.
        /// </summary>
        public enum E_DBG_RET_TYPE : int
        {
            DBG_PORT_ERROR = 1,
        }

        /// <summary>
        /// Speed control modes, as SpdCtrlM_Anolog, SpdCtrlM_DIGITAL and SpdCtrlM_I2C.
        /// </summary>
        public enum E_SPDCTRL_MODE : byte
        {
            eSpdCtrl_RegMod = 2,
        }

        public enum E_TABINDEX : byte
        {
            eTab_I2C = 0,
            eTab_Debug = 1,
        }
    }
}
