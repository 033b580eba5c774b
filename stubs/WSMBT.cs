// Stand-in for the WSMBT Modbus TCP library, which no registry serves here: a small real Modbus TCP client.
using System;
using System.Net.Sockets;

namespace WSMBT
{
    public enum Mode { TCP_IP }

    public enum Result
    {
        SUCCESS, TIMEOUT, ISCLOSED, CONNECT_ERROR,
        ILLEGAL_FUNCTION, ILLEGAL_DATA_ADDRESS, ILLEGAL_DATA_VALUE, SLAVE_DEVICE_FAILURE,
        ACKNOWLEDGE, SLAVE_DEVICE_BUSY, RESPONSE_ERROR
    }

    public class WSMBTControl
    {
        private readonly object m_Lock = new object();
        private Socket m_Socket;
        private ushort m_TransactionId;
        private string m_LastError = "SUCCESS: no error";

        public Mode Mode { get; set; }

        /// <summary>Milliseconds to wait for a reply (and for Connect).</summary>
        public int ResponseTimeout { get; set; } = 1000;

        /// <summary>The licence check stays in force: no key passes it. Everything else works regardless.</summary>
        public bool LicenseKey(string key)
        {
            return false;
        }

        public Result Connect(string ip, int port)
        {
            lock (m_Lock)
            {
                CloseSocket();
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    IAsyncResult ar = s.BeginConnect(ip, port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(Math.Max(ResponseTimeout, 1)))
                    {
                        s.Close();
                        return Fail(Result.CONNECT_ERROR, "no connection to " + ip + ":" + port + " within " + ResponseTimeout + " ms");
                    }
                    s.EndConnect(ar);
                    s.NoDelay = true;
                }
                catch (Exception ex)
                {
                    s.Close();
                    return Fail(Result.CONNECT_ERROR, "cannot connect to " + ip + ":" + port + ": " + ex.Message);
                }
                m_Socket = s;
                return Ok();
            }
        }

        public void Close()
        {
            lock (m_Lock)
                CloseSocket();
        }

        /// <summary>Function 3. The registers go into registers[0..quantity-1].</summary>
        public Result ReadHoldingRegisters(byte unitId, ushort address, ushort quantity, short[] registers)
        {
            lock (m_Lock)
            {
                if (registers == null || quantity < 1 || quantity > 125 || registers.Length < quantity)
                    return Fail(Result.ILLEGAL_DATA_VALUE, "quantity must be 1..125 and fit the register array");
                byte[] pdu = { 3, (byte)(address >> 8), (byte)address, (byte)(quantity >> 8), (byte)quantity };
                byte[] reply;
                Result r = Transact(unitId, pdu, out reply);
                if (r != Result.SUCCESS)
                    return r;
                if (reply.Length != 2 + 2 * quantity || reply[1] != 2 * quantity)
                    return Fail(Result.RESPONSE_ERROR, "reply to function 3 has the wrong length");
                for (int i = 0; i < quantity; i++)
                    registers[i] = (short)((reply[2 + 2 * i] << 8) | reply[3 + 2 * i]);
                return Ok();
            }
        }

        /// <summary>Function 6.</summary>
        public Result WriteSingleRegister(byte unitId, ushort address, short value)
        {
            lock (m_Lock)
            {
                byte[] pdu = { 6, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
                byte[] reply;
                Result r = Transact(unitId, pdu, out reply);
                if (r != Result.SUCCESS)
                    return r;
                if (reply.Length != 5 || !SameBytes(reply, pdu, 5))
                    return Fail(Result.RESPONSE_ERROR, "reply to function 6 does not echo the request");
                return Ok();
            }
        }

        /// <summary>Function 16. Writes values[0..quantity-1].</summary>
        public Result WriteMultipleRegisters(byte unitId, ushort address, ushort quantity, short[] values)
        {
            lock (m_Lock)
            {
                if (values == null || quantity < 1 || quantity > 123 || values.Length < quantity)
                    return Fail(Result.ILLEGAL_DATA_VALUE, "quantity must be 1..123 and fit the value array");
                byte[] pdu = new byte[6 + 2 * quantity];
                pdu[0] = 16;
                pdu[1] = (byte)(address >> 8); pdu[2] = (byte)address;
                pdu[3] = (byte)(quantity >> 8); pdu[4] = (byte)quantity;
                pdu[5] = (byte)(2 * quantity);
                for (int i = 0; i < quantity; i++)
                {
                    pdu[6 + 2 * i] = (byte)(values[i] >> 8);
                    pdu[7 + 2 * i] = (byte)values[i];
                }
                byte[] reply;
                Result r = Transact(unitId, pdu, out reply);
                if (r != Result.SUCCESS)
                    return r;
                if (reply.Length != 5 || !SameBytes(reply, pdu, 5))
                    return Fail(Result.RESPONSE_ERROR, "reply to function 16 does not echo address and quantity");
                return Ok();
            }
        }

        /// <summary>"NAME: detail" for the last call's result.</summary>
        public string GetLastErrorString()
        {
            return m_LastError;
        }

        // Sends one request and waits for the reply PDU with the same transaction id.
        private Result Transact(byte unitId, byte[] pdu, out byte[] reply)
        {
            reply = null;
            lock (m_Lock)
            {
                if (m_Socket == null)
                    return Fail(Result.ISCLOSED, "the connection is not open");
                try
                {
                    // Drop late bytes of an earlier, timed-out request.
                    byte[] junk = new byte[1024];
                    while (m_Socket.Available > 0)
                        m_Socket.Receive(junk);

                    ushort tid = ++m_TransactionId;
                    byte[] frame = new byte[7 + pdu.Length];
                    frame[0] = (byte)(tid >> 8); frame[1] = (byte)tid;
                    frame[4] = (byte)((pdu.Length + 1) >> 8); frame[5] = (byte)(pdu.Length + 1);
                    frame[6] = unitId;
                    Buffer.BlockCopy(pdu, 0, frame, 7, pdu.Length);
                    m_Socket.Send(frame);

                    DateTime deadline = DateTime.UtcNow.AddMilliseconds(ResponseTimeout);
                    while (true)
                    {
                        byte[] header = new byte[7];
                        Result r = ReceiveExactly(header, deadline);
                        if (r != Result.SUCCESS)
                            return r;
                        int len = (header[4] << 8) | header[5];
                        if (len < 2 || len > 254)
                        {
                            CloseSocket();
                            return Fail(Result.RESPONSE_ERROR, "reply header has a bad length " + len + "; connection closed");
                        }
                        byte[] body = new byte[len - 1];
                        r = ReceiveExactly(body, deadline);
                        if (r != Result.SUCCESS)
                            return r;
                        if (((header[0] << 8) | header[1]) != tid)
                            continue; // a late reply to an earlier request
                        if (header[6] != unitId || (body[0] & 0x7F) != pdu[0])
                            return Fail(Result.RESPONSE_ERROR, "reply is for another unit or function");
                        if ((body[0] & 0x80) != 0)
                            return Exception(body.Length > 1 ? body[1] : 0);
                        reply = body;
                        return Result.SUCCESS;
                    }
                }
                catch (SocketException ex)
                {
                    CloseSocket();
                    return Fail(Result.ISCLOSED, "the connection dropped: " + ex.Message);
                }
                catch (ObjectDisposedException)
                {
                    CloseSocket();
                    return Fail(Result.ISCLOSED, "the connection is not open");
                }
            }
        }

        private Result ReceiveExactly(byte[] buffer, DateTime deadline)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0 || !m_Socket.Poll(left * 1000, SelectMode.SelectRead))
                    return Fail(Result.TIMEOUT, "no reply within " + ResponseTimeout + " ms");
                int n = m_Socket.Receive(buffer, got, buffer.Length - got, SocketFlags.None);
                if (n == 0)
                {
                    CloseSocket();
                    return Fail(Result.ISCLOSED, "the peer closed the connection");
                }
                got += n;
            }
            return Result.SUCCESS;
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

        private static bool SameBytes(byte[] a, byte[] b, int count)
        {
            for (int i = 0; i < count; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        private void CloseSocket()
        {
            if (m_Socket != null)
            {
                try { m_Socket.Close(); } catch (Exception) { }
                m_Socket = null;
            }
        }

        private Result Ok()
        {
            m_LastError = "SUCCESS: no error";
            return Result.SUCCESS;
        }

        private Result Fail(Result r, string text)
        {
            m_LastError = r + ": " + text;
            return r;
        }
    }
}
