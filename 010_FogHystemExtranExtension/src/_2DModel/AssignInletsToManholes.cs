/*
 * Provides a COM-registered command that assigns the closest manholes to inlets through
 * ManholeToInletAssignerWorkflow. The constructor sets the bitmap, the caption and the command
 * name. IsEnabled requires more than the sibling commands: besides an edited HystemExtran7
 * project, the structure must hold both an "Inlets" and a "Manhole" element. Each of these must be
 * a feature class with a loaded feature layer, so the workflow is offered only when both layers
 * exist.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("52ec2004-3352-478c-bc85-85afb873d539")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.AssignInletsToManholes")]
    public sealed class AssignInletsToManholes : FogMxCommand
    {
        #region Constructor

        public AssignInletsToManholes()
            : base()
        {
            // The bitmap is given as a resource path string within the assembly.
            BitmapName = "Fog.HystemExtran.Extension._2DModel.res.AssignManholesToInlets.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_AssignInletsToManholes";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] {Properties.Resources.ASSIGN_INLETS_TO_MANHOLES_COMMAND});
        }

        protected override void OnClicked()
        {
            try
            {
                // The workflow is constructed and run in one expression and is not kept after the
                // click.
                new ManholeToInletAssignerWorkflow(CurrentProjectStructure).AssignClosestManholesToInlets();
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
                // Elements are looked up by name in the project structure; a missing element is
                // treated as null in the check below.
                IFogElement inlets = CurrentProject.Structure["Inlets"];
                IFogElement manholes = CurrentProject.Structure["Manhole"];
                // If either element is missing, is not a feature class or has no feature layer,
                // control falls through to return false.
                if (inlets != null && manholes != null 
                                   && inlets.IsFeatureClass 
                                   && manholes.IsFeatureClass 
                                   && inlets.ESRIFeatureLayer != null 
                                   && manholes.ESRIFeatureLayer != null)
                {
                    // Returns the editing flag, which the outer condition has already found to be
                    // true.
                    return Extension.Editor.IsEditingCurrentProject;
                }
            }
            return false;
        }

        #endregion
    }
}
