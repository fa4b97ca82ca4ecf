/*
 * Builds a default display symbol for a geometry type and integer color.
 */
namespace FOG.Interfaces
{
#region using

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

#endregion

public interface IDefaultSymbolProvider
{
    ISymbol MakeDefaultSymbol(esriGeometryType geometryType, int color);
}
}
