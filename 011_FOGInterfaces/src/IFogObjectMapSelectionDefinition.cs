/*
 * Defines a map selection: its geometry, group and target field, and a Validate call.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogObjectMapSelectionDefinition
    {
        IGeometry Selection { get;set;}

        string GroupName { get;set;}

        string TargetFieldName { get;set;}

        void Validate();
    }
}
