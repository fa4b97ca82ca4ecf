/*
 * Provides a COM-registered command that clips model elements to the model boundary using
 * MyTopologyToolbox. The constructor sets the bitmap, the caption and the command name. OnClicked
 * shows a toolbox-specific failure with its own message and any other error as an unknown error.
 * IsEnabled additionally requires a "Boundaries" element that is a feature class with a loaded
 * feature layer, so the command is unavailable until boundaries are present.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("e0175b60-8d60-49ab-9707-b93c4d1f98a2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.ClipToModelBoundaryCommand")]
    public sealed class ClipToModelBoundaryCommand : FogMxCommand
    {
        #region Constructor

        public ClipToModelBoundaryCommand()
            : base()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.ClipToModelBoundary.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_ClipToModelBoundaryCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] {Properties.Resources.CLIP_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                // A new toolbox is created on each click from the current project structure.
                var tool = new MyTopologyToolbox(CurrentProjectStructure);
                tool.ClipElementsToModelBoundary();
            }
            catch (TopologyToolboxException me)
            {
                // TopologyToolboxException carries a message meant for display, so it is shown as
                // an error directly.
                Context.ShowErrorMessage(me.Message);
            }
            catch (Exception e)
            {
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() &&
                CurrentProjectType == ProjectTypes.HystemExtran7 &&
                Extension.Editor.IsEditingCurrentProject)
            {
                // The structure is indexed by element name; a missing "Boundaries" element leaves
                // the command disabled.
                IFogElement boundaries = CurrentProject.Structure["Boundaries"];
                if (boundaries != null)
                {
                    // Both conditions are required: an existing but non-feature-class element, or
                    // one without a layer, also returns false.
                    return boundaries.IsFeatureClass
                           && boundaries.ESRIFeatureLayer != null;
                }
            }

            return false;
        }

        #endregion
    }
}
