using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's windows share Setting.db beside the test assembly: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrabeZo.Tests
{
    /// <summary>
    /// Helpers: private members by reflection, temporary folders, the settings file the program
    /// reads at start, the device stand-in and a started MainFrame.
    /// </summary>
    static class TestEnv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drabezo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Pumps the window's messages until the condition holds or 30 s pass.</summary>
        public static bool WaitFor(Func<bool> cond, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (cond()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>
        /// Writes a new Setting.db beside the program (as its first start does), data saved in a
        /// new folder, then applies the test's changes. Returns the data folder.
        /// </summary>
        public static string PrepareSettings(Action<Setting> change)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.db");
            File.Delete(file);
            string dataDir = NewTempDir();
            Database db = new Database(DataSource.SQLite);
            db.Open(file);
            Setting setting = new Setting(db);
            setting.LoadFromDb();
            setting.SetSaveDataDir(dataDir);
            change(setting);
            setting.SaveToDb();
            db.Close();
            return dataDir;
        }

        public static MainFrame StartMainFrame()
        {
            MainFrame frame = new MainFrame();
            frame.Show();
            WaitFor(() => frame.IsHandleCreated);
            return frame;
        }

        /// <summary>Stops the service and releases the window without the exit question.</summary>
        public static void Close(MainFrame frame)
        {
            Call(frame, "DoClosed");
            ((StreamWriter)Get(frame, "m_StreamWriter_Log")).Close();
            frame.Dispose();
        }

        /// <summary>Starts the device stand-in with the shipped register file (detectors 1-3).</summary>
        public static Process StartDevice(string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "DrabeZoDevice.exe registers.txt " + args)
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            Process device = Process.Start(psi);
            string line; // it prints where it listens once ready
            while ((line = device.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            new Thread(() => { while (device.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
            return device;
        }

        public static void Stop(Process process)
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit(5000);
        }
    }
}
