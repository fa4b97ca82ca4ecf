/*
 * Shows the current simulation time step as text in a toolbar text box and keeps it in step with
 * the open project's result manager. OnCreated builds the box and subscribes to the document open,
 * new and before-close events. It then hooks the current project's timer and result-manager
 * events, and the before-close handler removes those subscriptions from the old project's result
 * manager. Every update path ends in ResultManager_CurrentTimeStepChanged, which shows the timer's
 * string or clears the text when no result exists. The handlers swallow exceptions, so a missing
 * project or structure leaves the text as it was.
 */
using System;
using ESRI.ArcGIS.SystemUI;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class CurrentTimeTextBox : FogMxCommand, IToolControl
	{
		private FOGBaseTextBox m_textBox;

		protected CurrentTimeTextBox()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.Control_TextBox.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOG_Extension_TimeManagement_CurrentTimeTextBox";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.TIME_TEXT_BOX_CAPTION, Resources.TIME_TEXT_BOX_MESSAGE, Resources.TIME_TEXT_BOX_TOOLTIP);
		}

		public void OnFocus(ICompletionNotify complete)
		{
			complete.SetComplete();
		}

		public bool OnDrop(esriCmdBarType barType)
		{
			// Returning true only for toolbars lets the control be dropped onto toolbars and
			// refuses menus and every other bar type.
			return (barType == esriCmdBarType.esriCmdBarTypeToolbar);
		}

		protected override void OnCreated()
		{
			base.OnCreated();

			m_textBox = new FOGBaseTextBox();
			m_textBox.SetMainAttributes("cmbCurrentTime", 0, 0, 50, 20, true, true);
			m_textBox.AutoAdjustSizeToFit(20);
			m_textBox.Text = String.Empty;

			var events = Extension.DocumentEvents;
			if (events != null)
			{
				events.OpenDocument += DocumentEvents_OpenDocument;
				// NewDocument reuses the open handler, so a fresh document also attaches to its
				// project's result manager when one exists.
				events.NewDocument += DocumentEvents_OpenDocument;
				events.BeforeCloseDocument += DocumentEvents_BeforeCloseDocument;
			}

			// Called directly as well, so a project already loaded when the control is created
			// gets hooked without waiting for a document event.
			DocumentEvents_OpenDocument();
			// The handler ignores its argument, so 0 only triggers a refresh of the text.
			ResultManager_CurrentTimeStepChanged(0);
		}

		private bool DocumentEvents_BeforeCloseDocument()
		{
			try
			{
				var resultManager = CurrentProject?.Structure.Simulation?.ResultManager;
				if (resultManager != null)
				{
					// Удаляю обработчики предыдущего проекта
					resultManager.SimulationTimer.CurrentTimeStepChanged -= ResultManager_CurrentTimeStepChanged;
					resultManager.CurrentResultManagerObjectChanged -= ResultManager_CurrentResultManagerObjectChanged;
				}
			} catch { }

			return false;
		}

		private void DocumentEvents_OpenDocument()
		{
			try
			{
				var resultManager = CurrentProject?.Structure.Simulation?.ResultManager;
				if (resultManager == null) return;

				resultManager.SimulationTimer.CurrentTimeStepChanged += ResultManager_CurrentTimeStepChanged;
				resultManager.CurrentResultManagerObjectChanged += ResultManager_CurrentResultManagerObjectChanged;

				ResultManager_CurrentTimeStepChanged(0);
			}
			catch { }
		}

		private void ResultManager_CurrentResultManagerObjectChanged(object sender, EventArgs e)
		{
			// The step value is not used by the refresh, so 0 is passed when the result manager's
			// current object changes.
			ResultManager_CurrentTimeStepChanged(0);
		}

		private void ResultManager_CurrentTimeStepChanged(long currentTimeStep)
		{
			try
			{
				var resultManager = CurrentProject?.Structure.Simulation?.ResultManager;
				if (resultManager == null) return;

				// With no simulation result the box is set to String.Empty instead of keeping the
				// last shown time.
				CurrentTime = resultManager.SimulationResultExists ? resultManager.SimulationTimer.CurrentTimeStepAsString : String.Empty;
			}
			catch { }
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled()) return false;

			// A missing project or simulation makes the ?. chain yield null, which ?? turns into
			// false, so the control is disabled.
			return CurrentProject?.Structure.Simulation?.ResultManager.SimulationResultExists ?? false;
		}
		#endregion Function members

		#region Properties
		public int hWnd
		{
			// Exposes the text box's window handle as the int that IToolControl.hWnd requires,
			// which lets the host place the box on the toolbar.
			get { return m_textBox.Handle.ToInt32(); }
		}
		public string CurrentTime
		{
			get { return m_textBox.Text; }
			set { m_textBox.Text = value; }
		}
		#endregion Properties
	} // CurrentTimeTextBox
} // Fog.Extension.TimeManagement
