/*
 * Interactive map tool with a cross cursor that splits the current project's catchments along a
 * drawn polyline. InstantiateSelectionTool swaps in FogMapSimpleSelectionByPolyline as the
 * selection helper. OnStopSelect passes the finished geometry as an IPolycurve to
 * Catchment.SplitCatchments. Enabling needs an edit session on the current project and
 * Catchment.CanSplitFeatures, and each result is also stored in LastEnabledState.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
   public abstract class SplitCatchmentsByPolylineTool : CatchmentEditingInteractiveTool
   {
      protected SplitCatchmentsByPolylineTool()
      {
         CurrentCursor = Cursors.Cross;
         BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.SplitCatchmentsByPolylineTool.bmp";
         ResetCaptionMessageTooltip();
         CommandName = "Catchment_SplitCatchmentsByPolylineTool";
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_LINE_TOOL,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_LINE_TOOL_TOOLTIP,
            FOG.Extension.Properties.Resources.SPLIT_AREA_BY_LINE_TOOL);
      }

      protected override void InstantiateSelectionTool()
      {
         // Replaces the base class's selection helper with a polyline selection, created with the
         // application and this tool as arguments.
         m_mapSelection = new FogMapSimpleSelectionByPolyline(Context.MxApplication, this, true);
      }

      public override void OnStopSelect(IGeometry selection)
      {
         try
         {
            // A geometry that is not an IPolycurve becomes null through the "as" cast. Validation
            // and not-applicable errors become warnings; any other exception shows the
            // unknown-error message.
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
