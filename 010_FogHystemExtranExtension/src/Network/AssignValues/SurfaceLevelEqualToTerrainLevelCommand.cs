/*
 * Sets the surface level of manholes to the ground level. It does this through the level-assigner
 * GUI object of the current project's network, passing its own caption along. The command is
 * enabled only when the base conditions hold and the editor is editing the current project.
 * Not-applicable-data and not-implemented errors become info messages; anything else goes to the
 * generic error dialog.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;
    using global::Fog.Extension.Impl;
    using FOG.Interfaces;
    using FOG.Project;
    using FOG.Project.HystemExtran7;
    using FOG.Common.Controls;
    using FOG.Common;
    using Fog.HystemExtran.Extension.Properties;

    [ComVisible(true)]
    [Guid("7CCB05D1-C12A-4DD0-AFD4-19287492B0A8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.SurfaceLevelEqualToTerrainLevelCommand")]
    public class SurfaceLevelEqualToTerrainLevelCommand : FogMxCommand
    {
        public SurfaceLevelEqualToTerrainLevelCommand()
        {
            // The icon is loaded by this resource name, which points at the
            // TopLevelEqualToTerrainLevelCommand bitmap, not at a bitmap of its own.
            BitmapName = "Fog.Extension.Network.AssignValues.res.TopLevelEqualToTerrainLevelCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "Network_SurfaceLevelEqualToTerrainLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.SURFACE_LEVEL_EQUAL_TO_TERRAIN_LEVEL_COMMAND);
        }

        protected override void OnClicked()
        {
            // LevelAssignerGui is cast to IHe7LevelAssignerWithGui. If it is another type, the
            // cast throws InvalidCastException, which ends up in the general catch below.
            try
            {
                ((IHe7LevelAssignerWithGui)CurrentProject.Structure.Network.LevelAssignerGui)
                    .AdjustManholeSurfaceLevelToGroundLevel(Caption);
            }
            catch (NotApplicableDataException ex)
            {
                // This case is reported as information, so the user sees the exception's own
                // message and not an error dialog.
                Context.ShowInfoMessage(ex.Message);
            }
            catch (System.NotImplementedException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
            catch (System.Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            // The editing check is added on top of the base conditions, so both must hold.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
