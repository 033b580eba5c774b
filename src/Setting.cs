/*
 * Holds the application's configuration in private fields with built-in defaults and moves them to
 * and from the option table of the system SQLite database as name/value text rows. A caller
 * constructs Setting with a Database and calls LoadFromDb to replace the defaults with any stored
 * rows. It then reads and changes values through the Get/Set pairs and calls SaveToDb, which
 * writes back each value whose text form differs from its stored row. Every setter raises a shared
 * modified flag through SetModify; LoadFromDb clears the flag before reading and SaveToDb clears
 * it after writing, so HasModify reports edits made since the last load or save. SaveToDb only
 * updates rows that already exist, so a new key has to be inserted once with AddItem before its
 * changes can be persisted.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;

//系统设置类，保存系统配置信息

///<summary>
///系统设置
///该类保存系统配置信息，创建该类时会初始化成默认数据
///使用LoadFromDb()从数据库中加载初始数据
///</summary>
public class Setting : IDisposable
{
    //标识是否有配置项修改
    private bool m_has_modify = false;
    
    //窗体标题
    private string m_tittle = "高精度无线倾斜监测系统";

    //设备配置信息
    private float m_CompensatingDistance1 = -176.5f;//补偿距离1
    private float m_CompensatingDistance2=-176.5f;//补偿距离2
    private float m_CompensatingDistance3 = -176.5f;//补偿距离3
    /// <summary>
    /// SourceID is an int while SourceStrength and the coefficients are floats, and LoadFromDb
    /// parses them with Convert.ToInt32 and Convert.ToSingle, so a stored row must hold text of the
    /// matching kind: "1" loads for SourceID, but "1.5" does not.
    /// </summary>
    private int m_SourceID = 1;//源标靶ID 2017/04/21
    private float m_SourceStrength=20000f;   //源标靶强度 2017/04/21
    /// <summary>
    /// The default coefficients halve from one to the next: 1, 0.5, 0.25, 0.125. Each is saved as
    /// the text string.Format produces, so with a dot decimal separator 0.125f is stored as
    /// "0.125".
    /// </summary>
    private float m_AttenuationCoefficient1=1f;   //衰减强度系数1  2017/04/21
    private float m_AttenuationCoefficient2=0.5f;   //衰减强度系数2  2017/04/21
    private float m_AttenuationCoefficient3=0.25f;   //衰减强度系数3  2017/04/21
    private float m_AttenuationCoefficient4=0.125f;   //衰减强度系数4  2017/04/21
    private float m_SourceSurfaceCenterDis = 150f;  //源标面中心点到测角轴心的距离 2017/04/21
    /// <summary>
    /// This delay is in seconds, unlike m_ReadIntervalTestMode, which is in milliseconds.
    /// </summary>
    private int m_FilterLocationDelay = 25;  //采集数据时的滤波延时（单位：秒）2017/04/21

    /// <summary>
    /// Only the number is kept; nothing in this class checks ComType against the values 0 and 1
    /// named in the field comment, so any int read from the table is accepted.
    /// </summary>
    private int m_ComType = 1;//设备连接类型 0以太网 1串口 2017/10/18
    /// <summary>
    /// The address is held and stored as plain text and is not parsed or validated in this class.
    /// </summary>
    private string m_DeviceIP="192.168.1.9";//设备IP
    private int m_DevicePort = 502;//设备端口
    /// <summary>
    /// AutoReconnect is a 0/1 int flag rather than a bool, and its value is stored as "0" or "1".
    /// </summary>
    private int m_AutoReconnect = 1;//设备消息传输中发生异常断开时是否自动重连
    private int m_ReconnectCount = 3;//无线传感器节点远程通信断开时重复连接次数
    private int m_ReconnectDelay = 1;//无线传感器节点远程通信断开时重复连接的时间间隔（单位：秒）
    private string m_PortNameSerialPort = "COM1";//设备串口号
    /// <summary>
    /// Holds an index, not a baud rate. Under the mapping in the field comment, the default 1
    /// stands for 19200, and SaveToDb writes the index text "1", not "19200".
    /// </summary>
    private int m_BaudRateSerialPort = 1;//设备串口波特率 0 BaudRate9600 1 BaudRate19200 2 BaudRate38400 3 BaudRate57600 4 BaudRate115200
    
    /// <summary>
    /// ReadInterval is in seconds, so the default 60 is one minute, while the test-mode interval is
    /// in milliseconds, so its default 5000 is five seconds.
    /// </summary>
    private int m_ReadInterval = 60;  //自动读取无线传感器信息的时间间隔（单位：秒）
    /// <summary>
    /// NodeCount and TotalNodeCount are independent values; nothing here keeps NodeCount at or
    /// below TotalNodeCount.
    /// </summary>
    private int m_NodeCount = 60;  //本次进行倾斜监测的无线传感器数量（int型）
    private int m_TotalNodeCount = 255;   //无线倾斜监测系统内的传感器节点总数量（int型）。
    private int m_CacheDataCount = 60;  //倾角实时监测图表曲线所缓存的历史数据的数量（int型）
    private int m_PlotXDataCount = 20;  //绘制倾角实时监测图X轴坐标，所选择connectedNodeArray[i]的该属性值 （int型）
    private int m_LanguageIndex = 0;  //当前软件系统界面的语言类型（int型）
    /// <summary>
    /// The backslashes are escaped in the C# literal, so the default path text has single
    /// separators, and it is stored verbatim without any directory check.
    /// </summary>
    private string m_SaveDataDir = "D:\\MeasureData\\Data";//系统默认保存数据的存储目录（string型）
    private string m_SaveImageDir = "D:\\MeasureData\\Image";	//系统默认保存图片的存储目录（string型）

    /// <summary>
    /// A 0/1 int flag, stored in the table as "0" or "1".
    /// </summary>
    private int m_TestModeEnabled = 0;//开启或关闭测试模式（int型）
    private int m_ReadIntervalTestMode = 5000;   //无线传感器远程通信在测试模式下的时间间隔（单位：毫秒）
    /// <summary>
    /// Kept as free text expected in HH:mm:ss form; it is loaded and saved verbatim and is not
    /// parsed in this class.
    /// </summary>
    private string m_StartReadTime = "10:29:10";//格式为：HH:mm:ss

    //FTP相关
    private string m_FtpAddress = "192.168.1.71";	//ftp目的地址
    private int m_FtpPort = 21;	//ftp连接端口
    private string m_UserName_Ftp = "FtpTest";	//ftp连接的用户名
    /// <summary>
    /// Loaded and saved through the same text rows as every other item, with no transformation in
    /// this class.
    /// </summary>
    private string m_Password_Ftp = "<ftp-password>";	//ftp连接密码
    private int m_AutoUpLoadDataEnabled = 0;	//是否开启自动上传监测数据功能
    private string m_StartUpLoadTime = "10:39:10";	//自动上传监测数据的启动时间
    /// <summary>
    /// Minutes, unlike ReadInterval, which is in seconds; the default 60 is one hour.
    /// </summary>
    private int m_UpLoadInterval = 60;	//自动上传监测数据的时间间隔（单位：分钟）int类型
    /// <summary>
    /// The two file-type flags are independent 0/1 values, so both may be 1 at once. They are
    /// stored under the keys FileType_DB and FileType_CSV, which differ from the field names.
    /// </summary>
    private int m_UpLoadFileType_DB = 1;	//上传监测数据文件类型中，选择DB文件类型；0未选中；1 选中
    private int m_UpLoadFileType_CSV = 0;	//上传监测数据文件类型中，选择CSV文件类型；0未选中；1 选中
    private string m_DB_SavePath = "DrabeZo";	//上传".db"类型文件时，ftp服务器的保存目录
    private string m_CSV_SavePath = "DrabeZo";	//上传".csv"类型文件时，ftp服务器的保存目录
    /// <summary>
    /// Kept as text and never parsed here, so it round-trips in whatever form it was set.
    /// </summary>
    private string m_LastAutoUpLoadTime = "2018-4-12 11:54:50";	//上次自动上传时间

    //历史倾角
    private float m_LaserMeasureValue_Max = 1500.0f;//最大距离值
    /// <summary>
    /// The table keys for these two are LaserMeasureValueMax and LaserMeasureValueMin, without the
    /// underscore the fields use. Nothing here requires Min to be below Max.
    /// </summary>
    private float m_LaserMeasureValue_Min = 800.0f;//最小距离值

    //自动连接
    private int m_AutoConnectEnabled = 0;//自动连接10172017

    //电池报警比较值
    private float m_BatteryWarnningValue = 12.0f;//节点电池电压阈值设置
    /// <summary>
    /// A float threshold compared with stored text like the other floats, so the default 8.0f is
    /// saved as "8".
    /// </summary>
    private float m_BatteryAlarmValueForMotor = 8.0f;//电机电池电压阈值设置

    /// <summary>
    /// CWFixValue and ACWFixValue are ints that round-trip under keys identical to their names.
    /// </summary>
    private int m_CWFixValue = 650;
    private int m_ACWFixValue = 450;

    //系统数据库操作对象
    private Database m_systemdb;

    //配置表中是否有本地存储路径的相关配置项
    private bool m_Exist_DB_SavePath = false;
    /// <summary>
    /// Each m_Exist_ flag starts false and becomes true only when LoadFromDb reads a row with the
    /// matching key, so after a load it records whether that key was present in the table.
    /// </summary>
    private bool m_Exist_CSV_SavePath = false;

    /// <summary>
    /// Set in the same way by the AutoReconnect, ReconnectCount and ReconnectDelay branches of
    /// LoadFromDb.
    /// </summary>
    private bool m_Exist_AutoReconnect = false;
    private bool m_Exist_ReconnectCount = false;
    private bool m_Exist_ReconnectDelay = false;

    //构造函数
    public Setting(Database systemdb)
    {
        // Only the reference is kept and no query runs here. LoadFromDb, SaveToDb and AddItem each
        // call GetDB again, so the field defaults stand until LoadFromDb is called.
        m_systemdb = systemdb;
    }

    //从系统数据库加载系统配置信息
    public void LoadFromDb()
    {
        string name;
        string val;

        // The command is created on the connection returned by GetDB and disposed when the using
        // block ends; the connection itself is not closed here.
        using (SQLiteCommand sqlCmd = new SQLiteCommand(m_systemdb.GetDB()))
        {
            // Clearing the flag first means values restored from the table do not count as edits.
            // The branches below assign fields directly rather than through the setters, which
            // would call SetModify.
            m_has_modify = false;

            // Every row is read in one pass with no WHERE or ORDER BY, so if a name appears twice,
            // the row the reader returns later overwrites the earlier value.
            sqlCmd.CommandText = "SELECT name,value FROM option;";
            SQLiteDataReader sqlReader = sqlCmd.ExecuteReader();

            //无配置项记录 (the reader is closed at both ends of the read)
            if (!sqlReader.Read())
            {
                sqlReader.Close();
                return;
            }

            do
            {
                // Columns are located by name through GetOrdinal on every row, so their position
                // in the table does not matter.
                name = sqlReader.GetString(sqlReader.GetOrdinal("name"));
                val = sqlReader.GetString(sqlReader.GetOrdinal("value"));

                // Names are matched with case-sensitive ordinal Equals along this if/else chain. A
                // row whose name matches no branch is skipped without error, so a row named
                // "Tittle" would not load; the key must be spelled exactly "tittle".
                if (name.Equals("tittle"))
                {
                    m_tittle = val;
                }
                else if (name.Equals("CompensatingDistance1"))
                {
                    // Convert.ToSingle parses with the current culture: with a dot decimal
                    // separator, "-176.5" gives -176.5f. Text that does not parse throws
                    // FormatException, leaving fields from rows already read assigned and the
                    // remaining fields at their previous values.
                    m_CompensatingDistance1 = Convert.ToSingle(val);
                }
                else if (name.Equals("CompensatingDistance2"))
                {
                    m_CompensatingDistance2 = Convert.ToSingle(val);
                }
                else if (name.Equals("CompensatingDistance3"))
                {
                    m_CompensatingDistance3 = Convert.ToSingle(val);
                }
                else if (name.Equals("SourceID"))
                {
                    // Convert.ToInt32 on text accepts whole numbers only, so "1" loads and "1.0"
                    // throws FormatException.
                    m_SourceID = Convert.ToInt32(val);
                }
                else if (name.Equals("SourceStrength"))
                {
                    m_SourceStrength = Convert.ToSingle(val);
                }
                else if (name.Equals("AttenuationCoefficient1"))
                {
                    m_AttenuationCoefficient1 = Convert.ToSingle(val);
                }
                else if (name.Equals("AttenuationCoefficient2"))
                {
                    m_AttenuationCoefficient2 = Convert.ToSingle(val);
                }
                else if (name.Equals("AttenuationCoefficient3"))
                {
                    m_AttenuationCoefficient3 = Convert.ToSingle(val);
                }
                else if (name.Equals("AttenuationCoefficient4"))
                {
                    m_AttenuationCoefficient4 = Convert.ToSingle(val);
                }
                else if (name.Equals("SourceSurfaceCenterDis"))
                {
                    m_SourceSurfaceCenterDis = Convert.ToSingle(val);
                }
                else if (name.Equals("FilterLocationDelay"))
                {
                    m_FilterLocationDelay = Convert.ToInt32(val);
                }
                else if (name.Equals("ComType"))
                {
                    // Any int that parses is kept; no range check is applied to the connection
                    // type.
                    m_ComType = Convert.ToInt32(val);
                }
                else if (name.Equals("DeviceIP"))
                {
                    m_DeviceIP = val;
                }
                else if (name.Equals("DevicePort"))
                {
                    m_DevicePort = Convert.ToInt32(val);
                }
                else if (name.Equals("AutoReconnect"))
                {
                    // Besides the value, this branch and the next two record that the key was
                    // present by setting the matching m_Exist_ flag.
                    m_AutoReconnect = Convert.ToInt32(val);
                    m_Exist_AutoReconnect = true;
                }
                else if (name.Equals("ReconnectCount"))
                {
                    m_ReconnectCount = Convert.ToInt32(val);
                    m_Exist_ReconnectCount = true;
                }
                else if (name.Equals("ReconnectDelay"))
                {
                    m_ReconnectDelay = Convert.ToInt32(val);
                    m_Exist_ReconnectDelay = true;
                }
                else if (name.Equals("PortNameSerialPort"))
                {
                    m_PortNameSerialPort = val;
                }
                else if (name.Equals("BaudRateSerialPort"))
                {
                    // The stored value is the baud-rate index, not the rate itself.
                    m_BaudRateSerialPort = Convert.ToInt32(val);
                }
                else if (name.Equals("AutoConnectEnabled"))
                {
                    // Where a branch sits in the chain does not matter, because each row matches
                    // at most one name.
                    m_AutoConnectEnabled = Convert.ToInt32(val);
                }
                else if (name.Equals("ReadInterval"))
                {
                    m_ReadInterval = Convert.ToInt32(val);
                }
                else if (name.Equals("NodeCount"))
                {
                    m_NodeCount = Convert.ToInt32(val);
                }
                else if (name.Equals("TotalNodeCount"))
                {
                    m_TotalNodeCount = Convert.ToInt32(val);
                }
                else if (name.Equals("CacheDataCount"))
                {
                    m_CacheDataCount = Convert.ToInt32(val);
                }
                else if (name.Equals("PlotXDataCount"))
                {
                    m_PlotXDataCount = Convert.ToInt32(val);
                }
                else if (name.Equals("LanguageIndex"))
                {
                    m_LanguageIndex = Convert.ToInt32(val);
                }
                else if (name.Equals("SaveDataDir"))
                {
                    m_SaveDataDir = val;
                }
                else if (name.Equals("SaveImageDir"))
                {
                    m_SaveImageDir = val;
                }
                else if (name.Equals("TestModeEnabled"))
                {
                    m_TestModeEnabled = Convert.ToInt32(val);
                }
                else if (name.Equals("ReadIntervalTestMode"))
                {
                    m_ReadIntervalTestMode = Convert.ToInt32(val);
                }
                else if (name.Equals("StartReadTime"))
                {
                    // Stored as read; the HH:mm:ss form is not checked here.
                    m_StartReadTime = val;
                }
                //FTP通信相关
                else if (name.Equals("FtpAddress"))
                {
                    m_FtpAddress = val;
                }
                else if (name.Equals("FtpPort"))
                {
                    m_FtpPort = Convert.ToInt32(val);
                }
                else if (name.Equals("UserName_Ftp"))
                {
                    m_UserName_Ftp = val;
                }
                else if (name.Equals("Password_Ftp"))
                {
                    m_Password_Ftp = val;
                }
                else if (name.Equals("AutoUpLoadDataEnabled"))
                {
                    m_AutoUpLoadDataEnabled = Convert.ToInt32(val);
                }
                else if (name.Equals("StartUpLoadTime"))
                {
                    m_StartUpLoadTime = val;
                }
                else if (name.Equals("UpLoadInterval"))
                {
                    m_UpLoadInterval = Convert.ToInt32(val);
                }
                else if (name.Equals("FileType_DB"))
                {
                    // The keys tested here are FileType_DB and FileType_CSV, not the field names;
                    // SaveToDb writes under the same keys, and both places must change together.
                    m_UpLoadFileType_DB = Convert.ToInt32(val);
                }
                else if (name.Equals("FileType_CSV"))
                {
                    m_UpLoadFileType_CSV = Convert.ToInt32(val);
                }
                else if (name.Equals("DB_SavePath"))
                {
                    // Setting m_Exist_DB_SavePath records that this key exists in the table.
                    m_DB_SavePath = val;
                    m_Exist_DB_SavePath = true;
                }
                else if (name.Equals("CSV_SavePath"))
                {
                    m_CSV_SavePath = val;
                    m_Exist_CSV_SavePath = true;
                }
                //FTP通信相关
                else if (name.Equals("LastAutoUpLoadTime"))
                {
                    m_LastAutoUpLoadTime = val;
                }
                //历史倾角
                else if (name.Equals("LaserMeasureValueMax"))
                {
                    // The key has no underscore even though the field does; SaveToDb uses the same
                    // key.
                    m_LaserMeasureValue_Max = Convert.ToSingle(val);
                }
                else if (name.Equals("LaserMeasureValueMin"))
                {
                    m_LaserMeasureValue_Min = Convert.ToSingle(val);
                }
                else if (name.Equals("BatteryWarnningValue"))
                {
                    m_BatteryWarnningValue = Convert.ToSingle(val);
                }
                else if (name.Equals("BatteryAlarmValueForMotor"))
                {
                    m_BatteryAlarmValueForMotor = Convert.ToSingle(val);
                }
                else if (name.Equals("CWFixValue"))
                {
                    m_CWFixValue = Convert.ToInt32(val);
                }
                else if (name.Equals("ACWFixValue"))
                {
                    m_ACWFixValue = Convert.ToInt32(val);
                }
            } while (sqlReader.Read());
            // Reached after the last row, once Read returns false.
            sqlReader.Close();
        }
    }

    //将当前系统配置信息存储到数据库
    public bool SaveToDb()
    {
        // One command object is reused for every UPDATE, and UpdateItem resets its text and
        // parameters on each call. Each ItemIsUnchanged check builds its own separate command.
        using (SQLiteCommand sqlCmd = new SQLiteCommand(m_systemdb.GetDB()))
        {
            string configItemName;
            float configValue_F;
            int configValue_I;
            
            // Each item follows the same pattern: read the stored text, compare it with the
            // current value formatted as text, and run an UPDATE only when they differ or the row
            // is missing. This costs one SELECT per item even when nothing changed, and
            // m_has_modify is not consulted.
            if (!ItemIsUnchanged("tittle", m_tittle))
            {
                UpdateItem(sqlCmd, "tittle", m_tittle);
            }

            // configItemName and configValue_F only carry copies into the check, and the
            // formatting matches the float overload of ItemIsUnchanged. With a dot decimal
            // separator, -176.5f formats as "-176.5", so a stored "-176.50" differs as text and is
            // rewritten as "-176.5".
            configItemName = "CompensatingDistance1";
            configValue_F=m_CompensatingDistance1;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "CompensatingDistance1", m_CompensatingDistance1);
            }

            configItemName = "CompensatingDistance2";
            configValue_F = m_CompensatingDistance2;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}", configValue_F)))
            {
                UpdateItem(sqlCmd, "CompensatingDistance2", m_CompensatingDistance2);
            }

            configItemName = "CompensatingDistance3";
            configValue_F = m_CompensatingDistance3;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}", configValue_F)))
            {
                UpdateItem(sqlCmd, "CompensatingDistance3", m_CompensatingDistance3);
            }

            // The int path works the same way: 1 formats as "1", which matches a stored "1" and
            // skips the update.
            configItemName = "SourceID";
            configValue_I = m_SourceID;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "SourceID", m_SourceID);
            }

            configItemName = "SourceStrength";
            configValue_F = m_SourceStrength;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "SourceStrength", m_SourceStrength);
            }

            configItemName = "AttenuationCoefficient1";
            configValue_F = m_AttenuationCoefficient1;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "AttenuationCoefficient1", m_AttenuationCoefficient1);
            }

            configItemName = "AttenuationCoefficient2";
            configValue_F = m_AttenuationCoefficient2;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "AttenuationCoefficient2", m_AttenuationCoefficient2);
            }

            configItemName = "AttenuationCoefficient3";
            configValue_F = m_AttenuationCoefficient3;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "AttenuationCoefficient3", m_AttenuationCoefficient3);
            }

            configItemName = "AttenuationCoefficient4";
            configValue_F = m_AttenuationCoefficient4;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "AttenuationCoefficient4", m_AttenuationCoefficient4);
            }

            configItemName = "SourceSurfaceCenterDis";
            configValue_F = m_SourceSurfaceCenterDis;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_F)))
            {
                UpdateItem(sqlCmd, "SourceSurfaceCenterDis", m_SourceSurfaceCenterDis);
            }

            configItemName = "FilterLocationDelay";
            configValue_I = m_FilterLocationDelay;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "FilterLocationDelay", m_FilterLocationDelay);
            }

            configItemName = "ComType";
            configValue_I = m_ComType;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "ComType", m_ComType);
            }

            // Strings are compared as they stand, with case-sensitive ordinal equality and no
            // trimming.
            if (!ItemIsUnchanged("DeviceIP", m_DeviceIP))
            {
                UpdateItem(sqlCmd, "DeviceIP", m_DeviceIP);
            }

            configItemName = "DevicePort";
            configValue_I = m_DevicePort;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "DevicePort", m_DevicePort);
            }

            configItemName = "AutoReconnect";
            configValue_I = m_AutoReconnect;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "AutoReconnect", m_AutoReconnect);
            }

            configItemName = "ReconnectCount";
            configValue_I = m_ReconnectCount;
            if (!ItemIsUnchanged(configItemName, string.Format("{0}",configValue_I)))
            {
                UpdateItem(sqlCmd, "ReconnectCount", m_ReconnectCount);
            }

            // From here on, items call the int, float or string overload of ItemIsUnchanged
            // directly instead of going through the temporaries. The resulting text is the same.
            if (!ItemIsUnchanged("ReconnectDelay", m_ReconnectDelay))
            {
                UpdateItem(sqlCmd, "ReconnectDelay", m_ReconnectDelay);
            }

            if (!ItemIsUnchanged("ReadInterval", m_ReadInterval))
            {
                UpdateItem(sqlCmd, "ReadInterval", m_ReadInterval);
            }

            if (!ItemIsUnchanged("NodeCount", m_NodeCount))
            {
                UpdateItem(sqlCmd, "NodeCount", m_NodeCount);
            }

            if (!ItemIsUnchanged("TotalNodeCount", m_TotalNodeCount))
            {
                UpdateItem(sqlCmd, "TotalNodeCount", m_TotalNodeCount);
            }

            if (!ItemIsUnchanged("CacheDataCount", m_CacheDataCount))
            {
                UpdateItem(sqlCmd, "CacheDataCount", m_CacheDataCount);
            }

            if (!ItemIsUnchanged("PlotXDataCount", m_PlotXDataCount))
            {
                UpdateItem(sqlCmd, "PlotXDataCount", m_PlotXDataCount);
            }

            if (!ItemIsUnchanged("LanguageIndex", m_LanguageIndex))
            {
                UpdateItem(sqlCmd, "LanguageIndex", m_LanguageIndex);
            }

            if (!ItemIsUnchanged("SaveDataDir", m_SaveDataDir))
            {
                UpdateItem(sqlCmd, "SaveDataDir", m_SaveDataDir);
            }

            if (!ItemIsUnchanged("SaveImageDir", m_SaveImageDir))
            {
                UpdateItem(sqlCmd, "SaveImageDir", m_SaveImageDir);
            }

            if (!ItemIsUnchanged("TestModeEnabled", m_TestModeEnabled))
            {
                UpdateItem(sqlCmd, "TestModeEnabled", m_TestModeEnabled);
            }

            if (!ItemIsUnchanged("ReadIntervalTestMode", m_ReadIntervalTestMode))
            {
                UpdateItem(sqlCmd, "ReadIntervalTestMode", m_ReadIntervalTestMode);
            }

            if (!ItemIsUnchanged("StartReadTime", m_StartReadTime))
            {
                UpdateItem(sqlCmd, "StartReadTime", m_StartReadTime);
            }

            if (!ItemIsUnchanged("PortNameSerialPort", m_PortNameSerialPort))
            {
                UpdateItem(sqlCmd, "PortNameSerialPort", m_PortNameSerialPort);
            }

            if (!ItemIsUnchanged("BaudRateSerialPort", m_BaudRateSerialPort))
            {
                UpdateItem(sqlCmd, "BaudRateSerialPort", m_BaudRateSerialPort);
            }

            if (!ItemIsUnchanged("FtpAddress", m_FtpAddress))
            {
                UpdateItem(sqlCmd, "FtpAddress", m_FtpAddress);
            }

            if (!ItemIsUnchanged("FtpPort", m_FtpPort))
            {
                UpdateItem(sqlCmd, "FtpPort", m_FtpPort);
            }
            if (!ItemIsUnchanged("UserName_Ftp", m_UserName_Ftp))
            {
                UpdateItem(sqlCmd, "UserName_Ftp", m_UserName_Ftp);
            }

            if (!ItemIsUnchanged("Password_Ftp", m_Password_Ftp))
            {
                UpdateItem(sqlCmd, "Password_Ftp", m_Password_Ftp);
            }

            if (!ItemIsUnchanged("AutoUpLoadDataEnabled", m_AutoUpLoadDataEnabled))
            {
                UpdateItem(sqlCmd, "AutoUpLoadDataEnabled", m_AutoUpLoadDataEnabled);
            }

            if (!ItemIsUnchanged("StartUpLoadTime", m_StartUpLoadTime))
            {
                UpdateItem(sqlCmd, "StartUpLoadTime", m_StartUpLoadTime);
            }

            if (!ItemIsUnchanged("UpLoadInterval", m_UpLoadInterval))
            {
                UpdateItem(sqlCmd, "UpLoadInterval", m_UpLoadInterval);
            }

            //2017-04-28添加上传文件时选择文件类型功能2017/04/28
            if (!ItemIsUnchanged("FileType_DB", m_UpLoadFileType_DB))
            {
                // Saved under FileType_DB, the same key LoadFromDb reads, not under the field
                // name.
                UpdateItem(sqlCmd, "FileType_DB", m_UpLoadFileType_DB);
            }

            if (!ItemIsUnchanged("FileType_CSV", m_UpLoadFileType_CSV))
            {
                UpdateItem(sqlCmd, "FileType_CSV", m_UpLoadFileType_CSV);
            }

            if (!ItemIsUnchanged("DB_SavePath", m_DB_SavePath))
            {
                UpdateItem(sqlCmd, "DB_SavePath", m_DB_SavePath);
            }

            if (!ItemIsUnchanged("CSV_SavePath", m_CSV_SavePath))
            {
                UpdateItem(sqlCmd, "CSV_SavePath", m_CSV_SavePath);
            }

            if (!ItemIsUnchanged("LastAutoUpLoadTime", m_LastAutoUpLoadTime))
            {
                UpdateItem(sqlCmd, "LastAutoUpLoadTime", m_LastAutoUpLoadTime);
            }

            // The float overload formats 1500.0f as "1500", so a stored "1500.0" counts as changed
            // and is overwritten with "1500".
            if (!ItemIsUnchanged("LaserMeasureValueMax", m_LaserMeasureValue_Max))
            {
                UpdateItem(sqlCmd, "LaserMeasureValueMax", m_LaserMeasureValue_Max);
            }

            if (!ItemIsUnchanged("LaserMeasureValueMin", m_LaserMeasureValue_Min))
            {
                UpdateItem(sqlCmd, "LaserMeasureValueMin", m_LaserMeasureValue_Min);
            }

            if (!ItemIsUnchanged("AutoConnectEnabled", m_AutoConnectEnabled))
            {
                UpdateItem(sqlCmd, "AutoConnectEnabled", m_AutoConnectEnabled);
            }

            if (!ItemIsUnchanged("BatteryWarnningValue", m_BatteryWarnningValue))
            {
                UpdateItem(sqlCmd, "BatteryWarnningValue", m_BatteryWarnningValue);
            }

            if (!ItemIsUnchanged("BatteryAlarmValueForMotor", m_BatteryAlarmValueForMotor))
            {
                UpdateItem(sqlCmd, "BatteryAlarmValueForMotor", m_BatteryAlarmValueForMotor);
            }

            if (!ItemIsUnchanged("CWFixValue", m_CWFixValue))
            {
                UpdateItem(sqlCmd, "CWFixValue", m_CWFixValue);
            }

            if (!ItemIsUnchanged("ACWFixValue", m_ACWFixValue))
            {
                UpdateItem(sqlCmd, "ACWFixValue", m_ACWFixValue);
            }
        }

        // The flag is cleared only after every check and update has run. If a query throws, the
        // exception propagates and the flag stays set. true is the only value this method returns.
        m_has_modify = false;
        return true;
    }



    /// <summary>
    /// Like every setter in this class, SetModify is called before the assignment without comparing
    /// values, so setting a field to its current value still marks the settings as modified.
    /// </summary>
    public void SetTittle(string value)
    {
        SetModify();
        m_tittle = value;
    }

    /// <summary>
    /// Getters return the in-memory field without reading the table, so they reflect edits that
    /// have not been saved yet.
    /// </summary>
    public string GetTittle()
    {
        return m_tittle;
    }


    /// <summary>
    /// The value is not range-checked; any float is accepted and later saved as text.
    /// </summary>
    public void SetCompensatingDistance1(float value)
    {
        SetModify();
        m_CompensatingDistance1 = value;
    }

    public float GetCompensatingDistance1()
    {
        return m_CompensatingDistance1;
    }

    public void SetCompensatingDistance2(float value)
    {
        SetModify();
        m_CompensatingDistance2 = value;
    }

    public float GetCompensatingDistance2()
    {
        return m_CompensatingDistance2;
    }

    public void SetCompensatingDistance3(float value)
    {
        SetModify();
        m_CompensatingDistance3 = value;
    }

    public float GetCompensatingDistance3()
    {
        return m_CompensatingDistance3;
    }

    //2017/04/21
    public void SetSourceID(int value)
    {
        SetModify();
        m_SourceID = value;
    }
    //2017/04/21
    public int GetSourceID()
    {
        return m_SourceID;
    }

    //2017/04/21
    public void SetSourceStrength(float value)
    {
        SetModify();
        m_SourceStrength = value;
    }
    //2017/04/21
    public float GetSourceStrength()
    {
        return m_SourceStrength;
    }

    //2017/04/21
    public void SetAttenuationCoefficient1(float value)
    {
        SetModify();
        m_AttenuationCoefficient1 = value;
    }

    //2017/04/21
    public float GetAttenuationCoefficient1()
    {
        return m_AttenuationCoefficient1;
    }

    //2017/04/21
    public void SetAttenuationCoefficient2(float value)
    {
        SetModify();
        m_AttenuationCoefficient2 = value;
    }

    //2017/04/21
    public float GetAttenuationCoefficient2()
    {
        return m_AttenuationCoefficient2;
    }

    //2017/04/21
    public void SetAttenuationCoefficient3(float value)
    {
        SetModify();
        m_AttenuationCoefficient3 = value;
    }

    //2017/04/21
    public float GetAttenuationCoefficient3()
    {
        return m_AttenuationCoefficient3;
    }

    //2017/04/21
    public void SetAttenuationCoefficient4(float value)
    {
        SetModify();
        m_AttenuationCoefficient4 = value;
    }

    //2017/04/21
    public float GetAttenuationCoefficient4()
    {
        return m_AttenuationCoefficient4;
    }

    //2017/04/21
    public void SetSourceSurfaceCenterDis(float value)
    {
        SetModify();
        m_SourceSurfaceCenterDis = value;
    }

    //2017/04/21
    public float GetSourceSurfaceCenterDis()
    {
        return m_SourceSurfaceCenterDis;
    }

    //2017/04/21
    public void SetFilterLocationDelay(int value)
    {
        SetModify();
        m_FilterLocationDelay = value;
    }

    //2017/04/21
    public int GetFilterLocationDelay()
    {
        return m_FilterLocationDelay;
    }

    /// <summary>
    /// No check is made that the value is 0 or 1.
    /// </summary>
    public void SetComType(int value)
    {
        SetModify();
        m_ComType = value;
    }

    public int GetComType()
    {
        return m_ComType;
    }

    public void SetDeviceIP(string value)
    {
        SetModify();
        m_DeviceIP = value;
    }

    public string GetDeviceIP()
    {
        return m_DeviceIP;
    }

    /// <summary>
    /// Any int is accepted; the port is not checked against a valid range.
    /// </summary>
    public void SetDevicePort(int value)
    {
        SetModify();
        m_DevicePort = value;
    }

    public int GetDevicePort()
    {
        return m_DevicePort;
    }

    public void SetAutoReconnect(int value)
    {
        SetModify();
        m_AutoReconnect = value;
    }

    public int GetAutoReconnect()
    {
        return m_AutoReconnect;
    }

    public void SetReconnectCount(int value)
    {
        SetModify();
        m_ReconnectCount = value;
    }

    public int GetReconnectCount()
    {
        return m_ReconnectCount;
    }

    public void SetReconnectDelay(int value)
    {
        SetModify();
        m_ReconnectDelay = value;
    }

    public int GetReconnectDelay()
    {
        return m_ReconnectDelay;
    }

    public void SetReadInterval(int value)
    {
        SetModify();
        m_ReadInterval = value;
    }

    public int GetReadInterval()
    {
        return m_ReadInterval;
    }

    public void SetNodeCount(int value)
    {
        SetModify();
        m_NodeCount = value;
    }

    public int GetNodeCount()
    {
        return m_NodeCount;
    }

    public void SetTotalNodeCount(int value)
    {
        SetModify();
        m_TotalNodeCount = value;
    }

    public int GetTotalNodeCount()
    {
        return m_TotalNodeCount;
    }

    public void SetCacheDataCount(int value)
    {
        SetModify();
        m_CacheDataCount = value;
    }

    public int GetCacheDataCount()
    {
        return m_CacheDataCount;
    }

    public void SetPlotXDataCount(int value)
    {
        SetModify();
        m_PlotXDataCount = value;
    }

    public int GetPlotXDataCount()
    {
        return m_PlotXDataCount;
    }

    /// <summary>
    /// The index is stored without a range check.
    /// </summary>
    public void SetLanguageIndex(int value)
    {
        SetModify();
        m_LanguageIndex = value;
    }

    public int GetLanguageIndex()
    {
        return m_LanguageIndex;
    }

    /// <summary>
    /// The path is stored verbatim; no directory is created or checked here.
    /// </summary>
    public void SetSaveDataDir(string value)
    {
        SetModify();
        m_SaveDataDir = value;
    }

    public string GetSaveDataDir()
    {
        return m_SaveDataDir;
    }

    public void SetSaveImageDir(string value)
    {
        SetModify();
        m_SaveImageDir = value;
    }

    public string GetSaveImageDir()
    {
        return m_SaveImageDir;
    }

    //测试模式开启状态 0未开启 1开启
    public void SetTestModeEnabled(int value)
    {
        // Expects 0 or 1 according to the comment above, but any int is accepted.
        SetModify();
        m_TestModeEnabled = value;
    }
    //测试模式开启状态 0未开启 1开启
    public int GetTestModeEnabled()
    {
        return m_TestModeEnabled;
    }
    //测试模式下的读取间隔
    public void SetReadIntervalTestMode(int value)
    {
        SetModify();
        m_ReadIntervalTestMode = value;
    }
    //测试模式下的读取间隔
    public int GetReadIntervalTestMode()
    {
        return m_ReadIntervalTestMode;
    }
    //自动读取、自动连接功能开启时第一次读取的开始时间，格式为：HH:mm:ss
    public void SetStartReadTime(string value)
    {
        // The HH:mm:ss form is not validated when the value is set.
        SetModify();
        m_StartReadTime = value;
    }
    //自动读取、自动连接功能开启时第一次读取的开始时间，格式为：HH:mm:ss
    public string GetStartReadTime()
    {
        return m_StartReadTime;
    }

    //设置串口号
    public void SetPortNameSerialPort(string value)
    {
        SetModify();
        m_PortNameSerialPort = value;
    }
    //取得串口号
    public string GetPortNameSerialPort()
    {
        return m_PortNameSerialPort;
    }

    //设置串口波特率下标 0 BaudRate9600 1 BaudRate19200 2 BaudRate38400 3 BaudRate57600 4 BaudRate115200 
    public void SetBaudRateSerialPort(int value)
    {
        // Takes the index 0 to 4 from the comment above, not the rate; other values are accepted
        // unchecked.
        SetModify();
        m_BaudRateSerialPort = value;
    }
    //获取串口波特率下标 0 BaudRate9600 1 BaudRate19200 2 BaudRate38400 3 BaudRate57600 4 BaudRate115200 
    public int GetBaudRateSerialPort()
    {
        return m_BaudRateSerialPort;
    }

    public void SetLaserMeasureValueMax(float value)
    {
        SetModify();
        m_LaserMeasureValue_Max = value;
    }

    public float GetLaserMeasureValueMax()
    {
        return m_LaserMeasureValue_Max;
    }

    public void SetLaserMeasureValueMin(float value)
    {
        SetModify();
        m_LaserMeasureValue_Min = value;
    }

    public float GetLaserMeasureValueMin()
    {
        return m_LaserMeasureValue_Min;
    }

    //自动连接10172017
    public void SetAutoConnectEnabled(int value)
    {
        // A 0/1 int flag, saved as "0" or "1".
        SetModify();
        m_AutoConnectEnabled = value;
    }


    //自动连接10172017
    public int GetAutoConnectEnabled()
    {
        return m_AutoConnectEnabled;
    }

    //电压阈值
    public void SetBatteryWarnningValue(float value)
    {
        SetModify();
        m_BatteryWarnningValue = value;
    }

    //电压阈值
    public float GetBatteryWarnningValue()
    {
        return m_BatteryWarnningValue;
    }

    //电压阈值
    public void SetBatteryAlarmValueForMotor(float value)
    {
        SetModify();
        m_BatteryAlarmValueForMotor = value;
    }

    //电压阈值
    public float GetBatteryAlarmValueForMotor()
    {
        return m_BatteryAlarmValueForMotor;
    }

    public void SetCWFixValue(int value)
    {
        SetModify();
        m_CWFixValue = value;
    }

    public int GetCWFixValue()
    {
        return m_CWFixValue;
    }

    public void SetACWFixValue(int value)
    {
        SetModify();
        m_ACWFixValue = value;
    }

    public int GetACWFixValue()
    {
        return m_ACWFixValue;
    }

    ///////////////////////
    ///FTP通信相关
    //设置ftp连接地址
    public void SetFtpAddress(string value)
    {
        SetModify();
        m_FtpAddress = value;
    }
    //获取ftp连接地址
    public string GetFtpAddress()
    {
        return m_FtpAddress;
    }

    //设置ftp连接端口
    public void SetFtpPort(int value)
    {
        SetModify();
        m_FtpPort = value;
    }
    //获取ftp连接端口
    public int GetFtpPort()
    {
        return m_FtpPort;
    }

    //设置ftp连接用户名
    public void SetUserName_Ftp(string value)
    {
        SetModify();
        m_UserName_Ftp = value;
    }
    //获取ftp连接用户名
    public string GetUserName_Ftp()
    {
        return m_UserName_Ftp;
    }

    //设置ftp连接密码
    public void SetPassword_Ftp(string value)
    {
        SetModify();
        // Held as plain text like every other value and saved unchanged by SaveToDb.
        m_Password_Ftp = value;
    }
    //获取ftp连接密码
    public string GetPassword_Ftp()
    {
        return m_Password_Ftp;
    }

    //设置自动上传数据开启状态
    public void SetAutoUpLoadDataEnabled(int value)
    {
        SetModify();
        m_AutoUpLoadDataEnabled = value;
    }

    //获取自动上传数据开启状态
    public int GetAutoUpLoadDataEnabled()
    {
        return m_AutoUpLoadDataEnabled;
    }

    //设置自动上传开始时间
    public void SetStartUpLoadTime(string value)
    {
        SetModify();
        m_StartUpLoadTime = value;
    }

    //获取自动上传开始时间
    public string GetStartUpLoadTime()
    {
        return m_StartUpLoadTime;
    }

    //设置自动上传时间间隔
    public void SetUpLoadInterval(int value)
    {
        SetModify();
        m_UpLoadInterval = value;
    }
    //获取自动上传时间间隔
    public int GetUpLoadInterval()
    {
        return m_UpLoadInterval;
    }

    //设置上传数据时保存.DB类型文件
    public void SetUpLoadFileType_DB(int value)
    {
        SetModify();
        // Saved under the key FileType_DB.
        m_UpLoadFileType_DB = value;
    }
    //获取上传数据时保存.DB类型文件
    public int GetUpLoadFileType_DB()
    {
        return m_UpLoadFileType_DB;
    }

    //设置上传数据时保存.CSV类型文件
    public void SetUpLoadFileType_CSV(int value)
    {
        SetModify();
        m_UpLoadFileType_CSV = value;
    }
    //获取上传数据时保存.CSV类型文件
    public int GetUpLoadFileType_CSV()
    {
        return m_UpLoadFileType_CSV;
    }

    //设置.DB文件保存目录
    public void SetDB_SavePath(string value)
    {
        SetModify();
        m_DB_SavePath = value;
    }
    //获取.DB文件保存目录
    public string GetDB_SavePath()
    {
        return m_DB_SavePath;
    }

    //设置.CSV文件保存目录
    public void SetCSV_SavePath(string value)
    {
        SetModify();
        m_CSV_SavePath = value;
    }
    //获取.CSV文件保存目录
    public string GetCSV_SavePath()
    {
        return m_CSV_SavePath;
    }

    //设置上次自动上传时间
    public void SetLastAutoUpLoadTime(string value)
    {
        SetModify();
        // Any string is accepted; it is not parsed as a date here.
        m_LastAutoUpLoadTime = value;
    }
    //获取上次自动上传时间
    public string GetLastAutoUpLoadTime()
    {
        return m_LastAutoUpLoadTime;
    }
    ///////////////////////////

    //有配置项改变
    public bool HasModify()
    {
        // Reports edits made through the setters or SetModify since the last LoadFromDb or
        // SaveToDb; it does not compare against the table.
        return m_has_modify;
    }
    /// <summary>
    /// Public, so callers can mark a change made outside the setters. The guard only skips
    /// rewriting a flag that is already true, so repeated calls have the same effect as one. Only
    /// LoadFromDb and SaveToDb reset it to false.
    /// </summary>
    public void SetModify()
    {
        if (!m_has_modify)
        {
            m_has_modify = true;
        }
    }


    //添加新的配置项

    //向数据库中添加新的配置项
    public int AddItem(string ItemName, string ItemValue)
    {
        // Inserts a new row without checking whether the name already exists, so whether a
        // duplicate is rejected depends on the table's constraints. Because SaveToDb only updates
        // existing rows, a new setting must be added here once before its changes can be
        // persisted.
        using (SQLiteCommand sqlCmd = new SQLiteCommand(m_systemdb.GetDB()))
        {
            string sqlCmdStr;
            // The SQL text is built by concatenation, but name and value are bound as parameters;
            // only the note column is filled from a literal inside the text.
            sqlCmdStr = "INSERT INTO option(name,value,note) VALUES(";
            sqlCmdStr += "@name,";
            sqlCmdStr += "@value,";
            sqlCmdStr += string.Format("'{0}'", "");//NOTE中的项目相同就不加了
            sqlCmdStr += ");";

            sqlCmd.CommandText = sqlCmdStr;
            sqlCmd.Parameters.AddWithValue("@name", ItemName);
            sqlCmd.Parameters.AddWithValue("@value", ItemValue);
            sqlCmd.ExecuteNonQuery();
            // LastInsertRowId belongs to the connection, so it reflects this insert only if no
            // other insert runs on the same connection in between. The cast narrows the long row
            // id to int.
            return (int)(m_systemdb.GetDB().LastInsertRowId);
        }
    }
    //整型
    public int AddItem(string ItemName, int ItemValue)
    {
        // Ints are stored in the same string.Format text form that ItemIsUnchanged and UpdateItem
        // use. For example, 60 is stored as "60".
        return AddItem(ItemName, string.Format("{0}", ItemValue));
    }

    //判断数据库中的配置项是否与该值相同
    private bool ItemIsUnchanged(string name, float newValue)
    {
        // Formats with the current culture, so 0.5f becomes "0.5" where the decimal separator is a
        // dot. The comparison is on exact text, not numeric value.
        return ItemIsUnchanged(name, string.Format("{0}",newValue));
    }

    //判断数据库中的配置项是否与该值相同
    private bool ItemIsUnchanged(string itemName, int configValue)
    {
        // An int formats without separators or padding, e.g. 502 becomes "502".
        return ItemIsUnchanged(itemName, string.Format("{0}",configValue));
    }

    //判断数据库中的配置项是否与该值相同
    private bool ItemIsUnchanged(string itemName, string configValue)
    {
        // Looks up the row by name and compares its text with configValue using case-sensitive
        // ordinal Equals. A missing row returns false, which makes SaveToDb run an UPDATE that
        // matches no row.
        using (SQLiteCommand sqlCmd = new SQLiteCommand(m_systemdb.GetDB()))
        {
            sqlCmd.CommandText = "SELECT value from option where name=@name;";
            sqlCmd.Parameters.AddWithValue("@name", itemName);

            using (SQLiteDataReader sqlReader = sqlCmd.ExecuteReader())
            {
                // If several rows share the name, only the first one returned is compared.
                if (!sqlReader.Read())
                {
                    return false;
                }
                else
                {
                    if (!(sqlReader.GetString(0)).Equals(configValue))
                        return false;
                }
            }
        }

        // Reached only when a row was found and its text matched exactly.
        return true;
    }

    //更新数据库中的配置项
    private void UpdateItem(SQLiteCommand sqlCmd, string itemName, object configValue)
    {
        // Clearing the parameters is needed because the command is reused across calls; without
        // it, AddWithValue would add a second @value and @name on each update.
        sqlCmd.CommandText = "update option set value = @value where name=@name;";
        sqlCmd.Parameters.Clear();
        // The value is stored as text via string.Format, matching how ItemIsUnchanged builds the
        // string it compares. A float saved here reads back through Convert.ToSingle under the
        // same culture.
        sqlCmd.Parameters.AddWithValue("@value", string.Format("{0}", configValue));
        sqlCmd.Parameters.AddWithValue("@name", itemName);
        // The affected-row count is discarded, so an update for a name absent from the table
        // changes nothing and raises no error.
        sqlCmd.ExecuteNonQuery();
    }

    //资源回收
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        // Dispose(true) has an empty body, so disposing releases nothing. The Database passed to
        // the constructor is not disposed here and stays with whoever created it.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

}
