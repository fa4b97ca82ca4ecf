/*
 * A map tool that forwards its mouse, key and selection events to the manual-assignment GUI object
 * exposed by the project's catchment engine, when that engine implements IFogSourceAreasEngine.
 * OnClicked starts a rectangle selection and calls OnStarted on that object. Mouse and key events
 * run the base handler first and then the GUI's handler. Deactivation is allowed only if there is
 * no GUI object or if its OnStoped returns true. On a project change, the old object is notified
 * and then replaced by the new project's one.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace Fog.Extension.Catchment
{
  public abstract class ManualCatchmentAssignmentCommand : FogMxTool
  {
    /// <summary>
    /// Null until a click or a project change supplies one; the null-conditional calls below make
    /// every forwarded event a no-op while it is null.
    /// </summary>
    private IFogManualAssignmentGui m_manualAssignment;

    protected ManualCatchmentAssignmentCommand()
    {
      CurrentCursor = Cursors.Cross;
      BitmapName = "Fog.Extension.Catchment.res.ManualCatchmentAssignmentCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "Catchment_ManualCatchmentAssignmentCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.MANUAL_CATCHMENT_ASSIGNMENT_COMMAND);
      // Both calls use ProjectTypes.Unknown, so the second text replaces the first.
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.MANUAL_AREA_ASSIGNMENT_COMMAND);
    }

    protected override void OnClicked()
    {
      // Without a project, or with a catchment that is not an IFogSourceAreasEngine, the click
      // starts no selection and leaves the GUI field as it was.
      var engine = CurrentProject?.Structure.Catchment as IFogSourceAreasEngine;
      if (engine == null)
      {
        return;
      }

      m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);

      m_manualAssignment = engine.CustomManualAssignment;
      m_manualAssignment.OnStarted();
    }

    public override bool OnDeactivate()
    {
      // The GUI object's OnStoped result decides whether the tool may be deactivated, so it can
      // keep the tool active.
      return m_manualAssignment == null || m_manualAssignment.OnStoped();
    }

    public override void OnKeyDown(int keyCode, int shift)
    {
      base.OnKeyDown(keyCode, shift);
      m_manualAssignment?.OnKeyDown(keyCode, shift);
    }

    public override void OnKeyUp(int keyCode, int shift)
    {
      base.OnKeyUp(keyCode, shift);
      m_manualAssignment?.OnKeyUp(keyCode, shift);
    }

    protected override bool IsEnabled()
    {
      var project = CurrentProject;
      if (project == null)
      {
        return false;
      }
      
      var structure = project.Structure;
      var engine = structure.Catchment as IFogSourceAreasEngine;
      // Enabling requires the base conditions, an engine that offers a manual-assignment GUI, and
      // an edit session on the current project.
      if (!base.IsEnabled() ||
          engine?.CustomManualAssignment == null ||
          !Extension.Editor.IsEditingCurrentProject)
      {
        return false;
      }

      // The ConnectionPoint element must have a feature layer in the map.
      var connectionPointFeatureLayer =
        structure["ConnectionPoint"].ESRIFeatureLayer;
      if (connectionPointFeatureLayer == null)
      {
        return false;
      }

      // At least one runoff area type in any group must have a feature layer; for groups [[A
      // without layer], [B with layer]] the result is true.
      return 
        structure.RunoffAreaTypes.Any(runoffSourceGrouping =>
          runoffSourceGrouping.Any(
            areaType => areaType.Element?.ESRIFeatureLayer != null));
    }

    public override void OnStartSelect()
    {
      m_manualAssignment?.OnStartSelect();
    }

    public override void OnBreakSelect()
    {
      m_manualAssignment?.OnBreakSelect();
    }

    public override void OnStopSelect(IGeometry selection)
    {
      m_manualAssignment?.OnStopSelect(selection);
    }

    /// <summary>
    ///   This function will be called if current project is changed.
    ///   Reset will be done here!
    /// </summary>
    protected override void OnCurrentProjectChanged()
    {
      // The previous GUI object is told about the change before the field is replaced. When the
      // new project is null, the field keeps the previous reference.
      m_manualAssignment?.OnCurrentProjectChanged();
      if (CurrentProject == null)
      {
        return;
      }

      var engine = CurrentProject.Structure.Catchment as IFogSourceAreasEngine;
      m_manualAssignment = engine?.CustomManualAssignment;
    }

    public override void OnMouseDown(int button, int shift, int x, int y)
    {
      base.OnMouseDown(button, shift, x, y);
      m_manualAssignment?.OnMouseDown(button, shift, x, y);
    }

    public override void OnMouseMove(int button, int shift, int x, int y)
    {
      base.OnMouseMove(button, shift, x, y);
      m_manualAssignment?.OnMouseMove(button, shift, x, y);
    }

    public override void OnMouseUp(int button, int shift, int x, int y)
    {
      base.OnMouseUp(button, shift, x, y);
      m_manualAssignment?.OnMouseUp(button, shift, x, y);
    }
  }
}
