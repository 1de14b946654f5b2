/*
 * Runs a WPF dialog that edits one special register configuration structure, reached through
 * m_sSpecialParamCfg.m_eSpecialRegCfg, and starts register and efuse reads through the
 * application's MainWindow. When the window loads, the combo boxes and the check box are filled
 * and set from that structure. After that, most SelectionChanged handlers write the chosen index
 * straight back as a byte, so the structure follows the screen while the user edits. Reset empties
 * most lists, refills them and selects index 0. OK copies the screen once more through
 * UpdateUIDataToParam, raises PassValuesEvent with the structure and closes the window.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;



namespace TelviLix
{
    /// <summary>
    /// SpecialSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SpecialSettingWindow : Window
    {
        //声明一个委托
        public delegate void PassValuesHandler(object sender, PassValuesEventArgs e);
        //声明一个事件成员
        public event PassValuesHandler PassValuesEvent;
        DateTime dtBeginTime;
        DateTime dtEndTime;

        public SpecialSettingWindow()
        {
            // InitializeComponent must run first, because it creates the named controls that every
            // other member of the class reads or writes.
            InitializeComponent();
            InitUserControl();
             // The cast needs the application's main window to be a MainWindow, or it throws
             // InvalidCastException; the register and efuse buttons depend on this reference.
             mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
        }

        /// <summary>
        /// Passing true enables the ten listed boxes and false disables them. Every other control
        /// on the window keeps its current enabled state.
        /// </summary>
        public void DisableComponent(bool bIsEnable)
        {
            this.comboBox_OvpSel.IsEnabled = bIsEnable;
            this.comboBox_OutMap.IsEnabled = bIsEnable;
            this.comboBox_LRev.IsEnabled = bIsEnable;
            this.comboBox_DpmDis.IsEnabled = bIsEnable;
            this.comboBox_SvpwmDis.IsEnabled = bIsEnable;
            this.comboBox_Foc_Dis.IsEnabled = bIsEnable;
            this.comboBox_BootMod.IsEnabled = bIsEnable;
            this.comboBox_OtpMod.IsEnabled = bIsEnable;
            this.comboBox_AnTrgDlyDis.IsEnabled = bIsEnable;
            this.comboBox_ItripTrgDlyDis.IsEnabled = bIsEnable;
        }
        /////////////////////////////////////////////////////////////////////////////////
        //Function:    InitUserControl
        //Description: Initailize USER Window Control
        //Calls:        
        //Called By:  USER Window constructor
        //InputPara:    NA
        //OutputPara:   NA
        //ReturnValue:  NA
        //Others:       NA
        /////////////////////////////////////////////////////////////////////////////////
        int InitUserControl()
        {



            // Does nothing and always returns 0; the constructor ignores the result.
            return 0;



        }

        /////////////////////////////////////////////////////////////////////////////////
        //Function:    LoadUserConfigUI
        //Description: Load Configuration Structure to Default Value
        //Calls: 
        //Called By:  
        //InputPara:    NA
        //OutputPara:   NA
        //ReturnValue:  NA
        //Others: 
        /////////////////////////////////////////////////////////////////////////////////
        int LoadUserConfigUI()
        {
           
            // Items must exist before SelectedIndex is set. The boxes whose lists AddComboBoxItems
            // builds therefore get their entries first and are only selected near the end of this
            // method.
            AddComboBoxItems();
              //byIsdDir
            comboBox_IsdDirRev.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_IsdDirRev.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_IsdDirRev.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byIsdDirRev;
             //byOvpSel
            comboBox_OvpSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_OvpSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_OvpSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byOvpSel;

            //byOutMap
            comboBox_OutMap.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_OutMap.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            // comboBox_OutMap, comboBox_LRev, comboBox_SvpwmDis and comboBox_IdleBrakeEn get their
            // items only here. ClearUIContent leaves them alone, so after Reset they still hold
            // these two entries.
            comboBox_OutMap.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byOutMap;
      

            //byLRev
            comboBox_LRev.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_LRev.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_LRev.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byLRev;
         
       
            //byDpmDis
            comboBox_DpmDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_DpmDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_DpmDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byDpmDis;
   
       
       
            //byTsdDis
            comboBox_Tsd_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_Tsd_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_Tsd_Dis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis;
       
       
       
            //bySvpwmDis
            comboBox_SvpwmDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_SvpwmDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_SvpwmDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.bySvpwmDis;
      
       
            //byFocDis
            comboBox_Foc_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_Foc_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_Foc_Dis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byFocDis;
      
       
      
            //byBootMod
            comboBox_BootMod.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_BootMod.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_BootMod.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byBootMod;
       
       
    

            //byUvloDis
            comboBox_UvloDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_UvloDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_UvloDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byUvloDis;
    

       
            //byTsdDis
            comboBox_TsdDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_TsdDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            // By the time this box is set, comboBox_Tsd_Dis already shows byTsdDis, so both boxes
            // open on the same index.
            comboBox_TsdDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis;
      
            //byIdleBrakeEn
            comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_IdleBrakeEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;

            //byTsMin
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq0"));//0
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq1"));//1
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq2"));//2
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq3"));//3
            // byTSMin selects one of four carrier frequency labels, so only the values 0 to 3 have
            // an entry to select.
            comboBox_TsMin.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTSMin;

            //byRvsAlignEn
            comboBox_RvsAlignEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_RvsAlignEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_RvsAlignEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsAlignEn;
            //byRvsCurSel
            comboBox_RvsCurSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_RvsCurSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_RvsCurSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsCutSel;


            //byNewSingle
            if (m_sSpecialParamCfg.m_eSpecialRegCfg.byNewSingle == 1)
                checkBox_SmpMode.IsChecked = true;
            else
                checkBox_SmpMode.IsChecked = false;
            //byDigTest
            for (int i = 0; i < 64; i++)
            {

                // The DigTest list holds the text 0 to 63, so the index and the shown number
                // match; for example, a stored byDigTst of 37 selects the entry 37.
                string str = i.ToString();
                comboBox_DigTest.Items.Add(str);


            }
            comboBox_DigTest.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byDigTst;
            //byDigMoniCt
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt0"));//0
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt1"));//1
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt2"));//2
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt3"));//3
            // byDigMoniCt selects one of four labels by index 0 to 3.
            comboBox_DigMoniCt.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byDigMoniCt;

            //byTestMode
            comboBox_TestMode.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_TestMode.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_TestMode.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTestMode;
            //byIrefDis
            comboBox_IrefDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_IrefDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_IrefDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byIrefDis;
            //ItripTrgDlyDis

            this.comboBox_ItripTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis0"));  //0
            this.comboBox_ItripTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis1"));  //1       
            // A stored value of 0 or 1 picks one of the two labels added just above.
            this.comboBox_ItripTrgDlyDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis;

            //AnTrgDlyDis

            this.comboBox_AnTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis0"));  //0
            // Both delay boxes take their labels from the Cfg_ItripTrgDlyDis resources, so
            // comboBox_AnTrgDlyDis shows the same two entries as comboBox_ItripTrgDlyDis.
            this.comboBox_AnTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis1"));  //1       
            this.comboBox_AnTrgDlyDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.AnTrgDlyDis;

            //FOCLdVoltKp FOCLqVoltKp  FOCFluxVoltKp
            comboBox_FocLdVoltKp.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byFocLdVoltKp;
            // The three Kp boxes hold 0 to 31 from AddComboBoxItems, so a stored Kp of 12 selects
            // the entry 12.
            comboBox_FocLqVoltKp.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byFocLqVoltKp;
            comboBox_FocFluxVoltKp.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp;


            // OtpMod HallOvMd HallLttEn OvpDis StallTstEn Cmp0CkSel 
            comboBox_OtpMod.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byOtpMod;
            comboBox_HallOvMd.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallOvMd;
            comboBox_HallLttEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallLttEn;
            
            comboBox_OvpDis.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byOvpDis;
            comboBox_StallTstEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byStallTstEn;
            comboBox_Cmp0CkSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byCmp0CkSel;

            // These boxes got their enable and disable entries in AddComboBoxItems and are only
            // selected here, with 0 showing disable and 1 showing enable.
            comboBox_VspDivSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byVspDivSel;
            comboBox_UvloSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byUvloSel;

            comboBox_LtpHysPd.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byLtpHysPd;
            comboBox_LcpHys.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byLcpHys;



            // Always returns 0; Window_Loaded ignores the result.
            return 0;
        }

        /// <summary>
        /// Fills the lists that the load path and the reset path share: 32 numeric entries for each
        /// Kp box, and the two enable labels for ten more boxes. It only appends, so calling it
        /// twice without emptying the lists in between would double every list. For this reason
        /// btn_Reset_Click clears the boxes before LoadDefaultUI calls it again.
        /// </summary>
        private void AddComboBoxItems()
        {
            for (int i = 0; i < 32; i++)
            {
                // The entry text is the loop counter, so item i reads i, and 31 is the largest Kp
                // value these boxes offer.
                comboBox_FocLdVoltKp.Items.Add(i.ToString());
                comboBox_FocLqVoltKp.Items.Add(i.ToString());
                comboBox_FocFluxVoltKp.Items.Add(i.ToString());
            }

            
            // The ten two-item boxes from here on all list disable at index 0 and enable at index
            // 1.
            comboBox_OtpMod.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_OtpMod.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_HallOvMd.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_HallOvMd.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_HallLttEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_HallLttEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            
            comboBox_OvpDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_OvpDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_StallTstEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_StallTstEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            

            comboBox_Cmp0CkSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_Cmp0CkSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_VspDivSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_VspDivSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_UvloSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_UvloSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_LtpHysPd.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_LtpHysPd.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable

            comboBox_LcpHys.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_LcpHys.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
        }

        /////////////////////////////////////////////////////////////////////////////////
        //Function:    LoadDefaultUI
        //Description: Load Configuration Structure to Default Value
        //Calls: 
        //Called By:  
        //InputPara:    NA
        //OutputPara:   NA
        //ReturnValue:  NA
        //Others: 
        /////////////////////////////////////////////////////////////////////////////////
        void LoadDefaultUI()
        {

            // Rebuilds the lists that ClearUIContent emptied and selects index 0 everywhere. It
            // must run after ClearUIContent; otherwise the lists it appends to would hold their
            // entries twice.
            AddComboBoxItems();
            //byIsdDir
            comboBox_IsdDirRev.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_IsdDirRev.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_IsdDirRev.SelectedIndex = 0;
            //byOvpSel
            comboBox_OvpSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_OvpSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_OvpSel.SelectedIndex = 0;
            // These four boxes are not cleared on Reset and keep the items LoadUserConfigUI added,
            // so only their index is set back here.
            comboBox_OutMap.SelectedIndex = 0;
            comboBox_LRev.SelectedIndex = 0;
            comboBox_SvpwmDis.SelectedIndex = 0;
            comboBox_IdleBrakeEn.SelectedIndex = 0;



            //byDpmDis
            comboBox_DpmDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_DpmDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_DpmDis.SelectedIndex = 0;



            //byTsdDis
            comboBox_Tsd_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_Tsd_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_Tsd_Dis.SelectedIndex = 0;



            //byFocDis
            comboBox_Foc_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_Foc_Dis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_Foc_Dis.SelectedIndex =0;



            //byBootMod
            comboBox_BootMod.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_BootMod.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_BootMod.SelectedIndex = 0;

            //byUvloDis
            comboBox_UvloDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_UvloDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_UvloDis.SelectedIndex = 0;



            //byTsdDis
            comboBox_TsdDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_TsdDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_TsdDis.SelectedIndex = 0;



            //byTsMin
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq0"));//0
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq1"));//1
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq2"));//2
            comboBox_TsMin.Items.Add((string)this.FindResource("Cfg_CarrierFreq3"));//3
            comboBox_TsMin.SelectedIndex = 0;

            //byRvsAlignEn
            comboBox_RvsAlignEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_RvsAlignEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_RvsAlignEn.SelectedIndex = 0;
            //byRvsCurSel
            comboBox_RvsCurSel.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_RvsCurSel.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_RvsCurSel.SelectedIndex = 0;


            //byNewSingle

            checkBox_SmpMode.IsChecked = false;
            //byDigTest
            for (int i = 0; i < 64; i++)
            {

                // Builds the same 0 to 63 DigTest list as LoadUserConfigUI; the default selects
                // the entry 0.
                string str = i.ToString();
                comboBox_DigTest.Items.Add(str);


            }
            // Setting checkBox_SmpMode.IsChecked above raises no Click event, so byNewSingle keeps
            // its old value until OK copies the check box state through UpdateUIDataToParam.
            comboBox_DigTest.SelectedIndex = 0;
            //byDigMoniCt
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt0"));//0
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt1"));//1
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt2"));//2
            comboBox_DigMoniCt.Items.Add((string)this.FindResource("Cfg_SPDigMoniCt3"));//3
            comboBox_DigMoniCt.SelectedIndex = 0;

            //byTestMode
            comboBox_TestMode.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_TestMode.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_TestMode.SelectedIndex =0;
            //byIrefDis
            comboBox_IrefDis.Items.Add((string)this.FindResource("Cfg_UserEnable0"));//0 disable
            comboBox_IrefDis.Items.Add((string)this.FindResource("Cfg_UserEnable1"));//1 enable
            comboBox_IrefDis.SelectedIndex = 0;
            //ItripTrgDlyDis

            this.comboBox_ItripTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis0"));  //0
            this.comboBox_ItripTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis1"));  //1       
            this.comboBox_ItripTrgDlyDis.SelectedIndex = 0;
            //AnTrgDlyDis

            this.comboBox_AnTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis0"));  //0
            this.comboBox_AnTrgDlyDis.Items.Add((string)this.FindResource("Cfg_ItripTrgDlyDis1"));  //1       
            this.comboBox_AnTrgDlyDis.SelectedIndex = 0;
            //FOCLdVoltKp FOCLqVoltKp  FOCFluxVoltKp
            comboBox_FocLdVoltKp.SelectedIndex = 0;
            comboBox_FocLqVoltKp.SelectedIndex = 0;
            comboBox_FocFluxVoltKp.SelectedIndex = 0;


            // OtpMod HallOvMd HallLttEn OvpDis StallTstEn Cmp0CkSel 
            comboBox_OtpMod.SelectedIndex = 0;
            comboBox_HallOvMd.SelectedIndex = 0;
            comboBox_HallLttEn.SelectedIndex = 0;

            comboBox_OvpDis.SelectedIndex = 0;
            comboBox_StallTstEn.SelectedIndex = 0;
            comboBox_Cmp0CkSel.SelectedIndex = 0;

            comboBox_VspDivSel.SelectedIndex = 0;
            comboBox_UvloSel.SelectedIndex = 0;

            comboBox_LtpHysPd.SelectedIndex = 0;
            // Through the SelectionChanged handlers, each zero index set here also reaches the
            // structure, so after Reset most defaults are stored before OK is pressed. byNewSingle
            // is the exception noted above.
            comboBox_LcpHys.SelectedIndex = 0;



        }
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
             // UpdateUIDataToParam runs first, so the structure sent with the event matches the
             // screen, including the check box state for byNewSingle and the final byTsdDis.
             UpdateUIDataToParam();
            ParamStructureDef.S_SpecialRegCfg refstr;
        
                refstr=new ParamStructureDef.S_SpecialRegCfg();
            refstr = m_sSpecialParamCfg.m_eSpecialRegCfg;
             // The event arguments wrap m_eSpecialRegCfg as it stands after that refresh; this is
             // how subscribers receive the edited settings.
             PassValuesEventArgs mrefstr = new PassValuesEventArgs(refstr);


             // Subscribers run synchronously, before Close, so they see the window still open and
             // m_sSpecialParamCfg in its final state.
             PassValuesEvent(this, mrefstr);
            

            Close();
        



        }

        /// <summary>
        /// Filling the boxes here rather than in the constructor lets m_sSpecialParamCfg be
        /// assigned after construction. It has to be set before the window loads.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
         
            this.LoadUserConfigUI();
        }
        /// <summary>
        /// Holds the structure that every handler edits in place through m_eSpecialRegCfg. Because
        /// each access dereferences it, it must not be null once the window has loaded.
        /// </summary>
        public ParamStructureDef m_sSpecialParamCfg { get; set; }

        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            // The order matters: clearing first means that LoadDefaultUI's appends give each box
            // one copy of its entries. If a handler fires while its box is empty, it reads
            // SelectedIndex -1, which the byte cast stores as 255 until LoadDefaultUI selects 0.
            ClearUIContent();
            this.LoadDefaultUI();
        }

        /////////////////////////////////////////////////////////////////////////////////
        //Function:    ClearUIContent
        //Description: 清除当前所有combobox对象内容
        //Calls: 
        //Called By:  
        //InputPara:    NA
        //OutputPara:   NA
        //ReturnValue:  NA
        //Others: 
        /////////////////////////////////////////////////////////////////////////////////
        bool ClearUIContent()
        {
            // Clears 30 lists, which are exactly the ones LoadDefaultUI refills. The four boxes
            // LoadDefaultUI only re-selects are left untouched.
            this.comboBox_IsdDirRev.Items.Clear();
            this.comboBox_OvpSel.Items.Clear();
            this.comboBox_DpmDis.Items.Clear();
            this.comboBox_Tsd_Dis.Items.Clear();
            this.comboBox_Foc_Dis.Items.Clear();
            this.comboBox_BootMod.Items.Clear();
            this.comboBox_UvloDis.Items.Clear();
            this.comboBox_TsdDis.Items.Clear();
            this.comboBox_TsMin.Items.Clear();
            this.comboBox_RvsAlignEn.Items.Clear();
            this.comboBox_RvsCurSel.Items.Clear();
            this.comboBox_DigTest.Items.Clear();
            this.comboBox_DigMoniCt.Items.Clear();
            this.comboBox_TestMode.Items.Clear();
            this.comboBox_IrefDis.Items.Clear();
            this.comboBox_ItripTrgDlyDis.Items.Clear();
            this.comboBox_AnTrgDlyDis.Items.Clear();
            this.comboBox_FocLdVoltKp.Items.Clear();
            this.comboBox_FocLqVoltKp.Items.Clear();
            this.comboBox_FocFluxVoltKp.Items.Clear();
            // OtpMod HallOvMd HallLttEn OvpDis StallTstEn Cmp0CkSel 
            this.comboBox_OtpMod.Items.Clear();
            this.comboBox_HallOvMd.Items.Clear();
            this.comboBox_HallLttEn.Items.Clear();
            this.comboBox_OvpDis.Items.Clear();
            this.comboBox_StallTstEn.Items.Clear();
            this.comboBox_Cmp0CkSel.Items.Clear();

            this.comboBox_VspDivSel.Items.Clear();
            this.comboBox_UvloSel.Items.Clear();

            this.comboBox_LtpHysPd.Items.Clear();
            this.comboBox_LcpHys.Items.Clear();
            // Always returns true; btn_Reset_Click ignores the result.
            return true;
        }


        /// <summary>
        /// This copies the screen selections into the structure in one pass. byTsdDis is written
        /// twice, from comboBox_Tsd_Dis and then from comboBox_TsdDis; their handlers keep the two
        /// boxes on the same index, so both give the value last chosen.
        /// </summary>
        int UpdateUIDataToParam()
        {//byIsdDir
            // Only the controls listed here are copied. byIdleBrakeEn, both trigger-delay fields,
            // the three Kp values and the ten two-item fields filled by AddComboBoxItems reach the
            // structure only through their SelectionChanged handlers.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byIsdDirRev = (byte)comboBox_IsdDirRev.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byOvpSel = (byte)comboBox_OvpSel.SelectedIndex;

            m_sSpecialParamCfg.m_eSpecialRegCfg.byOutMap = (byte)comboBox_OutMap.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLRev = (byte)comboBox_LRev.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDpmDis = (byte)comboBox_DpmDis.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis = (byte)comboBox_Tsd_Dis.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.bySvpwmDis = (byte)comboBox_SvpwmDis.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byFocDis = (byte)comboBox_Foc_Dis.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byBootMod = (byte)comboBox_BootMod.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byUvloDis = (byte)comboBox_UvloDis.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis = (byte)comboBox_TsdDis.SelectedIndex;

            m_sSpecialParamCfg.m_eSpecialRegCfg.byTSMin = (byte)comboBox_TsMin.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsAlignEn = (byte)comboBox_RvsAlignEn.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsCutSel = (byte)comboBox_RvsCurSel.SelectedIndex;

            // Checked maps to 1. Unchecked and the indeterminate null state both map to 0, because
            // the nullable IsChecked is compared with true.
            if (checkBox_SmpMode.IsChecked == true)
                m_sSpecialParamCfg.m_eSpecialRegCfg.byNewSingle = 1;
            else
                m_sSpecialParamCfg.m_eSpecialRegCfg.byNewSingle = 0;
            // Indexes are stored unchanged: the DigTest index 0 to 63 and the DigMoniCt index 0 to
            // 3 become the bytes themselves.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDigTst = (byte)comboBox_DigTest.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDigMoniCt = (byte)comboBox_DigMoniCt.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTestMode = (byte)comboBox_TestMode.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byIrefDis = (byte)comboBox_IrefDis.SelectedIndex;




            // Always returns 0; btn_OK_Click ignores the result.
            return 0;
        }

       
        /// <summary>
        /// Set once in the constructor; the register and efuse buttons call their work through this
        /// reference.
        /// </summary>
        public MainWindow mainWindow { get; set; }

        private void btn_ReadReg_Click(object sender, RoutedEventArgs e)
        {
           
                //show REG Table
                int iResult = 0;
                // The 0% text is always replaced before the handler returns, so only the final
                // status stays on screen.
                label_RegStatus.Content = "Status2: 0%";
                // ReadRegister returning 0 counts as success; any other value is reported as
                // failure.
                iResult = mainWindow.ReadRegister();
                if (iResult == 0)
                {

                    label_RegStatus.Content = "Status2:100%...read register successfully";
                }

                else
                {
                    label_RegStatus.Content = "Status2:80%...read register fail";
                
                }

        }

        private void btn_OpenEfuse_Click(object sender, RoutedEventArgs e)
        {
            // A save dialog is used only to choose the path that btn_ReadEfuse_Click later passes
            // to LogEfuse2Bin. Nothing is read or written here.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin";
            // FilterIndex counts from 1, so this selects the only filter in the list.
            dlg.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not move it.
            dlg.RestoreDirectory = true;


            // ShowDialog returns a nullable bool. Cancelling gives false and leaves the text box
            // as it was.
            if (dlg.ShowDialog() == true)
            {
                textBox_ReadEfuse.Text = dlg.FileName;
            }
        }

        private void btn_ReadEfuse_Click(object sender, RoutedEventArgs e)
        {

            int iResult = 0;
            string sFilePath = textBox_ReadEfuse.Text;
            // Only an empty path is rejected. The text is not otherwise checked before it goes to
            // LogEfuse2Bin.
            if (sFilePath.Length == 0)
            {
                MessageBox.Show("file path is empty, please specify a bin file name to readback");
                return;
            }
            label_EfuseStatus.Content = "Status1:20%...";
            // HandleVerifyFlow must return 0 before anything is logged. A nonzero result stops at
            // the 30% message, and LogEfuse2Bin is not called.
            iResult = mainWindow.HandleVerifyFlow();

            if (iResult != 0)
                
                label_EfuseStatus.Content = "Status1:30%...Read efuse fail";
            
            else
            {
                label_EfuseStatus.Content = "Status1:60%...";
                // Writing the file is the second gate: a nonzero result stops at the 70% message,
                // and the readback label keeps its old text.
                iResult = mainWindow.LogEfuse2Bin(sFilePath);

                if (iResult != 0)
                {
                    label_EfuseStatus.Content = "Status1:70%...Log efuse fail";
                }
                else
                {

                    label_EfuseStatus.Content = "Status1:80%...";
             
                    // The X4 format gives at least four upper-case hex digits, so an m_wTgtSrcVal
                    // of 26 shows as 0x001A.
                    string strEfuseReadback = string.Format("0x{0:X4}",mainWindow.m_wTgtSrcVal);
                    label_readEfuseAdmin.Content = strEfuseReadback;
                    // Only the last status text set in this handler remains visible, so a full
                    // success always ends on the 100% message.
                    label_EfuseStatus.Content = "Status1:100%.Read efuse successfully";
                }
            }
        }

        /// <summary>
        /// btn_ReadRegister的回调函数
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件</param>
        private void btn_ReadReg_Click_1(object sender, RoutedEventArgs e)
        {
            //show REG Table
            int iResult = 0;
            label_RegStatus.Content = "Status2: 0%";
            // Follows the same steps and messages as btn_ReadReg_Click: 0 from ReadRegister means
            // success, and anything else means failure.
            iResult = mainWindow.ReadRegister();
            if (iResult == 0)
            {

                label_RegStatus.Content = "Status2:100%...read register successfully";
            }

            else
            {
                label_RegStatus.Content = "Status2:80%...read register fail";

            }
        }



        private void comboBox_IsdDirRev_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each SelectionChanged handler below stores the new index as a byte as soon as the
            // user picks. Closing the window without OK still leaves these edits in
            // m_sSpecialParamCfg; only PassValuesEvent is skipped.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byIsdDirRev = (byte)comboBox_IsdDirRev.SelectedIndex;
        }

        private void comboBox_OvpSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byOvpSel = (byte)comboBox_OvpSel.SelectedIndex;
        }

        private void comboBox_OutMap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Has no matching Items.Clear on Reset; this box keeps its two entries, so its index
            // stays 0 or 1.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byOutMap = (byte)comboBox_OutMap.SelectedIndex;
        }

        private void comboBox_LRev_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLRev = (byte)comboBox_LRev.SelectedIndex;
        }

        private void comboBox_DpmDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDpmDis = (byte)comboBox_DpmDis.SelectedIndex;
        }



        /// <summary>
        /// This box and comboBox_TsdDis both write byTsdDis. Whichever one changed last holds the
        /// value, and the other box is set to the same index.
        /// </summary>
        private void comboBox_Tsd_Dis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis = (byte)comboBox_Tsd_Dis.SelectedIndex;
            comboBox_TsdDis.SelectedIndex = comboBox_Tsd_Dis.SelectedIndex;
        }

        private void comboBox_SvpwmDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.bySvpwmDis = (byte)comboBox_SvpwmDis.SelectedIndex;
        }

        private void comboBox_Foc_Dis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byFocDis = (byte)comboBox_Foc_Dis.SelectedIndex;
        }

        private void comboBox_BootMod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byBootMod = (byte)comboBox_BootMod.SelectedIndex;
        }

        private void comboBox_UvloDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byUvloDis = (byte)comboBox_UvloDis.SelectedIndex;
        }

        private void comboBox_TsdDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdDis = (byte)comboBox_TsdDis.SelectedIndex;
            // Setting the other box to the index it already has raises no SelectionChanged. The
            // two paired handlers therefore stop after one round trip.
            comboBox_Tsd_Dis.SelectedIndex = comboBox_TsdDis.SelectedIndex;
        }

        private void comboBox_IdleBrakeEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = (byte)comboBox_IdleBrakeEn.SelectedIndex;
        }

        private void comboBox_TsMin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes 0 to 3 match the four carrier frequency entries, so the stored byTSMin never
            // goes above 3 from this box.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTSMin = (byte)comboBox_TsMin.SelectedIndex;
        }

        private void comboBox_RvsAlignEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsAlignEn = (byte)comboBox_RvsAlignEn.SelectedIndex;
        }

        private void comboBox_RvsCurSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRvsCutSel = (byte)comboBox_RvsCurSel.SelectedIndex;
        }

        private void checkBox_SmpMode_Click(object sender, RoutedEventArgs e)
        {
            

                // Handles Click rather than a change event, so it runs for user clicks but not
                // when LoadUserConfigUI or LoadDefaultUI set IsChecked in code.
                if (checkBox_SmpMode.IsChecked == true)
                    m_sSpecialParamCfg.m_eSpecialRegCfg.byNewSingle = 1;
                else
                    m_sSpecialParamCfg.m_eSpecialRegCfg.byNewSingle = 0;
        }

        private void comboBox_DigTest_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            // The DigTest index equals the shown number, so picking the entry 63 stores 63.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDigTst = (byte)comboBox_DigTest.SelectedIndex;
        
        }

        private void comboBox_TestMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTestMode = (byte)comboBox_TestMode.SelectedIndex;
        }

        private void comboBox_DigMoniCt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byDigMoniCt = (byte)comboBox_DigMoniCt.SelectedIndex;
        }

        private void comboBox_IrefDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads whichever ComboBox raised the event, so the stored byte follows the sender
            // rather than a fixed control name.
            ComboBox cbx = sender as ComboBox;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byIrefDis = (byte)cbx.SelectedIndex;
        }

        private void comboBox_ItripTrgDlyDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 or 1 picks one of the two Cfg_ItripTrgDlyDis labels, which
            // comboBox_AnTrgDlyDis shares.
            m_sSpecialParamCfg.m_eSpecialRegCfg.ItripTrgDlyDis = (byte)comboBox_ItripTrgDlyDis.SelectedIndex;
        }

        private void comboBox_AnTrgDlyDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.AnTrgDlyDis = (byte)comboBox_AnTrgDlyDis.SelectedIndex;
        }

        private void comboBox_FocLdVoltKp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Kp indexes run from 0 to 31, which fits in a byte, so the stored value equals the
            // shown number.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byFocLdVoltKp = (byte)comboBox_FocLdVoltKp.SelectedIndex;
        }

        private void comboBox_FocLqVoltKp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byFocLqVoltKp = (byte)comboBox_FocLqVoltKp.SelectedIndex;
        }

        private void comboBox_FocFluxVoltKp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp = (byte)comboBox_FocFluxVoltKp.SelectedIndex;
        }

        private void comboBox_OtpMod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byOtpMod = (byte)comboBox_OtpMod.SelectedIndex;
        }

        private void comboBox_HallOvMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallOvMd = (byte)comboBox_HallOvMd.SelectedIndex;
        }

        private void comboBox_HallLttEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallLttEn = (byte)comboBox_HallLttEn.SelectedIndex;
        }

        private void comboBox_DrvDisMod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void comboBox_OvpDis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the other two-item boxes, 0 is the disable entry and 1 is the enable entry.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byOvpDis = (byte)comboBox_OvpDis.SelectedIndex;
        }

        private void comboBox_StallTstEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byStallTstEn = (byte)comboBox_StallTstEn.SelectedIndex;
        }

        private void comboBox_Cmp0CkSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byCmp0CkSel = (byte)comboBox_Cmp0CkSel.SelectedIndex;
        }

        private void comboBox_VspDivSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byVspDivSel = (byte)comboBox_VspDivSel.SelectedIndex;
        }

        private void comboBox_UvloSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byUvloSel = (byte)comboBox_UvloSel.SelectedIndex;
        }

        private void comboBox_LtpHysPd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLtpHysPd = (byte)comboBox_LtpHysPd.SelectedIndex;
        }

        private void comboBox_LcpHys_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Like the rest of the ten boxes filled by AddComboBoxItems, this field reaches the
            // structure only through this handler, not through UpdateUIDataToParam.
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLcpHys = (byte)comboBox_LcpHys.SelectedIndex;
        }
    }
}
