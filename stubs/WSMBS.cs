// Stand-in for the WSMBS Modbus RTU (serial) library, which no registry serves here: a small real Modbus RTU master.
// Mono's SerialPort cannot open a pseudo-terminal, so the port path (e.g. /tmp/ttyA, one end of a socat pty pair)
// is opened as a FileStream and read with poll(2) for the timeout. Line settings (baud rate, parity, stop bits,
// DTR) are kept as given; a pty has none to apply.
using System;
using System.IO;
using Stubs;

namespace WSMBS
{
    public enum Mode { RTU }

    public enum Parity { None, Odd, Even }

    public enum Result
    {
        OK, TIMEOUT, ISCLOSED, CRC, OPEN_ERROR,
        ILLEGAL_FUNCTION, ILLEGAL_DATA_ADDRESS, ILLEGAL_DATA_VALUE, SLAVE_DEVICE_FAILURE,
        ACKNOWLEDGE, SLAVE_DEVICE_BUSY, RESPONSE_ERROR
    }

    public class WSMBSControl
    {
        private readonly object m_Lock = new object();
        private FileStream m_Port;
        private int m_Fd;
        private string m_LastError = "OK: no error";

        public Mode Mode { get; set; }
        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        /// <summary>Milliseconds to wait for a complete reply.</summary>
        public int ResponseTimeout { get; set; } = 1000;
        public bool DTREnable { get; set; }
        public Parity Parity { get; set; } = Parity.None;
        public int StopBits { get; set; } = 1;

        /// <summary>The licence check stays in force: no key passes it. Everything else works regardless.</summary>
        public bool LicenseKey(string key)
        {
            return false;
        }

        public Result Open()
        {
            lock (m_Lock)
            {
                ClosePort();
                try
                {
                    m_Port = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                    m_Fd = m_Port.SafeFileHandle.DangerousGetHandle().ToInt32();
                }
                catch (Exception ex)
                {
                    ClosePort();
                    return Fail(Result.OPEN_ERROR, "cannot open " + PortName + ": " + ex.Message);
                }
                return Ok();
            }
        }

        public void Close()
        {
            lock (m_Lock)
                ClosePort();
        }

        /// <summary>Function 3. The registers go into registers[0..quantity-1].</summary>
        public Result ReadHoldingRegisters(byte slave, ushort address, ushort quantity, short[] registers)
        {
            lock (m_Lock)
            {
                if (registers == null || quantity < 1 || quantity > 125 || registers.Length < quantity)
                    return Fail(Result.ILLEGAL_DATA_VALUE, "quantity must be 1..125 and fit the register array");
                if (m_Port == null)
                    return Fail(Result.ISCLOSED, "the port is not open");
                byte[] request = RtuLine.AddCrc(new byte[] { slave, 3, (byte)(address >> 8), (byte)address, (byte)(quantity >> 8), (byte)quantity, 0, 0 });
                byte[] reply = new byte[5 + 2 * quantity];
                try
                {
                    // Drop late bytes of an earlier, timed-out request.
                    byte[] junk = new byte[256];
                    while (RtuLine.Poll(m_Fd, 0))
                        if (m_Port.Read(junk, 0, junk.Length) <= 0)
                            break;

                    m_Port.Write(request, 0, request.Length);
                    m_Port.Flush();

                    DateTime deadline = DateTime.UtcNow.AddMilliseconds(ResponseTimeout);
                    int got = 0, expected = reply.Length;
                    while (got < expected)
                    {
                        int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                        if (left <= 0 || !RtuLine.Poll(m_Fd, left))
                            return Fail(Result.TIMEOUT, "no complete reply within " + ResponseTimeout + " ms");
                        int n = m_Port.Read(reply, got, expected - got);
                        if (n <= 0)
                        {
                            ClosePort();
                            return Fail(Result.ISCLOSED, "the port was closed");
                        }
                        got += n;
                        if (got >= 2 && (reply[1] & 0x80) != 0)
                            expected = 5; // exception reply
                    }
                }
                catch (Exception ex)
                {
                    ClosePort();
                    return Fail(Result.ISCLOSED, "the port failed: " + ex.Message);
                }

                int len = (reply[1] & 0x80) != 0 ? 5 : reply.Length;
                if (!RtuLine.CrcOk(reply, len))
                    return Fail(Result.CRC, "CRC error in the reply");
                if (reply[0] != slave || (reply[1] & 0x7F) != 3)
                    return Fail(Result.RESPONSE_ERROR, "reply is for another slave or function");
                if ((reply[1] & 0x80) != 0)
                    return Exception(reply[2]);
                if (reply[2] != 2 * quantity)
                    return Fail(Result.RESPONSE_ERROR, "reply byte count is wrong");
                for (int i = 0; i < quantity; i++)
                    registers[i] = (short)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
                return Ok();
            }
        }

        /// <summary>"NAME: detail" for the last call's result.</summary>
        public string GetLastErrorString()
        {
            return m_LastError;
        }

        private Result Exception(int code)
        {
            switch (code)
            {
                case 1: return Fail(Result.ILLEGAL_FUNCTION, "exception reply 1");
                case 2: return Fail(Result.ILLEGAL_DATA_ADDRESS, "exception reply 2");
                case 3: return Fail(Result.ILLEGAL_DATA_VALUE, "exception reply 3");
                case 4: return Fail(Result.SLAVE_DEVICE_FAILURE, "exception reply 4");
                case 5: return Fail(Result.ACKNOWLEDGE, "exception reply 5");
                case 6: return Fail(Result.SLAVE_DEVICE_BUSY, "exception reply 6");
                default: return Fail(Result.RESPONSE_ERROR, "unknown exception reply " + code);
            }
        }

        private void ClosePort()
        {
            if (m_Port != null)
            {
                try { m_Port.Dispose(); } catch (Exception) { }
                m_Port = null;
            }
        }

        private Result Ok()
        {
            m_LastError = "OK: no error";
            return Result.OK;
        }

        private Result Fail(Result r, string text)
        {
            m_LastError = r + ": " + text;
            return r;
        }
    }
}
