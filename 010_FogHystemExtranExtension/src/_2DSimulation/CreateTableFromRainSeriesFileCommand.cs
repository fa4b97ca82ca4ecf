/*
 * Adds a COM-visible command that builds a table from a rain series file by running a
 * GalmevikRainSeriesTableCreator on the current project structure.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;

namespace Fog.HystemExtran.Extension._2DSimulation
{
    [Guid("54044482-BB4B-4BD7-8F36-CD4E7BE0FDA9")]
    [ProgId("Fog.HystemExtran.Extension._2DSimulation.CreateTableFromRainSeriesFileCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class CreateTableFromRainSeriesFileCommand : FogMxCommand
    {
        #region Constructors

        public CreateTableFromRainSeriesFileCommand()
        {
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Simulation_CreateTableFromRainSeriesFileCommand";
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
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CREATE_TABLE_FROM_RAIN_SERIES_FILE_COMMAND);
        }

        /// <summary>
        /// Validation failures show their message as a warning. Unlike the rain series creation
        /// command, this one has no clause for OperationAbortedException, so such an exception
        /// falls to the general clause and shows as an unknown error.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new GalmevikRainSeriesTableCreator(CurrentProjectStructure).CreateTable();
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

        #endregion
    }
}
