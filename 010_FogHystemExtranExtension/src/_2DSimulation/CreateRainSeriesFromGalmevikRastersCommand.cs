/*
 * Adds a COM-visible command that creates a rain series from Galmevik rasters by running a
 * GalmevikRainSeriesCreator on the current project structure. It reports three kinds of failure,
 * each with its own kind of message. Here CommandName is set before the caption is reset, the
 * reverse of the order used by several other commands.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;

namespace Fog.HystemExtran.Extension._2DSimulation
{
    [Guid("462BAE11-399E-4B54-BD04-B59C164220FC")]
    [ProgId("Fog.HystemExtran.Extension._2DSimulation.CreateRainSeriesFromGalmevikRastersCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class CreateRainSeriesFromGalmevikRastersCommand : FogMxCommand
    {
        #region Constructors

        public CreateRainSeriesFromGalmevikRastersCommand()
        {
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Simulation_CreateRainSeriesFromGalmevikRastersCommand";
            ResetCaptionMessageTooltip();
        }

        #endregion

        #region Properties

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        #endregion

        #region Methods

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CREATE_RAIN_SERIES_FROM_GALMEVIK_RASTERS_COMMAND);
        }

        /// <summary>
        /// An OperationAbortedException is shown as information, and a FogValidationException as an
        /// error rather than the warning other commands use. Anything else goes to the
        /// unknown-error display with the full exception. Both specific clauses must stay above the
        /// general Exception clause.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new GalmevikRainSeriesCreator(CurrentProjectStructure).CreateRainSeries();
            }
            catch (OperationAbortedException exception)
            {
                Context.ShowInfoMessage(exception.Message);
            }
            catch (FogValidationException exception)
            {
                Context.ShowErrorMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        #endregion
    }
}
