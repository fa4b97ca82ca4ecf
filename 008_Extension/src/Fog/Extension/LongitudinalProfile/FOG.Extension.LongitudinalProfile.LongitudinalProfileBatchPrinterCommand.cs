/*
 * Adds a command that batch prints or exports longitudinal profiles through ProfileManager. The
 * button is enabled only when the project structure has a longitudinal sections element. Failures
 * show an error box that combines fixed text with the exception message.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fog.Extension.Impl;
using Project = FOG.Extension.Properties.Resources;
using AppRes = FOG.Common.Properties.Resources;

namespace FOG.Extension.LongitudinalProfile
{
	/// <summary>
	/// Summary description for LongitudinalProfileBatchPrinterCommand.
	/// </summary>
	[ProgId("FOG.Extension.LongitudinalProfile.LongitudinalProfileBatchPrinterCommand")]
	[Guid("419114DC-93D4-49E5-B400-F48367DB949B")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class LongitudinalProfileBatchPrinterCommand : FogMxCommand
	{
		public LongitudinalProfileBatchPrinterCommand()
		{
			ButtonType = FogButtonTypes.Simple;
            // Built from the runtime type name, giving
            // FOG.Extension.LongitudinalProfile.res.LongitudinalProfileBatchPrinterCommand.bmp.
            // The embedded resource must carry that exact name.
            BitmapName = $"FOG.Extension.LongitudinalProfile.res.{GetType().Name}.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_LongitudinalProfileBatchPrinter";
		}

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.LONGITUDINAL_PROFILE_BATCH_PRINTING_CAPTION });
        }

        protected override void OnClicked()
		{
			try
			{
				Extension.ProfileManager.BatchPrintExportProfiles();
			}
			catch (Exception e)
			{
                // The message is the fixed error text, a line break, and then the exception's own
                // message.
                Context.ShowMessage($"{AppRes.ERROR_CANT_BATCH_PRINT_LONGITUDINAL_PROFILES}{Environment.NewLine}{e.Message}", AppRes.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override bool IsEnabled()
		{
			// Looks the element up by its constant name. A null result, when the project has no
			// longitudinal sections, greys the button out.
			return (base.IsEnabled() && CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME] != null);
		}
	}
}
