/*
 * Wraps one SQLite connection and the file path behind it, and builds a new database file whose
 * tables and seed rows depend on the DataSource kind fixed at construction. Open either creates
 * the file through CreateDB or replaces the connection with one on the existing file; both paths
 * leave the connection open and record the path. Clear deletes the file at that path and rebuilds
 * it, and AsSave copies the file elsewhere before calling Clear, so the working file is reset
 * after each save. The class owns the connection and disposes it in Dispose, while GetDB hands out
 * that same object, which an Open on an existing file replaces.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;

public class Database : IDisposable
{
  //------------------------------------------------------------------
  //	变量
  //------------------------------------------------------------------
  private SQLiteConnection	m_db;
  /// <summary>
  /// Path of the file last opened by Open. It stays empty until an Open succeeds, and it names the
  /// file that Clear deletes and recreates and that AsSave copies.
  /// </summary>
  private String            m_fullpath;
  /// <summary>
  /// Set once in the constructor and read only by CreateDB, where it picks which tables and seed
  /// rows a new file receives; any value without its own case falls to the default branch.
  /// </summary>
  private DataSource        m_source;
  //------------------------------------------------------------------
  //	构造
  //------------------------------------------------------------------
  public Database(DataSource source)
  {
    // The connection is created with no connection string and is not opened, so the object from
    // GetDB cannot run statements until Open or CreateDB has set a path and opened it.
    m_source = source;
    m_fullpath = "";
    m_db = new SQLiteConnection();
  }
  /// <summary>
  /// Frees the connection this object owns; it runs from Dispose(true) only, so a call with
  /// disposing false leaves the connection alone.
  /// </summary>
  private void ReleaseConnection()
  {
    if (this.m_db != null)
    {
      // Dispose also closes the connection if it is open. Connections that earlier calls to Open
      // replaced were released there.
      this.m_db.Dispose();
    }
  }
  /// <summary>
  /// Returns the connection object itself, so statements a caller runs on it share the open or
  /// closed state that Open, Close, Clear and AsSave change.
  /// </summary>
  public SQLiteConnection GetDB()
  {
    return m_db;
  }
  /// <summary>
  /// Resets the working file: the connection is closed so the file can be deleted, then CreateDB
  /// writes fresh tables and seed rows for m_source at the same path and leaves the connection
  /// open. m_fullpath is not changed.
  /// </summary>
  public void Clear()
  {
    // Closing only when open lets Clear follow Close; CreateDB needs a closed connection anyway,
    // because it reassigns the connection string.
    if (m_db.State == ConnectionState.Open)
    {
      m_db.Close();
    }

    // Deleting first is required because CreateDB runs CREATE TABLE without IF NOT EXISTS, which
    // throws on a file that already holds those tables.
    if (File.Exists(m_fullpath))
    {
      File.Delete(m_fullpath);
    }

    // The rebuilt file is opened on the same connection object, so a reference taken earlier from
    // GetDB still points at the live connection after Clear.
    this.CreateDB(m_fullpath);
  }
  /// <summary>
  /// Opens the database at a full path, building it first if the file does not exist; on either
  /// branch the connection is open when the method returns. m_fullpath is recorded last, so if
  /// opening or creating throws, it still names the earlier file.
  /// </summary>
  public void Open(String fullpath)
  {
    // A connection left open by an earlier Open is closed first, since CreateDB can only set the
    // path of a closed one.
    m_db.Close();
    // A missing file is created by SQLite when the connection opens, and CreateDB fills it with
    // the tables for m_source; this branch keeps the same connection object.
    if (!File.Exists(fullpath))
    {
      this.CreateDB(fullpath);
    }
    else
    {
      // A new connection object replaces the earlier one, which is disposed here. Any caller
      // still holding an object from GetDB keeps the old, disposed one.
      m_db.Dispose();
      // No check of the schema is made on this branch: an existing file is opened as it is,
      // whatever tables it holds.
      m_db = new SQLiteConnection("Data Source =" + fullpath);
      m_db.Open();
    }

    //设置变量
    this.m_fullpath = fullpath;
  }
  /// <summary>
  /// Joins a directory and a file name with a backslash and opens the result. An empty path means
  /// the process's current directory: with current directory C:\work, path "" and fullname "a.db"
  /// give C:\work\a.db, while path "data" gives data\a.db. A null path throws at the Length check.
  /// </summary>
  public void Open(String path, String fullname)
  {
    String fullpath;
    if (path.Length == 0)
    {
      fullpath = Directory.GetCurrentDirectory();
    }
    else
    {
      fullpath = path;
    }

    // The separator here is a backslash, whereas AsSave joins with a forward slash; the Windows
    // file APIs accept both.
    fullpath = fullpath + ("\\" + fullname);
    this.Open(fullpath);
  }
  /// <summary>
  /// Opens the connection on fullpath, which SQLite creates if it is absent, and runs the CREATE
  /// TABLE and INSERT statements for m_source one ExecuteNonQuery at a time. The connection must be
  /// closed on entry, since its connection string is reassigned, and the file must not already hold
  /// these tables. The connection is left open for the caller; only the command is disposed.
  /// </summary>
  public void CreateDB(String fullpath)
  {
    SQLiteCommand command = null;
    //创建数据库操作
    String buffer;

    m_db.ConnectionString = "Data Source =" + fullpath;
    m_db.Open();
    // The using block disposes the command even if a statement throws. With no transaction around
    // the statements, each one commits on its own, so rows inserted before a failure stay in the
    // file.
    using (command = new SQLiteCommand(m_db))
    {
      // Each case creates a different set of tables, so a file holds only the tables of the single
      // kind it was created for.
      switch (m_source)
      {
        // id is INTEGER PRIMARY KEY, which SQLite treats as the rowid, so inserts that leave id
        // out are numbered automatically. The other columns hold the values of one record, each
        // reading paired with a threshold and a flag.
        case DataSource.RealData:
          buffer = "CREATE TABLE realdata (" +
                   "id INTEGER PRIMARY KEY," +
                   "plate TEXT," +
                   "entertime DATETIME," +
                   "leavetime DATETIME," +
                   "speed TEXT," +
                   "speedflag NUMERIC," +

                   "sensorid NUMERIC," +

                   "y1 REAL," +
                   "y1threshold REAL," +
                   "y1flag NUMERIC," +

                   "y2 REAL," +
                   "y2threshold REAL," +
                   "y2flag NUMERIC," +
                   "back_y1 REAL," +
                   "back_y2 REAL," +

                   "n1 REAL," +
                   "n1threshold REAL," +
                   "n1flag NUMERIC," +

                   //整体报警
                   "alarmclass NUMERIC," +
                   //解锁标记
                   "unlock NUMERIC," +
                   //操作人
                   "user TEXT," +
                   //西格码
                   "sigma NUMERIC," +

                   //路径
                   "imagefullpath TEXT," +
                   "note TEXT," +
                   "remark TEXT);";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        // The RTC time is stored both whole and split into year-to-second columns, next to an
        // error flag, so either form can be queried without parsing.
        case DataSource.MR040RealData:
          buffer = "CREATE TABLE RealData (" +
                   "ID INTEGER PRIMARY KEY," +
                   "RecordTime DATETIME," +

                   "RTCTime DATETIME," +
                   "RTCTimeErrorFlag NUMERIC," +
                   "RTCTimeYear NUMERIC," +
                   "RTCTimeMonth NUMERIC," +
                   "RTCTimeDay NUMERIC," +
                   "RTCTimeHour NUMERIC," +
                   "RTCTimeMinute NUMERIC," +
                   "RTCTimeSecond NUMERIC," +

                   "GateWayID NUMERIC," +
                   "DetectorID NUMERIC," +
                   "DetectorType NUMERIC," +
                   "AngleX REAL," +
                   "AngleY REAL," +
                   "Temperature REAL," +
                   "BatteryVoltage REAL," +
                   "VoltageFlag NUMERIC," +
                   "AbsolutelyAngle NUMERIC," +
                   "DeviceAdress NUMERIC," +
                   "WorkMode NUMERIC," +
                   "SampleInterval NUMERIC," +
                   "SleepTimeOut NUMERIC," +

                   //路径
                   "Imagefullpath TEXT," +
                   "Note TEXT," +
                   "Remark TEXT);";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        // Key-value layout: each setting is one row holding its name and its value as text, so a
        // new setting needs only another INSERT, not a schema change.
        case DataSource.ReportSetting:
          command.CommandText = "CREATE TABLE reportsetting (name TEXT, value TEXT,note TEXT);";
          command.ExecuteNonQuery();

          //*******打印成绩单***************
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'TemplatePath'" + ",'C:\\DevUser\\源程序\\00-加密\\00 - 车辆 - V1.7.50826 - 加密 - 加3色灯\\vcDH08CP\\','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'TemplateName'" + ",'ReportTemplet.grf','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'ReportTittle'" + ",'示例企业','');";
          command.ExecuteNonQuery();

          // The Check rows from here on are seeded '1'.
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckSpeedAlarm'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckGammaAlarm'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckNeutronAlarm'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckVehiclePlate'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckEnterTime'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckLeaveTime'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckVehicleSpeed'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckSensorID'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckAlarmCondition'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckAlarmClass'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckAlarmMessage'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY1'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY1Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY2'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY2Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY3'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY3Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY4'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckY4Threshold'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ1'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ1Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ2'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ2Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ3'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ3Threshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ4'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckZ4Threshold'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckGammaCPS'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckBackgroundCPS'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckGammaThreshold'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckNeutronCPS'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckNeutronThreshold'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckIsAlarm'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckUnLock'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckUser'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckPicturePath'" + ",'1','');";
          command.ExecuteNonQuery();

          // These last four are seeded '0', unlike the Check rows above them.
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckNuclideName'" + ",'0','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckNuclideType'" + ",'0','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO reportsetting VALUES(" + "'CheckFinalConfidence'" + ",'0','');";
          command.ExecuteNonQuery();
          buffer = "INSERT INTO reportsetting VALUES(" + "'CheckConfirmStatus'" + ",'0','');";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        case DataSource.NuclideRecord:
          // Queries must use the column names exactly as spelled here; only id is filled
          // automatically.
          buffer = "CREATE TABLE nucliderecorddata (" +
                   "id INTEGER PRIMARY KEY," +
                   "entertime DATETIME," +

                   //识别的核素名字
                   "nucidename TEXT," +
                   //核素类别
                   "nuclidetype TEXT," +
                   //置信度
                   "finalconfidece REAL," +
                   //解锁状态
                   "confirmstatus NUMERIC);";

          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        // Same name/value/note layout as the settings table, under the table name SourceData.
        case DataSource.EfficienceCalibrationPcs:
          //*******	SourceData表格	    ***************
          command.CommandText = "CREATE TABLE SourceData (name TEXT, value TEXT,note TEXT);";
          command.ExecuteNonQuery();

          //源ID
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceID'" + ",'1','');";
          command.ExecuteNonQuery();
          //放射性核素名称
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceNuclideName'" + ",'Cs-137','');";
          command.ExecuteNonQuery();
          //校准日期
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceCalibrationDate'" + ",'2015-9-28','');";
          command.ExecuteNonQuery();
          //源强度
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceActivity'" + ",'20000.000000','');";
          command.ExecuteNonQuery();
          //计数总数 为10(段)
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceDataCount'" + ",'10','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData1'" + ",'0.500000;20000.000000;5000.000000;1000.000000;100.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData2'" + ",'1.000000;19900.000000;4990.000000;990.000000;90.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData3'" + ",'1.500000;19800.000000;4980.000000;980.000000;80.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData4'" + ",'2.000000;19700.000000;4970.000000;970.000000;70.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData5'" + ",'2.500000;19600.000000;4960.000000;960.000000;60.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData6'" + ",'3.000000;19500.000000;4950.000000;950.000000;50.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData7'" + ",'3.500000;19400.000000;4940.000000;940.000000;40.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData8'" + ",'4.000000;19300.000000;4930.000000;930.000000;30.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO SourceData VALUES(" + "'SourceData9'" + ",'4.500000;19200.000000;4920.000000;920.000000;20.000000','');";
          command.ExecuteNonQuery();
          buffer = "INSERT INTO SourceData VALUES(" + "'SourceData10'" + ",'5.000000;19100.000000;4910.000000;910.000000;10.000000','');";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        // Same layout under the table name NuclideData.
        case DataSource.EfficienceCalibrationNucl:
          //*******	NuclideData表格    ***************
          command.CommandText = "CREATE TABLE NuclideData (name TEXT, value TEXT,note TEXT);";
          command.ExecuteNonQuery();

          //源ID
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceID','1','');";
          command.ExecuteNonQuery();
          //放射性核素名称
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceNuclideName','Cs-137','');";
          command.ExecuteNonQuery();
          //半衰期
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceHalfLife','30.17','');";
          command.ExecuteNonQuery();
          //源强度
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceActivity','200','');";
          command.ExecuteNonQuery();
          //活度参考日期
          command.CommandText = "INSERT INTO NuclideData VALUES('ActRefDate','2009-10-13','');";
          command.ExecuteNonQuery();
          //空气比释动能率参考日期
          command.CommandText = "INSERT INTO NuclideData VALUES('KermRefDate','2016-01-19','');";
          command.ExecuteNonQuery();
          //计数总数 为5(段)
          command.CommandText = "INSERT INTO NuclideData VALUES('KermRowCount','5','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO NuclideData VALUES('SourceData1','1.00;1000.00;333.33;111.11;37.04','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceData2','2.00;250.00;83.33;27.78;9.26','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceData3','4.00;62.50;20.83;6.94;2.31','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO NuclideData VALUES('SourceData4','3.00;111.11;37.04;12.35;4.12','');";
          command.ExecuteNonQuery();
          buffer = "INSERT INTO NuclideData VALUES('SourceData5','5.00;40.00;13.33;4.44;1.48','');";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;

        // Every DataSource value without its own case gets this file, which holds a login table
        // and an option table.
        default:
          //*******	login表格		***************
          command.CommandText = "CREATE TABLE login (id INTEGER PRIMARY KEY," +
                                                     "name TEXT," +
                                                     "psw TEXT," +
                                                     "permission INT);";
          command.ExecuteNonQuery();
          // id is left out so SQLite assigns it through the INTEGER PRIMARY KEY; both accounts get
          // the same permission value.
          command.CommandText = "INSERT INTO login(name,psw,permission) VALUES('admin','000000000000',31);";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO login(name,psw,permission) VALUES('user','000000000000',31);";
          command.ExecuteNonQuery();

          //*******	option表格		***************
          command.CommandText = "CREATE TABLE option (name TEXT, value TEXT,note TEXT);";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'tittle'" + ",'高精度倾斜监测系统','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'CompensatingDistance1'" + ",'-176.500000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'CompensatingDistance2'" + ",'-176.500000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'CompensatingDistance3'" + ",'-176.500000','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'SourceID'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'SourceStrength'" + ",'20000.000000','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'AttenuationCoefficient1'" + ",'1.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'AttenuationCoefficient2'" + ",'0.500000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'AttenuationCoefficient3'" + ",'0.250000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'AttenuationCoefficient4'" + ",'0.125000','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'SourceSurfaceCenterDis'" + ",'150.000000','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'FilterLocationDelay'" + ",'25','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'ComType'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'DeviceIP'" + ",'127.0.0.1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'DevicePort'" + ",'502','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'AutoReconnect'" + ",'1','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'ReconnectCount'" + ",'3','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'ReconnectDelay'" + ",'1','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'PortNameSerialPort'" + ",'COM8','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'BaudRateSerialPort'" + ",'9600','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'AutoConnectEnabled'" + ",'0','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'ReadInterval'" + ",'60','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'NodeCount'" + ",'60','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'TotalNodeCount'" + ",'255','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'CacheDataCount'" + ",'60','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'PlotXDataCount'" + ",'20','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'LanguageIndex'" + ",'0','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'SaveDataDir'" + ",'D:\\MeasureData\\Data','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'SaveImageDir'" + ",'D:\\MeasureData\\Image','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'TestModeEnabled'" + ",'0','');";
          command.ExecuteNonQuery();
          // Some values are written without quotes. Because the value column is declared TEXT, it
          // has TEXT affinity, so SQLite stores 5000 as the text '5000', the same as the quoted
          // entries.
          command.CommandText = "INSERT INTO option VALUES(" + "'ReadIntervalTestMode'" + ",5000,'');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'StartReadTime'" + ",'10:29:10','');";
          command.ExecuteNonQuery();

          command.CommandText = "INSERT INTO option VALUES(" + "'FtpAddress'" + ",'192.168.1.71','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'FtpPort'" + ",21,'');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'UserName_Ftp'" + ",'FtpTest','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'Password_Ftp'" + ",'123456','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'AutoUpLoadDataEnabled'" + ",'0','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'StartUpLoadTime'" + ",'10:39:10','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'UpLoadInterval'" + ",60,'');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'FileType_DB'" + ",1,'');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'FileType_CSV'" + ",0,'');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'DB_SavePath'" + ",'DrabeZo','');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'CSV_SavePath'" + ",'DrabeZo','');";
          command.ExecuteNonQuery();

          // The value is split across two literals: its opening quote ends the first piece and its
          // closing quote sits inside the second, so the pieces join into one quoted value.
          command.CommandText = "INSERT INTO option VALUES(" + "'LastAutoUpLoadTime'" + ",'" + "2018-4-12 11:54:50'" + ",'');";
          command.ExecuteNonQuery();

          //添加激光测距的配置
          command.CommandText = "INSERT INTO option VALUES(" + "'LaserMeasureValueMax'" + ",1500,'');";
          command.ExecuteNonQuery();
          command.CommandText = "INSERT INTO option VALUES(" + "'LaserMeasureValueMin'" + ",800,'');";
          command.ExecuteNonQuery();

          //电池电量报警阈值
          command.CommandText = "INSERT INTO option VALUES(" + "'BatteryWarnningValue'" + ",12,'');";
          command.ExecuteNonQuery();

          //电机电池电量报警阈值
          command.CommandText = "INSERT INTO option VALUES(" + "'BatteryAlarmValueForMotor'" + ",8,'');";
          command.ExecuteNonQuery();

          //顺时针修正值
          command.CommandText = "INSERT INTO option VALUES(" + "'CWFixValue'" + ",650,'');";
          command.ExecuteNonQuery();

          //逆时针修正值
          buffer = "INSERT INTO option VALUES(" + "'ACWFixValue'" + ",450,'');";
          command.CommandText = buffer;
          command.ExecuteNonQuery();
          break;
      }
    }
  }
  /// <summary>
  /// Closes without disposing: the object and m_fullpath remain, so Open, Clear or AsSave can
  /// follow.
  /// </summary>
  public void Close()
  {
    m_db.Close();
  }
  /// <summary>
  /// Saves a copy of the working file under path/fullname, then resets the working file through
  /// Clear, so it starts again with only its seed rows. The connection is closed first so the file
  /// is not in use during the copy. For example, path "out" and fullname "b.db" copy to out/b.db.
  /// If the copy throws, Clear is skipped and the connection stays closed.
  /// </summary>
  public void AsSave(String path, String fullname)
  {
    if (m_db.State == ConnectionState.Open)
    {
      m_db.Close();
    }

    String localpath;
    // An empty path means the current directory, as in Open(path, fullname).
    if (path.Length == 0)
    {
      localpath = Directory.GetCurrentDirectory();
    }
    else
    {
      localpath = path;
    }

    // This join uses a forward slash, unlike the backslash in Open(path, fullname).
    localpath = localpath + ("/" + fullname);

    // With overwrite set to true, an existing target file is replaced instead of causing an
    // exception.
    File.Copy(this.m_fullpath, localpath, true);
    // Clear finds the connection already closed, deletes the file it was just copied from,
    // rebuilds that file and leaves the connection open on it.
    this.Clear();
  }
  /// <summary>
  /// Returns the path recorded by the last successful Open; Clear and AsSave leave it unchanged.
  /// </summary>
  public String GetFullpath()
  {
    return m_fullpath;
  }
  /// <summary>
  /// Cleanup happens only when disposing is true, because the only resource held is the managed
  /// connection object.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.ReleaseConnection();
  }
  /// <summary>
  /// Public entry point: releases the connection through Dispose(true), then tells the garbage
  /// collector not to finalize this object.
  /// </summary>
  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
