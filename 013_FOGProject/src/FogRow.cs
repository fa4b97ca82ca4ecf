/*
 * Keeps an in-memory copy of one geodatabase row as an array of values indexed by ESRI field
 * index, and tracks its status as Created, Unchanged or Modified. Values are loaded from an
 * IRowBuffer or another FogRow. ToRowBuffer writes back only the editable fields whose formatted
 * value differs. Setting a value through an indexer compares it with the old one, marks an
 * Unchanged row Modified and raises RowValueChanged. That event is skipped while an internal
 * update session is open. The nested Initializer writes straight into the array and bypasses all
 * of this tracking.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Structure.Core;

namespace FOG.Project
{
    public class FogRow : IFogRow, IDistinguishable, IFogRowProvider, IDisposable,
        IFogRowOidEditing, IFogRowInitialize
    {
        /// <summary>
        /// One static comparer is shared by every row; it decides which assignments count as
        /// changes in the indexer and in UpdateValuesByOtherFogRow.
        /// </summary>
        private static readonly FogRowValueComparer ValueComparer = new FogRowValueComparer();
        /// <summary>
        /// One slot per field of the ESRI table, at the same index. Dispose sets this to null, so
        /// any later access throws.
        /// </summary>
        private object[] m_values;
        /// <summary>
        /// Set only by InternalUpdateKeeper. It suppresses RowValueChanged, but status changes
        /// still happen.
        /// </summary>
        private bool m_internalUpdate;
        /// <summary>
        /// Is -1 when the element has no feature class, and then Shape reads null and ignores
        /// writes.
        /// </summary>
        private readonly int m_shapeFieldIndex;
        internal FogRow(IFogDataLayerSet element)
            : this(element, -1)
        {
        }
        /// <summary>
        /// A negative oid marks a row that is not yet stored: oid 12 starts Unchanged, oid -1
        /// starts Created.
        /// </summary>
        internal FogRow(IFogDataLayerSet element, int oid)
        {
            Element = element;

            m_values = new object[element.ESRITable.Fields.FieldCount];
            OID = oid;

            RowStatus = oid >= 0 ?
                FogRowStatuses.Unchanged : FogRowStatuses.Created;

            //Кэшируем значение индекса поля геометрии, т.к. оно может меняться очень часто
            //в процессе редактирования записи.
            m_shapeFieldIndex = element.ESRIFeatureClass?.FindField(element.Fields.ShapeFieldName) ?? -1;
        }

        public event OnRowValueChanged RowValueChanged;

        /// <summary>
        /// Raises the event after the new value is stored, passing the value it replaced.
        /// </summary>
        private void SendRowValueChangedEvent(int valueIndex, object previousValue)
        {
            if (RowValueChanged != null && !m_internalUpdate)
                RowValueChanged(this, valueIndex, previousValue);
        }

        #region IFogRow Members

        public IFogDataLayerSet Element { get; private set; }

        public Object GetValue(int index)
        {
            return this[index];
        }

        /// <summary>
        /// The setter goes through the int indexer, so changing the shape marks the row Modified
        /// and raises RowValueChanged.
        /// </summary>
        public IGeometry Shape
        {
            get
            {
                if (m_shapeFieldIndex < 0)
                    return null;

                return this[m_shapeFieldIndex] as IGeometry;
            }
            set
            {
                if (m_shapeFieldIndex >= 0)
                    this[m_shapeFieldIndex] = value;
            }
        }

        public int OID { get; private set; }

        /// <summary>
        /// Only records the OID the store assigned; RowStatus is left unchanged.
        /// </summary>
        public void OnNewRowInserted(int oid)
        {
            OID = oid;
        }

        /// <summary>
        /// Returns null when the element has no face ID field or the stored value is null;
        /// otherwise it returns the value's string form.
        /// </summary>
        public string ID
        {
            get
            {
                int faceIdIndex = Element.Fields.FindESRIIndex(Element.Fields.FaceIDFieldName);
                if (faceIdIndex >= 0)
                    return this[faceIdIndex]?.ToString();
                return null;
            }
        }


        public T? GetNullableRowValue<T>(string internalFieldName)
            where T : struct
        {
            return FogValuesConverter.ToNullableType<T>(this[internalFieldName]);
        }

        /// <summary>
        /// A non-null value is unboxed directly, so its stored type must be exactly T: an Int16
        /// read as int throws InvalidCastException. Booleans go through Convert.ToBoolean, so a
        /// stored 1 becomes true. A null value falls back to the field's DefaultValue converted to
        /// T.
        /// </summary>
        public T GetRowValueOrDefault<T>(string internalFieldName)
           where T : struct
        {
            Object value = this[internalFieldName];

            if (value != null)
            {
                //bool conversion fails as value is one of the primitive types Int32, Int16, etc.
                if (typeof(T) == typeof(Boolean))
                    return (T)(Object)Convert.ToBoolean(value);

                return (T)value;
            }

            return FogValuesConverter.ToType<T>(Element.Fields[internalFieldName].DefaultValue, default(T));
        }

        public T GetRowValue<T>(string internalFieldName)
            where T : class
        {
            return FogValuesConverter.ToType<T>(this[internalFieldName], default(T));
        }

        public FogRowStatuses RowStatus { get; set; }

        /// <summary>
        /// Writes into m_values directly, so no event is raised and no value is compared. Geometry
        /// goes through GeometryUtils.CreateCopy instead of the formatter. A row with an OID leaves
        /// Created for Unchanged; a Modified row stays Modified.
        /// </summary>
        public void FromRowBuffer(IRowBuffer rowBuffer)
        {
            for (int i = 0; i < Math.Min(rowBuffer.Fields.FieldCount, m_values.Length); i++)
            {
                //Копируем геометрию
                if (rowBuffer.Fields.get_Field(i).Type == esriFieldType.esriFieldTypeGeometry)
                    m_values[i] = GeometryUtils.CreateCopy<IGeometry>(GdbUtils.GetRowValue(rowBuffer, i) as IGeometry);
                else
                    m_values[i] = GetRowValue(rowBuffer, i);
            }

            var row = rowBuffer as IRow;
            if (row != null)
                OID = row.HasOID ? row.OID : -1;

            if (OID >= 0 && RowStatus == FogRowStatuses.Created)
                RowStatus = FogRowStatuses.Unchanged;
        }

        /// <summary>
        /// The same as FromRowBuffer, except that geometry slots keep whatever they already held.
        /// </summary>
        public void FromRowBufferWithoutGeometry(IRowBuffer rowBuffer)
        {
            for (int i = 0; i < Math.Min(rowBuffer.Fields.FieldCount, m_values.Length); i++)
            {
                //Skip geometry
                if (rowBuffer.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry)
                    m_values[i] = GetRowValue(rowBuffer, i);
            }
            var row = rowBuffer as IRow;
            if (row != null)
                OID = row.HasOID ? row.OID : -1;

            if (OID >= 0 && RowStatus == FogRowStatuses.Created)
                RowStatus = FogRowStatuses.Unchanged;
        }

        /// <summary>
        /// Blob fields are read raw; other values are formatted for the matching FOG field. The
        /// same formatting in ToRowBuffer lets the two values be compared.
        /// </summary>
        private object GetRowValue(IRowBuffer rowBuffer, int fieldIndex)
        {
            if (rowBuffer.Fields.get_Field(fieldIndex).Type == esriFieldType.esriFieldTypeBlob)
                return GdbUtils.GetRowBlobValue(rowBuffer, fieldIndex);

            return FormatScalarValue(GdbUtils.GetRowValue(rowBuffer, fieldIndex), fieldIndex);
        }

        private object FormatScalarValue(object value, int fieldIndex)
        {
            var fogField = Element.Fields.FindFieldByEsriIndex(fieldIndex) as IFogField;
            return FogFieldValueFormatter.Default.FormatScalarValue(value, fogField);
        }

        /// <summary>
        /// Copies values through the indexer, so RowValueChanged fires for each differing value.
        /// The status set on the way is then overwritten with the source's status.
        /// </summary>
        public void FromFogRow(IFogRow row)
        {
            for (int i = 0; i < Math.Min(row.Element.ESRITable.Fields.FieldCount, m_values.Length); i++)
                this[i] = row[i];
            OID = row.OID;
            RowStatus = row.RowStatus;
        }
        /// <summary>
        /// The copy becomes a new, unsaved row: OID -1 and status Created, whatever the source was.
        /// </summary>
        private void FromFogRowWithoutOid(IFogRow row)
        {
            for (int i = 0; i < Math.Min(row.Element.ESRITable.Fields.FieldCount, m_values.Length); i++)
                this[i] = row[i];
            OID = -1;
            RowStatus = FogRowStatuses.Created;
        }


        /// <summary>
        /// Copies only the values that differ, and leaves OID alone. Only an Unchanged row becomes
        /// Modified; a Created row stays Created.
        /// </summary>
        public void UpdateValuesByOtherFogRow(IFogRow row)
        {
            bool valueChanged = false;

            for (int i = 0; i < Math.Min(row.Element.ESRITable.Fields.FieldCount, m_values.Length); i++)
            {
                if (!ValueComparer.AreEqualValues(this[i], row[i]))
                {
                    this[i] = row[i];
                    valueChanged = true;
                }
            }

            if (RowStatus == FogRowStatuses.Unchanged && valueChanged)
                RowStatus = FogRowStatuses.Modified;
        } 

        /// <summary>
        /// Non-editable fields are skipped. Each new value is formatted before the comparison, so a
        /// value that formats to what is already stored is not written. RowStatus is not changed
        /// here.
        /// </summary>
        public void ToRowBuffer(IRowBuffer rowBuffer)
        {
            for (int i = 0; i < Math.Min(rowBuffer.Fields.FieldCount, m_values.Length); i++)
            {
                var field = rowBuffer.Fields.get_Field(i);
                if (field.Editable)
                {
                    var persValue = GetRowValue(rowBuffer, i);
                    var newValue = m_values[i];

                    if (field.Type != esriFieldType.esriFieldTypeBlob)
                    {
                        //OnScalarValueSaveFormat:
                        // - don't try to format values vice versa 
                        // - some formatted value types may converting to another formatted type with failing type check
                        newValue = FormatScalarValue(newValue, i);
                    }

                    if (CommonUtils.AreObjectsEqual(persValue, newValue))
                        continue;

                    if (field.Type != esriFieldType.esriFieldTypeBlob)
                        GdbUtils.SetRowValue(rowBuffer, i, newValue);
                    else
                        GdbUtils.SetRowBlobValue(rowBuffer, i, newValue);
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            m_values = null;
            Element = null;
        }

        #endregion

        /// <summary>
        /// Maps the FOG field name to its ESRI index and throws ArgumentException when the field is
        /// unknown or outside the value array.
        /// </summary>
        public object this[string fogFieldName]
        {
            get
            {
            	var fieldIndex = Element.Fields.FindESRIIndex(fogFieldName);
                if (fieldIndex < 0 || fieldIndex >= m_values.Length)
                    throw new ArgumentException(String.Format("Field '{0}' is not found in the database", fogFieldName), "fogFieldName");
                return this[fieldIndex];
            }
            set 
            {
				var fieldIndex = Element.Fields.FindESRIIndex(fogFieldName);
				if (fieldIndex < 0 || fieldIndex >= m_values.Length)
					throw new ArgumentException(String.Format("Field '{0}' is not found in the database", fogFieldName), "fogFieldName");
				this[fieldIndex] = value;
            }
        }

        /// <summary>
        /// An assignment the comparer finds equal does nothing: the status is kept and no event is
        /// raised. Otherwise an Unchanged row becomes Modified and a Created row stays Created.
        /// </summary>
        public object this[int index]
        {
            get
            {
                return m_values[index];
            }
            set
            {
                if (ValueComparer.AreEqualValues(m_values[index], value))
                    return;

                object previousValue = m_values[index];
                m_values[index] = value;
				if (RowStatus == FogRowStatuses.Unchanged)
					RowStatus = FogRowStatuses.Modified;
                SendRowValueChangedEvent(index, previousValue);
            }
        }

        #region External events handling

        /// <summary>
        /// Mark row as externally changed. 
        /// External changes should be updated in the target dataset.
        /// </summary>
        public void MarkAsExternallyChanged()
        {
            if (RowStatus == FogRowStatuses.Unchanged)
                RowStatus = FogRowStatuses.Modified;
            OnExternallyChanged();
        }

        public event EventHandler ExternallyChanged;

        /// <summary>
        /// The flag is a single bool, so disposing any open session turns suppression off, even if
        /// another session is still open.
        /// </summary>
        public IDisposable CreateInternalUpdateSession()
        {
            return new InternalUpdateKeeper(this);
        }

        private class InternalUpdateKeeper : IDisposable, IFogRowIdenifiersUpdater
        {
            private FogRow m_row;
            public InternalUpdateKeeper(FogRow row)
            {
                m_row = row;
                m_row.m_internalUpdate = true;
            }
            public void Dispose()
            {
                m_row.m_internalUpdate = false;
                m_row = null;
            }

            /// <summary>
            /// Changes the OID without touching RowStatus, unlike AssignOid.
            /// </summary>
            void IFogRowIdenifiersUpdater.SetNewOid(int oid)
            {
                m_row.OID = oid;
            }
        }


        #endregion


        #region IDistinguishable Members

        /// <summary>
        /// FromFogRow then copies the source's OID and status onto the clone, so the clone starts
        /// in the same state.
        /// </summary>
        public IFogRow Clone()
        {
            var clone = new FogRow(Element, OID);
            clone.FromFogRow(this);
            return clone;
        }

        /// <summary>
        /// Although built with the source's OID, FromFogRowWithoutOid then resets the clone to OID
        /// -1 and Created.
        /// </summary>
        public IFogRow CloneWithoutOid()
        {
            var clone = new FogRow(Element, OID);
            clone.FromFogRowWithoutOid(this);
            return clone;
        }
        #endregion

        public IFogRow Row
        {
            get { return this; }
        }


        #region IFogRowOidEditing Members

        /// <summary>
        /// A Created or Unchanged row becomes Modified; a Modified row stays as it is.
        /// </summary>
        public void AssignOid(int oid)
        {
            OID = oid;
            if (this.Row.RowStatus == Interfaces.FogRowStatuses.Created
                || this.Row.RowStatus == Interfaces.FogRowStatuses.Unchanged)
                this.Row.RowStatus = Interfaces.FogRowStatuses.Modified;
        }

        #endregion

        #region IFogRowInitialize Members

        /// <summary>
        /// Writes made through the initializer skip the comparer, RowStatus and RowValueChanged,
        /// for filling a row without it counting as edited.
        /// </summary>
        public IFogRowInitializer CreateInitializer()
        {
            return new Initializer(this);
        }

        class Initializer : IFogRowInitializer, IDisposable
        {
            private FogRow m_row;

            public Initializer(FogRow row)
            {
                m_row = row;
            }
            /// <summary>
            /// The finalizer only drops the row reference; no unmanaged resource is released.
            /// </summary>
            ~Initializer()
            {
                Dispose(false);
            }
            public object this[int index]
            {
                get
                {
                    return m_row.m_values[index];
                }
                set
                {
                    m_row.m_values[index] = value;
                }
            }

            public int Oid
            {
                get
                {
                    return m_row.OID;
                }
                set
                {
                    m_row.OID = value;
                }
            }

            public IGeometry Shape
            {
                get
                {
                    return m_row.Shape;
                }
                // Unlike FogRow.Shape, this writes the slot directly, so no status change or event
                // follows.
                set
                {
                    if (m_row.m_shapeFieldIndex >= 0)
                        m_row.m_values[m_row.m_shapeFieldIndex] = value;
                }
            }
            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// Called with true from Dispose, which also cancels the finalizer; the finalizer calls
            /// it with false.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (disposing)
                    GC.SuppressFinalize(this);

                m_row = null;
            }
        }

        #endregion
        protected void OnExternallyChanged()
        {
            if (ExternallyChanged != null)
                ExternallyChanged(this, EventArgs.Empty);
        }

    }
}
