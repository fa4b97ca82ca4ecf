/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set manhole
 * top levels from their bottom levels, passing the command's caption along. EPANET projects get
 * their own caption. The command is enabled only while the base check passes and the current
 * project is being edited, and failures are shown as information or error messages.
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
    /// COM registration locates the class by this GUID and ProgId.
    /// </summary>
    [Guid("9AEDA9EC-570E-4675-A2B2-2C302E16F699")]
    [ProgId("FOG.Extension.Network.TopLevelFromLowestLevelCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TopLevelFromLowestLevelCommand : FogMxCommand
    {
        public TopLevelFromLowestLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.TopLevelFromLowestLevelCommand.bmp";
            base.ResetCategory();
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_TopLevelFromLowestLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The caption keyed to the project type cast from -1 names the bottom level.
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.TOP_LEVEL_FROM_BOTTOM_LEVEL_COMMAND});
            // EPANET projects get a caption that names the elevation level instead.
            base.SetCaptionMessageTooltip(ProjectTypes.EpanetProject, new string[]{
                Properties.Resources.TOP_LEVEL_FROM_ELEVATION_LEVEL_EPANET_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustManholeTopLevelToBottomLevel(this.Caption);
            }
            catch (NotApplicableDataException e)
            {
                // A not-applicable case is shown as information with just its message.
                base.Context.ShowInfoMessage(e.Message);
            }
            catch (Exception e)
            {
                // Other failures show their full text, stack trace included.
                base.Context.ShowErrorMessage(e.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && base.Extension.Editor.IsEditingCurrentProject;
        }
    }
}
