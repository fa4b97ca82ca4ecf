/*
 * Drives Thiessen-polygon assignment of runoff source areas to connection points, with three entry
 * modes. The ordinary mode walks each area feature with an update cursor. Areas that are locked or
 * overlapped by a catchment have their connections broken, and the remaining assignable areas go
 * to AssignAreaByOrdinaryThiessen. The two boundary-ignoring modes first build a
 * catchment-independent area index and a set of unassignable area IDs, then call
 * AssignUnionAreaIgnoringBoundaries. That call runs once per single-part piece of the buffered
 * united area, or once for a rectangle that also covers the compatible inlets. Every entry point
 * calls Initialize first, which needs Options set and resets Results. CompleteResults runs last.
 * Subclasses supply the three abstract hooks.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Objects.Row;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  internal abstract class He7SiteAreaClassThiessenAssigner
  {
    private IndividualFeatureConnectionBreakingStrategy m_featureConnectionBreakingStrategy;
    protected IFogField m_areaIdField;
    protected IFogElement m_areaElement;
    /// <summary>
    /// Snapshot of the layer's selected OIDs, taken in Initialize. It is empty when the element has
    /// no feature layer.
    /// </summary>
    protected HashSet<int> m_selectedAreaOids;
    /// <summary>
    /// Created fresh in each boundary-ignoring run and shared across all union parts of that run,
    /// so child IDs continue from part to part.
    /// </summary>
    protected Dictionary<string, int> m_maxChildIdUsedByCatchment;
    /// <summary>
    /// IDs of areas that IsAssignmentPossible rejects. It is filled only in the two
    /// boundary-ignoring modes.
    /// </summary>
    protected HashSet<string> m_unassignableAreas;
    /// <summary>
    /// Set only by the boundary-ignoring modes. The ordinary mode leaves it untouched.
    /// </summary>
    protected HeRunoffAreaSubsetIndex m_areaIndex;

    protected abstract void AssignUnionAreaIgnoringBoundaries(IPolygon unionPart);

    protected abstract void AssignAreaByOrdinaryThiessen(IFeature areaFeature);

    protected abstract void CompleteResults();

    protected He7SiteAreaClassThiessenAssigner(IFogStructure structure) => this.Structure = structure;

    protected IFogStructure Structure { get; private set; }

    protected IHe7RunoffSourceAssignmentDataset RunoffDataset { get; private set; }

    public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }

    public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator { get; set; }

    public IHe7AreaIntersectingCatchmentIndicator SanitaryCatchmentIntersectionIndicator { get; set; }

    public IFogProgressBar ProgressDialog { get; set; }

    public IFogProgressBar AuxiliaryProgressBar { get; set; }

    public IHe7AutomaticAssigningOptions Options { get; set; }

    public IDictionary<string, IList<int>> NewlyCreatedOids { get; protected set; }

    public IHeRunoffSourceClassAssignerResults Results { get; private set; }

    public void AssignSiteLayerByThiessenPolygons(IHe7RunoffSourceAssignmentDataset runoffDataset)
    {
      // A dummy progress bar stands in when none is supplied, so the subclass can write messages
      // to AuxiliaryProgressBar without null checks.
      if (this.AuxiliaryProgressBar == null)
        this.AuxiliaryProgressBar = new DummyProgressBar();
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();
      this.Initialize(runoffDataset);
      string displayRowTemplate = Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE;
      IFeatureLayer featureLayer = this.m_areaElement.ESRIFeatureLayer;
      IQueryFilter queryFilter = runoffDataset.CreateAllValidQuery();
      HashSet<string> affectedAreaIds = new HashSet<string>();
      // The progress total counts either the selection or the whole class, matching the cursor
      // chosen below.
      int count = this.Options.SelectedData ? runoffDataset.Element.SelectedFeatureCount : runoffDataset.Element.FeatureCount;
      this.ProgressDialog.Initialize(string.Format(displayRowTemplate, this.m_areaElement.DisplayName), count);
      using (FOGCursor foCursor = this.Options.SelectedData ? FOGCursor.MakeUpdateCursor(featureLayer, queryFilter, CursorOptions.Selected) : FOGCursor.MakeUpdateCursor(this.m_areaElement.ESRIFeatureClass, queryFilter))
      {
        foreach (IFeature feature in foCursor.Features)
        {
          this.ProgressDialog.ValidateCanceledOnce();
          string areaId = (string) GdbUtils.GetRowValue(feature, this.m_areaIdField.ESRIIndex);
          // Rows without an ID are flagged in Results and skipped. The continue also skips the
          // progress Step.
          if (string.IsNullOrEmpty(areaId))
          {
            this.Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
            continue;
          }
          else
          {
            // Areas that are locked without override, or overlapped by a catchment, are not
            // assigned by Thiessen. Their connections are broken, the row is written back through
            // UpdateCurrent, and the area ID is recorded as affected.
            if (this.IsSiteAreaUnasignable(runoffDataset, feature, this.Options.OverrideLockedConnections))
            {
              if (!affectedAreaIds.Contains(areaId))
                affectedAreaIds.Add(areaId);
              this.m_featureConnectionBreakingStrategy.BreakConnections(feature);
              foCursor.UpdateCurrent();
              continue;
            }
            // An assignable area is changed in place by the subclass hook, then persisted with
            // UpdateCurrent on the same cursor row.
            if (this.IsAssignmentPossible(feature, this.Options.OverrideLockedConnections))
            {
              this.AssignAreaByOrdinaryThiessen(feature);
              this.ProgressDialog.ValidateCanceledOnce();
              foCursor.UpdateCurrent();
            }
          }
          this.ProgressDialog.Step();
        }
      }
      CommonUtils.ReleaseComObject(queryFilter);
      this.Results.ExistingSourcesAffected = affectedAreaIds.Select<string, FogRowName>(id => new FogRowName(this.m_areaElement, id));
      this.CompleteResults();
      stopwatch.Stop();
    }

    /// <summary>
    /// Returns true for a locked assignment when locks may not be overridden. Returns false when
    /// the dataset disallows assignment for the feature, leaving IsAssignmentPossible to decide.
    /// Otherwise it returns true only if the feature lies under a catchment of the matching kind:
    /// storm for fresh water, sanitary otherwise.
    /// </summary>
    private bool IsSiteAreaUnasignable(
      IHe7RunoffSourceAssignmentDataset runoffDataset, IFeature siteFeature, bool overwriteLockedConnections)
    {
      IFogSingleConnectionRunoffAreaAssignment areaAssignment = runoffDataset.ReadAssignment(siteFeature);
      if (!overwriteLockedConnections && areaAssignment.Locked)
        return true;
      if (!runoffDataset.IsAssignmentAllowed(siteFeature))
        return false;
      bool isFreshWater = true;
      if (runoffDataset.Element.InternalName == "PointSource")
        isFreshWater = runoffDataset.Element.GetNullableRowValue<He7PointSourceSewageType>(siteFeature, "SewageType").GetValueOrDefault() == He7PointSourceSewageType.FreshWater;
      if (isFreshWater)
      {
        if (this.CatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(runoffDataset, siteFeature))
          return true;
      }
      else if (this.SanitaryCatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(runoffDataset, siteFeature))
        return true;
      return false;
    }

    /// <summary>
    /// Gives subclasses the same lock rule as Options. With override on, every connection is
    /// broken, and otherwise only the unlocked ones.
    /// </summary>
    protected void BreakConnections(IFogConnectionTableRowCollection rows)
    {
      if (this.Options.OverrideLockedConnections)
        rows.BreakAllConnections();
      else
        rows.BreakUnlockedConnections();
    }

    public void AssignSiteLayerByThiessenPolygonsIgnoringAdjacentBoundaries(
      IHe7RunoffSourceAssignmentDataset runoffDataset)
    {
      this.Initialize(runoffDataset);
      string displayRowTemplate = Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE;
      IFeatureLayer featureLayer = this.m_areaElement.ESRIFeatureLayer;
      // When selected data is requested but the element has no layer, nothing is done and Results
      // is left empty.
      if (this.Options.SelectedData && featureLayer == null)
        return;
      this.m_areaIndex = this.CollectAreaIndex();
      this.ProgressDialog.Message = string.Format(displayRowTemplate, this.m_areaElement.DisplayName);
      this.m_unassignableAreas = this.CollectUnassignableAreas();
      this.m_maxChildIdUsedByCatchment = new Dictionary<string, int>();
      // The united area is buffered by the tolerance before being exploded. Each remaining
      // single-part polygon is then assigned separately, and the progress total equals the number
      // of parts.
      IEnumerable<IPolygon> singlePartPolygons = GeometryUtils.ExplodePolygonToSinglePartPolygons((IPolygon4) (IPolygon) GeometryUtils.MakeFogToleranceBuffer(this.m_areaIndex.UnitedArea));
      IPolygon[] unionParts = (singlePartPolygons is IPolygon[] ? singlePartPolygons : singlePartPolygons.ToArray<IPolygon>()) as IPolygon[];
      this.ProgressDialog.Initialize(this.ProgressDialog.Message, unionParts.Length);
      foreach (IPolygon unionPart in unionParts)
      {
        this.AssignUnionAreaIgnoringBoundaries(unionPart);
        this.ProgressDialog.ValidateCanceledOnce();
        this.ProgressDialog.Step();
      }
      this.CompleteResults();
    }

    private HeRunoffAreaSubsetIndex CollectAreaIndex(
      IEnvelope additionalQueryExtent = null)
    {
      // The index excludes areas overlapped by catchments. An optional extent is passed through to
      // its Initialize so the query can cover more than the areas themselves.
      IQueryFilter allValidQuery = this.RunoffDataset.CreateAllValidQuery();
      HeRunoffAreaSubsetIndex areaSubsetIndex = new He7CatchmentIndependentSiteAreaSubsetIndex()
      {
        RunoffDataset = this.RunoffDataset,
        CatchmentIntersectionIndicator = this.CatchmentIntersectionIndicator,
        SanitaryCatchmentIntersectionIndicator = this.SanitaryCatchmentIntersectionIndicator,
        UseSelection = this.Options.SelectedData
      };
      areaSubsetIndex.Initialize(allValidQuery, additionalQueryExtent);
      return areaSubsetIndex;
    }

    private HashSet<string> CollectUnassignableAreas()
    {
      HashSet<string> unassignableAreaIds = new HashSet<string>();
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter();
      // Rows with empty IDs are flagged in Results here too, so the flag is set even when no area
      // is assigned.
      using (FOGCursor foCursor = this.Options.SelectedData ? FOGCursor.MakeSearchCursor(this.m_areaElement.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected) : FOGCursor.MakeSearchCursor(this.m_areaElement.ESRIFeatureClass, queryFilter, true))
      {
        foreach (IFeature feature in foCursor.Features)
        {
          string areaId = (string) GdbUtils.GetRowValue(feature, this.m_areaIdField.ESRIIndex);
          if (string.IsNullOrEmpty(areaId))
            this.Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
          else if (!this.IsAssignmentPossible(feature, this.Options.OverrideLockedConnections))
            unassignableAreaIds.Add(areaId);
        }
      }
      CommonUtils.ReleaseComObject(queryFilter);
      return unassignableAreaIds;
    }

    /// <summary>
    /// Both conditions must hold. The assignment must be unlocked, or locks may be overridden. The
    /// area must also have no current InletId, unless the option to break every connection in scope
    /// is on. For example, an unlocked area already linked to an inlet is rejected while that
    /// option is off.
    /// </summary>
    private bool IsAssignmentPossible(IFeature areaFeature, bool overwriteLockedConnections) => 
        (overwriteLockedConnections || !this.RunoffDataset.ReadAssignment(areaFeature).Locked) && 
            (this.Options.BreakEachRunoffSourceConnectionsOfScope || string.IsNullOrEmpty(this.RunoffDataset.ReadAssignment(areaFeature).InletId));

    /// <summary>
    /// Sets RunoffDataset first because later steps read from it. Results and the
    /// connection-breaking strategy are rebuilt on every call, so nothing carries over between
    /// runs.
    /// </summary>
    protected virtual void Initialize(IHe7RunoffSourceAssignmentDataset runoffDataset)
    {
      this.RunoffDataset = runoffDataset;
      this.m_areaElement = this.RunoffDataset.Element;
      IFeatureLayer featureLayer = this.m_areaElement.ESRIFeatureLayer;
      this.m_selectedAreaOids = featureLayer != null ? new HashSet<int>(CartoUtils.GetSelectedOids(featureLayer)) : new HashSet<int>();
      this.m_areaIdField = this.m_areaElement.Fields.IDField;
      this.Results = new FOG.Project.HystemExtran7.Catchment.Assign.Automatic.HeRunoffSourceClassAssignerResults();
      IndividualFeatureConnectionBreakingStrategy connectionBreakingStrategy = new IndividualFeatureConnectionBreakingStrategy();
      connectionBreakingStrategy.SourceDataset = runoffDataset;
      connectionBreakingStrategy.OverrideLockedConnections = this.Options.OverrideLockedConnections;
      this.m_featureConnectionBreakingStrategy = connectionBreakingStrategy;
    }

    public void AssignSiteLayerByThiessenPolygonsIgnoringAllBoundaries(
      IHe7RunoffSourceAssignmentDataset runoffDataset)
    {
      this.Initialize(runoffDataset);
      string displayRowTemplate = Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE;
      IFeatureLayer featureLayer = this.m_areaElement.ESRIFeatureLayer;
      if (this.Options.SelectedData && featureLayer == null)
        return;
      // The inlet extent feeds both the area index query and the rectangle to be assigned, so
      // inlets outside the areas still take part.
      IEnvelope extentForInletsCompatibleWithSewerType = this.ConnectionPoints.GetExtentForInletsCompatibleWithSewerType();
      this.m_areaIndex = this.CollectAreaIndex(extentForInletsCompatibleWithSewerType);
      this.ProgressDialog.Message = string.Format(displayRowTemplate, this.m_areaElement.DisplayName);
      this.m_unassignableAreas = this.CollectUnassignableAreas();
      this.m_maxChildIdUsedByCatchment = new Dictionary<string, int>();
      IEnvelope envelope = this.m_areaIndex.UnitedArea.Envelope;
      envelope.Union(extentForInletsCompatibleWithSewerType);
      // A degenerate envelope, such as one from a single point or from aligned points, is expanded
      // additively by the distance equal to one metre in its spatial reference. Only the
      // zero-sized dimension is expanded, so the rectangle polygon has a non-zero area.
      if ((double) envelope.Height < double.Epsilon || (double) envelope.Width < double.Epsilon)
      {
        double distanceFromMeters = GeometryUtils.GetDistanceFromMeters(envelope.SpatialReference, 1.0);
        envelope.Expand(envelope.Width < double.Epsilon ? distanceFromMeters : 0.0, envelope.Height < double.Epsilon ? distanceFromMeters : 0.0, false);
      }
      IPolygon wholeAreaToAssignPolygon = GeometryUtils.CreateRectanglePolygon(envelope);
      // The whole rectangle is handled in one call, so the progress dialog gets no per-part steps
      // in this mode.
      this.AssignUnionAreaIgnoringBoundaries(wholeAreaToAssignPolygon);
      this.ProgressDialog.ValidateCanceledOnce();
      this.CompleteResults();
    }
  }
}
