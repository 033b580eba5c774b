/*
 * Unit tests for the settings file, the monthly reading files, the decoding of a detector's 17
 * registers, the RTC decoding, the detector status counters and the reading caches. Each test that
 * touches disk gets its own directory from TestEnv.NewTempDir, so no test sees another's files.
 * Registers() supplies one fixed register set that the storage and decoding tests share. The
 * readings test changes the thread culture and restores it in a finally block, so later tests run
 * under the original culture.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using WatchLoadBinding;
using Xunit;

namespace DrabeZo.Tests
{
    public class CoreTests
    {
        // Detector registers as the device sends them: X 1.25, Y -0.75, 21.5 C, 3.62 V,
        // RTC 2026-03-15 08:30:45, sample interval 0x0102, sleep time-out 60.
        static short[] Registers()
        {
            // The float pairs are an integer word followed by a word whose high byte holds
            // hundredths. For X, 0x0001 and 0x1900 give 1 + 0x19/100 = 1.25; temperature 0x0015
            // and 0x3200 give 21 + 50/100 = 21.5. The RTC words hold one value per byte: 0x1A03 is
            // 26 and 3, 0x0F08 is 15 and 8, 0x1E2D is 30 and 45.
            return new short[] { 0x0001, 0x1900, 0x1000, 0x4B00, 0x0015, 0x3200, 0x0003, 0x3E00, 0x49,
                0x1A03, 0x0F08, 0x1E2D, 0xFF, 1, 0, 0x0102, 60 };
        }

        [Fact]
        public void SettingsRoundTripThroughTheDatabaseCreateDbMade()
        {
            string dir = TestEnv.NewTempDir();
            Database db = new Database(DataSource.SQLite);
            db.Open(dir, "Setting.db");
            Setting setting = new Setting(db);
            // The file is new, so these assertions check the default rows that Database.Open
            // writes into it.
            setting.LoadFromDb();
            Assert.Equal("127.0.0.1", setting.GetDeviceIP());
            Assert.Equal(9600, setting.GetBaudRateSerialPort());
            Assert.Equal(0, setting.GetLanguageIndex());
            // A fresh load counts as unmodified; each setter below is expected to raise the flag.
            Assert.False(setting.HasModify());

            setting.SetNodeCount(3);
            setting.SetFtpAddress("127.0.0.1");
            Assert.True(setting.HasModify());
            Assert.True(setting.SaveToDb());
            // AddItem is expected to insert a new row into the option table and return a positive
            // count; the raw query below checks the stored value.
            Assert.True(setting.AddItem("ExtraItem", 7) > 0);

            Setting again = new Setting(db);
            again.LoadFromDb();
            Assert.Equal(3, again.GetNodeCount());
            Assert.Equal("127.0.0.1", again.GetFtpAddress());
            using (SQLiteCommand command = new SQLiteCommand("SELECT value FROM option WHERE name='ExtraItem';", db.GetDB()))
            {
                Assert.Equal("7", command.ExecuteScalar().ToString());
            }

            // Opening a new file while one is open creates it with its default rows.
            db.Open(dir, "Other.db");
            Setting other = new Setting(db);
            other.LoadFromDb();
            Assert.Equal(9600, other.GetBaudRateSerialPort());
            // GetFullpath is expected to follow the second Open, so later queries go to Other.db
            // and no longer to Setting.db.
            Assert.EndsWith("Other.db", db.GetFullpath());
            db.Close();
        }

        [Fact]
        public void ReadingsAreSavedQueriedAndTheirRemarkChanged()
        {
            string dir = TestEnv.NewTempDir();
            Database db = new Database(DataSource.MR040RealData);
            // Reading files are named by month (yyyy-MM.db), which is the name the query and batch
            // steps below rely on.
            db.Open(dir, DateTime.Now.ToString("yyyy-MM") + ".db");
            DoserateData data = new DoserateData(db);
            DoserateDataItem item = new DoserateDataItem();
            // A culture with a decimal comma still writes the readings with a point.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                for (int detector = 1; detector <= 2; detector++)
                {
                    ReadDataItem reading = ReadDataItem.UpdateDataForSensor(Registers());
                    reading.m_GateWayID = 1;
                    reading.m_DetectorID = detector;
                    // One DoserateDataItem is reused for both detectors, so it is cleared before
                    // each load; the same item is also reused in the batch step.
                    item.Reset();
                    item.LoadData(reading);
                    data.AddItem(item);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            DateTime today = DateTime.Today;
            DateTime recorded;
            // The range 00:00:00 to today + 86399 s (23:59:59) covers the whole day. The test
            // expects the last two arguments (0, 2) to select only detector 2's row.
            using (SQLiteDataReader reader = data.QueryData_Condition(today, today, today, today.AddSeconds(86399), 0, 2))
            {
                Assert.True(reader.Read());
                // AngleX is compared to three decimals because it is stored as a double after
                // passing through a float.
                Assert.Equal(1.25, reader.GetDouble(reader.GetOrdinal("AngleX")), 3);
                recorded = reader.GetDateTime(reader.GetOrdinal("RecordTime"));
                Assert.False(reader.Read());
            }

            // The row is identified by gateway 1, detector 2 and the recorded date and time-of-day
            // read back above, so a stored time with a different second would not match.
            Assert.True(data.UpdateNote(1, 2, recorded.Date, recorded.ToString("HH:mm:ss"), "checked"));
            // No row exists for detector 3, so the update is expected to report failure instead of
            // silently succeeding.
            Assert.False(data.UpdateNote(1, 3, recorded.Date, recorded.ToString("HH:mm:ss"), "none"));
            // The test expects arguments (1, 0) to return both rows with detector 1 first, which
            // is why the remark shows up on the second row.
            using (SQLiteDataReader reader = data.QueryData_Condition(today, today, today, today.AddSeconds(86399), 1, 0))
            {
                Assert.True(reader.Read());
                Assert.Equal("", reader.GetString(reader.GetOrdinal("Remark")));
                Assert.True(reader.Read());
                Assert.Equal("checked", reader.GetString(reader.GetOrdinal("Remark")));
            }
            db.Close();

            // With a save interval, rows are committed by that count and the rest at Dispose.
            string heldDir = TestEnv.NewTempDir();
            Database held = new Database(DataSource.MR040RealData);
            held.Open(heldDir, DateTime.Now.ToString("yyyy-MM") + ".db");
            // With a save interval of 2, the first two AddItem calls are expected to be committed
            // together and the third to be held until Dispose.
            DoserateData batch = new DoserateData(held, 2);
            for (int i = 0; i < 3; i++) batch.AddItem(item);
            // The count is taken over a separate connection, so it sees only committed rows and
            // not ones still pending in the batch.
            Func<long> committed = () =>
            {
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + held.GetFullpath()))
                using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM RealData;", connection))
                {
                    connection.Open();
                    return (long)command.ExecuteScalar();
                }
            };
            Assert.Equal(2, committed());
            batch.Dispose();
            Assert.Equal(3, committed());
            held.Dispose();
        }

        [Fact]
        public void SensorRegistersDecode()
        {
            ReadDataItem item = ReadDataItem.UpdateDataForSensor(Registers());
            Assert.True(item.ReceiveNewDataFlag);
            Assert.Equal(1.25f, item.m_AngleX_Float, 4);
            Assert.Equal(-0.75f, item.m_AngleY_Float, 4);
            Assert.Equal(21.5f, item.m_Temperature_Float, 4);
            Assert.Equal(3.62f, item.m_BatteryVoltage_Float, 4);
            Assert.Equal(new DateTime(2026, 3, 15, 8, 30, 45), item.m_RTCTime);
            Assert.False(item.m_IsRTCFormatError);
            // 0x0102 is 1 × 256 + 2 = 258.
            Assert.Equal(258, item.m_SampleIntervalTime);
            Assert.Equal(60, item.m_SleepTimeOutTime);

            // A low word with its top bit set is read unsigned: 0x0001 0x9000 is 1 + 144/100.
            short[] registers = Registers();
            registers[1] = unchecked((short)0x9000);
            Assert.Equal(2.44f, ReadDataItem.UpdateDataForSensor(registers).m_AngleX_Float, 4);

            // Sixteen zeroed registers, one fewer than Registers() gives, are expected to leave
            // the new-data flag false.
            Assert.False(ReadDataItem.UpdateDataForSensor(new short[16]).ReceiveNewDataFlag);
        }

        [Fact]
        public void RtcDecodesByteByByteAndABadDateIsFlagged()
        {
            CachedDataItem defaults = new CachedDataItem();
            ReadDataItem item = new ReadDataItem();
            // The same default RTC words are expected to give year 2017 through GetRTCTimeNew but
            // year 17 through GetRTCTime, so only the first adds 2000 to the year byte.
            Assert.Equal(new DateTime(2017, 4, 16, 10, 59, 0),
                ReadDataItem.GetRTCTimeNew(item, defaults.m_RTCTimeHigh_Int, defaults.m_RTCTimeMiddle_Int, defaults.m_RTCTimeLow_Int));
            Assert.Equal(new DateTime(17, 4, 16, 10, 59, 0),
                ReadDataItem.GetRTCTime(defaults.m_RTCTimeHigh_Int, defaults.m_RTCTimeMiddle_Int, defaults.m_RTCTimeLow_Int));

            short[] registers = Registers();
            registers[9] = 0x1A0D; // month 13
            ReadDataItem bad = ReadDataItem.UpdateDataForSensor(registers);
            Assert.True(bad.m_IsRTCFormatError);
            // On a bad date the test expects m_RTCTime to be DateTime.MinValue while the decoded
            // fields keep their raw values (month 13, year 2026).
            Assert.Equal(DateTime.MinValue, bad.m_RTCTime);
            Assert.Equal(13, bad.m_RTCTimeMonth);
            Assert.Equal(2026, bad.m_RTCTimeYear);
        }

        [Fact]
        public void DetectorStatusTurnsAfter24MissesAndStaysThere()
        {
            DetectorStatusItem item = new DetectorStatusItem();
            // After 23 misses the detector still counts as normal, so the status changes only on
            // the 24th miss.
            for (int i = 0; i < 23; i++) item.OfflineCount_Add();
            Assert.True(item.IsDetectorStatusNormal());
            Assert.Equal(0, item.GetDetectorStatusType());
            for (int i = 0; i < 5; i++) item.OfflineCount_Add();
            Assert.False(item.IsDetectorStatusNormal());
            Assert.Equal(1, item.GetDetectorStatusType());
            // Five more misses bring the total to 28, yet the counter is expected to stop at 24.
            Assert.Equal(24, item.m_Status_Offline_Count);

            item.ResetAll();
            for (int i = 0; i < 24; i++) item.BusyCount_Add();
            Assert.Equal(2, item.GetDetectorStatusType());
            // ResetDetectorStatusType alone is expected to let the none-data count set type 3,
            // even though the busy count was not cleared by ResetAll this time.
            item.ResetDetectorStatusType();
            for (int i = 0; i < 24; i++) item.NoneDataCount_Add();
            Assert.Equal(3, item.GetDetectorStatusType());
        }

        [Fact]
        public void CachesKeepTheirBoundsMaximaAndAverages()
        {
            CachedDataItemList list = new CachedDataItemList();
            list.SetCacheDataCount(2);
            for (int i = 0; i < 3; i++) list.PushData(new CachedDataItem { m_DetectorID = i });
            Assert.Equal(2, list.GetTotalCount());
            // With a bound of 2, pushing detectors 0, 1 and 2 drops the oldest, so detector 1 is
            // expected first.
            Assert.Equal(1, list.m_CachedDataItemList[0].m_DetectorID);

            CachedDoserateDataForAxiPlotX chart = new CachedDoserateDataForAxiPlotX();
            chart.PushData(new float[] { 5, 1, 1, 1, 1, 1, 1, 9 }, 8);
            chart.PushData(new float[] { 5e6f, 2, 1, 1, 1, 1, 1, 3 }, 8);
            // The maximum of channel 0 is expected to stay 5, which means the reading of 5e6 is
            // not counted; channel 1 takes max(1, 2) = 2 and channel 7 takes max(9, 3) = 9.
            Assert.Equal(5f, chart.m_ListMaxDoserateDataFloat[0]);
            Assert.Equal(2f, chart.m_ListMaxDoserateDataFloat[1]);
            Assert.Equal(9f, chart.m_ListMaxDoserateDataFloat[7]);
            for (int i = 0; i < 70; i++) chart.PushData(new float[8], 8);
            // 2 + 70 = 72 pushes are expected to leave only the newest 62 in the channel-1 list.
            Assert.Equal(62, chart.m_ListCaheDoserate_FloatData1.Count);
            chart.Reset();
            Assert.Equal(0f, chart.m_ListMaxDoserateDataFloat[0]);

            CachedDoserateDataForSmooth smooth = new CachedDoserateDataForSmooth();
            smooth.SetCacheCountUpBound(2);
            smooth.PushData(new float[] { 2, 2, 2, 2, 2, 2, 2, 2 }, 8);
            smooth.PushData(new float[] { 4, 5e6f, 4, 4, 4, 4, 4, 4 }, 8);
            smooth.PushData(new float[] { 6, 5e6f, 6, 6, 6, 6, 6, 6 }, 8);
            // With a bound of 2, channel 0 keeps 4 and 6, so the average is 5. Channel 1 is
            // expected to stay at 2, so both readings of 5e6 are left out of its average.
            Assert.Equal(5f, smooth.m_ListDoserateDataFloat_Smooth[0]);
            Assert.Equal(2f, smooth.m_ListDoserateDataFloat_Smooth[1]);
            Assert.Equal(5f, smooth.m_ListDoserateDataFloat_Smooth[7]);
            // A lowered bound takes effect with the next reading.
            smooth.SetCacheCountUpBound(1);
            smooth.PushData(new float[] { 8, 8, 8, 8, 8, 8, 8, 8 }, 8);
            // With the bound lowered to 1 before this push, only the newest value, 8, is averaged.
            Assert.Equal(8f, smooth.m_ListDoserateDataFloat_Smooth[0]);
        }
    }
}
