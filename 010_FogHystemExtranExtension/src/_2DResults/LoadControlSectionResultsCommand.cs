/*
 * Adds a COM-visible command that runs a ControlSectionTableVisualizer for the current project
 * structure. Unlike most commands here, the class is not sealed, so it can be subclassed.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ControlSections;

namespace Fog.HystemExtran.Extension._2DResults
{
    [Guid("D2DBBA50-FA90-4221-913C-24E29BF3A136")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.LoadControlSectionResultsCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class LoadControlSectionResultsCommand : FogMxCommand
    {
        public LoadControlSectionResultsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_LoadControlSectionResultsCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LOAD_CONTROL_SECTION_RESULTS_COMMAND);
        }

        /// <summary>
        /// Any exception from constructing or running the visualizer, validation exceptions
        /// included, ends in the unknown-error display. There is no warning path.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new ControlSectionTableVisualizer(CurrentProjectStructure).Run();
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
    }
}
