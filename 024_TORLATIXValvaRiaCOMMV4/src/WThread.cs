namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// Watchdog thread for receive timeouts: SetTimeout arms it, StopTimeout disarms it, and when an
    /// armed timeout runs out evTimeout is raised once on the watchdog thread.
    /// </summary>
    public class WThread
    {
        public delegate void TimeoutEvent();

        public event TimeoutEvent evTimeout;

        private readonly object m_locker = new object();
        private Thread m_Thread;
        private bool m_Running;
        private bool m_Armed;
        private DateTime m_Deadline;

        /// <summary>
        /// Starts the watchdog thread; a second Start while it runs does nothing.
        /// </summary>
        public void Start()
        {
            lock (m_locker)
            {
                if (m_Running)
                {
                    return;
                }

                m_Running = true;
                m_Armed = false;
                m_Thread = new Thread(Run) { IsBackground = true, Name = "WThread" };
                m_Thread.Start();
            }
        }

        /// <summary>
        /// Arms the timeout to run out timeoutMs from now; arming again restarts it.
        /// </summary>
        public void SetTimeout(int timeoutMs)
        {
            lock (m_locker)
            {
                m_Deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
                m_Armed = true;
                Monitor.PulseAll(m_locker);
            }
        }

        public void StopTimeout()
        {
            lock (m_locker)
            {
                m_Armed = false;
                Monitor.PulseAll(m_locker);
            }
        }

        /// <summary>
        /// Stops the watchdog thread; a pending timeout is dropped.
        /// </summary>
        public void Close()
        {
            Thread thread;
            lock (m_locker)
            {
                m_Running = false;
                m_Armed = false;
                thread = m_Thread;
                m_Thread = null;
                Monitor.PulseAll(m_locker);
            }

            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        private void Run()
        {
            while (true)
            {
                lock (m_locker)
                {
                    while (m_Running)
                    {
                        if (!m_Armed)
                        {
                            Monitor.Wait(m_locker);
                            continue;
                        }

                        TimeSpan remaining = m_Deadline - DateTime.UtcNow;
                        if (remaining <= TimeSpan.Zero)
                        {
                            break;
                        }

                        Monitor.Wait(m_locker, remaining);
                    }

                    if (!m_Running)
                    {
                        return;
                    }

                    m_Armed = false;
                }

                // Raised outside the lock, so a handler may arm the next timeout.
                evTimeout?.Invoke();
            }
        }
    }
}
