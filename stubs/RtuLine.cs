// Part of the stand-ins: the Modbus RTU framing and the serial-line wait shared by the WSMBS master (Stubs.dll)
// and the device stand-in (DrabeZoDevice.exe, which compiles this file in as well).
using System.IO;
using System.Runtime.InteropServices;

namespace Stubs
{
    internal static class RtuLine
    {
        // CRC-16/Modbus: polynomial 0xA001 (reflected), initial 0xFFFF; sent low byte first.
        public static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Writes the CRC of frame[0..Length-3] into its last two bytes.</summary>
        public static byte[] AddCrc(byte[] frame)
        {
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        /// <summary>True when the last two of frame[0..length-1] are the CRC of the others.</summary>
        public static bool CrcOk(byte[] frame, int length)
        {
            ushort crc = Crc16(frame, length - 2);
            return frame[length - 2] == (byte)crc && frame[length - 1] == (byte)(crc >> 8);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", EntryPoint = "poll", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        /// <summary>
        /// True when fd has bytes to read within timeoutMs; false on a time-out or an interrupted wait.
        /// Throws when the other end of the line has hung up.
        /// </summary>
        public static bool Poll(int fd, int timeoutMs)
        {
            PollFd[] fds = { new PollFd { fd = fd, events = 1 /* POLLIN */ } };
            int r = poll(fds, 1, timeoutMs);
            if (r < 0)
            {
                int errno = Marshal.GetLastWin32Error();
                if (errno == 4) return false; // EINTR
                throw new IOException("poll failed, errno " + errno);
            }
            if (r > 0 && (fds[0].revents & 0x38) != 0 && (fds[0].revents & 1) == 0) // POLLERR|POLLHUP|POLLNVAL only
                throw new IOException("the line hung up");
            return r > 0;
        }
    }
}
