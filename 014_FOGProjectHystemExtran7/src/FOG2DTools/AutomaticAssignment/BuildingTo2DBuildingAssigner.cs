/*
 * Sets each building site's 2D building reference to the 2D building it overlaps most by area. The
 * public Assign shows an options dialog and then runs the work inside one workspace edit
 * operation, which is aborted on any exception. First, the 2D building class is intersected with
 * the filtered building sites into a temporary feature class. That class is then scanned to keep
 * the largest overlap per building name, and each winning 2D building name is written into the
 * matching building row through an update cursor. The progress bar is split between the
 * intersection and the assignment, and the temporary class is deleted at the end.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using Fog.Project.HE7Flooding2D.AutomaticAssignment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
    public class BuildingTo2DBuildingAssigner
    {
        #region constant fields

        /// <summary>
        /// The building site's name is read from this field of the intersection output, while the
        /// plain "Name" field there is read as the 2D building name.
        /// </summary>
        private const string NAME_1 = "Name_1";

        #endregion constant fields

        #region constructors

        /// <summary>
        /// Both elements are resolved once: "Building" supplies the building sites that get
        /// updated, and "Buildings" supplies the 2D buildings they are matched to.
        /// </summary>
        public BuildingTo2DBuildingAssigner(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);
            m_buildingSiteAreaElement = m_structure["Building"];
            m_building2DElement = m_structure["Buildings"];
        }

        #endregion constructors

        #region private properties

        /// <summary>
        /// Tells the dialog whether it can offer the selected-only option; true when the building
        /// site layer has at least one selected feature.
        /// </summary>
        private bool BuildingSelectionExists
        {
            get
            {
                return m_buildingSiteAreaElement.ESRIFeatureLayer.GetSelectedFeatureCount() > 0;
            }
        }

        #endregion private properties

        #region public methods

        /// <summary>
        /// Nothing is changed unless the dialog closes with OK. The options are copied out before
        /// the form is disposed, so the assignment runs after the dialog is gone.
        /// </summary>
        public void Assign()
        {
            bool applyOnSelectedOnly;
            bool overwriteExisting;

            using (AutomaticInletToManholeAssignerForm automaticInletToManholeGisAssignerForm = new AutomaticInletToManholeAssignerForm(BuildingSelectionExists, FogHelpCodes.AssignBuildingsTo2DBuildings))
            {
                automaticInletToManholeGisAssignerForm.Text = Resources.ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION;
                if (automaticInletToManholeGisAssignerForm.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return;
                }

                applyOnSelectedOnly = automaticInletToManholeGisAssignerForm.ApplyOnSelectedOnly;
                overwriteExisting = automaticInletToManholeGisAssignerForm.OverwriteExisting;
            }

            Assign(applyOnSelectedOnly, overwriteExisting);
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// On any exception the edits are rolled back with AbortEditing and the exception is
        /// rethrown, so StopEditing, which saves under the operation name, runs only after a
        /// complete pass.
        /// </summary>
        private void Assign(bool applyOnSelectionOnly, bool overwriteExistingAssignments)
        {
            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32()))
            {
                FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
                editingOperation.StartEditing();
                try
                {
                    DoAssignUnsafe(applyOnSelectionOnly, overwriteExistingAssignments, progressBar);
                }
                catch (Exception)
                {
                    editingOperation.AbortEditing();
                    throw;
                }

                editingOperation.StopEditing(Resources.ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION);
            }
        }

        private void DoAssignUnsafe(bool applyOnSelectionOnly, bool overwriteExistingAssignments, IFogProgressBar progressBar)
        {
            // Weights 5 and 1 give the intersection five sixths of the bar and the assignment the
            // remaining sixth.
            progressBar.PrepareWeightedTaskSharing(new[] { 5, 1 });

            IFeatureClass intersectionResult = null;

            // Only building sites flagged for 2D runoff generation are candidates.
            string queryBuilding = FogQueryConstructor.FieldIsTrue(m_buildingSiteAreaElement, "RunoffGeneration2D");

            // With selection only, the candidates are narrowed by ANDing an OID list of the
            // layer's current selection.
            if (applyOnSelectionOnly)
            {
                IEnumerable<int> oids = m_buildingSiteAreaElement.ESRIFeatureLayer.GetSelectedOids();
                string jointBuildingWith2DBuildings = FogQueryConstructor.OidInList(m_buildingSiteAreaElement, oids);
                queryBuilding = FogQueryConstructor.And(queryBuilding, jointBuildingWith2DBuildings);
            }

            // Without overwrite, sites that already hold a 2D building name are excluded, so their
            // assignment stays as it is.
            if (!overwriteExistingAssignments)
            {
                string buildingWithoutAssigned2DBuildigns = FogQueryConstructor.FieldIsNullOrEmpty(m_buildingSiteAreaElement, "Runoff2DToBuilding");
                queryBuilding = FogQueryConstructor.And(queryBuilding, buildingWithoutAssigned2DBuildigns);
            }

            // The same filter drives both the intersection input and the later update cursor, so
            // only sites that took part in the intersection can be written.
            IQueryFilter filterBuilding = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(m_buildingSiteAreaElement, true, true, "Name", "RunoffGeneration2D", "Runoff2DToBuilding"),
                                                                     queryBuilding);
            // An empty where clause takes every 2D building.
            IQueryFilter filter2DBuilding = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(m_building2DElement, true, true, "Name"),
                                                                       string.Empty);
            using (progressBar.CreateShareCoverer())
            {
                // Joining all attributes puts the name fields of both classes into the output, and
                // the cluster tolerance comes from the 2D building class's spatial reference.
                QuickIntersectionClassConstructor quickIntersectionClassConstructor = new QuickIntersectionClassConstructor()
                {
                    ContainerClass = m_building2DElement.ESRIFeatureClass,
                    InnerClass = m_buildingSiteAreaElement.ESRIFeatureClass,
                    ProgressBar = progressBar,
                    AttributeJoiningPolicy = QuickIntersectionAttributes.All,
                    OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput,
                    ClusterTolerance = GdbUtils.GetSpatialReference(m_building2DElement.ESRIFeatureClass).GetSpatialReferenceTolerance()
                };
                intersectionResult = quickIntersectionClassConstructor.CreateIntersection(filter2DBuilding, filterBuilding);
            }

            using (IFogProgressBar shareKeeper = progressBar.CreateShareCoverer())
            {
                CreateAssignmentFromIntersectionClass(intersectionResult, filterBuilding, shareKeeper);
            }

            // The temporary intersection class is needed only for the overlap scan.
            GdbUtils.DeleteFeatureClass(intersectionResult);
        }

        /// <summary>
        /// Works in two passes: the first reduces intersection pieces to one winning 2D building
        /// per site, and the second writes the winners. Example: if site B1 yields pieces with X of
        /// area 12, Y of 30 and Z of 30, Y wins, because a later piece replaces the stored one only
        /// when it is strictly larger, so ties keep the piece read first.
        /// </summary>
        private void CreateAssignmentFromIntersectionClass(IFeatureClass intersectionFeatureClass,
                                                           IQueryFilter buildingFilter,
                                                           IFogProgressBar progressBar)
        {
            var biggestOverlap = new Dictionary<string, Overlap>();

            int buildingNameIndex = intersectionFeatureClass.FindField(NAME_1);
            int building2DNameIndex = intersectionFeatureClass.FindField("Name");

            // Two equal shares, one for each pass.
            progressBar.PrepareSimpleTaskSharing(2);

            using (IFogProgressBar shareKeeper = progressBar.CreateShareCoverer())
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(intersectionFeatureClass, null, true))
                {
                    shareKeeper.Initialize(Resources.ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION,
                                           intersectionFeatureClass.FeatureCount(null));
                    foreach (IFeature feature in cursor.Features)
                    {
                        shareKeeper.Step();
                        // Pieces without geometry or with zero area carry no overlap and are
                        // skipped before they can become a winner.
                        if (feature.Shape.IsNullOrEmpty())
                        {
                            continue;
                        }
                        if (feature.Shape.IsEmptyArea())
                        {
                            continue;
                        }

                        // Building site names are the dictionary keys, so sites that share a name
                        // are treated as one site.
                        string buildingId = (string)feature.GetRowValue(buildingNameIndex);
                        string building2DId = (string)feature.GetRowValue(building2DNameIndex);
                        double area = ((IArea)feature.Shape).Area;

                        // The first piece seen for a site becomes its winner regardless of size.
                        if (!biggestOverlap.ContainsKey(buildingId))
                        {
                            biggestOverlap[buildingId] = new Overlap
                            {
                                OverlapArea = area,
                                Building2D = building2DId
                            };
                            continue;
                        }

                        double biggestArea = biggestOverlap[buildingId].OverlapArea;
                        if (area <= biggestArea)
                        {
                            continue;
                        }

                        biggestOverlap[buildingId].OverlapArea = area;
                        biggestOverlap[buildingId].Building2D = building2DId;
                    }
                }
            }

            using (IFogProgressBar shareKeeper = progressBar.CreateShareCoverer())
            {
                // The update cursor reuses the candidate filter; candidate sites with no overlap
                // piece are skipped and keep their current value.
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(m_buildingSiteAreaElement.ESRIFeatureClass, buildingFilter))
                {
                    shareKeeper.Initialize(Resources.ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION, biggestOverlap.Count);

                    foreach (IRow row in cursor.Rows)
                    {
                        string buildingId = m_buildingSiteAreaElement.GetRowValue<string>(row, "Name");
                        if (!biggestOverlap.ContainsKey(buildingId))
                        {
                            continue;
                        }

                        // Step is called only for rows that are written, matching the winner count
                        // used to initialize the bar.
                        shareKeeper.Step();
                        // Writes the 2D building's name, not an object ID, into the site's
                        // reference field.
                        m_buildingSiteAreaElement.SetRowValue(row, "Runoff2DToBuilding", biggestOverlap[buildingId].Building2D);
                        cursor.UpdateCurrent();
                    }
                }
            }
        }

        #endregion private methods

        #region nested types

        /// <summary>
        /// Running best match for one building site: the largest overlap area seen so far and the
        /// 2D building name it came from.
        /// </summary>
        private class Overlap
        {
            #region public properties

            public double OverlapArea { get; set; }
            public string Building2D { get; set; }

            #endregion public properties
        }

        #endregion nested types

        #region private fields

        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        private readonly IFogElement m_buildingSiteAreaElement;
        private readonly IFogElement m_building2DElement;

        #endregion private fields
    }
}
