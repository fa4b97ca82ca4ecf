/*
 * Command that opens the crossing-section editor window of the current project. It is enabled only
 * when the project has a "CrossSection" element backed by a feature class.
 */
using FOG.Interfaces;

namespace Fog.Extension.Network
{
	public abstract class CrossingSectionEditorCommand : Impl.FogMxCommand
	{
		protected CrossingSectionEditorCommand()
		{
			BitmapName = "Fog.Extension.Network.res.CrossingSectionEditor.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Network_CrossingSectionEditorCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.CROSSING_SECTION_EDITOR_COMMAND);

		protected override void OnClicked()
		{
			// This relies on IsEnabled having confirmed a current structure, because no null
			// checks are made here.
			CurrentProject.Structure.CrossingSections.Editor.ShowWindow(true);
		}

		protected override bool IsEnabled()
		{
			IFogStructure structure = CurrentProjectStructure;

			return 
				base.IsEnabled() && 
				structure != null && 
				structure["CrossSection"] != null &&
				structure["CrossSection"].ESRIFeatureClass != null;
		}
	}
}
