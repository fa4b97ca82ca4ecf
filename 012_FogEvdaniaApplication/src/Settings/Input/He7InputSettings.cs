/*
 * Keeps three per-user input flags as boolean simple properties of a task with ID "InputSettings"
 * in the current user's settings, and exposes them through a control. CreateControl copies the
 * stored values into the control, and Apply copies them back and saves the user.
 */
using Fog.Application.Settings;
using Fog.Evdania.Application.Properties;
using FogHeInterfaces;
using FOG.Common;
using FOG.Interfaces;
using System.Windows.Forms;

namespace Fog.Evdania.Application.Settings.Input
{
	public class He7InputSettings : FogSettings, IHe7InputSettings
	{
		public const string TASK_ID = "InputSettings";
		public const string HYSTEM_EXPERT_MODE = "HystemExpert";
		public const string EXTRAN_EXPERT_MODE = "ExtranExpert";
		public const string SHOW_EXTENSIONS = "ShowExtensions";
		private He7InputSettingsControl m_control;

		private readonly IFogUser m_currentUser;
		private IFogTask m_inputSettingsTask;

		public He7InputSettings(IBelnoTra extension) : base(extension)
		{
			Name = "Input Settings";
			// The task is found or registered only when a current user exists; otherwise it is kept in memory.
			m_currentUser = extension.ConfigurationManager.CurrentUser;
			if (m_currentUser != null)
			{
				SetUser();
			}
			else
			{
				m_inputSettingsTask = new FogTask { ID = TASK_ID };
			}
		}

		public override string DisplayName
		{
			get { return Resources.SETTINGS_INPUT; }
		}

		public bool HystemExpertMode
		{
			get { return GetValue(HYSTEM_EXPERT_MODE); }
			set { SetValue(HYSTEM_EXPERT_MODE, value); }
		}

		public bool ExtranExpertMode
		{
			get { return GetValue(EXTRAN_EXPERT_MODE); }
			set { SetValue(EXTRAN_EXPERT_MODE, value); }
		}

		public bool ShowExtensions
		{
			get { return GetValue(SHOW_EXTENSIONS); }
			set { SetValue(SHOW_EXTENSIONS, value); }
		}

		/// <summary>
		/// The control starts with the stored values; edits reach the properties only through
		/// Apply.
		/// </summary>
		protected override Control CreateControl()
		{
			m_control = new He7InputSettingsControl
			{
				HystemExpert = HystemExpertMode,
				ExtranExpert = ExtranExpertMode,
				ShowExtensions = ShowExtensions
			};
			return m_control;
		}

		public override void Apply()
		{
			// If the page was never shown, no control exists and no values are copied, but
			// base.Apply still runs.
			if (m_control != null)
			{
				HystemExpertMode = m_control.HystemExpert;
				ExtranExpertMode = m_control.ExtranExpert;
				ShowExtensions = m_control.ShowExtensions;

				// Without a current user the values stay in memory only.
				if (m_currentUser != null)
					m_currentUser.SaveSettings();
			}

			base.Apply();
		}


		private void SetUser()
		{
			// Reuses an existing task so previously saved flags are read; otherwise it registers a
			// new empty one, whose flags read as false.
			m_inputSettingsTask = m_currentUser.Settings.Tasks.GetTaskByID(TASK_ID);

			if (m_inputSettingsTask == null)
			{
				m_inputSettingsTask = new FogTask { ID = TASK_ID };
				m_currentUser.Settings.Tasks.AddTask(m_inputSettingsTask);
			}
		}


		private void SetValue(string propertyName, bool value)
		{
			// The property is created on first write, so only flags set at least once appear in
			// the task.
			IFogSimpleProperty simpleProperty = m_inputSettingsTask.SimpleProperties.GetPropertyByName(propertyName);
			if (simpleProperty == null)
			{
				simpleProperty = new FogSimpleProperty { Name = propertyName };
				m_inputSettingsTask.SimpleProperties.AddProperty(simpleProperty);
			}
			simpleProperty.ValueBool = value;
		}


		private bool GetValue(string propertyName)
		{
			IFogSimpleProperty simpleProperty = m_inputSettingsTask.SimpleProperties.GetPropertyByName(propertyName);
			// A missing property reads as false.
			return simpleProperty != null && simpleProperty.ValueBool;
		}
	}
}
