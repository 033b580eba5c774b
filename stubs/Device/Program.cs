// Stand-in for the DrabeZo gateway and its wireless tilt sensors: a Modbus slave serving holding registers over
// Modbus TCP (127.0.0.1:PORT) and/or Modbus RTU on a serial path (one end of a socat pty pair), from a register file.
//
// Usage: mono DrabeZoDevice.exe REGISTER_FILE [--tcp PORT] [--rtu SERIAL_PATH]
//
// Register file: one line a detector: its unit address, then its 17 holding registers (0..16) as integers
// (decimal, negative allowed, or 0x hex), separated by spaces; '#' starts a comment. Functions 3, 6 and 16 are
// answered for the listed units; other functions get exception 1; an unlisted unit gets no reply at all.
// Writes are kept in memory; registers not in the file read as 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Stubs;

namespace DrabeZoDevice
{
    /// <summary>
    /// Main reads the arguments and fills s_Units, which maps each unit address to its register
    /// map, before any service starts. It then starts a background thread for the TCP listener,
    /// which starts one more thread per client, and/or a thread for the serial line, and waits for
    /// all of them to end. Both transports turn each request into a unit address and a PDU for
    /// Process. Process holds s_Lock while it reads or writes the shared register maps and while it
    /// logs, so a write made on one transport is seen on the other. TCP requests are framed by the
    /// MBAP length field. RTU requests are framed by the length that functions 3, 6 and 16 imply,
    /// or otherwise by a 20 ms silence, and their CRC is checked before use.
    /// </summary>
    internal static class Program
    {
        private static readonly object s_Lock = new object();
        private static readonly Dictionary<byte, Dictionary<ushort, ushort>> s_Units = new Dictionary<byte, Dictionary<ushort, ushort>>();
        private const int RegisterCount = 17;

        private static int Main(string[] args)
        {
            string file = null, rtuPath = null;
            int tcpPort = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tcp" && i + 1 < args.Length) tcpPort = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--rtu" && i + 1 < args.Length) rtuPath = args[++i];
                else if (file == null && !args[i].StartsWith("--")) file = args[i];
                else return Usage("unknown argument " + args[i]);
            }
            if (file == null || (tcpPort < 0 && rtuPath == null))
                return Usage(null);
            try
            {
                Load(file);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("DrabeZoDevice: " + ex.Message);
                return 2;
            }
            Log("loaded " + s_Units.Count + " detector(s) from " + file + ": units " + string.Join(",", new List<byte>(s_Units.Keys)));

            List<Thread> services = new List<Thread>();
            if (tcpPort >= 0)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, tcpPort);
                try { listener.Start(); }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("DrabeZoDevice: cannot listen on 127.0.0.1:" + tcpPort + ": " + ex.Message);
                    return 3;
                }
                Log("Modbus TCP listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                services.Add(Start(() => AcceptLoop(listener)));
            }
            if (rtuPath != null)
            {
                FileStream port;
                try { port = new FileStream(rtuPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1); }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("DrabeZoDevice: cannot open " + rtuPath + ": " + ex.Message);
                    return 3;
                }
                Log("Modbus RTU listening on " + rtuPath);
                services.Add(Start(() => RtuLoop(port, rtuPath)));
            }
            foreach (Thread t in services)
                t.Join();
            return 1;
        }

        private static int Usage(string error)
        {
            if (error != null) Console.Error.WriteLine("DrabeZoDevice: " + error);
            Console.Error.WriteLine("usage: mono DrabeZoDevice.exe REGISTER_FILE [--tcp PORT] [--rtu SERIAL_PATH]");
            return 2;
        }

        private static Thread Start(ThreadStart body)
        {
            Thread t = new Thread(body) { IsBackground = true };
            t.Start();
            return t;
        }

        private static void Log(string line)
        {
            lock (s_Lock)
            {
                Console.Out.WriteLine("DrabeZoDevice: " + line);
                Console.Out.Flush();
            }
        }

        // ---- register file ----

        private static void Load(string file)
        {
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                string[] words = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                string where = file + " line " + (n + 1) + ": ";
                if (words.Length != 1 + RegisterCount)
                    throw new FormatException(where + "expected an address and " + RegisterCount + " registers, found " + words.Length + " numbers");
                int address = ParseInt(words[0], where);
                if (address < 1 || address > 247)
                    throw new FormatException(where + "unit address " + address + " is not 1..247");
                if (s_Units.ContainsKey((byte)address))
                    throw new FormatException(where + "unit " + address + " is listed twice");
                Dictionary<ushort, ushort> regs = new Dictionary<ushort, ushort>();
                for (int i = 0; i < RegisterCount; i++)
                {
                    int v = ParseInt(words[1 + i], where);
                    if (v < short.MinValue || v > ushort.MaxValue)
                        throw new FormatException(where + "register value " + words[1 + i] + " does not fit 16 bits");
                    regs[(ushort)i] = (ushort)v;
                }
                s_Units[(byte)address] = regs;
            }
        }

        private static int ParseInt(string s, string where)
        {
            bool negative = s.StartsWith("-");
            string body = negative || s.StartsWith("+") ? s.Substring(1) : s;
            long v;
            bool ok = body.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.TryParse(body.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out v)
                : long.TryParse(body, NumberStyles.None, CultureInfo.InvariantCulture, out v);
            if (!ok || v > int.MaxValue)
                throw new FormatException(where + "'" + s + "' is not an integer");
            return (int)(negative ? -v : v);
        }

        // ---- Modbus application layer ----

        // Returns the reply PDU, or null when the unit is unknown (no reply at all).
        private static byte[] Process(string via, byte unit, byte[] pdu)
        {
            byte function = pdu.Length > 0 ? pdu[0] : (byte)0;
            lock (s_Lock)
            {
                Dictionary<ushort, ushort> regs;
                if (!s_Units.TryGetValue(unit, out regs))
                {
                    Log(via + " unit " + unit + " function " + function + ": unknown unit, no reply");
                    return null;
                }
                byte[] reply = Answer(regs, pdu);
                string what = reply[0] >= 0x80 ? "exception " + reply[1] : "ok";
                if ((function == 3 || function == 6 || function == 16) && pdu.Length >= 5)
                    what = "address " + ((pdu[1] << 8) | pdu[2]) + (function == 6 ? " value " + (short)((pdu[3] << 8) | pdu[4]) : " quantity " + ((pdu[3] << 8) | pdu[4])) + ": " + what;
                Log(via + " unit " + unit + " function " + function + " " + what);
                return reply;
            }
        }

        private static byte[] Answer(Dictionary<ushort, ushort> regs, byte[] pdu)
        {
            byte function = pdu[0];
            if (function != 3 && function != 6 && function != 16)
                return Error(function, 1);
            if (pdu.Length < 5)
                return Error(function, 3);
            int address = (pdu[1] << 8) | pdu[2];
            int word = (pdu[3] << 8) | pdu[4];
            ushort v;
            switch (function)
            {
                case 3:
                    if (word < 1 || word > 125 || pdu.Length != 5) return Error(function, 3);
                    if (address + word > 65536) return Error(function, 2);
                    byte[] reply = new byte[2 + 2 * word];
                    reply[0] = 3;
                    reply[1] = (byte)(2 * word);
                    for (int i = 0; i < word; i++)
                    {
                        regs.TryGetValue((ushort)(address + i), out v);
                        reply[2 + 2 * i] = (byte)(v >> 8);
                        reply[3 + 2 * i] = (byte)v;
                    }
                    return reply;
                case 6:
                    if (pdu.Length != 5) return Error(function, 3);
                    regs[(ushort)address] = (ushort)word;
                    return (byte[])pdu.Clone();
                default: // 16
                    if (word < 1 || word > 123 || pdu.Length < 6 || pdu[5] != 2 * word || pdu.Length != 6 + 2 * word)
                        return Error(function, 3);
                    if (address + word > 65536) return Error(function, 2);
                    for (int i = 0; i < word; i++)
                        regs[(ushort)(address + i)] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                    return new byte[] { 16, pdu[1], pdu[2], pdu[3], pdu[4] };
            }
        }

        private static byte[] Error(byte function, byte code)
        {
            return new byte[] { (byte)(function | 0x80), code };
        }

        // ---- Modbus TCP ----

        private static void AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Start(() => ServeClient(client));
            }
        }

        private static void ServeClient(TcpClient client)
        {
            string via = "tcp " + client.Client.RemoteEndPoint;
            Log(via + " connected");
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[7];
                while (ReadExactly(stream, header))
                {
                    int length = (header[4] << 8) | header[5];
                    if (header[2] != 0 || header[3] != 0 || length < 2 || length > 254)
                    {
                        Log(via + " bad MBAP header, closing");
                        break;
                    }
                    byte[] pdu = new byte[length - 1];
                    if (!ReadExactly(stream, pdu))
                        break;
                    byte[] reply = Process(via, header[6], pdu);
                    if (reply == null)
                        continue;
                    byte[] frame = new byte[7 + reply.Length];
                    Buffer.BlockCopy(header, 0, frame, 0, 4);
                    frame[4] = (byte)((reply.Length + 1) >> 8);
                    frame[5] = (byte)(reply.Length + 1);
                    frame[6] = header[6];
                    Buffer.BlockCopy(reply, 0, frame, 7, reply.Length);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception ex)
            {
                Log(via + " error: " + ex.Message);
            }
            client.Close();
            Log(via + " disconnected");
        }

        private static bool ReadExactly(Stream stream, byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        // ---- Modbus RTU ----

        private const int GapMs = 20; // a silent gap this long ends a frame

        private static void RtuLoop(FileStream port, string path)
        {
            string via = "rtu " + path;
            int fd = port.SafeFileHandle.DangerousGetHandle().ToInt32();
            List<byte> buf = new List<byte>();
            byte[] chunk = new byte[512];
            try
            {
                while (true)
                {
                    if (RtuLine.Poll(fd, buf.Count == 0 ? 1000 : GapMs))
                    {
                        int n = port.Read(chunk, 0, chunk.Length);
                        if (n <= 0)
                            throw new IOException("end of stream");
                        for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                    }
                    else if (buf.Count > 0)
                    {
                        // Gap: whatever is buffered is one frame (used for functions of unknown length).
                        byte[] frame = buf.ToArray();
                        buf.Clear();
                        if (frame.Length >= 4 && RtuLine.CrcOk(frame, frame.Length))
                            HandleRtu(port, via, frame);
                        else
                            Log(via + " dropped " + frame.Length + " byte(s): bad CRC or too short");
                        continue;
                    }
                    // Frames of known length are handled as soon as they are complete.
                    while (buf.Count >= 2)
                    {
                        int expected = ExpectedLength(buf);
                        if (expected <= 0 || buf.Count < expected)
                            break;
                        byte[] frame = buf.GetRange(0, expected).ToArray();
                        buf.RemoveRange(0, expected);
                        if (RtuLine.CrcOk(frame, frame.Length))
                            HandleRtu(port, via, frame);
                        else
                        {
                            Log(via + " dropped " + (frame.Length + buf.Count) + " byte(s): bad CRC");
                            buf.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log(via + " stopped: " + ex.Message);
            }
        }

        // 0 when the length is unknown (wait for the gap), -1 when more bytes are needed to tell.
        private static int ExpectedLength(List<byte> buf)
        {
            switch (buf[1])
            {
                case 3:
                case 6:
                    return 8;
                case 16:
                    return buf.Count < 7 ? -1 : 9 + buf[6];
                default:
                    return 0;
            }
        }

        private static void HandleRtu(FileStream port, string via, byte[] frame)
        {
            byte[] pdu = new byte[frame.Length - 3];
            Buffer.BlockCopy(frame, 1, pdu, 0, pdu.Length);
            byte[] reply = Process(via, frame[0], pdu);
            if (reply == null)
                return;
            byte[] outFrame = new byte[reply.Length + 3];
            outFrame[0] = frame[0];
            Buffer.BlockCopy(reply, 0, outFrame, 1, reply.Length);
            RtuLine.AddCrc(outFrame);
            port.Write(outFrame, 0, outFrame.Length);
            port.Flush();
        }
    }
}
