/*
 * Hands out query filters for a field list and query, takes them back through FreeQueryFilter, and
 * is disposable.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IQueryFilterPool : IDisposable
    {
        IQueryFilter RequestQueryFilter(string fields, string query);
        void FreeQueryFilter(IQueryFilter filter);
    }
}
