/*
 * Holds import settings: value conversion, keeping existing connections, equal-table mode, output
 * Z and M support and the original spatial reference. It also covers connection points, a CAD path
 * and an ID prefix, with a flag limiting the prefix to existing items.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogImportOptions
    {
        bool ConvertValues { get; set; }
        bool KeepExistingConnections { get; set; }
        bool IsEqualTables { get; set; }
        bool OutputSupportsZ { get; set; }
        bool OutputSupportsM { get; set; }
        ISpatialReference OriginalSpatialReference { get; set; }
        bool ImportConnectionPoints { get; set; }
        string CADPath {get;set;}
        string Prefix {get;set;}

        bool AddPrefixForExistingOnly { get; set; }
    }
}
