/*
 * Cuts a selection geometry out of runoff areas of the selected area type, or of every type in the
 * selected group. For each type, LocateAreaToCut compares each intersecting feature with the cut
 * and records in a CutAreaContext which features vanish, which keep one reduced shape and which
 * fall into several parts. DoCutOut then deletes, updates and recreates in that order and
 * refreshes the element. New parts are created through the shared He7AreaCreator, with IDs from a
 * split naming strategy and model area values adapted from the parent row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Construction;
using FOG.Project.Catchment.Split;
using FOG.Project.ExportImport.Core;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal class He7CatchmentCutter : FogCatchmentCutter
    {
        private IFogNamingStrategyFactory m_namingFactory;

        public const string SHOW_DIALOG_PARAMETER_NAME = "ShowDialog";

        /// <summary>
        /// A selected area type must be a feature class with a feature layer; without a selected
        /// type, any such type in the selected group is enough.
        /// </summary>
        public override bool CanCutOut
        {
            get
            {
                IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.SelectedItem;
                if (areaType != null)
                {
                    return CutAreaTypeCheck (areaType);
                }

                return Structure.RunoffAreaTypes.SelectedGroupContent.Any (CutAreaTypeCheck);
            }
        }

        private static bool CutAreaTypeCheck (IFogRunoffSourceAreaType areaType)
        {
            return areaType.Element != null && areaType.Element.IsFeatureClass && areaType.Element.ESRIFeatureLayer != null;
        }

        /// <summary>
        /// Mirrors CanCutOut: one selected type, or the whole selected group.
        /// </summary>
        protected override IEnumerable<IFogRunoffSourceAreaType> GetCurrentRunoffSourceTypes()
        {
            if (Structure.RunoffAreaTypes.SelectedItem != null)
            {
                return Enumerable.Repeat (Structure.RunoffAreaTypes.SelectedItem, 1);
            }

            return Structure.RunoffAreaTypes.SelectedGroupContent;
        }

        protected override void DoCutOut (IGeometry selection, IEnumerable<IFogRunoffSourceAreaType> areaTypes)
        {
            m_namingFactory = Structure.NamingPolitics.CreateIsolatedNamingFactory();

            foreach (IFogRunoffSourceAreaType areaType in areaTypes)
            {
                IFogElement element = areaType.Element;

                // The selection is copied per area type, so each projection starts from the
                // original spatial reference and the caller's geometry stays unchanged.
                IGeometry projectedSelection = selection.CreateCopy ();
                GeometryUtils.Project (projectedSelection, element.ESRISpatialReference);

                CutAreaContext context = LocateAreaToCut (areaType, projectedSelection);
                // Fully covered and split features are deleted before the update pass and before
                // new parts are created.
                Structure.Catchment.DeleteCatchments (context.NamesToDelete);

                UpdateCutAreas (areaType, context);

                AddNewAreasToDataset (areaType, context);
                element.Refresh (true);
            }
        }

        /// <summary>
        /// Reads only features that intersect the cut and have a non-null ID; features with empty
        /// shapes are skipped.
        /// </summary>
        private CutAreaContext LocateAreaToCut (IFogRunoffSourceAreaType areaType, IGeometry projectedCuttingGeometry)
        {
            var context = new CutAreaContext (projectedCuttingGeometry);

            IFogElement element = areaType.Element;

            var namingStrategyCollection = new FogSplitNamingStrategyCollection (Structure.NamingPolitics.CreateIsolatedNamingFactory());

            IQueryFilter queryFilter = FOG.Common.GdbUtils.CreateSpatialFilter (projectedCuttingGeometry, element.ESRIFeatureClass);

            IFogField idField = element.Fields.IDField;
            // filter out features with undefined ID
            queryFilter.WhereClause = FogQueryConstructor.FieldIsNotNull (idField.ESRIName);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor (element.ESRIFeatureClass, queryFilter, /*recycleCursor*/true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string objectId = feature.GetRowValue (idField.ESRIIndex).ToString();

                    if (feature.Shape.IsNullOrEmpty())
                    {
                        continue;
                    }

                    var areaRow = element.CreateNewRow();
                    areaRow.FromRowBuffer (feature);

                    IGeometry currentArea = feature.ShapeCopy;

                    // Three outcomes. An empty difference means the cut covers the feature, so it
                    // is deleted. A difference equal to the original shape means no change.
                    // Otherwise the remainder is split into its parts.
                    IGeometry diffGeometry = currentArea.GetDifference (projectedCuttingGeometry);

                    if (diffGeometry.IsNullOrEmpty())
                    {
                        context.NamesToDelete.Add (element.FogObjectGroup.CreateObjectName (objectId, feature.OID));
                        continue;
                    }

                    if (!GeometryUtils.Equals (diffGeometry, feature.Shape))
                    {
                        IGeometry[] splittedAreas = diffGeometry.SplitMultipartGeometry ().ToArray ();
                        // Example: a cut across the middle of an area leaves two parts. The
                        // original is queued for deletion, and both parts become new areas whose
                        // IDs the strategy derives from the original ID after ResetGenerator. Each
                        // part gets its own parameters read from the original feature, with the
                        // original row as ParentRow. Dictionary.Add throws ArgumentException if
                        // two generated IDs are equal.
                        if (splittedAreas.Count () > 1)
                        {
                            context.NamesToDelete.Add (element.FogObjectGroup.CreateObjectName (objectId, feature.OID));

                            IFogSplitNamingStrategy splitNamingStrategy =
                                new FogLazy<IFogSplitNamingStrategy> (() => namingStrategyCollection.GetOrCreateForElement (element)).Item;
                            splitNamingStrategy.ResetGenerator (objectId);

                            foreach (var area in splittedAreas)
                            {
                                string newAreaName = splitNamingStrategy.GetIdForSplittingResult();

                                var areaData = new CutAreaContext.AreaData()
                                {
                                    ParentRow = areaRow,
                                    Shape = area,
                                    Parameters = Structure.Catchment.GetCatchmentParameters (feature),
                                };

                                context.AreasToCreate.Add (newAreaName, areaData);
                            }
                        }

                        // Recorded for single-part and multi-part results alike; UpdateCutAreas
                        // applies it only to features its update cursor still returns.
                        context.CutFeatureGeometries[feature.OID] = splittedAreas[0];
                    }
                }
            }

            CommonUtils.ReleaseComObject (queryFilter);

            return context;
        }

        /// <summary>
        /// Revisits features intersecting the cut, changing only those with a recorded cut
        /// geometry. Model area values are adapted while the feature still holds its old shape.
        /// Then the shape is replaced, the boundary densified and the dataset updater notified, and
        /// the row is written with UpdateCurrent.
        /// </summary>
        private void UpdateCutAreas (IFogRunoffSourceAreaType currentAreaType, CutAreaContext context)
        {
            var modelAreaAdapter = new He7ModelAreaAdapter (currentAreaType);

            IFogElement element = currentAreaType.Element;
            IQueryFilter queryFilter = FOG.Common.GdbUtils.CreateSpatialFilter (context.CuttingGeometry, element.ESRIFeatureClass);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor (element.ESRIFeatureClass, queryFilter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    IGeometry cutGeometry;

                    if (context.CutFeatureGeometries.TryGetValue (feature.OID, out cutGeometry))
                    {
                        modelAreaAdapter.AdaptFeatureBufferForSideCutCatchment (feature, cutGeometry);

                        feature.Shape = cutGeometry;

                        CatchmentShapeDensifier.AddExtraPointsToBoundaryCatchments (currentAreaType, cutGeometry, feature.OID);

                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature (feature);

                        cursor.UpdateCurrent();
                    }
                }
            }

            CommonUtils.ReleaseComObject (queryFilter);
        }

        /// <summary>
        /// For each new part: create custom values keyed by its generated ID if it has none, and
        /// set the ID field to that ID. Then adapt model area values from the parent row and the
        /// part shape, and suppress the dialog before creating the area. The cast requires
        /// SimpleCreator to be a He7AreaCreator.
        /// </summary>
        private void AddNewAreasToDataset (IFogRunoffSourceAreaType areaType, CutAreaContext context)
        {
            var modelAreaAdapter = new He7ModelAreaAdapter (areaType);

            foreach (var pair in context.AreasToCreate)
            {
                IFogAreaConstructionParameters parameters = pair.Value.Parameters;

                if (parameters.CustomValues == null)
                {
                    parameters.CustomValues = new FogPartialRowBuffer (new StringUniqueRowId() { Id = pair.Key });
                }
                parameters.CustomValues[areaType.Element.Fields.IDField.ESRIIndex] = pair.Key;

                modelAreaAdapter.AdaptParameters (parameters, pair.Value.ParentRow, pair.Value.Shape);
                parameters.ShowDialog = false;
                ((He7AreaCreator)SimpleCreator).Create (areaType, pair.Value.Shape, parameters);
            }
        }

        /// <summary>
        /// Holds the results of LocateAreaToCut for one area type: names to delete, new parts keyed
        /// by generated ID, and replacement shapes keyed by feature OID.
        /// </summary>
        private class CutAreaContext
        {
            public CutAreaContext (IGeometry cuttingGeometry)
            {
                CuttingGeometry = cuttingGeometry;

                NamesToDelete = new FogGroupObjectNamesList();
                AreasToCreate = new Dictionary<string, AreaData>();
                CutFeatureGeometries = new Dictionary<int, IGeometry>();
            }

            public IGeometry CuttingGeometry {
                get; private set;
            }

            public IFogGroupObjectNamesList NamesToDelete {
                get; private set;
            }

            public IDictionary<string, AreaData> AreasToCreate {
                get; private set;
            }

            public IDictionary<int, IGeometry> CutFeatureGeometries {
                get; private set;
            }

            public class AreaData
            {
                public IFogRow ParentRow {
                    get; set;
                }

                public IGeometry Shape {
                    get; set;
                }

                public IFogAreaConstructionParameters Parameters {
                    get; set;
                }
            }
        }
    }
}
