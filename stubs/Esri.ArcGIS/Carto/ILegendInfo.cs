// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendInfo).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendInfo
    {
        int LegendGroupCount { get; }
        ILegendItem LegendItem { get; }
        bool SymbolsAreGraduated { get; set; }
        ILegendGroup get_LegendGroup(int Index);
    }
}
