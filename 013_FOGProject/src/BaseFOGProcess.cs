/*
 * Runs work under a progress window: StartProcess opens a ProgressBar bound to this object as its
 * progress source, then turns the abort and error flags into a status code.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
   public abstract class BaseFOGProcess : IFOGProgress
	{
		protected bool m_aborted;
		protected bool m_errorOccured;
		
		protected IFogConfigurationManager m_configManager;
	    protected IFOGProgressUI m_progressUI;
	  

      protected BaseFOGProcess(IFogConfigurationManager fogConfigurationManager)
		{
			m_configManager = fogConfigurationManager;
		}


		/// <summary>
		/// The flags are read after Start returns. Abort wins over error and gives -3, error alone
		/// gives -2, and neither gives -1.
		/// </summary>
		public int StartProcess(string caption)
		{
			//start the progress bar/ status
			m_progressUI = new ProgressBar(this, CommonUtils.GetWin32ApplicationWnd(m_configManager.Application.hWnd));
			m_progressUI.Caption = caption;
			m_progressUI.Start();

			//test status
			if (m_aborted)
				return -3;
			else if (m_errorOccured)
				return -2;

			return -1;

		}

		/// <summary>
		/// StartProcess replaces whatever is set here with its own ProgressBar.
		/// </summary>
		public IFOGProgressUI ExternalProgressUI
		{
			set
			{
				m_progressUI = value;
			}
		}

		public virtual long Started()
		{
			return -1;
		}

		public virtual long Stepped()
		{
			return -1;
		}

		public virtual void Aborted()
		{
			m_aborted = true;
		}
	}
}
