/*
 * WinForms tests of the settings dialog, the record query dialog, the remark dialog and the list
 * export, all driven without a user. TestEnv.Get reaches private controls and fields by name, and
 * TestEnv.Call invokes private handlers such as OnbtnQueryClick. Each test builds its Setting over
 * Setting.db in a fresh temporary directory and uses that same directory as the data directory.
 * WriteOldMonth seeds last month's file, and Query reruns a search to read back what an earlier
 * step stored.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WatchLoadBinding;
using Xunit;

namespace DrabeZo.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Opens or creates Setting.db in dir and loads its rows; the database is left open for the
        /// lifetime of the returned Setting.
        /// </summary>
        static Setting NewSetting(string dir)
        {
            Database db = new Database(DataSource.SQLite);
            db.Open(dir, "Setting.db");
            Setting setting = new Setting(db);
            setting.LoadFromDb();
            return setting;
        }

        [Fact]
        public void SettingsDialogRefusesBadInputAndWritesBackChanges()
        {
            Setting setting = NewSetting(TestEnv.NewTempDir());
            using (AdvSettingDlg dlg = new AdvSettingDlg())
            {
                dlg.SetSetting(null, setting, LanguageType.English);
                TextBox port = (TextBox)TestEnv.Get(dlg, "txtDevicePort");
                TextBox nodes = (TextBox)TestEnv.Get(dlg, "txtNodeCount");
                // 502 is expected as the default port in a newly created settings file.
                Assert.Equal("502", port.Text);

                port.Text = "70000";
                // 70000 lies above the highest TCP port (65535), so ApplyInput is expected to
                // return the localized out-of-range text and to mark the port box as the invalid
                // control.
                Assert.Equal(new SystemLanguage(LanguageType.English).m_AdvSettingDlgLanguage.m_TxtDevicePort_Validating_OutRang, dlg.ApplyInput());
                Assert.Same(port, TestEnv.Get(dlg, "m_InvalidControl"));
                port.Text = "5020";
                nodes.Text = "";
                Assert.Equal(new SystemLanguage(LanguageType.English).m_AdvSettingDlgLanguage.m_TxtNodeCount_Validating_FormatError, dlg.ApplyInput());
                // Neither failed apply may reach the Setting object, so it still reports no
                // modification.
                Assert.False(setting.HasModify());

                nodes.Text = "3";
                ((TextBox)TestEnv.Get(dlg, "txtDeviceIP")).Text = "127.0.0.1";
                ((TextBox)TestEnv.Get(dlg, "txtFtpAddress")).Text = "127.0.0.1";
                // A null return means every field passed validation. The changed values are
                // checked only after the dialog is disposed, which shows they were already written
                // into the Setting object.
                Assert.Null(dlg.ApplyInput());
            }
            Assert.True(setting.HasModify());
            Assert.Equal(5020, setting.GetDevicePort());
            Assert.Equal(3, setting.GetNodeCount());
            Assert.Equal("127.0.0.1", setting.GetFtpAddress());
        }

        /// <summary>
        /// Writes two readings of an earlier month straight into its file, as the program did then.
        /// </summary>
        static DateTime WriteOldMonth(string dataDir)
        {
            // 09:00 on the same day of last month, which keeps the rows in a different month's
            // file from today's.
            DateTime when = DateTime.Today.AddMonths(-1).AddHours(9);
            Database db = new Database(DataSource.MR040RealData);
            db.Open(dataDir, when.ToString("yyyy-MM") + ".db");
            for (int detector = 1; detector <= 2; detector++)
            {
                using (SQLiteCommand command = new SQLiteCommand(db.GetDB()))
                {
                    // Both rows go in through raw SQL, so the dialogs read data that DoserateData
                    // did not write. Detector 1 gets AngleX 1.5 at 09:01 and detector 2 gets 3.0
                    // at 09:02.
                    command.CommandText = "INSERT INTO RealData(RecordTime,RTCTime,RTCTimeErrorFlag,RTCTimeYear,RTCTimeMonth,RTCTimeDay,RTCTimeHour,RTCTimeMinute,RTCTimeSecond,GateWayID,DetectorID,DetectorType,AngleX,AngleY,Temperature,BatteryVoltage,VoltageFlag,AbsolutelyAngle,DeviceAdress,WorkMode,SampleInterval,SleepTimeOut,Imagefullpath,Note,Remark) " +
                        "VALUES(@t,@t,0,2026,3,15,8,30,45,1,@d,0,@x,0.5,21.5,3.62,73,255,@d,0,60,60,'','','')";
                    command.Parameters.AddWithValue("@t", when.AddMinutes(detector).ToString("yyyy-MM-dd HH:mm:ss"));
                    command.Parameters.AddWithValue("@d", detector);
                    command.Parameters.AddWithValue("@x", detector * 1.5);
                    command.ExecuteNonQuery();
                }
            }
            db.Close();
            return when;
        }

        static RecordQueryDlg Query(Setting setting, DateTime day)
        {
            RecordQueryDlg dlg = new RecordQueryDlg();
            dlg.SetSetting(null, setting, LanguageType.English);
            ((DateTimePicker)TestEnv.Get(dlg, "dateTimePicker_BeginDate")).Value = day;
            ((DateTimePicker)TestEnv.Get(dlg, "dateTimePicker_EndDate")).Value = day;
            ((DateTimePicker)TestEnv.Get(dlg, "dateTimePicker_EndTime")).Value = day.Date.AddSeconds(86399);
            // The begin-time picker is left at its default and the end time is set to 23:59:59, so
            // the search is meant to cover the whole day.
            TestEnv.Call(dlg, "OnbtnQueryClick", null, EventArgs.Empty);
            return dlg;
        }

        [Fact]
        public void ARemarkEditedInTheQueryReachesAnEarlierMonthsFile()
        {
            string dataDir = TestEnv.NewTempDir();
            Setting setting = NewSetting(dataDir);
            setting.SetSaveDataDir(dataDir);
            DateTime day = WriteOldMonth(dataDir);
            using (RecordQueryDlg dlg = Query(setting, day))
            {
                ListView grid = (ListView)TestEnv.Get(dlg, "Grid1");
                Assert.Equal(2, grid.Items.Count);
                // Sub-item 4 of the second row is expected to read "2", matching the @d value
                // inserted for the second row.
                Assert.Equal("2", grid.Items[1].SubItems[4].Text);
                grid.Items[1].Selected = true;

                // The remark dialog is modal: a timer in its message loop answers it.
                Timer answer = new Timer { Interval = 200 };
                // ShowDialog runs its own message loop, and a Forms timer fires on that loop, so
                // this handler runs while the modal remark dialog is open.
                answer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ModifyNoteDlg)
                        {
                            // The timer is stopped first so that the dialog is answered only once.
                            answer.Stop();
                            ((TextBox)TestEnv.Get(form, "txtNewRemarks")).Text = "levelled again";
                            // Setting DialogResult on a modal form closes it, and ShowDialog then
                            // returns OK to the code that opened it.
                            form.DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                };
                answer.Start();
                // This call blocks until the timer's handler closes the remark dialog.
                TestEnv.Call(dlg, "OnGrid1DoubleClick", null, EventArgs.Empty);
                answer.Dispose();
            }
            using (RecordQueryDlg dlg = Query(setting, day))
            {
                ListView grid = (ListView)TestEnv.Get(dlg, "Grid1");
                // A second, fresh query re-reads the month file, so the new remark in column 11
                // shows that it was saved to disk; the first row keeps its empty remark.
                Assert.Equal("", grid.Items[0].SubItems[11].Text);
                Assert.Equal("levelled again", grid.Items[1].SubItems[11].Text);
            }

            // A month with no data file lists nothing, and the file the query made takes that month's readings.
            using (RecordQueryDlg dlg = Query(setting, DateTime.Today))
            {
                Assert.Empty(((ListView)TestEnv.Get(dlg, "Grid1")).Items);
                // The record-count label is expected to end in 0.
                Assert.EndsWith("0", ((Label)TestEnv.Get(dlg, "Label_RecordCount")).Text);
            }
            Database month = new Database(DataSource.MR040RealData);
            month.Open(dataDir, DateTime.Today.ToString("yyyy-MM") + ".db");
            // A default item is written straight into the file that the empty query left behind,
            // and the count of 1 shows that the RealData table exists there.
            new DoserateData(month).AddItem(new DoserateDataItem());
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM RealData;", month.GetDB()))
            {
                Assert.Equal(1L, command.ExecuteScalar());
            }
            month.Close();
        }

        [Fact]
        public void TheListedRecordsAreExportedToAnXlsFile()
        {
            string dataDir = TestEnv.NewTempDir();
            Setting setting = NewSetting(dataDir);
            setting.SetSaveDataDir(dataDir);
            DateTime day = WriteOldMonth(dataDir);
            string file = Path.Combine(dataDir, "export.xls");
            using (RecordQueryDlg dlg = Query(setting, day))
            {
                ListView grid = (ListView)TestEnv.Get(dlg, "Grid1");
                LvwToExcel export = new LvwToExcel(new ToolStripProgressBar(), 1);
                // ToExcel is private, so it is called by name; an error flag of 0 means the write
                // succeeded.
                TestEnv.Call(export, "ToExcel", grid, file);
                Assert.Equal(0, export.GetErrorFlag());

                using (FileStream stream = File.OpenRead(file))
                {
                    ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(grid.Columns[5].Text, sheet.GetRow(0).GetCell(5).ToString());
                    // LastRowNum is zero-based, so 2 means one header row plus the two listed
                    // readings.
                    Assert.Equal(2, sheet.LastRowNum);
                    Assert.Equal(grid.Items[1].SubItems[5].Text, sheet.GetRow(2).GetCell(5).ToString());
                }
                // A path inside a folder that does not exist is expected to set a nonzero error
                // flag rather than throw.
                TestEnv.Call(export, "ToExcel", grid, Path.Combine(dataDir, "no-such-folder", "x.xls"));
                Assert.NotEqual(0, export.GetErrorFlag());

                // A CSV export to an existing file replaces it, one comma-separated line a row.
                string csv = Path.Combine(dataDir, "export.csv");
                TestEnv.Call(export, "ToCSV", grid, csv);
                // Exporting twice to the same file must still leave three lines (a header and two
                // rows), not six, so the second export replaces the file rather than appending to
                // it.
                TestEnv.Call(export, "ToCSV", grid, csv);
                // The file is read back with Encoding.Default, which the test takes to be the
                // encoding the export writes.
                string[] lines = File.ReadAllLines(csv, System.Text.Encoding.Default);
                Assert.Equal(3, lines.Length);
                Assert.Equal(grid.Items[1].SubItems[5].Text, lines[2].Split(',')[5]);
            }
        }
    }
}
