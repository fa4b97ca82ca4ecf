/*
 * Selects site runoff-source areas that meet a query geometry, then drops those that really
 * overlap a catchment polygon unless IsIndependentlyAssignableArea exempts them. GetSelectedRows
 * first collects the matching areas that have ids, through a filter that joins the query geometry
 * with the dataset's all-assignable where clause. It copies their shapes into a geometry bag in
 * the same order as the names, then walks the catchments that meet the bag to prune the list.
 * Position i in the bag always matches name i, and the pruning relies on this. Setting
 * RunoffDataset also sets TargetElement and IdField; CatchmentElement must be set before a
 * non-empty selection is pruned.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors {
    internal class HeSiteRunoffSourceCollector : FogAssignEntityCollector {
        #region Nested Types

        /// <summary>
        /// Pairs a selected name with its geometry projected into the catchment spatial reference,
        /// so both leave the working list together when a site is removed.
        /// </summary>
        private class SelectedNameForIntersectionCheck {
            #region Properties

            public ISimplifiedRowName Name { get; set; }

            public IGeometry AdaptedGeometry { get; set; }

            #endregion //Properties
        }

        #endregion //Nested Types

        #region Fields

        private IHe7RunoffSourceAssignmentDataset m_runoffDataset;

        #endregion

        #region Properties

        public IFogElement CatchmentElement { get; set; }

        /// <summary>
        /// The setter dereferences the value, so it must not be null. It also points the
        /// collector's target element and id field at the dataset.
        /// </summary>
        public IHe7RunoffSourceAssignmentDataset RunoffDataset {
            get { return m_runoffDataset; }
            set {
                m_runoffDataset = value;
                TargetElement = m_runoffDataset.Element;
                IdField = m_runoffDataset.IdField;
            }
        }

        #endregion //Properties

        #region Methods

        public override IFogManualAssignmentNames GetSelectedRows(IGeometry queryGeometry, CursorOptions options) {
            if (GeometryUtils.IsNullOrEmpty(queryGeometry)) {
                return new FogManualAssignmentNames();
            }
            IFeatureLayer featureLayer = TargetElement.ESRIFeatureLayer;
            if (options != CursorOptions.All && !CanBeUsedInAssignment(featureLayer)) {
                return new FogManualAssignmentNames();
            }
            FogManualAssignmentNames selectedNames = CollectIntersectingSiteArea(queryGeometry, options);
            // The bag is built even when nothing was selected, so the release below always has an
            // object to release.
            IGeometryBag siteGeometryBag = CollectSiteAreasToGeometryBag(selectedNames);
            if (selectedNames.Any()) {
                RemoveSitesIntersectingCatchments(selectedNames, siteGeometryBag);
            }
            CommonUtils.ReleaseComObject(siteGeometryBag);
            return selectedNames;
        }

        /// <summary>
        /// Projects the bag in place into the catchment spatial reference and rebuilds its spatial
        /// index, so the bag can serve as the query shape for catchments. Each catchment found is
        /// tested against every remaining site, and a site that is not independent and really
        /// intersects the catchment is removed. The loop stops early once no sites remain. Finally
        /// selectedNames is refilled with the surviving names in their original order.
        /// </summary>
        private void RemoveSitesIntersectingCatchments(FogManualAssignmentNames selectedNames, IGeometryBag siteGeometryBag) {
            var siteGeometryCollection = (IGeometryCollection) siteGeometryBag;
            GeometryUtils.Project(siteGeometryBag, CatchmentElement.ESRISpatialReference); //Make the geometries comparable.
            var spatialIndex = (ISpatialIndex) siteGeometryBag;
            spatialIndex.AllowIndexing = true;
            spatialIndex.Invalidate();
            var selectedNamesForIntersectionCheck = new List<SelectedNameForIntersectionCheck>();
            // Pairs selectedNames[i] with the bag's geometry i. This holds because the bag was
            // filled from selectedNames in the same order.
            for (int i = 0; i < siteGeometryCollection.GeometryCount; i++) {
                selectedNamesForIntersectionCheck.Add(new SelectedNameForIntersectionCheck {
                    Name = selectedNames[i],
                    AdaptedGeometry = siteGeometryCollection.get_Geometry(i)
                });
            }
            IQueryFilter filter = GdbUtils.CreateSpatialFilter(siteGeometryBag, CatchmentElement.ESRIFeatureClass);
            filter.SubFields = FOGCursor.MakeFieldsList(CatchmentElement, true, true);
            using (var catchmentsCursor = FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, filter, true)) {
                foreach (IFeature feature in catchmentsCursor.Features) {
                    var catchmentPolygon = (IPolygon) feature.ShapeCopy;
                    int i = 0;
                    // i advances only when nothing is removed, because RemoveAt shifts the next
                    // item into position i. With sites A, B and C where only B intersects: A is
                    // kept at 0, B is removed at 1, and C is then checked at 1.
                    while (i < selectedNamesForIntersectionCheck.Count) {
                        if (IsIndependentlyAssignableArea(selectedNamesForIntersectionCheck[i].Name)) {
                            i++;
                        } else if (GeometryUtils.IsReallyIntersectingArea(selectedNamesForIntersectionCheck[i].AdaptedGeometry, catchmentPolygon)) {
                            selectedNamesForIntersectionCheck.RemoveAt(i);
                        } else {
                            i++;
                        }
                    }
                    // After a removal, j and count both step back by one, so the item shifted down
                    // into position j is not skipped.
                    for (int j = 0, count = selectedNamesForIntersectionCheck.Count; j < count; j++) {
                        if (selectedNamesForIntersectionCheck.Count <= 0) {
                            break;
                        }
                        if (IsIndependentlyAssignableArea(selectedNamesForIntersectionCheck[j].Name)) {
                            continue;
                        }
                        if (GeometryUtils.IsReallyIntersectingArea(selectedNamesForIntersectionCheck[j].AdaptedGeometry, catchmentPolygon)) {
                            selectedNamesForIntersectionCheck.RemoveAt(j);
                            j--;
                            count--;
                        }
                    }
                    CommonUtils.ReleaseComObject(catchmentPolygon);
                    if (selectedNamesForIntersectionCheck.Count == 0) {
                        break;
                    }
                }
            }
            CommonUtils.ReleaseComObject(filter);

            selectedNames.Clear();
            foreach (var item in selectedNamesForIntersectionCheck) {
                selectedNames.Add(item.Name);
            }
        }

        /// <summary>
        /// By default no site is independent, so every site that intersects a catchment is removed;
        /// subclasses can exempt names here.
        /// </summary>
        protected virtual bool IsIndependentlyAssignableArea(ISimplifiedRowName rowName) {
            return false;
        }

        /// <summary>
        /// Each name must be a SimplifiedRowNameWithGeometry. The bag holds the results of
        /// CreateCopy rather than the names' Geometry objects, so the later projection of the bag
        /// acts on those results.
        /// </summary>
        private IGeometryBag CollectSiteAreasToGeometryBag(IEnumerable<ISimplifiedRowName> selectedNames) {
            var geometryBag = new GeometryBag {SpatialReference = TargetElement.ESRISpatialReference};
            var geometryCollection = (IGeometryCollection) geometryBag;
            foreach (SimplifiedRowNameWithGeometry namesAndGeometries in selectedNames) {
                geometryCollection.AddGeometry(GeometryUtils.CreateCopy(namesAndGeometries.Geometry), ref GeometryUtils.Missing,
                    ref GeometryUtils.Missing);
            }
            return geometryBag;
        }

        /// <summary>
        /// Queries the layer with the given options, or the feature class when options is All. A
        /// feature without an id only sets the ignored flag. A null description from
        /// CreateAreaRowDescription drops the feature without setting the flag.
        /// </summary>
        private FogManualAssignmentNames CollectIntersectingSiteArea(IGeometry queryGeometry, CursorOptions options) {
            var rowNames = new FogManualAssignmentNames();
            IFeatureLayer featureLayer = TargetElement.ESRIFeatureLayer;
            IFeatureClass featureClass = TargetElement.ESRIFeatureClass;
            queryGeometry = GeometryUtils.Project(GeometryUtils.CreateCopy(queryGeometry), featureClass);
            IQueryFilter filter = CreateCompatibleSpatialFilter(queryGeometry);
            using (var cursor = options == CursorOptions.All
                ? FOGCursor.MakeSearchCursor(featureClass, filter, true)
                : FOGCursor.MakeSearchCursor(featureLayer, filter, true, options)) {
                foreach (IFeature feature in cursor.Features) {
                    if (string.IsNullOrEmpty((string) GdbUtils.GetRowValue(feature, IdField.ESRIIndex))) {
                        rowNames.WereEmptyNamesFoundAndIgnored = true;
                        continue;
                    }
                    SimplifiedRowNameWithGeometry description = CreateAreaRowDescription(feature);
                    if (description != null) {
                        rowNames.Add(description);
                    }
                }
            }
            // Releases the projected copy of the query geometry together with the filter.
            CommonUtils.ReleaseComObjects(filter, queryGeometry);
            return rowNames;
        }

        /// <summary>
        /// Overridable hook. The default keeps the feature's object id, its id and a copy of its
        /// shape, and an override may return null to exclude a feature.
        /// </summary>
        protected virtual SimplifiedRowNameWithGeometry CreateAreaRowDescription(IFeature feature) {
            var id = (string) GdbUtils.GetRowValue(feature, IdField.ESRIIndex);
            return new SimplifiedRowNameWithGeometry(feature.OID, id) {Geometry = feature.ShapeCopy};
        }

        /// <summary>
        /// The where clause comes from the dataset's all-assignable query, so only areas the
        /// dataset allows to be assigned are returned, intersected with the query geometry on the
        /// target's shape field.
        /// </summary>
        private IQueryFilter CreateCompatibleSpatialFilter(IGeometry queryGeometry) {
            string assignableQuery = RunoffDataset.CreateAllAssignableQuery().WhereClause;
            return GdbUtils.CreateSpatialFilter(string.Empty, assignableQuery, queryGeometry, TargetElement.Fields.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);
        }

        #endregion //Methods
    }
}
