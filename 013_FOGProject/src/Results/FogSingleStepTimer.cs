/*
 * Wraps a threading timer that can be paused and resumed, so a callback runs once per interval
 * only while active. Start creates the timer, Pause and Resume switch its due time off and back
 * on, and Stop disposes it. An activity flag guarded by its own lock lets the elapsed handler drop
 * ticks that arrive while paused.
 */
using System;
using System.Threading;

namespace FOG.Project.Results
{
    internal class FogSingleStepTimer
    {
        private object m_activityLock = new object();
        private Timer m_timer = null;
        private TimeSpan m_refreshInterval;
        private TimerCallback m_callback;

        public void Start(TimeSpan refreshInterval, TimerCallback callback)
        {
            m_refreshInterval = refreshInterval;
            m_callback = callback;
            this.ActivateTimer();
            // Due time and period are both the interval in whole milliseconds, e.g. 0.5 seconds
            // gives 500.
            m_timer = new Timer(this.OnAnimationTimerElapsed, null, (int)m_refreshInterval.TotalMilliseconds, (int)m_refreshInterval.TotalMilliseconds);
        }

        public void Pause()
        {
            DeactivateTimer();
            // A due time of -1 is Timeout.Infinite, which holds further ticks until Change is
            // called again.
            m_timer.Change(-1, (int)m_refreshInterval.TotalMilliseconds);
        }

        public void Resume()
        {
            this.ActivateTimer();
            m_timer.Change((int)m_refreshInterval.TotalMilliseconds, (int)m_refreshInterval.TotalMilliseconds);
        }

        public void Stop()
        {
            DeactivateTimer();
            m_timer.Change(-1, (int)m_refreshInterval.TotalMilliseconds);
            m_timer.Dispose();
            m_timer = null;
            m_callback = null;
        }

        private void OnAnimationTimerElapsed(object state)
        {
            // Copied to a local so Stop clearing the field mid-tick does not turn this into a call
            // on null.
            TimerCallback callback = this.m_callback;
            if (callback != null && this.IsInitialized && this.IsActive)
            {
                callback(state);
            }
        }

        public bool IsInitialized
        {
            get { return m_timer != null; }
        }

        public bool IsActive { get; private set; }

        private void ActivateTimer()
        {
            lock (m_activityLock)
            {
                IsActive = true;
            }
        }

        private void DeactivateTimer()
        {
            lock (m_activityLock)
            {
                IsActive = false;
            }
        }

    }
}
