// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IField).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
        int Precision { get; }
        int Scale { get; }
        bool IsNullable { get; }
        bool Required { get; }
        bool Editable { get; }
        object DefaultValue { get; }
        IDomain Domain { get; }
        bool DomainFixed { get; }
        IGeometryDef GeometryDef { get; }
        int VarType { get; }
        bool CheckValue(object Value);
    }
}
