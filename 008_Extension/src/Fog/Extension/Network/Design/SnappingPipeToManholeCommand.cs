/*
 * Snaps pipes to manholes by handing the whole job to the project network. It reports a user
 * cancellation or a NotApplicableDataException as an information message and any other exception
 * as an error message.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Design
{
	public abstract class SnappingPipeToManholeCommand : FogMxCommand
	{
        public const string COMMAND_NAME = "FOGDesign_SnappingPipeToManholeCommand";

		public SnappingPipeToManholeCommand()
		{
			BitmapName = "Fog.Extension.Network.Design.res.SnappingPipeToManholeCommand.bmp";
			ResetCaptionMessageTooltip();
            CommandName = COMMAND_NAME;
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.SNAPPING_PIPE_TO_MANHOLE_COMMAND);
		}

		protected override void OnClicked()
		{
			try
			{
				// No edit session is opened here, so starting and closing any edit is left to the
				// network call.
				CurrentProject.Structure.Network.SnapPipesToManholes();
			}
			catch (OperationAbortedException)
			{
				Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
			}
			catch (NotApplicableDataException exception)
			{
				Context.ShowInfoMessage(exception.Message);
			}
			catch (System.Exception exception)
			{
				Context.ShowUnknownErrorMessage(exception);
			}
		}

		protected override bool IsEnabled()
		{
			// Enabled only while the current project is in an edit session.
			return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
		}
	}
}
