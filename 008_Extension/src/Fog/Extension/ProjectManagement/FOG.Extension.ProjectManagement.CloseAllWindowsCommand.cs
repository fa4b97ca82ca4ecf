/*
 * Implements a toolbar command that asks the current project to close all its windows. It passes
 * the COM GUID of `FOGLongitudinalProfile` as the only UID argument. Any failure is ignored
 * silently.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
	[Guid("1B6356CD-6243-4f6f-9850-E97F40B3FF04")]
	[ProgId("FOG.Extension.ProjectManagement.CloseAllWindowsCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class CloseAllWindowsCommand : FogMxCommand
	{
		public CloseAllWindowsCommand()
		{
			BitmapName = "FOG.Extension.ProjectManagement.res.CloseAllWindowsCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();

			m_commandName = "ProjectManagement_CloseAllWindowsCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.CLOSE_ALL_WINDOWS_COMMAND);
		}

		protected override void OnClicked()
		{
			try
			{
				string guid;
				// The "B" format gives the braced form, such as
				// `{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}`, which is what the `UID` value is
				// given.
				guid = typeof(FOGLongitudinalProfile).GUID.ToString("B");
				// A one-element array; every exception from the call is swallowed below.
				CurrentProject.CloseAllWindows(new UID[] { new UIDClass { Value = guid } });
			}
			catch (Exception)
			{
			}
		}

		protected override bool IsEnabled()
		{
			// Adds no condition of its own to the inherited enabled state.
			return base.IsEnabled();
		}
	}
}
