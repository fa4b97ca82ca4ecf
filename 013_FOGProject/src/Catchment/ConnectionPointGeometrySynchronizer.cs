/*
 * Moves connection point features so that their geometry matches the shape of their parent
 * features. The generic base turns each parent feature into a small id-and-shape record through
 * ReadParent, then passes arrays of such records to MoveConnectionPoints. A batch task queues the
 * records, writes them once more than 1000 are queued, and writes the rest only when Apply is
 * called. The concrete class reads the parent's face id and a copy of its shape, selects the
 * connection points with matching ConnectionPointID values, projects each parent shape into the
 * connection point layer's spatial reference and updates each row in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Catchment
{
    /// <summary>
    /// TParent must be SimplifiedConnectionPointParent or a subclass, so a derived synchronizer can
    /// carry extra data per parent.
    /// </summary>
    public abstract class ConnectionPointGeometrySynchronizer<TParent> : IConnectionPointGeometrySynchronizer where TParent : SimplifiedConnectionPointParent
    {
        #region Constructor

        protected ConnectionPointGeometrySynchronizer(IFogStructure structure)
        {
            if (structure == null)
                throw new ArgumentNullException("structure");

            this.Structure = structure;
        }
        #endregion

        #region IGeometrySynchronizer Members
        
        protected IFogStructure Structure { get; private set; }

        /// <summary>
        /// Moves the provided features geometry to another layer using field mapping between them.
        /// </summary>
        public virtual void MoveConnectionPoint(IFeature parentFeature)
        {
            // The single-feature path uses the same batch method with a one-element array.
            TParent parent = ReadParent(parentFeature);

            MoveConnectionPoints(parent);
        }

        public IBatchConnectionPointGeometrySynchronizer CreateBatchOperation()
        {
            // Each call returns a new, empty queue bound to this synchronizer. Callers add
            // features and must call Apply at the end.
            return new BatchUpdatingTask(this);
        }

        #endregion

        protected abstract TParent ReadParent(IFeature parentFeature);

        protected abstract void MoveConnectionPoints(params TParent[] parents);

        #region Internal class BatchUpdatingTask

        /// <summary>
        /// Implements functionality of performing geometry synchronization among features in batch processing mode.
        /// </summary>
        private class BatchUpdatingTask : IBatchConnectionPointGeometrySynchronizer
        {
            #region Internal Constants

            /// <summary>
            /// Threshold that triggers a flush while Add is running. It bounds how many parent
            /// shapes are kept in memory at once.
            /// </summary>
            private const int MAX_ITEMS_TO_STORE = 1000;

            #endregion

            #region Private Fields

            private readonly ConnectionPointGeometrySynchronizer<TParent> m_geometrySynchronizer;
            private List<TParent> m_connectionPointParents = new List<TParent>();

            #endregion

            #region Constructors, Destructors

            /// <summary>
            /// Initializes new instance of <see cref="BatchUpdatingTask"/> class.
            /// </summary>
            /// <param name="geometrySynchronizer">The geometry synchronizer.</param>
            public BatchUpdatingTask(ConnectionPointGeometrySynchronizer<TParent> geometrySynchronizer)
            {
                if (geometrySynchronizer == null)
                    throw new ArgumentNullException("geometrySynchronizer");

                m_geometrySynchronizer = geometrySynchronizer;
            }

            #endregion

            #region Public Members

            /// <summary>
            /// Adds features to be synchronized later.
            /// </summary>
            /// <param name="parentFeature">The trunkNode (source) feature.</param>
            public void Add(IFeature parentFeature)
            {
                // The feature is turned into a record right away, so the queue holds ids and
                // shapes rather than feature objects.
                m_connectionPointParents.Add(m_geometrySynchronizer.ReadParent(parentFeature));

                // The test is strictly greater than, so the flush happens when the 1001st item is
                // added. That item is written with the first 1000, and the queue is then empty
                // again.
                if (m_connectionPointParents.Count > MAX_ITEMS_TO_STORE)
                    Apply();
            }

            /// <summary>
            /// Performs grouped synchronization.
            /// </summary>
            public void Apply()
            {
                // Remaining items are written only when Apply is called. With nothing queued, there
                // is nothing to move.
                if (m_connectionPointParents.Count == 0)
                    return;

                // The queue is copied to an array before it is cleared, so clearing it does not
                // affect the records being moved.
                m_geometrySynchronizer.MoveConnectionPoints(m_connectionPointParents.ToArray());

                m_connectionPointParents.Clear();
            }
            #endregion
        }

        #endregion Internal class BatchUpdatingTask
    }

    /// <summary>
    /// Provides geometry synchronization between <see cref="IFogElement">trunkNodes</see> and <see cref="IFogElement">candidates</see> layers.
    /// </summary>
    public class ConnectionPointGeometrySynchronizer : ConnectionPointGeometrySynchronizer<SimplifiedConnectionPointParent>
    {
        #region Constructor

        public ConnectionPointGeometrySynchronizer(IFogStructure structure) : base (structure)
        {
        }
        #endregion

        #region ConnectionPointGeometrySynchronizer Overrides

        protected override SimplifiedConnectionPointParent ReadParent(IFeature parentFeature)
        {
            // The parent layer is looked up by the name held in the catchment configuration, not
            // fixed in code.
            IFogElement parentElement = this.Structure[this.Structure.Catchment.ConnectionPointParent];

            // The parent id is read from the face ID field. It must equal the ConnectionPointID of
            // the connection points that belong to this parent.
            string id = parentElement.GetRowValue<string>(parentFeature, parentElement.Fields.FaceIDFieldName);
            IGeometry shape = parentFeature.ShapeCopy;

            return new SimplifiedConnectionPointParent { Id = id, Shape = shape };
        }

        protected override void MoveConnectionPoints(params SimplifiedConnectionPointParent[] parents)
        {
            // An empty array is rejected with an exception, which is why Apply returns early when
            // nothing is queued.
            if (parents.Length == 0)
                throw new ArgumentNullException("parents");

            // Two parents with the same Id in one call make ToDictionary throw, so each parent id
            // may appear only once per batch.
            Dictionary<string, SimplifiedConnectionPointParent> parentsById = parents.ToDictionary(p => p.Id);

            IFogElement connectionPointElement = this.Structure["ConnectionPoint"];
            IFogField idField = connectionPointElement.Fields["ConnectionPointID"];
            // The where clause limits the cursor to connection points whose ConnectionPointID is
            // one of the dictionary keys.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                subFields: FogQueryConstructor.MakeFieldsList(connectionPointElement, appendShapeField: true, canHandleMultiplyFields: true, fieldsExceptions: new[] {"ConnectionPointID"}),
                whereClause: FogQueryConstructor.IdFieldInList(idField.ESRIName, parentsById.Keys));
            
            using (FOGCursor connectionPointCursor = connectionPointElement.Update(queryFilter))
            {
                foreach (IFeature connectionPointFeature in connectionPointCursor.Features)
                {
                    string connectionPointId = connectionPointElement.GetRowValue<string>(connectionPointFeature, "ConnectionPointID");

                    // Because of that where clause, each returned id should be a key. An id
                    // outside the keys would throw KeyNotFoundException.
                    SimplifiedConnectionPointParent parent = parentsById[connectionPointId];

                    // The parent shape is projected into the connection point layer's spatial
                    // reference, so a parent stored in another coordinate system still lands in
                    // the right place.
                    connectionPointFeature.Shape = GeometryUtils.Project(parent.Shape, connectionPointElement.ESRISpatialReference);
                    
                    // The new shape is written to the row only by this call. Setting Shape alone
                    // does not save it.
                    connectionPointCursor.UpdateCurrent();
                }
            }
            // The filter is released only after the using block has disposed the cursor that uses
            // it.
            CommonUtils.ReleaseComObject(queryFilter);
        }
        #endregion
    }

    /// <summary>
    /// Is used to create simplified object for <see cref="ConnectionPointGeometrySynchronizer"/> operations.
    /// </summary>
    public class SimplifiedConnectionPointParent
    {
        public string Id { get; set; }
        public IGeometry Shape { get; set; }
    }
}
