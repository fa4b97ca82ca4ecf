/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set manhole
 * bottom levels from ground level, passing the command's caption along. EPANET projects get their
 * own caption, and the command is enabled only while the base check passes and the current project
 * is being edited.
 */
using System;
using FOG.Common;
using ESRI.ArcGIS.SystemUI;
using FOG.Extension.Properties;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.AssignValues
{
    /// <summary>
    /// The fixed GUID and ProgId identify this class to COM; ClassInterfaceType.None exposes only
    /// the interfaces it implements.
    /// </summary>
    [Guid("66F310A2-907F-4c4d-B812-0B812FF3986F")]
    [ProgId("FOG.Extension.Network.LowestLevelFromTerrainCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class LowestLevelFromTerrainCommand : FogMxCommand
    {
        public LowestLevelFromTerrainCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.LowestLevelFromTerrainCommand.bmp";
            base.ResetCategory();
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_LowestLevelFromTerrainCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // One caption is keyed to the project type cast from -1 and a second to EPANET
            // projects.
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.LOWEST_LEVEL_FROM_TERRAIN_COMMAND});
            base.SetCaptionMessageTooltip(ProjectTypes.EpanetProject, new string[]{
                Properties.Resources.ELEVATION_FROM_TERRAIN_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustManholeBottomLevelToGroundLevel(this.Caption);
            }
            catch (NotApplicableDataException e)
            {
                // A not-applicable case is shown as information with just its message.
                base.Context.ShowInfoMessage(e.Message);
            }
            catch (Exception e)
            {
                // Any other failure is reported with its full text, stack trace included, rather
                // than leaving the click handler.
                base.Context.ShowErrorMessage(e.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && base.Extension.Editor.IsEditingCurrentProject;
        }
    }
}
