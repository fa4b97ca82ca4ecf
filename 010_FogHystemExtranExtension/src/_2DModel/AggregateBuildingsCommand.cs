/*
 * Provides a COM-registered menu command that runs the building-aggregation tool on the open
 * project. The constructor calls ResetCaptionMessageTooltip, which sets both the caption resource
 * and CommandName. OnClicked builds an AggregateBuildingsTool for CurrentProjectStructure and runs
 * it, turning any exception into a message box. IsEnabled offers the command only for
 * HystemExtran7 projects that are being edited.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Interfaces;
using Evdania.Logger;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("2748B374-A18B-4DC2-92B7-A867C0E0030C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.AggregateBuildingsCommand")]
    public class AggregateBuildingsCommand : FogMxCommand
    {
        public AggregateBuildingsCommand()
        {
            ResetCaptionMessageTooltip();
        }

        /// <summary>
        /// Sealed, so a derived class cannot override it and drop the CommandName assignment that
        /// the constructor relies on.
        /// </summary>
        public sealed override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[]
            {
                FOG.Project.HystemExtran7.Properties.Resources
                    .AGGREGATE_BUILDINGS_COMMAND
            });

            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_AggregateBuildingsCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override void OnClicked()
        {
            try
            {
                var tool = new FOG.Project.HystemExtran7.FOG2DTools.TopologyTools.AggregateBuildingsTool(CurrentProjectStructure);
                tool.AggregateBuildings();
            }
            catch (FogValidationException fogEx)
            {
                // A validation failure is shown with its own text as an error message.
                Context.ShowErrorMessage(fogEx.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged first; if logging itself throws, that is swallowed
                // so the user still sees the message below.
                try
                {
                    Logger.Log.Error(ex.ToString());
                }
                catch
                {
                    // ignored
                }

                // Unexpected failures show a fixed resource text rather than the exception
                // details.
                Context.ShowErrorMessage(Properties.Resources.AMOUNT_OF_DATA_POSSIBLY_TOO_LARGE);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled()
                   && CurrentProjectType == ProjectTypes.HystemExtran7
                   && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
