/*
 * Sparse field values keyed by field index, plus an optional shape, for one row id. ToRowBuffer
 * writes them into a geodatabase row buffer.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Objects.Row
{
    public class FogPartialRowBuffer : IFogPartialRowBuffer
    {
        /// <summary>
        /// A sentinel that tells an unset field apart from one explicitly set to null.
        /// </summary>
        public static readonly object Undefined = new object();
        private readonly Dictionary<int, object> m_values = new Dictionary<int, object>();

        public FogPartialRowBuffer(IFogUniqueRowId id)
        {
            Id = id;
        }

        public IFogUniqueRowId Id { get; private set; }

        public IGeometry Shape { get; set; }

        public bool IsUndefined(int index)
        {
            return !m_values.ContainsKey(index);
        }

        public object this[int index]
        {
            get
            {
                object value;
                if (m_values.TryGetValue(index, out value))
                    return value;
                return Undefined;
            }
            set { m_values[index] = value; }
        }

        /// <summary>
        /// Non-editable fields and values already equal to the buffer's current value are skipped.
        /// Blob fields use the blob-specific getter and setter.
        /// </summary>
        public void ToRowBuffer(IRowBuffer rowBuffer)
        {
            foreach (KeyValuePair<int, object> indexValue in m_values)
            {
                int i = indexValue.Key;
                object value = indexValue.Value;
                IField field = rowBuffer.Fields.Field[i];
                if (!field.Editable)
                    continue;
                if (CommonUtils.AreObjectsEqual(GetRowValue(rowBuffer, i), value))
                    continue;
                if (field.Type != esriFieldType.esriFieldTypeBlob)
                {
                    GdbUtils.SetRowValue(rowBuffer, i, value);
                }
                else
                {
                    GdbUtils.SetRowBlobValue(rowBuffer, i, value);
                }
            }

            // The shape is applied only to feature buffers; other buffers ignore it.
            if (Shape != null && rowBuffer is IFeatureBuffer)
            {
                ((IFeatureBuffer)rowBuffer).Shape = Shape;
            }
        }

        private object GetRowValue(IRowBuffer rowBuffer, int fieldIndex)
        {
            if (rowBuffer.Fields.Field[fieldIndex].Type == esriFieldType.esriFieldTypeBlob)
                return GdbUtils.GetRowBlobValue(rowBuffer, fieldIndex);
            return GdbUtils.GetRowValue(rowBuffer, fieldIndex);
        }

        /// <summary>
        /// The clone shares the same Id and the same value objects. Only the index-to-value map is
        /// new.
        /// </summary>
        public object Clone()
        {
            FogPartialRowBuffer clone = new FogPartialRowBuffer(Id);
            foreach (KeyValuePair<int, object> indexValue in m_values)
            {
                clone[indexValue.Key] = indexValue.Value;
            }
            return clone;
        }
    }
}
