using System;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.Results
{
	/// <summary>
	/// This class implements the Interface ISimulationTimer.
	/// It handles the behaviour of the standard Fog Simulation Timer and
	/// provides hooks for data access to be overriden by derived classes.
	/// </summary>
	internal class FOGBaseSimulationTimer : ISimulationTimer
	{
		public event ChangeCurrentTimeStep CurrentTimeStepChanged;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public FOGBaseSimulationTimer()
		{
			// The control needs a window handle before BeginInvoke can marshal animation ticks
			// back to the thread that built this timer.
			m_bindingControl.CreateControl();
		}

		#region ISimulationTimer Members

		/// <summary>
		/// The ISimulationTimingData member wrapped.
		/// </summary>
		protected ISimulationTimingData m_simulationTimingData;

		/// <summary>
		/// The member to mask the CurrentTimeStep
		/// </summary>
		protected long m_currentTimeStep;

		/// <summary>
		/// The member to house whether we're in animation state or not.
		/// </summary>
		protected bool m_isAnimationMode;

		public void Init(ISimulationTimingData simulationTimingData, bool invokeCurrentTimeStepChange)
		{
			m_simulationTimingData = simulationTimingData;
			if(invokeCurrentTimeStepChange)
			{
				// Setting -1 first makes the following assignment differ from the stored value, so
				// CurrentTimeStepChanged is always raised even when the start time equals the old
				// step.
				m_currentTimeStep = -1;
				CurrentTimeStep = m_simulationTimingData == null ? 0 : m_simulationTimingData.StartTime;
			}
			else
			{
				// Assigns the field directly so no CurrentTimeStepChanged event is raised.
				m_currentTimeStep = m_simulationTimingData == null ? 0 : m_simulationTimingData.StartTime;
			}
		}

		public bool IsAnimationMode
		{
			get
			{
				return m_isAnimationMode;
			}
		}

		/// <summary>
		/// Any running timer is stopped first so only one elapsed callback chain exists; the
		/// animation flag is set even if starting the timer throws.
		/// </summary>
		public void RunTimeAnimation()
		{
			try
			{
				if (m_animationTimer.IsInitialized)
				{
					StopTimeAnimation();
				}
				m_animationTimer.Start(m_animationRefreshInterval,
								OnAnimationTimerElapsed);
			}
			catch (Exception)
			{
			}
			m_isAnimationMode = true;
		}

		public void StopTimeAnimation()
		{
			try
			{
				m_animationTimer.Stop();
			}
			catch (Exception)
			{
			}
			m_isAnimationMode = false;
		}


		public TimeSpan AnimationTimerUpdateInterval
		{
			get
			{
				return m_animationRefreshInterval;
			}
			set
			{
				m_animationRefreshInterval = value;
			}
		}

		public TimeSpan AnimationStep
		{
			get { return m_animationStep; }
			set { m_animationStep = value; }
		}

		private delegate void InvokeDelegate();
		/// <summary>
		/// Runs on the timer's thread; the pause keeps ticks from stacking up while the UI thread
		/// applies the change.
		/// </summary>
		private void OnAnimationTimerElapsed(object state)
		{
			//bail if the timer has been killed
			if (!m_animationTimer.IsInitialized)
			{
				return;
			}

			//pause the timer to avoid reentrancy
			m_animationTimer.Pause();

			// BeginInvoke queues the step change on the control's thread and returns at once, so
			// the timer thread never waits on the UI.
			m_bindingControl.BeginInvoke(new InvokeDelegate(MakeAnimationChanges));
		}

		private void MakeAnimationChanges()
		{

			// StopTimeAnimation may have run between the tick and this queued call; in that case
			// the timer is left paused and the step is not changed.
			if (this.IsAnimationMode)
			{
				// At or past the end the animation wraps to the first step rather than stopping.
				if (CurrentTimeStep >= LastTimeStep)
				{
					CurrentTimeStep = FirstTimeStep;
				}
				else
				{
					// A zero step means follow the reported times; otherwise whole seconds are
					// added, e.g. an AnimationStep of 90.7 s advances by 90.
					int animStepSeconds = (int)m_animationStep.TotalSeconds;
					if (animStepSeconds == 0)
					{
						//jump to the next reported time
						long nextTime = m_simulationTimingData.GetNextTime(this.CurrentTimeStep);
						CurrentTimeStep = nextTime;
					}
					else
					{
						//add the specified seconds to the current time step
						CurrentTimeStepAsSeconds += animStepSeconds;
					}
				}

				//turning the timer back on gives all components a
				//chance to update before the next run of the elapsed method
				m_animationTimer.Resume();
			}
		}

		public int TimeStepCount
		{
			get
			{
				if (m_simulationTimingData == null)
				{
					return 0;
				}
				return m_simulationTimingData.StepCount;
			}
		}

		public long TimeStep
		{
			get
			{
				if (m_simulationTimingData == null)
				{
					return 0;
				}
				return m_simulationTimingData.ImpliedStep;
			}
		}

		public virtual long FirstTimeStep
		{
			get
			{
				if (m_simulationTimingData == null)
				{
					return 0;
				}
				return m_simulationTimingData.StartTime;
			}
		}

		public virtual long LastTimeStep
		{
			get
			{
				if (m_simulationTimingData == null)
				{
					return 0;
				}
				return m_simulationTimingData.EndTime;
			}
		}

		/// <summary>
		/// Values are clamped into [FirstTimeStep, LastTimeStep], e.g. with start 0 and end 3600 a
		/// value of 4000 becomes 3600; the event fires only when the clamped value differs from the
		/// stored one.
		/// </summary>
		public long CurrentTimeStep
		{
			get
			{
				return m_currentTimeStep;
			}
			set
			{
				long preferred = 0;
				if (value < FirstTimeStep)
				{
					preferred = FirstTimeStep;
				}
				else if (value > LastTimeStep)
				{
					preferred = LastTimeStep;
				}
				else
				{
					preferred = value;
				}

				if (m_currentTimeStep != preferred)
				{
					m_currentTimeStep = preferred;
					OnCurrentTimeStepChanged(preferred);
				}
			}
		}

		public virtual long CurrentTimeStepAsSeconds
		{
			get
			{
				return CurrentTimeStep;
			}
			set
			{
				CurrentTimeStep = value;
			}
		}

		public virtual string CurrentTimeStepAsString
		{
			get
			{
				if (m_simulationTimingData == null)
				{
					return string.Empty;
				}

				return m_simulationTimingData.ToString(CurrentTimeStep);
			}
		}

		/// <summary>
		/// Without timing data this falls back to FirstTimeStep, which is then 0.
		/// </summary>
		public long GetNearestReportedTime(long time)
		{
			if (m_simulationTimingData != null)
			{
				return m_simulationTimingData.GetTime(m_simulationTimingData.GetNearestIndex(time));
			}
			return FirstTimeStep;
		}

		public void GoToFirstTimeStep()
		{
			CurrentTimeStep = FirstTimeStep;
		}

		/// <summary>
		/// Unlike the other navigation methods these need timing data and throw when Init was given
		/// null.
		/// </summary>
		public void GoToPreviousTimeStep()
		{
			CurrentTimeStep = m_simulationTimingData.GetPreviousTime(CurrentTimeStep);
		}

		public void GoToNextTimeStep()
		{
			CurrentTimeStep = m_simulationTimingData.GetNextTime(CurrentTimeStep);
		}

		public void GoToLastTimeStep()
		{
			CurrentTimeStep = LastTimeStep;
		}

		#endregion

		/// <summary>
		/// default overridable event method thatinvokes the Changed delegate.
		/// </summary>
		protected virtual void OnCurrentTimeStepChanged(long newTimeStep)
		{
			try
			{
				if (CurrentTimeStepChanged != null)
				{
					CurrentTimeStepChanged(newTimeStep);
				}
			}
			catch
			{ }
		}

		private System.Windows.Forms.Control m_bindingControl = new Control();
		private FogSingleStepTimer m_animationTimer = new FogSingleStepTimer();
		private TimeSpan m_animationRefreshInterval = TimeSpan.FromSeconds(0.5);
		private TimeSpan m_animationStep = TimeSpan.FromSeconds(0);

	}
}
