/*
 * Adds a COM-visible command that checks the elevation consistency of the 2D model by running an
 * ElevationConsistencyVisualizer on the current project structure. It reports validation failures,
 * user cancellation and other errors in three different ways.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("4C4A2347-B343-4BF6-B216-33D58C30F346")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.VisualizeElevationConsistencyCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class VisualizeElevationConsistencyCommand : FogMxCommand
    {
        public VisualizeElevationConsistencyCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_VisualizeElevationConsistencyCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CHECK_2D_MODEL_ELEVATION_CONSISTENTY);
        }

        /// <summary>
        /// The two specific catch clauses must come before the general one, as C# requires. A
        /// cancellation shows the shared USER_CANCELED resource text rather than the exception's
        /// own message, while a validation failure shows its own message as a warning.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new ElevationConsistencyVisualizer(CurrentProjectStructure).VisualizeElevationConsistency();
            }
            catch (FogValidationException exception)
            {
                Context.ShowWarningMessage(exception.Message);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
    }
}
