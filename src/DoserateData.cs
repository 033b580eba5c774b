/*
 * Reads and writes detector records in an SQLite database held by a Database object, which AddItem
 * keeps on a file named "yyyy-MM.db" for the current month. The query methods build SELECT text
 * from dates, times of day and optional filters, run it on the Database's connection and hand back
 * an open reader. AddItem inserts one RealData row, first closing the open file and opening the
 * current month's file in the same folder when their names differ. The constructor that takes a
 * save interval begins a transaction that AddItem commits and reopens every that many inserts, and
 * Dispose commits the rest, so such an instance must be disposed for its last rows to be
 * committed.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using WatchLoadBinding;

internal class DoserateData : IDisposable
{
    /// <summary>
    /// The Database whose connection every query and insert uses; AddItem closes and reopens it
    /// when the month changes.
    /// </summary>
    private Database m_realdb;
    /// <summary>
    /// Connection the held transaction was begun on; AddItem refetches it after switching files so
    /// the next transaction starts on the new file.
    /// </summary>
    private SQLiteConnection m_Insertdb;
    /// <summary>
    /// Stays null for an instance built with the one-argument constructor, and that null is what
    /// AddItem and Dispose test before any commit.
    /// </summary>
    private SQLiteTransaction trans;
    /// <summary>
    /// Inserts since the last commit; set back to 0 at each commit and at a month switch.
    /// </summary>
    private int ItemInsertCount;
    /// <summary>
    /// Inserts per commit: with 10, the 10th, 20th and later multiples commit; with 0 or less,
    /// ++count &gt;= bound holds on every insert, so each insert commits.
    /// </summary>
    private int ItemInsertCountUpBounder;

    /// <summary>
    /// No transaction is held here, so AddItem on this instance leaves each insert to SQLite's own
    /// autocommit.
    /// </summary>
    public DoserateData(Database realdb)
    {
        m_realdb = realdb;
    }

    public DoserateData(Database realdb,int DataSaveInterval)
    {
        m_realdb = realdb;
        m_Insertdb = realdb.GetDB();
        // The transaction starts at construction, so rows stay uncommitted until the count reaches
        // the bound or Dispose runs.
        trans = m_Insertdb.BeginTransaction();
        ItemInsertCount = 0;
        ItemInsertCountUpBounder = DataSaveInterval;
    }

    /// <summary>
    /// Matches DoserateData rows whose RecordTime falls on the given calendar day by comparing
    /// strftime('%Y-%m-%d') text; HostID 0 and DetectorTypeIndex 0 each mean no filter on that
    /// column.
    /// </summary>
    public SQLiteDataReader QueryFromDate(DateTime date,int HostID,Boolean IsAlarmData,int DetectorTypeIndex)
    {

        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM DoserateData WHERE strftime('%Y-%m-%d',RecordTime)=";

            scomm += string.Format("'{0}'", date.ToString("yyyy-MM-dd"));

            if (HostID != 0)
            {
                scomm += string.Format("and HostID = {0} ", HostID);
            }

            if (DetectorTypeIndex != 0)
            { 
                // Index 1 filters on the numeric value of X_ray_Tilt_BaiXiaJiao; any other nonzero
                // index, such as 2 or -1, filters on HengGangCe.
                if(DetectorTypeIndex == 1)
                {
                    scomm += string.Format("and DetectorType = {0} ", Convert.ToInt32(Global.ProbeType.X_ray_Tilt_BaiXiaJiao));
                }
                else
                {
                    scomm += string.Format("and DetectorType = {0} ", Convert.ToInt32(Global.ProbeType.HengGangCe));
                }
            }
            
            // When false, alarm and non-alarm rows are both returned.
            if (IsAlarmData)
            {
                scomm += string.Format("and AlarmFlag = {0} ", 1);
            }
            scomm += ";";

            command.CommandText = scomm;

            // The caller owns the returned reader and is the one to close it.
            return command.ExecuteReader();
        }
    }

    /// <summary>
    /// Each bound is the day of the date argument joined to the "HH:mm:ss" of the time argument,
    /// and both ends are inclusive; text comparison orders these correctly because every field has
    /// fixed width.
    /// </summary>
    public SQLiteDataReader QueryFromDate(DateTime date_Begin, DateTime date_End, DateTime  timeBegin,DateTime timeEnd)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM RealData WHERE strftime('%Y-%m-%d %H:%M:%S',RecordTime)>=";

            scomm += string.Format("'{0}'", date_Begin.ToString("yyyy-MM-dd") + timeBegin.ToString(" HH:mm:ss") );

            scomm += "and strftime('%Y-%m-%d %H:%M:%S',RecordTime)<=";

            scomm += string.Format("'{0}'", date_End.ToString("yyyy-MM-dd") + timeEnd.ToString(" HH:mm:ss"));

            scomm += ";";

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }

    /// <summary>
    /// Returns all RealData rows of one calendar day in the open file.
    /// </summary>
    public SQLiteDataReader QueryFromDate(DateTime date)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM RealData WHERE strftime('%Y-%m-%d',RecordTime)=";

            scomm += string.Format("'{0}';", date.ToString("yyyy-MM-dd"));

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }

    /// <summary>
    /// Each checked flag adds a condition joined by AND, so checking gamma and neutron together
    /// needs one of y1flag to y4flag and one of n1flag to n4flag set in the same row.
    /// </summary>
    public SQLiteDataReader QueryFromDate1(DateTime date_Begin, DateTime date_End, DateTime timeBegin, DateTime timeEnd, Boolean CheckSpeedAlarm, Boolean CheckGammaAlarm, Boolean CheckNeutronAlarm)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM DoserateData WHERE strftime('%Y-%m-%d %H:%M:%S',RecordTime)>=";

            scomm += string.Format("'{0}'", date_Begin.ToString("yyyy-MM-dd") + timeBegin.ToString(" HH:mm:ss"));

            scomm += "and strftime('%Y-%m-%d %H:%M:%S',RecordTime)<=";

            scomm += string.Format("'{0}'", date_End.ToString("yyyy-MM-dd") + timeEnd.ToString(" HH:mm:ss"));


            //加载条件
            if (CheckSpeedAlarm)
            {
                scomm += "and speedflag = 1 ";
            }

            if (CheckGammaAlarm)
            {
                scomm += "and ( y1flag=1 or (y2flag=1) or (y3flag=1) or (y4flag=1))";
            }

            if (CheckNeutronAlarm)
            {
                scomm += "and ( n1flag=1 or (n2flag=1) or (n3flag=1) or (n4flag=1))";
            }

            scomm += ";";

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }


    /// <summary>
    /// Applies the HostID, detector type and alarm filters of the one-day QueryFromDate, but over a
    /// range built from separate dates and times of day.
    /// </summary>
    public SQLiteDataReader QueryFromDateByHostID(DateTime date_Begin, DateTime date_End, DateTime timeBegin, DateTime timeEnd,int HostID,Boolean IsAlarmData,int DetectorTypeIndex)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM DoserateData WHERE strftime('%Y-%m-%d %H:%M:%S',RecordTime)>=";

            scomm += string.Format("'{0}'", date_Begin.ToString("yyyy-MM-dd") + timeBegin.ToString(" HH:mm:ss"));

            scomm += "and strftime('%Y-%m-%d %H:%M:%S',RecordTime)<=";

            scomm += string.Format("'{0}'", date_End.ToString("yyyy-MM-dd") + timeEnd.ToString(" HH:mm:ss"));

            if (HostID != 0)
            {
                scomm += string.Format("and HostID = {0} ", HostID);
            }

            if (DetectorTypeIndex != 0)
            { 
                if(DetectorTypeIndex == 1)
                {
                    scomm += string.Format("and DetectorType = {0} ", Convert.ToInt32(Global.ProbeType.X_ray_Tilt_BaiXiaJiao));
                }
                else
                {
                    scomm += string.Format("and DetectorType = {0} ", Convert.ToInt32(Global.ProbeType.HengGangCe));
                }
            }
            
            if (IsAlarmData)
            {
                scomm += string.Format("and AlarmFlag = {0} ", 1);
            }


            scomm += ";";

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }

    /// <summary>
    /// RealData over a date and time range; GateWayID 0 or DetectorID 0 leaves that column
    /// unfiltered.
    /// </summary>
    public SQLiteDataReader QueryData_Condition(DateTime date_Begin, DateTime date_End, DateTime timeBegin, DateTime timeEnd, int GateWayID, int DetectorID)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM RealData WHERE strftime('%Y-%m-%d %H:%M:%S',RecordTime)>=";

            scomm += string.Format("'{0}'", date_Begin.ToString("yyyy-MM-dd") + timeBegin.ToString(" HH:mm:ss"));

            scomm += "and strftime('%Y-%m-%d %H:%M:%S',RecordTime)<=";

            scomm += string.Format("'{0}'", date_End.ToString("yyyy-MM-dd") + timeEnd.ToString(" HH:mm:ss"));

            if (GateWayID != 0)
            {
                scomm += string.Format("and GateWayID = {0} ", GateWayID);
            }

            if (DetectorID != 0)
            {
                scomm += string.Format("and DetectorID = {0} ", DetectorID);
            }

            scomm += ";";

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }

    /// <summary>
    /// Every RealData row of the open file only, not of other months.
    /// </summary>
    public SQLiteDataReader QueryData_All()
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {

            string scomm;

            scomm = "SELECT * FROM RealData ";

            scomm += ";";

            command.CommandText = scomm;

            return command.ExecuteReader();
        }
    }


    /// <summary>
    /// Returns the rowid SQLite gives the new row.
    /// </summary>
    public int AddItem(DoserateDataItem item)
    {

        DateTime dt = DateTime.Now;
        // The name the current month's file should have; a mismatch with the open file's name is
        // how a month change is detected.
        string fileName = dt.ToString("yyyy-MM") + ".db";
        FileInfo info = new FileInfo(m_realdb.GetFullpath());
        
        // Only file names are compared, so any open file with another name also leads to the month
        // file being opened in its directory.
        if (!fileName.Equals(info.Name))
        {
            DirectoryInfo dirInfo = info.Directory;
            // The old month's rows of a held transaction are committed before its file closes, and
            // the new month's file gets a transaction of its own.
            if (trans != null) trans.Commit();
            m_realdb.Close();
            m_realdb.Open(dirInfo.FullName, fileName);
            // Only an instance that batches inserts needs a fresh transaction and count on the new
            // file.
            if (trans != null)
            {
                m_Insertdb = m_realdb.GetDB();
                trans = m_Insertdb.BeginTransaction();
                ItemInsertCount = 0;
            }
        }

        // Fetched after the possible switch so the row goes into the current month's file.
        SQLiteConnection db = m_realdb.GetDB();

        //写数据到数据库
        using (SQLiteCommand command = new SQLiteCommand(db))
        {

            string str;
            str = "INSERT INTO RealData(RecordTime,RTCTime,RTCTimeErrorFlag,RTCTimeYear,RTCTimeMonth,RTCTimeDay,RTCTimeHour,RTCTimeMinute,RTCTimeSecond,GateWayID,DetectorID,DetectorType,AngleX,AngleY,Temperature,BatteryVoltage,VoltageFlag,AbsolutelyAngle,DeviceAdress,WorkMode,SampleInterval,SleepTimeOut,Imagefullpath,Note,Remark) VALUES(";

            // Times are stored as "yyyy-MM-dd HH:mm:ss" text, the form the query methods and
            // UpdateNote compare against.
            str+=string.Format("'{0}',",item.m_DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            str+=string.Format("'{0}',",item.m_RTCTime.ToString("yyyy-MM-dd HH:mm:ss"));
            str+=string.Format("{0},",item.m_IsRTCFormatError_Int);
            str+=string.Format("{0},",item.m_RTCTimeYear);
            str+=string.Format("{0},",item.m_RTCTimeMonth);
            str+=string.Format("{0},",item.m_RTCTimeDay);
            str+=string.Format("{0},",item.m_RTCTimeHour);
            str+=string.Format("{0},",item.m_RTCTimeMinute);
            str+=string.Format("{0},",item.m_RTCTimeSecond);
            str+=string.Format("{0},",item.m_GateWayID);
            str+=string.Format("{0},",item.m_DetectorID);
            str+=string.Format("{0},",item.m_DetectorType);
            // Angles, temperature and voltage are rounded to three decimals here, so 12.34567 is
            // stored as 12.346, with a point whatever the culture.
            str+=string.Format(CultureInfo.InvariantCulture, "{0:0.000},",item.m_AngleX_Float);
            str+=string.Format(CultureInfo.InvariantCulture, "{0:0.000},",item.m_AngleY_Float);
            str+=string.Format(CultureInfo.InvariantCulture, "{0:0.000},",item.m_Temperature_Float);
            str+=string.Format(CultureInfo.InvariantCulture, "{0:0.000},",item.m_BatteryVoltage_Float);
            str+=string.Format("{0},",item.m_VoltageFlag_Int);
            str+=string.Format("{0},",item.m_AbsolutelyAngle_Int);
            str+=string.Format("{0},",item.m_DeviceAdress_Int);
            str+=string.Format("{0},",item.m_WorkMode_Int);
            str+=string.Format("{0},",item.m_SampleInterval_Int);
            str+=string.Format("{0},", item.m_SleepTimeOut_Int);
            // The three free-text columns are bound as parameters rather than spliced into the
            // statement text.
            str+="@Imagefullpath,";
            str+="@Note,";
            str+="@Remark";
            str+=");";

            command.CommandText = str;
            // string.Format turns a null field into an empty string, so these columns get ""
            // rather than NULL.
            command.Parameters.AddWithValue("@Imagefullpath", string.Format("{0}", item.m_Imagefullpath));
            command.Parameters.AddWithValue("@Note", string.Format("{0}", item.m_Note));
            command.Parameters.AddWithValue("@Remark", string.Format("{0}", item.m_Remark));

            command.ExecuteNonQuery();

            int rowid = (int)db.LastInsertRowId;

            // With a held transaction, every ItemInsertCountUpBounder inserts are committed together.
            if (trans != null && ++ItemInsertCount >= ItemInsertCountUpBounder)
            {
                trans.Commit();
                trans = m_Insertdb.BeginTransaction();
                ItemInsertCount = 0;
            }

            return rowid;
        }
    }

    /// <summary>
    /// Sets the Remark of the row of that gateway and detector recorded on date at time
    /// ("HH:mm:ss", as the query grid shows it). True when a row changed.
    /// </summary>
    public bool UpdateNote(int GateWayID, int DetectorID, DateTime date, string time, string NewNote)
    {
        using (SQLiteCommand command = new SQLiteCommand(m_realdb.GetDB()))
        {
            command.CommandText = "UPDATE RealData SET Remark = @Remark WHERE GateWayID = @GateWayID AND DetectorID = @DetectorID AND RecordTime = @RecordTime;";
            command.Parameters.AddWithValue("@Remark", NewNote);
            command.Parameters.AddWithValue("@GateWayID", GateWayID);
            command.Parameters.AddWithValue("@DetectorID", DetectorID);
            // RecordTime must match as exact text, so time needs two-digit fields: "08:05:00"
            // matches, "8:05:00" does not.
            command.Parameters.AddWithValue("@RecordTime", date.ToString("yyyy-MM-dd") + " " + time);
            // No match gives false; several rows sharing gateway, detector and time are all
            // updated and give true.
            return command.ExecuteNonQuery() > 0;
        }
    }

    /// <summary>
    /// Takes effect at the next insert; lowering it to or below the current count makes that insert
    /// commit.
    /// </summary>
    public void SetDataSaveInterval(int DataSaveInterval)
    {
        ItemInsertCountUpBounder = DataSaveInterval;
        return;
    }

    /// <summary>
    /// An empty string stands for no Database.
    /// </summary>
    public string GetFileFullName()
    {
        if (m_realdb != null)
        {
            return m_realdb.GetFullpath();
        }
        return "";
    }


    #region IDisposable 成员

	/// <summary>
	/// Called with false, nothing is done; clearing trans after the commit makes a second Dispose
	/// do nothing.
	/// </summary>
	protected virtual void  Dispose(bool Disposing)
	{
        // Rows inserted since the last commit of a held transaction are committed here.
        if (Disposing && trans != null)
        {
            trans.Commit();
            trans = null;
        }
	}

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
