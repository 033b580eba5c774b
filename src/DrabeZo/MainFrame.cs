/*
 * Runs the main window of a tilt-reading monitor. It loads settings from a SQLite settings
 * database and starts either a serial-port worker or a network worker; both report back through
 * the delegate fields. Each detector's newest reading goes into its own grid row, and the selected
 * detector's cached history feeds a list and a two-channel chart of angle X and angle Y. Every
 * reading is also added to a data file named after the year and month at start. That file, and
 * per-detector CSV files built on a worker thread, go to an FTP server by button or by a timer
 * aligned to a configured start time. Two timers retry a lost network link a configured number of
 * times, and status and error texts go to the status strip and to a log file. Order matters at
 * construction: controls are built and wired before settings and workers exist, and the grid and
 * language texts are applied only after that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Net;
using AxiPlotLibrary;
using System.ComponentModel;
using WatchLoadBinding;

namespace DrabeZo
{
    // 线程向主窗体报告的事件 (each with its handler's signature)
    public delegate void Event_SerialPort_DataReceive(ReadDataItem DataItem);
    public delegate void Event_SerialPort_ComError(string ErrorStr, int GateWayID);
    public delegate void Event_Error_Print(string ErrorMSG, bool IsErrorMSG);
    public delegate void Event_Server_StateChange(string MsgStr, int GateWayID);
    public delegate void Event_ModifyNoteFromSQL(int GateWayID, int DetectorID, DateTime date, string time, string NewNote);
    public delegate void Event_Detector_StateChange(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType);
    public delegate void Event_Test_Print(int TestValue);
    public delegate void Event_MotorPower_State(bool MotorPowerState);
    public delegate void Event_ManulControl_StartMotor(int MotorSteps, int MotorDirection, bool DirectionChanged);
    public delegate void Event_ManulControl_MotorDirectionSwitch(int MotorDirection);
    public delegate void Event_Modify_FixValue(int FixValue, int Direction);
    public delegate void Event_Set_FixValue(int Adress, int FixValue);
    /// <summary>
    /// Carries the table read on the conversion thread back to the form; ConvertSqliteToCSV()
    /// raises Thread_Set_DataTable_Test through BeginInvoke, so the bound handler runs on the UI
    /// thread after every CSV writer is closed.
    /// </summary>
    public delegate void Event_Set_DataTable_Test(DataTable DataTableParam);
    /// <summary>
    /// Both upload-result delegates carry a list of ints, but their handlers ignore the list and
    /// only record that a result for that file type arrived.
    /// </summary>
    public delegate void Event_FileUploadResult_DB(List<int> ListUploadResult_DB);
    public delegate void Event_FileUploadResult_CSV(List<int> ListUploadResult_CSV);

    public partial class MainFrame : Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuTitleManage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnAdvSetting;
        private System.Windows.Forms.ToolStripStatusLabel tlStripErrorPrint;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tspbtnAdvSetting;
        private System.Windows.Forms.ToolStripButton tspbtnCompensatingDistanceSetting;
        private System.Windows.Forms.ToolStripButton tspbtnNuclideParamSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tspbtnConnectDevice;
        private System.Windows.Forms.ToolStripButton tspbtnDisConnectDevice;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AxiPlotLibrary.AxiPlotX axiPlotX1_1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.Button btnDisConnectDevice;
        private System.Windows.Forms.ListView Grid1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripMenuItem MenuTitleConnect;
        private System.Windows.Forms.ToolStripMenuItem menuBtnConnectDevice;
        private System.Windows.Forms.ToolStripMenuItem menuBtnDisConnectDevice;
        private System.Windows.Forms.ToolStripMenuItem MenuTitleOther;
        private System.Windows.Forms.ToolStripMenuItem menuBtnExit;
        private System.Windows.Forms.Timer Timer_ResetErrorPrint;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnRecordQuery;
        private System.Windows.Forms.ToolStripButton tspbtnRecordQuery;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnAbout;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnLanguageSelect;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnSimpleChinese;
        private System.Windows.Forms.ToolStripMenuItem MenuBtnEnglish;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.ToolStripMenuItem menuShortCut_Chinese;
        private System.Windows.Forms.ToolStripMenuItem menuShortCut_English;
        private System.Windows.Forms.Label label_Splitter;
        private System.Windows.Forms.ToolStripButton TSBtnFtp;
        private System.Windows.Forms.ToolStripButton TSBtnUpLoadToFtp;
        private System.Windows.Forms.ToolStripButton TSBtnDownLoadFromFtp;
        private System.Windows.Forms.Timer Timer_AutoUpload;
        private System.Windows.Forms.ToolStripStatusLabel TSSL_UploadStatus;
        private System.Windows.Forms.Timer Timer_ResetUpLoadStatus;
        private System.Windows.Forms.ToolStripStatusLabel TSSL_LastUploadTime;
        private System.Windows.Forms.Timer TimerReconnect;
        private System.Windows.Forms.Timer TimerStartReconnect;
        private System.Windows.Forms.ToolStripButton tspbtnExit;

        /// <summary>
        /// Opened for append with AutoFlush in DoInitThreadObject; WriteLogToTXTFile writes every
        /// status change and error message through it, and OnClosed closes it only when
        /// IsAutoClosed is false.
        /// </summary>
        private System.IO.StreamWriter m_StreamWriter_Log;

		//  多语言设置
        private LanguageType m_LanguageType;
        private SystemLanguage m_SystemLanguage;

        /// <summary>
        /// Settings database opened on Setting.db in the program folder; m_Setting wraps it, and
        /// the settings dialog, the language buttons and DoClosed all save back through m_Setting.
        /// </summary>
        private Database m_dbSetting;
        private Setting m_Setting;

        // 测试模式开关
        private bool m_TestModeEnabled;
        /// <summary>
        /// Kept so that a new test-mode interval, while test mode stays on, still triggers
        /// SetTestModeEnabled on both workers after the settings dialog.
        /// </summary>
        private int m_ReadIntervalTestMode;
        // 测试模式参数
        private DateTime m_StartReadTime;
        /// <summary>
        /// Configured start text, compared with the settings after the dialog closes;
        /// m_StartReadTime is that clock time on the current day and feeds GetFirstReadInterval.
        /// </summary>
        private string m_StartReadTimeStr;

        // 采样数据（保存到SQLite）
        private DoserateDataItem m_DoserateDataItem;
        /// <summary>
        /// One data object for the whole run, bound to the month file opened at start;
        /// m_DoserateDataItem above is reused, reset and reloaded for every reading before it is
        /// added.
        /// </summary>
        private DoserateData m_DoserateData;
        private Database m_dbDoserateData;

        /// <summary>
        /// Read once at start: 0 selects the serial worker and any other value the network worker.
        /// A new type chosen in the settings is not applied live; the dialog handler offers a
        /// restart instead.
        /// </summary>
        private int m_Com_Type;
        /// <summary>
        /// Both workers are created whatever the type, so language, interval, node-count and
        /// test-mode changes are pushed to both of them.
        /// </summary>
        private SerialThread m_SerialThread;
        /// <summary>
        /// True between a successful SerialPortOpen and the next stop; DoStopSerialPort calls Stop
        /// only while it is true.
        /// </summary>
        private bool m_IsConnectedSerialPort;

        private InternetThread m_InternetThread;
        private bool m_IsInternetConnected;


        // 自动启动重连
        private int m_ReconnectCount;
        /// <summary>
        /// m_ReconnectCount holds the attempts left in the current run and m_IsReconnect marks a
        /// run as active; ReConnectDevice does nothing unless the flag is set.
        /// </summary>
        private bool m_IsReconnect;

        // 是否由于Error自动Closed()
        private bool IsAutoClosed;

        /// <summary>
        /// Read interval, treated as minutes by GetFirstInterval when aligning the first read; also
        /// divides the chart length in AdjustIplotX_Y.
        /// </summary>
        private int m_ReadInterval;

        // 读取节点数
        private int m_NodeCount;

        //私有变量
        private int m_CacheDataCount;
        /// <summary>
        /// Number of grid rows and caches created at start; rows at or past m_NodeCount are hidden
        /// but still exist and can still receive readings.
        /// </summary>
        private int m_TotalNodeCount;
        /// <summary>
        /// Zero-based grid row whose cache feeds the list and chart; the field default of 0 shows
        /// the first detector until another row is entered.
        /// </summary>
        private int m_DataGridViewRowSelectIndex;

        /// <summary>
        /// One cache per grid row, with index DetectorID - 1; each cache is given m_CacheDataCount
        /// as its size at start and again when the setting changes.
        /// </summary>
        private List<CachedDataItemList> m_ListCachedDataItemList;

        //X,Y轴 最大最小值
        private List<float> m_ListMaxValue;
        /// <summary>
        /// Recent per-reading maxima and minima used to size the chart's Y axis; AdjustIplotX_Y
        /// keeps at most CalculateCount entries in each, and ShowCachedData clears both when the
        /// selection changes.
        /// </summary>
        private List<float> m_ListMinValue;


        //判断是否开机后第一次收到数据
        private bool m_IsFirstDataReceive;

        //Ftp 相关---------------------------------------
        private string m_Ftp_Address;
        /// <summary>
        /// FTP values copied from the settings at start and refreshed after the settings dialog;
        /// every upload or listing builds a new Galralix_Ftp from these four fields.
        /// </summary>
        private int m_Ftp_Port;
        private string m_UserName_Ftp;
        private string m_Password_Ftp;

        //自动定时上传
        private bool m_AutoUpLoadDataEnabled;

        //定时上传开始时刻
        private DateTime m_StartUpLoadTime;
        /// <summary>
        /// Configured first upload time as text; m_StartUpLoadTime is that clock time on the
        /// current day and is used to align the first auto-upload tick.
        /// </summary>
        private string m_StartUpLoadTimeStr;

        //定时上传时间间隔
        private int m_UpLoadInterval;

        //判断是否第一次开机后自动上传任务
        private bool m_IsFirstUpload;

        //转换DB为CSV线程
        private Thread m_ThreadObject_Convert;
        //转换CSV线程操作完毕返回的临时DataTable
        private DataTable m_TestDataTable;
        //需要上传的CSV文件全路径列表
        private List<string> m_ListFileFullName_CSV;

        /// <summary>
        /// Both set false at the start of each upload and true when the matching result delegate
        /// fires; CheckUploadStatus reports success only when every enabled file type has its flag
        /// set.
        /// </summary>
        private bool m_IsUploadCompleted_DB;
        private bool m_IsUploadCompleted_CSV;

        //记录上一次成功上传的时间
        private DateTime m_LastAutoUpLoadTime;
        /// <summary>
        /// Time of the last reported success. The auto-upload tick skips a run when the data file
        /// has not been written since then, and DoClosed stores it in the settings.
        /// </summary>
        private string m_LastAutoUpLoadTimeStr;

        //检测到服务器无法连接则停止自动上传任务
        private bool m_IsServerCanConnect;

        //是否由于串口通信错误主动调用Disconnect
        private bool m_IsAutoDisConnect;

        /// <summary>
        /// Bound to handlers in BeginEventTable. The form passes itself to SerialThread,
        /// InternetThread and Galralix_Ftp, so these fields are how those objects reach the form's
        /// handlers.
        /// </summary>
        public Event_SerialPort_DataReceive Thread_SerialPort_DataReceive;
        public Event_SerialPort_ComError Thread_SerialPort_ComError;
        public Event_Error_Print Thread_Error_Print;
        public Event_Server_StateChange Thread_Server_StateChange;
        public Event_ModifyNoteFromSQL Thread_ModifyNoteFromSQL;
        public Event_Detector_StateChange Thread_Detector_StateChange;
        public Event_Test_Print Thread_Test_Print;
        public Event_MotorPower_State Thread_MotorPower_State;
        public Event_ManulControl_StartMotor Thread_ManulControl_StartMotor;
        public Event_ManulControl_MotorDirectionSwitch Thread_ManulControl_MotorDirectionSwitch;
        public Event_Modify_FixValue Thread_Modify_FixValue;
        public Event_Set_FixValue Thread_Set_FixValue;
        public Event_Set_DataTable_Test Thread_Set_DataTable_Test;
        public Event_FileUploadResult_DB Thread_FileUploadResult_DB;
        public Event_FileUploadResult_CSV Thread_FileUploadResult_CSV;

        /// <summary>
        /// Owns the five timers; disposing it in Dispose stops and frees them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Order matters: InitializeComponent creates the controls, BeginEventTable wires them,
        /// DoInitThreadObject loads the settings, language and node counts, and SetupRecordList and
        /// SetupLanguage read those values. If any step throws, the finally block disposes the
        /// half-built form and the exception still propagates.
        /// </summary>
        public MainFrame()
        {
            bool IsConstructed = false;
            try
            {
                // 不占用多线程错误模式
                Control.CheckForIllegalCrossThreadCalls = false;

                // Must come first, since every later step touches the controls created here.
                InitializeComponent();

                //初始化数据接受事件表
                BeginEventTable();

                //初始化线程对象
                DoInitThreadObject();

                //初始化数据显示列表
                SetupRecordList();

                //初始化系统语言
                SetupLanguage();

                IsConstructed = true;
            }
            finally
            {
                // Reached with IsConstructed false only when a step above threw.
                if (!IsConstructed)
                {
                    base.Dispose(true);
                }
            }
        }


        //初始化接受事件表
        private void BeginEventTable()
        {
            ////////窗体的Load和Close事件
            this.Load += new System.EventHandler(OnLoad);
            // Closed stops communication and the reconnect timers; FormClosing asks for
            // confirmation first unless a restart already set IsAutoClosed.
            this.Closed += new System.EventHandler(OnClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            // Paint re-centres the separator between the language shortcuts, so the separator
            // follows the menu items whenever the form repaints.
            this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaint);

            //菜单中的BTN
            this.MenuBtnAdvSetting.Click += new System.EventHandler(OnBtnAdvSettingClick);
            // Menu items, toolbar buttons and form buttons for the same action share one handler,
            // so a change to a handler applies to all of them.
            this.MenuBtnRecordQuery.Click += new System.EventHandler(OnBtnRecordQueryClick);
            this.menuBtnExit.Click += new System.EventHandler(OnBtnExitClick);
            this.menuBtnConnectDevice.Click += new System.EventHandler(OnBtnConnectDeviceClick);
            this.menuBtnDisConnectDevice.Click += new System.EventHandler(OnBtnDisConnectDeviceClick);
            this.MenuBtnSimpleChinese.Click += new System.EventHandler(OnBtnSimpleChineseClick);
            this.MenuBtnEnglish.Click += new System.EventHandler(OnBtnEnglishClick);
            this.MenuBtnAbout.Click += new System.EventHandler(OnBtnAboutClick);
            // The right-aligned shortcuts reuse the language handlers, which return at once when
            // that language is already active.
            this.menuShortCut_Chinese.Click += new System.EventHandler(OnBtnSimpleChineseClick);
            this.menuShortCut_English.Click += new System.EventHandler(OnBtnEnglishClick);

          
            //工具栏和状态栏的BTN
            this.tspbtnAdvSetting.Click += new System.EventHandler(OnBtnAdvSettingClick);
            this.tspbtnRecordQuery.Click += new System.EventHandler(OnBtnRecordQueryClick);
            this.tspbtnExit.Click += new System.EventHandler(OnBtnExitClick);
            this.tspbtnConnectDevice.Click += new System.EventHandler(OnBtnConnectDeviceClick);
            this.tspbtnDisConnectDevice.Click += new System.EventHandler(OnBtnDisConnectDeviceClick);

            //Form界面中的BTN
            this.btnConnectDevice.Click += new System.EventHandler(OnBtnConnectDeviceClick);
            this.btnDisConnectDevice.Click += new System.EventHandler(OnBtnDisConnectDeviceClick);

            //DataGridView列表事件
            dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView1_RowEnter);

            //SerialPort
            Thread_SerialPort_DataReceive = new Event_SerialPort_DataReceive(OnEventSerialPortDataReceive);
            // OnEventSerialPortDataReceive builds its running status for either serial or network
            // mode, so the readings of both modes pass through this delegate's handler.
            Thread_SerialPort_ComError = new Event_SerialPort_ComError(OnEventSerialPortComError);
            //错误事件打印
            Thread_Error_Print = new Event_Error_Print(OnEventErrorPrint);
            //监听服务断开
            Thread_Server_StateChange = new Event_Server_StateChange(OnEventServerStateChange);
            //备注编辑事件
            Thread_ModifyNoteFromSQL = new Event_ModifyNoteFromSQL(OnEventModifyNoteFromSQL);
            //Detector状态改变事件
            Thread_Detector_StateChange = new Event_Detector_StateChange(OnEventDetectorStateChange);
            //指示状态清除事件
            Timer_ResetErrorPrint.Tick += new System.EventHandler(OnTimer_ResetErrorPrint);

            // The test, motor and fix-value delegates are bound to empty handlers, so raising them
            // changes nothing in this form.
            Thread_Test_Print = new Event_Test_Print(OnThread_Test_Print);

            //MotorPowerEnable/Disable
            Thread_MotorPower_State = new Event_MotorPower_State(OnEventMotorPowerState);

            //手控电机测试建议值
            Thread_ManulControl_StartMotor = new Event_ManulControl_StartMotor(OnThread_ManulControl_StartMotor);

            //手控电机方向切换
            Thread_ManulControl_MotorDirectionSwitch = new Event_ManulControl_MotorDirectionSwitch(OnThread_ManulControl_MotorDirectionSwitch);

            //修正值变化提示事件
            Thread_Modify_FixValue = new Event_Modify_FixValue(OnThread_Modify_FixValue);

            //设置服务器传感器修正值
            Thread_Set_FixValue = new Event_Set_FixValue(OnThreadSetFixValue);

            TSBtnFtp.Click += new System.EventHandler(OnTSBtnFtpClick);
            TSBtnUpLoadToFtp.Click += new System.EventHandler(OnTSBtnUpLoadToFtpClick);
            TSBtnDownLoadFromFtp.Click += new System.EventHandler(OnTSBtnDownLoadFromFtpClick);
            Timer_AutoUpload.Tick += new System.EventHandler(OnTimer_AutoUpload);
            TimerStartReconnect.Tick += new System.EventHandler(OnTimer_StartReconnect);
            TimerReconnect.Tick += new System.EventHandler(OnTimer_Reconnect);
            // The data-table delegate is bound to OnEvent_Set_DataTable_Test_Old, which uploads
            // the file list built by ConvertSqliteToCSV(int).
            Thread_Set_DataTable_Test = new Event_Set_DataTable_Test(OnEvent_Set_DataTable_Test_Old);
            Thread_FileUploadResult_DB = new Event_FileUploadResult_DB(OnEvent_FileUploadResult_DB);
            Thread_FileUploadResult_CSV = new Event_FileUploadResult_CSV(OnEvent_FileUploadResult_CSV);
            Timer_ResetUpLoadStatus.Tick += new System.EventHandler(OnTimer_ResetUpLoadStatus);
        }


        // 设置数据显示列表
        private void SetupRecordList()
        {
            //0
            this.dataGridView1.Columns[0].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_ID;
            //1
            this.dataGridView1.Columns[1].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Date;
            //2
            this.dataGridView1.Columns[2].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Time;
            //3
            this.dataGridView1.Columns[3].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_GateWayID;
            //4
            this.dataGridView1.Columns[4].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_DetectorID;
            //5
            this.dataGridView1.Columns[5].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleX;
            //6
            this.dataGridView1.Columns[6].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleY;
            //7
            this.dataGridView1.Columns[7].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Temperature;
            //8
            this.dataGridView1.Columns[8].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_BatteryVoltage;
            //9
            this.dataGridView1.Columns[9].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_RTC;
            //10
            this.dataGridView1.Columns[10].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_SampleInterval;

            // Rows are filled only by code: read-only, no new-row line, and full-row selection so
            // that RowEnter picks a whole detector.
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.AllowUserToAddRows = false;

            for (int iCount = 0; iCount < dataGridView1.ColumnCount; iCount++)
            {
                // Sorting is off because row position is the detector index: row i holds
                // DetectorID i + 1, and the data handler and the caches rely on that.
                dataGridView1.Columns[iCount].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[iCount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            //根据原先数据库设置的节点数显示数据
            if (dataGridView1.RowCount < m_TotalNodeCount)
            {
                // Rows are rebuilt only while fewer than m_TotalNodeCount exist, so later calls
                // after a node-count change keep the values already shown. Example: total 20 and
                // an empty grid give 20 rows numbered 1 to 20 with blank cells.
                dataGridView1.RowCount = 0;
                for (int iCount = 0; iCount < m_TotalNodeCount; ++iCount)
                {
                    object[] Temp = new object[11];
                    Temp[0] = string.Format("{0}", iCount + 1);
                    Temp[1] = "";
                    Temp[2] = "";
                    Temp[3] = "";
                    Temp[4] = "";
                    Temp[5] = "";
                    Temp[6] = "";
                    Temp[7] = "";
                    Temp[8] = "";
                    Temp[9] = "";
                    Temp[10] = "";
                    dataGridView1.Rows.Add(Temp);
                }
            }

            // Visibility follows the node count, not the row count: with total 20 and node count
            // 8, rows 0 to 7 are shown and rows 8 to 19 are hidden.
            for(int iCount = 0;iCount < m_TotalNodeCount;iCount ++)
            {
                if(iCount < m_Setting.GetNodeCount())
                {
                    dataGridView1.Rows[iCount].Visible = true;
                }
                else
                {
                    dataGridView1.Rows[iCount].Visible = false;
                }
            }

            // Column 0 holds the row number and is shrunk to its minimum and hidden in both
            // languages; the English layout uses slightly wider data columns.
            switch (m_LanguageType)
            {
                case LanguageType.English:
                    dataGridView1.Columns[0].Width = dataGridView1.Columns[0].MinimumWidth;
                    dataGridView1.Columns[0].Visible = false;

                    dataGridView1.Columns[1].Width = 66;
                    dataGridView1.Columns[2].Width = 66;
                    dataGridView1.Columns[3].Width = 66;
                    dataGridView1.Columns[4].Width = 72;
                    dataGridView1.Columns[5].Width = 66;
                    dataGridView1.Columns[6].Width = 66;
                    dataGridView1.Columns[7].Width = 66;
                    dataGridView1.Columns[8].Width = 66;
                    dataGridView1.Columns[9].Width = 120;
                    dataGridView1.Columns[10].Width = 100;
                    break;
                case LanguageType.Chinese_Simple:
                    dataGridView1.Columns[0].Width = dataGridView1.Columns[0].MinimumWidth;
                    dataGridView1.Columns[0].Visible = false;

                    dataGridView1.Columns[1].Width = 60;
                    dataGridView1.Columns[2].Width = 60;
                    dataGridView1.Columns[3].Width = 60;
                    dataGridView1.Columns[4].Width = 60;
                    dataGridView1.Columns[5].Width = 60;
                    dataGridView1.Columns[6].Width = 60;
                    dataGridView1.Columns[7].Width = 60;
                    dataGridView1.Columns[8].Width = 60;
                    dataGridView1.Columns[9].Width = 120;
                    dataGridView1.Columns[10].Width = 100;
                    break;
            }
        }

        /// <summary>
        /// Applies every visible text from m_SystemLanguage to the menus, tooltips, buttons and
        /// both tables, then resets column widths and fonts. Runs at construction and after each
        /// language switch.
        /// </summary>
        private void SetupLanguage()
        {
            this.Text = m_SystemLanguage.m_MainFrameLanguage.m_Title;

            MenuTitleManage.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuTitle_Manage;
            MenuTitleConnect.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuTitle_Connect;
            MenuTitleOther.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuTitle_Other;

            MenuBtnAdvSetting.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_AdvSetting;
            MenuBtnRecordQuery.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_RecordQuery;
            menuBtnExit.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Exit;
            menuBtnConnectDevice.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Start;
            menuBtnDisConnectDevice.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Stop;
            MenuBtnLanguageSelect.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_LanguageSelect;
            MenuBtnSimpleChinese.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_LanguageSelect_Chinese;
            MenuBtnEnglish.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_LanguageSelect_English;
            MenuBtnAbout.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_About;

            //工具栏和状态栏
            tspbtnAdvSetting.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_AdvSetting;
            tspbtnRecordQuery.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_RecordQuery;
            tspbtnConnectDevice.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Start;
            tspbtnDisConnectDevice.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Stop;
            tspbtnExit.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Exit;
            TSBtnUpLoadToFtp.ToolTipText = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Upload;

            //Form界面
            btnConnectDevice.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Start;
            btnDisConnectDevice.Text = m_SystemLanguage.m_MainFrameLanguage.m_MenuItem_Stop;

            dataGridView1.Columns[0].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_ID;
            dataGridView1.Columns[1].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Date;
            dataGridView1.Columns[2].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Time;
            dataGridView1.Columns[3].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_GateWayID;
            dataGridView1.Columns[4].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_DetectorID;
            dataGridView1.Columns[5].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleX;
            dataGridView1.Columns[6].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleY;
            dataGridView1.Columns[7].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Temperature;
            dataGridView1.Columns[8].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_BatteryVoltage;
            dataGridView1.Columns[9].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_RTC;
            dataGridView1.Columns[10].HeaderCell.Value = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_SampleInterval;



            // Grid1 columns follow the grid's order: RTC is index 9 and the sample interval index
            // 10, the same order GetDataTexts returns.
            Grid1.Columns[0].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_ID;
            Grid1.Columns[1].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Date;
            Grid1.Columns[2].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Time;
            Grid1.Columns[3].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_GateWayID;
            Grid1.Columns[4].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_DetectorID;
            Grid1.Columns[5].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleX;
            Grid1.Columns[6].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleY;
            Grid1.Columns[7].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_Temperature;
            Grid1.Columns[8].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_BatteryVoltage;
            Grid1.Columns[9].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_RTC;
            Grid1.Columns[10].Text = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_SampleInterval;

            switch (m_LanguageType)
            {
                case LanguageType.English:
                    dataGridView1.Columns[0].Width = dataGridView1.Columns[0].MinimumWidth;

                    dataGridView1.Columns[1].Width = 66;
                    dataGridView1.Columns[2].Width = 66;
                    dataGridView1.Columns[3].Width = 66;
                    dataGridView1.Columns[4].Width = 72;
                    dataGridView1.Columns[5].Width = 66;
                    dataGridView1.Columns[6].Width = 66;
                    dataGridView1.Columns[7].Width = 66;
                    dataGridView1.Columns[8].Width = 66;
                    dataGridView1.Columns[9].Width = 120;
                    dataGridView1.Columns[10].Width = 100;


                    // A width of 0 keeps the row-number column of the list out of view.
                    Grid1.Columns[0].Width = 0;
                    Grid1.Columns[1].Width = 72;
                    Grid1.Columns[2].Width = 60;
                    Grid1.Columns[3].Width = 76;
                    Grid1.Columns[4].Width = 72;
                    Grid1.Columns[5].Width = 60;
                    Grid1.Columns[6].Width = 60;
                    Grid1.Columns[7].Width = 60;
                    Grid1.Columns[8].Width = 60;
                    Grid1.Columns[9].Width = 126;
                    Grid1.Columns[10].Width = 100;
                    break;
                case LanguageType.Chinese_Simple:
                    dataGridView1.Columns[0].Width = dataGridView1.Columns[0].MinimumWidth;

                    dataGridView1.Columns[1].Width = 66;
                    dataGridView1.Columns[2].Width = 60;
                    dataGridView1.Columns[3].Width = 60;
                    dataGridView1.Columns[4].Width = 60;
                    dataGridView1.Columns[5].Width = 60;
                    dataGridView1.Columns[6].Width = 60;
                    dataGridView1.Columns[7].Width = 60;
                    dataGridView1.Columns[8].Width = 60;
                    dataGridView1.Columns[9].Width = 120;
                    dataGridView1.Columns[10].Width = 100;

                    Grid1.Columns[0].Width = 0;
                    Grid1.Columns[1].Width = 72;
                    Grid1.Columns[2].Width = 60;
                    Grid1.Columns[3].Width = 60;
                    Grid1.Columns[4].Width = 60;
                    Grid1.Columns[5].Width = 60;
                    Grid1.Columns[6].Width = 60;
                    Grid1.Columns[7].Width = 60;
                    Grid1.Columns[8].Width = 60;
                    Grid1.Columns[9].Width = 126;
                    Grid1.Columns[10].Width = 100;
                    break;
            }

            // Fonts come last, so the menus and labels given new texts also get the font that
            // matches the new language.
            AdjustFont();
        }

        /// <summary>
        /// 点击"系统设置"时触发该事件
        /// </summary>
        private void OnBtnAdvSettingClick(object sender, EventArgs e)
        {
            // After the modal settings dialog, pushes each changed value into the running objects:
            // read start time, test mode, node count, cache size, port or address, read interval,
            // FTP values and auto-upload timing. Nothing happens unless m_Setting reports a
            // change.
            int GateWayID_Index;

            bool TempState;


            using (AdvSettingDlg dlg = new AdvSettingDlg())
            {
                dlg.SetSetting(this, m_Setting, m_LanguageType);
                dlg.ShowDialog();

                if (m_Setting.HasModify())
                {
                    // Saved and then reloaded before any comparison, so every Get call below reads
                    // after the save.
                    m_Setting.SaveToDb();
                    m_Setting.LoadFromDb();
                    if (m_StartReadTimeStr != m_Setting.GetStartReadTime())
                    {
                        DateTime currentTime = DateTime.Now;
                        string strTime = m_Setting.GetStartReadTime();
                        m_StartReadTimeStr = strTime;
                        // The start is taken as today's clock time and GetFirstReadInterval rolls
                        // it past now. Example: start 08:00, now 09:10, interval 30 gives -70 + 3
                        // × 30 = 20 minutes to the first read.
                        m_StartReadTime = DateTime.Parse(currentTime.ToString("yyyy-MM-dd") + " " + strTime);
                        float firstInterval = GetFirstReadInterval(m_StartReadTime);
                        m_SerialThread.SetFirstReadInterval(firstInterval);
                        m_InternetThread.SetFirstReadInterval(firstInterval);
                    }

                    //设置是否启动测试模式
                    TempState = m_Setting.GetTestModeEnabled() == 1;
                    // Pushed when test mode toggles, or when it stays on and only its interval
                    // changed; an interval change while test mode is off is picked up at the next
                    // toggle.
                    if (m_TestModeEnabled != TempState || (m_TestModeEnabled == true && m_ReadIntervalTestMode != m_Setting.GetReadIntervalTestMode()))
                    {
                        m_TestModeEnabled = TempState;
                        m_ReadIntervalTestMode = m_Setting.GetReadIntervalTestMode();
                        m_SerialThread.SetTestModeEnabled(TempState);
                        m_InternetThread.SetTestModeEnabled(m_TestModeEnabled);
                    }

                    if (m_NodeCount != m_Setting.GetNodeCount())
                    {
                        m_NodeCount = m_Setting.GetNodeCount();
                        m_SerialThread.SetDetectorCount(m_NodeCount);
                        m_InternetThread.SetDetectorCount(m_NodeCount);
                        // Re-applies row visibility for the new node count; no rows are added
                        // beyond m_TotalNodeCount.
                        SetupRecordList();//设置dataGridView
                    }

                    if (m_CacheDataCount != m_Setting.GetCacheDataCount())
                    {
                        m_CacheDataCount = m_Setting.GetCacheDataCount();
                        // Each existing cache gets the new size through its field; no cache is
                        // added or removed.
                        for (GateWayID_Index = 0; GateWayID_Index < m_ListCachedDataItemList.Count; GateWayID_Index++)
                        {
                            m_ListCachedDataItemList[GateWayID_Index].m_CacheDataCount = m_CacheDataCount;
                        }
                    }


                    //先判断是否串口模式下端口或者波特率变化
                    //如果是串口模式

                    if (m_Com_Type == m_Setting.GetComType())
                    {

                        // Same communication type: a new port or baud rate (serial) or address or
                        // port (network) is applied. If connected, the link is stopped, updated,
                        // given any new read interval and started again; if not, the values are
                        // only stored.
                        if (m_Com_Type == 0)
                        {
                            if ((m_Setting.GetPortNameSerialPort() != m_SerialThread.GetPortName()) || (m_Setting.GetBaudRateSerialPort() != m_SerialThread.GetBaudRate()))
                            {
                                if (m_IsConnectedSerialPort)
                                {
                                    // Stops through the normal stop handler, so DoClosed runs and
                                    // the buttons are reset before the new parameters are set.
                                    OnBtnDisConnectDeviceClick(null, null);

                                    m_SerialThread.SetParam(m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort());

                                    if (m_ReadInterval != m_Setting.GetReadInterval())
                                    {
                                        m_ReadInterval = m_Setting.GetReadInterval();
                                        m_SerialThread.SetReadInterval(m_ReadInterval);
                                    }

                                    OnBtnConnectDeviceClick(null, null);
                                }
                                else
                                {
                                    m_SerialThread.SetParam(m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort());
                                    // While disconnected, the current m_ReadInterval is passed and
                                    // any new interval is handled by the shared check further
                                    // down.
                                    m_SerialThread.SetReadInterval(m_ReadInterval);
                                }
                            }
                        }
                        else
                        {
                            if ((m_Setting.GetDeviceIP() != m_InternetThread.GetDeviceIP()) || (m_Setting.GetDevicePort() != m_InternetThread.GetDevicePort()))
                            {
                                if (m_InternetThread.IsConnected())
                                {
                                    OnBtnDisConnectDeviceClick(null, null);

                                    m_InternetThread.SetInternetParam(m_Setting.GetDeviceIP(), m_Setting.GetDevicePort());

                                    if (m_ReadInterval != m_Setting.GetReadInterval())
                                    {
                                        m_ReadInterval = m_Setting.GetReadInterval();
                                        m_InternetThread.SetReadInterval(m_ReadInterval);
                                    }

                                    OnBtnConnectDeviceClick(null, null);
                                }
                                else
                                {
                                    m_InternetThread.SetInternetParam(m_Setting.GetDeviceIP(), m_Setting.GetDevicePort());
                                    m_InternetThread.SetReadInterval(m_ReadInterval);
                                }
                            }
                        }

                        // SetupIplotX rebuilds the channels and the X span, so a new plot length
                        // takes effect here; this runs only when the communication type is
                        // unchanged.
                        this.SetupIplotX();//界面PlotX调整一下
                    }
                    else
                    {
                        //通信方式改变，需要重启
                        using (MyMessageBox TempMyMessageBox = new MyMessageBox())
                        {
                            // A switch between serial and network needs a restart: on OK,
                            // IsAutoClosed lets OnFormClosing skip its question, the link is
                            // stopped and the program restarts; on Cancel the new type is stored
                            // but the running worker stays as it is.
                            if (TempMyMessageBox.Show(m_SystemLanguage.m_OtherMSGStrLanguage.m_ReStartInfo, m_SystemLanguage.m_OtherMSGStrLanguage.m_ReStartTitle, ButtonType.OKCancel, m_LanguageType) == DialogResult.OK)
                            {
                                IsAutoClosed = true;
                                DoClosed();
                                System.Windows.Forms.Application.Restart();
                            }
                        }
                    }
                    //读取\重连延时时间适时变更
                    if (m_ReadInterval != m_Setting.GetReadInterval())
                    {
                        // Applied to both workers whichever one is active.
                        m_ReadInterval = m_Setting.GetReadInterval();
                        m_SerialThread.SetReadInterval(m_ReadInterval);
                        m_InternetThread.SetReadInterval(m_ReadInterval);
                    }


                    //Ftp 参数修改
                    if (m_Ftp_Address != m_Setting.GetFtpAddress() ||
                        m_Ftp_Port != m_Setting.GetFtpPort() ||
                        m_UserName_Ftp != m_Setting.GetUserName_Ftp() ||
                        m_Password_Ftp != m_Setting.GetPassword_Ftp()
                        )
                    {
                        m_Ftp_Address = m_Setting.GetFtpAddress();
                        m_Ftp_Port = m_Setting.GetFtpPort();
                        m_UserName_Ftp = m_Setting.GetUserName_Ftp();
                        m_Password_Ftp = m_Setting.GetPassword_Ftp();
                    }

                    //自动定时启动\停止 Ftp上传功能
                    if (m_StartUpLoadTimeStr != m_Setting.GetStartUpLoadTime())
                    {
                        DateTime currentTime = DateTime.Now;
                        String strTime = m_Setting.GetStartUpLoadTime();
                        m_StartUpLoadTimeStr = strTime;
                        // Only recomputes the start time; the timer is re-armed below whenever
                        // auto upload is on.
                        m_StartUpLoadTime = DateTime.Parse(currentTime.ToString("yyyy-MM-dd") + " " + strTime);
                    }

                    if (m_UpLoadInterval != m_Setting.GetUpLoadInterval())
                    {
                        m_UpLoadInterval = m_Setting.GetUpLoadInterval();
                    }
                    // While auto upload is enabled it is re-armed on every settings change: the
                    // first tick is aligned to the start time, and m_IsFirstUpload tells the tick
                    // handler to switch to the regular interval after that run.
                    if (m_Setting.GetAutoUpLoadDataEnabled() != 1)
                    {
                        m_AutoUpLoadDataEnabled = false;
                        m_IsFirstUpload = true;
                        Timer_AutoUpload.Stop();
                    }
                    else
                    {
                        m_AutoUpLoadDataEnabled = true;
                        if (Timer_AutoUpload.Enabled)
                        {
                            Timer_AutoUpload.Stop();
                        }
                        m_IsFirstUpload = true;
                        // Example: start 02:00, now 10:30, interval 60 gives -510 + 9 × 60 = 30
                        // minutes, an interval of 1,800,000 ms.
                        Timer_AutoUpload.Interval =Convert.ToInt32(GetFirstUploadInterval(m_StartUpLoadTime) * 60 * 1000);
                        Timer_AutoUpload.Start();
                    }

                    // The upload button is shown only while at least one of the two file types is
                    // enabled.
                    if (m_Setting.GetUpLoadFileType_DB() == 0 && m_Setting.GetUpLoadFileType_CSV() == 0)
                    {
                        TSBtnUpLoadToFtp.Visible = false;
                    }
                    else
                    {
                        TSBtnUpLoadToFtp.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// 点击"数据查询"时触发该事件
        /// </summary>
        private void OnBtnRecordQueryClick(object sender, EventArgs e)
        {
            // Opens the query dialog modally with this form, the settings and the language;
            // nothing is read back afterwards.
            using (RecordQueryDlg dlg = new RecordQueryDlg())
            {
                dlg.SetSetting(this, m_Setting, m_LanguageType);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// 点击"退出"按钮时触发该事件
        /// </summary>
        private void OnBtnExitClick(object sender, EventArgs e)
        {
            // Goes through Close, so OnFormClosing asks for confirmation and OnClosed then stops
            // communication.
            this.Close();
        }

        /// <summary>
        /// 点击"开启"按钮时触发该事件
        /// </summary>
        private void OnBtnConnectDeviceClick(object sender, EventArgs e)
        {
            //开启服务
            SetStatusLabelText(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_Starting,0);
            // Starts the link chosen by the current setting. Serial opens only when not already
            // open; network always tries ConnectDevice. On success the worker runs, the start
            // controls are disabled and the next reading sets the running status; on failure the
            // status names the port or address in red.
            if (m_Setting.GetComType() == 0)
            {
                //以串口模式开启
                if (m_IsConnectedSerialPort == false)
                {
                    bool IsConnected = m_SerialThread.SerialPortOpen();
                    m_IsConnectedSerialPort = IsConnected;
                    if (IsConnected)
                    {

                        m_SerialThread.Run();
                        m_IsConnectedSerialPort = true;

                        SetConnectBtnEnable(false);

                        // The first reading after this switches the status to the running message.
                        m_IsFirstDataReceive = true;
                    }
                    else
                    {
                        SetStatusLabelText(string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_SerialPort, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort()), 1);

                    }
                }

            }
            else
            {
                //以网口模式开启
                m_IsInternetConnected = m_InternetThread.ConnectDevice();
                // Success is judged by IsConnected; the value returned by ConnectDevice is only
                // stored.
                if (m_InternetThread.IsConnected())
                {
                    m_InternetThread.Run();
                    SetConnectBtnEnable(false);
                    m_IsFirstDataReceive = true;
                    
                }
                else
                {
                    SetStatusLabelText(string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_Internet, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort()), 1);

                }
            }
            // Cleared even when opening failed, so a manual start also ends any pending reconnect
            // run and a later stop counts as a user stop.
            m_IsAutoDisConnect = false;
            m_IsReconnect = false; 
        }

        /// <summary>
        /// 点击"终止"按钮时触发该事件
        /// </summary>
        private void OnBtnDisConnectDeviceClick(object sender, EventArgs e)
        {
            // Stops the link through DoClosed, then branches on m_IsAutoDisConnect. An unexpected
            // stop brings the window forward and shows an error box for serial; for network it
            // starts TimerStartReconnect when auto reconnect is 1 and the count is above 0,
            // otherwise it shows the box. A user stop ends any reconnect run.
            string strInfo;

            DoClosed();

            if (m_IsAutoDisConnect)
            {
                Galralix_WindowFlash();

                //终止服务异常终止,如果开启了reconnect功能，则先启动重连服务。
                strInfo = "";
                if (m_Com_Type == 0)
                {
                    strInfo = strInfo + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_SerialPort, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort());

                    using (MyMessageBox MyMsgBox = new MyMessageBox())
                    {
                        MyMsgBox.Show(strInfo, m_SystemLanguage.m_OtherMSGStrLanguage.m_Error, ButtonType.OKCancel, m_LanguageType);
                    }
                }
                else
                {
                    strInfo = strInfo + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_Internet, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort());

                    SetStatusLabelText(strInfo, 1);

                    if (m_Setting.GetAutoReconnect() == 1 && m_Setting.GetReconnectCount() > 0)
                    {
                        // Stop before Start restarts the wait of 9000 ms set in
                        // InitializeComponent; after that one wait the counted attempts begin.
                        TimerStartReconnect.Stop();
                        TimerStartReconnect.Start();
                    }
                    else
                    {
                        using (MyMessageBox MyMsgBox = new MyMessageBox())
                        {
                            MyMsgBox.Show(strInfo, m_SystemLanguage.m_OtherMSGStrLanguage.m_Error, ButtonType.OKCancel, m_LanguageType);
                        }
                    }
                }

            }
            else
            {
                m_IsReconnect = false;
            }
        }

        /// <summary>
        /// One reconnect attempt, called by OnTimer_Reconnect after it has decremented
        /// m_ReconnectCount, and only for network mode (type 1). On success the run ends; on
        /// failure the next attempt is armed while attempts remain, and after the last one an error
        /// box is shown.
        /// </summary>
        private void ReConnectDevice()
        {
            string strInfo;

            if (m_IsReconnect)
            {
                // Shows the attempt number: with a count of 3, m_ReconnectCount has already fallen
                // to 2, 1 and 0, so the attempts read 1, 2 and 3.
                SetStatusLabelText(string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_ReStart, m_Setting.GetReconnectCount() - m_ReconnectCount), 1);
                if (m_Setting.GetComType() == 1)
                {
                    //以网口模式开启
                    m_IsInternetConnected = m_InternetThread.ConnectDevice();
                    if(m_InternetThread.IsConnected())
                    {
                        m_InternetThread.Run();
                        SetConnectBtnEnable(false);
                        m_IsFirstDataReceive = true;
                        // A successful reconnect ends the run and clears the counter and the unexpected-stop flag.
                        m_ReconnectCount = 0;
                        m_IsReconnect = false;
                        m_IsAutoDisConnect = false;
                    }
                    else
                    {
                        // A count of 0 means the last allowed attempt has failed, so no timer is
                        // armed and the run ends with an error box; m_IsReconnect stays set until
                        // the next manual start or stop.
                        if (m_ReconnectCount == 0)
                        {
                            strInfo = "";
                            if (m_Com_Type == 0)
                            {
                                strInfo = strInfo + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_SerialPort, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort());
                            }
                            else
                            {
                                strInfo = strInfo + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_Internet, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort());
                            }
                            SetStatusLabelText(strInfo, 1);

                            using (MyMessageBox MyMsgBox = new MyMessageBox())
                            {
                                MyMsgBox.Show(strInfo, m_SystemLanguage.m_OtherMSGStrLanguage.m_Error, ButtonType.OKCancel, m_LanguageType);
                            }
                        }
                        else
                        {
                            // The delay setting is in minutes: a setting of 2 gives 120,000 ms
                            // between attempts.
                            TimerReconnect.Interval = m_Setting.GetReconnectDelay() * 60 * 1000;
                            TimerReconnect.Start();

                        }
                    }
                }
            }

        }
        /// <summary>
        /// 点击"简体中文"按钮时触发该事件
        /// </summary>
        private void OnBtnSimpleChineseClick(object sender, EventArgs e)
        {
            // Does nothing when simplified Chinese is already active; otherwise updates the
            // checks, the language tables and the stored index, saves the settings, tells both
            // workers and reapplies every text.
            if (m_LanguageType != LanguageType.Chinese_Simple)
            {
                m_LanguageType = LanguageType.Chinese_Simple;
                MenuBtnSimpleChinese.Checked = true;
                MenuBtnEnglish.Checked = false;
                m_SystemLanguage.SetLanguageType(m_LanguageType);
                // The enum value is stored as the language index, the number DoInitThreadObject
                // casts back to LanguageType at start.
                m_Setting.SetLanguageIndex((int)(m_LanguageType));
                m_Setting.SaveToDb();


                m_SerialThread.SetLanguageType(m_LanguageType);
                m_InternetThread.SetLanguageType(m_LanguageType);
                SetupLanguage();
            }
        }

        /// <summary>
        /// 点击"English"按钮时触发该事件
        /// </summary>
        private void OnBtnEnglishClick(object sender, EventArgs e)
        {
            // Mirror of the Chinese handler with the checks reversed; both write the index that
            // DoInitThreadObject reads at start.
            if (m_LanguageType != LanguageType.English)
            {
                m_LanguageType = LanguageType.English;
                MenuBtnSimpleChinese.Checked = false;
                MenuBtnEnglish.Checked = true;
                m_SystemLanguage.SetLanguageType(m_LanguageType);
                m_Setting.SetLanguageIndex((int)(m_LanguageType));
                m_Setting.SaveToDb();

                m_SerialThread.SetLanguageType(m_LanguageType);
                m_InternetThread.SetLanguageType(m_LanguageType);
                SetupLanguage();
            }
        }

        private void OnBtnAboutClick(object sender, EventArgs e)
        {
            using (AboutDlg dlg = new AboutDlg())
            {
                dlg.SetSetting(this, m_Setting, m_LanguageType);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// 窗体Load加载事件
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Fonts are applied again when the form loads, then a start is made through the start
            // button's handler when auto connect is set to 1.
            AdjustFont();

            if (m_Setting.GetAutoConnectEnabled() == 1)
            {
                OnBtnConnectDeviceClick(null, null);
            }

        }

        /// <summary>
        /// 窗体Closed关闭事件
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            // Stops communication and both reconnect timers so no attempt fires during shutdown;
            // the log writer is closed only when IsAutoClosed is false.
            DoClosed();

            TimerStartReconnect.Stop();
            TimerReconnect.Stop();

            if (!IsAutoClosed)
            {
                m_StreamWriter_Log.Close();
            }
        }

        // 主动调用Disconnect()
        private void DoClosed()
        {
            // With IsAutoClosed false, the case for every call except the restart path, stops the
            // serial worker if open or disconnects the network worker, according to the current
            // setting, then shows the stopped status.
            if (!IsAutoClosed)
            {
                if (m_Setting.GetComType() == 0)
                {

                    if (m_IsConnectedSerialPort)
                    {
                        DoStopSerialPort();
                    }
                }
                else
                {
                    DoStopInternet();
                }
                SetStatusLabelText(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_Stop,0);
            }
            else
            {
                if (m_Setting.GetComType() == 0)
                {
                    DoStopInternet();
                }
                else
                {
                    if (m_IsConnectedSerialPort)
                    {
                        DoStopSerialPort();
                    }
                }
                SetStatusLabelText(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_Stop, 0);
            }
            //记录最后一次自动上传时间
            m_LastAutoUpLoadTimeStr = m_LastAutoUpLoadTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Written only when it differs from the stored value, so a stop without a new upload
            // does not save the settings again.
            if (m_LastAutoUpLoadTimeStr != m_Setting.GetLastAutoUpLoadTime())
            {
                m_Setting.SetLastAutoUpLoadTime(m_LastAutoUpLoadTimeStr);
                m_Setting.SaveToDb();
            }
            TSSL_LastUploadTime.Text = "Last Success Time Of Data Upload：" + m_LastAutoUpLoadTimeStr;
        }

        /// <summary>
        /// Runs the separator placement on every repaint, so it follows the shortcut items after a
        /// resize or a font change.
        /// </summary>
        private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            AdjustSplitterLocation();
        }
        /// <summary>
        /// Calls Stop only while the port is marked open, then clears the flag and re-enables the
        /// start controls in every case, so a second call does not stop the worker again.
        /// </summary>
        private void DoStopSerialPort()
        {

            if (m_IsConnectedSerialPort)
            {
                m_SerialThread.Stop();
            }

            m_IsConnectedSerialPort = false;

            SetConnectBtnEnable(true);
        }

        /// <summary>
        /// Disconnects only if the worker reports a connection; the flag and the buttons are reset
        /// either way.
        /// </summary>
        private void DoStopInternet()
        {

                if (m_InternetThread.IsConnected())
                {
                m_InternetThread.DisConnect();
                }
            m_IsInternetConnected = false;

            SetConnectBtnEnable(true);
        }

        /// <summary>
        /// 串口通信错误
        /// </summary>
        private void OnEventSerialPortComError(string ErrorStr, int GateWayID)
        {
            // Shows the worker's message, then sets the status to the failure text for the current
            // mode. It does not stop the link; a stop comes from OnEventErrorPrint when a message
            // contains ISCLOSED.
            string temStr;

            using (MyMessageBox MyMsgBox = new MyMessageBox())
            {
                MyMsgBox.Show(ErrorStr, m_SystemLanguage.m_OtherMSGStrLanguage.m_Error, ButtonType.OKCancel, m_LanguageType);

                temStr = "";
                if (m_Com_Type == 0)
                {
                    temStr = temStr + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_SerialPort, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort());
                }
                else
                {
                    temStr = temStr + string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ComFailure_Internet, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort());
                }

                SetStatusLabelText(temStr,1);
            }
        }

        /// <summary>
        /// 打印出串口相关的错误信息
        /// </summary>
        private void OnEventErrorPrint(string ErrorMSG, bool IsErrorMSG)
        {
            // Every message is logged first. A message containing CRC clears the error label, one
            // naming m_ReadIntervalMilSecond goes to toolStripStatusLabel2 (hidden in the
            // designer), and anything else is shown in the error label after an optional stop.
            WriteLogToTXTFile(ErrorMSG);

            if (ErrorMSG.Contains("CRC"))
            {
                tlStripErrorPrint.Text = "";
            }
            else if (ErrorMSG.Contains("m_ReadIntervalMilSecond"))
            {
                toolStripStatusLabel2.Text = ErrorMSG;
            }
            else
            {
                    if(ErrorMSG.Contains("ISCLOSED"))
                    {
                         // Set before the call so the stop handler takes its unexpected-stop
                         // branch: window forward, then an error box or a reconnect run.
                         m_IsAutoDisConnect = true;
                         OnBtnDisConnectDeviceClick(null, null);
                    }
                tlStripErrorPrint.Text = ErrorMSG;


                // Error messages turn red and restart the 5000 ms timer that clears them; other
                // messages are black and stay until replaced.
                if (IsErrorMSG)
                {
                    if (tlStripErrorPrint.ForeColor != Color.Red)
                    {
                        tlStripErrorPrint.ForeColor = Color.Red;
                    }

                    if (Timer_ResetErrorPrint.Enabled)
                    {
                        Timer_ResetErrorPrint.Stop();
                    }
                    Timer_ResetErrorPrint.Start();
                }
                else
                {
                    if (tlStripErrorPrint.ForeColor != Color.Black)
                    {
                        tlStripErrorPrint.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// 服务发生意外中断
        /// </summary>
        private void OnEventServerStateChange(string MsgStr, int GateWayID)
        {
            // Only resets the connection flags and the buttons; it neither stops a worker nor
            // starts a reconnect.
            m_IsInternetConnected = false;
            m_IsConnectedSerialPort = false;
            SetConnectBtnEnable(true);
        }

        private void DataSaveToSQLite(DoserateDataItem TempDataItem)
        {
            // Adds the item as passed; the data handler reuses one item object for every reading.
            m_DoserateData.AddItem(TempDataItem);
        }

        /// <summary>
        /// 修正DoserateData.db中的备注
        /// </summary>
        private void OnEventModifyNoteFromSQL(int GateWayID, int DetectorID, DateTime date, string time, string NewNote)
        {

            // The note is matched by gateway, detector, date and time in the month file; a false
            // result shows a failure box and success is silent.
            if (m_DoserateData.UpdateNote(GateWayID, DetectorID, date, time, NewNote) == false)
            {
                using (MyMessageBox dlg = new MyMessageBox())
                {
                    dlg.Show(m_SystemLanguage.m_OtherMSGStrLanguage.m_ModifyRemarks_Failure, m_SystemLanguage.m_OtherMSGStrLanguage.m_ModifyRemarks_Title, ButtonType.OKCancel, m_LanguageType);
                }
            }
        }

        /// <summary>
        /// 修改Detector指示状态
        /// </summary>
        private void OnEventDetectorStateChange(int GateWayID, int DetectorIDIndex, int m_DetectorStatusType)
        {
            // Colours the row at DetectorIDIndex by status: 0 white, 1 red, 2 yellow, 3 grey;
            // other values leave it unchanged. Each colour is assigned only when it differs from
            // the current one.
            switch (m_DetectorStatusType)
            {
                 
                case 0:
                    if (this.dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor != Color.White)
                    {
                        dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor = Color.White;
                    }
                    break;
                case 1:
                    if (dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor != Color.Red)
                    {
                        dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor = Color.Red;
                    }
                    break;
                case 2:
                    if (dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor != Color.Yellow)
                    {
                        dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    break;
                case 3:
                    if (dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor != Color.Gray)
                    {
                        dataGridView1.Rows[DetectorIDIndex].DefaultCellStyle.BackColor = Color.Gray;
                    }
                    break;
                default:
                    break;
            }
                    
        }


        /// <summary>
        /// Keeps a sliding window of recent maxima and minima and, while X tracking is on, resizes
        /// the Y axis from 1.2 times the window extremes. Example: a plot length of 2880 and a read
        /// interval of 1 give CalculateCount 2880 / 1440 / 1 + 2 = 4 entries.
        /// </summary>
        private void AdjustIplotX_Y(float MaxValue, float MinValue)
        {
            int CalculateCount = Convert.ToInt32(m_Setting.GetPlotXDataCount() / 1440.0 / m_ReadInterval) + 2;

            m_ListMaxValue.Add(MaxValue);
            m_ListMinValue.Add(MinValue);
   
            if (m_ListMaxValue.Count > CalculateCount)
            {
                m_ListMaxValue.RemoveAt(0);
            }

            if (m_ListMinValue.Count > CalculateCount)
            {
                m_ListMinValue.RemoveAt(0);
            }

                // Both extremes start at 0, so the window maximum is never below 0 and the minimum
                // never above 0; readings that are all negative give a maximum of 0.
                float TempMaxValue = 0.0f;
                for (int iCount = 0; iCount < m_ListMaxValue.Count; iCount++)
                {
                    if (TempMaxValue < m_ListMaxValue[iCount])
                    {
                        TempMaxValue = m_ListMaxValue[iCount];
                    }
                }

                float TempMinValue = 0.0f;
                for (int iCount = 0; iCount < m_ListMinValue.Count; iCount++)
                {
                    if (TempMinValue > m_ListMinValue[iCount])
                    {
                        TempMinValue = m_ListMinValue[iCount];
                    }
                }


                if (axiPlotX1_1.get_XAxis(0).TrackingEnabled == true)
                {
                    float temSpan = Convert.ToSingle(axiPlotX1_1.get_YAxis(0).Span);
                    float temMin = Convert.ToSingle(axiPlotX1_1.get_YAxis(0).Min);

                    // The span is recomputed when the new maximum reaches 90% of the current span
                    // or falls below 80% of it and is kept in between. Example: span 10 and a new
                    // maximum of 9.5 give a span of 1.2 × the window maximum, 11.4 if that maximum
                    // is 9.5.
                    if ((axiPlotX1_1.get_YAxis(0).Span) * 0.9 <= MaxValue)
                    {
                        temSpan = Convert.ToSingle(TempMaxValue * 1.2);
                    }
                    else if ((axiPlotX1_1.get_YAxis(0).Span) * 0.8 > MaxValue)
                    {
                        temSpan = Convert.ToSingle(TempMaxValue * 1.2);
                    }

                    // With no positive data and a zero span, the span falls back to 35.
                    if (TempMaxValue == 0.0f && temSpan == 0.0f)
                    {
                        temSpan = 35f;
                    }

                // The minimum is recomputed when the axis minimum is at or above the new minimum,
                // or when 80% of the axis minimum is below it.
                if ((axiPlotX1_1.get_YAxis(0).Min) >= MinValue)
                {
                  
                    temMin = Convert.ToSingle(TempMinValue * 1.2);
                    

                }
                else if ((axiPlotX1_1.get_YAxis(0).Min) * 0.8 < MinValue)
                {
                    temMin = Convert.ToSingle(TempMinValue * 1.2);
                    
                }

                // With no negative data and a zero minimum, the minimum falls back to -2.
                if (TempMinValue == 0.0f && temMin == 0.0f)
                {
                    temMin = -2f;
                }

                // The axis is touched only when either value differs from the current one.
                if (temSpan != (axiPlotX1_1.get_YAxis(0).Span) || temMin != axiPlotX1_1.get_YAxis(0).Min)
                {
                    // The span passed is |min| + span, so with min -2.4 and span 12 the range runs
                    // from -2.4 up to 12.
                    axiPlotX1_1.get_YAxis(0).SetMinSpan(temMin, Math.Abs(temMin) + temSpan);
                }
                }
        }
        /// <summary>
        /// true enables the three start controls and disables the three stop controls; false does
        /// the reverse, so only one of the two actions is offered.
        /// </summary>
        private void SetConnectBtnEnable(bool ParamEnable)
        {
            ////连接Device按钮
            this.tspbtnConnectDevice.Enabled = ParamEnable;
            this.tspbtnDisConnectDevice.Enabled = !ParamEnable;
            this.menuBtnConnectDevice.Enabled = ParamEnable;
            this.menuBtnDisConnectDevice.Enabled = !ParamEnable;
            this.btnConnectDevice.Enabled = ParamEnable;
            this.btnDisConnectDevice.Enabled = !ParamEnable;
        }
        /// <summary>
        /// Text is logged only when it changes, so a repeated state gives one log line. ColorIndex
        /// 0 is black regular, 1 red bold, 2 highlight blue bold; any other value changes only the
        /// text.
        /// </summary>
        private void SetStatusLabelText(string Msg,int ColorIndex)
        {
            if (toolStripStatusLabel1.Text != Msg)
            {
                toolStripStatusLabel1.Text = Msg;
                WriteLogToTXTFile(Msg);
            }

            if (ColorIndex == 0)
            {
                if (toolStripStatusLabel1.ForeColor != Color.Black)
                {
                    toolStripStatusLabel1.ForeColor = Color.Black;
                }

                // A new 9-point font is built from the label's current family, which AdjustFont
                // sets per language.
                toolStripStatusLabel1.Font = new Font(toolStripStatusLabel1.Font.Name, 9F, FontStyle.Regular);

            }
            else if (ColorIndex == 1)
            {
                if (toolStripStatusLabel1.ForeColor != Color.Red)
                {
                    toolStripStatusLabel1.ForeColor = Color.Red;
                }
                toolStripStatusLabel1.Font = new Font(toolStripStatusLabel1.Font.Name, 9F, FontStyle.Bold);
            }
            else if(ColorIndex == 2)
            {
                if (toolStripStatusLabel1.ForeColor != SystemColors.HotTrack)
                {
                    toolStripStatusLabel1.ForeColor = SystemColors.HotTrack;
                }
                toolStripStatusLabel1.Font = new Font(toolStripStatusLabel1.Font.Name, 9F, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Fires once: clears the error label, resets its colour and stops itself;
        /// OnEventErrorPrint restarts it for every new error.
        /// </summary>
        private void OnTimer_ResetErrorPrint(object sender, EventArgs e)
        {
            tlStripErrorPrint.Text = "";
            tlStripErrorPrint.ForeColor = Color.Black;
            Timer_ResetErrorPrint.Stop();
        }

        /// <summary>
        /// Prefixes each line with the time and the mode, giving "
        /// [yyyy-MM-dd_HH:mm:ss]：SerialPort-&gt;text" or the same with Internet-&gt;.
        /// </summary>
        private void WriteLogToTXTFile(string ErrorMSG)
        {
            string TempStr;

            if (m_Com_Type == 0)
            {
                TempStr = "SerialPort->";
            }
            else
            {
                TempStr = "Internet->";
            }

            DateTime currentTime = DateTime.Now;
            ErrorMSG = " [" + currentTime.ToString("yyyy-MM-dd_HH:mm:ss") + "]：" + TempStr + ErrorMSG;
            // Must not run after OnClosed has closed the writer; with AutoFlush on, each line
            // reaches the file at once.
            m_StreamWriter_Log.WriteLine(ErrorMSG);
        }

        /// <summary>
        /// Picks the form font from the language, with a separate fallback family for any other
        /// value. Status labels take the new family but keep their style, the separator stays bold,
        /// and both shortcuts get a bold 9-point font of their own family.
        /// </summary>
        private void AdjustFont()
        {
            Font TempFont;
            Font TempSplitterFont;
            switch (m_LanguageType)
            {
                case LanguageType.English:
                    TempFont = new Font("Arial", 9, FontStyle.Regular);
                    break;
                case LanguageType.Chinese_Simple:
                    TempFont = new Font("微软雅黑", 9, FontStyle.Regular);
                    break;
                default:
                    TempFont = new Font("宋体", 9, FontStyle.Regular);
                    break;
            }

            TempSplitterFont = new Font(label_Splitter.Font.Name, label_Splitter.Font.Size, FontStyle.Bold);
            // The style is taken from the status label so the bold set by SetStatusLabelText for
            // red or blue messages survives a language switch.
            Font labelFont = new Font(TempFont.Name, TempFont.Size, toolStripStatusLabel1.Font.Style);

            this.Font = TempFont;
            this.menuStrip1.Font = TempFont;
            this.statusStrip1.Font = TempFont;
            this.toolStripStatusLabel1.Font = labelFont;
            this.tlStripErrorPrint.Font = labelFont;

            this.label_Splitter.Font = TempSplitterFont;
            AdjustSplitterLocation();

            this.menuShortCut_Chinese.Font = new Font(menuShortCut_Chinese.Font.Name, 9, FontStyle.Bold);
            this.menuShortCut_English.Font = new Font(menuShortCut_English.Font.Name, 9, FontStyle.Bold);

        }

        private void OnThread_ManulControl_StartMotor(int MotorSteps, int MotorDirection, bool DirectionChanged)
        {
        }

        private void OnThread_ManulControl_MotorDirectionSwitch(int MotorDirection)
        {
        }

        private void OnThread_Modify_FixValue(int FixValue, int Direction)
        {
        }

        private void OnThreadSetFixValue(int Adress, int FixValue)
        {
        }

        private void OnThread_Test_Print(int TestValue)
        {
        }

        private void OnEventMotorPowerState(bool MotorPowerState)
        {
        }

        private void OnTSBtnUpLoadToFtpClick(object sender, EventArgs e)
        {
            // Starts one upload run: both completion flags are reset, nothing is sent when no file
            // type is enabled, otherwise the database copy goes first and the CSV conversion
            // second. m_IsServerCanConnect starts true and is replaced by the FTP object's verdict
            // only when the database upload call fails.
            m_IsUploadCompleted_DB = false;
            m_IsUploadCompleted_CSV = false;
            if (m_Setting.GetUpLoadFileType_DB() == 0 && m_Setting.GetUpLoadFileType_CSV() == 0)
            {
                UpDateTSSL_UploadStatus("Nothing Upload to Server~!", 1);
                return;
            }

            UpDateTSSL_UploadStatus("Uploading File To Server，Please Wait...", 0);
            m_IsServerCanConnect = true;
            if (m_Setting.GetUpLoadFileType_DB() == 1)
            {
                //DB上传
                UploadFile_DB();
            }
            if (m_Setting.GetUpLoadFileType_CSV() == 1)
            {
                //CSV上传
                UploadFile_CSV();
            }
        }

        private void OnTSBtnDownLoadFromFtpClick(object sender, EventArgs e)
        {
            // Runs the CSV conversion on a new thread without clearing m_ListFileFullName_CSV
            // first; the result comes back through Thread_Set_DataTable_Test as in an upload. The
            // button is hidden in the designer.
            m_TestDataTable = new System.Data.DataTable();
            m_ThreadObject_Convert = new Thread(this.ConvertSqliteToCSV);
            m_ThreadObject_Convert.Start();
        }

        private bool UpLoadToFtpAsync(string FileName, string DestinationPath)
        {

            Uri AddressUrl = new Uri("ftp://" + m_Ftp_Address);

            WebClient WebCL = new WebClient();
            WebCL.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
            //获取文件名  
            FileInfo FilePath = new FileInfo(FileName);
            if (FilePath.Exists == false)
            {
                MessageBox.Show("文件不存在～！", "Error");
                return false;
            }


            Uri DestinaUrl = new Uri(AddressUrl.ToString() + DestinationPath + "\\" + FilePath.Name);
            try
            {
                WebCL.UploadFileAsync(DestinaUrl, FilePath.FullName);
                return (true);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnTimer_AutoUpload(object sender, EventArgs e)
        {
            // Each tick returns early when the data file is missing. When the last success is
            // newer than the file's last write the run is skipped and the regular interval is set;
            // otherwise a full upload runs, and the first such run switches the timer from the
            // aligned delay to m_UpLoadInterval minutes, 3,600,000 ms for 60.
            FileInfo DBFileInfo = new FileInfo(m_DoserateData.GetFileFullName());
            if (!DBFileInfo.Exists)
            {
                UpDateTSSL_UploadStatus("DB File Does Not Exist~!", 1);
                return;
            }
            DateTime TempTime = DBFileInfo.LastWriteTime;

            if (this.m_LastAutoUpLoadTime > TempTime)
            {
                Timer_AutoUpload.Interval = m_UpLoadInterval * 60 * 1000;
                return;
            }

            OnTSBtnUpLoadToFtpClick(sender, e);

            if (m_IsFirstUpload)
            {
                this.m_IsFirstUpload = false;
                Timer_AutoUpload.Interval = m_UpLoadInterval * 60 * 1000;
            }
        }
        private void OnTimer_StartReconnect(object sender, EventArgs e)
        {
            // Fires once: stops itself, loads the attempt count, marks a run active and arms
            // TimerReconnect for a first attempt after 1000 ms.
            TimerStartReconnect.Stop();

            m_ReconnectCount = m_Setting.GetReconnectCount();
            m_IsReconnect = true;
            TimerReconnect.Interval = 1000;
            TimerReconnect.Stop();
            TimerReconnect.Start();
        }

        private void OnTimer_Reconnect(object sender, EventArgs e)
        {
            // Stops itself first; ReConnectDevice arms it again after a failed attempt. The
            // pre-decrement makes a count of N give exactly N attempts, the last at count 0.
            TimerReconnect.Stop();

            if ((--m_ReconnectCount) >= 0)
            {
                ReConnectDevice();
            }

        }

        private bool UploadFile_DB()
        {
            // The live month file is copied to Temp\DataBase beside it and the copy is uploaded.
            // Returns true only when the upload call reports success; the completion flag is set
            // later by OnEvent_FileUploadResult_DB.
            string ErrorMSG = "";
            try
            {
                FileInfo DBFileInfo = new FileInfo(m_DoserateData.GetFileFullName());
                if (!DBFileInfo.Exists)
                {
                    UpDateTSSL_UploadStatus("DB File Does Not Exist~!", 1);
                    return false;
                }
                if (Directory.Exists(DBFileInfo.Directory.FullName + "\\Temp\\DataBase") == false)
                {
                    Directory.CreateDirectory(DBFileInfo.Directory.FullName + "\\Temp\\DataBase");
                }

                // Overwrite is on, so each run replaces the previous copy.
                File.Copy(DBFileInfo.FullName, DBFileInfo.Directory.FullName + "\\Temp\\DataBase\\" + DBFileInfo.Name, true);

                ErrorMSG = "";
                Galralix_Ftp TempGalralix_Ftp = new Galralix_Ftp(this);

                TempGalralix_Ftp.SetFtpAddress(m_Ftp_Address, m_Ftp_Port);
                TempGalralix_Ftp.SetUserParam(m_UserName_Ftp, m_Password_Ftp);

                bool TempState;
                string DestinationPath;
                // Remote folder by upload date: <DB save path>\year\month\DataBase, with the month
                // written without a leading zero, so March gives 3.
                DateTime TempNow = DateTime.Now;
                DestinationPath = m_Setting.GetDB_SavePath() + "\\" + TempNow.Year + "\\" + TempNow.Month + "\\" + "DataBase";
                //按上传时间分目录　　\\　年　\\　月　　\\　上传数据记录
                TempGalralix_Ftp.PingFtp();

                // A failed ping leaves m_IsServerCanConnect at true, so UploadFile_CSV still
                // starts the conversion, and the CSV handler pings again.
                if (TempGalralix_Ftp.GetFtpPingResult() == false)
                {
                    ErrorMSG = "Bad Network Or Server Error~!";
                    UpDateTSSL_UploadStatus(ErrorMSG, 1);
                    return false;
                }

                // One file is declared to the FTP object before its single upload.
                TempGalralix_Ftp.SetFileCount_DB(1);
                TempState = TempGalralix_Ftp.UpLoadToFtpAsync_DB(DBFileInfo.Directory + "\\Temp\\DataBase\\" + DBFileInfo.Name, DestinationPath, ref ErrorMSG);

                if (TempState == false)
                {
                    UpDateTSSL_UploadStatus(ErrorMSG, 1);
                    m_IsServerCanConnect = TempGalralix_Ftp.GetIsServerCanConnect();
                    return false;
                }

                return true;
            }
            catch (System.Exception)
            {
                UpDateTSSL_UploadStatus("UploadFile_DB Error~!", 1);
            }
            return false;
        }

        private void UploadFile_CSV()
        {
            // Starts the conversion when the server was not reported unreachable, or when database
            // upload is off and no such verdict exists. The list is cleared first because the
            // conversion only appends to it.
            if (m_IsServerCanConnect == true || (m_Setting.GetUpLoadFileType_DB() != 1))
            {
                m_TestDataTable = new System.Data.DataTable();
                m_ListFileFullName_CSV.Clear();
                m_ThreadObject_Convert = new Thread(this.ConvertSqliteToCSV);
                m_ThreadObject_Convert.Start();
            }
        }

        /// <summary>
        /// Reads every row of the named table in the month file into a new table. On failure the
        /// error text is shown and the result keeps any columns already read but no rows, or is an
        /// empty table.
        /// </summary>
        private System.Data.DataTable QueryTableAllColumn(string TableName)
        {
            System.Data.DataTable DataTable = new System.Data.DataTable();

            try
            {
                SQLiteConnection SQLiteConnection = new SQLiteConnection();
                SQLiteConnection.ConnectionString = @"Data Source =" + m_DoserateData.GetFileFullName();
                SQLiteConnection.Open();

                SQLiteCommand SQLiteCommand = new SQLiteCommand();
                SQLiteCommand.Connection = SQLiteConnection;

                // Brackets quote the name and any ] inside is doubled: a]b becomes [a]]b], which
                // SQLite reads as the one name a]b.
                string SafeTableName = (TableName ?? "").Replace("]", "]]");
                string strSql = string.Format("SELECT COUNT(*) FROM [{0}]", SafeTableName);
                SQLiteCommand.CommandText = strSql;
                string strCount = SQLiteCommand.ExecuteScalar().ToString();
                int RowCount = Convert.ToInt32(strCount);
                MessageBox.Show(string.Format("{0}", RowCount));

                strSql = string.Format("SELECT * FROM [{0}]", SafeTableName);
                SQLiteCommand.CommandText = strSql;

                SQLiteCommand.ExecuteNonQuery();

                SQLiteDataAdapter SQLiteAdapter = new SQLiteDataAdapter(SQLiteCommand);

                SQLiteCommandBuilder SQLiteCommandBuilder = new SQLiteCommandBuilder(SQLiteAdapter);

                DataTable = new System.Data.DataTable();

                SQLiteAdapter.Fill(DataTable);
                // The command and its connection are released once the table is filled.
                SQLiteCommand.Dispose();
                SQLiteConnection.Dispose();
            }
            catch (Exception ex)
            {
                if (DataTable.Columns.Count > 0)
                {
                    DataTable = DataTable.Clone();
                }
                else
                {
                    DataTable = new System.Data.DataTable();
                }

                MessageBox.Show(ex.Message);
            }
            return DataTable;
        }

        /// <summary>
        /// Entry point of the conversion thread: converts every detector, then hands the table to
        /// the UI thread through BeginInvoke after all CSV writers are closed.
        /// </summary>
        private void ConvertSqliteToCSV()
        {
            DataTable TempDataTable = ConvertSqliteToCSV(0);
            m_TestDataTable = TempDataTable;
            Object[] TempObject = new Object[1];
            TempObject[0] = TempDataTable;
            // BeginInvoke needs the form's window handle; the upload handler reads
            // m_ListFileFullName_CSV on the UI thread after this call.
            BeginInvoke(Thread_Set_DataTable_Test, TempObject);
        }

        /// <summary>
        /// 在工作线程 m_ThreadObject_Convert 上运行：读出本月数据文件的 RealData，每个探测器写一个
        /// "<DetectorID>-Readings-<yyyy-MM>.csv" 到数据文件旁的 Temp\CSV，文件全名加入 m_ListFileFullName_CSV。
        /// DetectorID 为 0 时转换全部探测器。不弹消息框（工作线程）；出错时清空文件列表。
        /// </summary>
        private System.Data.DataTable ConvertSqliteToCSV(int DetectorID)
        {
            // Returned on success and on failure; the upload handler ignores it and reads the file
            // list.
            System.Data.DataTable TempDataTable = new System.Data.DataTable();
            try
            {
                FileInfo DBFileInfo = new FileInfo(m_DoserateData.GetFileFullName());
                if (!DBFileInfo.Exists)
                {
                    // A missing data file returns an empty table and adds no files, so the upload
                    // handler reports that no CSV exists.
                    return TempDataTable;
                }
                string CSVDir = DBFileInfo.Directory.FullName + "\\Temp\\CSV";
                if (Directory.Exists(CSVDir) == false)
                {
                    Directory.CreateDirectory(CSVDir);
                }

                // Connection, command and adapter are disposed as each block ends, so the file is
                // released before any CSV is written.
                using (SQLiteConnection TempConnection = new SQLiteConnection("Data Source =" + DBFileInfo.FullName))
                {
                    TempConnection.Open();
                    using (SQLiteCommand TempCommand = new SQLiteCommand(TempConnection))
                    {
                        TempCommand.CommandText = "SELECT * FROM RealData";
                        // The detector filter is a bound parameter; with 0 no WHERE clause is
                        // added and every detector is read.
                        if (DetectorID != 0)
                        {
                            TempCommand.CommandText += " WHERE DetectorID = @DetectorID";
                            TempCommand.Parameters.AddWithValue("@DetectorID", DetectorID);
                        }
                        TempCommand.CommandText += " ORDER BY ID";
                        using (SQLiteDataAdapter TempAdapter = new SQLiteDataAdapter(TempCommand))
                        {
                            TempAdapter.Fill(TempDataTable);
                        }
                    }
                }

                //按探测器分组，每个探测器一个文件，月份取数据文件名（yyyy-MM）
                string MonthStr = Path.GetFileNameWithoutExtension(DBFileInfo.Name);
                // One writer per DetectorID text, opened the first time that ID appears: rows for
                // detectors 1, 2, 1 open 1-Readings-<month>.csv and 2-Readings-<month>.csv, and
                // the third row reuses the first writer. The month part is the data file name
                // without its extension.
                Dictionary<string, StreamWriter> DictWriter = new Dictionary<string, StreamWriter>();
                try
                {
                    foreach (DataRow TempRow in TempDataTable.Rows)
                    {
                        string IDStr = CSVField(TempRow["DetectorID"]);
                        StreamWriter TempWriter;
                        if (!DictWriter.TryGetValue(IDStr, out TempWriter))
                        {
                            string FileFullName = CSVDir + "\\" + IDStr + "-Readings-" + MonthStr + ".csv";
                            // false overwrites any file from an earlier run; each file is UTF-8
                            // with CRLF line ends and starts with a header line of column names.
                            TempWriter = new StreamWriter(FileFullName, false, System.Text.Encoding.UTF8);
                            TempWriter.NewLine = "\r\n";
                            DictWriter.Add(IDStr, TempWriter);
                            // Listed as soon as the file is opened; if a later row throws, the
                            // catch below clears the whole list.
                            m_ListFileFullName_CSV.Add(FileFullName);

                            //表头
                            List<string> ListHead = new List<string>();
                            foreach (DataColumn TempColumn in TempDataTable.Columns)
                            {
                                ListHead.Add(CSVField(TempColumn.ColumnName));
                            }
                            TempWriter.WriteLine(string.Join(",", ListHead));
                        }

                        List<string> ListField = new List<string>();
                        foreach (DataColumn TempColumn in TempDataTable.Columns)
                        {
                            ListField.Add(CSVField(TempRow[TempColumn]));
                        }
                        TempWriter.WriteLine(string.Join(",", ListField));
                    }
                }
                finally
                {
                    // Every opened writer is closed, even when a row throws, before the outer
                    // catch runs.
                    foreach (StreamWriter TempWriter in DictWriter.Values)
                    {
                        TempWriter.Close();
                    }
                }
            }
            catch (Exception)
            {
                //转换失败：不上传不完整的文件
                m_ListFileFullName_CSV.Clear();
            }
            return TempDataTable;
        }

        //CSV字段：时间按 yyyy-MM-dd HH:mm:ss，数字不受区域设置影响；含逗号、引号或换行时加引号
        private static string CSVField(object Value)
        {
            // Null and DBNull give an empty field, dates use a fixed pattern, and everything else
            // uses the invariant culture, so 1.5 never becomes 1,5.
            string TempStr;
            if (Value == null || Value is DBNull)
            {
                TempStr = "";
            }
            else if (Value is DateTime)
            {
                TempStr = ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                TempStr = Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            // A field holding a comma, quote or line break is wrapped in quotes with inner quotes
            // doubled: a,"b becomes "a,""b".
            if (TempStr.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                TempStr = "\"" + TempStr.Replace("\"", "\"\"") + "\"";
            }
            return TempStr;
        }

        private void OnEvent_Set_DataTable_Test(System.Data.DataTable DataTableParam)
        {
            string temStr = "";

            if (m_ListFileFullName_CSV.Count < 1)
            {
                UpDateTSSL_UploadStatus("CSV File Does Not Exist~!", 1);
                return;
            }
            Galralix_Ftp TempGalralix_Ftp = new Galralix_Ftp(this);

            TempGalralix_Ftp.SetFtpAddress(m_Ftp_Address, m_Ftp_Port);
            TempGalralix_Ftp.SetUserParam(m_UserName_Ftp, m_Password_Ftp);

            bool TempState;
            string DestinationPath;
            DateTime TempNow = DateTime.Now;
            DestinationPath = m_Setting.GetCSV_SavePath() + "\\" + TempNow.Year + "\\" + TempNow.Month + "\\" + "CSV";
            //按上传时间分目录　　\\　年　\\　月　　\\　上传数据记录
            TempGalralix_Ftp.PingFtp();

            if (TempGalralix_Ftp.GetFtpPingResult() == false)
            {
                temStr = "Bad Network Or Server Error~!";
                UpDateTSSL_UploadStatus(temStr, 1);
                return;
            }

            m_ListFileFullName_CSV.Clear();

            string TempPath = Directory.GetCurrentDirectory() + "/Test" + "/";
            m_ListFileFullName_CSV.Add(TempPath + "TestFile - 1.rar");
m_ListFileFullName_CSV.Add(TempPath + "1-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "2-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "3-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "4-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "5-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "6-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "7-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "8-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "9-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "10-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "11-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "12-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "13-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "14-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "15-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "16-Readings-2020-05.csv");
m_ListFileFullName_CSV.Add(TempPath + "17-Readings-2020-05.csv");

m_ListFileFullName_CSV.Add(TempPath + "NetV4.5.2 - 1.exe");
m_ListFileFullName_CSV.Add(TempPath + "NetV4.5.2 - 2.exe");
m_ListFileFullName_CSV.Add(TempPath + "NetV4.5.2 - 3.exe");
m_ListFileFullName_CSV.Add(TempPath + "NetV4.5.2 - 4.exe");
m_ListFileFullName_CSV.Add(TempPath + "NetV4.5.2 - 5.exe");

m_ListFileFullName_CSV.Add(TempPath +  "TestFile - 2.rar"); 
m_ListFileFullName_CSV.Add(TempPath +  "TestFile - 3.rar");
m_ListFileFullName_CSV.Add(TempPath +  "TestFile - 4.rar");
m_ListFileFullName_CSV.Add(TempPath +  "TestFile - 5.rar");

            TempGalralix_Ftp.SetFileCount_CSV(m_ListFileFullName_CSV.Count);


            for (int iCount = 0; iCount < m_ListFileFullName_CSV.Count; iCount++)
            {
                try
                {
                    TempState = TempGalralix_Ftp.UpLoadToFtpAsync_CSV_Test(m_ListFileFullName_CSV[iCount], DestinationPath, ref temStr);
                    if (TempState == false)
                    {
                        UpDateTSSL_UploadStatus(temStr, 1);
                    }
                }
                catch (System.Exception)
                {

                    UpDateTSSL_UploadStatus("UploadFile_CSV Error~!", 1);
                }
            }
        }

        private void OnEvent_Set_DataTable_Test_Old(System.Data.DataTable DataTableParam)
        {
            // Runs on the UI thread after a conversion. With no files it reports that no CSV
            // exists; otherwise it pings the server and sends each listed file, and a failing file
            // shows its message while the loop goes on with the next one.
            if (m_ListFileFullName_CSV.Count < 1)
            {
                UpDateTSSL_UploadStatus("CSV File Does Not Exist~!", 1);
                return;
            }
            Galralix_Ftp TempGalralix_Ftp = new Galralix_Ftp(this);

            TempGalralix_Ftp.SetFtpAddress(m_Ftp_Address, m_Ftp_Port);
            TempGalralix_Ftp.SetUserParam(m_UserName_Ftp, m_Password_Ftp);

            string temStr = "";
            bool TempState;
            string DestinationPath;
            DateTime TempNow = DateTime.Now;
            // Remote folder by upload date: <CSV save path>\year\month\CSV, month without a
            // leading zero.
            DestinationPath = m_Setting.GetCSV_SavePath() + "\\" + TempNow.Year + "\\" + TempNow.Month + "\\" + "CSV";
            //按上传时间分目录　　\\　年　\\　月　　\\　上传数据记录
            TempGalralix_Ftp.PingFtp();

            if (TempGalralix_Ftp.GetFtpPingResult() == false)
            {
                temStr = "Bad Network Or Server Error~!";
                UpDateTSSL_UploadStatus(temStr, 1);
                return;
            }

            
                // The number of files is declared once, before any upload starts, and covers the
                // whole list.
                TempGalralix_Ftp.SetFileCount_CSV(m_ListFileFullName_CSV.Count);


            for (int iCount = 0; iCount < m_ListFileFullName_CSV.Count; iCount++)
            {
                try
                {
                    TempState = TempGalralix_Ftp.UpLoadToFtpAsync_CSV(m_ListFileFullName_CSV[iCount], DestinationPath, ref temStr);
                    if (TempState == false)
                    {
                        UpDateTSSL_UploadStatus(temStr, 1);
                    }
                }
                catch (System.Exception)
                {

                    UpDateTSSL_UploadStatus("UploadFile_CSV Error~!", 1);
                }
            }
         
        }

        private void OnEvent_FileUploadResult_DB(List<int> ListUploadResult_DB)
        {
            // Marks the database upload finished whatever the list holds, then checks the overall
            // status; a repeated result only repeats the check.
            if(!m_IsUploadCompleted_DB)
            {
            m_IsUploadCompleted_DB = true;
            }
            CheckUploadStatus();
        }
        // 服务发送----文件上传结果---------CSV
        private void OnEvent_FileUploadResult_CSV(List<int> ListUploadResult_CSV)
        {
            if(!m_IsUploadCompleted_CSV)
            {
            m_IsUploadCompleted_CSV = true;
            }
            CheckUploadStatus();
        }


        private void CheckUploadStatus()
        {
            // Reports finished only when every enabled type is done: both flags when both types
            // are enabled, otherwise the one enabled type. With neither enabled nothing is
            // reported, as the upload handler has already returned early.
            if (m_Setting.GetUpLoadFileType_DB() == 1 && m_Setting.GetUpLoadFileType_CSV() == 1)
            {
                if (m_IsUploadCompleted_DB && m_IsUploadCompleted_CSV)
                {
                    UpDateTSSL_UploadStatus("UpLoad Operation Finished !", 0);
                }
            }
            else if (m_Setting.GetUpLoadFileType_DB() == 1)
            {
                if (m_IsUploadCompleted_DB)
                {
                    UpDateTSSL_UploadStatus("UpLoad Operation Finished !", 0);
                }
            }
            else if (m_Setting.GetUpLoadFileType_CSV() == 1)
            {
                if (m_IsUploadCompleted_CSV)
                {
                    UpDateTSSL_UploadStatus("UpLoad Operation Finished !", 0);
                }
            }
        }

        private void UpDateTSSL_UploadStatus(string Msg, int ColorIndex)
        {

            // Apart from showing the text, the finished message records the success time, and both
            // the finished and the nothing-to-upload messages start the 30000 ms reset timer.
            // Matching is on the text, so these literals, those in CheckUploadStatus and those in
            // OnTimer_ResetUpLoadStatus must stay identical.
            TSSL_UploadStatus.Text = Msg;
            if (ColorIndex == 0)
            {
                TSSL_UploadStatus.ForeColor = SystemColors.HotTrack;
            }
            else if (ColorIndex == 1)
            {
                TSSL_UploadStatus.ForeColor = Color.Red;
            }
            //记录最后一次自动上传时间
            if (Msg.Contains("UpLoad Operation Finished !"))
            {
                m_LastAutoUpLoadTime = DateTime.Now;
                m_LastAutoUpLoadTimeStr = m_LastAutoUpLoadTime.ToString("yyyy-MM-dd HH:mm:ss");
                TSSL_LastUploadTime.Text = "Last Success Time Of Data Upload：" + m_LastAutoUpLoadTimeStr;
            }

            if (Msg.Contains("UpLoad Operation Finished !") || Msg.Contains("Nothing Upload to Server~!"))
            {
                Timer_ResetUpLoadStatus.Start();
            }

            // Repaints at once, so the text appears even while the caller keeps the UI thread busy
            // with the upload.
            this.Refresh();
        }

        private void OnTimer_ResetUpLoadStatus(object sender, EventArgs e)
        {
            // Clears only a finished or nothing-to-upload message; if an error has replaced it,
            // the timer keeps ticking every 30 s until such a message is cleared.
            if (TSSL_UploadStatus.Text.Contains("UpLoad Operation Finished !") || TSSL_UploadStatus.Text.Contains("Nothing Upload to Server~!"))
            {
                UpDateTSSL_UploadStatus("", 0);
                Timer_ResetUpLoadStatus.Stop();
            }
        }
        /// <summary>
        /// Designer layout: the grid fills the left 60% over both rows, the chart sits top right,
        /// and the list with the two buttons bottom right. Timer intervals start here: error reset
        /// 5000 ms, auto upload 1000 ms until armed, status reset 30000 ms, reconnect 60000 ms,
        /// reconnect start 9000 ms.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuTitleManage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnAdvSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnRecordQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBtnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTitleConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBtnConnectDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBtnDisConnectDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTitleOther = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnLanguageSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnSimpleChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBtnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortCut_English = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortCut_Chinese = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSL_UploadStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSL_LastUploadTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlStripErrorPrint = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tspbtnAdvSetting = new System.Windows.Forms.ToolStripButton();
            this.tspbtnRecordQuery = new System.Windows.Forms.ToolStripButton();
            this.tspbtnCompensatingDistanceSetting = new System.Windows.Forms.ToolStripButton();
            this.tspbtnNuclideParamSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tspbtnConnectDevice = new System.Windows.Forms.ToolStripButton();
            this.tspbtnDisConnectDevice = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tspbtnExit = new System.Windows.Forms.ToolStripButton();
            this.TSBtnFtp = new System.Windows.Forms.ToolStripButton();
            this.TSBtnUpLoadToFtp = new System.Windows.Forms.ToolStripButton();
            this.TSBtnDownLoadFromFtp = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.axiPlotX1_1 = new AxiPlotLibrary.AxiPlotX();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.btnDisConnectDevice = new System.Windows.Forms.Button();
            this.Grid1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          
            this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
           this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
           
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column2 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column3 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column4 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column5 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column6 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column7 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column8 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column9 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column11 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
            this.Column10 = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
           
            this.Timer_ResetErrorPrint = new System.Windows.Forms.Timer(this.components);
            this.label_Splitter = new System.Windows.Forms.Label();
            this.Timer_AutoUpload = new System.Windows.Forms.Timer(this.components);
            this.Timer_ResetUpLoadStatus = new System.Windows.Forms.Timer(this.components);
            this.TimerReconnect = new System.Windows.Forms.Timer(this.components);
            this.TimerStartReconnect = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axiPlotX1_1)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuTitleManage,
            this.MenuTitleConnect,
            this.MenuTitleOther,
            this.menuShortCut_English,
            this.menuShortCut_Chinese});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(911, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuTitleManage
            // 
            this.MenuTitleManage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBtnAdvSetting,
            this.MenuBtnRecordQuery,
            this.menuBtnExit});
            this.MenuTitleManage.Name = "MenuTitleManage";
            this.MenuTitleManage.Size = new System.Drawing.Size(44, 23);
            this.MenuTitleManage.Text = "管理";
            // 
            // MenuBtnAdvSetting
            // 
            this.MenuBtnAdvSetting.Image = ((System.Drawing.Image)(resources.GetObject("MenuBtnAdvSetting.Image")));
            this.MenuBtnAdvSetting.Name = "MenuBtnAdvSetting";
            this.MenuBtnAdvSetting.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.MenuBtnAdvSetting.Size = new System.Drawing.Size(166, 22);
            this.MenuBtnAdvSetting.Text = "系统设置";
            // 
            // MenuBtnRecordQuery
            // 
            this.MenuBtnRecordQuery.Image = ((System.Drawing.Image)(resources.GetObject("MenuBtnRecordQuery.Image")));
            this.MenuBtnRecordQuery.Name = "MenuBtnRecordQuery";
            this.MenuBtnRecordQuery.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Alt)));
            this.MenuBtnRecordQuery.Size = new System.Drawing.Size(166, 22);
            this.MenuBtnRecordQuery.Text = "数据查询";
            // 
            // menuBtnExit
            // 
            this.menuBtnExit.Image = ((System.Drawing.Image)(resources.GetObject("menuBtnExit.Image")));
            this.menuBtnExit.Name = "menuBtnExit";
            this.menuBtnExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt)));
            this.menuBtnExit.Size = new System.Drawing.Size(166, 22);
            this.menuBtnExit.Text = "退出程序";
            // 
            // MenuTitleConnect
            // 
            this.MenuTitleConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBtnConnectDevice,
            this.menuBtnDisConnectDevice});
            this.MenuTitleConnect.Name = "MenuTitleConnect";
            this.MenuTitleConnect.Size = new System.Drawing.Size(44, 23);
            this.MenuTitleConnect.Text = "连接";
            // 
            // menuBtnConnectDevice
            // 
            this.menuBtnConnectDevice.Image = ((System.Drawing.Image)(resources.GetObject("menuBtnConnectDevice.Image")));
            this.menuBtnConnectDevice.Name = "menuBtnConnectDevice";
            this.menuBtnConnectDevice.Size = new System.Drawing.Size(124, 22);
            this.menuBtnConnectDevice.Text = "启动服务";
            // 
            // menuBtnDisConnectDevice
            // 
            this.menuBtnDisConnectDevice.Image = ((System.Drawing.Image)(resources.GetObject("menuBtnDisConnectDevice.Image")));
            this.menuBtnDisConnectDevice.Name = "menuBtnDisConnectDevice";
            this.menuBtnDisConnectDevice.Size = new System.Drawing.Size(124, 22);
            this.menuBtnDisConnectDevice.Text = "停止服务";
            // 
            // MenuTitleOther
            // 
            this.MenuTitleOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBtnLanguageSelect,
            this.MenuBtnAbout});
            this.MenuTitleOther.Name = "MenuTitleOther";
            this.MenuTitleOther.Size = new System.Drawing.Size(44, 23);
            this.MenuTitleOther.Text = "其他";
            // 
            // MenuBtnLanguageSelect
            // 
            this.MenuBtnLanguageSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBtnSimpleChinese,
            this.MenuBtnEnglish});
            this.MenuBtnLanguageSelect.Name = "MenuBtnLanguageSelect";
            this.MenuBtnLanguageSelect.Size = new System.Drawing.Size(109, 22);
            this.MenuBtnLanguageSelect.Text = "语言";
            // 
            // MenuBtnSimpleChinese
            // 
            this.MenuBtnSimpleChinese.Checked = true;
            this.MenuBtnSimpleChinese.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuBtnSimpleChinese.Name = "MenuBtnSimpleChinese";
            this.MenuBtnSimpleChinese.Size = new System.Drawing.Size(148, 22);
            this.MenuBtnSimpleChinese.Text = "中文（简体）";
            // 
            // MenuBtnEnglish
            // 
            this.MenuBtnEnglish.Name = "MenuBtnEnglish";
            this.MenuBtnEnglish.Size = new System.Drawing.Size(148, 22);
            this.MenuBtnEnglish.Text = "EngLish";
            // 
            // MenuBtnAbout
            // 
            this.MenuBtnAbout.Name = "MenuBtnAbout";
            this.MenuBtnAbout.Size = new System.Drawing.Size(109, 22);
            this.MenuBtnAbout.Text = "关于...";
            // 
            // menuShortCut_English
            // 
            this.menuShortCut_English.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuShortCut_English.AutoSize = false;
            this.menuShortCut_English.BackColor = System.Drawing.SystemColors.Control;
            this.menuShortCut_English.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.menuShortCut_English.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.menuShortCut_English.Margin = new System.Windows.Forms.Padding(1, 0, 8, 0);
            this.menuShortCut_English.Name = "menuShortCut_English";
            this.menuShortCut_English.Padding = new System.Windows.Forms.Padding(0);
            this.menuShortCut_English.Size = new System.Drawing.Size(50, 23);
            this.menuShortCut_English.Text = "English";
            // 
            // menuShortCut_Chinese
            // 
            this.menuShortCut_Chinese.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuShortCut_Chinese.AutoSize = false;
            this.menuShortCut_Chinese.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.menuShortCut_Chinese.Margin = new System.Windows.Forms.Padding(9, 0, 6, 0);
            this.menuShortCut_Chinese.Name = "menuShortCut_Chinese";
            this.menuShortCut_Chinese.Padding = new System.Windows.Forms.Padding(0);
            this.menuShortCut_Chinese.Size = new System.Drawing.Size(58, 23);
            this.menuShortCut_Chinese.Text = "中文简体";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.TSSL_UploadStatus,
            this.TSSL_LastUploadTime,
            this.toolStripStatusLabel2,
            this.tlStripErrorPrint});
            this.statusStrip1.Location = new System.Drawing.Point(0, 508);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(911, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(131, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // TSSL_UploadStatus
            // 
            this.TSSL_UploadStatus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TSSL_UploadStatus.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TSSL_UploadStatus.Name = "TSSL_UploadStatus";
            this.TSSL_UploadStatus.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TSSL_UploadStatus.Size = new System.Drawing.Size(3, 17);
            // 
            // TSSL_LastUploadTime
            // 
            this.TSSL_LastUploadTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.TSSL_LastUploadTime.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.TSSL_LastUploadTime.Name = "TSSL_LastUploadTime";
            this.TSSL_LastUploadTime.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TSSL_LastUploadTime.Size = new System.Drawing.Size(3, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(379, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabel2.Visible = false;
            // 
            // tlStripErrorPrint
            // 
            this.tlStripErrorPrint.Name = "tlStripErrorPrint";
            this.tlStripErrorPrint.Size = new System.Drawing.Size(759, 17);
            this.tlStripErrorPrint.Spring = true;
            this.tlStripErrorPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbtnAdvSetting,
            this.tspbtnRecordQuery,
            this.tspbtnCompensatingDistanceSetting,
            this.tspbtnNuclideParamSetting,
            this.toolStripSeparator1,
            this.tspbtnConnectDevice,
            this.tspbtnDisConnectDevice,
            this.toolStripSeparator2,
            this.tspbtnExit,
            this.TSBtnFtp,
            this.TSBtnUpLoadToFtp,
            this.TSBtnDownLoadFromFtp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 27);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(911, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tspbtnAdvSetting
            // 
            this.tspbtnAdvSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnAdvSetting.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tspbtnAdvSetting.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnAdvSetting.Image")));
            this.tspbtnAdvSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnAdvSetting.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.tspbtnAdvSetting.Name = "tspbtnAdvSetting";
            this.tspbtnAdvSetting.Size = new System.Drawing.Size(23, 22);
            this.tspbtnAdvSetting.Text = "toolStripButton1";
            this.tspbtnAdvSetting.ToolTipText = "系统设置";
            // 
            // tspbtnRecordQuery
            // 
            this.tspbtnRecordQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnRecordQuery.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnRecordQuery.Image")));
            this.tspbtnRecordQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnRecordQuery.Name = "tspbtnRecordQuery";
            this.tspbtnRecordQuery.Size = new System.Drawing.Size(23, 22);
            this.tspbtnRecordQuery.Text = "toolStripButton1";
            this.tspbtnRecordQuery.ToolTipText = "数据查询";
            // 
            // tspbtnCompensatingDistanceSetting
            // 
            this.tspbtnCompensatingDistanceSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnCompensatingDistanceSetting.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnCompensatingDistanceSetting.Image")));
            this.tspbtnCompensatingDistanceSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnCompensatingDistanceSetting.Name = "tspbtnCompensatingDistanceSetting";
            this.tspbtnCompensatingDistanceSetting.Size = new System.Drawing.Size(23, 22);
            this.tspbtnCompensatingDistanceSetting.Text = "toolStripButton1";
            this.tspbtnCompensatingDistanceSetting.ToolTipText = "补偿距离";
            this.tspbtnCompensatingDistanceSetting.Visible = false;
            // 
            // tspbtnNuclideParamSetting
            // 
            this.tspbtnNuclideParamSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnNuclideParamSetting.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnNuclideParamSetting.Image")));
            this.tspbtnNuclideParamSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnNuclideParamSetting.Name = "tspbtnNuclideParamSetting";
            this.tspbtnNuclideParamSetting.Size = new System.Drawing.Size(23, 22);
            this.tspbtnNuclideParamSetting.Text = "toolStripButton1";
            this.tspbtnNuclideParamSetting.ToolTipText = "核素设置";
            this.tspbtnNuclideParamSetting.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tspbtnConnectDevice
            // 
            this.tspbtnConnectDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnConnectDevice.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnConnectDevice.Image")));
            this.tspbtnConnectDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnConnectDevice.Name = "tspbtnConnectDevice";
            this.tspbtnConnectDevice.Size = new System.Drawing.Size(23, 22);
            this.tspbtnConnectDevice.Text = "toolStripButton1";
            this.tspbtnConnectDevice.ToolTipText = " 启动服务";
            // 
            // tspbtnDisConnectDevice
            // 
            this.tspbtnDisConnectDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnDisConnectDevice.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnDisConnectDevice.Image")));
            this.tspbtnDisConnectDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnDisConnectDevice.Name = "tspbtnDisConnectDevice";
            this.tspbtnDisConnectDevice.Size = new System.Drawing.Size(23, 22);
            this.tspbtnDisConnectDevice.Text = "toolStripButton2";
            this.tspbtnDisConnectDevice.ToolTipText = "停止服务";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tspbtnExit
            // 
            this.tspbtnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tspbtnExit.Image = ((System.Drawing.Image)(resources.GetObject("tspbtnExit.Image")));
            this.tspbtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspbtnExit.Name = "tspbtnExit";
            this.tspbtnExit.Size = new System.Drawing.Size(23, 22);
            this.tspbtnExit.Text = "toolStripButton1";
            this.tspbtnExit.ToolTipText = "退出程序";
            // 
            // TSBtnFtp
            // 
            this.TSBtnFtp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TSBtnFtp.Image = ((System.Drawing.Image)(resources.GetObject("TSBtnFtp.Image")));
            this.TSBtnFtp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSBtnFtp.Name = "TSBtnFtp";
            this.TSBtnFtp.Size = new System.Drawing.Size(23, 22);
            this.TSBtnFtp.Text = "toolStripButton1";
            this.TSBtnFtp.Visible = false;
            // 
            // TSBtnUpLoadToFtp
            // 
            this.TSBtnUpLoadToFtp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TSBtnUpLoadToFtp.Image = ((System.Drawing.Image)(resources.GetObject("TSBtnUpLoadToFtp.Image")));
            this.TSBtnUpLoadToFtp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSBtnUpLoadToFtp.Name = "TSBtnUpLoadToFtp";
            this.TSBtnUpLoadToFtp.Size = new System.Drawing.Size(23, 22);
            this.TSBtnUpLoadToFtp.Text = "上传";
            this.TSBtnUpLoadToFtp.ToolTipText = "Upload Data";
            // 
            // TSBtnDownLoadFromFtp
            // 
            this.TSBtnDownLoadFromFtp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TSBtnDownLoadFromFtp.Image = ((System.Drawing.Image)(resources.GetObject("TSBtnDownLoadFromFtp.Image")));
            this.TSBtnDownLoadFromFtp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TSBtnDownLoadFromFtp.Name = "TSBtnDownLoadFromFtp";
            this.TSBtnDownLoadFromFtp.Size = new System.Drawing.Size(33, 22);
            this.TSBtnDownLoadFromFtp.Text = "Test";
            this.TSBtnDownLoadFromFtp.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.axiPlotX1_1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataGridView1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 52);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(911, 456);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // axiPlotX1_1
            // 
            this.axiPlotX1_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axiPlotX1_1.Enabled = true;
            this.axiPlotX1_1.Location = new System.Drawing.Point(546, 3);
            this.axiPlotX1_1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.axiPlotX1_1.Name = "axiPlotX1_1";
            this.axiPlotX1_1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axiPlotX1_1.OcxState")));
            this.axiPlotX1_1.Size = new System.Drawing.Size(365, 222);
            this.axiPlotX1_1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.btnConnectDevice, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnDisConnectDevice, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.Grid1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(549, 231);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(359, 222);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConnectDevice.Location = new System.Drawing.Point(3, 165);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(173, 54);
            this.btnConnectDevice.TabIndex = 0;
            this.btnConnectDevice.Text = "启动服务";
            this.btnConnectDevice.UseVisualStyleBackColor = true;
            // 
            // btnDisConnectDevice
            // 
            this.btnDisConnectDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDisConnectDevice.Location = new System.Drawing.Point(182, 165);
            this.btnDisConnectDevice.Name = "btnDisConnectDevice";
            this.btnDisConnectDevice.Size = new System.Drawing.Size(174, 54);
            this.btnDisConnectDevice.TabIndex = 1;
            this.btnDisConnectDevice.Text = "停止服务";
            this.btnDisConnectDevice.UseVisualStyleBackColor = true;
            // 
            // Grid1
            // 
            this.Grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Grid1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader11,
            this.columnHeader10});
            this.tableLayoutPanel2.SetColumnSpan(this.Grid1, 2);
            this.Grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid1.FullRowSelect = true;
            this.Grid1.GridLines = true;
            this.Grid1.Location = new System.Drawing.Point(3, 3);
            this.Grid1.Name = "Grid1";
            this.tableLayoutPanel2.SetRowSpan(this.Grid1, 3);
            this.Grid1.Size = new System.Drawing.Size(353, 156);
            this.Grid1.TabIndex = 0;
            this.Grid1.UseCompatibleStateImageBehavior = false;
            this.Grid1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "日期";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 66;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "时间";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "网关号";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "主机号";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "X";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader6.Width = 45;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Y";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "T";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "电压";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "RTC";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "读取间隔";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column11,
            this.Column10});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableLayoutPanel1.SetRowSpan(this.dataGridView1, 2);
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(540, 450);
            this.dataGridView1.TabIndex = 2;
            // 
            // Column1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Column1";
            this.Column1.MinimumWidth = 2;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Column7";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Column9";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Column11";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.HeaderText = "Column10";
            this.Column10.MinimumWidth = 92;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Timer_ResetErrorPrint
            // 
            this.Timer_ResetErrorPrint.Interval = 5000;
            // 
            // label_Splitter
            // 
            this.label_Splitter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label_Splitter.Location = new System.Drawing.Point(205, 8);
            this.label_Splitter.Margin = new System.Windows.Forms.Padding(0);
            this.label_Splitter.Name = "label_Splitter";
            this.label_Splitter.Size = new System.Drawing.Size(6, 12);
            this.label_Splitter.TabIndex = 4;
            this.label_Splitter.Text = "|";
            this.label_Splitter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Timer_AutoUpload
            // 
            this.Timer_AutoUpload.Interval = 1000;
            // 
            // Timer_ResetUpLoadStatus
            // 
            this.Timer_ResetUpLoadStatus.Interval = 30000;
            // 
            // TimerReconnect
            // 
            this.TimerReconnect.Interval = 60000;
            // 
            // TimerStartReconnect
            // 
            this.TimerStartReconnect.Interval = 9000;
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 530);
            this.Controls.Add(this.label_Splitter);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高精度倾斜监测系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axiPlotX1_1)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 初始化线程对象: log, settings database, language, data file, caches and the two
        /// communication threads.
        /// </summary>
        private void DoInitThreadObject()
        {
            // Trailing separators are trimmed so the \Log and \Data suffixes join with a single
            // backslash.
            string AppDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

            //日志文件
            if (!Directory.Exists(AppDir + "\\Log"))
            {
                Directory.CreateDirectory(AppDir + "\\Log");
            }
            // One log per start day, opened for append; a run that spans midnight keeps writing to
            // the file of the day it started.
            m_StreamWriter_Log = new StreamWriter(AppDir + "\\Log\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", true);
            m_StreamWriter_Log.AutoFlush = true;

            //系统设置数据库
            m_dbSetting = new Database(DataSource.SQLite);
            m_dbSetting.Open(AppDir, "Setting.db");
            m_Setting = new Setting(m_dbSetting);
            // Settings are loaded before anything reads them; the fields below are copies taken
            // once here.
            m_Setting.LoadFromDb();

            //语言
            m_LanguageType = (LanguageType)m_Setting.GetLanguageIndex();
            m_SystemLanguage = new SystemLanguage(m_LanguageType);
            MenuBtnSimpleChinese.Checked = m_LanguageType == LanguageType.SimpleChinese;
            MenuBtnEnglish.Checked = m_LanguageType == LanguageType.English;

            m_Com_Type = m_Setting.GetComType();
            m_ReadInterval = m_Setting.GetReadInterval();
            m_NodeCount = m_Setting.GetNodeCount();
            m_TotalNodeCount = m_Setting.GetTotalNodeCount();
            m_CacheDataCount = m_Setting.GetCacheDataCount();
            m_TestModeEnabled = m_Setting.GetTestModeEnabled() == 1;
            m_ReadIntervalTestMode = m_Setting.GetReadIntervalTestMode();
            m_StartReadTimeStr = m_Setting.GetStartReadTime();
            // Today's date plus the configured clock time; if DateTime.Parse cannot read it, the
            // exception reaches the constructor, whose finally block disposes the form.
            m_StartReadTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + m_StartReadTimeStr);

            m_Ftp_Address = m_Setting.GetFtpAddress();
            m_Ftp_Port = m_Setting.GetFtpPort();
            m_UserName_Ftp = m_Setting.GetUserName_Ftp();
            m_Password_Ftp = m_Setting.GetPassword_Ftp();
            m_AutoUpLoadDataEnabled = m_Setting.GetAutoUpLoadDataEnabled() == 1;
            m_StartUpLoadTimeStr = m_Setting.GetStartUpLoadTime();
            m_StartUpLoadTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " " + m_StartUpLoadTimeStr);
            m_UpLoadInterval = m_Setting.GetUpLoadInterval();
            m_LastAutoUpLoadTimeStr = m_Setting.GetLastAutoUpLoadTime();
            // The stored last-upload text must parse as a date; before each automatic upload it is
            // compared with the data file's last write time.
            m_LastAutoUpLoadTime = DateTime.Parse(m_LastAutoUpLoadTimeStr);
            m_IsFirstUpload = true;

            //数据存储文件夹
            string SaveDataDir = m_Setting.GetSaveDataDir();
            // If the configured folder cannot be created, a Data folder beside the program is used
            // instead and the user is shown its path.
            try
            {
                if (!Directory.Exists(SaveDataDir))
                {
                    Directory.CreateDirectory(SaveDataDir);
                }
            }
            catch (Exception)
            {
                SaveDataDir = AppDir + "\\Data";
                Directory.CreateDirectory(SaveDataDir);
                using (MyMessageBox MyMsgBox = new MyMessageBox())
                {
                    MyMsgBox.Show(m_SystemLanguage.m_OtherMSGStrLanguage.m_CreatDataSaveDirInfo + SaveDataDir, m_SystemLanguage.m_OtherMSGStrLanguage.m_Error, ButtonType.OK, m_LanguageType);
                }
            }

            //本月数据文件
            m_dbDoserateData = new Database(DataSource.MR040RealData);
            // The file is named after the year and month at start, <year>-<MM>.db; a run that
            // crosses a month end keeps writing to the file opened here.
            m_dbDoserateData.Open(SaveDataDir, DateTime.Now.ToString("yyyy-MM") + ".db");
            m_DoserateData = new DoserateData(m_dbDoserateData);
            m_DoserateDataItem = new DoserateDataItem();

            //缓存
            m_ListCachedDataItemList = new List<CachedDataItemList>();
            // One cache per possible node, each given the configured size, so grid row index and
            // cache index match one to one.
            for (int iCount = 0; iCount < m_TotalNodeCount; iCount++)
            {
                CachedDataItemList TempList = new CachedDataItemList();
                TempList.SetCacheDataCount(m_CacheDataCount);
                m_ListCachedDataItemList.Add(TempList);
            }
            m_ListMaxValue = new List<float>();
            m_ListMinValue = new List<float>();
            m_ListFileFullName_CSV = new List<string>();

            //通信线程
            float FirstReadInterval = GetFirstReadInterval(m_StartReadTime);
            // Both workers get the same read interval, first-read delay, node count and language,
            // so either can run.
            m_SerialThread = new SerialThread(this, m_Setting, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort(), m_ReadInterval, FirstReadInterval, 1, 1, m_NodeCount, m_LanguageType);
            m_InternetThread = new InternetThread(this, m_Setting, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort(), m_ReadInterval, FirstReadInterval, 1, 1, m_NodeCount, m_LanguageType);

            SetStatusLabelText(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_UnStart, 0);
            SetConnectBtnEnable(true);
            // Hidden when neither file type is enabled, the same rule the settings handler
            // applies.
            TSBtnUpLoadToFtp.Visible = !(m_Setting.GetUpLoadFileType_DB() == 0 && m_Setting.GetUpLoadFileType_CSV() == 0);
            TSSL_LastUploadTime.Text = "Last Success Time Of Data Upload：" + m_LastAutoUpLoadTimeStr;
            if (m_AutoUpLoadDataEnabled)
            {
                // Armed only when enabled; the first tick is aligned to the start time as in the
                // settings handler.
                Timer_AutoUpload.Interval = Convert.ToInt32(GetFirstUploadInterval(m_StartUpLoadTime) * 60 * 1000);
                Timer_AutoUpload.Start();
            }

            // Runs last because it shows the selected row's cache, which needs the caches created
            // above.
            SetupIplotX();
        }

        /// <summary>
        /// 退出确认
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsAutoClosed) return;// the restart was confirmed already
            using (MyMessageBox MyMsgBox = new MyMessageBox())
            {
                // Cancel keeps the form open; OK lets the close go on to OnClosed and its
                // shutdown.
                if (MyMsgBox.Show(m_SystemLanguage.m_OtherMSGStrLanguage.m_ExitApplicationInfo, m_SystemLanguage.m_OtherMSGStrLanguage.m_ExitApplicationInfoTitle, ButtonType.OKCancel, m_LanguageType) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 语言快捷按钮之间的分隔符 "|"
        /// </summary>
        private void AdjustSplitterLocation()
        {
            // Centres the label in the gap between the English item's right edge and the Chinese
            // item's left edge, and vertically on the English item. Example: edges 800 and 809,
            // label width 6 and strip left 0 give x = (800 + 809 - 6) / 2 = 801.
            int Left = menuShortCut_English.Bounds.Right;
            int Right = menuShortCut_Chinese.Bounds.Left;
            label_Splitter.Location = new Point(menuStrip1.Left + (Left + Right - label_Splitter.Width) / 2,
                menuStrip1.Top + menuShortCut_English.Bounds.Top + (menuShortCut_English.Height - label_Splitter.Height) / 2);
            // The label is a form control placed over the menu strip, so it is brought to front to
            // stay visible.
            label_Splitter.BringToFront();
        }

        /// <summary>
        /// 曲线设置: angle X and angle Y of the selected detector over PlotXDataCount minutes.
        /// </summary>
        private void SetupIplotX()
        {
            // Channels are rebuilt from scratch, so channel 0 is always angle X in red and channel
            // 1 angle Y in blue, the indices AddCachedDataToView writes to.
            axiPlotX1_1.RemoveAllChannels();
            axiPlotX1_1.get_Channel(axiPlotX1_1.AddChannel()).TitleText = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleX;
            axiPlotX1_1.get_Channel(0).Color = Color.Red;
            axiPlotX1_1.get_Channel(axiPlotX1_1.AddChannel()).TitleText = m_SystemLanguage.m_MainFrameLanguage.m_DataGridView_AngleY;
            axiPlotX1_1.get_Channel(1).Color = Color.Blue;

            iPlotLibrary.IiPlotAxisX XAxis = axiPlotX1_1.get_XAxis(0);
            XAxis.DateTimeFormat = true;
            XAxis.TrackingEnabled = true;
            // The X axis counts OLE-automation days: a plot length of 1440 minutes gives a span of
            // 1.0, and the minimum is set so the axis ends at now.
            XAxis.Span = m_Setting.GetPlotXDataCount() / 1440.0;
            XAxis.Min = DateTime.Now.ToOADate() - XAxis.Span;

            // Refills the cleared chart and the list from the selected row's cache.
            ShowCachedData(m_DataGridViewRowSelectIndex);
        }

        /// <summary>
        /// 选中探测器的缓存数据显示到Grid1和曲线
        /// </summary>
        private void ShowCachedData(int RowIndex)
        {
            // Out-of-range rows such as -1 return before anything is cleared.
            if (RowIndex < 0 || RowIndex >= m_ListCachedDataItemList.Count)
            {
                return;
            }
            // The Y-axis window is reset so the new detector's range is built from its own
            // readings; BeginUpdate and EndUpdate keep the list from redrawing once per item.
            m_ListMaxValue.Clear();
            m_ListMinValue.Clear();
            Grid1.BeginUpdate();
            Grid1.Items.Clear();
            axiPlotX1_1.get_Channel(0).Clear();
            axiPlotX1_1.get_Channel(1).Clear();
            foreach (CachedDataItem TempItem in m_ListCachedDataItemList[RowIndex].m_CachedDataItemList)
            {
                AddCachedDataToView(TempItem);
            }
            Grid1.EndUpdate();
        }

        private void AddCachedDataToView(CachedDataItem TempItem)
        {
            // Row numbers continue from the list's current count, so a cache's readings are
            // numbered 1, 2, 3 in order; the newest is scrolled into view.
            Grid1.Items.Add(new ListViewItem(GetDataTexts(Grid1.Items.Count + 1, TempItem)));
            Grid1.EnsureVisible(Grid1.Items.Count - 1);

            // Time is passed as an OLE date, the X-axis unit set in SetupIplotX; the larger and
            // smaller of the two angles feed the Y-axis window.
            double Time = TempItem.m_DateTime.ToOADate();
            axiPlotX1_1.get_Channel(0).AddXY(Time, TempItem.m_AngleX_Float);
            axiPlotX1_1.get_Channel(1).AddXY(Time, TempItem.m_AngleY_Float);
            AdjustIplotX_Y(Math.Max(TempItem.m_AngleX_Float, TempItem.m_AngleY_Float), Math.Min(TempItem.m_AngleX_Float, TempItem.m_AngleY_Float));
        }

        /// <summary>
        /// 一条读数的显示文本: the row number given, date, time, gateway, detector, angle X, angle Y, temperature,
        /// battery voltage, RTC time (its raw fields where it is not a valid date), sample interval.
        /// </summary>
        private static string[] GetDataTexts(int RowNumber, CachedDataItem TempItem)
        {
            // When the RTC format flag is set the raw parts are joined without zero padding, so a
            // minute of 5 shows as 5 rather than 05.
            string RTCText = TempItem.m_IsRTCFormatError
                ? string.Format("{0}-{1}-{2} {3}:{4}:{5}", TempItem.m_RTCTimeYear, TempItem.m_RTCTimeMonth, TempItem.m_RTCTimeDay, TempItem.m_RTCTimeHour, TempItem.m_RTCTimeMinute, TempItem.m_RTCTimeSecond)
                : TempItem.m_RTCTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Four measurements get three decimals; the order matches the eleven columns of the
            // grid and the list.
            return new string[] {
                string.Format("{0}", RowNumber),
                TempItem.m_DateTime.ToString("yyyy-MM-dd"),
                TempItem.m_DateTime.ToString("HH:mm:ss"),
                string.Format("{0}", TempItem.m_GateWayID),
                string.Format("{0}", TempItem.m_DetectorID),
                string.Format("{0:0.000}", TempItem.m_AngleX_Float),
                string.Format("{0:0.000}", TempItem.m_AngleY_Float),
                string.Format("{0:0.000}", TempItem.m_Temperature_Float),
                string.Format("{0:0.000}", TempItem.m_BatteryVoltage_Float),
                RTCText,
                string.Format("{0}", TempItem.m_SampleInterval_Int) };
        }

        /// <summary>
        /// 到下一次读取的分钟数: the start time today, or where it has passed, the first
        /// start + n x ReadInterval still ahead.
        /// </summary>
        private float GetFirstReadInterval(DateTime StartTime)
        {
            return GetFirstInterval(StartTime, m_ReadInterval);
        }

        /// <summary>
        /// 到下一次自动上传的分钟数, the same with UpLoadInterval.
        /// </summary>
        private float GetFirstUploadInterval(DateTime StartTime)
        {
            return GetFirstInterval(StartTime, m_UpLoadInterval);
        }

        /// <summary>
        /// Minutes until StartTime, or, when it is now or past, until the first StartTime + n ×
        /// interval after now. Example: start 06:00, now 06:45, interval 20 give -45 + (2 + 1) × 20
        /// = 15; exactly at the start time the next slot is one full interval away. With an
        /// interval of 0 or less a past time is not rolled forward.
        /// </summary>
        private static float GetFirstInterval(DateTime StartTime, int IntervalMinutes)
        {
            double Minutes = (StartTime - DateTime.Now).TotalMinutes;
            if (Minutes <= 0 && IntervalMinutes > 0)
            {
                Minutes += (Math.Floor(-Minutes / IntervalMinutes) + 1) * IntervalMinutes;
            }
            // Never zero or below: a timer interval is made from it.
            return (float)Math.Max(Minutes, 1 / 60.0);
        }

        /// <summary>
        /// 服务意外终止时提示用户
        /// </summary>
        private void Galralix_WindowFlash()
        {
            // Restores a minimized window and activates it so the unexpected stop comes to the
            // user's attention.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Activate();
        }

        private void DataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a row, by mouse or keyboard, switches the list and chart to that detector's
            // cache.
            m_DataGridViewRowSelectIndex = e.RowIndex;
            ShowCachedData(m_DataGridViewRowSelectIndex);
        }

        /// <summary>
        /// 列出Ftp服务器根目录
        /// </summary>
        private void OnTSBtnFtpClick(object sender, EventArgs e)
        {
            // Lists the server's files through a new Galralix_Ftp and shows the names, two spaces
            // apart, in the upload status label; a non-empty error text is shown instead. The
            // button is hidden in the designer.
            string ErrorMSG = "";
            Galralix_Ftp TempGalralix_Ftp = new Galralix_Ftp(this);
            TempGalralix_Ftp.SetFtpAddress(m_Ftp_Address, m_Ftp_Port);
            TempGalralix_Ftp.SetUserParam(m_UserName_Ftp, m_Password_Ftp);
            List<string> ListFiles = TempGalralix_Ftp.GetFilesDetailList(ref ErrorMSG);
            if (ErrorMSG != "")
            {
                UpDateTSSL_UploadStatus(ErrorMSG, 1);
            }
            else
            {
                UpDateTSSL_UploadStatus(string.Join("  ", ListFiles.ToArray()), 0);
            }
        }

        /// <summary>
        /// 收到一条读数: status, save to the month's file, its grid row, the cache and the chart.
        /// </summary>
        private void OnEventSerialPortDataReceive(ReadDataItem DataItem)
        {
            // The first reading after a start switches the status to the running message in
            // highlight blue.
            if (m_IsFirstDataReceive)
            {
                m_IsFirstDataReceive = false;
                if (m_Com_Type == 0)
                {
                    SetStatusLabelText(string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_Running_SerialPort, m_Setting.GetPortNameSerialPort(), m_Setting.GetBaudRateSerialPort()), 2);
                }
                else
                {
                    SetStatusLabelText(string.Format(m_SystemLanguage.m_OtherMSGStrLanguage.m_ServerState_Running_Internet, m_Setting.GetDeviceIP(), m_Setting.GetDevicePort()), 2);
                }
            }

            // Stored before the row check, so a reading with an out-of-range detector is saved to
            // the month file but not displayed.
            m_DoserateDataItem.Reset();
            m_DoserateDataItem.LoadData(DataItem);
            DataSaveToSQLite(m_DoserateDataItem);

            // Detector IDs are one-based: ID 1 goes to row 0 and cache 0, while ID 0 or an ID
            // above the row count stops here.
            int RowIndex = DataItem.m_DetectorID - 1;
            if (RowIndex < 0 || RowIndex >= dataGridView1.RowCount)
            {
                return;
            }

            CachedDataItem TempItem = new CachedDataItem();
            TempItem.m_DetectorType = DataItem.m_DetectorType;
            TempItem.m_DateTime = DataItem.m_Time;
            TempItem.m_RTCTime = DataItem.m_RTCTime;
            TempItem.m_AngleX_Float = DataItem.m_AngleX_Float;
            TempItem.m_AngleY_Float = DataItem.m_AngleY_Float;
            TempItem.m_Temperature_Float = DataItem.m_Temperature_Float;
            TempItem.m_BatteryVoltage_Float = DataItem.m_BatteryVoltage_Float;
            TempItem.m_VoltageFlag_Int = DataItem.m_VoltageFlag_Int;
            TempItem.m_RTCTimeHigh_Int = DataItem.m_RTCTimeHigh_Int;
            TempItem.m_RTCTimeMiddle_Int = DataItem.m_RTCTimeMiddle_Int;
            TempItem.m_RTCTimeLow_Int = DataItem.m_RTCTimeLow_Int;
            TempItem.m_AbsolutelyAngle_Int = DataItem.m_AbsolutelyAngle_Int;
            TempItem.m_DeviceAdress_Int = DataItem.m_DeviceAdress_Int;
            TempItem.m_WorkMode_Int = DataItem.m_WorkMode_Int;
            TempItem.m_SampleInterval_Int = DataItem.m_SampleIntervalTime;
            TempItem.m_SleepTimeOut_Int = DataItem.m_SleepTimeOutTime;
            TempItem.m_GateWayID = DataItem.m_GateWayID;
            TempItem.m_DetectorID = DataItem.m_DetectorID;
            TempItem.m_IsRTCFormatError = DataItem.m_IsRTCFormatError;
            TempItem.m_RTCTimeYear = DataItem.m_RTCTimeYear;
            TempItem.m_RTCTimeMonth = DataItem.m_RTCTimeMonth;
            TempItem.m_RTCTimeDay = DataItem.m_RTCTimeDay;
            TempItem.m_RTCTimeHour = DataItem.m_RTCTimeHour;
            TempItem.m_RTCTimeMinute = DataItem.m_RTCTimeMinute;
            TempItem.m_RTCTimeSecond = DataItem.m_RTCTimeSecond;

            // The grid row holds only the newest reading; the cache keeps the history for the list
            // and chart.
            dataGridView1.Rows[RowIndex].SetValues(GetDataTexts(RowIndex + 1, TempItem));

            m_ListCachedDataItemList[RowIndex].PushData(TempItem);
            // Only readings of the selected detector are added to the list and chart at once;
            // others appear when their row is entered.
            if (RowIndex == m_DataGridViewRowSelectIndex)
            {
                AddCachedDataToView(TempItem);
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing true, the components go first and base.Dispose(true) runs in the
            // finally block even if that throws; the return keeps base.Dispose(false) from running
            // as well.
            if(disposing)
            {
                try
                {
                    DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
