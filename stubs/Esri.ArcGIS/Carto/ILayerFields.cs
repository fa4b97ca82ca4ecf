// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerFields).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayerFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string FieldName);
    }
}
