/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set pipe
 * levels from the manhole levels they connect to, passing the command's caption along. It has one
 * caption and is disabled for EPANET projects. Not-applicable data is reported as information and
 * other failures as errors.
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
    [Guid("8182D3B7-0851-44b2-AB15-6338EEC7EE77")]
    [ProgId("FOG.Extension.Network.PipeLevelEqualToManholeLevelCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PipeLevelEqualToManholeLevelCommand : FogMxCommand
    {
        public PipeLevelEqualToManholeLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.PipeLevelEqualToManholeLevelCommand.bmp";
            base.ResetCategory();
            // The bitmap, category and caption are set in the constructor, so the command is
            // complete once it is created.
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_PipeLevelEqualToManholeLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustPipeLevelsToManholeLevels(this.Caption);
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
            // The command stays disabled in EPANET projects and outside an edit session on the
            // current project.
            return base.IsEnabled() && base.CurrentProject.ProjectType != ProjectTypes.EpanetProject && base.Extension.Editor.IsEditingCurrentProject;
        }
    }
}
