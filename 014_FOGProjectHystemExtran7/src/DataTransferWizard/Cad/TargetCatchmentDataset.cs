/*
 * Base for CAD import targets that write new catchments into a catchment feature class. After the
 * public properties are set, Initialize must run before any insertion: it creates the deletion set
 * and caches existing catchment ids and their assignments, keyed by storm and sanitary inlet id.
 * Subclasses implement TryInsertCatchment, using PrepareShape for geometry, marking superseded
 * catchments in m_catchmentsToDelete and queueing connection points through
 * RequestConnectionPointCreation. OnCatchmentsImported then carries out the pending deletions and
 * creates the queued connection points.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    abstract class TargetCatchmentDataset : System.IDisposable
    {
        /// <summary>
        /// Pending connection points are keyed by pipe ID, so a pipe requested more than once is
        /// created once, using the latest ImportPipeInfo.
        /// </summary>
        private readonly Dictionary<string, ImportPipeInfo> m_newConnectionPoints =
            new Dictionary<string, ImportPipeInfo>();

        /// <summary>
        /// Created by Initialize and null until then; holds the area ids of existing catchments
        /// that DeleteInvalidCatchments removes.
        /// </summary>
        protected HashSet<string> m_catchmentsToDelete;

        public IFogElement CatchmentElement { get; set; }

        public Queue<string> FreeCatchmentIds { get; set; }

        public IFogImportOptions ImportOptions { get; set; }

        public ISpatialReference CalculationSpatialReference { get; set; }

        public CadImportContext ImportContext { get; set; }

        public abstract IFeatureBuffer TryInsertCatchment(IFeatureBuffer catchmentBuffer, ImportPipeInfo pipe, IFeature externalFeature);

        public void Initialize()
        {
            m_catchmentsToDelete = new HashSet<string>();
            CacheCatchments();
        }


        protected HashSet<string> CatchmentIds { get; private set; }

        /// <summary>
        /// Each assignment is listed under its storm inlet and under its sanitary inlet, so a pipe
        /// id finds every catchment that drains into it through either slot.
        /// </summary>
        protected FogNamedHashsets<IHe7SimplifiedRunoffAreaAssignment> AssignmentsByInlet { get; private set; }

        private void CacheCatchments()
        {
            CatchmentIds = new HashSet<string>();
            AssignmentsByInlet = new FogNamedHashsets<IHe7SimplifiedRunoffAreaAssignment>();

            IFogElement catchmentElement = CatchmentElement;
            IHe7AssignableDataset catchmentDataset =
                (IHe7AssignableDataset)CatchmentElement.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(
                    CatchmentElement);

            // Only the id, both inlet ids and the lock flag are fetched, and the filter skips rows
            // without a catchment id.
            IQueryFilter catchmentsFilter = GdbUtils.CreateQueryFilter(
                    FogQueryConstructor.MakeFieldsList(CatchmentElement, true, false,
                                                       StructureConstants.Catchments.CATCHMENT_ID,
                                                       He7StructureConstants.Catchments.STORM_INLET_ID,
                                                       He7StructureConstants.Catchments.SANITARY_INLET_ID,
                                                       He7StructureConstants.Catchments.LOCKED_ASSIGNMENT),
                    FogQueryConstructor.FieldIsNotNull(CatchmentElement, StructureConstants.Catchments.CATCHMENT_ID));

            using (FOGCursor catchmentCursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRITable,
                                                                          catchmentsFilter, true))
            {
                foreach (IRow catchment in catchmentCursor.Rows)
                {
                    var catchmentId = CatchmentElement.GetRowValue<string>(catchment, StructureConstants.Catchments.CATCHMENT_ID);
                    // ReadAssignment is given the row cast to IFeatureBuffer; empty inlet ids are
                    // not indexed.
                    var assignment = catchmentDataset.ReadAssignment((IFeatureBuffer)catchment);
                    if (!string.IsNullOrEmpty(catchmentId))
                    {
                        CatchmentIds.Add(catchmentId);
                    }
                    if (!string.IsNullOrEmpty(assignment.StormInletId))
                    {
                        AssignmentsByInlet.AddItem(assignment.StormInletId, assignment);
                    }
                    if (!string.IsNullOrEmpty(assignment.SanitaryInletId))
                    {
                        AssignmentsByInlet.AddItem(assignment.SanitaryInletId, assignment);
                    }
                }
                CommonUtils.ReleaseComObject(catchmentsFilter);
            }
        }

        protected IGeometry PrepareShape(IFogElement fogElement, IGeometry shape)
        {
            // An original spatial reference from the import options overrides whatever the shape
            // carries; otherwise a missing or unknown coordinate system falls back to
            // CalculationSpatialReference, so projection always starts from a defined source.
            if (ImportOptions.OriginalSpatialReference != null)
            {
                shape.SpatialReference = ImportOptions.OriginalSpatialReference;
            }
            else if (shape.SpatialReference == null || shape.SpatialReference is IUnknownCoordinateSystem)
            {
                shape.SpatialReference = CalculationSpatialReference;
            }

            // Projects into the target element's reference, then clips to that reference's domain
            // when the geometry supports topological operations.
            GeometryUtils.Project(shape, fogElement.ESRISpatialReference);
            var clipShape = shape as ITopologicalOperator2;
            if (clipShape != null)
            {
                clipShape.ClipToDomain();
            }

            TableFieldAssociations.ConvertGeometryDimensionIfRequired(shape, ImportOptions);

            // A negative area marks a polygon with reversed ring orientation; reversing it makes
            // the area positive.
            var area = shape as IArea;
            if (area != null && area.Area < 0)
            {
                ((IPolygon) shape).ReverseOrientation();
            }

            return shape;
        }

        public void OnCatchmentsImported()
        {
            // Must follow all TryInsertCatchment calls, since both steps act on what those calls
            // recorded.
            DeleteInvalidCatchments();
            CreateNewConnectionPoints();
        }

        private void DeleteInvalidCatchments()
        {
            // When nothing is marked, no delete query is issued.
            if (m_catchmentsToDelete.Count == 0)
            {
                return;
            }
            // Deletes by the face id field, matching the area ids collected in
            // m_catchmentsToDelete.
            IQueryFilter removeFilter =
                GdbUtils.CreateQueryFilter(string.Empty,
                                           FogQueryConstructor.IdFieldInList(
                                               CatchmentElement.Fields.FaceIDField.ESRIName,
                                               m_catchmentsToDelete));
            GdbUtils.ClearTable(CatchmentElement.ESRITable, removeFilter);
            CommonUtils.ReleaseComObject(removeFilter);
        }

        private void CreateNewConnectionPoints()
        {
            HeConnectionPointsDataset cpsDataset =
                new HeConnectionPointsDataset(CatchmentElement.Structure);

            // Existing connection points are cached before any new ones are created through this
            // dataset.
            cpsDataset.CacheConnectionPoints();
            foreach (ImportPipeInfo pipe in m_newConnectionPoints.Values)
            {
                cpsDataset.CreateConnectionPoint(pipe);
            }
        }

        protected void RequestConnectionPointCreation(ImportPipeInfo pipe)
        {
            m_newConnectionPoints[pipe.ID] = pipe;
        }

        /// <summary>
        /// Only drops the cached id set; the assignment index and the pending lists remain.
        /// </summary>
        public void Dispose()
        {
            CatchmentIds = null;
        }

    }
}
