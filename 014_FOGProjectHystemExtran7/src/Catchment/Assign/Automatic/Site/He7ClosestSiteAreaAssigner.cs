/*
 * Connects each site-area feature in one site layer to its closest assignable connection point.
 * Assign builds a where clause from the assignment source type and opens an update cursor over the
 * layer's selection or its whole feature class. For each feature with a non-empty id it may first
 * break existing connections, then asks one reused single-source assigner whether assignment is
 * possible, runs it and writes the row back only if a value changed. The ids of handled sources
 * end up in Results, which only Assign sets. All public properties must be set before Assign is
 * called.
 */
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
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Catchment;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	internal class He7ClosestSiteAreaAssigner
	{
		public IFogProgressBar ProgressBar { get; set; }
		public IFogSiteLayer SiteLayer { get; set; }
		public IHe7AutomaticAssigningOptions Options { get; set; }
		public IHe7RunoffSourceAssignmentDataset SourceDataset { get; set; }
		public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
		public He7RunoffSourceConnectionTypeDictionary RunoffSourceConnectionTypeDictionary { get; set; }
		public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator { get; set; }
		public IEnvelope DomainExtent { get; set; }
		public IHeRunoffSourceClassAssignerResults Results { get; private set; }
		/// <summary>
		/// Recreated on every Assign call so it picks up the current OverrideLockedConnections
		/// option and source dataset.
		/// </summary>
		private IndividualFeatureConnectionBreakingStrategy m_featureConnectionBreakingStrategy;

		public void Assign()
		{
			// Runs first because it replaces a null ProgressBar with a dummy, and
			// CreateClosestAssigner later hands ProgressBar on as the cancel validator.
			InitializeProgressBar();
			Results = new HeRunoffSourceClassAssignerResults();
			
			m_featureConnectionBreakingStrategy = new IndividualFeatureConnectionBreakingStrategy
			{
				OverrideLockedConnections = Options.OverrideLockedConnections,
				SourceDataset = SourceDataset
			};

			IFeatureLayer esriFeatureLayer = SiteLayer.Element.ESRIFeatureLayer;
			// When only selected data is wanted but the layer has no feature layer, nothing is
			// assigned and Results stays an empty object.
			if (Options.SelectedData && esriFeatureLayer == null)
			{
				return;
			}

			string whereClause = string.Empty;
			// Storm point sources keep SewageType equal to FreshWater and sanitary ones keep every
			// other value. For other source types, layers other than PointSource are limited to
			// features whose StormwaterTreatmentID is null or empty, while PointSource stays
			// unfiltered with an empty clause.
			switch (Options.AssignmentSourceType)
			{
				case AssignmentSourceType.StormPointSource:
					whereClause = FogQueryConstructor.FieldEquals(SiteLayer.Element, "SewageType", (int)He7PointSourceSewageType.FreshWater);
					break;
				case AssignmentSourceType.SanitaryPointSource:
					whereClause = FogQueryConstructor.FieldIsNotEqual(SiteLayer.Element, "SewageType", (int)He7PointSourceSewageType.FreshWater);
					break;
				default:
					if (SiteLayer.Element.InternalName != "PointSource")
					{
						whereClause = FogQueryConstructor.FieldIsNullOrEmpty(SiteLayer.Element, "StormwaterTreatmentID");
					}
					break;
			}
			
			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

			// A set, so a source id that appears on several features is reported once.
			HashSet<string> affectedSourceIds = new HashSet<string>();

			// A single assigner serves every feature; only SourceFeature changes per iteration.
			var assigner = CreateClosestAssigner();
			using (FOGCursor areaCursor = this.Options.SelectedData ? FOGCursor.MakeUpdateCursor(esriFeatureLayer, queryFilter, CursorOptions.Selected) : FOGCursor.MakeUpdateCursor(this.SiteLayer.Element.ESRIFeatureClass, queryFilter))
			{
				foreach (IFeature feature in areaCursor.Features)
				{
					assigner.SourceFeature = feature;

					string id = (string)feature.GetRowValue(this.SourceDataset.IdField.ESRIIndex);
					// Features without an id are skipped before ProgressBar.Step, so they do not
					// advance the progress bar.
					if (string.IsNullOrEmpty(id))
					{
						Results.WereSourcesWithEmptyNamesFoundAndIgnored = true;
						continue;
					}
					// Breaking happens before the possibility check, so a feature can lose its
					// connections even when no new assignment follows.
					if (Options.BreakEachRunoffSourceConnectionsOfScope)
					{
						m_featureConnectionBreakingStrategy.BreakConnections(feature);
					}
					if (assigner.IsAssignmentPossible((IFeatureBuffer)feature, Options.OverrideLockedConnections))
					{
						if (!affectedSourceIds.Contains(id))
						{
							affectedSourceIds.Add(id);
						}
						assigner.Assign();
						// Skipping UpdateCurrent for unchanged rows avoids rewriting features the
						// assigner left alone.
						if (feature.IsAnyValueChanged())
						{
							areaCursor.UpdateCurrent();
						}
					}
					ProgressBar.Step();
				}
			}
			CommonUtils.ReleaseComObject(queryFilter);
			// Select is deferred, so the row names are built from the id set only when Results is
			// enumerated.
			Results.ExistingSourcesAffected = affectedSourceIds.Select(areaId => new FogRowName(this.SiteLayer.Element, areaId));
		}

		/// <summary>
		/// The total comes either from the layer's selected count or from a count over the
		/// dataset's all-valid query. It does not use the where clause from Assign, so it is
		/// counted independently of the features actually stepped.
		/// </summary>
		private void InitializeProgressBar()
		{
			if (this.ProgressBar == null)
			{
				ProgressBar = new DummyProgressBar();
			}
			int featureCount;
			if (Options.SelectedData)
			{
				featureCount = SiteLayer.Element.SelectedFeatureCount;
			}
			else
			{
				IQueryFilter queryFilter = SourceDataset.CreateAllValidQuery();
				featureCount = GdbUtils.GetFeatureCount(SourceDataset.Element.ESRIFeatureClass, queryFilter);
				CommonUtils.ReleaseComObject(queryFilter);
			}
			ProgressBar.Initialize(Resources.ASSIGNING + " " + SiteLayer.Element.DisplayName, featureCount);
		}

		/// <summary>
		/// Both the geometry selector and the distance measurer take the same RelativePosition, so
		/// the representation geometry and the measuring mode stay consistent.
		/// RepresentationPointClass is null when no representation points layer is configured.
		/// </summary>
		private He7SingleRunoffSourceAssigner CreateClosestAssigner()
		{
			HeSiteRunoffAreaGeometrySelector selector = new HeSiteRunoffAreaGeometrySelector
			{
				RelativePosition = this.Options.RelativePosition,
				RepresentationPointClass = Options.RepresentationPointsLayer != null ? Options.RepresentationPointsLayer.FeatureClass : null,
				DomainExtent = DomainExtent
			};

			return new He7ClosestSingleRunoffSourceAssigner
			{
				SourceDataset = SourceDataset,
				ConnectionPoints = ConnectionPoints,
				CancelValidator = this.ProgressBar,
				RunoffConnectionsDictionary = RunoffSourceConnectionTypeDictionary,
				MaxDistance = GetMaxBufferDistance(),
				CatchmentIntersectionIndicator = this.CatchmentIntersectionIndicator,
				SourceGeometrySelector = selector,
				Measurer = new HeSiteRunoffAreaDistanceMeasurer
				{
					RelativePosition = Options.RelativePosition
				}
			};
		}
		
		/// <summary>
		/// NaN, infinity and negative option values become 0; for example -5 gives 0. The result is
		/// converted from meters into the distance units of the connection points' spatial
		/// reference.
		/// </summary>
		private double GetMaxBufferDistance()
		{
			double distance = this.Options.MaximumDistance;
			if (double.IsNaN(distance) || double.IsInfinity(distance) || distance < 0)
			{
				distance = 0;
			}
			return ConnectionPoints.ConnectionPointElement.ESRISpatialReference.GetDistanceFromMeters(distance);
		}
	}
}
