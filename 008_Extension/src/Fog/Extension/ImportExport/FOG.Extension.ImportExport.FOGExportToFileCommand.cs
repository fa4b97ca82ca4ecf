using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.ImportExport
{
	/// <summary>
	/// Manages the caption,message and tooltip depending on the project type (traffic or hydrology).
	/// </summary>
    [ComVisible(true)]
    [Guid("22a2b360-f37c-4fb6-93f2-de94840411df")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.ImportExport.FOGExportToFileCommand")]
    public sealed class FOGExportToFileCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public FOGExportToFileCommand()
		{
            BitmapName = "FOG.Extension.Simulation.res.FOGExportToFileCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGSimulation_FOGExportToFileCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            // The ALL caption is set first and the Hydrology and Traffic ones after it, so those
            // two project types get their own text.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.EXPORT_TO_FILE_COMMAND);
            SetCaptionMessageTooltip(ProjectTypes.Hydrology, Resources.EXPORT_TO_INP_FILE_COMMAND_CAPTION);
            SetCaptionMessageTooltip(ProjectTypes.Traffic, Resources.EXPORT_TO_MEX_FILE_COMMAND_CAPTION);
		}

		/// <summary>
		/// Actions to perform when the button is clicked.
		/// </summary>
        /// <exception cref="FogServerException" />
        /// <exception cref="FOGConfigurationException" />
		/// <exception cref="FOGIOException" />
		/// <exception cref="FOGCanceledCommandException" />
		protected override void OnClicked()
		{			
			// Catch order matters: the specific exceptions must come before the general Exception
			// handler, or they would never be reached.
			try
			{
                // Nothing is exported when the project has no simulation.
                if (CurrentProject.Structure.Simulation != null)
                {
                    CurrentProject.Structure.Simulation.Export(CurrentProject);
                }
			}
			catch (OperationAbortedException)
			{
                // Aborting is shown as information, not as a warning or an error.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);                
            }						
            //Errors that occur while validating data by the Export function do not require the error to be logged.
            catch(FogValidationException ex)
            {
                // Validation failures show only their message, without a stack trace.
                Context.ShowWarningMessage(ex.Message);
            }
			catch(Exception ex)
			{
                // Any other error shows its full exception text.
                Context.ShowErrorMessage(ex.ToString());
			}
		}

		/// <summary>
		/// Determines if the button should be enabled or not.
		/// </summary>
		/// <returns>True if the button should be enabled.</returns>
		protected override bool IsEnabled()
		{
            return base.IsEnabled() && CurrentProject.Structure.Simulation != null;
		}

		#endregion Methods 
	}

}
