/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set manhole
 * levels from the connected pipe levels, passing the command's caption along. It has a single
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
    [Guid("9139C71A-CD02-4504-898C-5FC1F7267E44")]
    [ProgId("FOG.Extension.Network.ManholeLevelEqualToPipeLevelCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ManholeLevelEqualToPipeLevelCommand : FogMxCommand
    {
        public ManholeLevelEqualToPipeLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.ManholeLevelEqualToPipeLevelCommand.bmp";
            base.ResetCategory();
            // The bitmap, category and caption are set in the constructor, so the command is
            // complete once it is created.
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_ManholeLevelEqualToPipeLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.MANHOLE_LEVEL_EQUAL_TO_PIPE_LEVEL_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustManholeLevelsToPipeLevels(this.Caption);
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
            // The && chain stops at the first false term, so the project type is read only after
            // the base check passes.
            return base.IsEnabled() && base.CurrentProject.ProjectType != ProjectTypes.EpanetProject && base.Extension.Editor.IsEditingCurrentProject;
        }
    }
}
