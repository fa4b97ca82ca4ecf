/*
 * Abstract base for the strategies that derive a typed unique id from an element's rows and write
 * one back. It only declares the operations and a settable Element.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public abstract class FogElementUniqueRowIdProvider<TRowId> : IFogElementUniqueRowIdProvider<TRowId> where TRowId : IFogUniqueRowId
    {
        public IFogElement Element { get; set; }
        public abstract TRowId CreateRowId(ESRI.ArcGIS.Geodatabase.IRowBuffer row);
        public abstract TRowId CreateRowId(IFogRow row);
        public abstract TRowId CreateOldRowId(IFogRow row, string internalFieldName, object previousValue);
        /// <summary>
        /// True means the field is not part of the id; the row collection uses this to skip
        /// re-keying.
        /// </summary>
        public abstract bool IsNotIdChanged(string internalFieldName);
        public abstract void ApplyId(IFogRow row, TRowId id);
    }
}
