/*
 * Adds a COM-visible command that builds a flood threat map by running a new FloodHazardAnalyser
 * on the current project structure. Unlike the movie commands, the constructor sets no bitmap.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ResultAnalysis;

namespace Fog.HystemExtran.Extension._2DResults
{
    [Guid("173BD766-C943-4105-8031-B2E62B7B40E9")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.GenerateFloodHazardMapCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class GenerateFloodHazardMapCommand : FogMxCommand
    {
        public GenerateFloodHazardMapCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_ GenerateFloodHazardMapCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.GENERATE_FLOOD_HAZARD_MAP);
        }

        /// <summary>
        /// A fresh analyser is constructed on every click, so no instance is reused between runs.
        /// Validation failures show only their message as a warning, and anything else goes to the
        /// unknown-error display.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new FloodHazardAnalyser(CurrentProjectStructure).CreateFloodThreatMap();
            }
            catch (FogValidationException exception)
            {
                Context.ShowWarningMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
    }
}
