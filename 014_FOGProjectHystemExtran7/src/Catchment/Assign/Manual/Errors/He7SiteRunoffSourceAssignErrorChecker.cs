/*
 * Checks manual assignments of site runoff sources and appends any problems to FoundErrors.
 * DoCheck gathers the distinct target ids and loads the matching features in one query into a
 * RunoffSourceDescriptions holder, running custom per-feature checks on the way. It then reports
 * ids that have no feature, areas that really overlap a catchment without being independently
 * assignable, and connections whose sewer type does not fit the source. The holder is shared
 * through a field between these steps and disposed before the connection check. RunoffDataset,
 * CatchmentElement, TargetElement and ConnectionTypeFinder must all be set before checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors {
    internal class He7SiteRunoffSourceAssignErrorChecker : FogAssignErrorChecker {
        #region Fields

        /// <summary>
        /// Filled by DoCheck and read by the existence and overlap checks. Its geometry bag is
        /// released at the end of every DoCheck run that found ids.
        /// </summary>
        protected RunoffSourceDescriptions m_runoffSourceDescriptions;
        private IHe7RunoffSourceAssignmentDataset m_runoffDataset;

        #endregion

        #region Properties

        /// <summary>
        /// Setting the dataset also sets IdField, so the id lookups below read the dataset's id
        /// column. The value must not be null.
        /// </summary>
        public IHe7RunoffSourceAssignmentDataset RunoffDataset {
            get { return m_runoffDataset; }
            set {
                m_runoffDataset = value;
                IdField = m_runoffDataset.IdField;
            }
        }

        public IFogElement CatchmentElement { get; set; }

        #endregion //Properties

        #region Methods

        protected override void DoCheck(IEnumerable<IFogRunoffSourceAssignment> assignments) {
            // The hash set removes duplicate ids. If no ids remain, none of the checks run.
            var assignedSites = new HashSet<string>(CollectAssignTargetIdsInvolvedIntoConnections(assignments));
            if (assignedSites.Count == 0) {
                return;
            }
            m_runoffSourceDescriptions = CheckCustomErrorsAndConstructCompleteAreaDescriptions(assignedSites, assignments);
            CheckForNotExistingAreas(assignedSites);
            CheckForAreasIntersectingCatchments();
            // Released at this point because the connection check that follows works only from the
            // assignments and needs no geometries.
            m_runoffSourceDescriptions.Dispose();
            ValidateConnectionCorrectness(assignments);
        }

        /// <summary>
        /// Reads every feature whose id is in the set with a single id-list query and records each
        /// one with a copy of its shape. Any custom errors for a feature are appended before the
        /// feature is added to the holder.
        /// </summary>
        private RunoffSourceDescriptions CheckCustomErrorsAndConstructCompleteAreaDescriptions(IEnumerable<string> areaIdSet, IEnumerable<IFogRunoffSourceAssignment> assignments) {
            var result = new RunoffSourceDescriptions {AreaGeometries = new GeometryBag {SpatialReference = TargetElement.ESRISpatialReference}};
            var areaIds = FogQueryConstructor.IdFieldInList(IdField.ESRIName, areaIdSet);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, areaIds);
            using (var areaSet = FOGCursor.MakeSearchCursor(TargetElement.ESRIFeatureClass, queryFilter, true)) {
                foreach (IFeature feature in areaSet.Features) {
                    var sourceDescription = CreateAreaRowDescription(feature);
                    IList<IAreaAssignmentError> customErrors = CustomCheckForErrors(feature, assignments);
                    if (customErrors != null && customErrors.Count > 0) {
                        FoundErrors.AddRange(customErrors);
                    }
                    result.Add(sourceDescription, feature.ShapeCopy);
                }
            }
            FOG.Common.CommonUtils.ReleaseComObject(queryFilter);
            return result;
        }

        /// <summary>
        /// Reads the feature's id, its independent-assignment flag and its allowed sewer-type
        /// range, and returns them as an He7SimplifiedSourceDescriptionForAssignment. Returns null
        /// when the id is empty.
        /// </summary>
        private ISimplifiedRowName CreateAreaRowDescription(IFeature feature) {
            string id = (string)FOG.Common.GdbUtils.GetRowValue(feature, IdField.ESRIIndex);
            bool isIndependentAssignment = RunoffDataset.IsCatchmentIndependentAssignment(feature);
            var sourceType = RunoffDataset.GetAllowedConnectionsDiapason((IFeatureBuffer) feature);
            if (string.IsNullOrEmpty(id)) {
                return null;
            }
            return new He7SimplifiedSourceDescriptionForAssignment(feature.OID, id) {
                IsIndependentAssignment = isIndependentAssignment,
                SourceType = sourceType
            };
        }

        /// <summary>
        /// Projects the holder's bag in place into the catchment spatial reference, indexes it and
        /// queries the catchments that meet it. Each catchment is tested against every area,
        /// pairing AreaNames[i] with the bag's geometry i.
        /// </summary>
        private void CheckForAreasIntersectingCatchments() {
            var areaGeometryCollection = (IGeometryCollection) m_runoffSourceDescriptions.AreaGeometries;
            if (m_runoffSourceDescriptions.IsEmpty) {
                return;
            }
            FOG.Common.GeometryUtils.Project(m_runoffSourceDescriptions.AreaGeometries, CatchmentElement.ESRISpatialReference);
            FOG.Common.GeometryUtils.BuildSpatialIndex(m_runoffSourceDescriptions.AreaGeometries);
            var filter = GdbUtils.CreateSpatialFilter(m_runoffSourceDescriptions.AreaGeometries, CatchmentElement.ESRIFeatureClass);
            filter.SubFields = FOGCursor.MakeFieldsList(CatchmentElement, true, true);
            using (var features = FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, filter, true)) {
                var invalidAreaIds = new HashSet<string>();
                foreach (IFeature catchment in features.Features) {
                    var cathcmentGeometry = (IPolygon) catchment.ShapeCopy;
                    for (int i = 0, count = areaGeometryCollection.GeometryCount; i < count; i++) {
                        IGeometry areaGeometry = areaGeometryCollection.get_Geometry(i);
                        ISimplifiedRowName areaDescription = m_runoffSourceDescriptions.AreaNames[i];
                        if (IsAreaInvalidlyIntersectingCatchment(areaGeometry, cathcmentGeometry, areaDescription)) {
                            string areaErrorFeatureId = areaDescription.Id;
                            // invalidAreaIds keeps one overlap error per area, so an area lying
                            // across three catchments is reported once.
                            if (!invalidAreaIds.Contains(areaErrorFeatureId)) {
                                FoundErrors.Add(new AssignmentError {
                                    FeatureId = areaErrorFeatureId,
                                    ErrorText = string.Format(Resources.MANUAL_ASSIGNMENT_OVERLAPS_CATCHMENTS, areaErrorFeatureId)
                                });
                                invalidAreaIds.Add(areaErrorFeatureId);
                            }
                        }
                    }
                    FOG.Common.CommonUtils.ReleaseComObject(cathcmentGeometry);
                }
            }
            FOG.Common.CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// An area flagged as independently assignable never counts as overlapping, whatever its
        /// geometry. The description must be an He7SimplifiedSourceDescriptionForAssignment, as
        /// CreateAreaRowDescription produces.
        /// </summary>
        private bool IsAreaInvalidlyIntersectingCatchment(IGeometry areaGeometry, IPolygon catchmentArea, ISimplifiedRowName areaDescription) {
            return !((He7SimplifiedSourceDescriptionForAssignment) areaDescription).IsIndependentAssignment &&
                   FOG.Common.GeometryUtils.IsReallyIntersectingArea(areaGeometry, catchmentArea);
        }

        /// <summary>
        /// An id counts as missing when the query loaded no feature with that id into the holder.
        /// </summary>
        private void CheckForNotExistingAreas(IEnumerable<string> areaIdSet) {
            foreach (string id in areaIdSet) {
                if (!m_runoffSourceDescriptions.ContainsSourceId(id)) {
                    FoundErrors.Add(new AssignmentError {
                        FeatureId = id,
                        ErrorText = string.Format(FOG.Common.Properties.Resources.ASSIGNMENT_FEATURE_DOES_NOT_EXIST, id)
                    });
                }
            }
        }

        public He7RunoffSourceConnectionTypeBatchFinder ConnectionTypeFinder { get; set; }

        /// <summary>
        /// Maps each source id to its single connection type and compares sewer types. In an
        /// He7RunoffAreaSourceAssignmentDataset, a link to a sanitary sewer gives the site-area
        /// warning. Otherwise a combined sewer is always accepted, and any other type must equal
        /// the source's allowed range. For example, in a dataset of another type, a source allowed
        /// Storm but linked to Sanitary gets the wrong-pipe error, and the same source linked to
        /// Combined gets none.
        /// </summary>
        private void ValidateConnectionCorrectness(IEnumerable<IFogRunoffSourceAssignment> assignments) {
            var assignedSites = CollectAssignTargetIdsInvolvedIntoConnections(assignments).ToList();
            var connectionTypes =
                ConnectionTypeFinder.FindSingleConnectionTypes(assignments).ToDictionary(connectionType => connectionType.RunoffSourceId);
            foreach (string areaId in assignedSites) {
                // The lookup requires the finder to have returned a connection type for every
                // assigned id.
                var connectionType = connectionTypes[areaId];
                if (RunoffDataset is He7RunoffAreaSourceAssignmentDataset &&
                    connectionType.SewerType == HeSewerType.Sanitary) {
                    FoundErrors.Add(new AssignmentError {
                        FeatureId = areaId,
                        ErrorText =
                            string.Format(Resources.WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE, areaId, connectionType.ConnectionId)
                    });
                } else if (connectionType.SewerType != HeSewerType.Combined &&
                           (connectionType.SewerType != RunoffDataset.GetAllowedConnectionsDiapason(areaId))) {
                    FoundErrors.Add(new AssignmentError {
                        FeatureId = areaId,
                        ErrorText = string.Format(Resources.POINT_SOURCE_ASSIGNED_TO_WRONG_PIPE_TYPE, areaId)
                    });
                }
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Keeps area names, their ids and their geometries in matching order, so position i in
        /// AreaNames and position i in the bag describe the same feature. AreaGeometries must be
        /// set before Add is called.
        /// </summary>
        protected class RunoffSourceDescriptions : IDisposable {
            #region Constructors

            public RunoffSourceDescriptions() {
                AreaNames = new List<ISimplifiedRowName>();
                AreaIds = new HashSet<string>();
            }

            #endregion

            #region Properties

            public IGeometryBag AreaGeometries { get; set; }

            public List<ISimplifiedRowName> AreaNames { get; private set; }

            /// <summary>
            /// Held apart from AreaNames so that ContainsSourceId can check for an id without
            /// scanning the list.
            /// </summary>
            private HashSet<string> AreaIds { get; set; }

            #endregion //Properties

            #region Methods

            public void Add(ISimplifiedRowName sourceDescription, IGeometry sourceGeometry) {
                AreaIds.Add(sourceDescription.Id);
                AreaNames.Add(sourceDescription);
                ((IGeometryCollection) AreaGeometries).AddGeometry(sourceGeometry, ref FOG.Common.CommonUtils.Missing, ref FOG.Common.CommonUtils.Missing);
            }

            public bool ContainsSourceId(string sourceId) {
                return AreaIds.Contains(sourceId);
            }

            public bool IsEmpty {
                get { return AreaNames.Count == 0; }
            }

            /// <summary>
            /// Releases the geometry bag and clears the names but keeps the id set, so
            /// ContainsSourceId still answers after disposal.
            /// </summary>
            public void Dispose() {
                FOG.Common.CommonUtils.ReleaseComObject(AreaGeometries);
                AreaNames.Clear();
            }

            #endregion //Methods
        } //Nested class

        #endregion //Nested Types
    }
}
