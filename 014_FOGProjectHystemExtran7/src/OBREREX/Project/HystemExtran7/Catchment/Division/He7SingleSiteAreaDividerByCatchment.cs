/*
 * Splits the site-area polygons of one layer along catchment borders and writes the pieces back
 * into that layer. DivideAreas runs three progress-bar stages in a fixed order: DiscoverDivisions
 * unions the catchment and site-area classes and groups the resulting pieces by site-area OID,
 * UpdateDividedAreas prunes that set, and UpdateSiteAreasFeatureClass deletes each divided
 * original and inserts one feature per remaining piece. The DividedSiteAreas collection is the
 * state handed from stage to stage, and each stage removes entries from it. All public properties
 * except ProgressBar are checked by Validate before any work starts; ProgressBar must also be set
 * by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Project.Catchment.Split;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common.Utilities.Quick.Union;

namespace FOG.Project.HystemExtran7.Catchment.Division
{
    /// <summary>
    ///   Engine to divide site areas on catchment borders.
    /// </summary>
    internal class He7SingleSiteAreaDividerByCatchment
    {
        #region Calculation

        /// <summary>
        /// Results are read afterwards from IsSiteAreaElementUpdated and
        /// IsDividedByOverlappingCatchments.
        /// </summary>
        public void DivideAreas()
        {
            // Fails fast with InvalidOperationException before the progress bar or the geodatabase
            // is touched.
            Validate();
            // Reset so that an early return below reports that nothing was written.
            IsSiteAreaElementUpdated = false;

            // Weights 1, 2 and 2 belong to the three share coverers created below, in that order.
            ProgressBar.PrepareWeightedTaskSharing(1, 2, 2);
            DividedSiteAreas dividedSiteAreas;
            using (var progressBar = ProgressBar.CreateShareCoverer())
                dividedSiteAreas = DiscoverDivisions(progressBar);

            // No usable intersection pieces means no site area crosses a catchment border, so the
            // layer is left untouched.
            if (!dividedSiteAreas.Any())
                return;
            
            using (var progressBar = ProgressBar.CreateShareCoverer())
            {
                UpdateDividedAreas(dividedSiteAreas, progressBar);
                // Pruning can empty the set, for example when every site area lies inside one
                // catchment or is too small; the feature class is then not edited.
                if (!dividedSiteAreas.Any())
                    return;
            }

            // Only this last stage deletes and inserts features.
            using (var progressBar = ProgressBar.CreateShareCoverer())
                UpdateSiteAreasFeatureClass(dividedSiteAreas, progressBar);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks the five required inputs; ProgressBar, DomainExtent and SelectedCatchmentOids are
        /// not checked here.
        /// </summary>
        private void Validate()
        {
            if (Structure == null)
                throw new InvalidOperationException("Structure is not defined");

            if (CatchmentElement == null)
                throw new InvalidOperationException("CatchmentElement is not defined");

            if (SiteAreaElement == null)
                throw new InvalidOperationException("SiteAreaElement is not defined");

            if (NamingStrategyFactory == null)
                throw new InvalidOperationException("NamingStrategyFactory is not defined");

            if (Parameters == null)
                throw new InvalidOperationException("Parameters is not defined");
        }
        
        #endregion

        #region Analyzing intersections

        /// <summary>
        /// Builds the union of the filtered catchments and site areas, then turns its rows into
        /// pieces grouped by site-area OID. The first half of the bar covers the three steps of
        /// building the union, the second half covers reading its rows.
        /// </summary>
        private DividedSiteAreas DiscoverDivisions(IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(2);
            IFeatureClass intersectionsClass;
            QuickUnionClassConstructor intersectionsConstructor;

            using (var findIntersectionsProgressBar = progressBar.CreateShareCoverer())
            {
                findIntersectionsProgressBar.Initialize(null, 3);
                var catchmentFilter = CreateCatchmentFilter();
                findIntersectionsProgressBar.Step();
                var siteAreaFilter = CreateSiteAreaFilter();
                findIntersectionsProgressBar.Step();
                // Catchments are passed as the first class, and the joining policy is set to
                // follow that first class.
                intersectionsConstructor = new QuickUnionClassConstructor
                {
                    FeatureClass1 = CatchmentElement.ESRIFeatureClass,
                    FeatureClass2 = SiteAreaElement.ESRIFeatureClass,
                    AttributeJoiningPolicy = QuickIntersectionAttributes.JoinResultByFirstFeatureClass,
                };
                try
                {
                    intersectionsClass = intersectionsConstructor.CreateUnion(
                        catchmentFilter, siteAreaFilter);
                }
                catch (COMException)
                {
                    // A COM failure while building the union is rethrown as a catchment exception
                    // that names both layers and advises validating and repairing the geometry.
                    throw new FOG.Common.FogCatchmentException(
                        string.Format(FOG.Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, 
                            CatchmentElement.LayerName,
                            SiteAreaElement.LayerName) + Environment.NewLine + 
                            Environment.NewLine + FOG.Common.Properties.Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX
                        );
                }
                findIntersectionsProgressBar.Step();
            }
            
            using (var analyzeIntersectionsProgressBar = progressBar.CreateShareCoverer())
                return AnalyzeIntersectionsClass(intersectionsClass, intersectionsConstructor, analyzeIntersectionsProgressBar);
        }

        /// <summary>
        /// Site areas are never filtered by attribute; the where clause stays empty, and only a set
        /// DomainExtent narrows them spatially.
        /// </summary>
        private IQueryFilter CreateSiteAreaFilter()
        {
            string sqlWhereClause = string.Empty;
            if (DomainExtent != null)
            {
                // The extent is projected into the site-area class's spatial reference before it
                // is used as a spatial filter.
                var domain = DomainExtent.CopyAndProject(SiteAreaElement.ESRIFeatureClass);
                return GdbUtils.CreateSpatialFilter(domain, SiteAreaElement.ESRIFeatureClass);
            }
            
            return GdbUtils.CreateQueryFilter(
                string.Empty,
                sqlWhereClause);
        }
        
        /// <summary>
        /// Restricts catchments to SelectedCatchmentOids when that list is non-empty; a null or
        /// empty list selects all catchments.
        /// </summary>
        private IQueryFilter CreateCatchmentFilter()
        {
            string sqlWhereClause =
                SelectedCatchmentOids != null && SelectedCatchmentOids.Any()
                    ? FogQueryConstructor.OidInList(CatchmentElement, SelectedCatchmentOids)
                    : string.Empty;
            // With a DomainExtent, the OID clause and an intersects test against the projected
            // extent apply together.
            if (DomainExtent != null)
            {
                var domain = DomainExtent.CopyAndProject(CatchmentElement.ESRIFeatureClass);
                return GdbUtils.CreateSpatialFilter(
                    string.Empty,
                    sqlWhereClause,
                    domain, CatchmentElement.ESRIFeatureClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
            }
            
            return GdbUtils.CreateQueryFilter(
                string.Empty,
                sqlWhereClause);
        }

        /// <summary>
        /// Reads every row of the union class and adds each valid piece to the DividedSiteAreas
        /// entry of the site area it came from.
        /// </summary>
        private DividedSiteAreas AnalyzeIntersectionsClass(IFeatureClass intersectionsClass, 
            QuickUnionClassConstructor intersectionsConstructor,
            IFogProgressBar progressBar)
        {
            var result = new DividedSiteAreas();
            progressBar.Initialize(null, intersectionsClass.GetFeatureCount());
            // The union stores the site-area OID in a field whose name the constructor derives
            // from the site-area class.
            var siteAreaIdFieldIindex = intersectionsClass.FindField(intersectionsConstructor.GetOidFieldName(SiteAreaElement.ESRIFeatureClass));

            var selectingAllQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            using (var intersectionsCursor = FOGCursor.MakeSearchCursor(intersectionsClass, selectingAllQueryFilter, true))
            {
                int siteAreaId;
                foreach(var intersectionFeature in intersectionsCursor.Features)
                {
                    // A missing or unconvertible OID becomes -1.
                    siteAreaId = intersectionFeature.GetRowValue(siteAreaIdFieldIindex).ToInteger(-1);
                    // Rows that carry no site-area OID are skipped.
                    if (siteAreaId < 0)
                        continue;

                    // Null, empty or zero-area pieces are dropped so they never become features of
                    // their own.
                    if(IsInvalidIntersection(intersectionFeature.Shape))
                        continue;

                    // Each piece is projected into the site-area spatial reference, because it is
                    // later written back into that class.
                    result.AddPart(siteAreaId, intersectionFeature.Shape.CopyAndProject(SiteAreaElement.ESRISpatialReference));
                } 
            }

            return result;
        }
        
        /// <summary>
        /// A piece is invalid when its shape is null or empty, or when it encloses no area.
        /// </summary>
        private bool IsInvalidIntersection(IGeometry intersectionShape)
        {
            return intersectionShape.IsNullOrEmpty() || intersectionShape.IsEmptyArea();
        }

        #endregion

        #region Updating divided areas

        /// <summary>
        /// Prunes the discovered divisions without editing data, then sets both result flags from
        /// what remains.
        /// </summary>
        private void UpdateDividedAreas( DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(2);
            using (var updateByOriginalFeaturesProgressBar = progressBar.CreateShareCoverer())
                UpdateDivisionByOriginalAreas(dividedSiteAreas, updateByOriginalFeaturesProgressBar);
            
            using (var checkProgressBar = progressBar.CreateShareCoverer())
                RemoveDuplicatedParts(dividedSiteAreas, checkProgressBar);

            // Site areas that lie wholly inside one catchment need no split and are dropped.
            dividedSiteAreas.RemoveAreasWithinCatchments();

            IsDividedByOverlappingCatchments = dividedSiteAreas.Any(dividedSiteArea => dividedSiteArea.IsDividedByOverlappingCatchments);
            // True only when at least one site area still has to be split.
            IsSiteAreaElementUpdated = dividedSiteAreas.Any();
        }
        
        #endregion

        #region Update site areas feature class

        /// <summary>
        /// Re-runs the pruning from UpdateDividedAreas and then edits the layer. Deleting must come
        /// before inserting, and the naming strategy must be initialized before either.
        /// </summary>
        private void UpdateSiteAreasFeatureClass(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            NamingStrategy = new FogSplitNamingStrategy(NamingStrategyFactory);
            // Seeded with the IDs already in the layer so that the generated split IDs are chosen
            // with those existing IDs known.
            NamingStrategy.InitializeWithExistingIds(SiteAreaElement);
            
            // Five equal shares, one for each coverer created below.
            progressBar.PrepareSimpleTaskSharing(5);
            using (var updateByOriginalFeaturesProgressBar = progressBar.CreateShareCoverer())
                UpdateDivisionByOriginalAreas(dividedSiteAreas, updateByOriginalFeaturesProgressBar);

            IsSiteAreaElementUpdated = dividedSiteAreas.Any();

            using (var checkProgressBar = progressBar.CreateShareCoverer())
            {
                RemoveDuplicatedParts(dividedSiteAreas, checkProgressBar);
                IsDividedByOverlappingCatchments = dividedSiteAreas.Any(dividedSiteArea => dividedSiteArea.IsDividedByOverlappingCatchments);
            }

            // Merges pieces smaller than Parameters.MinimalArea using areas measured in the
            // calculation spatial reference.
            using (var smallAreasJoinerProgressBar = progressBar.CreateShareCoverer())
                JoinTooSmallPartsParts(dividedSiteAreas, smallAreasJoinerProgressBar);

            // The originals are removed through the structure's catchment deletion using their
            // group object names.
            using (var deleteProgressBar = progressBar.CreateShareCoverer())
                DeleteAreasToDivide(dividedSiteAreas);

            // The deleted originals are replaced by one new feature for each remaining piece.
            using (var insertProgressBar = progressBar.CreateShareCoverer())
                InsertFeaturesForOtherGeometryParts(dividedSiteAreas, insertProgressBar);
        }

        /// <summary>
        /// Removes duplicate pieces inside each division, one progress step per division.
        /// </summary>
        private static void RemoveDuplicatedParts(DividedSiteAreas dividedSiteAreas, 
            IFogProgressBar progressBar)
        {
            progressBar.Initialize(null, dividedSiteAreas.Count());
            foreach(var division in dividedSiteAreas)
            {
                division.RemoveDuplicatedParts();
                progressBar.Step();
            }
        }

        private void JoinTooSmallPartsParts(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            var joiner = new TooSmallAreaJoiner
            {
                MinimalArea = Parameters.MinimalArea,
                CalculationSpatialReference = CalculationSpatialReference,
            };

            progressBar.Initialize(null, dividedSiteAreas.Count());
            foreach (var division in dividedSiteAreas)
            {
                joiner.JoinSmalls(division);
                progressBar.Step();
            }
        }

        /// <summary>
        /// Reloads the original features of the divided site areas, either dropping a site area as
        /// too small to divide or storing its original feature in the division. Site areas lying
        /// inside one catchment are not queried.
        /// </summary>
        private void UpdateDivisionByOriginalAreas(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            var siteAreasList =
                dividedSiteAreas
                    .Where(dividedArea => !dividedArea.IsAreaWithinCatchment)
                    .Select(dividedArea => dividedArea.Oid)
                    .ToList();
            // Without this return an empty OID list would be turned into a query.
            if(!siteAreasList.Any())
                return;

            var affectedSiteAreasFilter = GdbUtils.CreateQueryFilter(string.Empty,
                FogQueryConstructor.OidInList(SiteAreaElement, siteAreasList));
            // The bar is sized from OidsInvolved, not from the number of queried OIDs.
            progressBar.Initialize(null, dividedSiteAreas.OidsInvolved.Count());
            using (var siteAreasCursor = FOGCursor.MakeSearchCursor(SiteAreaElement.ESRIFeatureClass, affectedSiteAreasFilter, true))
            {
                DividedSiteArea dividedArea;
                foreach (var siteAreaFeature in siteAreasCursor.Features)
                {
                    progressBar.Step();
                    // Every fetched OID comes from the filter list, so its division is present in
                    // the collection.
                    dividedArea = dividedSiteAreas[siteAreaFeature.OID];
                    if (IsTooSmallToDivide(siteAreaFeature, dividedArea))
                        dividedSiteAreas.RemoveForOid(siteAreaFeature.OID);
                    else
                        dividedArea.UpdateByOriginalFeature(siteAreaFeature, SiteAreaElement);
                }
            }
        }

        /// <summary>
        /// With MinimalArea 10: a site area of 8 is too small, and a site area of 50 cut into
        /// pieces of 6 and 8 is too small because no piece is larger than 10. Pieces of 6 and 44
        /// allow the split. A piece exactly equal to MinimalArea does not count as larger.
        /// </summary>
        private bool IsTooSmallToDivide(IFeature feature, DividedSiteArea dividedSiteArea)
        {
            // A MinimalArea of zero or less turns the size check off.
            if (Parameters.MinimalArea <= 0)
                return false;

            var siteAreaShape = feature.Shape.CopyAndProject(CalculationSpatialReference);
            double siteAreaShapeArea = ((IArea)siteAreaShape).Area;

            if (siteAreaShapeArea < Parameters.MinimalArea)
                return true;

            // A division without pieces is kept when the whole area is large enough.
            if (dividedSiteArea.DividedParts.Count == 0)
                return false;

            foreach (var dividedPart in dividedSiteArea.DividedParts)
            {
                var shape = dividedPart.CopyAndProject(CalculationSpatialReference);

                double shapeArea = ((IArea)shape).Area;
                if (shapeArea > Parameters.MinimalArea)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds group object names from each division's row ID and OID and deletes all of them in
        /// one call.
        /// </summary>
        private void DeleteAreasToDivide(IEnumerable<DividedSiteArea> dividedSiteAreas)
        {
            IFogGroupObjectNamesList toDelete = new FogGroupObjectNamesList();
            foreach(var siteArea in dividedSiteAreas)
                toDelete.Add(SiteAreaElement.FogObjectGroup.CreateObjectName(siteArea.Row.ID, siteArea.Oid));

            Structure.Catchment.DeleteCatchments(toDelete);
        }

        /// <summary>
        /// Inserts one feature per piece through a single insert cursor, copying the original row's
        /// attributes and replacing the shape and the ID.
        /// </summary>
        private void InsertFeaturesForOtherGeometryParts(DividedSiteAreas dividedSiteAreas, IFogProgressBar progressBar)
        {
            var featuresToPlace = dividedSiteAreas.Sum(dividedSiteArea => dividedSiteArea.DividedParts.Count - 1);

            progressBar.Initialize(null, featuresToPlace);
            using (var insertCursor = FOGCursor.MakeInsertCursor(SiteAreaElement.ESRIFeatureClass))
            {
                IFeatureBuffer insertBuffer;
                string splitId;

                foreach (var dividedSiteArea in dividedSiteAreas)
                {
                    // Restarts split-ID generation from the original row's ID for each site area.
                    NamingStrategy.ResetGenerator(dividedSiteArea.Row.ID);
                    foreach (var otherShape in dividedSiteArea.DividedParts)
                    {
                        progressBar.Step();

                        insertBuffer = GdbUtils.CreateFeatureBuffer(SiteAreaElement.ESRIFeatureClass);
                        // Attributes are copied from the original row before the shape and ID are
                        // overwritten.
                        dividedSiteArea.Row.ToRowBuffer(insertBuffer);

                        insertBuffer.Shape = otherShape;

                        splitId = NamingStrategy.GetIdForSplittingResult();
                        SiteAreaElement.SetRowValue(insertBuffer, SiteAreaElement.Fields.IDFieldName, splitId);

                        insertCursor.InsertFeature(insertBuffer);
                    }
                }
            }
        }

        #endregion

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Areas compared with MinimalArea are measured in this spatial reference, so MinimalArea
        /// is in its units.
        /// </summary>
        private ISpatialReference CalculationSpatialReference { get { return Structure.CalculationSpatialReference; } }

        public IFogElement CatchmentElement { get; set; }

        public IList<int> SelectedCatchmentOids { get; set; }

        public IFogElement SiteAreaElement { get; set; }
        
        public IFogProgressBar ProgressBar { get; set; }

        public IEnvelope DomainExtent { get; set; }

        public He7SiteAreaDividerByCatchmentParameters Parameters { get; set; }

        /// <summary>
        /// True after a run in which at least one site area remained to be split.
        /// </summary>
        public bool IsSiteAreaElementUpdated { get; private set; }

        /// <summary>
        /// Copied from the divisions after duplicate pieces have been removed.
        /// </summary>
        public bool IsDividedByOverlappingCatchments { get; private set; }

        public IFogNamingStrategyFactory NamingStrategyFactory { get; set; }

        /// <summary>
        /// A new instance is created on each run that writes to the layer.
        /// </summary>
        private FogSplitNamingStrategy NamingStrategy { get; set; }
    }
}
