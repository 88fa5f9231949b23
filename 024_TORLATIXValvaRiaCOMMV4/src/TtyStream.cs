/*
 * Gives the serial drivers a Stream over a terminal device by calling the C library directly. The
 * constructor opens the path, switches the line to raw mode and sets the speed when SpeedCode
 * knows the rate. Read waits on poll before calling read, and Write loops until the C library has
 * taken every byte. The descriptor in m_Fd is shared by all calls until Dispose closes it and
 * marks it with -1.
 */
using System.Runtime.InteropServices;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// A Unix terminal device opened directly (raw mode, given speed), for ports that
    /// System.IO.Ports cannot open under Mono: pseudo terminals such as socat pairs or virtual
    /// ports have no modem lines, and Mono's SerialPort fails setting DTR there. Read waits at most
    /// ReadTimeout and then throws TimeoutException, like SerialPort's stream.
    /// </summary>
    internal sealed class TtyStream : Stream
    {
        /// <summary>
        /// Linux values of the C library's constants. O_NOCTTY keeps the opened device from
        /// becoming the process's controlling terminal.
        /// </summary>
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int TCSANOW = 0;
        private const short POLLIN = 1;
        private const int EINTR = 4;

        /// <summary>
        /// Mirrors C's struct pollfd, field for field in order, so poll can fill revents in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        /// <summary>
        /// The C functions return ssize_t, which IntPtr matches in size on both 32-bit and 64-bit
        /// processes.
        /// </summary>
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int cfsetspeed(byte[] termios, uint speed);

        private int m_Fd;

        public TtyStream(string path, int baudRate)
        {
            m_Fd = open(path, O_RDWR | O_NOCTTY);
            if (m_Fd < 0)
            {
                throw Error("open " + path);
            }

            // The termios layout differs between systems; the C library fills and reads it, so a
            // buffer larger than any layout is enough here.
            byte[] termios = new byte[256];
            // The exception is built before close, so errno from a failed close cannot replace the
            // tcgetattr error.
            if (tcgetattr(m_Fd, termios) != 0)
            {
                IOException ex = Error("tcgetattr " + path);
                close(m_Fd);
                throw ex;
            }

            // Raw mode turns off echo and line editing, so bytes pass unchanged and reads do not
            // wait for a line end.
            cfmakeraw(termios);
            uint speed = SpeedCode(baudRate);
            // Zero means an unknown rate, and then the device keeps the speed it already has.
            if (speed != 0)
            {
                cfsetspeed(termios, speed);
            }

            tcsetattr(m_Fd, TCSANOW, termios);
        }

        /// <summary>
        /// Passed straight to poll as milliseconds, where -1 waits without limit.
        /// </summary>
        public override int ReadTimeout { get; set; } = -1;

        public override bool CanTimeout => true;
        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var fds = new[] { new PollFd { fd = m_Fd, events = POLLIN } };
            int ready = poll(fds, 1, ReadTimeout);
            if (ready == 0)
            {
                throw new TimeoutException();
            }

            if (ready < 0)
            {
                // A signal that interrupts the wait gives 0 bytes instead of an exception.
                if (Marshal.GetLastWin32Error() == EINTR)
                {
                    return 0;
                }

                throw Error("poll");
            }

            // read fills its array from index 0. With offset 4 and count 10, up to 10 bytes go
            // into a temporary array and are then copied to buffer[4] onward.
            byte[] data = offset == 0 ? buffer : new byte[count];
            // Returns whatever is available, which may be fewer than count bytes.
            long got = read(m_Fd, data, (IntPtr)count).ToInt64();
            if (got < 0)
            {
                throw Error("read");
            }

            if (data != buffer)
            {
                Buffer.BlockCopy(data, 0, buffer, offset, (int)got);
            }

            return (int)got;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // write takes bytes from index 0, so the slice is first copied to the start of a new
            // array.
            byte[] data = new byte[count];
            Buffer.BlockCopy(buffer, offset, data, 0, count);
            int done = 0;
            // write may accept only part of the data. With count 100 and a first write of 60, the
            // next pass sends the last 40 bytes.
            while (done < count)
            {
                byte[] rest = done == 0 ? data : data.Skip(done).ToArray();
                long written = write(m_Fd, rest, (IntPtr)rest.Length).ToInt64();
                if (written < 0)
                {
                    throw Error("write");
                }

                done += (int)written;
            }
        }

        /// <summary>
        /// Nothing is buffered here, because Write hands every byte to the descriptor before it
        /// returns.
        /// </summary>
        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            // After closing, the descriptor is set to -1 so a second Dispose does not close it
            // again.
            if (m_Fd >= 0)
            {
                close(m_Fd);
                m_Fd = -1;
            }

            base.Dispose(disposing);
        }

        private static IOException Error(string what)
        {
            // With SetLastError set on the imports, this reads the errno of the last failing call.
            // It must run before any other such call.
            return new IOException(what + " failed (errno " + Marshal.GetLastWin32Error() + ")");
        }

        /// <summary>
        /// Linux speed codes (B9600 ...); other rates keep the device's speed.
        /// </summary>
        private static uint SpeedCode(int baudRate)
        {
            // For example, 9600 gives 13 and is applied, while 250000 gives 0, so the constructor
            // does not call cfsetspeed.
            switch (baudRate)
            {
                case 1200: return 9;
                case 2400: return 11;
                case 4800: return 12;
                case 9600: return 13;
                case 19200: return 14;
                case 38400: return 15;
                case 57600: return 0x1001;
                case 115200: return 0x1002;
                default: return 0;
            }
        }
    }
}
