/*
 * Provides a COM-registered command that removes breaklines lying close to buildings and measures,
 * using RemoveBreaklinesCloseToBuildingsTool. The constructor calls ResetCaptionMessageTooltip,
 * which sets both the caption and CommandName. OnClicked shows validation and topology-toolbox
 * failures with their own messages and sends everything else to the generic error dialog.
 * IsEnabled allows the command only for HystemExtran7 projects that are being edited.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("2E732817-8637-4A61-BCF3-21765FDEF5F4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.RemoveBreaklinesCloseToBuildingsCommand")]
    public class RemoveBreaklinesCloseToBuildingsCommand : FogMxCommand
    {
        #region Constructor & destructor

        public RemoveBreaklinesCloseToBuildingsCommand()
        {
            ResetCaptionMessageTooltip();
        }
        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        /// <summary>
        /// Sets CommandName as well, since the constructor assigns it nowhere else; an override in
        /// a subclass that skips this would leave the name unset.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[]
                {
                    FOG.Project.HystemExtran7
                        .Properties.Resources.REMOVE_BREAKLINES_CLOSE_TO_BUILDINGS_MEASURES_COMMAND
                });

            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_RemoveBreaklinesCloseToBuildingsCommand";
        }

        protected override void OnClicked()
        {
            try
            {
                var tool = new RemoveBreaklinesCloseToBuildingsTool(CurrentProjectStructure);
                // The tool is created for the current project structure and covers both breaklines
                // near buildings and those near measures.
                tool.RemoveBreaklinesCloseToBuildingsAndMeasures();
            }
            catch (FogValidationException fogEx)
            {
                // Validation failures show their message as an error.
                Context.ShowErrorMessage(fogEx.Message);                
            }
            catch (TopologyToolboxException me)
            {
                // Toolbox failures are handled in the same way, with their own message.
                Context.ShowErrorMessage(me.Message);
            }
            catch (Exception ex)
            {
                // Only exceptions not caught above reach the unknown-error dialog.
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled()
                   && CurrentProjectType == ProjectTypes.HystemExtran7
                   && Extension.Editor.IsEditingCurrentProject;
        }

        #endregion
    }
}
