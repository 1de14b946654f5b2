/*
 * Runs a repeated motor on/off test, records whether each on phase reaches a target speed, and
 * exports a one-row summary to Excel. There are two ways to drive the cycles. In the first, a
 * worker loop (DispatcherThread) hands control back and forth to OnTimer and OffTimer through
 * m_bStartFlag and m_bStopFlag. In the second, OnOffTimer switches between on and off phases, and
 * readTimer samples speed during each on phase. Both paths share the counters in
 * m_sMotorParamCfg.m_sOnOffTestCfg and write the speed duty to m_sUserStatusInfoCfg.bySpdCtrl
 * before calling ExecuteDebugOperation. Each cycle adds one PASS or FAIL record to
 * m_OnOffTestTotalList.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data;


namespace TelviLix
{
    public partial class MainWindow : Window
    {
        #region OnOff logic

        /// <summary>
        /// Never returns, so it must run on its own thread. Each pass runs up to wTotalSetCnt
        /// cycles. A cycle waits for timer_OnTick to clear m_bStartFlag and then for timer_OffTick
        /// to clear m_bStopFlag.
        /// </summary>
        public void DispatcherThread()
        {
            do
            {
                Thread.Sleep(100);
                byte byTmp1 = 0, byTmp2 = 0;
                int i = 0;

                // The total is read once per pass. If it is zero, the for loop is skipped, i
                // equals wTotal at 0, and the test is marked finished at once.
                UInt16 wTotal = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;

                // The loop also stops early when m_bFinishedTest or m_bCanceled is set between
                // cycles.
                for (i = 0; (!m_bFinishedTest && !m_bCanceled) && i < wTotal; i++)
                {
                    OutputDebugString("begin onoff..\r\n");
                    // Loops continuously until timer_OnTick clears m_bStartFlag, which hands
                    // control to the off phase below.
                    while (true)
                    {
                        // Written before the on phase ends, so timer_OffTick and UpdateCnt compare
                        // against the current cycle's number (1-based).
                        m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = (UInt16)(i + 1);
                        // byTmp1 makes sure OnTimer is started only once per cycle even though
                        // this loop repeats. The off branch resets it to 0 for the next cycle.
                        if (byTmp1 == 0)
                        {
                            byTmp1 = 1;
                            OnTimer.Start();
                            byTmp2 = 0;
                        }
                        if (!m_bStartFlag)
                        {
                            this.OnTimer.Stop();
                            break;
                        }
                    }
                    if (m_bFinishedTest || m_bCanceled) break;

                    // Mirror of the on loop: starts OffTimer once, then waits until timer_OffTick
                    // clears m_bStopFlag.
                    while(true)
                    {
                        if (byTmp2 == 0)
                        {
                            byTmp2 = 1;
                            this.OffTimer.Start();
                            byTmp1 = 0;
                        }
                        if (!m_bStopFlag)
                        {
                            this.OffTimer.Stop();
                            break;
                        }
                    }

                    // The text box belongs to the UI thread, so UpdateCnt is queued there
                    // asynchronously. The loop does not wait for it to run.
                    this.textBox_DoneCnt.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(UpdateCnt));
                    Thread.Sleep(100);
                }
                // Reached after a normal end or an early break. Only a full run, where i reaches
                // wTotal, sets the finished flag.
                if (wTotal == i)
                {
                    m_bFinishedTest = true;
                    OutputDebugString("finished\r\n");
                }
                Thread.Sleep(100);
            } while (true);
        }

        /// <summary>
        /// Runs on the UI thread. It shows the executed count. On the last cycle, or when finished,
        /// it also restores the display, disables btnDebug, and sends the stop duty one more time.
        /// </summary>
        private void UpdateCnt()
        {
            UInt16 wExecutedCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;

            // Example: total 10, executed 10, so the stop branch runs. At executed 9 only the
            // count is shown.
            if ((wExecutedCnt == m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt) || m_bFinishedTest)
            {
                bool bStop = true;
                HandleOnoffDisplay(bStop);
                btnDebug.IsEnabled = bStop ? false : true;

                byte byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byTmp;

                int iResult = ExecuteDebugOperation();
            }

            this.textBox_DoneCnt.Text = wExecutedCnt.ToString();
        }

        /// <summary>
        /// Ends the on phase for the worker loop. It applies the stop duty, cancels the background
        /// worker, and, unless the test was canceled, sends the change.
        /// </summary>
        private void timer_OnTick(object sender, EventArgs e)
        {
            byte byTmp = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byTmp;

            this.CancelBackWorker();
            int iResult = 0;

            if (!m_bCanceled)
                iResult = ExecuteDebugOperation();

            byte byDirValue = m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch;
            byte byMotorDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;

            // Direction flips only when both the config switch is 1 and the checkbox is ticked.
            // The new direction takes effect at the next ExecuteDebugOperation.
            if (byDirValue == 1 && (this.checkBox_DirSwitch.IsChecked == true))
            {
                if (byMotorDir == 1)
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 0;
                else
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 1;
            }
            // This flag change releases the worker's first loop, and setting m_bStopFlag arms the
            // second one.
            m_bStartFlag = false;
            m_bStopFlag = true;
            OutputDebugString("start");
        }

        /// <summary>
        /// Starts the next on phase by applying the start duty.
        /// </summary>
        private void timer_OffTick(object sender, EventArgs e)
        {
            int iResult = 0;

            byte byStartDuty = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byStartDuty;
            bw.CancelAsync();

            bool bok = true;
            // Nothing is sent if the test was canceled or this was the last cycle. For example,
            // executed 10 of 10 leaves the motor at the stop duty.
            bok = m_bCanceled || (m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt == m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt);
            if (!bok)
                iResult = ExecuteDebugOperation();

            // Releases the worker's off loop and re-arms its on loop for the next cycle.
            m_bStartFlag = true;
            m_bStopFlag = false;
            OutputDebugString("stop");
            OutputDebugString(this.textBox_DoneCnt.Text);
        }

        #endregion OnOff logic

        /// <summary>
        /// Each tick flips the phase and sets the next tick's interval. The on phase lasts
        /// byStartDuration seconds and the off phase lasts byStopDuration seconds.
        /// </summary>
        private void OnOffTimer_Tick(object sender, EventArgs e)
        {
            int result;
            try
            {
                // The test ends when the count is reached, on cancel, or when m_bStopFlag is set.
                if ((m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt >= m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt) ||
                    m_bStopFlag || m_bCanceled)
                {
                    OutputDebugString("OnOff test stop------");
                    dtFinalTime = DateTime.Now;
                    this.btn_OnOffTest.Content = "Test";

                    HandleOnoffDisplay(true);
                    this.OnOffTimer.Stop();
                    if (!m_bCanceled)
                        MessageBox.Show("On off test finished!", "Finish", MessageBoxButton.OK, MessageBoxImage.Information);
                    else
                        MessageBox.Show("On off test stopped!", "Stop", MessageBoxButton.OK, MessageBoxImage.Information);

                    return;
                }
            }
            catch (Exception eTmp)
            {
                // After an exception is shown, execution continues into the phase switch below.
                MessageBox.Show(eTmp.ToString(), "Exception");
            }

            result = 0;

            byte byTmp;
            // If the start flag is set, the motor is currently on, so this tick moves to the off
            // phase (case 0). Otherwise it moves to the on phase (case 1).
            if (m_bStartFlag)
                byTmp = 0;
            else
                byTmp = 1;
            switch (byTmp)
            {
                case 0:
                    OutputDebugString("Off time start------");
                    DateTime dtNow = DateTime.Now;
                    dtFinalTime = dtNow.AddSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
                    OnOffTimer.Interval = TimeSpan.FromSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
                    m_bStartFlag = false;

                    // If readTimer is still running, no record exists yet for this cycle because
                    // the target speed was never reached. A FAIL record is therefore written here,
                    // so each cycle still gets one record.
                    if (readTimer.IsEnabled)
                    {
                        readTimer.Stop();
                        readTimer.IsEnabled = false;

                        TimeSpan tsTmp = dtNow.Subtract(dtBeginOnTestTime);
                        // The raw speed is scaled so that 32767 maps to m_fMotorSpeedBase.
                        // Example: 16384 with a base of 3000 gives 1500.05.
                        double dCurSpeed = (float)m_wRunningSpeed / 32767.0f * m_fMotorSpeedBase;
                        dCurSpeed = Math.Round(dCurSpeed, 2);

                        m_OnOffTestRecordS = new ParamStructureDef.S_OnOffTestRecordCfg();
                        m_OnOffTestRecordS.dtBeginTime = dtBeginOnTestTime;
                        m_OnOffTestRecordS.dtEndTime = dtNow;
                        m_OnOffTestRecordS.dCurSpeed = dCurSpeed;
                        m_OnOffTestRecordS.dTimeInterval = Math.Round(tsTmp.TotalSeconds, 2);
                        m_OnOffTestRecordS.strStatus = "FAIL";
                        m_OnOffTestRecordS.byPassStatus = 0;

                        // This adds a new FAIL record for the cycle, with its time and speed
                        // taken at switch-off.
                        m_OnOffTestTotalList.Add(m_OnOffTestRecordS);
                    }

                    byte byTmp1 = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byTmp1;

                    // The count goes up only at switch-off, so a cycle counts once it has finished
                    // its on phase.
                    m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt++;

                    // Example: 5 executed and 3 passed gives a fail count of 2.
                    m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt =
                    (UInt16)(m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt - m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt);

                    OutputDebugString("exeCnt:" + m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt);

                    break;
                case 1:
                    OutputDebugString("On time start------");
                    // readTimer measures the time-to-speed from this moment.
                    dtBeginOnTestTime = DateTime.Now;
                    m_bStartFlag = true;

                    byte byTmp2 = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byTmp2;

                    // The on phase sets the next tick to the start duration; the off phase sets
                    // its own interval to the stop duration.
                    OnOffTimer.Interval = TimeSpan.FromSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration);

                    // readTimer stops itself once it writes a record, which tells the off phase
                    // that the cycle is already recorded.
                    readTimer.IsEnabled = true;
                    readTimer.Start();
                    break;
            }
            result = ExecuteDebugOperation();
        }

        /// <summary>
        /// Samples speed during the on phase and writes at most one record, then stops. The time
        /// measured is from the on-phase start until the speed first reaches dTgtSpeed.
        /// </summary>
        private void readTimer_Tick(object sender, EventArgs e)
        {
            DateTime endTime = DateTime.Now;

            TimeSpan tsTmp = endTime.Subtract(dtBeginOnTestTime);
            double curSpeed = (float)m_wRunningSpeed / 32767.0f * m_fMotorSpeedBase;
            curSpeed = Math.Round(curSpeed, 2);

            if (curSpeed >= m_sMotorParamCfg.m_sOnOffTestCfg.dTgtSpeed)
            {
                ParamStructureDef.S_OnOffTestRecordCfg tmpS = new ParamStructureDef.S_OnOffTestRecordCfg();
                tmpS.dtBeginTime = dtBeginOnTestTime;
                tmpS.dtEndTime = endTime;
                tmpS.dCurSpeed = curSpeed;
                tmpS.dTimeInterval = Math.Round(tsTmp.TotalSeconds, 2);

                OutputDebugString("speed:" + curSpeed + " time:" + tsTmp.TotalSeconds);

                // Reaching the target speed only counts as a pass inside the detection window.
                // Example: min 1, max 3. At 2.4 s the result is PASS, and at 3.5 s it is FAIL.
                if ((tsTmp.TotalSeconds >= m_sMotorParamCfg.m_sOnOffTestCfg.dMinDetectTime) && (tsTmp.TotalSeconds <= m_sMotorParamCfg.m_sOnOffTestCfg.dMaxDetectTime))
                {
                    m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt++;
                    tmpS.strStatus = "PASS";
                    tmpS.byPassStatus = 1;
                    m_OnOffTestTotalList.Add(tmpS);
                    m_OnOffTestRecordS = tmpS;

                    OutputDebugString("current speed " + curSpeed + " >= " + m_sMotorParamCfg.m_sOnOffTestCfg.dTgtSpeed +
                        ", pass cnt:" + m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt);
                }
                else
                {
                    tmpS.strStatus = "FAIL";
                    tmpS.byPassStatus = 0;
                    m_OnOffTestTotalList.Add(tmpS);
                    m_OnOffTestRecordS = tmpS;
                }

                readTimer.Stop();
                readTimer.IsEnabled = false;
            }
            else
            {
                // The speed was never reached within the on duration, so the sampling gives up
                // with a FAIL record.
                if (tsTmp.TotalSeconds >= m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration)
                {
                    OutputDebugString("speed:" + curSpeed + " time:" + tsTmp.TotalSeconds);
                    ParamStructureDef.S_OnOffTestRecordCfg tmpS = new ParamStructureDef.S_OnOffTestRecordCfg();
                    tmpS.dtBeginTime = dtBeginOnTestTime;
                    tmpS.dtEndTime = endTime;
                    tmpS.dTimeInterval = Math.Round(tsTmp.TotalSeconds, 2);
                    // Example: start duration 5 and elapsed 5.004 s round to 5.00, which is stored
                    // as 5.01. The stored interval is therefore never exactly the on duration.
                    if (tmpS.dTimeInterval == m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration)
                        tmpS.dTimeInterval = tmpS.dTimeInterval + 0.01;
                        
                    tmpS.dCurSpeed = curSpeed;
                    tmpS.strStatus = "FAIL";
                    tmpS.byPassStatus = 0;

                    m_OnOffTestTotalList.Add(tmpS);
                    m_OnOffTestRecordS = tmpS;

                    readTimer.Stop();
                    readTimer.IsEnabled = false;
                }
            }
        }

        #region Save logic

        /// <summary>
        /// Builds a one-row DataTable from the current fail counters and fault value, then writes
        /// it through ExcelHelper.
        /// </summary>
        public void SaveAsExcel(string strFileName)
        {
            DataTable dtTmp = new DataTable();

            dtTmp.Columns.Add("Date");
            dtTmp.Columns.Add("Time");
            dtTmp.Columns.Add("Body");
            dtTmp.Columns.Add("FailIdx");
            dtTmp.Columns.Add("RealCnt");
            dtTmp.Columns.Add("FaultCode");
            dtTmp.Columns.Add("Status");
            dtTmp.Columns.Add("Remark");

            #region get vaule
            DataRow row;
            DateTime dt = DateTime.Now;
            int temp = 0;
            row = dtTmp.NewRow();

            // In .NET format strings, "/" and ":" are replaced by the current culture's date and
            // time separators.
            row["Date"] = dt.ToString("yyyy/MM/dd");
            row["Time"] = dt.ToString("HH:mm:ss");
            row["Body"] = "DORDEZA";

            temp = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt;
            row["FailIdx"] = temp;
            temp = m_wFailRealCnt;
            row["RealCnt"] = temp;
            row["FaultCode"] = m_byOldFaultVal;
            // A fault value of 0 is shown as "/", and any other value is shown as FAIL.
            if (m_byOldFaultVal != 0)
                row["Status"] = "FAIL";
            else
                row["Status"] = "/";
            row["Remark"] = m_strFailRemark;
            OutputDebugString(m_byOldFaultVal.ToString() + "_" + m_strFailRemark);
            dtTmp.Rows.Add(row);

            #endregion get vaule

            // The using block disposes ExcelHelper once the table has been written.
            using (ExcelHelper excelHelper = new ExcelHelper(strFileName))
            {
                bool bContainHeader = true;
                excelHelper.DataTableToExcel(dtTmp, 0, 1, "Sheet1", true, bContainHeader);
            }
        }
        #endregion save logic
    }
}
