/*
 * Runs automatic catchment assignment on the open project and turns each known failure type into
 * an info, warning or error message. The command is enabled only when a project is open, the base
 * checks pass, the current project is being edited, the ConnectionPoint element has a feature
 * layer, and at least one runoff area type has an element with a feature layer.
 */
using System;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using Fog.Extension.Impl;
using FOG.Interfaces;
using System.Linq;
using FOG.Common.Utilities.Quick;
using FOG.Project.Catchment;


namespace Fog.Extension.Catchment
{
    /// <summary> 
    /// Summary description for AutomaticCatchmentAssignmentCommand.
    /// </summary>
    public abstract class AutomaticCatchmentAssignmentCommand : FogMxCommand
    {
        protected AutomaticCatchmentAssignmentCommand()
        {
            BitmapName = "Fog.Extension.Catchment.res.AutomaticCatchmentAssignmentCommand.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "Catchment_AutomaticCatchmentAssignmentCommand";
        }
        
        protected override void OnClicked()
        {
            try
            {
                // The null-conditional makes a click with no open project do nothing.
                CurrentProject?.Structure.Catchment.AutomaticAssign();
            }
            catch (UserCanceledException)
            {
                // Both cancellation exceptions show the same info message, so a user cancel and an
                // aborted operation look alike.
                Context.ShowInfoMessage(Resources.CANCELED_BY_USER);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(Resources.CANCELED_BY_USER);
            }
            catch (FeatureClassGeometryIsInvalidException ex)
            {
                // The message is formatted with the name of the feature class whose geometry
                // stopped the assignment.
                Context.ShowWarningMessage(string.Format(Resources.AUTOMATIC_ASSIGNMENT_ABORTED_BECAUSE_GEOMETRY_ERROR_IN_FEAUTURE_CLASS, ex.FeatureClassName));
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (FogCatchmentException ex)
            {
                // Validation failures are shown as warnings, while catchment failures are shown as
                // errors.
                Context.ShowErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                // This general catch must stay last, because C# rejects specific catch clauses
                // that follow one that already catches their type.
                Context.ShowUnknownErrorMessage(ex);
            }
        }
        
        protected override bool IsEnabled()
        {
            // Checked before the structure is read, because the next line dereferences the
            // project.
            if (CurrentProject == null)
                return false;
            var structure = CurrentProject.Structure;
            if (!base.IsEnabled())
                return false;

            if (!Extension.Editor.IsEditingCurrentProject)
                return false;

            //Нужно chtps
            var chtpsLayer = structure["ConnectionPoint"].ESRIFeatureLayer;
            
            // A missing ConnectionPoint layer disables the command even when area layers exist.
            if (chtpsLayer == null)
                return false;
            
            // leave only those area types whose elements possess layers
            return structure.RunoffAreaTypes
                .Any(@group => @group.Any(areaType => areaType.Element?.ESRIFeatureLayer != null));
        }
    }
}
