using System;
using FOG.Common;
using FOG.Interfaces;
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.ImportExport
{
	/// <summary>
	/// Shows the data transfer dialog.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("d04a8e89-4665-4073-85f5-7b1b767707e8")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.ImportExport.DataTransferCommand")]
    public sealed class DataTransferCommand : FogMxCommand
	{
        #region Constructors (1) 

        /// <summary>
		///  Designated constructor
		/// </summary>
		public DataTransferCommand()
		{
            // The bitmap is under the Simulation resources folder even though the class is in
            // ImportExport.
            BitmapName = "FOG.Extension.Simulation.res.DataTransferCommand.bmp";
            ResetCategory();
			ResetCaptionMessageTooltip();
            m_commandName = "Base_DataTransferCommand";
		}

		#endregion Constructors

		#region Methods (2) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.DATA_TRANSFER_COMMAND_CAPTION);
		}

		/// <summary>
		/// Actions to perform when the button is clicked.
		/// </summary>
		/// <exception cref="FOGCanceledCommandException" />
		/// <exception cref="UserCanceledException" />
		protected override void OnClicked()
		{
            // Errors are reported in a dialog rather than passed on to the host.
            try
            {
                CurrentProject.DataTransferer.ShowDataTransferDialog();
			}
            catch (UserCanceledException)
            {
                // A user cancel is shown only as a warning, not as an error.
                Context.ShowWarningMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
			catch(Exception ex)
			{
                // The full exception text, with stack trace, is shown for every other failure.
                Context.ShowErrorMessage(ex.ToString());
			}
		}
		#endregion Methods 
	}
}
