/*
 * Drives the full MainFrame window end to end. Each test first writes a fresh Setting.db and data
 * folder through TestEnv.PrepareSettings, because the window reads its settings when it starts. It
 * then opens the window, fires private handlers by reflection, and reads the grid, status label,
 * menus and monthly database. The acquisition and command tests connect to the device program,
 * either over TCP or over serial RTU through a socat pseudo-terminal pair. Every test closes the
 * window and stops its child processes in finally.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace DrabeZo.Tests
{
    public class MainFrameTests
    {
        static DataGridView Rows(MainFrame frame)
        {
            return (DataGridView)TestEnv.Get(frame, "dataGridView1");
        }

        static string Status(MainFrame frame)
        {
            return ((ToolStripStatusLabel)TestEnv.Get(frame, "toolStripStatusLabel1")).Text;
        }

        /// <summary>
        /// Counts the stored rows for one detector in the current month's file, named from
        /// DateTime.Now like 2026-12.db, in the given data folder.
        /// </summary>
        static int SavedRows(string dataDir, int detector)
        {
            string file = Path.Combine(dataDir, DateTime.Now.ToString("yyyy-MM") + ".db");
            using (SQLiteConnection db = new SQLiteConnection("Data Source =" + file))
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM RealData WHERE DetectorID = @id;", db))
            {
                db.Open();
                command.Parameters.AddWithValue("@id", detector);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void StartShowsNodeRowsUnstartedStatusAndMakesItsFiles()
        {
            string dataDir = TestEnv.PrepareSettings(s => s.SetNodeCount(5));
            MainFrame frame = TestEnv.StartMainFrame();
            try
            {
                DataGridView grid = Rows(frame);
                // With five nodes, grid rows 0 to 4 are shown and row 5 is hidden.
                Assert.True(grid.Rows[4].Visible);
                Assert.False(grid.Rows[5].Visible);
                // The status and menu texts here are the default-language ones, before any switch.
                Assert.Equal("服务未启动", Status(frame).Trim());
                Assert.Equal("管理", ((ToolStripMenuItem)TestEnv.Get(frame, "MenuTitleManage")).Text);
                // The count is zero, yet the query succeeds, so starting the window created the
                // monthly database with its RealData table.
                Assert.Equal(0, SavedRows(dataDir, 1));
                // A log file named by today's date is created under Log beside the test assembly.
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".txt")));
            }
            finally
            {
                TestEnv.Close(frame);
            }
        }

        [Fact]
        public void LanguageSwitchRelabelsAndIsKeptForTheNextStart()
        {
            TestEnv.PrepareSettings(s => { });
            MainFrame frame = TestEnv.StartMainFrame();
            TestEnv.Call(frame, "OnBtnEnglishClick", null, EventArgs.Empty);
            Assert.Equal("Management", ((ToolStripMenuItem)TestEnv.Get(frame, "MenuTitleManage")).Text);
            TestEnv.Close(frame);

            // PrepareSettings is not called again, so the English labels here prove the choice was
            // saved to Setting.db.
            frame = TestEnv.StartMainFrame();
            try
            {
                Assert.Equal("Service Is Not Started", Status(frame).Trim());
                Assert.True(((ToolStripMenuItem)TestEnv.Get(frame, "MenuBtnEnglish")).Checked);
            }
            finally
            {
                TestEnv.Close(frame);
            }
        }

        [Fact]
        public void NetworkAcquisitionShowsSavesAndMarksASilentDetector()
        {
            int port = TestEnv.FreePort();
            string dataDir = TestEnv.PrepareSettings(s =>
            {
                s.SetComType(1);
                s.SetDeviceIP("127.0.0.1");
                s.SetDevicePort(port);
                s.SetNodeCount(4);
                s.SetTestModeEnabled(1);
                s.SetReadIntervalTestMode(300);
            });
            Process device = TestEnv.StartDevice("--tcp " + port);
            MainFrame frame = TestEnv.StartMainFrame();
            try
            {
                TestEnv.Call(frame, "OnBtnConnectDeviceClick", null, EventArgs.Empty);
                // Detector 4 is not in the register file: a short time-out lets its 24 misses pass quickly.
                ((WSMBT.WSMBTControl)TestEnv.Get(TestEnv.Get(frame, "m_InternetThread"), "wsmbtControl1")).ResponseTimeout = 50;
                DataGridView grid = Rows(frame);
                // The row index is the detector ID minus one, and values are shown with three
                // decimals, for example "3.000" in column 5 for detector 3.
                Assert.True(TestEnv.WaitFor(() => "3.000".Equals(grid.Rows[2].Cells[5].Value)));
                // Columns 5 to 9 of detector 1's row hold the device's values, and the last column
                // is a timestamp string.
                Assert.Equal("1.250", grid.Rows[0].Cells[5].Value);
                Assert.Equal("-0.750", grid.Rows[0].Cells[6].Value);
                Assert.Equal("21.500", grid.Rows[0].Cells[7].Value);
                Assert.Equal("3.620", grid.Rows[0].Cells[8].Value);
                Assert.Equal("2026-03-15 08:30:45", grid.Rows[0].Cells[9].Value);
                Assert.StartsWith("服务已启动：网络通信(IP地址：127.0.0.1", Status(frame));
                // Detector 2's readings were stored as well as shown.
                Assert.True(SavedRows(dataDir, 2) > 0);

                // Detector 4 is absent from the register file and turns red after its misses,
                // while detector 1, which answers, does not.
                Assert.True(TestEnv.WaitFor(() => grid.Rows[3].DefaultCellStyle.BackColor == Color.Red));
                Assert.NotEqual(Color.Red, grid.Rows[0].DefaultCellStyle.BackColor);

                TestEnv.Call(frame, "OnBtnDisConnectDeviceClick", null, EventArgs.Empty);
                // Counts detector 1's rows right after disconnecting, then checks one second later
                // that none were added.
                int saved = SavedRows(dataDir, 1);
                // A condition that never holds makes this a one-second pause that still pumps
                // window messages.
                TestEnv.WaitFor(() => false, 1);
                Assert.Equal(saved, SavedRows(dataDir, 1));
            }
            finally
            {
                TestEnv.Close(frame);
                TestEnv.Stop(device);
            }
        }

        [Fact]
        public void DeviceCommandsAreWrittenAndReadBack()
        {
            int port = TestEnv.FreePort();
            TestEnv.PrepareSettings(s =>
            {
                s.SetComType(1);
                s.SetDevicePort(port);
                s.SetNodeCount(3);
            });
            Process device = TestEnv.StartDevice("--tcp " + port);
            MainFrame frame = TestEnv.StartMainFrame();
            try
            {
                TestEnv.Call(frame, "OnBtnConnectDeviceClick", null, EventArgs.Empty);
                InternetThread thread = (InternetThread)TestEnv.Get(frame, "m_InternetThread");
                // Each setter writes registers on the device, and RegisterStateCheck(register,
                // value) reads one back. For example, SetFilterClass(3) shows up as register 0
                // holding 3, and StartMotor(40) as register 16 holding 40.
                thread.SetLaserSwitchAll(1, 0, 1);
                thread.SetFilterClass(3);
                thread.StartMotor(40);
                thread.SetDirectionSwitch(1);
                thread.ModifyFixValue(650, 1);
                Assert.True(thread.RegisterStateCheck(1, 1));
                Assert.True(thread.RegisterStateCheck(7, 0));
                Assert.True(thread.RegisterStateCheck(8, 1));
                Assert.True(thread.RegisterStateCheck(0, 3));
                Assert.True(thread.RegisterStateCheck(16, 40));
                Assert.True(thread.RegisterStateCheck(18, 1));
                Assert.True(thread.RegisterStateCheck(13, 650));
                // Register 0 holds 3, so a check for 4 is false, which shows the check compares
                // the value and does not just read it.
                Assert.False(thread.RegisterStateCheck(0, 4));

                // The window is told the motor power state that was written.
                TestEnv.WaitFor(() => false, 1);
                bool? power = null;
                // Replaces the window's callback with one that records the state it is given.
                frame.Thread_MotorPower_State = state => power = state;
                thread.SetMotorPower(true);
                // The state from SetMotorPower(true) must reach this callback within 5 s.
                Assert.True(TestEnv.WaitFor(() => power == true, 5));
            }
            finally
            {
                TestEnv.Close(frame);
                TestEnv.Stop(device);
            }
        }

        [Fact]
        public void SerialAcquisitionShowsTheDetectorsAndStopClosesThePort()
        {
            string dir = TestEnv.NewTempDir();
            // socat links two pseudo-terminals as ttyA and ttyB in the temp folder; the program
            // opens ttyA and the device program opens ttyB.
            Process socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + dir + "/ttyA pty,raw,echo=0,link=" + dir + "/ttyB") { UseShellExecute = false });
            // Waits up to 10 s for socat to create both links.
            Assert.True(TestEnv.WaitFor(() => File.Exists(dir + "/ttyA") && File.Exists(dir + "/ttyB"), 10));
            string dataDir = TestEnv.PrepareSettings(s =>
            {
                s.SetComType(0);
                s.SetPortNameSerialPort(dir + "/ttyA");
                s.SetAutoConnectEnabled(1);
                s.SetNodeCount(3);
                s.SetTestModeEnabled(1);
                s.SetReadIntervalTestMode(300);
            });
            Process device = TestEnv.StartDevice("--rtu " + dir + "/ttyB");
            // AutoConnectEnabled: the service starts with the window.
            MainFrame frame = TestEnv.StartMainFrame();
            try
            {
                DataGridView grid = Rows(frame);
                Assert.True(TestEnv.WaitFor(() => "3.000".Equals(grid.Rows[2].Cells[5].Value)));
                Assert.Equal("-0.500", grid.Rows[1].Cells[5].Value);
                // The status names the port, and the 9600 baud rate is not set by this test.
                Assert.StartsWith("服务已启动：串口通信(串口号：" + dir + "/ttyA ; 波特率：9600)", Status(frame));
                Assert.True(SavedRows(dataDir, 3) > 0);

                TestEnv.Call(frame, "OnBtnDisConnectDeviceClick", null, EventArgs.Empty);
                // Stopping the service must close the port, which is read here through the serial
                // thread's private flag.
                Assert.False((bool)TestEnv.Get(TestEnv.Get(frame, "m_SerialThread"), "m_IsSerialPortOpen"));
            }
            finally
            {
                TestEnv.Close(frame);
                TestEnv.Stop(device);
                TestEnv.Stop(socat);
            }
        }
    }
}
