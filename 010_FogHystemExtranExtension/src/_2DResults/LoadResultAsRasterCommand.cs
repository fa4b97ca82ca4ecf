/*
 * A COM-visible command that, when clicked, builds a loader from the current project structure and
 * shows a result as a raster. A cancel is reported as an information message, and any other
 * exception as an unknown-error message.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Project.HystemExtran7.FOG2DTools.ResultsAsRaster;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DResults
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B6AEBC91-AE02-4030-A55A-DF872464C2DC")]
    [ProgId("Fog.HystemExtran.Extension._2DResults.LoadResultAsRasterCommand")]
    public class LoadResultAsRasterCommand : FogMxCommand
    {
        public LoadResultAsRasterCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Results_LoadResultAsRasterCommand";
        }

        /// <summary>
        /// Returns true so the base command treats this as a command that opens a dialog.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        #region FogMxCommand overrides

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip( ProjectTypes.Unknown, new string[] { Resources.LOAD_RESULT_AS_RASTER } );
        }

        protected override void OnClicked()
        {
            try
            {
                // A new loader is built on each click, so it uses whatever project structure is
                // current at that moment.
                var resultLoader = new ResultAsRasterLoader( CurrentProjectStructure );
                resultLoader.ShowResultAsRaster();
            }
            catch ( OperationAbortedException )
            {
                // This handler sits before the general Exception handler, so a cancel shows as a
                // notice instead of an error.
                Context.ShowInfoMessage( FOG.Common.Properties.Resources.USER_CANCELED );
            }
            catch ( Exception e )
            {
                // Failures from building the loader or from showing the result end here and are
                // not rethrown.
                Context.ShowUnknownErrorMessage( e );
            }
        }

        #endregion
    }
}
