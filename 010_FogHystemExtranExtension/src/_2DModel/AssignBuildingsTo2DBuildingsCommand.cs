/*
 * Provides a COM-registered command that runs the automatic assignment of buildings to 2D
 * buildings on the open project. The constructor sets the caption through
 * ResetCaptionMessageTooltip and then the command name. OnClicked creates a
 * BuildingTo2DBuildingAssigner and calls Assign in a single step, and IsEnabled limits the command
 * to edited HystemExtran7 projects.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("311448F3-732D-49FF-835B-43DA20DC2B6A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.AssignBuildingsTo2DBuildingsCommand")]
    public class AssignBuildingsTo2DBuildingsCommand : FogMxCommand
    {
        #region Constructor & destructor

        public AssignBuildingsTo2DBuildingsCommand()
        {
            ResetCaptionMessageTooltip();
            // CommandName is set in the constructor, not in ResetCaptionMessageTooltip, so a later
            // caption reset leaves it unchanged.
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_AssignBuildingsTo2DBuildingsCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] {FOG.Project.HystemExtran7.Properties.Resources.ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION});
        }

        protected override void OnClicked()
        {
            try
            {
                new FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment.BuildingTo2DBuildingAssigner(
                    CurrentProjectStructure).Assign();
            }
            catch (Exception e)
            {
                // Every failure, whatever its type, goes to the generic unknown-error dialog.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            // All three conditions must hold; a non-HystemExtran7 project or a project not being
            // edited disables the command.
            return base.IsEnabled()
                   && CurrentProjectType == ProjectTypes.HystemExtran7
                   && Extension.Editor.IsEditingCurrentProject;
        }

        #endregion
    }
}
