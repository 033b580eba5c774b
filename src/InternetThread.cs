/*
 * Polls a range of Modbus TCP detectors through a WSMBTControl on a background thread, sends
 * device commands to slave 1, and reports data, detector status and messages to the owning
 * MainFrame through BeginInvoke. The caller connects with ConnectDevice, starts the worker with
 * Run and stops it with DisConnect, which joins the worker before it closes the link. The worker
 * reads all detectors in one round each time m_TimerReadInterval fires: first after the first-read
 * delay, then after the read interval. Command methods share the connection with the worker
 * through IsSendingParamCMD, which holds the worker before its next detector read. A 15-second
 * watchdog around each detector read reports a communication failure and disconnects if that read
 * does not return.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeZo;
using WSMBT;

public partial class InternetThread : IDisposable
{
    /// <summary>
    /// Watchdog timer. ReadDetector arms it as a one-shot around each read, and the command methods
    /// stop it after a confirmed write; if it fires, onTimerDelay reports a failure and
    /// disconnects.
    /// </summary>
    public System.Threading.Timer m_TimerDelay;
    /// <summary>
    /// One-shot timer that wakes the worker. Its callback only sets m_IsPreRead, and InternetWrite
    /// re-arms it after each round.
    /// </summary>
    public System.Threading.Timer m_TimerReadInterval;

    private System.Windows.Forms.Form m_Owner;
    private Setting m_Setting;
    private string m_DeviceIP;
    private int m_DevicePort;
    /// <summary>
    /// Read interval in minutes as the caller gives it; m_ReadIntervalMilSecond is the timer delay
    /// in milliseconds derived from it.
    /// </summary>
    private int m_ReadInterval;
    private int m_ReadIntervalMilSecond;
    /// <summary>
    /// First-read delay in minutes, kept as a float so fractions of a minute are possible; the
    /// millisecond field below is derived by the same rule as the read interval.
    /// </summary>
    private float m_FirstReadInterval;
    private float m_FirstReadIntervalMilSecond;
    private int m_GateWayID;
    private int m_DetectorStartID;
    private int m_DetectorCount;
    /// <summary>
    /// Detector being read. The worker walks it from m_DetectorStartID up to start + count - 1, and
    /// Run resets it to the start ID.
    /// </summary>
    private int m_CurrentDetectorID;

    //WSMBT
    private WSMBTControl wsmbtControl1;

    private bool m_IsConnected;
    private Thread m_ThreadObject;
    private int m_TimerDelayMilSeconds;
    /// <summary>
    /// True while the worker loop should run: InternetWrite sets it on start and DisConnect clears
    /// it. Every wait inside the worker checks it.
    /// </summary>
    private bool StartComFlag;
    /// <summary>
    /// Set while a command method uses the connection, and also by DisConnect; the worker waits
    /// before each detector read while it is true.
    /// </summary>
    private bool IsSendingParamCMD;
    /// <summary>
    /// Set by the read timer callback, or by a setting change, to start the next round; the worker
    /// clears it when the round begins.
    /// </summary>
    private bool m_IsPreRead;
    /// <summary>
    /// While true, the worker's next pass arms the read timer with the first-read delay instead of
    /// reading. Run and SetFirstReadInterval set it.
    /// </summary>
    private bool m_IsFirstData;
    private LanguageType m_LanguageType;
    private SystemLanguage m_SystemLanguage;
    /// <summary>
    /// Per-detector failure counters, one entry per node in the setting, indexed by detector ID
    /// minus 1.
    /// </summary>
    private List<DetectorStatusItem> m_ListDetectorStatusItem;
    /// <summary>
    /// Last status type posted to MainFrame for each detector, so that CacheDetectorStatus posts
    /// only changes.
    /// </summary>
    private List<int> m_ListDetectorStatusCached;
    private Boolean m_TestModeEnabled;

    #region Construct and Destruct

    /// <summary>
    ///     Construct
    /// </summary>
    /// <param name="Owner"></param>
    public InternetThread(System.Windows.Forms.Form Owner, Setting defsetting, string DeviceIP, int DevicePort, int ReadInterval, float FirstReadInterval, int GateWayID, int DetectorStartID, int DetectorCount,
        LanguageType LanguageTypeParam)
    {
        m_Owner = Owner;
        m_Setting = defsetting;

        m_DeviceIP = DeviceIP;
        m_DevicePort = DevicePort;
        m_ReadInterval = ReadInterval;
        // Read interval in ms is minutes × 60000 minus 100 ms per detector. For example, 5 min and
        // 10 detectors give 300000 − 1000 = 299000 ms; if the result is 0 or less, the full
        // minutes × 60000 is used.
        int _ReadIntervalMilSecond = m_ReadInterval * 60 * 1000 - DetectorCount * 100;
        m_ReadIntervalMilSecond = (_ReadIntervalMilSecond <= 0 ? m_ReadInterval * 60 * 1000 : _ReadIntervalMilSecond);

        // In test mode the setting's test read interval replaces the computed value.
        m_TestModeEnabled = defsetting.GetTestModeEnabled() == 1;
        if (m_TestModeEnabled)
            m_ReadIntervalMilSecond = defsetting.GetReadIntervalTestMode();

        m_FirstReadInterval = FirstReadInterval;
        // Same rule for the first read, in float: 0.5 min with 10 detectors gives 30000 − 1000 =
        // 29000 ms.
        float f = (float)(FirstReadInterval * 60d * 1000d);
        float _FirstReadIntervalMilSecond = f - DetectorCount * 100;
        m_FirstReadIntervalMilSecond = (_FirstReadIntervalMilSecond <= 0 ? f : _FirstReadIntervalMilSecond);

        m_TestModeEnabled = defsetting.GetTestModeEnabled() == 1;
        if (m_TestModeEnabled)
            m_FirstReadIntervalMilSecond = Convert.ToSingle(defsetting.GetReadIntervalTestMode());

        m_GateWayID = GateWayID;
        m_DetectorStartID = DetectorStartID;
        m_DetectorCount = DetectorCount;
        m_CurrentDetectorID = DetectorStartID;

        wsmbtControl1 = new WSMBTControl();
        m_IsConnected = false;
        StartComFlag = false;
        m_IsPreRead = false;
        m_IsFirstData = true;
        IsSendingParamCMD = false;
        // 15000 ms is the watchdog limit for one detector read; the response timeout set in
        // ConnectDevice is 3000 ms.
        m_TimerDelayMilSeconds = 15000;

        // Both timers start stopped because the due time is Infinite. Every later Change call
        // passes Infinite either as the due time or as the period, so each timer either runs once
        // or stays stopped.
        m_TimerDelay = new System.Threading.Timer(onTimerDelay, null, System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
        m_TimerReadInterval = new System.Threading.Timer(OnTimerReadInterval, null, System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);

        // A rejected license only reports an error; construction goes on.
        if (!wsmbtControl1.LicenseKey("YOUR_WSMBT_LICENSE_KEY"))
            PrintErrorMSG("LicenseKey Error~!", true);

        m_LanguageType = LanguageTypeParam;
        m_SystemLanguage = new SystemLanguage(LanguageTypeParam);
        m_ListDetectorStatusItem = new List<DetectorStatusItem>();
        m_ListDetectorStatusCached = new List<int>();

        // One status entry and one cached status of 0 per node in the setting, not per
        // m_DetectorCount. A detector ID above that node count would index past these lists in
        // ReadDetector.
        int iTempCount = 0;
        while (iTempCount < m_Setting.GetTotalNodeCount())
        {
            DetectorStatusItem m_DetectorStatusItem = new DetectorStatusItem();
            m_ListDetectorStatusItem.Add(m_DetectorStatusItem);
            m_ListDetectorStatusCached.Add(0); //状态缓存
            iTempCount++;
        }
    }
    #endregion

    #region 修改设置
    /// <summary>
    ///     修改网络设置
    /// </summary>
    /// <param name="DeviceIP"></param>
    /// <param name="DevicePort"></param>
    public void SetInternetParam(string DeviceIP, int DevicePort)
    {
        // The values are only stored; the next ConnectDevice uses them.
        m_DeviceIP = DeviceIP;
        m_DevicePort = DevicePort;
    }
    #endregion

    #region 定时器
    /// <summary>
    ///     延时结束
    /// </summary>
    /// <param name="e"></param>
    public void onTimerDelay(object e)
    {
        // Runs on a timer thread when a detector read has not returned within the watchdog time.
        // The failure message and the gateway ID are posted to MainFrame's UI thread.
        string m_ErrMsg = String.Format(m_SystemLanguage.m_ComThreadLanguage.m_ComFailure_Internet, m_GateWayID);
        object[] Params = new object[] { m_ErrMsg, m_GateWayID };
        m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_SerialPort_ComError, Params);

        // Stops the watchdog. DisConnect then stops the worker, closes the link and posts the
        // stopped state.
        m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
        DisConnect();
    }

    /// <summary>
    ///     读取时间到期
    /// </summary>
    /// <param name="e"></param>
    public void OnTimerReadInterval(object e)
    {
        // Only raises the flag that the worker polls every 20 ms. The round itself runs on the
        // worker thread, and this timer stays stopped until the worker re-arms it after the round.
        m_IsPreRead = true;
        m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);
    }
    #endregion

    #region 连接设备+断开连接
    public Boolean ConnectDevice()
    {
        // TCP mode with a 3000 ms response timeout per request, well under the 15000 ms watchdog.
        wsmbtControl1.Mode = Mode.TCP_IP;
        wsmbtControl1.ResponseTimeout = 3000;
        Result ResultParam = wsmbtControl1.Connect(m_DeviceIP, m_DevicePort);
        // Clears the pause that a previous DisConnect leaves set.
        IsSendingParamCMD = false;

        if (ResultParam != Result.SUCCESS)
        {
            // On failure, the device's last error text is appended to the localized
            // connect-failure message.
            PrintErrorMSG(m_SystemLanguage.m_ComThreadLanguage.m_ConnectFailure + wsmbtControl1.GetLastErrorString(), true);
            m_IsConnected = false;
            return m_IsConnected;
        }
        m_IsConnected = true;
        return m_IsConnected;
    }

    public Boolean DisConnect()
    {
        // Stops the watchdog before the worker is stopped.
        m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
        // IsSendingParamCMD is set and pre-read and StartComFlag cleared before the join, so the
        // thread started by Run ends after its current request and the join waits for that.
        IsSendingParamCMD = true;
        m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);

        m_IsPreRead = false;
        StartComFlag = false;
        // Blocks the caller until InternetWrite returns. m_ThreadObject is assigned only by Run,
        // so Run must have been called before this.
        m_ThreadObject.Join();
        // The connection is closed only after the worker has stopped.
        wsmbtControl1.Close();
        m_IsConnected = false;

        object[] Params = new object[] { m_SystemLanguage.m_ComThreadLanguage.m_Server_Stop, m_GateWayID };
        // The localized stop message and the gateway ID go to MainFrame's state-change handler;
        // the method always returns false.
        m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_Server_StateChange, Params);

        return m_IsConnected;
    }
    #endregion

    #region 启动线程
    /// <summary>
    ///     重置状态
    /// </summary>
    public void Run()
    {
        // Resets the pause, the first-round flag, the detector position and all status counters
        // before a fresh worker starts. ConnectDevice should have succeeded first, because the
        // worker reads over that connection.
        IsSendingParamCMD = false;
        m_IsFirstData = true;
        m_CurrentDetectorID = m_DetectorStartID;
        ResetListDetectorStatus();
        // Each Run creates a new thread, which DisConnect later joins.
        m_ThreadObject = new Thread(InternetWrite);
        m_ThreadObject.Start();
    }
    #endregion

    #region 数据操作

    /// <summary>
    ///     读取激光数据
    /// </summary>
    /// <returns></returns>
    public Byte[] SerialPortReadLaserData()
    {
        return new byte[19];
    }

    /// <summary>
    ///     设置激光开关
    /// </summary>
    /// <param name="Laser1"></param>
    /// <param name="Laser2"></param>
    /// <param name="Laser3"></param>
    public void SetLaserSwitchAll(int Laser1, int Laser2, int Laser3)
    {
        // Does nothing when not connected. Setting IsSendingParamCMD holds the worker before its
        // next detector read for the whole command.
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        Boolean State_Order = true;
        Boolean State_Switch = true;
        string m_Error_Order = "";
        string m_Error_Switch = "";
        short[] arr1 = new short[3];
        arr1[0] = (short)Laser1;
        arr1[1] = (short)Laser2;
        arr1[2] = (short)Laser3;

        // Writes the three values to registers 6–8 of slave 1, then the same values to registers
        // 1–3. If a write reports failure, the method waits 200 ms and reads back only the first
        // register of that block; a matching value counts as success.
        if (wsmbtControl1.WriteMultipleRegisters(1, 6, 3, arr1) != Result.SUCCESS)
        {
            m_Error_Order = wsmbtControl1.GetLastErrorString() + ";  ";
            Thread.Sleep(200);
            State_Order = RegisterStateCheck(6, arr1[0]);
            if (State_Order == true)
                m_Error_Order = "";
        }

        if (wsmbtControl1.WriteMultipleRegisters(1, 1, 3, arr1) != Result.SUCCESS)
        {
            m_Error_Switch = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Switch = RegisterStateCheck(1, arr1[0]);
            if (State_Switch == true)
                m_Error_Switch = "";
        }
        int State;
        // The command counts as failed only if both writes failed and neither read-back matched,
        // so one confirmed write is enough.
        if (State_Order == false && State_Switch == false)
        {
            State = 0;
        }
        else
        {
            State = 1;
        }
        string InternalMsg = m_Error_Order + m_Error_Switch;

        if (State == 0)
        {
            PrintErrorMSG("激光开关失败！：" + InternalMsg, true);
        }
        else
        {
            // On success the watchdog is stopped and an empty non-error message is posted.
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }
        // The 250 ms wait before clearing the flag keeps the worker held for a short time after
        // the last write.
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    public void SetLaserSwitchAll(int order)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        Boolean State_Order = true;
        Boolean State_Switch = true;
        string m_Error_Order = "";
        string m_Error_Switch = "";
        // Same sequence as the three-argument overload, with one value for all three lasers; for
        // example, order 1 writes {1,1,1} to registers 6–8 and 1–3.
        short[] arr = new short[3];
        for (int i = 0; i < 3; i++)
            arr[i] = (short)order;

        if (wsmbtControl1.WriteMultipleRegisters(1, 6, 3, arr) != Result.SUCCESS)
        {
            m_Error_Order = wsmbtControl1.GetLastErrorString() + ";  ";
            Thread.Sleep(200);
            State_Order = RegisterStateCheck(6, arr[0]);
            if (State_Order == true)
                m_Error_Order = "";
        }

        if (wsmbtControl1.WriteMultipleRegisters(1, 1, 3, arr) != Result.SUCCESS)
        {
            m_Error_Switch = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Switch = RegisterStateCheck(1, arr[0]);
            if (State_Switch == true)
                m_Error_Switch = "";
        }
        int State;
        if (State_Order == false && State_Switch == false)
        {
            State = 0;
        }
        else
        {
            State = 1;
        }
        string InternalMsg = m_Error_Order + m_Error_Switch;

        if (State == 0)
        {
            PrintErrorMSG("激光开关失败！：" + InternalMsg, true);
        }
        else
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    public void SetLaserSwitch(int LaserIndex, int order)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        Boolean State_Order = true;
        Boolean State_Switch = true;
        string m_Error_Order = "";
        string m_Error_Switch = "";

        // Single-laser form of the same register layout: laser index n maps to register n + 5 and
        // register n. For example, index 2 writes registers 7 and 2, inside the blocks that
        // SetLaserSwitchAll writes.
        if (wsmbtControl1.WriteSingleRegister(1, (ushort)(LaserIndex + 5), (short)order) != Result.SUCCESS)
        {
            m_Error_Order = wsmbtControl1.GetLastErrorString() + ";  ";
            Thread.Sleep(200);
            State_Order = RegisterStateCheck(LaserIndex + 5, order);
            if (State_Order == true)
                m_Error_Order = "";
        }

        if (wsmbtControl1.WriteSingleRegister(1, (ushort)LaserIndex, (short)order) != Result.SUCCESS)
        {
            m_Error_Switch = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Switch = RegisterStateCheck(LaserIndex, order);
            if (State_Switch == true)
                m_Error_Switch = "";
        }
        int State;
        if (State_Order == false && State_Switch == false)
        {
            State = 0;
        }
        else
        {
            State = 1;
        }
        string InternalMsg = m_Error_Order + m_Error_Switch;

        if (State == 0)
        {
            PrintErrorMSG("激光开关失败！：" + InternalMsg, true);
        }
        else
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     设置滤光片档位
    /// </summary>
    /// <param name="FilterPosition"></param>
    public void SetFilterClass(int FilterPosition)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;

        Boolean State_Power = true;
        Boolean State_Filter = true;

        string m_Error_Power = "";
        string m_Error_Filter = "";

        // Writes 1 to register 4, the register SetMotorPower uses, before moving the filter.
        // MainFrame is told the motor power is on only once that write is confirmed.
        if (wsmbtControl1.WriteSingleRegister(1, 4, 1) != Result.SUCCESS)
        {
            m_Error_Power = wsmbtControl1.GetLastErrorString() + ";  ";
            Thread.Sleep(200);
            State_Power = RegisterStateCheck(4, 1);
            if (State_Power == true)
                m_Error_Power = "";
        }
        if (State_Power == true)
        {
            object[] Params = new object[1];
            Params[0] = true;
            m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_MotorPower_State, Params);
        }

        // The filter position goes to register 0, which ResetMotor and ResetMotorToStop also
        // write, with 255 and 254.
        if (wsmbtControl1.WriteSingleRegister(1, 0, (short)FilterPosition) != Result.SUCCESS)
        {
            m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Filter = RegisterStateCheck(0, FilterPosition);
            if (State_Filter == true)
                m_Error_Filter = "";
        }
        int State;
        // As in the laser methods, an error is reported only when both the power write and the
        // filter write failed.
        if (State_Power == false && State_Filter == false)
        {
            State = 0;
        }
        else
        {
            State = 1;
        }
        string InternalMsg = m_Error_Power + m_Error_Filter;

        if (State == 0)
        {
            PrintErrorMSG("调档失败～！：" + InternalMsg, true);
        }
        else
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     设置电机使能
    /// </summary>
    /// <param name="enabled"></param>
    public void SetMotorPower(bool enabled)
    {
        if (!m_IsConnected)
            return;

        IsSendingParamCMD = true;
        Boolean State_Power = true;
        // enabled maps to 1 and disabled maps to 0 in register 4.
        short Value = (enabled == true ? (short)1 : (short)0);
        string m_Error_Power = "";

        if (wsmbtControl1.WriteSingleRegister(1, 4, Value) != Result.SUCCESS)
        {
            m_Error_Power = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Power = RegisterStateCheck(4, Value);
            if (State_Power == true)
                m_Error_Power = "";
        }
        // MainFrame gets the new power state only when the write or its read-back succeeded.
        if (State_Power == true)
        {
            object[] Params = new object[1];
            Params[0] = enabled;
            m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_MotorPower_State, Params);
        }

        if (State_Power == false)
        {
            PrintErrorMSG("电机使能失败～！：" + m_Error_Power, true);
        }
        else
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     电机步进
    /// </summary>
    /// <param name="Steps"></param>
    public void StartMotor(int Steps)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;

        // Enables the motor first through SetMotorPower, which runs its own write, wait and flag
        // handling.
        SetMotorPower(true);

        bool State_Filter = true;
        // The step count goes to register 16. On failure, an error is printed only if the
        // read-back also disagrees.
        if (wsmbtControl1.WriteSingleRegister(1, 16, (short)Steps) != Result.SUCCESS)
        {
            string m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Filter = RegisterStateCheck(16, Steps);
            if (State_Filter == false)
                PrintErrorMSG("电机步进失败～！：" + m_Error_Filter, true);
        }
        if (State_Filter == true)
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }

        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     复位电机
    /// </summary>
    public void ResetMotor()
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        SetMotorPower(true);
        bool State_Filter = true;
        // Writes 255 to register 0 after enabling the motor.
        if (wsmbtControl1.WriteSingleRegister(1, 0, 255) != Result.SUCCESS)
        {
            string m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Filter = RegisterStateCheck(0, 255);
            if (State_Filter == false)
                PrintErrorMSG("自动校准失败～！：" + m_Error_Filter, true);
        }
        if (State_Filter == true)
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }

        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     停止电机
    /// </summary>
    public void ResetMotorToStop()
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        bool State_Filter = true;
        // Writes 254 to register 0 without enabling the motor first.
        if (wsmbtControl1.WriteSingleRegister(1, 0, 254) != Result.SUCCESS)
        {
            string m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Filter = RegisterStateCheck(0, 254);
            if (State_Filter == false)
                PrintErrorMSG("电机终止失败～！：" + m_Error_Filter, true);
        }
        if (State_Filter == true)
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }

        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     切换方向
    /// </summary>
    /// <param name="Direction"></param>
    public void SetDirectionSwitch(int Direction)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        bool State_Filter = true;
        // The direction value goes to register 18, with the same confirm-by-read-back rule as the
        // other commands.
        if (wsmbtControl1.WriteSingleRegister(1, 18, (short)Direction) != Result.SUCCESS)
        {
            string m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Filter = RegisterStateCheck(18, Direction);
            if (State_Filter == false)
                PrintErrorMSG("电机方向修改失败～！：" + m_Error_Filter, true);
        }
        if (State_Filter == true)
        {
            m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);
            PrintErrorMSG("", false);
        }

        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }

    /// <summary>
    ///     修改修正值
    /// </summary>
    /// <param name="FixValue"></param>
    /// <param name="Direction"></param>
    public void ModifyFixValue(int FixValue, int Direction)
    {
        if (!m_IsConnected)
            return;
        IsSendingParamCMD = true;
        // Direction 0 selects register 0x0C; any other value selects 0x0D.
        int Address = (Direction == 0 ? 0x0C : 0x0D);
        bool State_Save = true;
        if (wsmbtControl1.WriteSingleRegister(1, (ushort)Address, (short)FixValue) != Result.SUCCESS)
        {
            string m_Error_Filter = wsmbtControl1.GetLastErrorString();
            Thread.Sleep(200);
            State_Save = RegisterStateCheck(Address, FixValue);
            if (State_Save == false)
                PrintErrorMSG("方向归零修正值修改失败～！：" + m_Error_Filter, true);
        }
        // Unlike the other commands, this one leaves the watchdog untouched. On success it posts
        // the register address and the value to MainFrame.
        if (State_Save == true)
        {
            PrintErrorMSG("", false);
            m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_Set_FixValue, new object[2] { Address, FixValue });
        }
        Thread.Sleep(250);
        IsSendingParamCMD = false;
    }
    /// <summary>
    ///     模拟查询寄存器
    /// </summary>
    /// <param name="RegisterAdress"></param>
    /// <param name="RegisterValue"></param>
    /// <returns></returns>
    public bool RegisterStateCheck(int RegisterAdress, int RegisterValue)
    {
        // Returns false without any I/O when not connected. It sets IsSendingParamCMD and leaves
        // clearing it to the calling command.
        if (!m_IsConnected)
            return false;
        IsSendingParamCMD = true;
        short[] arr1 = new short[1];
        // Reads one holding register of slave 1, then waits 100 ms. The result is true only when
        // the read succeeded and the value equals the expected one; for example, expecting 255 at
        // register 0 and reading 255 gives true, while reading 0 or a failed read gives false.
        Result ResultParam = wsmbtControl1.ReadHoldingRegisters(1, (ushort)RegisterAdress, 1, arr1);
        Thread.Sleep(100);
        return !(ResultParam != Result.SUCCESS || RegisterValue != arr1[0]);
    }

    #endregion

    #region 读取线程
    /// <summary>
    ///     读取线程: one round over the detectors each time the read interval timer has fired,
    ///     until DisConnect clears StartComFlag.
    /// </summary>
    private void InternetWrite()
    {
        // Each pass does one of three things: arms the first-read timer, waits 20 ms for
        // m_IsPreRead, or runs one full round.
        StartComFlag = true;
        while (StartComFlag)
        {
            // The first round (again after SetFirstReadInterval) waits for the start read time.
            if (m_IsFirstData)
            {
                m_IsFirstData = false;
                m_IsPreRead = false;
                // One-shot of the first-read delay; the float is truncated to whole milliseconds.
                m_TimerReadInterval.Change((int)m_FirstReadIntervalMilSecond, System.Threading.Timeout.Infinite);
            }
            if (!m_IsPreRead)
            {
                // Polls instead of blocking, so a cleared StartComFlag ends the loop within about
                // 20 ms.
                Thread.Sleep(20);
                continue;
            }
            m_IsPreRead = false;

            bool IsLinkClosed = false;
            // The round stops early if DisConnect clears StartComFlag or a read reports the link
            // closed. For example, start ID 1 and count 4 read IDs 1, 2, 3 and 4.
            for (m_CurrentDetectorID = m_DetectorStartID; StartComFlag && !IsLinkClosed && m_CurrentDetectorID < m_DetectorStartID + m_DetectorCount; m_CurrentDetectorID++)
            {
                // Before each read, waits while a command method has IsSendingParamCMD set.
                while (IsSendingParamCMD && StartComFlag)
                {
                    Thread.Sleep(20);
                }
                if (!StartComFlag)
                {
                    break;
                }
                IsLinkClosed = ReadDetector(m_CurrentDetectorID) == Result.ISCLOSED;
            }

            // A dropped link waits for MainFrame to disconnect, with no further rounds.
            if (StartComFlag && !IsLinkClosed)
            {
                // The next round is timed from the end of this one, and the delay is also posted
                // as a non-error message.
                m_TimerReadInterval.Change(m_ReadIntervalMilSecond, System.Threading.Timeout.Infinite);
                PrintErrorMSG(string.Format("m_ReadIntervalMilSecond = {0} ms", m_ReadIntervalMilSecond), false);
            }
        }
    }

    /// <summary>
    ///     读取一个探测器 (its 17 registers from address 0), with the watchdog armed meanwhile
    /// </summary>
    private Result ReadDetector(int DetectorID)
    {
        short[] Registers = new short[17];
        // The watchdog is armed as a single 15000 ms shot and stopped right after the read
        // returns, so it fires only while this call is still running.
        m_TimerDelay.Change(m_TimerDelayMilSeconds, System.Threading.Timeout.Infinite);
        // The detector ID is used as the Modbus slave address, and 17 registers are read from
        // address 0.
        Result ResultParam = wsmbtControl1.ReadHoldingRegisters((byte)DetectorID, 0, 17, Registers);
        m_TimerDelay.Change(System.Threading.Timeout.Infinite, m_TimerDelayMilSeconds);

        int DetectorIDIndex = DetectorID - 1;
        DetectorStatusItem StatusItem = m_ListDetectorStatusItem[DetectorIDIndex];
        if (ResultParam == Result.SUCCESS)
        {
            ReadDataItem item = ReadDataItem.UpdateDataForSensor(Registers);
            item.m_GateWayID = m_GateWayID;
            item.m_DetectorID = DetectorID;
            // A good read clears the detector's failure counters and caches status 0, which posts
            // a change only if the cached status was not 0 before.
            StatusItem.ResetAll();
            CacheDetectorStatus(m_GateWayID, DetectorIDIndex, 0);
            m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_SerialPort_DataReceive, new object[] { item });
            return ResultParam;
        }

        // Failures are counted by kind: busy, bad response, or any other result as offline. The
        // status type derived from the counters is then cached.
        if (ResultParam == Result.SLAVE_DEVICE_BUSY)
        {
            StatusItem.BusyCount_Add();
        }
        else if (ResultParam == Result.RESPONSE_ERROR)
        {
            StatusItem.NoneDataCount_Add();
        }
        else
        {
            StatusItem.OfflineCount_Add();
        }
        CacheDetectorStatus(m_GateWayID, DetectorIDIndex, StatusItem.GetDetectorStatusType());
        // A read cut short by DisConnect is no error.
        if (StartComFlag)
        {
            PrintErrorMSG(wsmbtControl1.GetLastErrorString(), true);
        }
        return ResultParam;
    }

    /// <summary>
    ///     向主窗体打印信息
    /// </summary>
    private void PrintErrorMSG(string ErrorMSG, bool IsErrorMSG)
    {
        // Messages are posted only once the form has a window handle; before that they are
        // dropped.
        if (m_Owner.IsHandleCreated)
        {
            m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_Error_Print, new object[] { ErrorMSG, IsErrorMSG });
        }
    }

    /// <summary>
    ///     探测器状态改变
    /// </summary>
    private void DetectorStateChange(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType)
    {
        // Called only from CacheDetectorStatus, when a detector's cached status changes.
        m_Owner.BeginInvoke(((MainFrame)m_Owner).Thread_Detector_StateChange, new object[] { GateWayID, DetectorIDIndex, m_DetectorStatusType });
    }
    #endregion

    #region 测试方法

    /// <summary>
    ///     设置探测器状态
    /// </summary>
    /// <param name="GateWayID"></param>
    /// <param name="DetectorIDIndex"></param>
    /// <param name="m_DetectorStatusType"></param>
    public void CacheDetectorStatus(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType)
    {
        // Posts a change only when the new type differs from the cached one. For example, cached 0
        // with new 0 posts nothing, while cached 0 with new 2 stores 2 and posts it once.
        if (m_ListDetectorStatusCached[DetectorIDIndex] != m_DetectorStatusType)
        {
            m_ListDetectorStatusCached[DetectorIDIndex] = m_DetectorStatusType;
            DetectorStateChange(GateWayID, DetectorIDIndex, m_DetectorStatusType);
        }
    }

    public void SetupLanguage() { }

    public void SetLanguageType(LanguageType LanguageTypeParam)
    {
        m_LanguageType = LanguageTypeParam;
        // Updates the language object whose texts are used for later messages.
        m_SystemLanguage.SetLanguageType(LanguageTypeParam);
    }

    /// <summary>
    ///     重置探测器状态
    /// </summary>
    public void ResetListDetectorStatus()
    {
        // Clears the counters and the cached status for every node. The cache is set to 0 without
        // posting anything, so the first status posted afterwards is the first non-zero one.
        if (0 < m_ListDetectorStatusItem.Count)
        {
            int m_TempCount = 0;

            do
            {
                DetectorStatusItem m_DetectorStatusItem = m_ListDetectorStatusItem[m_TempCount];
                m_DetectorStatusItem.m_Status_Offline_Count = 0;
                m_DetectorStatusItem.m_Status_Busy_Count = 0;
                m_DetectorStatusItem.m_Status_NoneData_Count = 0;
                m_DetectorStatusItem.m_DetectorStatusType = 0;
                m_DetectorStatusItem.m_IsDetectorStatusNormal = true;
                m_ListDetectorStatusCached[m_TempCount] = 0;
                ++m_TempCount;
            }
            while (m_TempCount < m_ListDetectorStatusItem.Count);
        }
    }

    /// <summary>
    ///     是否已连接
    /// </summary>
    /// <returns></returns>
    public Boolean IsConnected()
    {
        return m_IsConnected;
    }
    /// <summary>
    ///     获得IP地址
    /// </summary>
    /// <returns></returns>
    public string GetDeviceIP()
    {
        return m_DeviceIP;
    }
    /// <summary>
    ///     获得端口
    /// </summary>
    /// <returns></returns>
    public int GetDevicePort()
    {
        return m_DevicePort;
    }
    /// <summary>
    ///     读取间隔更改
    /// </summary>
    /// <param name="ValueParam"></param>
    public void SetReadInterval(int ValueParam)
    {
        // While the worker runs, this starts a round at once and stops the pending timer. The
        // timer re-armed after that round uses m_ReadIntervalMilSecond as it stands at that
        // moment.
        if (StartComFlag)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);
        }
        m_ReadInterval = ValueParam;
        // Same rule as the constructor; for example, 1 min with 30 detectors gives 60000 − 3000 =
        // 57000 ms.
        int _ReadIntervalMilSecond = ValueParam * 60 * 1000 - m_DetectorCount * 100;
        m_ReadIntervalMilSecond = (_ReadIntervalMilSecond <= 0 ? ValueParam * 60 * 1000 : _ReadIntervalMilSecond);

        m_TestModeEnabled = m_Setting.GetTestModeEnabled() == 1;
        if (m_TestModeEnabled)
            m_ReadIntervalMilSecond = m_Setting.GetReadIntervalTestMode();
    }
    /// <summary>
    ///     获得读取间隔
    /// </summary>
    /// <returns></returns>
    public int GetReadInterval()
    {
        return m_ReadInterval;
    }
    /// <summary>
    ///     探测器数量更改
    /// </summary>
    /// <param name="ValueParam"></param>
    public void SetDetectorCount(int ValueParam)
    {
        if (StartComFlag)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);
        }
        // The new count bounds the next round and enters the interval below; for example, 10 min
        // with 2 detectors gives 600000 − 200 = 599800 ms.
        m_DetectorCount = ValueParam;
        int _ReadIntervalMilSecond = m_ReadInterval * 60 * 1000 - ValueParam * 100;
        m_ReadIntervalMilSecond = (_ReadIntervalMilSecond <= 0 ? m_ReadInterval * 60 * 1000 : _ReadIntervalMilSecond);

        m_TestModeEnabled = m_Setting.GetTestModeEnabled() == 1;
        if (m_TestModeEnabled)
            m_ReadIntervalMilSecond = m_Setting.GetReadIntervalTestMode();
    }
    /// <summary>
    ///     获得探测器数量
    /// </summary>
    /// <returns></returns>
    public int GetDetectorCount()
    {
        return m_DetectorCount;
    }
    /// <summary>
    ///     设置测试圈模式
    /// </summary>
    /// <param name="TestModeEnabledParam"></param>
    public void SetTestModeEnabled(Boolean TestModeEnabledParam)
    {
        // Uses the given flag instead of reading it from the setting, as the other setters do.
        m_TestModeEnabled = TestModeEnabledParam;
        if (StartComFlag)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);
        }
        int _ReadIntervalMilSecond = m_ReadInterval * 60 * 1000 - m_DetectorCount * 100;
        m_ReadIntervalMilSecond = (_ReadIntervalMilSecond <= 0 ? m_ReadInterval * 60 * 1000 : _ReadIntervalMilSecond);
        if (m_TestModeEnabled)
            m_ReadIntervalMilSecond = m_Setting.GetReadIntervalTestMode();
    }
    /// <summary>
    ///     第一页数据读取时间更改
    /// </summary>
    /// <param name="ValueParam"></param>
    public void SetFirstReadInterval(float ValueParam)
    {
        if (StartComFlag)
        {
            m_IsPreRead = true;
            m_TimerReadInterval.Change(System.Threading.Timeout.Infinite, m_ReadIntervalMilSecond);
        }
        // Makes the worker's next pass re-arm the timer with the new first-read delay and clear
        // m_IsPreRead.
        m_IsFirstData = true;
        m_FirstReadInterval = ValueParam;

        // For example, 2.5 min with 5 detectors gives 150000 − 500 = 149500 ms.
        float f = (float)(ValueParam * 60d * 1000d);
        float _FirstReadIntervalMilSecond = f - m_DetectorCount * 100;
        m_FirstReadIntervalMilSecond = (_FirstReadIntervalMilSecond <= 0 ? f : _FirstReadIntervalMilSecond);

        m_TestModeEnabled = m_Setting.GetTestModeEnabled() == 1;
        if (m_TestModeEnabled)
            m_FirstReadIntervalMilSecond = Convert.ToSingle(m_Setting.GetReadIntervalTestMode());
    }
    /// <summary>
    ///     获得第一页数据读取
    /// </summary>
    /// <returns></returns>
    public float GetFirstReadInterval()
    {
        return m_FirstReadInterval;
    }
    #endregion
}
