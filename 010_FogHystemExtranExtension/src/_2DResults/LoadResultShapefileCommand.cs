/*
 * Adds a COM-visible command that loads results into a group layer through
 * ShapefileLoader.LoadResultToGroupLayerWithDialog, using the LoadResultsToView bitmap. The same
 * loader type also serves the movie export and movie generation commands, and each of them creates
 * its own instance per click.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;

namespace Fog.HystemExtran.Extension._2DResults
{
    [Guid("40ddc774-9868-4cc2-9d96-9d9d03c6209c")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.LoadResultShapefileCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class LoadResultShapefileCommand : FogMxCommand
    {
        #region Constructors

        public LoadResultShapefileCommand()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DResults.res.LoadResultsToView.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_LoadResultShapefileCommand";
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
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LOAD_RESULT_SHAPEFILE_COMMAND);
        }

        /// <summary>
        /// No exception type is singled out, so every exception thrown by the loader or its dialog
        /// is passed whole to the unknown-error display.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new ShapefileLoader(CurrentProjectStructure).LoadResultToGroupLayerWithDialog();
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        #endregion
    }
}
