/*
 * Command that opens the licence dialog and stays clickable at all times: it marks itself always
 * active, its enable check returns true, and its demo mode check lets Forbidden through.
 */
using System;
using FOG.Common.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace Fog.Extension.ProjectManagement
{
	public abstract class LicenseCommand : FogBaseMxCommandItem
	{
		public LicenseCommand()
		{
			BitmapName = "Fog.Extension.ProjectManagement.res.LicenseCommand.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "ProjectManagement_LicenseCommand";

            AlwaysActive = true;
        }
		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.LICENSE_COMMAND);
        /// <summary>
        /// The licence dialog stays reachable in demo mode when usage is Forbidden; other values go
        /// to the base check.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }
            base.ValidateDemoMode(demoMode);
        }
        /// <summary>
        /// Sealed so subclasses cannot replace this wrapper. Any exception that escapes OnClicked
        /// is only written to the trace output and never shown.
        /// </summary>
        public sealed override void OnClick()
		{
			try
			{
				OnClicked();
			}
			catch (Exception exception)
			{
				System.Diagnostics.Trace.WriteLine(exception.ToString());
			}
		}

		protected override void OnClicked()
		{
			try
			{
				Extension.License.ShowLicenseDialog();
			}
			catch (Exception ex)
			{
				// Failures of the licence dialog are shown as warnings with the exception's
				// message.
				Context.ShowWarningMessage(ex.Message);
			}
		}

		protected override bool IsEnabled()
			=> true;
	}
}
