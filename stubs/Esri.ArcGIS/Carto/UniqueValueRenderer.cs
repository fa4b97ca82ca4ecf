// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (UniqueValueRenderer).
namespace ESRI.ArcGIS.Carto
{
    public class UniqueValueRenderer
    {
    }
}
