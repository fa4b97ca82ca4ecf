/*
 * Runs the user-facing inlet-to-manhole assignment. It shows a dialog that offers a selection-only
 * option when inlets are selected, and does nothing if the dialog is cancelled. Otherwise it calls
 * InletAssigner inside a workspace edit operation: any exception aborts the edit and is rethrown,
 * and success stops the edit under a named operation. The progress dialog is disposed in every
 * case.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using System;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
  public class ManholeToInletAssignerWorkflow
  {
     private readonly IFogElement m_managedInletLayer;
     private readonly ApplicationContext m_appContext;
     private readonly InletAssigner m_assigner;
     private readonly IFogStructure m_structure;

    public ManholeToInletAssignerWorkflow(IFogStructure structure)
    {
      m_structure = structure;
      // The structure is checked before InletAssigner is created, and that constructor also needs
      // groups named "Manhole" and "Inlets".
      if (m_structure == null)
      {
        throw new Exception("Fog2DStructureContext.Instance.Structure is null");
      }

      m_assigner = new InletAssigner(m_structure);
      m_managedInletLayer = m_structure["Inlets"];
      m_appContext = new ApplicationContext(m_structure.Application);
    }

    public void AssignClosestManholesToInlets()
    {
      var parameters = ConfigureParameters();
      // A null value means the user cancelled the dialog, and nothing is changed.
      if (parameters == null) return;
      DoAssign(parameters);
    }

    private AssignmentParameters ConfigureParameters()
    {
      var parameters = new AssignmentParameters();
      // InletsSelectionExists is read once when the form is created, so the form does not track
      // selection changes made while it is open.
      using (var assignmentForm = new Fog.Project.HE7Flooding2D.AutomaticAssignment.AutomaticInletToManholeAssignerForm(InletsSelectionExists, FOG.Interfaces.FogHelpCodes.AutomaticManholeToInletAssigner))
      {
        if (assignmentForm.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK) return null;
        parameters.OverwriteExisting = assignmentForm.OverwriteExisting;
        parameters.ApplyOnSelected = assignmentForm.ApplyOnSelectedOnly;
      }
      return parameters;
    }

    private bool InletsSelectionExists => CartoUtils.GetSelectedFeatureCount(m_managedInletLayer.ESRIFeatureLayer) > 0;

    private void DoAssign(AssignmentParameters parameters)
    {
      IFogProgressBar bar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32());
      try
      {

        var workspaceOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
        // The assigner writes through update cursors, so editing must be started before it runs.
        workspaceOperation.StartEditing();
        try
        {
          m_assigner.AssignInletsToClosestManhole(parameters.ApplyOnSelected, parameters.OverwriteExisting,
            bar);
        }
        catch (Exception)
        {
          // The edit is rolled back before the exception is rethrown, so a failed run leaves no
          // partial assignments.
          workspaceOperation.AbortEditing();
          throw;
        }

        workspaceOperation.StopEditing(Resources
          .ASSIGN_INLETS_TO_MANHOLES_OPERATION);
      }
      finally
      {
        ((IDisposable) bar)?.Dispose();
      }

    }

    private class AssignmentParameters
    {
      public bool OverwriteExisting { get; set; }
      public bool ApplyOnSelected { get; set; }
    }
  }
}
