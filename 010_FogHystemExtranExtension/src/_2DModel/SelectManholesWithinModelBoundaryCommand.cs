/*
 * Provides a COM-registered command that selects the manholes lying inside the model boundary,
 * using MyTopologyToolbox. The constructor sets the bitmap, the caption and the command name.
 * OnClicked creates a new toolbox for the current project structure and runs the selection. There
 * is no IsEnabled override and no check for the boundary element, so any failure ends up in the
 * generic error dialog.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("d0f27d0a-786a-4190-942e-def32dabf677")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.SelectManholesWithinModelBoundaryCommand")]
    public sealed class SelectManholesWithinModelBoundaryCommand : FogMxCommand
    {
        #region Constructor

        public SelectManholesWithinModelBoundaryCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.SelectManholes.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_SelectManholesWithinModelBoundaryCommand";
        }

        #endregion

        #region Override        

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.SELECT_MANHOLES_WITHIN_BOUNDARY_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                var tool = new MyTopologyToolbox(CurrentProjectStructure);
                // Runs the manhole selection on the toolbox created just above; the clip command
                // uses the same toolbox type.
                tool.SelectManholesInsideModelBoundary();
            }
            catch (Exception e)
            {
                // Every exception, including toolbox-specific ones, is shown as an unknown error
                // here.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        #endregion
    }
}
