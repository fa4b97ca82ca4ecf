/*
 * Observable row provider with a SetModified operation that marks the underlying row as modified.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Objects.Row
{
    public abstract class FogParameterBuffer : FogObservableRowProvider, IFogParameterBuffer
    {
        protected FogParameterBuffer(IFogRow row) : base(row)
        {
        }

        protected FogParameterBuffer(IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        public void SetModified()
        {
            // Created and Deleted take precedence: a new or deleted row keeps its status, and only
            // other statuses become Modified.
            if (Row.RowStatus != FogRowStatuses.Deleted && Row.RowStatus != FogRowStatuses.Created)
            {
                Row.RowStatus = FogRowStatuses.Modified;
            }
        }
    }
}
