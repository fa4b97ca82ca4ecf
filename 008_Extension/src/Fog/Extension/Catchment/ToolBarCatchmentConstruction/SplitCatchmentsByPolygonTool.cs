/*
 * Interactive map tool with a cross cursor that splits the current project's catchments by the
 * geometry the user draws, which is passed on as an IPolycurve. It is enabled only while the
 * current project is being edited and Catchment.CanSplitFeatures holds. Each IsEnabled result is
 * also stored in LastEnabledState.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
   public abstract class SplitCatchmentsByPolygonTool : CatchmentEditingInteractiveTool
   {
      protected SplitCatchmentsByPolygonTool()
      {
         CurrentCursor = Cursors.Cross;
         BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.SplitCatchmentsByPolygonTool.bmp";
         ResetCaptionMessageTooltip();
         CommandName = "Catchment_SplitCatchmentsByPolygonTool";
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_POLYGON_TOOL,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_POLYGON_TOOL_TOOLTIP,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_POLYGON_TOOL);
      }

      public override void OnStopSelect(IGeometry selection)
      {
         try
         {
            // The "as" cast yields null for a geometry that is not an IPolycurve. Validation and
            // not-applicable errors are shown as warnings with their own message; anything else
            // shows the unknown-error message.
            CurrentProject.Structure.Catchment.SplitCatchments(selection as IPolycurve);
         }
         catch (FogValidationException error)
         {
            Context.ShowWarningMessage(error.Message);
         }
         catch (NotApplicableDataException error)
         {
            Context.ShowWarningMessage(error.Message);
         }
         catch (Exception error)
         {
            Context.ShowUnknownErrorMessage(error);
         }
      }

      protected override bool IsEnabled()
      {
         if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
         {
            return (LastEnabledState = CurrentProject.Structure.Catchment.CanSplitFeatures);
         }
         return (LastEnabledState = false);
      }
   }
}
