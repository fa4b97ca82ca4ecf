/*
 * Provides ArcMap commands that select or clip network elements against a polygon boundary. The
 * constructor looks up the structure's "Boundaries" feature class, the map document, a
 * geoprocessor and the default scratch workspace. The selection and clipping methods create
 * temporary feature classes and tables in that scratch workspace. Their names come from the source
 * class name, and any leftover copy is deleted first. Selection commands may shrink the boundary,
 * select the features it contains, and then narrow the selection by attributes. Clipping first
 * checks geometry, then clips each element to the boundary and optionally explodes it. It then
 * replaces the element's rows, all inside one edit operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
  /// <summary>
  /// Thrown when an element's clipped output cannot be exploded into single-part features.
  /// </summary>
  public class TopologyToolboxException : Exception
  {
    public TopologyToolboxException(string message)
      : base(message)
    {
    }
  }

  public class MyTopologyToolbox
  {
    #region Class Fields

    /// <summary>
    /// Boundary polygons from the "Boundaries" element. They are used directly or as the source of
    /// scratch buffers, and this class never deletes them.
    /// </summary>
    readonly IFeatureClass m_modelBoundaryFeatureClass;
    readonly IFogStructure m_structure;
    readonly ApplicationContext m_appContext;
    readonly FogGeoprocessor m_fogGeoprocessor;
    readonly IMxDocument m_document;
    string m_progressDialogTitle;
    readonly IProgressDialogFactory m_progressDialogFactory;
    /// <summary>
    /// Holds every buffer, clip output, exploded output and geometry-check error table these
    /// methods create.
    /// </summary>
    readonly IWorkspace m_scratchWorkspace;

    #endregion

    #region Constructors

    /// <summary>
    /// The cast to IMxDocument throws if the application's document is not an ArcMap document.
    /// </summary>
    public MyTopologyToolbox(IFogStructure structure)
    {
      m_structure = structure;
      m_appContext = new ApplicationContext(structure.Application);
      var modelBoundaryDataLayerSet = m_structure["Boundaries"];
      m_modelBoundaryFeatureClass = modelBoundaryDataLayerSet.ESRIFeatureClass;

      m_document = (IMxDocument)structure.Application.Document;
      m_progressDialogFactory = new ProgressDialogFactoryClass();
      m_fogGeoprocessor = new FogGeoprocessor();
      m_scratchWorkspace = GdbUtils.DefaultScratchWorkspace;
    }

    #endregion

    #region Client functions

    /// <summary>
    /// Runs an unbuffered containment selection for each element the user picks. Each element gets
    /// an equal share of one progress dialog. Passing a distance of 0 makes the boundary class
    /// itself the selecting geometry, so no scratch copy is made.
    /// </summary>
    public void SelectSiteAreasInsideModelBoundary()
    {
      List<string> catchmentElementNames = null;
      bool selectOnlyNotConnected = false;

      using (var selectForm = new SelecSiteAreasWithinModelBoundaryForm())
      {

        if (selectForm.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
          return;
        catchmentElementNames = selectForm.ElementNames;
        selectOnlyNotConnected = selectForm.SelectOnlyNotConnected;
      }

      using (var mainProgressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
      {

        // One share per element; an empty list selects nothing.
        mainProgressBar.PrepareSimpleTaskSharing(catchmentElementNames.Count);
        foreach (string elementName in catchmentElementNames)
        {
          using (var progressBar = mainProgressBar.CreateShareCoverer())
            SelectFeaturesInsideModelBoundary(elementName, selectOnlyNotConnected, 0, progressBar);
        }
      }
    }

    /// <summary>
    /// Selects manholes contained in the boundary buffered by the negated form distance. For
    /// example, 5 becomes -5, which shrinks the polygons inward. It then removes from the selection
    /// the pressure-tight manholes, manholes referenced by an Outlet, and manholes in the three
    /// listed planning states. Unless storages are included, manholes referenced by a Basin are
    /// removed too.
    /// </summary>
    public void SelectManholesInsideModelBoundary()
    {
      var form = new SelectManholesWithinModelBoundaryForm();
      if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
        return;

      var bufferDistance = form.Distance;
      var includeStorages = form.IncludeStorages;
      form.Close();
      using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
        SelectFeaturesInsideModelBoundary("Manhole", false, -bufferDistance, progressBar);

      var manholeElement = m_structure["Manhole"];
      var featureClass = manholeElement.ESRIFeatureClass;

      // Any nonzero PressureTight value counts as pressure-tight.
      string whereClause = FogQueryConstructor.FieldIsNotEqual(manholeElement, "PressureTight", 0);
      var filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      var pressureTight = GdbUtils.GetFeatures(featureClass, filter);

      var layer = manholeElement.ESRIFeatureLayer;
      CartoUtils.DeselectFeatures(layer, pressureTight);
      // Manholes whose ManholeID appears in some Outlet's OutletID column are dropped from the
      // selection.
      var outlets = GetManholeChildFeatures(featureClass, "Outlet", "OutletID");
      CartoUtils.DeselectFeatures(layer, outlets);

      // After these three queries, only manholes whose planning state is none of REMOVED, EXISTING
      // or INSERTED stay selected.
      whereClause = FogQueryConstructor.FieldEquals(manholeElement, "PlanningState", (int)eManholePlanningState.REMOVED);
      filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      var removed = GdbUtils.GetFeatures(featureClass, filter);
      CartoUtils.DeselectFeatures(layer, removed);

      whereClause = FogQueryConstructor.FieldEquals(manholeElement, "PlanningState", (int)eManholePlanningState.EXISTING);
      filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      var existing = GdbUtils.GetFeatures(featureClass, filter);
      CartoUtils.DeselectFeatures(layer, existing);

      whereClause = FogQueryConstructor.FieldEquals(manholeElement, "PlanningState", (int)eManholePlanningState.INSERTED);
      filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      var inserted = GdbUtils.GetFeatures(featureClass, filter);
      CartoUtils.DeselectFeatures(layer, inserted);
      // With storages included the basin step is skipped, so manholes linked to a Basin remain
      // selected.
      if (includeStorages)
        return;
      var basins = GetManholeChildFeatures(featureClass, "Basin", "BasinID");

      CartoUtils.DeselectFeatures(layer, basins);
    }

    /// <summary>
    /// Reads the idFieldName value of every child row, converted to a string, and returns the
    /// manhole features whose ManholeID is in that list.
    /// </summary>
    private IEnumerable<IFeature> GetManholeChildFeatures(IFeatureClass manholeFeatureClass, string childElementName, string idFieldName)
    {
      var childElement = m_structure[childElementName];
      var filter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(childElement, false, true, idFieldName), string.Empty);
      List<string> ids = new List<string>();
      using (FOGCursor childCursor = FOGCursor.MakeSearchCursor(childElement, filter, true))
      {
        while (childCursor.GetNext())
        {
          var manholeId = Convert.ToString(childElement.GetRowValue(childCursor.CurrentRow, idFieldName));
          ids.Add(manholeId);
        }
      }

      // With no child rows an empty list is returned instead of building an IN expression with no
      // values.
      if (ids.Count < 1)
        return new List<IFeature>();
      var queryExpression = FogQueryConstructor.IdFieldInList(m_structure["Manhole"], "ManholeID", ids);
      var manholeFilter = GdbUtils.CreateQueryFilter(string.Empty, queryExpression);
      return GdbUtils.GetFeatures(manholeFeatureClass, manholeFilter);
    }

    /// <summary>
    /// Selects features which are contained by or slightly outside the model boundary
    /// </summary>
    /// <param name="elementName">Internal name of the selected element.</param>
    /// <param name="selectOnlyNotConnected">Select only features without storm inlet and stormwater treatment assignment.</param>
    /// <param name="bufferDistance">Distance to buffer the model boundary before selecting.</param>
    /// <param name="progressBar">Progress bar for showing progress.</param>
    public void SelectFeaturesInsideModelBoundary(string elementName, bool selectOnlyNotConnected, double bufferDistance, IFogProgressBar progressBar)
    {
      // Elements with no feature layer are skipped without a message.
      var element = m_structure[elementName];
      var selectFeatureLayer = element.ESRIFeatureLayer;
      if (selectFeatureLayer == null)
        return;
      // Clearing a leftover of the same name lets the buffer be written again.
      // ClipElementsToModelBoundary builds its name the same way.
      string scratchName = GdbUtils.GetFeatureClassName(m_modelBoundaryFeatureClass) + "_buffer";
      GdbUtils.DeleteFeatureClassInWorkspaceIfExists(m_scratchWorkspace, scratchName);
      // Callers that pass 0 use the boundary directly, so the copy branch of
      // GetBufferedFeatureClass is not reached from here.
      IFeatureClass bufferedBoundaries = bufferDistance != 0
        ? GetBufferedFeatureClass(m_modelBoundaryFeatureClass, bufferDistance, scratchName, progressBar)
        : m_modelBoundaryFeatureClass;

      if (bufferedBoundaries == null)
        return;
      string subSQLExpression = string.Empty;

      // The "not connected" filter applies only when the element has both StormInletID and
      // StormwaterTreatmentID. It then keeps features whose two fields are both null or empty.
      // Otherwise the option is ignored and all contained features are selected.
      if (selectOnlyNotConnected && element.Fields.Any(f => f.InternalName == "StormInletID"))
      {
        if (element.Fields.Any(f => f.InternalName == "StormwaterTreatmentID"))
        {
          var stormInletAssignment = FogQueryConstructor.FieldIsNullOrEmpty(element, "StormInletID");
          var stormwaterTreatmentAssignment = FogQueryConstructor.FieldIsNullOrEmpty(element, "StormwaterTreatmentID");
          subSQLExpression = FogQueryConstructor.And(stormInletAssignment, stormwaterTreatmentAssignment);
        }
      }

      CartoUtils.SelectFeaturesInsideFeatureClass(
        selectFeatureLayer,
        bufferedBoundaries,
        esriSpatialRelEnum.esriSpatialRelContains,
        subSQLExpression);
      m_document.ActiveView.Refresh();
      // Only a scratch buffer is deleted, never the boundary class. If the selection throws, the
      // buffer stays until the next call deletes it by name.
      if (!ReferenceEquals(bufferedBoundaries, m_modelBoundaryFeatureClass))
        GdbUtils.DeleteFeatureClass(bufferedBoundaries);
    }

    /// <summary>
    /// The clip polygons are either the boundary or the SpecialResolutionZones class, buffered by
    /// the negated form distance. The progress is split into 1 + n shares: one for the buffer, then
    /// one per element.
    /// </summary>
    public void ClipElementsToModelBoundary()
    {
      var form = new ClipToModelBoundaryForm();
      if (form.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
        return;

      List<string> elementNames = form.ElementNames;
      double distance = -form.Distance;
      bool explode = form.Explode;
      bool useSpecialResolutionZone = form.UseSpecialResolutionZoneAsClipFeatures;
      form.Close();

      IFeatureClass clipFeatureClass = useSpecialResolutionZone
        ? m_structure["SpecialResolutionZones"].ESRIFeatureClass
        : m_modelBoundaryFeatureClass;

      string scratchName = GdbUtils.GetFeatureClassName(clipFeatureClass) + "_buffer";
      GdbUtils.DeleteFeatureClassInWorkspaceIfExists(m_scratchWorkspace, scratchName);

      using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
      {
        progressBar.PrepareSimpleTaskSharing(1 + elementNames.Count);
        IFeatureClass bufferedBoundaries;

        using (var fogProgressBar = progressBar.CreateShareCoverer())
          bufferedBoundaries = GetBufferedFeatureClass(clipFeatureClass, distance, scratchName, fogProgressBar);

        if (bufferedBoundaries == null)
          return;

        // An empty source is an error, and so is a buffer with no features left, for example when
        // shrinking erases every polygon. Fewer buffered features only warns. For example, three
        // boundaries shrunk by 10 where one narrow polygon vanishes gives 2 < 3, so a warning is
        // shown and clipping continues. These early returns leave the scratch buffer, and the next
        // run deletes it by name.
        int featureNumbEnv = clipFeatureClass.FeatureCount(null);
        int featureNumbNet = bufferedBoundaries.FeatureCount(null);
        if (featureNumbEnv < 1)
        {
          m_appContext.ShowErrorMessage(Resources.ERROR_NO_BOUNDARY_PROVIDED);
          return;
        }

        if (featureNumbNet < 1)
        {
          m_appContext.ShowErrorMessage(Resources.ERROR_NO_CLIP_FEATURES_REMAIN);
          return;
        }

        if (featureNumbNet < featureNumbEnv)
        {
          m_appContext.ShowWarningMessage(Resources.WARNING_LESS_CLIP_FEATURES_THAN_BOUNDARIES);
        }

        // Geometry is checked before editing starts, so any element with errors cancels the whole
        // clip before anything is changed.
        if (!CheckFeatureClassGeometriesForElements(elementNames))
          return;

        // All element replacements share one edit operation. Any exception aborts it and is
        // rethrown, and no stop message is recorded.
        var operation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
        operation.StartEditing();
        try
        {
          foreach (string elementName in elementNames)
          {
            using (var fogProgressBar = progressBar.CreateShareCoverer())
              ClipElementToFeatureClass(m_structure[elementName], bufferedBoundaries, explode, fogProgressBar);
          }
        }
        catch (Exception)
        {
          operation.AbortEditing();
          throw;
        }

        operation.StopEditing(Resources.CLIP_TO_MODEL_BOUNDARY_OPERATION);
        GdbUtils.DeleteFeatureClass(bufferedBoundaries);
      }
    }

    /// <summary>
    /// Runs the geoprocessor's geometry check for each element into a "&lt;class&gt;_check" table
    /// in scratch. A passing check deletes its table. A failing check keeps the table, reports its
    /// path, and moves on, so every faulty element is reported. The method returns false if any
    /// check failed and true for an empty list.
    /// </summary>
    public bool CheckFeatureClassGeometriesForElements(List<string> elementNames)
    {
      m_progressDialogTitle = Resources.CHECKING_GEOMETRY_TITLE;
      bool result = true;
      using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
      {

        progressBar.PrepareSimpleTaskSharing(elementNames.Count);
        progressBar.Message = Resources.CHECKING_GEOMETRY_TITLE;
        foreach (string elementName in elementNames)
        {
          var featureClass = m_structure[elementName].ESRIFeatureClass;
          var errorTableName = GdbUtils.GetFeatureClassName(featureClass) + "_check";
          GdbUtils.DeleteTableInWorkspaceIfExists(m_scratchWorkspace, errorTableName);
          bool checkResult;

          using (var fogProgressBar = progressBar.CreateShareCoverer())
            checkResult = m_fogGeoprocessor.CheckFeatureClassGeometry(featureClass, m_scratchWorkspace, errorTableName, fogProgressBar);
          if (!checkResult)
          {
            string errorTablePath = Path.Combine(m_scratchWorkspace.PathName, errorTableName);
            m_appContext.ShowErrorMessage(string.Format(Resources.GEOMETRY_CHECK_ERROR_FOUND, GdbUtils.GetFeatureClassName(featureClass), errorTablePath));
            result = false;
            continue;
          }
          GdbUtils.DeleteTableInWorkspaceIfExists(m_scratchWorkspace, errorTableName);
        }
      }
      return result;
    }

    /// <summary>
    /// The progress is split into three shares: clip, explode and replace. Without explode the
    /// middle share is never used. Temporary outputs are "&lt;class&gt;_clip" and
    /// "&lt;class&gt;_clip_singlepart", and leftovers of both are removed before the null check
    /// below runs.
    /// </summary>
    public void ClipElementToFeatureClass(IFogElement element, IFeatureClass clipFeatureClass, bool explode, IFogProgressBar progressBar)
    {
      m_progressDialogTitle = Resources.PROGRESS_TITLE_CLIPING_AT_BOUNDARY;
      progressBar.PrepareSimpleTaskSharing(3);
      var featureClass = element.ESRIFeatureClass;
      string idFieldName = element.Fields.IDField.ESRIName;
      var outputName = GdbUtils.GetFeatureClassName(featureClass) + "_clip";

      var explString = outputName + "_singlepart";
      GdbUtils.DeleteFeatureClassInWorkspaceIfExists(m_scratchWorkspace, outputName);
      GdbUtils.DeleteFeatureClassInWorkspaceIfExists(m_scratchWorkspace, explString);

      if (clipFeatureClass == null)
        throw new ArgumentException("No clip feature class provided");
      IFeatureClass clipped = null;
      using (var fogProgressBar = progressBar.CreateShareCoverer())
        clipped = m_fogGeoprocessor.ClipFeatureClassToClipFeautureClass(featureClass, clipFeatureClass, m_scratchWorkspace, outputName, fogProgressBar);
      // A null clip result ends this element with an exception. Inside
      // ClipElementsToModelBoundary, that aborts the edit operation for all elements.
      if (clipped == null)
        throw new PathTooLongException(String.Format("It was not possible to clip the featureClass {0}", GdbUtils.GetFeatureClassName(featureClass)));
      IFeatureClass explodedOutput = null;

      if (explode)
      {
        // Explodes the clipped class into single parts, passing the element's ID field name along
        // with the output name.
        using (var fogProgressBar = progressBar.CreateShareCoverer())
          explodedOutput = TopologicalUtils.ExplodeFeatureClass(clipped, idFieldName, explString, fogProgressBar);

        if (explodedOutput == null)
          throw new TopologyToolboxException(String.Format("It was not possible to explode feature class {0}", GdbUtils.GetFeatureClassName(clipped)));
      }

      // Replaces the rows of the element's own class with the clipped or exploded rows, so
      // features outside the clip polygons no longer exist in the element.
      using (var fogProgressBar = progressBar.CreateShareCoverer())
        GdbUtils.ReplaceTableContent((ITable)(explode ? explodedOutput : clipped), (ITable)featureClass, fogProgressBar);

      // Temporaries are deleted only after the replacement succeeds. An earlier exception leaves
      // them in scratch until the next run deletes them by name.
      GdbUtils.DeleteFeatureClass(clipped);
      if (explodedOutput != null)
        GdbUtils.DeleteFeatureClass(explodedOutput);

      m_document.UpdateContents();
      m_document.ActiveView.Refresh();
    }

    /// <summary>
    /// A nonzero distance buffers the input into scratch. If that fails, an error is shown and null
    /// is returned. A zero distance copies the input into scratch under outputName. Either way a
    /// successful result is a scratch class the caller can delete without touching the input.
    /// </summary>
    private IFeatureClass GetBufferedFeatureClass(IFeatureClass inputFeatureClass, double bufferDistance,
      string outputName, IFogProgressBar progressBar)
    {
      IFeatureClass buffered = null;
      if (bufferDistance != 0)
      {
        IFeatureClass tempBuffered = null;
        {
          tempBuffered = m_fogGeoprocessor.BufferFeatureClass(
            inputFeatureClass, bufferDistance, true, m_scratchWorkspace, outputName, progressBar);
          if (tempBuffered == null)
          {
            m_appContext.ShowErrorMessage(
              String.Format("It was not possible to buffer the featureClass {0}",
                GdbUtils.GetFeatureClassName(inputFeatureClass)));
            {
              return null;
            }
          }
        }
        buffered = tempBuffered;
      }
      else
      {
        buffered = m_fogGeoprocessor.CopyFeatureClass(inputFeatureClass,
          m_scratchWorkspace, outputName, progressBar);
      }

      return buffered;
    }

    /// <summary>
    /// Clears the layer's selection, then walks every feature once with a search cursor and adds
    /// each one whose shape is multipart.
    /// </summary>
    public void SelectMultipartFeatures(IFeatureLayer featureLayer)
    {
      CartoUtils.ClearSelection(featureLayer);
      using (var cursor = FOGCursor.MakeSearchCursor(featureLayer.FeatureClass, null, true))
      {
        // find all multi part features
        foreach (IFeature feat in cursor.Features)
          if (GeometryUtils.IsMultipart(feat.Shape))
            CartoUtils.SelectFeature(featureLayer, feat, true);
      }
    }

    #endregion
  }
}
