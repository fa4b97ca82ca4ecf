using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.SpecificObjects
{
    /// <summary>
    /// Table-based item kept in one row of a tabular data class: the table points are the
    /// vertices of the row's multipoint shape (one point per table row, as the points write
    /// themselves with ToEsriPoint), the other values are fields of the same row, read and written
    /// through the item's metadata.
    /// </summary>
    public abstract class FogTableBasedSpecialItem : FogAbstractTableBasedSpecialItem, IFogDatabaseTableBasedSpecialItem
    {
        private readonly NonTabularMetadata m_metadata;
        private bool m_isLoadingTable;

        protected FogTableBasedSpecialItem(IFogRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            m_metadata = CreateMetadata(row);
            m_metadata.PropertyChanged += OnMetadataPropertyChanged;
            m_metadata.PropertyChanging += OnMetadataPropertyChanging;
            m_metadata.RowValueChanged += OnMetadataRowValueChanged;
            m_metadata.RowExternallyChanged += OnMetadataRowExternallyChanged;
        }

        protected FogTableBasedSpecialItem(IRowBuffer esriRow, IFogElement element)
            : this(CreateRow(esriRow, element))
        {
        }

        private static IFogRow CreateRow(IRowBuffer esriRow, IFogElement element)
        {
            if (esriRow == null)
            {
                throw new ArgumentNullException("esriRow");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // The element builds the row so its fields match that element's table before the
            // buffer values are copied in.
            IFogRow row = element.CreateNewRow();
            row.FromRowBuffer(esriRow);
            return row;
        }

        #region Metadata

        /// <summary>
        /// The values of the item that are not in its table.
        /// </summary>
        protected NonTabularMetadata Metadata
        {
            get { return m_metadata; }
        }

        /// <summary>
        /// Items with fields of their own return their own metadata here; the default reads the
        /// row only.
        /// </summary>
        protected virtual NonTabularMetadata CreateMetadata(IFogRow row)
        {
            return new NonTabularMetadata(row);
        }

        /// <summary>
        /// Fields of the item's row; derived metadata read them with Row and write them with
        /// SetRowValue, which raises PropertyChanging and PropertyChanged.
        /// </summary>
        protected class NonTabularMetadata : FogObservableRowProvider
        {
            public NonTabularMetadata(IFogRow row)
                : base(row)
            {
            }
        }

        private void OnMetadataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
            OnNonTabularPropertiesChanged();
        }

        private void OnMetadataPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            PropertyChanging?.Invoke(this, e);
        }

        private void OnMetadataRowValueChanged(object sender, ItemPropertyChangedEventArgs<IFogObservableRowProvider> e)
        {
            RowValueChanged?.Invoke(this, new ItemPropertyChangedEventArgs<IFogObservableRowProvider>(this, e.PropertyName, e.PreviousValue));
        }

        private void OnMetadataRowExternallyChanged(object sender, EventArgs e)
        {
            // The row was changed from outside, so the table is read from its shape again.
            if (!m_isTableChanged)
            {
                m_tableValues = null;
            }
            RowExternallyChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Row

        public IFogRow Row
        {
            get { return m_metadata.Row; }
        }

        public override int OID
        {
            get { return Row.OID; }
        }

        /// <summary>
        /// The item is named by the ID field of its element.
        /// </summary>
        public override string ID
        {
            get { return Row.ID; }
            protected set { Row[Row.Element.Fields.FaceIDFieldName] = value; }
        }

        /// <summary>
        /// New and modified rows need their id references updated.
        /// </summary>
        public override bool NeedIdReferenceUpdate
        {
            get
            {
                return Row.RowStatus == FogRowStatuses.Modified ||
                       Row.RowStatus == FogRowStatuses.Created;
            }
        }

        void IFogParameterBuffer.SetModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
                Row.RowStatus = FogRowStatuses.Modified;
        }

        #endregion

        #region Table

        public override ITableValues TableValues
        {
            get
            {
                // The table is built from the row shape on first use. Loading raises the table's
                // Modified event, which must not mark the row modified.
                if (m_tableValues != null)
                {
                    return m_tableValues;
                }

                m_tableValues = InstantiateAndConnectTableValues(this);
                m_isLoadingTable = true;
                try
                {
                    foreach (WKSPointZ esriPoint in ReadPointsFromRow())
                    {
                        IFogSpecialTablePoint point = m_tableValues.CreateNewValue();
                        point.FromEsriPoint(esriPoint, this);
                        m_tableValues.AddValue(point);
                    }
                }
                finally
                {
                    m_isLoadingTable = false;
                }
                return m_tableValues;
            }
            set
            {
                m_tableValues = value;
                // Writes to the row only if a table change has already been flagged.
                ApplyTableChanges();
            }
        }

        public override void SetTableModified()
        {
            if (m_isLoadingTable)
            {
                return;
            }

            // Only an unchanged row is moved to Modified, so a new row keeps its status.
            if (Row.RowStatus == FogRowStatuses.Unchanged)
                Row.RowStatus = FogRowStatuses.Modified;
            m_isTableChanged = true;
            UpdateTableAssociatedParameters();
        }

        /// <summary>
        /// Writes the table into the row's shape when it was changed since the last write.
        /// </summary>
        public override void ApplyTableChanges()
        {
            if (!m_isTableChanged || m_tableValues == null)
            {
                return;
            }

            WritePointsToRow(m_tableValues.Select(point => point.ToEsriPoint()));
            m_isTableChanged = false;
        }

        private IEnumerable<WKSPointZ> ReadPointsFromRow()
        {
            // A null or empty shape gives an empty table.
            var points = Row.Shape as IPointCollection;
            if (points == null || Row.Shape.IsEmpty)
            {
                return Enumerable.Empty<WKSPointZ>();
            }

            var esriPoints = new List<WKSPointZ>(points.PointCount);
            for (int i = 0; i < points.PointCount; i++)
            {
                IPoint point = points.get_Point(i);
                esriPoints.Add(new WKSPointZ { X = point.X, Y = point.Y, Z = point.Z });
            }
            return SortItemsByFirstCoordinate ? esriPoints.OrderBy(point => point.X) : (IEnumerable<WKSPointZ>)esriPoints;
        }

        private void WritePointsToRow(IEnumerable<WKSPointZ> esriPoints)
        {
            if (SortItemsByFirstCoordinate)
            {
                esriPoints = esriPoints.OrderBy(point => point.X);
            }

            ISpatialReference spatialReference = Row.Element.ESRISpatialReference;
            IPointCollection multipoint = new MultipointClass();
            ((IZAware)multipoint).ZAware = true;
            object missing = Type.Missing;
            foreach (WKSPointZ esriPoint in esriPoints)
            {
                IPoint point = new PointClass();
                ((IZAware)point).ZAware = true;
                point.PutCoords(esriPoint.X, esriPoint.Y);
                point.Z = esriPoint.Z;
                multipoint.AddPoint(point, ref missing, ref missing);
            }
            ((IGeometry)multipoint).SpatialReference = spatialReference;
            Row.Shape = (IGeometry)multipoint;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public event EventHandler<ItemPropertyChangedEventArgs<IFogObservableRowProvider>> RowValueChanged;

        public event EventHandler RowExternallyChanged;

        #endregion
    }
}
