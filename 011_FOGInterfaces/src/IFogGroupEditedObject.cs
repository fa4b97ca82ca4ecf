/*
 * Represents one row in a group-editing session, holding current and stored geometry and field
 * values keyed by integer field index. It tracks created, changed and deleted state. SetValuesTo
 * copies values into an ESRI row buffer and ResetValuesFrom reloads them from one. Typed getters
 * and SetValue address fields by internal field name.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogGroupEditedObject
    {
        IFogElement Element { get; }

        int OID { get; set; }
        bool Created { get; }
        bool Changed { get; }
        bool Deleted { get; set; }

        bool ChangedAfterLastSaving { get; }

        bool ExistGeometry { get; }
        IGeometry Geometry { get; set; }
        IGeometry GeometryCopy { get; }
        IGeometry StoredGeometry { get; set; }

        IDictionary<int, object> Values { get; set; }
        IDictionary<int, object> StoredValues { get; set; }
        bool ExistStoredValues { get; }

        ICollection<int> ChangedFields { get; }

        bool IsChanged(string internalFieldName);
        bool IsChangedAny(params string[] internalFieldNames);

        IFogGroupEditedObjectParameters Parameters { get; set; }

        void SetValuesTo(IRowBuffer rowBuffer);
        void ResetValuesFrom(IRowBuffer rowBuffer);

        /// <summary>
        /// Returns a nullable result for value-type fields; GetValue below is the counterpart for
        /// reference types.
        /// </summary>
        Nullable<T> GetNullableValue<T>(string internalFieldName) where T : struct;
        T GetValue<T>(string internalFieldName) where T : class;
        void SetValue(string internalFieldName, object value);
    }
}
