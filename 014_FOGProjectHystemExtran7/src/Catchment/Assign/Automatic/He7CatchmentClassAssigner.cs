/*
 * Assigns catchment features to connection points. AssignCatchments first calls
 * InitializeAssignmentParameters, which creates Results, the runoff dataset and the
 * connection-breaking strategy, so every later step depends on it. Thiessen with IgnoreAdjacent or
 * IgnoreAll hands the whole job to a group assigner. Every other combination walks the catchment
 * features one at a time through an update cursor, using the single-feature assigner from
 * CreateAssigner. Results collects newly created sources, the ids of affected areas, and a flag
 * for features without an id.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Objects.Row;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  using Properties = FOG.Common.Properties.Resources;
  internal sealed class He7CatchmentClassAssigner
  {
    /// <summary>
    /// Null until InitializeAssignmentParameters runs, so BreakConnections can only be used after
    /// that call.
    /// </summary>
    private FOG.Project.HystemExtran7.Catchment.Connection.IndividualFeatureConnectionBreakingStrategy m_featureConnectionBreakingStrategy;

    public He7CatchmentClassAssigner(IFogProgressBar progressBar) => this.ProgressDialog = progressBar;

    private IHe7AssignableDataset CatchmentDataset { get; set; }

    public IFogElement CatchmentElement { get; set; }

    public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }

    public IHe7AutomaticAssigningOptions Options { get; set; }

    public IFogStructure Structure { get; set; }

    /// <summary>
    /// Replaced with a fresh instance on each InitializeAssignmentParameters call, so results never
    /// carry over between runs.
    /// </summary>
    public IHeRunoffSourceClassAssignerResults Results { get; private set; }

    private IFogProgressBar ProgressDialog { get; set; }

    public IFogProgressBar AuxiliaryProgressBar { get; set; }

    public void AssignCatchments()
    {
      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();
      this.InitializeAssignmentParameters();
      // Only the Thiessen method with IgnoreAdjacent or IgnoreAll goes to a group assigner.
      // Thiessen with any other respecting value, and both closest methods, fall through to
      // per-feature assignment.
      if (this.Options.Method == CatchmentAssigningMethod.Thiessen && this.Options.OriginalBoundaryRespecting == ThiessenBoundaryRespecting.IgnoreAdjacent)
        this.AssignAllAdjacentAreasAsOne();
      else if (this.Options.Method == CatchmentAssigningMethod.Thiessen && this.Options.OriginalBoundaryRespecting == ThiessenBoundaryRespecting.IgnoreAll)
        this.AssignAllAreasAsOne();
      else
        this.AssignEachAreaInItsTurn();
      stopwatch.Stop();
    }

    private void AssignAllAdjacentAreasAsOne()
    {
      He7ThiessenCatchmentAreasAssignerIgnoringAdjacent areasAssignerIgnoringAdjacent = new He7ThiessenCatchmentAreasAssignerIgnoringAdjacent()
      {
        Structure = this.Structure,
        CatchmentDataset = this.CatchmentDataset,
        ConnectionPoints = this.ConnectionPoints,
        AuxiliaryProgressBar = this.AuxiliaryProgressBar,
        ProgressDialog = this.ProgressDialog,
        Options = this.Options
      };
      areasAssignerIgnoringAdjacent.AssignCatchments();
      // The group result is merged only when it created at least one new source; otherwise Results
      // keeps its freshly initialised state.
      if (!areasAssignerIgnoringAdjacent.Results.NewlyCreatedSources.Any<IRunoffAreaDescription>())
        return;
      this.Results.Add(areasAssignerIgnoringAdjacent.Results);
    }

    private void AssignAllAreasAsOne()
    {
      He7ThiessenCatchmentAreasAssignerIgnoringAllBoundaries areasAssignerIgnoringAll = new He7ThiessenCatchmentAreasAssignerIgnoringAllBoundaries()
      {
        Structure = this.Structure,
        CatchmentDataset = this.CatchmentDataset,
        ConnectionPoints = this.ConnectionPoints,
        AuxiliaryProgressBar = this.AuxiliaryProgressBar,
        ProgressDialog = this.ProgressDialog,
        Options = this.Options
      };
      areasAssignerIgnoringAll.AssignCatchments();
      if (!areasAssignerIgnoringAll.Results.NewlyCreatedSources.Any<IRunoffAreaDescription>())
        return;
      this.Results.Add(areasAssignerIgnoringAll.Results);
    }

    private void AssignEachAreaInItsTurn()
    {
      IFeatureLayer layer = this.CatchmentElement.ESRIFeatureLayer;
      // With selection-only processing and no feature layer, there is no selection to read, so the
      // method returns with empty Results and ExistingSourcesAffected left unset.
      if (this.Options.SelectedData && layer == null)
        return;
      // Selected object ids are captured before the cursor opens, so the Thiessen assigner can be
      // told for each feature whether it was originally selected.
      HashSet<int> selectedOids = this.Options.SelectedData ? new HashSet<int>(CartoUtils.GetSelectedOids(layer)) : new HashSet<int>();
      string whereClause = string.Empty;
      // Only for the element named Catchment does the filter restrict processing to features whose
      // StormwaterTreatmentID is null or empty.
      if (this.CatchmentDataset.Element.InternalName == "Catchment")
        whereClause = FogQueryConstructor.FieldIsNullOrEmpty(this.CatchmentDataset.Element, "StormwaterTreatmentID");
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      // The progress range counts either the selection or the whole feature class, without
      // applying the where clause.
      int maxRange = this.Options.SelectedData ? CartoUtils.GetSelectedFeatureCount(layer) : GdbUtils.GetFeatureCount(this.CatchmentElement.ESRIFeatureClass);
      this.InitializeProgressor(maxRange);
      this.ProgressDialog.Message = string.Format(Properties.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE, this.CatchmentElement.DisplayName);
      HashSet<string> affectedAreaIds = new HashSet<string>();
      IHe7SingleCatchmentAssigner singleCatchmentAssigner = this.CreateAssigner();
      // An update cursor is used so that UpdateCurrent can write the assigner's changes back to
      // the current feature.
      using (FOGCursor fogCursor = this.Options.SelectedData ? FOGCursor.MakeUpdateCursor(layer, queryFilter, CursorOptions.Selected) : FOGCursor.MakeUpdateCursor(this.CatchmentElement.ESRIFeatureClass, queryFilter))
      {
        foreach (IFeature feature in fogCursor.Features)
        {
          singleCatchmentAssigner.CatchmentFeature = feature;
          if (singleCatchmentAssigner is IHe7ThiessenSingleCatchmentAssigner assigner)
            assigner.IsOrigiallySelected = selectedOids.Contains(feature.OID);
          // The id is read by casting the raw field value to string. Features with a null or empty
          // id are skipped and only raise the flag in Results; they do not step the progress bar.
          string areaId = (string) GdbUtils.GetRowValue(feature, this.CatchmentDataset.IdField.ESRIIndex);
          if (string.IsNullOrEmpty(areaId))
            this.Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
          else
          {
            // Connections are broken before the possibility check, so a feature can lose its old
            // connections even when no new assignment follows.
            if (this.Options.BreakEachRunoffSourceConnectionsOfScope)
              this.BreakConnections(feature);
            if (singleCatchmentAssigner.IsAssignmentPossible((IFeatureBuffer) feature, this.Options.OverrideLockedConnections))
            {
              // Each area id is recorded once, however many of its features are assigned.
              if (!affectedAreaIds.Contains(areaId))
                affectedAreaIds.Add(areaId);
              singleCatchmentAssigner.Assign();
              if (singleCatchmentAssigner.NewCatchments != null && singleCatchmentAssigner.NewCatchments.Any<FogCatchmentDescription>())
                this.Results.NewlyCreatedSources.AddRange(singleCatchmentAssigner.NewCatchments);
              // The feature is written back only when an assignment took place, while the progress
              // step below runs for every feature that has an id.
              fogCursor.UpdateCurrent();
            }
            this.ProgressDialog.Step();
          }
        }
      }
      CommonUtils.ReleaseComObject(queryFilter);
      // Select is lazy, so the FogRowName objects are built when ExistingSourcesAffected is
      // enumerated, not at this point.
      this.Results.ExistingSourcesAffected = affectedAreaIds.Select<string, FogRowName>(areaId => new FogRowName(this.CatchmentElement, areaId));
    }

    /// <summary>
    /// Both closest methods share one path: a connection-type dictionary prepared once, and a
    /// proximity strategy whose maximum distance is already converted to map units. Thiessen gets
    /// the structure and both progress bars instead. Any other method throws
    /// InvalidOperationException.
    /// </summary>
    public IHe7SingleCatchmentAssigner CreateAssigner()
    {
      switch (this.Options.Method)
      {
        case CatchmentAssigningMethod.ClosestArea:
        case CatchmentAssigningMethod.ClosestRepresentationPoint:
          He7RunoffSourceConnectionTypeDictionary connectionTypeDictionary = new He7RunoffSourceConnectionTypeDictionary()
          {
            Structure = this.Structure
          };
          connectionTypeDictionary.Prepare();
          return new He7ClosestSingleCatchmentAssigner()
          {
            CatchmentDataset = this.CatchmentDataset,
            ConnectionPoints = this.ConnectionPoints,
            CancelValidator = this.ProgressDialog,
            RunoffConnectionsDictionary = connectionTypeDictionary,
            ProximityStrategy = new HeCatchmentProximityStrategy()
            {
              MaxDistance = this.GetMaxBufferDistance(),
              RelativePosition = this.Options.RelativePosition,
              RepresentationPointClass = this.Options.RepresentationPointsLayer,
              Measurer = new HeCatchmentDistanceMeasurer(),
              GeometrySampler = new He7CatchmentGeometrySampler()
            }
          };
        case CatchmentAssigningMethod.Thiessen:
          return new He7ThiessenSingleCatchmentAssigner()
          {
            Structure = this.Structure,
            CatchmentDataset = this.CatchmentDataset,
            ConnectionPoints = this.ConnectionPoints,
            CatchmentDescriptionFactory = new He7CatchmentDescriptionFactory(),
            CancelValidator = this.ProgressDialog,
            ProgressDialog = this.ProgressDialog,
            AuxiliaryProgressBar = this.AuxiliaryProgressBar
          };
        default:
          throw new InvalidOperationException("Unexpected assignment method");
      }
    }

    /// <summary>
    /// NaN, infinite or negative maximum distances are clamped to 0, so for example -5 becomes 0.
    /// The meter value is then converted into the units of the connection-point element's spatial
    /// reference.
    /// </summary>
    private double GetMaxBufferDistance()
    {
      double maximumDistance = this.Options.MaximumDistance;
      if (double.IsNaN(maximumDistance) || double.IsInfinity(maximumDistance) || maximumDistance < 0.0)
        maximumDistance = 0.0;
      return GeometryUtils.GetDistanceFromMeters(this.ConnectionPoints.ConnectionPointElement.ESRISpatialReference, maximumDistance);
    }

    public void BreakConnections(IFeature feature) => this.m_featureConnectionBreakingStrategy.BreakConnections(feature);

    public void InitializeAssignmentParameters()
    {
      this.Results = new HeRunoffSourceClassAssignerResults();
      // The cast expects the catchment model to return an IHe7AssignableDataset; any other dataset
      // type throws InvalidCastException.
      this.CatchmentDataset = (IHe7AssignableDataset) this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(this.CatchmentElement);
      this.m_featureConnectionBreakingStrategy = new FOG.Project.HystemExtran7.Catchment.Connection.IndividualFeatureConnectionBreakingStrategy()
      {
        OverrideLockedConnections = this.Options.OverrideLockedConnections,
        SourceDataset = this.CatchmentDataset
      };
    }

    public void InitializeProgressor(int maxRange) => this.ProgressDialog.Initialize(Properties.ASSIGNING, maxRange);
  }
}
