/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set manhole
 * bottom levels from their top levels, passing the command's caption along. EPANET projects get
 * their own caption. Not-applicable data is reported as information and other failures as errors.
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
    [Guid("9DFBA81B-BFCF-4d72-933F-D12317998FC2")]
    [ProgId("FOG.Extension.Network.LowestLevelFromTopLevelCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class LowestLevelFromTopLevelCommand : FogMxCommand
    {
        public LowestLevelFromTopLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.LowestLevelFromTopLevelCommand.bmp";
            base.ResetCategory();
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_LowestLevelFromTopLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // Captions are registered per project type: the type cast from -1 gets one text and
            // EPANET projects get another.
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.LOWEST_LEVEL_FROM_TOP_LEVEL_COMMAND});
            base.SetCaptionMessageTooltip(ProjectTypes.EpanetProject, new string[]{
                Properties.Resources.ELEVATION_FROM_TOP_LEVEL_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustManholeBottomLevelToTopLevel(this.Caption);
            }
            catch (NotApplicableDataException e)
            {
                // Only the message is shown for a not-applicable case.
                base.Context.ShowInfoMessage(e.Message);
            }
            catch (Exception e)
            {
                // ToString includes the exception type and stack trace.
                base.Context.ShowErrorMessage(e.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            // This check does not call base.IsEnabled(), so the editing state alone decides.
            return base.Extension.Editor.IsEditingCurrentProject;
        }
    }
}
