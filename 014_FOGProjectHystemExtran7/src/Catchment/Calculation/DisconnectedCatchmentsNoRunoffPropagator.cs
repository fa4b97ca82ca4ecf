/*
 * Sets a "no runoff" state on catchments that no connection table row references, working polygon
 * runoff layer by layer. PropagateNoRunoffForDisconnectedCatchments validates its inputs, builds
 * one attribute filter over the catchment feature class and counts the matches to size the
 * progress bar. It then walks those catchments with a search cursor, and for each polygon layer in
 * the runoff dataset it hands the catchment to a He7CatchmentNoRunoffPropagatorForAreaSource. All
 * those propagators share one assignment dataset, one spatial index query and the caller's
 * IndexQueryPool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

// ReSharper disable once CheckNamespace
namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Callers set Structure and IndexQueryPool before calling
    /// PropagateNoRunoffForDisconnectedCatchments. Validate checks Structure and substitutes a
    /// progress bar, but it does not check IndexQueryPool.
    /// </summary>
    internal sealed class DisconnectedCatchmentsNoRunoffPropagator
    {
        public IFogStructure Structure { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Set at the start of each propagation run from the structure's catchment element, not by
        /// callers.
        /// </summary>
        private IFogElement CatchmentElement { get; set; }

        public IndexQueryPoolForElements IndexQueryPool { get; set; }

        public void PropagateNoRunoffForDisconnectedCatchments(HeConnectionTableRowCollection connections)
        {
            Validate();

            CatchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            // Created once per run and passed to every per-layer propagator, so all of them write
            // through the same assignment dataset.
            IHe7CatchmentAssignmentDataset dataset =
                (IHe7CatchmentAssignmentDataset)((IHe7CatchmentModel)Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(CatchmentElement);
            // ToList materializes the IDs once, because they are enumerated twice: by Any() and
            // when the ID list constraint is built.
            IEnumerable<string> referencedCatchmentIds =
                connections.FindItemsByDatasetName(CatchmentElement.DBName)
                           .Select(conTableRow => conTableRow.CatchmentID)
                           .ToList();

            // Part of the filter: compares CATCHMENT_ROLE with He7CatchmentRole.Node.
            string unselectedCatchmentConstraint =
                FogQueryConstructor.FieldIsNotEqual(CatchmentElement, He7StructureConstants.Catchments.CATCHMENT_ROLE,
                                                    (int)He7CatchmentRole.Node);

            // Part of the filter: negates the null-or-zero test on NO_RUNOFF.
            string catchmentsWithZeroRunoffPropagation =
                FogQueryConstructor.Not(FogQueryConstructor.FieldIsNullOrEquals(CatchmentElement,
                                                He7StructureConstants.Catchments.NO_RUNOFF, 0));

            IQueryFilter queryFilter;

            // The ID exclusion is added only when referenced IDs exist. With none, the filter
            // holds just the role and NO_RUNOFF conditions.
            if (referencedCatchmentIds.Any())
            {
                IFogField idField = CatchmentElement.Fields.IDField;
                string evaluatedCatchmentsConstraint =
                    FogQueryConstructor.Not(FogQueryConstructor.IdFieldInList(idField.ESRIName, referencedCatchmentIds));

                queryFilter =
                    GdbUtils.CreateQueryFilter(string.Empty,
                                               FogQueryConstructor.And(new[]
                                                                           {
                                                                               evaluatedCatchmentsConstraint,
                                                                               unselectedCatchmentConstraint,
                                                                               catchmentsWithZeroRunoffPropagation
                                                                           }));
            }
            else
            {
                queryFilter =
                    GdbUtils.CreateQueryFilter(string.Empty,
                                               FogQueryConstructor.And(new[]
                                                                           {
                                                                               unselectedCatchmentConstraint,
                                                                               catchmentsWithZeroRunoffPropagation
                                                                           }));
            }

            // Counted with the same filter the cursor uses, so the progress total matches the
            // number of iterated catchments.
            var featureCount = CatchmentElement.ESRIFeatureClass.FeatureCount(queryFilter);
            ProgressBar.Initialize(null, featureCount);

            using (
                FOGCursor cursor =
                    FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, queryFilter, true))
            {
                // Fetched once from the shared pool and reused for every catchment and layer in
                // this run.
                FogSpatialIndexQuery indexQuery = IndexQueryPool.GetIndexQuery(CatchmentElement);
                foreach (IFeature feature in cursor.Features)
                {
                    foreach (IFogSiteLayer site in Structure.RunoffDataset.Layers)
                    {
                        IFogElement element = site.Element;
                        // Only polygon runoff layers are handled; point or line source layers are
                        // skipped for every catchment.
                        if (element.ESRIFeatureClass.ShapeType != esriGeometryType.esriGeometryPolygon)
                            continue;

                        // A new propagator is built for each catchment and polygon layer pair. The
                        // progress bar doubles as its cancel validator, so a cancellation can
                        // surface inside Propagate.
                        var runoffSourceCalculator = new He7CatchmentNoRunoffPropagatorForAreaSource()
                                                         {
                                                             Structure = Structure,
                                                             CatchmentElement = CatchmentElement,
                                                             SourceElement = element,
                                                             CancelValidator = ProgressBar,
                                                             CatchmentIndexedFeatures = indexQuery,
                                                             IndexQueryPool = IndexQueryPool,
                                                             CatchmentDataset = dataset
                                                         };
                        runoffSourceCalculator.Propagate(feature);
                    }

                    // Steps once per catchment, however many layers were processed for it.
                    ProgressBar.Step();
                }
            }
        }

        /// <summary>
        /// Replaces a missing progress bar with a DummyProgressBar so later calls need no null
        /// checks. Throws when Structure is missing, before any structure lookup happens.
        /// </summary>
        private void Validate()
        {
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is null");
            }
        }
    }
}
