/*
 * Command that opens the current project's tabular data editor window.
 */
using FOG.Interfaces;

namespace Fog.Extension.Network
{
	public abstract class TabularDataEditorCommand : Impl.FogMxCommand
	{
		public TabularDataEditorCommand()
		{
			BitmapName = "Fog.Extension.Network.res.TabularDataEditor.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Network_TabularDataEditorCommand";
		}
		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.TABULAR_DATA_EDITOR_COMMAND);

		protected override void OnClicked()
		{
			CurrentProject.Structure.TabularData.Editor.ShowWindow(true);
		}

		protected override bool IsEnabled()
		{
			// Enabled only for projects that are not HystemExtran and whose "TabularData" element
			// exists as a feature class. CurrentProject is read here without a null check.
			return 
				base.IsEnabled() && 
				!IsCurrentProjectHystemExtran && 
				CurrentProject.Structure["TabularData"] != null && CurrentProject.Structure["TabularData"].IsFeatureClass;
		}
	}
}
