/*
 * Polls a range of Modbus RTU devices over one serial port on a background thread and reports each
 * device's data, status changes and errors to the owner window through BeginInvoke. Run starts
 * SerialPortWrite on a new thread. A one-shot read interval timer sets m_IsPreRead, which the
 * thread checks every 20 ms before reading each device from m_DetectorStartID in turn. A 15 s
 * watchdog timer is armed around every register read; if it fires, it reports a communication
 * error and calls Stop. The flags m_StopFlag, m_IsPreRead, m_IsFirstData and IsSendingParamCMD are
 * shared between the reading thread, the timer callbacks and callers on other threads.
 */
using System;
using System.Collections.Generic;


using System.Threading;
using DrabeZo;


public partial class SerialThread : IDisposable
{
    /// <summary>
    /// Watchdog: armed one-shot for m_TimerDelayMilSeconds around each read; firing means a read
    /// hung.
    /// </summary>
    public System.Threading.Timer m_TimerDelay;
    /// <summary>
    /// Schedules rounds: armed one-shot, and when it fires it sets m_IsPreRead.
    /// </summary>
    public System.Threading.Timer m_TimerReadInterval;
    private System.Windows.Forms.Form m_Owner;
    private Setting m_Setting;
    private String m_PortName;
    private int m_BaudRate;
    private int m_ReadInterval;
    /// <summary>
    /// Delay in ms between the end of one round and the start of the next.
    /// </summary>
    private int m_ReadIntervalMilSecond;
    private Single m_FirstReadInterval;
    private Single m_FirstReadIntervalMilSecond;
    private int m_GateWayID;
    private int m_DetectorStartID;
    private int m_DetectorCount;
    private int m_CurrentDetectorID;
    private WSMBS.WSMBSControl wsmbsControl1;
    private bool m_IsSerialPortOpen;
    private Thread m_ThreadObject;
    private int m_TimerDelayMilSeconds;
    /// <summary>
    /// True whenever the reading thread should not run; SerialPortWrite clears it once it starts.
    /// </summary>
    private bool m_StopFlag;
    /// <summary>
    /// While true, the reading loop waits before each device read.
    /// </summary>
    private bool IsSendingParamCMD;
    private bool m_IsPreRead;
    /// <summary>
    /// When true, the thread arms the first-read delay instead of the normal interval.
    /// </summary>
    private bool m_IsFirstData ;

    private LanguageType m_LanguageType;
    private SystemLanguage m_SystemLanguage;

    //Detector Status Variables:
    private List<DetectorStatusItem> m_ListDetectorStatusItem;
    /// <summary>
    /// Last status type posted to the window for each detector index, used to send only changes.
    /// </summary>
    private List<int> m_ListDetectorStatusCached;

    private bool m_TestModeEnabled;

    public SerialThread(System.Windows.Forms.Form Owner, Setting defsetting, String SerialPortName, int BaudRate, int ReadInterval, Single FirstReadInterval, int GateWayID, int DetectorStartID, int DetectorCount, LanguageType LanguageTypeParam)
    {
        this.m_Owner = Owner;
        this.m_Setting = defsetting;
        this.m_PortName = SerialPortName;
        this.m_BaudRate = BaudRate;
        this.m_ReadInterval = ReadInterval;

        // Minutes to ms, less 100 ms per detector: ReadInterval 5 with 10 detectors gives 300000 -
        // 1000 = 299000 ms. A result of 0 or less falls back to the plain minutes value.
        this.m_ReadIntervalMilSecond = (ReadInterval * 60 * 1000) - (DetectorCount * 100);
        if (this.m_ReadIntervalMilSecond <= 0) this.m_ReadIntervalMilSecond = (ReadInterval * 60 * 1000);
        // Test mode replaces the computed interval with the setting's own value.
        if (defsetting.GetTestModeEnabled() == 1)
        {
            this.m_TestModeEnabled = true;
            this.m_ReadIntervalMilSecond = defsetting.GetReadIntervalTestMode();
        }
        else
        {
            this.m_TestModeEnabled = false;
        }

        this.m_FirstReadInterval = FirstReadInterval;
        // Same rule in floating point: 0.5 minutes with 10 detectors gives 30000 - 1000 = 29000
        // ms.
        this.m_FirstReadIntervalMilSecond = (FirstReadInterval * 60 * 1000) - (DetectorCount * 100);
        if (this.m_FirstReadIntervalMilSecond <= 0) this.m_FirstReadIntervalMilSecond = FirstReadInterval * 60 * 1000;
        if (defsetting.GetTestModeEnabled() == 1)
        {
            this.m_TestModeEnabled = true;
            this.m_FirstReadIntervalMilSecond = System.Convert.ToSingle(defsetting.GetReadIntervalTestMode());
        }
        else
        {
            this.m_TestModeEnabled = false;
        }

        this.m_GateWayID = GateWayID;
        this.m_DetectorStartID = DetectorStartID;
        this.m_DetectorCount = DetectorCount;
        this.m_CurrentDetectorID = DetectorStartID;

        this.wsmbsControl1 = new WSMBS.WSMBSControl();
        this.m_IsSerialPortOpen = false;
        this.m_StopFlag = true;
        this.m_IsPreRead = false;
        this.m_IsFirstData = true;
        this.IsSendingParamCMD = false;
        // Watchdog limit of 15 s, well above the 3 s response timeout set in SerialPortOpen.
        this.m_TimerDelayMilSeconds = 15000;

        // A due time of Timeout.Infinite creates the timer disarmed. Change(Timeout.Infinite,
        // period) is used throughout to disarm it again.
        this.m_TimerDelay = new System.Threading.Timer(OnTimerDelay, null, Timeout.Infinite, m_TimerDelayMilSeconds);

        // The period given here does not drive the rounds; SerialPortWrite re-arms the timer
        // one-shot with Change(due, Timeout.Infinite).
        this.m_TimerReadInterval = new System.Threading.Timer(OnTimerReadInterval, null, Timeout.Infinite, m_ReadIntervalMilSecond);

        //Verify License:
        if (!wsmbsControl1.LicenseKey("YOUR_WSMBS_LICENSE_KEY"))
        {
            // A failed license check is only reported, and construction continues.
            PrintErrorMSG("LicenseKey Error~!", true);
        }

        this.m_LanguageType = LanguageTypeParam;
        this.m_SystemLanguage = new SystemLanguage(LanguageTypeParam);

        //Detector Status:
        this.m_ListDetectorStatusItem = new List<DetectorStatusItem>();
        this.m_ListDetectorStatusCached = new List<int>();
        // One status item and one cached 0 for each node in the setting. ReadDetector indexes
        // these by DetectorID - 1, so device IDs must fall in 1..GetTotalNodeCount().
        for (int i = 0; i < m_Setting.GetTotalNodeCount(); i++)
        {
            DetectorStatusItem mDetectorStatusItem = new DetectorStatusItem();
            m_ListDetectorStatusItem.Add(mDetectorStatusItem);
            m_ListDetectorStatusCached.Add(0);
        }
    }

    /// <summary>
    /// Closes the port without joining the reading thread.
    /// </summary>
    private void ReleaseManagedResources()
    {
        // Neither timer fires after disposal, and the reading thread stops with the port closed.
        m_TimerDelay.Dispose();
        m_TimerReadInterval.Dispose();
        SerialPortCloseOnly();
    }

    public void SetParam(String SerialPortName, int BaudRate)
    {
        this.m_PortName = SerialPortName;
        this.m_BaudRate = BaudRate;
    }
    /// <summary>
    /// Applies the stored port name and baud rate in RTU mode, with no parity, one stop bit, DTR on
    /// and a 3 s response timeout. Returns whether the port opened; on failure it posts the
    /// localized message together with the library's error text.
    /// </summary>
    public bool SerialPortOpen()
    {
        this.wsmbsControl1.Mode = WSMBS.Mode.RTU;
        this.wsmbsControl1.PortName = this.m_PortName;
        this.wsmbsControl1.BaudRate = this.m_BaudRate;
        this.wsmbsControl1.ResponseTimeout = 3000;
        this.wsmbsControl1.DTREnable = true;
        this.wsmbsControl1.Parity = WSMBS.Parity.None;
        this.wsmbsControl1.StopBits = 1;
        WSMBS.Result result = this.wsmbsControl1.Open();

        // Cleared so that the next round's reads are not held back by a flag that Stop left set.
        IsSendingParamCMD = false;
        if (result != WSMBS.Result.OK)
        {
            PrintErrorMSG(m_SystemLanguage.m_ComThreadLanguage.m_ConnectFailure + wsmbsControl1.GetLastErrorString(), true);
            m_IsSerialPortOpen = false;
        }
        else
        {
            m_IsSerialPortOpen = true;
        }
        return m_IsSerialPortOpen;
    }
    public bool WSMBSSerialPortClose()
    {
        // Always returns false, whatever Close does.
        wsmbsControl1.Close();
        m_IsSerialPortOpen = false;
        return false;
    }

    //Receiving Response Timeout Handler:
    public void OnTimerDelay(Object e)
    {
        // Runs on a timer thread when a read has passed the 15 s limit, and posts a formatted
        // error together with the gateway ID to the window.
        object[] objArray = new object[] { string.Format(m_SystemLanguage.m_ComThreadLanguage.m_ComFailure_SerialPort, m_GateWayID), m_GateWayID  };    
        MainFrame form = (MainFrame)m_Owner;
        m_Owner.BeginInvoke(form.Thread_SerialPort_ComError, objArray);
        m_TimerDelay.Change(Timeout.Infinite, m_TimerDelayMilSeconds);
        // Stop blocks this callback in Join until the reading thread returns from its read and
        // sees m_StopFlag.
        this.Stop();

    }

    //Reading Interval Timeout Handler:
    public void OnTimerReadInterval(Object e)
    {
        // SerialPortWrite picks this flag up within about 20 ms. Disarming the timer keeps it
        // one-shot until the thread re-arms it.
        m_IsPreRead = true;
        m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
    }

    //Public methods:
    public void Run()
    {
        IsSendingParamCMD = false;
        // Makes the new thread wait for the first-read delay before its first round.
        m_IsFirstData = true;

        this.m_CurrentDetectorID = this.m_DetectorStartID;
        ResetListDetectorStatus();

        // A new thread is created on each call; m_ThreadObject keeps only the latest one, which
        // Stop and SerialPortClose join.
        System.Threading.Thread mSerialThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.SerialPortWrite));
        this.m_ThreadObject = mSerialThread;
        mSerialThread.Start();
    }
    public void Stop()
    {
        m_TimerDelay.Change(Timeout.Infinite, m_TimerDelayMilSeconds);
        // Parks the reading loop at its next device, so that it breaks once m_StopFlag is set
        // below.
        IsSendingParamCMD = true;
        m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
        m_IsPreRead = false;
        // The thread is told to stop before the wait, and the port is closed only once the thread
        // has ended, after its last request.
        this.m_StopFlag = true;

        //真正等待執行緒結束：：：：：
        System.Threading.Thread.Sleep(500);//這行一定不可少！！
        // Needs Run to have been called first, since m_ThreadObject is set only there.
        this.m_ThreadObject.Join();//這行一定不可少！！
        if (this.m_IsSerialPortOpen == true) {
            this.wsmbsControl1.Close();
            this.m_IsSerialPortOpen = false;
        }
        // Posts the localized stopped message so the window can update the gateway's state.
        object[] objArray = new object[] { m_SystemLanguage.m_ComThreadLanguage.m_Server_Stop, m_GateWayID };
        MainFrame form = (MainFrame)m_Owner;
        m_Owner.BeginInvoke(form.Thread_Server_StateChange, objArray);
    }
    public void SerialPortClose()
    {
        m_TimerDelay.Change(Timeout.Infinite, m_TimerDelayMilSeconds);
        this.m_StopFlag = true;

        //真正等待執行緒結束：：：：：
        System.Threading.Thread.Sleep(1000);//這行一定不可少！！
        // Waits for the thread as Stop does, after a longer pause, with no stop notice to the UI.
        this.m_ThreadObject.Join();//這行一定不可少！！
        if (this.m_IsSerialPortOpen == true)
        {
            this.wsmbsControl1.Close();
            this.m_IsSerialPortOpen = false;
        }
    }
    public void SerialPortCloseOnly()
    {
        // Sets the stop flag and closes the port at once, without disarming the timers or joining
        // the thread.
        this.m_StopFlag = true;
        if (this.m_IsSerialPortOpen == true)
        {
            this.wsmbsControl1.Close();
            this.m_IsSerialPortOpen = false;
        }
    }

    //Reading thread: one round over the detectors each time the read interval timer has fired,
    //until Stop, SerialPortClose or SerialPortCloseOnly set m_StopFlag.
    private void SerialPortWrite()
    {
        // The flag is cleared here on the new thread, not in Run, so GetStopFlag can still return
        // true just after Run.
        this.m_StopFlag = false;
        while (!this.m_StopFlag)
        {
            // The first round (again after SetFirstReadInterval) waits for the start read time.
            if (this.m_IsFirstData)
            {
                this.m_IsFirstData = false;
                this.m_IsPreRead = false;
                // The float delay is truncated to whole ms and armed one-shot; OnTimerReadInterval
                // then starts the first round.
                this.m_TimerReadInterval.Change((int)this.m_FirstReadIntervalMilSecond, Timeout.Infinite);
            }
            if (!this.m_IsPreRead)
            {
                // Polls every 20 ms instead of blocking, so m_StopFlag and setter-forced rounds
                // are seen quickly.
                System.Threading.Thread.Sleep(20);
                continue;
            }
            this.m_IsPreRead = false;

            // Reads IDs from start to start + count - 1; with start 1 and count 3 it reads 1, 2
            // and 3. The count is read again on every pass, so SetDetectorCount affects a round
            // already in progress.
            for (this.m_CurrentDetectorID = this.m_DetectorStartID; !this.m_StopFlag && this.m_CurrentDetectorID < this.m_DetectorStartID + this.m_DetectorCount; this.m_CurrentDetectorID++)
            {
                // Holds each read while IsSendingParamCMD is set, but leaves as soon as a stop is
                // requested.
                while (this.IsSendingParamCMD && !this.m_StopFlag)
                {
                    System.Threading.Thread.Sleep(20);
                }
                if (this.m_StopFlag)
                {
                    break;
                }
                ReadDetector(this.m_CurrentDetectorID);
            }

            if (!this.m_StopFlag)
            {
                // The next interval is counted from the end of this round, not from its start.
                this.m_TimerReadInterval.Change(this.m_ReadIntervalMilSecond, Timeout.Infinite);
                PrintErrorMSG(string.Format("m_ReadIntervalMilSecond = {0} ms", this.m_ReadIntervalMilSecond), false);
            }
        }
    }

    //Reads one detector's 17 registers from address 0, with the watchdog armed meanwhile:
    private void ReadDetector(int DetectorID)
    {
        short[] Registers = new short[17];
        // Arms the watchdog only for the length of this blocking read; the next line disarms it.
        this.m_TimerDelay.Change(this.m_TimerDelayMilSeconds, Timeout.Infinite);
        WSMBS.Result result = this.wsmbsControl1.ReadHoldingRegisters((byte)DetectorID, 0, 17, Registers);
        this.m_TimerDelay.Change(Timeout.Infinite, this.m_TimerDelayMilSeconds);

        // Device ID 1 maps to index 0 of both status lists.
        int DetectorIDIndex = DetectorID - 1;
        DetectorStatusItem StatusItem = this.m_ListDetectorStatusItem[DetectorIDIndex];
        if (result == WSMBS.Result.OK)
        {
            // On success the counters are reset and status 0 is cached, which posts a change only
            // if the detector was last reported in some other state.
            ReadDataItem item = ReadDataItem.UpdateDataForSensor(Registers);
            item.m_GateWayID = this.m_GateWayID;
            item.m_DetectorID = DetectorID;
            StatusItem.ResetAll();
            CacheDetectorStatus(this.m_GateWayID, DetectorIDIndex, 0);
            this.m_Owner.BeginInvoke(((MainFrame)this.m_Owner).Thread_SerialPort_DataReceive, new object[] { item });
            return;
        }

        // Failures are counted by kind: busy, bad or corrupt response (CRC), or anything else as
        // offline. DetectorStatusItem then derives the status type from these counts.
        if (result == WSMBS.Result.SLAVE_DEVICE_BUSY)
        {
            StatusItem.BusyCount_Add();
        }
        else if (result == WSMBS.Result.RESPONSE_ERROR || result == WSMBS.Result.CRC)
        {
            StatusItem.NoneDataCount_Add();
        }
        else
        {
            StatusItem.OfflineCount_Add();
        }
        CacheDetectorStatus(this.m_GateWayID, DetectorIDIndex, StatusItem.GetDetectorStatusType());
        // A read cut short by Stop is no error.
        if (!this.m_StopFlag)
        {
            PrintErrorMSG(this.wsmbsControl1.GetLastErrorString(), true);
        }
    }

    //Prints a message on the main window:
    private void PrintErrorMSG(string ErrorMSG, bool IsErrorMSG)
    {
        // Messages are dropped while the owner has no window handle, including any posted from the
        // constructor before the handle exists.
        if (this.m_Owner.IsHandleCreated)
        {
            this.m_Owner.BeginInvoke(((MainFrame)this.m_Owner).Thread_Error_Print, new object[] { ErrorMSG, IsErrorMSG });
        }
    }

    //Detector status changed:
    private void DetectorStateChange(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType)
    {
        this.m_Owner.BeginInvoke(((MainFrame)this.m_Owner).Thread_Detector_StateChange, new object[] { GateWayID, DetectorIDIndex, m_DetectorStatusType });
    }

    //Detector Status:
    public void CacheDetectorStatus(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType)
    {
        // Posts only on change: a detector that fails with the same status type each round
        // notifies the window once.
        if (this.m_ListDetectorStatusCached[DetectorIDIndex] != m_DetectorStatusType)
        {
            this.m_ListDetectorStatusCached[DetectorIDIndex] = m_DetectorStatusType;
            DetectorStateChange(GateWayID, DetectorIDIndex, m_DetectorStatusType);
        }
    }

    //Set languages:
    public void SetupLanguage()
    {
    }

    //Change language type:
    public void SetLanguageType(LanguageType LanguageTypeParam)
    {
        this.m_LanguageType = LanguageTypeParam;
        this.m_SystemLanguage.SetLanguageType(LanguageTypeParam);
    }

    //Reset Detector Status:
    public void ResetListDetectorStatus()
    {
        // Zeroes the counters and the cache directly, without posting any state change to the
        // window.
        for (int i = 0; i < m_ListDetectorStatusItem.Count; i++)
        {
            DetectorStatusItem m_DetectorStatusItem = m_ListDetectorStatusItem[i];

            m_DetectorStatusItem.m_Status_Offline_Count = 0;
            m_DetectorStatusItem.m_Status_Busy_Count = 0;
            m_DetectorStatusItem.m_Status_NoneData_Count = 0;
            m_DetectorStatusItem.m_DetectorStatusType = 0;
            m_DetectorStatusItem.m_IsDetectorStatusNormal = true;
            this.m_ListDetectorStatusCached[i] = 0;
        }
    }

    //Setup Tilt Sensor:
    public void SetPortName(String SerialPortName)
    {
        // Updates both the stored name and the control. SetParam, by contrast, changes only the
        // stored fields until the next SerialPortOpen.
        this.m_PortName = SerialPortName;
        wsmbsControl1.PortName = SerialPortName;
    }
    public String GetPortName()
    {
        // Returns the control's value, which reflects SetPortName or the last SerialPortOpen but
        // not SetParam alone.
        return wsmbsControl1.PortName;
    }


    public void SetBaudRate(int BaudRate)
    {
        this.m_BaudRate = BaudRate;
        wsmbsControl1.BaudRate = BaudRate;
    }
    public int GetBaudRate()
    {
        return wsmbsControl1.BaudRate;
    }

    public void SetReadInterval(int ValueParam)
    {
        // While running, this forces an immediate round and cancels the pending timer; the new
        // interval applies when the thread re-arms after that round.
        if (m_StopFlag == false)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
        }

        this.m_ReadInterval = ValueParam;
        // Same rule as in the constructor: 2 minutes with 5 detectors gives 120000 - 500 = 119500
        // ms.
        this.m_ReadIntervalMilSecond = (ValueParam * 60 * 1000) - (m_DetectorCount * 100);
        if (this.m_ReadIntervalMilSecond <= 0) this.m_ReadIntervalMilSecond = (ValueParam * 60 * 1000);
        if (this.m_Setting.GetTestModeEnabled() == 1)
        {
            this.m_TestModeEnabled = true;
            this.m_ReadIntervalMilSecond = this.m_Setting.GetReadIntervalTestMode();
        }
        else
        {
            this.m_TestModeEnabled = false;
        }
    }
    public int GetReadInterval()
    {
        return this.m_ReadInterval;
    }

    public void SetDetectorCount(int ValueParam)
    {
        if (m_StopFlag == false)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
        }

        // The new count is also used by a round already in progress, through the loop bound in
        // SerialPortWrite.
        this.m_DetectorCount = ValueParam;
        this.m_ReadIntervalMilSecond = (m_ReadInterval * 60 * 1000) - (ValueParam * 100);
        if (this.m_ReadIntervalMilSecond <= 0) this.m_ReadIntervalMilSecond = (m_ReadInterval * 60 * 1000);
        if (this.m_Setting.GetTestModeEnabled() == 1)
        {
            this.m_TestModeEnabled = true;
            this.m_ReadIntervalMilSecond = this.m_Setting.GetReadIntervalTestMode();
        }
        else
        {
            this.m_TestModeEnabled = false;
        }
    }
    public int GetDetectorCount()
    {
        return this.m_DetectorCount;
    }

    public bool GetStopFlag()
    {
        return m_StopFlag;
    }


    //Test Mode:
    public void SetTestModeEnabled(bool TestModeEnabledParam)
    {
        // Uses the parameter rather than the setting's test mode flag, and leaves the first-read
        // interval unchanged.
        this.m_TestModeEnabled = TestModeEnabledParam;

        if (this.m_StopFlag == false)
        {
            this.m_IsPreRead = true;
            this.m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
        }

        this.m_ReadIntervalMilSecond = (m_ReadInterval * 60 * 1000) - (m_DetectorCount * 100);
        if (this.m_ReadIntervalMilSecond <= 0) this.m_ReadIntervalMilSecond = (m_ReadInterval * 60 * 1000);

        if (this.m_TestModeEnabled)
        {
            this.m_ReadIntervalMilSecond = this.m_Setting.GetReadIntervalTestMode();
        }
    }

    public void SetFirstReadInterval(Single ValueParam)
    {
        if (m_StopFlag == false)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(Timeout.Infinite, m_ReadIntervalMilSecond);
        }

        // When the thread next checks m_IsFirstData, it arms the timer with this new first-read
        // delay.
        m_IsFirstData = true;
        m_FirstReadInterval = ValueParam;
        // Computed the same way as in the constructor, using the current detector count.
        m_FirstReadIntervalMilSecond = (ValueParam * 60 * 1000) - (m_DetectorCount * 100);
        if (m_FirstReadIntervalMilSecond <= 0) m_FirstReadIntervalMilSecond = ValueParam * 60 * 1000;
        if (this.m_Setting.GetTestModeEnabled() == 1)
        {
            this.m_TestModeEnabled = true;
            this.m_FirstReadIntervalMilSecond = System.Convert.ToSingle(this.m_Setting.GetReadIntervalTestMode());
        }
        else
        {
            this.m_TestModeEnabled = false;
        }
    }

    public Single GetFirstReadInterval()
    {
        return m_FirstReadInterval;
    }


    protected virtual void Dispose(bool disposing)
    {
        // Only managed resources are released, and only when called through Dispose().
        if (disposing)
        {
            ReleaseManagedResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Disposal is finished here, so the finalizer call is suppressed.
        GC.SuppressFinalize(this);
    }
}
