/*
 * Assigns all features of a site layer to connection points, using one of two methods. Thiessen
 * hands the whole dataset to a Thiessen assigner, merges its empty-name flag into Results, and
 * stores the areas it created, adding their new object IDs to Results. Any other method runs the
 * closest-point path. That path walks the layer with an update cursor, optionally breaks each
 * feature's existing connections, and runs one reused He7ClosestSingleRunoffSourceAssigner per
 * feature. A row is written back only when values changed. Validate requires ConnectionPoints and
 * Structure in addition to the base checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using IFogElement = FOG.Interfaces.IFogElement;
using IFogField = FOG.Interfaces.IFogField;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
	/// <summary>
	/// Assigns site layers to Extran Catchments.
	/// Thiessen polygon assignment strategy may be chosen.
	/// </summary>
	internal class He7SiteAreaClassAssigner : HeCoreSiteAreaClassAssigner
	{
		/// <summary>
		/// The cast throws if the base dataset does not implement
		/// IHe7RunoffSourceAssignmentDataset; datasets come from the factory created in
		/// InstantiateRunoffSourceDatasetFactory.
		/// </summary>
		private IHe7RunoffSourceAssignmentDataset SourceDataset
		{
			get
			{
				return (IHe7RunoffSourceAssignmentDataset)base.SourceDataset;
			}
		}

		/// <summary>
		/// Получает или задает экстент, на котором нужно создавать полигоны Тиссена.
		/// При этом полигоны могут по сути выходить за рамки экстента, но
		/// гарантирована корректность разделения части полигонов внутри экстента.
		/// </summary>
		public IEnvelope DomainExtent { get; set; }

		/// <summary>
		/// Required by Validate. It is handed both to the Thiessen assigner and to the
		/// closest-point assigner.
		/// </summary>
		public IHeCoreAssignableConnectionPoints ConnectionPoints { get; set; }

		/// <summary>
		/// Required by Validate. It is passed to the Thiessen assigner and to the updater that
		/// stores newly created areas.
		/// </summary>
		public IFogStructure Structure { get; set; }

		/// <summary>
		/// Gets or sets the job-wide cache object which stores types of connection
		/// which are given by the user as forced and are to be kept.
		/// </summary>
		public He7RunoffSourceConnectionTypeDictionary RunoffSourceConnectionTypeDictionary
		{
			get;
			set;
		}

		private IHe7AutomaticSiteAssigningOptions He7Options
		{
			// The cast throws if Options does not implement IHe7AutomaticSiteAssigningOptions.
			get { return (IHe7AutomaticSiteAssigningOptions) Options; }
		}

		protected override IHeRunoffSourceAssignmentDatasetFactory
			InstantiateRunoffSourceDatasetFactory()
		{
			return new He7RunoffSourceAssignmentDatasetFactory();
		}

		protected override void DoAssign()
		{
			// Any method other than Thiessen falls through to the closest-point path.
			if (He7Options.Method == SiteAreaAssignmentMethod.Thiessen)
			{
				AssignViaThiessenPolygons();
			}
			else
			{
				AssignToClosest();
			}
		}

		private void AssignViaThiessenPolygons()
		{
			var thiessenAssigner = new He7SiteStormAreaClassThiessenAssigner(this.Structure)
				{
					CatchmentIntersectionIndicator = CatchmentIntersectionIndicator,
					ConnectionTable = ConnectionTableRows,
					ConnectionPoints = ConnectionPoints,
					Options = He7Options,
					ProgressDialog = ProgressBar,
					AuxiliaryProgressBar = AuxiliaryProgressBar
				};
			// The option picks which Thiessen entry point runs; both receive the same dataset.
			if (He7Options.IgnoreOriginalThiessenBoundaries)
			{
				thiessenAssigner.AssignSiteLayerByThiessenPolygonsIgnoringBoundaries(SourceDataset);
			}
			else
			{
				thiessenAssigner.AssignSiteLayerByThiessenPolygons(SourceDataset);
			}

			// The OR keeps a flag that was already set, so a Thiessen run can only raise it, never
			// clear it.
			Results.WereSourcesWithEmptyNamesFoundAndIgnored |=
				thiessenAssigner.Results.WereSourcesWithEmptyNamesFoundAndIgnored;
			StoreAreasCreatedDuringAssignments(thiessenAssigner.Results.NewlyCreatedSources);
		}

		private void StoreAreasCreatedDuringAssignments(IEnumerable<IRunoffAreaDescription> 
			areaDescriptions)
		{
			var updater = new He7EditedSiteAreasUpdater(){Structure = Structure, ProgressBar = AuxiliaryProgressBar};
			// The Cast throws if any created description is not a He7SiteAreaDescription.
			updater.StoreAreasCreatedDuringAssignments(areaDescriptions.Cast<He7SiteAreaDescription>().ToList());
			Results.AddNewlyCreatedIds(updater.NewlyCreatedOids);
		}

		private void AssignToClosest()
		{
			// The progress bar is initialized before the early return, so a missing layer in
			// selection mode still leaves a sized bar.
			InitializeProgressBar();
			IFeatureLayer sourceLayer = SiteLayer.Element.ESRIFeatureLayer;
			if (Options.SelectedSiteData
				&& sourceLayer == null)
			{
				return;
			}
			// A single assigner is reused; SourceFeature is reset for every feature before any
			// other call on it.
			var assigner = CreateAssigner();
			using (var provider = GdbUtils.GetQueryFilterProvider())
			using (FOGCursor sourceFeatureCursor = Options.SelectedSiteData
			                                       	? FOGCursor.MakeUpdateCursor(sourceLayer, provider.Filter, CursorOptions.Selected)
													: FOGCursor.MakeUpdateCursor(SiteLayer.Element.ESRIFeatureClass, provider.Filter))
			{
				// Connection rows are narrowed to this layer's dataset once, then looked up by
				// each feature's ID.
				var connectionTable = ConnectionTableRows.FindItemsByDatasetName(SiteLayer.Element.DBName);
				foreach (var feature in sourceFeatureCursor.Features)
				{
					assigner.SourceFeature = feature;
					string currentName = (string)GdbUtils.GetRowValue(feature, SourceDataset.IdField.ESRIIndex);
					// Features without an ID are skipped before ProgressBar.Step, so they do not
					// advance the bar.
					if (string.IsNullOrEmpty(currentName))
					{
						Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
						continue;
					}
					var existingConTableRow = connectionTable.FindItemsByRunoffAreaID(currentName);
					// Breaking runs before IsAssignmentPossible, so the possibility check sees the
					// rows as they are after breaking.
					if (Options.BreakEachRunoffSourceConnectionsOfScope)
					{
						BreakConnections(existingConTableRow);
					}
					bool isAssignmentPossible = assigner.IsAssignmentPossible(existingConTableRow);
					if (isAssignmentPossible)
					{
						assigner.Assign();
						// Only features whose values actually changed are written through the
						// update cursor.
						if (GdbUtils.IsAnyValueChanged(feature))
						{
							sourceFeatureCursor.UpdateCurrent();
						}
					}
					ProgressBar.Step();
				}
			}
		}

		private void InitializeProgressBar()
		{
			// A DummyProgressBar stands in when none is given, so later Step and Initialize calls
			// need no null check.
			if (ProgressBar == null)
			{
				ProgressBar = new DummyProgressBar();
			}

			int totalProgressSteps;
			// In selection mode the step count is the layer's selected feature count; otherwise it
			// is the count of rows matched by the dataset's all-valid query.
			if (Options.SelectedSiteData)
			{
				totalProgressSteps = SiteLayer.Element.SelectedFeatureCount;
			}
			else
			{
				IQueryFilter queryFilter = SourceDataset.CreateAllValidQuery();
				totalProgressSteps =
					GdbUtils.GetFeatureCount(SourceDataset.Element.ESRIFeatureClass, queryFilter);
				queryFilter.ReleaseComObject();
			}
			ProgressBar.Initialize(Resources.ASSIGNING + " " + SiteLayer.Name, totalProgressSteps);
		}

		protected override void Validate()
		{
			base.Validate();
			if (ConnectionPoints == null)
			{
				throw new InvalidOperationException("ConnectionPoints can't be null for this object");
			}
			if (Structure == null)
			{
				throw new InvalidOperationException("Structure can't be null");
			}
		}

		/// <summary>
		/// RepresentationPointClass is null when no representation points layer is chosen;
		/// MaxDistance and RelativePosition come from the shared options and base settings.
		/// </summary>
		private He7SingleRunoffSourceAssigner CreateAssigner()
		{
			return new He7ClosestSingleRunoffSourceAssigner()
			{
				SourceDataset = SourceDataset,
				ConnectionPoints = ConnectionPoints,
				ConnectionTableRowCollection = ConnectionTableRows,
				CancelValidator = ProgressBar,
				RunoffConnectionsDictionary = RunoffSourceConnectionTypeDictionary,
				MaxDistance = MaxDistance,
				CatchmentIntersectionIndicator = CatchmentIntersectionIndicator,
				SourceGeometrySelector = new HeSiteRunoffAreaGeometrySelector()
				{
					RelativePosition = Options.RelativePosition,
					RepresentationPointClass =
						Options.RepresentationPointsLayer != null ? Options.RepresentationPointsLayer.FeatureClass : null,
					DomainExtent = DomainExtent,
				},
				Measurer = new HeSiteRunoffAreaDistanceMeasurer()
				{
					RelativePosition = Options.RelativePosition,
				},
			};
		}
	}
}
