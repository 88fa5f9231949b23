/*
 * Gives each serial test its own pair of connected pseudo-terminals. The constructor prepares a
 * per-process folder and takes the next COM number, then starts socat and waits for both links
 * before it opens the peer end. A simulator or clsSerial opens its end by COM number, while the
 * test writes with Send and reads exact byte counts with Receive. The folder and the counter are
 * static, so all pairs in one process share the folder and get distinct numbers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TORLATIX.ValvaRiaCOMM_V4;

namespace OSD_Simulator.Tests
{
    /// <summary>
    /// A pseudo-terminal pair from socat: one end is linked as $VALVARIA_COM_DIR/COMn, so a
    /// simulator opens it by its COM number; the test talks through the other end.
    /// </summary>
    internal sealed class PtyPair : IDisposable
    {
        /// <summary>
        /// The process id in the name keeps two test processes that run at once out of each other's
        /// folder.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "osd-sim-tests-" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// Interlocked.Increment returns the new value, so the first pair gets COM11 and the next
        /// COM12, even when pairs are built on several threads.
        /// </summary>
        private static int s_NextCom = 10;

        private readonly Process m_Socat;
        private readonly string[] m_Links;

        public PtyPair()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("VALVARIA_COM_DIR", Folder);
            ComPort = Interlocked.Increment(ref s_NextCom);
            string device = clsSerial.GetPortName(ComPort);
            string peer = Path.Combine(Folder, "peer" + ComPort);
            m_Links = new[] { device, peer };
            // Both pty endpoints are raw with echo off, and each is reached through its link path;
            // socat copies bytes between the two.
            m_Socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + device + " pty,raw,echo=0,link=" + peer) { UseShellExecute = false });
            try
            {
                var watch = Stopwatch.StartNew();
                // socat creates the links after it has started, so this polls every 20 ms and
                // gives up after 5 s.
                while (!(File.Exists(device) && File.Exists(peer)))
                {
                    if (watch.ElapsedMilliseconds > 5000)
                        throw new TimeoutException("socat made no pty pair (Debian package socat)");
                    Thread.Sleep(20);
                }

                Peer = new TtyStream(peer, 9600) { ReadTimeout = 3000 };
            }
            catch
            {
                // On any failure here, socat is killed and its links are deleted before
                // rethrowing, so no socat process outlives a failed constructor.
                StopSocat();
                throw;
            }
        }

        public int ComPort { get; }

        public TtyStream Peer { get; }

        public void Send(params byte[] data)
        {
            Peer.Write(data, 0, data.Length);
        }

        public byte[] Receive(int count)
        {
            var data = new byte[count];
            // Read may return fewer bytes than asked for, so the loop keeps filling the rest of
            // the buffer: for count 10, reads of 4 and then 6 end it.
            for (int read = 0; read < count;)
                read += Peer.Read(data, read, count - read);
            return data;
        }

        public void Dispose()
        {
            Peer.Dispose();
            StopSocat();
        }

        private void StopSocat()
        {
            if (!m_Socat.HasExited)
            {
                m_Socat.Kill();
                m_Socat.WaitForExit(2000);
            }

            m_Socat.Dispose();
            // File.Delete does not throw for a path that does not exist, so this also works when
            // socat never made the links.
            foreach (string link in m_Links)
                File.Delete(link);
        }
    }
}
