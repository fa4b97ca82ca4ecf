/*
 * Contract for filling a KnotenDO entity from a geodatabase row buffer, exposing an associated
 * Type.
 */
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using System;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    public interface IHe7ManholeStructureReconsiler
    {
        Type Type { get; }
        void Assign(KnotenDO entity, IRowBuffer row);
    }
}
