using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.ImportExport
{
	/// <summary>
	/// Import from MEX-file command.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9f5fe55b-ce55-40b5-af83-773c0dd102d7")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.ImportExport.FOGImporFromFileCommand")]
    public sealed class FOGImportFromFileCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
        public FOGImportFromFileCommand()
		{
            // The file names and command name use the spelling "Impor", as does the ProgId, and
            // are kept so.
            BitmapName = "FOG.Extension.Simulation.res.FOGImporFromFileCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGSimulation_FOGImporFromFileCommand";
		}

	
		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
			// The ALL caption is set first and then replaced for Hydrology and Traffic projects.
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.IMPORT_FROM_FILE_COMMAND_CAPTION);
			SetCaptionMessageTooltip(ProjectTypes.Hydrology, Resources.IMPORT_FROM_INP_FILE_COMMAND_CAPTION);
			SetCaptionMessageTooltip(ProjectTypes.Traffic, Resources.IMPORT_FROM_MEX_FILE_COMMAND_CAPTION);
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
			// A cancel shows an info message; any other failure shows its full exception text.
			// Validation errors are not treated separately here, unlike export.
			try
			{
                if (CurrentProject.Structure.Simulation != null)
                {
                    CurrentProject.Structure.Simulation.Import(CurrentProject);
                }
			}
			catch (OperationAbortedException)
			{
				Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);				
			}			
			catch(Exception ex)
			{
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
