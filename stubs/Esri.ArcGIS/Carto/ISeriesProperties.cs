// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ISeriesProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface ISeriesProperties
    {
        string TypeName { get; }
        object SourceData { get; set; }
        bool InLegend { get; set; }
        int CustomColor { get; set; }
        void SetField(int Index, string FieldName);
        string GetField(int Index);
    }
}
