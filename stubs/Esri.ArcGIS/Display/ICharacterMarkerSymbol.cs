// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ICharacterMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ICharacterMarkerSymbol
    {
    }
}
