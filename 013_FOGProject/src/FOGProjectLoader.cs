/*
 * Loads a list of project paths into a repository, one path per call, as a step-based process.
 * Started resets the index and loads the first path, and each Stepped call loads the next one.
 * Load failures are counted instead of ending the run, and the user is offered a cancel once the
 * count reaches a limit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
	internal sealed class FOGProjectLoader : BaseFOGProcess
	{
		private const int MAX_ERROR_COUNT = 50;

		private readonly IFogRepository m_repository;

		private readonly List<string> m_projectList = new List<string>();

		private int m_currentProjectIndex = -1;

		private int m_errorsCount;

		public FOGProjectLoader(IFogConfigurationManager fogConfigurationManager, IFogRepository repository, ICollection<string> projectPaths) : base(fogConfigurationManager)
		{
			m_repository = repository;
			m_projectList.AddRange(projectPaths);
		}

		public override long Started()
		{
			try
			{
				m_currentProjectIndex = 0;
				m_progressUI.CountSteps = m_projectList.Count;
				m_progressUI.Message = Resources.LOADING_PROJECT;
				// An empty path list makes this index throw, and the outer catch turns that into
				// -2.
				string projectPath = m_projectList[m_currentProjectIndex++];
				m_progressUI.CurrentProgressText = projectPath;
				try
				{
					m_repository.LoadProject(projectPath);
				}
				catch (Exception)
				{
					m_errorsCount++;
				}
				// -1 is returned once the last path has been taken; with a single path that
				// happens here, otherwise 0.
				if (m_currentProjectIndex == m_projectList.Count)
				{
					return -1;
				}
				return 0;
			}
			catch (Exception)
			{
				return -2;
			}
		}

		public override long Stepped()
		{
			try
			{
				// An aborted run loads nothing and falls through to -2.
				if (!m_aborted)
				{
					string projectPath = m_projectList[m_currentProjectIndex++];
					m_progressUI.CurrentProgressText = projectPath;
					try
					{
						m_repository.LoadProject(projectPath);
					}
					catch (Exception)
					{
						m_errorsCount++;
						// The user is asked only when the count is exactly 50, and failures in
						// Started count toward it. Answering No keeps loading, and the user is not
						// asked again because the count moves past 50.
						if (m_errorsCount == MAX_ERROR_COUNT && CommonUtils.ShowMessage(CommonUtils.GetWin32ApplicationWnd(m_configManager.Application.hWnd), Resources.TOO_MANY_ERRORS_DO_YOU_WANT_TO_CANCEL, Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
						{
							m_errorOccured = true;
							return -2;
						}
					}
					if (m_currentProjectIndex == m_projectList.Count)
					{
						return -1;
					}
					return 1;
				}
			}
			catch (Exception)
			{
			}
			return -2;
		}
	}
}
