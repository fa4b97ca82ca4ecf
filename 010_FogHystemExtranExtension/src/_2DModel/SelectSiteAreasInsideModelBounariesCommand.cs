/*
 * Provides a COM-registered command that selects the site areas lying inside the model boundaries
 * through MyTopologyToolbox. The constructor sets the caption and the command name but no bitmap.
 * OnClicked runs the selection on a toolbox created for each click. Availability is left to the
 * base class, since IsEnabled is not overridden.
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
    [Guid("7d7ee973-ee8e-41c1-b7e0-2de9ccd01663")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.SelectSiteAreasInsideModelBounariesCommand")]
    public sealed class SelectSiteAreasInsideModelBounariesCommand : FogMxCommand
    {
        #region Constructor

        public SelectSiteAreasInsideModelBounariesCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_SelectSiteAreasInsideModelBounariesCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.SELECT_SITE_AREAS_WITHIN_BOUNDARY_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                var tool = new MyTopologyToolbox(CurrentProjectStructure);
                // This uses the same toolbox type as the clip and manhole-selection commands,
                // calling its site-area selection.
                tool.SelectSiteAreasInsideModelBoundary();
            }
            catch (Exception e)
            {
                // All failures go to the generic unknown-error dialog.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        #endregion
    }
}
