/*
 * Assigns each raingauge's Id to the polygon features of related target layers whose centroids
 * fall inside that gauge's Thiessen polygon. Assign reads the gauges, drops those at an
 * already-seen location, and builds a working extent covering the gauges and all targets. It then
 * splits that extent into Thiessen polygons and writes the assignments inside a single workspace
 * edit operation. Initialize must run first, because it sets the raingauge element, the target
 * list and the progress bar that the later steps read. Structure must be set before Assign is
 * called.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.Profile.Interpolators;
using FOG.Project.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen;
using Thiessen.Definition;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    /// <summary>
    /// Turns the raingauge points into Thiessen cells and writes each gauge's Id into target
    /// features, using the options it was built with.
    /// </summary>
    internal sealed class RaingaugeAssigner
    {
        // Fields
        private readonly RaingaugeAssignmentParameters m_raingaugeAssignmentParameters;

        /// <summary>
        /// Resolved in Initialize and read by every later step, so it is null until Assign or
        /// AssignForTest runs.
        /// </summary>
        private IFogElement m_raingaugeElement;

        // Properties
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Holds only polygon layers that are not empty and are destinations of the raingauge Name
        /// field; GetTargetElements fills it.
        /// </summary>
        private IList<IFogElement> TargetElements { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        // Constructors
        public RaingaugeAssigner(RaingaugeAssignmentParameters raingaugeAssignmentParameters)
        {
            m_raingaugeAssignmentParameters = raingaugeAssignmentParameters;
        }

        // Public Methods
        public RaingaugeAssignResult Assign()
        {
            Initialize();
            RaingaugesToAssign raingaugesToAssign = CollectRaingaugeData(ProgressBar);
            IEnvelope workingDomain = EvaluateWorkingDomainExtent(raingaugesToAssign);
            IThiessenResultPolygonsCollection resultPolygonsCollection = SplitAreaByThiessenPolygons(workingDomain, raingaugesToAssign.ToAssign);
            // The edit operation wraps only the writes; the collection and Thiessen steps before
            // it are read-only.
            FogWorkspaceEditingOperation fogWorkspaceEditingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                fogWorkspaceEditingOperation.StartEditing();
                // The index pool is limited to the same working extent the Thiessen cells cover,
                // and it is disposed before StopEditing runs.
                var indexPool = new IndexQueryPoolForElements() { CommonDomain = workingDomain };
                using (indexPool)
                {
                    AssignToTargetElements(resultPolygonsCollection, raingaugesToAssign.ToAssign, indexPool, ProgressBar);
                }
            }
            catch (Exception)
            {
                fogWorkspaceEditingOperation.AbortEditing();
                throw;
            }
            fogWorkspaceEditingOperation.StopEditing(Resources.ASSIGN_RAINGAUGES);
            // Duplicates are reported back to the caller rather than assigned.
            return new RaingaugeAssignResult { NotIncludedAsDuplicated = raingaugesToAssign.Duplicates };
        }

        /// <remarks>Needed for test project</remarks>
        internal RaingaugeAssignResult AssignForTest()
        {
            // Runs the same pipeline as Assign up to the Thiessen split but discards the result,
            // so no edit session is opened and nothing is written.
            Initialize();
            RaingaugesToAssign raingaugesToAssign = CollectRaingaugeData(ProgressBar);
            IEnvelope workingDomain = EvaluateWorkingDomainExtent(raingaugesToAssign);
            SplitAreaByThiessenPolygons(workingDomain, raingaugesToAssign.ToAssign);
            return new RaingaugeAssignResult { NotIncludedAsDuplicated= raingaugesToAssign.Duplicates };
        }

        // Private Methods
        private IThiessenResultPolygonsCollection SplitAreaByThiessenPolygons(IEnvelope workingExtent, IEnumerable<RaingaugeToAssign> raingaugePoints)
        {
            // The rectangle of the working extent bounds the outermost cells, so gauges on the
            // edge still get finite polygons.
            var polygonLimit = GeometryUtils.CreateRectanglePolygon(workingExtent);
            var polygonGenerator = new ThiessenPolygonForPointClient
            {
                Structure = Structure,
                OutputSpatialReference = GdbUtils.GetSpatialReference(m_raingaugeElement.ESRIFeatureClass)
            };
            return polygonGenerator.Build(raingaugePoints, polygonLimit);
        }

        private void Initialize()
        {
            // A missing progress bar is replaced with a dummy, so the later Step calls never need
            // a null check.
            ProgressBar = ProgressBar ?? new DummyProgressBar();
            m_raingaugeElement = Structure["Raingauge"];
            TargetElements = GetTargetElements().ToList();
            // One step plus one per target layer and raingauge, counting only selected gauges when
            // SelectedOnly is set; for example, 2 targets and 5 gauges give 1 + 2 * 5 = 11 steps.
            int numSteps = 1 + (TargetElements.Count * ((m_raingaugeAssignmentParameters.SelectedOnly) ?
                m_raingaugeElement.SelectedFeatureCount : m_raingaugeElement.FeatureCount));
            ProgressBar.Initialize(Common.Properties.Resources.ASSIGNING, numSteps);
        }

        private IEnumerable<IFogElement> GetTargetElements()
        {
            // Targets come from the destination names of the raingauge Name field's relationships,
            // and non-polygon or empty layers are filtered out.
            return m_raingaugeElement.Fields["Name"].DestinationElementNames
                .Select(name => Structure[name])
                .Where(potentialTargetElement =>
                    potentialTargetElement.GeometryType == GeometryType.Polygon && !potentialTargetElement.IsEmpty);
        }

        private void AssignToTargetElements(IThiessenResultPolygonsCollection resultPolygonsCollection, RaingaugeToAssign[] raingaugePoints,
            IndexQueryPoolForElements indexQueryPool, IFogProgressBar progressBar)
        {
            // Maps the Oid carried by each Thiessen cell back to its gauge, so the gauge's Id can
            // be written; a repeated Oid would make ToDictionary throw.
            var dictionarySearchIdById = raingaugePoints.ToDictionary(r => r.Oid);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            var hitPointGeometryPool = new PointClass();
            var targetLocationDataSource = Structure["Raingauge"];
            foreach (var element in TargetElements)
            {
                // Layers that yield no index query from the pool are skipped entirely.
                FogSpatialIndexQuery indexQuery = indexQueryPool.GetIndexQuery(element);
                if (indexQuery == null)
                {
                    continue;
                }
                var sqlSyntax = element.Workspace as ISQLSyntax;

                // Gets the database-specific name of the character-length function, so empty
                // strings can be tested in the where clause below.
                string nul = sqlSyntax.GetFunctionName(esriSQLFunctionName.esriSQL_CHARLENGTH);

                ISpatialReference elementSpatialReference = element.ESRISpatialReference;

                // safe, only targetElements with one relationship from the locations table will be in TargetElements collection
                IFogField targetElementLocationField = targetLocationDataSource
                    .Fields["Name"].GetRelationshipsToDestinationElement(element.InternalName)
                    .First().DestinationField;

                // Limits fetched columns to those needed plus the location field that will be
                // written.
                queryFilter.SubFields = FogQueryConstructor.MakeFieldsList(element, true, true, targetElementLocationField.InternalName);

                foreach (var raingaugeOid in resultPolygonsCollection.Oids)
                {
                    // Steps once per target layer and cell, matching the per-target term of the
                    // count set in Initialize.
                    progressBar.Step();
                    // The cell comes back in the calculation spatial reference and is converted
                    // into the raingauge layer's reference, then projected below into the target's
                    // reference for the spatial query.
                    IPolygon polygonArea = (IPolygon)ExportImport.DotSpatialPolygonConverter
                        .CreateEsriPolygonFromDotSpatialMultipolygon(((ThiessenGeometry.GeoApiPolygon)resultPolygonsCollection[raingaugeOid].Shape).InternalShape, Structure.CalculationSpatialReference, targetLocationDataSource.ESRISpatialReference);
                    IGeometry commonShape = polygonArea.CopyAndProject(elementSpatialReference) as IGeometry;
                    var targetOids = indexQuery.GetIntersectingFeatureOids(commonShape);
                    if (targetOids == null || targetOids.Length < 1)
                    {
                        continue;
                    }
                    // With overwrite every intersecting feature is updated; otherwise only
                    // features whose location field is null or has length 0 are updated, so
                    // existing assignments are kept.
                    queryFilter.WhereClause = (m_raingaugeAssignmentParameters.OverwriteExistingAssignments) ?
                            FogQueryConstructor.NumericFieldInList(element.Fields.OIDFieldName, targetOids) :
                            FogQueryConstructor.And(
                                FogQueryConstructor.Or(FogQueryConstructor.FieldIsNull(targetElementLocationField.ESRIName),
                                                        string.Format("{1}({0})=0", targetElementLocationField.ESRIName, nul)),
                                FogQueryConstructor.NumericFieldInList(element.Fields.OIDFieldName, targetOids)
                            );
                    using (var updateCursor = element.Update(queryFilter))
                    {
                        foreach (var feature in updateCursor.Features)
                        {
                            (feature.Shape as IArea).QueryCentroid(hitPointGeometryPool);
                            if ((commonShape as IRelationalOperator).Disjoint(hitPointGeometryPool))
                            {
                                continue;
                            }
                            // Writes the gauge's Id string, not its Oid, into the location field.
                            element.SetRowValue(feature, targetElementLocationField.InternalName, dictionarySearchIdById[raingaugeOid].Id);
                            updateCursor.UpdateCurrent();

                        }
                    }
                }
            }
            queryFilter.ReleaseComObject();
        }

        private RaingaugesToAssign CollectRaingaugeData(IFogProgressBar progressBar)
        {
            var raingauges = new RaingaugesToAssign();
            var raingaugeIdField = m_raingaugeElement.Fields.IDField;
            // Gauges with a null ID are excluded by the query.
            IQueryFilter queryFilter =
                GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldIsNotNull(raingaugeIdField.ESRIName));
            // Select
            using (var sCursor = (m_raingaugeAssignmentParameters.SelectedOnly) ?
                FOGCursor.MakeSearchCursor(m_raingaugeElement.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected) :
                FOGCursor.MakeSearchCursor(m_raingaugeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (var feature in sCursor.Features)
                {
                    // A gauge with a null or empty shape is placed at (0, 0), so a second such
                    // gauge becomes a duplicate of the first.
                    double? posX = (GeometryUtils.IsNullOrEmpty(feature.Shape)) ? 0 : ((IPoint)feature.Shape).X;
                    double? posY = (GeometryUtils.IsNullOrEmpty(feature.Shape)) ? 0 : ((IPoint)feature.Shape).Y;
                    var raingauge = new RaingaugeToAssign
                    {
                        Oid = feature.OID,
                        Id = (string)feature.GetRowValue(raingaugeIdField.ESRIIndex),
                        Point = GeometryUtils.CreatePoint(posX ?? 0, posY ?? 0, m_raingaugeElement.ESRISpatialReference)
                    };
                    raingauges.Add(raingauge);
                    progressBar.Step();
                }
            }
            queryFilter.ReleaseComObject();
            return raingauges;
        }

        private IEnvelope GetEnvelope(IFogElement element)
        {
            // The stored extent is recalculated first, so it reflects the current features and not
            // a stale value.
            element.ESRIFeatureClass.UpdateFeatureClassExtent();
            return ((IGeoDataset)element.ESRIFeatureClass).Extent;
        }

        private IEnvelope EvaluateWorkingDomainExtent(RaingaugesToAssign raingauges)
        {
            // The union is built in the raingauge spatial reference, and each target extent is
            // projected into it before merging.
            IEnvelope common = new EnvelopeClass() { SpatialReference = m_raingaugeElement.ESRISpatialReference };
            common.Union(GetEnvelope(m_raingaugeElement).CreateCopy());

            foreach (var element in TargetElements)
            {
                var envelope = GetEnvelope(element).CopyAndProject(common.SpatialReference);
                common.Union(envelope);
            }
            foreach (var raingauge in raingauges.ToAssign)
            {
                common.Union(raingauge.Point.Envelope);
            }
            // Hay que extender la extensión dada la dificultad de tener la nueva geometría seleccionada en los QueryFilter
            if (!common.IsEmpty)
            {
                // Grows the box by 10% about its centre as a ratio; for example, a 100 by 50
                // extent becomes 110 by 55. An empty envelope is left unexpanded.
                common.Expand(1.1, 1.1, true);
            }
            return common;
        }

        /// <summary>
        /// Splits gauges into unique locations and duplicates in arrival order, so the first gauge
        /// read at a location is the one that gets assigned.
        /// </summary>
        private class RaingaugesToAssign
        {
            /// <summary>
            /// Each access returns a new array copy of the list.
            /// </summary>
            public RaingaugeToAssign[] ToAssign { get { return m_toAssign.ToArray(); } }

            public RaingaugeToAssign[] Duplicates { get { return m_duplicates.ToArray(); } }

            private readonly HashSet<ComparablePoint2D> m_registeredPoints = new HashSet<ComparablePoint2D>();

            private readonly List<RaingaugeToAssign> m_toAssign = new List<RaingaugeToAssign>();
            private readonly List<RaingaugeToAssign> m_duplicates = new List<RaingaugeToAssign>();

            public void Add(RaingaugeToAssign raingauge)
            {
                // Locations are compared through ComparablePoint2D built from X and Y only; for
                // example, gauges A and B both at (10, 20) leave A in ToAssign and B in
                // Duplicates.
                var point = new ComparablePoint2D(raingauge.Point.X, raingauge.Point.Y);
                if (m_registeredPoints.Contains(point))
                {
                    m_duplicates.Add(raingauge);      
                }
                else
                {
                    m_registeredPoints.Add(point);
                    m_toAssign.Add(raingauge);
                }
            }
        }
    }
}
