/*
 * Command that resets the example data through the application's example data manager and confirms
 * success with an information message.
 */
using System;
using System.IO;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
    public abstract class ResetExampleDataCommand : FogMxCommand
    {
		public ResetExampleDataCommand()
        {
            ResetCaptionMessageTooltip();
			CommandName = "ProjectManagement_ResetExampleDataCommand";
        }
		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.RESET_EXAMPLE_DATA);
        /// <summary>
        /// Enabled only when a session exists and an example data manager is available. The base
        /// enable check is not used.
        /// </summary>
        protected override bool IsEnabled()
            => FogApplication.Session != null && FogApplication.ExampleDataManager != null;

		protected override void OnClicked()
        {
            try
            {
				FogApplication.ExampleDataManager.ResetExampleData();
				// The success message appears only if the reset returns without throwing.
				// Validation problems become warnings, and missing directories or files become
				// errors showing their own message.
				Context.ShowInfoMessage(Resources.SUCCESSFULLY_RESET_EXAMPLE_DATA);
            }
            catch (FogValidationException fvx)
            {
                Context.ShowWarningMessage(fvx.Message);
            }
            catch (DirectoryNotFoundException dnfex)
            {
                Context.ShowErrorMessage(dnfex.Message);
            }
            catch (FileNotFoundException fnfex)
            {
                Context.ShowErrorMessage(fnfex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }
    }
}
