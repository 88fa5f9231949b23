/*
 * Exercises the simulators of frmGenericOSD over a PtyPair. Each simulator test seeds form values
 * and starts one simulator on the pair's COM number. It then sends a request and compares the
 * exact reply bytes or the changed form values. Two further tests use clsSerial and WThread
 * directly to check ACK/NACK handling and the watchdog timeout.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using TORLATIX.ValvaRiaCOMM_V4;
using Xunit;

namespace OSD_Simulator.Tests
{
    public class SerialSimulatorTests
    {
        /// <summary>
        /// These are the simulator indices passed to StartSimulator.
        /// </summary>
        private const int IPEK = 0, JTKANDA = 1, MINICAM = 2, ITV = 3, ROBOT = 4;

        /// <summary>
        /// Setup runs before StartSimulator, so the first answer already sees the seeded values.
        /// The simulator is stopped in finally, before the form and then the pair are disposed.
        /// </summary>
        private static void Run(int simulator, Action<frmGenericOSD> setup, Action<frmGenericOSD, PtyPair> exchange)
        {
            using (var pty = new PtyPair())
            using (var form = new frmGenericOSD())
            {
                setup(form);
                Assert.True(form.StartSimulator(simulator, pty.ComPort));
                try
                {
                    exchange(form, pty);
                }
                finally
                {
                    form.StopSimulator();
                }
            }
        }

        [Fact]
        public void IpekVC_AnswersGetterWithBigEndianFloat()
        {
            // The reply's four data bytes 3F 80 00 00 are 1.0 as a big-endian IEEE 754 single.
            Run(IPEK, f => f.valDistanceMain = 1.0, (f, pty) =>
            {
                pty.Send(0x02, 0x30, 0x01, 0x00, 0x00, 0x03);
                Assert.Equal(new byte[] { 0x02, 0x30, 0x01, 0x04, 0x00, 0x3F, 0x80, 0x00, 0x00, 0x03 }, pty.Receive(10));
            });
        }

        [Fact]
        public void IpekVC_SetterIsAppliedAndAcknowledged_UnknownGroupIsNot()
        {
            Run(IPEK, f => { }, (f, pty) =>
            {
                // group 5 does not exist: no ACK, so the next byte is the ACK of the setter
                pty.Send(0x02, 0x30, 0x05, 0x00, 0x00, 0x03);
                // The data 40 20 00 00 is 2.5 as a big-endian single, which the form then shows
                // with two decimals.
                pty.Send(0x02, 0x30, 0x02, 0x04, 0x00, 0x40, 0x20, 0x00, 0x00, 0x03);
                Assert.Equal(new byte[] { 0x06 }, pty.Receive(1));
                Assert.Equal(2.5, f.valDistanceMain);
                Assert.Equal("2.50", f.ooDistMain.sValue);
            });
        }

        [Fact]
        public void MiniCamCCU_MovesObjectAndSetsItsColours()
        {
            Run(MINICAM, f => { }, (f, pty) =>
            {
                // length 8 = command + 7 data bytes: object 2 (distance), row 5, column 3, colours 4 / 7
                pty.Send(0x08, 0x00, 0x20, 0x00, 0x02, 0x05, 0x03, 0x00, 0x04, 0x07);
                Assert.Equal(new byte[] { 0x01, 0x00, 0x06 }, pty.Receive(3));
                Assert.Equal(Color.DarkRed, f.ooDistMain.ForeColor);
                Assert.Equal(Color.White, f.ooDistMain.BackColor);
                Assert.Equal(3, f.ooDistMain.Col);
                Assert.Equal(5, f.ooDistMain.Row);
            });
        }

        [Fact]
        public void ITDV_robot_SendsStatusBlockFor0x41()
        {
            Run(ROBOT, f =>
            {
                f.valDistanceMain = 12.34;
                f.m_valInclinationL = 1.5;
                f.m_valInclinationT = -2;
                f.m_valPan = 90;
                f.m_valRotation = -90;
            }, (f, pty) =>
            {
                pty.Send(0x41);
                // The expected bytes line up with the inputs in this order. First come the two
                // inclinations and the distance as little-endian 16-bit hundredths: 1.5 gives 96
                // 00, -2 gives 38 FF (-200), and 12.34 gives D2 04 (1234). Then come 135 for pan
                // 90 and 45 for rotation -90.
                Assert.Equal(new byte[] { 0x96, 0x00, 0x38, 0xFF, 0xD2, 0x04, 135, 45, 0, 0 }, pty.Receive(10));
            });
        }

        [Fact]
        public void ItvHdDe_AnswersDistanceRead()
        {
            Run(ITV, f => f.valDistanceMain = 12.34, (f, pty) =>
            {
                pty.Send(0x02, 0x01, 0x00, 0x00, 0x00, 0x00, 0x03);
                // 12.34 appears as D2 04 00 00, which is 1234 in four little-endian bytes inside
                // the STX/ETX frame.
                Assert.Equal(new byte[] { 0x02, 0x01, 0x04, 0xD2, 0x04, 0x00, 0x00, 0xFF, 0x03 }, pty.Receive(9));
            });
        }

        [Fact]
        public void JTKanda_PushesDistanceOnTick()
        {
            Run(JTKANDA, f => f.valDistanceMain = 12.34, (f, pty) =>
            {
                f.OnTick();
                // The ten bytes are STX, then the eight characters of W0;01234 with 12.34 written
                // as five digits of hundredths, then ETX.
                Assert.Equal("\u0002W0;01234\u0003", Encoding.ASCII.GetString(pty.Receive(10)));
            });
        }

        /// <summary>
        /// A telegram that waits for an ACK: ACK completes it; NACK repeats it up to the retry count,
        /// then evTimeout.
        /// </summary>
        [Theory]
        [InlineData(0x06, 1, true)]
        [InlineData(0x15, 2, false)]
        public void Serial_TelegramWaitingForAck(byte answer, int transmissions, bool sent)
        {
            using (var pty = new PtyPair())
            {
                var cs = new clsSerial();
                int sentId = -1, timeouts = 0;
                var finished = new ManualResetEventSlim();
                // Each answer byte is mapped here to ACKFound (0x06) or NACKFound (0x15) on the
                // same clsSerial instance.
                cs.evByteArrived += b =>
                {
                    if (b == 0x06) cs.ACKFound = true;
                    if (b == 0x15) cs.NACKFound = true;
                };
                cs.evTelegramSent += (id, unique) => { sentId = id; finished.Set(); };
                cs.evTimeout += () => { timeouts++; finished.Set(); };
                Assert.True(cs.Init(pty.ComPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "test", 1));
                try
                {
                    cs.AddTelegramToQueue(new byte[] { 0x02, 0x55, 0x03 }, clsSerial.WAIT_ACK, 300, 0x155, 7);
                    // In the NACK case two transmissions are read, the first send and one repeat,
                    // after which evTimeout ends the wait.
                    for (int i = 0; i < transmissions; i++)
                    {
                        Assert.Equal(new byte[] { 0x02, 0x55, 0x03 }, pty.Receive(3));
                        pty.Send(answer);
                    }

                    // finished is set by either evTelegramSent or evTimeout, so this one wait
                    // covers both outcomes.
                    Assert.True(finished.Wait(3000));
                    // sentId stays -1 unless evTelegramSent fired, and that event carries the id
                    // 0x155 passed to AddTelegramToQueue.
                    Assert.Equal(sent ? 0x155 : -1, sentId);
                    Assert.Equal(sent ? 0 : 1, timeouts);
                }
                finally
                {
                    cs.Close();
                }
            }
        }

        [Fact]
        public void WThread_RaisesArmedTimeoutOnceAndNotAStoppedOne()
        {
            var watchdog = new WThread();
            int timeouts = 0;
            // The count is incremented with Interlocked because it is read back on the test
            // thread.
            watchdog.evTimeout += () => Interlocked.Increment(ref timeouts);
            watchdog.Start();
            try
            {
                watchdog.SetTimeout(100);
                // The timeout is stopped right after arming, then the test waits 250 ms, well past
                // the 100 ms timeout, to show that the stopped timeout did not fire.
                watchdog.StopTimeout();
                Thread.Sleep(250);
                Assert.Equal(0, timeouts);

                watchdog.SetTimeout(50);
                // 400 ms is eight times the 50 ms timeout, so a count of exactly 1 shows that it
                // fired once and did not re-arm.
                Thread.Sleep(400);
                Assert.Equal(1, timeouts);
            }
            finally
            {
                watchdog.Close();
            }
        }
    }
}
