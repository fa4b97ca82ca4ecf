/*
 * Tracks the current time step of a simulation and plays it as an animation. Init binds the timing
 * data, whose start and end bound every value set on CurrentTimeStep, and each accepted change
 * raises CurrentTimeStepChanged. During animation a single-step timer fires on a worker thread and
 * pauses itself under a lock shared with StopTimeAnimation. It then posts MakeAnimationChanges to
 * the dispatcher, which advances or wraps the time step and resumes the timer, so the next tick
 * waits until the previous advance has run.
 */
using System;
using System.Windows.Threading;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    internal class FogSimulationTimer : ISimulationTimer
    {
        protected ISimulationTimingData m_simulationTimingData;
        protected long m_currentTimeStep;
        private readonly FogSingleStepTimer m_animationTimer = new FogSingleStepTimer();
        private readonly object m_animationTimerLock = new object();
        private readonly Dispatcher m_dispatcher;

        public event ChangeCurrentTimeStep CurrentTimeStepChanged;

        private delegate void InvokeDelegate();

        public FogSimulationTimer(Dispatcher dispatcher)
        {
            if (dispatcher == null) { throw new ArgumentNullException("dispatcher"); }

            m_dispatcher = dispatcher;

            // A zero step makes animation move to the next reported time instead of adding a fixed
            // number of seconds; ticks come every half second.
            AnimationStep = TimeSpan.FromSeconds(0);
            AnimationTimerUpdateInterval = TimeSpan.FromSeconds(0.5);
        }

        public void Init(ISimulationTimingData simulationTimingData, bool invokeCurrentTimeStepChange)
        {
            m_simulationTimingData = simulationTimingData;
            if (invokeCurrentTimeStepChange)
            {
                // Set to -1 first so the setter sees a change and raises CurrentTimeStepChanged
                // for the start time; the else branch stores the start time directly and raises
                // nothing.
                m_currentTimeStep = -1;
                this.CurrentTimeStep = m_simulationTimingData != null ? m_simulationTimingData.StartTime : 0;
            }
            else
            {
                m_currentTimeStep = m_simulationTimingData != null ? m_simulationTimingData.StartTime : 0;
            }
        }

        #region ISimulationTimer members

        public bool IsAnimationMode { get; protected set; }

        public void RunTimeAnimation()
        {
            // A timer that is still set up is stopped and disposed before a new one replaces it.
            if (m_animationTimer.IsInitialized)
            {
                StopTimeAnimation();
            }

            m_animationTimer.Start(this.AnimationTimerUpdateInterval, this.OnAnimationTimerElapsed);
            this.IsAnimationMode = true;
        }

        public void StopTimeAnimation()
        {
            // Shares the lock with the tick handler so the timer is not torn down while a tick is
            // pausing it.
            lock (m_animationTimerLock)
            {
                m_animationTimer.Stop();
            }
            this.IsAnimationMode = false;
        }

        public TimeSpan AnimationTimerUpdateInterval { get; set; }
        public TimeSpan AnimationStep { get; set; }

        private void OnAnimationTimerElapsed(object state)
        {
            lock (m_animationTimerLock)
            {
                // A tick that arrives after Stop has cleared the timer does nothing.
                if (!m_animationTimer.IsInitialized) { return; }

                m_animationTimer.Pause();
            }

            // The time step changes on the dispatcher's thread, not on the timer thread that
            // raised the tick.
            m_dispatcher.BeginInvoke(new InvokeDelegate(MakeAnimationChanges));
        }

        private void MakeAnimationChanges()
        {
            // After StopTimeAnimation this skips the change and leaves the timer unresumed.
            if (IsAnimationMode)
            {
                // Wraps around: with times 0 to 3600, a tick at 3600 goes back to 0.
                if (this.CurrentTimeStep >= this.LastTimeStep)
                {
                    this.CurrentTimeStep = this.FirstTimeStep;
                }
                else
                {
                    // Fractions are truncated, so a step of 1.5 seconds advances by 1 and a step
                    // under one second falls back to the next reported time.
                    int animationStepAsSeconds = (int)this.AnimationStep.TotalSeconds;
                    if (animationStepAsSeconds == 0)
                    {
                        long nextTimeStep = this.m_simulationTimingData.GetNextTime(this.CurrentTimeStep);
                        this.CurrentTimeStep = nextTimeStep;
                    }
                    else
                    {
                        this.CurrentTimeStepAsSeconds += animationStepAsSeconds;
                    }
                }
                m_animationTimer.Resume();
            }
        }

        public int TimeStepCount
        {
            get { return (m_simulationTimingData == null) ? 0 : m_simulationTimingData.StepCount; }
        }

        public long TimeStep
        {
            get { return (m_simulationTimingData == null) ? 0 : m_simulationTimingData.ImpliedStep; }
        }

        public virtual long FirstTimeStep
        {
            get { return (m_simulationTimingData == null) ? 0 : m_simulationTimingData.StartTime; }
        }

        public virtual long LastTimeStep
        {
            get { return (m_simulationTimingData == null) ? 0 : m_simulationTimingData.EndTime; }
        }

        public long CurrentTimeStep
        {
            get { return m_currentTimeStep; }
            set
            {
                long validTimeStep;
                // Out-of-range values are clamped, e.g. with first 0 and last 3600, 4000 becomes
                // 3600 and -5 becomes 0.
                if (value < this.FirstTimeStep)
                {
                    validTimeStep = this.FirstTimeStep;
                }
                else if (value > this.LastTimeStep)
                {
                    validTimeStep = this.LastTimeStep;
                }
                else
                {
                    validTimeStep = value;
                }
                // The event is raised only when the clamped value differs from the stored one.
                if (m_currentTimeStep != validTimeStep)
                {
                    m_currentTimeStep = validTimeStep;
                    this.OnCurrentTimeStepChanged(validTimeStep);
                }
            }
        }

        public virtual long CurrentTimeStepAsSeconds
        {
            // Here the time step is read as a number of seconds; overrides can convert between the
            // two.
            get { return this.CurrentTimeStep; }
            set { this.CurrentTimeStep = value; }
        }

        public virtual string CurrentTimeStepAsString
        {
            get
            {
                return (m_simulationTimingData == null) ? string.Empty : m_simulationTimingData.ToString(this.CurrentTimeStep);
            }
        }

        public long GetNearestReportedTime(long time)
        {
            if (m_simulationTimingData != null)
            {
                // Snaps to a reported time by finding the nearest index and reading that index's
                // time back.
                return m_simulationTimingData.GetTime(m_simulationTimingData.GetNearestIndex(time));
            }

            // Without timing data this is 0, since FirstTimeStep has no start time to read.
            return this.FirstTimeStep;
        }

        public void GoToFirstTimeStep()
        {
            this.CurrentTimeStep = this.FirstTimeStep;
        }

        public void GoToPreviousTimeStep()
        {
            this.CurrentTimeStep = this.m_simulationTimingData.GetPreviousTime(this.CurrentTimeStep);
        }

        public void GoToNextTimeStep()
        {
            this.CurrentTimeStep = this.m_simulationTimingData.GetNextTime(this.CurrentTimeStep);
        }

        public void GoToLastTimeStep()
        {
            this.CurrentTimeStep = this.LastTimeStep;
        }

        protected virtual void OnCurrentTimeStepChanged(long newTimeStep)
        {
            // Exceptions thrown by subscribers are caught and discarded, so the setter's change
            // stands even if a handler fails.
            try
            {
                if (this.CurrentTimeStepChanged != null)
                {
                    this.CurrentTimeStepChanged(newTimeStep);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
