// Stands in for the ArcObjects library ESRI.ArcGIS.Display (CharacterMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public class CharacterMarkerSymbol : CharacterMarkerSymbolClass
    {
    }
}
