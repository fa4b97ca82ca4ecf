/*
 * Runs the catchment calculation for the current project once at least one runoff area type has an
 * element that is a feature class; otherwise it shows a warning. Enablement asks the base command
 * first, then the catchment's IsAllowCalculate flag, then either an edit session or a derived
 * override of IsAllowedWithoutEditMode.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using Fog.Extension.Impl;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using FOG.Extension.Properties;

namespace Fog.Extension.Catchment
{
    /// <summary> 
    /// Summary description for CatchmentCalculationCommand.
    /// </summary>
    public abstract class CatchmentCalculationCommand : FogMxCommand
    {
        protected CatchmentCalculationCommand()
        {
            BitmapName = "Fog.Extension.Catchment.res.CatchmentCalculationCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Catchment_CatchmentCalculationCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // Replaces the base caption, message and tooltip with the calculation command's
            // resource string.
            SetCaptionMessageTooltip((ProjectTypes)(-1), new string[] { Resources.CATCHMENT_CALCULATION_COMMAND });
        }

        protected override void OnClicked()
        {
            try
            {
                // RunoffAreaTypes is a sequence of groups, and each group holds area types, so the
                // check below searches two levels.
                var areaFeatureClassGroupedByType = CurrentProject.Structure
                    .RunoffAreaTypes;

                // Only area types with a feature class
                if (
                    !areaFeatureClassGroupedByType.Any(group => group.Any
                        (areaType => areaType != null && areaType.Element != null && areaType.Element.IsFeatureClass)))
                {
                    // The command stops here and the calculation is never started.
                    Context.ShowWarningMessage(Resources.NO_AREA_TO_CALCULATE_EXISTS_IN_PROJECT);
                    return;
                }
                
                CurrentProject.Structure.Catchment.Calculate();
            }
            catch (OperationAbortedException)
            {
                // Only OperationAbortedException counts as a cancel here, and every other failure
                // goes to the generic error display.
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Allows the calculation outside of edit mode; derived commands may override it.
        /// </summary>
        protected virtual bool IsAllowedWithoutEditMode => false;

        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
                return false;

            // The catchment's own permission is checked before edit mode, so a false flag disables
            // the command even inside an edit session.
            if (!CurrentProject.Structure.Catchment.IsAllowCalculate)
                return false;

            // A derived command that returns true from IsAllowedWithoutEditMode is enabled without
            // an edit session.
            return this.IsAllowedWithoutEditMode || this.Extension.Editor.IsEditingCurrentProject;
        }
    
    }
}
