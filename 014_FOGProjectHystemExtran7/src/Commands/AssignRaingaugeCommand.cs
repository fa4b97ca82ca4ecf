/*
 * Registers a COM-visible ArcMap command that starts raingauge assignment on the current project's
 * catchment engine. It is enabled only for HystemExtran7 projects whose workspace is in an edit
 * state, and a click does nothing when the project has no catchment engine.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;

namespace FOG.Project.HystemExtran7.Commands
{
	[Guid("A81012B7-44B2-4157-85F6-447522159297")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Project.HystemExtran7.Commands.AssignRaingaugeCommand")]
    [ComVisible(true)]
    public sealed class AssignRaingaugeCommand : FOGMxCommand
    {
        public AssignRaingaugeCommand()
        {
            BitmapName = "FOG.Project.HystemExtran7.Commands.res.AssignRaingaugeCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGHE7_AssignRaingaugeCommand";
        } 
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.ASSIGN_RAINGAUGES_COMMAND);
        }  
        protected override void OnClicked()
        {
            // The cast assumes the catchment engine of an HE7 project is a He7CatchmentEngine; any
            // other type throws InvalidCastException.
            if(CurrentProject.Structure.Catchment != null)
            {
                ((He7CatchmentEngine)CurrentProject.Structure.Catchment).AssignRaingauges();
            }
        }
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7
                   && Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
        }
    }
}
