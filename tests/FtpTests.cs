/*
 * Exercises the FTP client and the SQLite-to-CSV export against real local resources. The upload
 * test runs a pyftpdlib server as a child process on a loopback port and sends files through
 * Galralix_Ftp. It polls the client's DB and CSV result lists, which keep growing from one upload
 * to the next, and compares bytes both on the server's disk and after a download. The export test
 * fills a monthly database and builds a MainFrame without running its constructor. It injects the
 * fields the export reads by reflection, then checks the CSV files, one per detector.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace DrabeZo.Tests
{
    public class FtpTests
    {
        // Internal types are visible to DrabeZo.Tests (InternalsVisibleTo); MainFrame's private members by reflection.
        static object Call(object o, string name, params object[] args)
        {
            // Matches only on name and parameter count and takes the first non-public instance
            // method found, so overloads with the same number of parameters are not told apart.
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        static bool WaitFor(Func<bool> cond)
        {
            // Polls up to 100 times at 100 ms, about 10 s in all, without pumping window messages,
            // unlike TestEnv.WaitFor.
            for (int i = 0; i < 100; i++) { if (cond()) return true; Thread.Sleep(100); }
            return false;
        }

        static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drabezo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UploadMakesFoldersAndFileArrivesWithSameBytes()
        {
            string root = NewTempDir(), local = NewTempDir();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The pyftpdlib options work as follows: -i and -p set the bind address and port, and
            // -w grants write access. -u and -P set the login the client uses below, and -d makes
            // root the served folder.
            var psi = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u FtpTest -P 123456 -d " + root)
            { UseShellExecute = false, RedirectStandardError = true };
            Process server = Process.Start(psi);
            // Reading stderr asynchronously keeps the server from stalling on a full pipe.
            server.BeginErrorReadLine();
            try
            {
                var ftp = new Galralix_Ftp(null);
                ftp.SetFtpAddress("127.0.0.1", port);
                ftp.SetUserParam("FtpTest", "123456");
                Assert.True(WaitFor(() => ftp.PingFtp()), "FTP server did not answer");

                byte[] data = new byte[70000];
                new Random(1).NextBytes(data);
                File.WriteAllBytes(Path.Combine(local, "2026-12.db"), data);
                // A count of 2 keeps the completion handler from posting to a MainFrame owner after this one upload.
                ftp.SetFileCount_DB(2);
                string error = "";
                // Started off any test synchronization context, so the completion runs on the thread pool.
                Assert.True(Task.Run(() => ftp.UpLoadToFtpAsync_DB(Path.Combine(local, "2026-12.db"), "DrabeZo\\2026\\12\\DataBase", ref error)).Result, error);

                // The completion fills the list after the call above returns, so the list is
                // polled rather than read at once.
                Assert.True(WaitFor(() => ftp.m_ListUploadResult_DB.Count > 0), "upload did not complete");
                Assert.Equal(1, ftp.m_ListUploadResult_DB[0]);
                // The backslash path arrives as nested folders under root,
                // DrabeZo/2026/12/DataBase. The upload therefore created all four levels before
                // storing the 70,000 bytes unchanged.
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(root, "DrabeZo/2026/12/DataBase/2026-12.db")));

                // Downloaded by its name on the server, the file comes back whole.
                string back = Path.Combine(local, "back");
                Assert.True(ftp.DownLoadFromFtp("DrabeZo/2026/12/DataBase/2026-12.db", back, ref error), error);
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(back, "2026-12.db")));

                // A DB upload still running when a CSV upload starts reports into the DB list.
                File.WriteAllBytes(Path.Combine(local, "2026-11.db"), new byte[32 << 20]);
                File.WriteAllText(Path.Combine(local, "1-Readings-2026-11.csv"), "ID\r\n");
                // Both counts again exceed the number of uploads started here, one of each, as
                // with the first upload.
                ftp.SetFileCount_DB(2);
                ftp.SetFileCount_CSV(3);
                Assert.True(Task.Run(() => ftp.UpLoadToFtpAsync_DB(Path.Combine(local, "2026-11.db"), "DrabeZo\\2026\\11\\DataBase", ref error)
                    && ftp.UpLoadToFtpAsync_CSV(Path.Combine(local, "1-Readings-2026-11.csv"), "DrabeZo\\2026\\11\\CSV", ref error)).Result, error);
                // The lists are never cleared, so a total of 3 is the earlier DB result plus one
                // new DB result and one CSV result.
                Assert.True(WaitFor(() => ftp.m_ListUploadResult_DB.Count + ftp.m_ListUploadResult_CSV.Count == 3), "uploads did not complete");
                // The DB list holds the first upload's 1 and the large upload's 1, and the CSV
                // list holds only its own result.
                Assert.Equal(new[] { 1, 1 }, ftp.m_ListUploadResult_DB);
                Assert.Equal(new[] { 1 }, ftp.m_ListUploadResult_CSV);
            }
            finally
            {
                // Waits at most 5 s for the server to exit before its root folder is deleted.
                server.Kill();
                server.WaitForExit(5000);
                Directory.Delete(root, true);
                Directory.Delete(local, true);
            }
        }

        [Fact]
        public void ConvertSqliteToCsvWritesOneFilePerDetector()
        {
            string dir = NewTempDir();
            // The insert below relies on Open leaving a RealData table in the new monthly file.
            var db = new Database(DataSource.MR040RealData);
            db.Open(dir, "2026-12.db");
            try
            {
                using (var cmd = new SQLiteCommand(db.GetDB()))
                {
                    // Two rows belong to detector 1 and one to detector 2. The 'a,b' note checks
                    // that a comma inside a field gets quoted.
                    cmd.CommandText = "INSERT INTO RealData(RecordTime,DetectorID,AngleX,Note) VALUES " +
                        "('2026-12-01 10:00:00',1,1.5,'a,b'),('2026-12-01 10:01:00',2,2.5,''),('2026-12-01 10:02:00',1,3.5,'')";
                    cmd.ExecuteNonQuery();
                }

                // The constructor is skipped (it reads Setting.db beside the runner and builds the whole window);
                // the conversion uses only m_DoserateData and m_ListFileFullName_CSV.
                var frame = (MainFrame)FormatterServices.GetUninitializedObject(typeof(MainFrame));
                // Component defines a finalizer, and suppressing it keeps that finalizer from
                // running on an object whose constructor never ran.
                GC.SuppressFinalize(frame);
                var files = new List<string>();
                typeof(MainFrame).GetField("m_DoserateData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, new DoserateData(db));
                typeof(MainFrame).GetField("m_ListFileFullName_CSV", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, files);

                var table = (System.Data.DataTable)Call(frame, "ConvertSqliteToCSV", 0);

                // The returned table holds all three rows, while files lists one CSV per detector
                // ID, with detector 1's file first.
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(2, files.Count);
                Assert.EndsWith("1-Readings-2026-12.csv", files[0]);
                Assert.EndsWith("2-Readings-2026-12.csv", files[1]);
                // The files are written to Temp/CSV under the database's folder. Detector 1's file
                // holds a header and its two rows.
                string[] lines = File.ReadAllLines(Path.Combine(dir, "Temp/CSV/1-Readings-2026-12.csv"));
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("ID,RecordTime,RTCTime,", lines[0]);
                Assert.StartsWith("1,2026-12-01 10:00:00,", lines[1]);
                Assert.Contains(",\"a,b\",", lines[1]);
                Assert.Equal(2, File.ReadAllLines(Path.Combine(dir, "Temp/CSV/2-Readings-2026-12.csv")).Length);
            }
            finally
            {
                // The database is closed first so the folder holds no open file when it is
                // deleted.
                db.Dispose();
                Directory.Delete(dir, true);
            }
        }
    }
}
