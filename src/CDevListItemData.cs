/*
 * Describes one device entry. It keeps the device's serial number and its current worker state,
 * and defines the numeric code sets used with it: worker states, memory access areas, memory
 * operations, motor states and fault bits. The only behaviour is a get/set property, so every
 * state change comes from the code that holds the instance.
 */
using NPOI;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows;
using System.Xml.Serialization;

namespace TelviLix
{
    public class CDevListItemData
    {

#region 枚举
        public enum WORKER_STATE
        {
            WS_IDLE = 0,	                // 空闲
            WS_READY = 1,	                // 匹配就绪
            WS_DOINGTASK = 2,	            // 正在做任务
            WS_ENDEDTASK = 3,	            // 任务结束
            WS_DOWAIT = 4,                  // 空闲，三次失败信息
            WS_WAITRESETTYPE = 5,           // 好片重新标定电流
        }

        /// <summary>
        /// The numbers are neither in declaration order nor contiguous, so convert codes by value
        /// rather than by position when exchanging them.
        /// </summary>
        public enum E_MEMACC
        {//必须和加密器端的E_MEMACC定义一样
            eMemAcc_AREA_DATA = 1,		// Direct mode memory
            eMemAcc_AREA_IDATA = 2,		// Indrect mode memory
            eMemAcc_AREA_XDATA = 19,    // xdata memory
            eMemAcc_AREA_SFR = 4,		// SFR mode memory
            eMemAcc_AREA_CODE = 5,		// FLASH code memory
        };

        public enum E_MEMOPT
        {//必须和加密器端的E_MEMOPT定义一样
            eMemOpt_Unkonwn = 0,
            eMemOpt_PIN_MON = 1,
            eMemOpt_TESTER = 2,
            eMemOpt_BCFG = 19,
            eMemOpt_CCFG = 4,
            eMemOpt_BMTP = 5,
            eMemOpt_CMTP = 6,
            eMemOpt_OnlyPrePrg = 39,
            eMemOpt_OnlyChipErase = 40,
            eMemOpt_OnlyWrite = 133,
            eMemOpt_Addr = 48,//address
            eMemOpt_Data = 49,//value
            eMemOpt_Reset = 50,
        };
        #endregion
        #region 属性

        /// <summary>
        /// Plain wrapper over m_WorkerState with no checks, so any WORKER_STATE value, including an
        /// undefined cast integer, is stored as given.
        /// </summary>
        public WORKER_STATE DevWorkState
        {
            get 
            {
                return m_WorkerState;
            }
            set
            {
                m_WorkerState = value;
            }
        }
        private WORKER_STATE m_WorkerState = WORKER_STATE.WS_IDLE;
        #endregion
        #region 操作
        /// <summary>
        /// Public field with no initializer, so it is null until the owner assigns a serial number.
        /// </summary>
        public string m_strDevSN;

        #endregion


        #region 具体的功能逻辑
        #region 电机状态机
        #region 电机状态枚举
        public enum MOTOR_STATE
        {
            MS_IDLE = 0,
            MS_INITIAL = 1,
            MS_ISD = 2,
            MS_START = 3,
            MS_RUN = 4,
            MS_BRAKE = 5,
            MS_ALIGN = 6,
            MS_FAULT = 7,
            MS_SLEEP = 8,
            MS_IPD = 9
        };
        #endregion

        /// <summary>
        /// Each fault is a single bit from 0x01 up to 0x20, so several faults can be combined with
        /// OR into one mask and tested with AND; for example, under-voltage plus over-current gives
        /// 0x24.
        /// </summary>
        public enum FAULT_STATE
        {
            FS_DUZHAN = 0x01,		//堵转
            FS_LOSSPHASE = 0x02,	//掉相
            FS_UNDERVOL = 0x04,	    //欠压
            FS_OVERVOL = 0x08,		//过压
            FS_OVERTMEP = 0x10,		//过温
            FS_OVERCURRENT = 0x20,	//过流
        };
        #endregion
        #endregion

    }
}
