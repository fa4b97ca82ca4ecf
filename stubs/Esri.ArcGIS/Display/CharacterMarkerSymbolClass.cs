// Stands in for the ArcObjects library ESRI.ArcGIS.Display (CharacterMarkerSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class CharacterMarkerSymbolClass : ESRI.ArcGIS.Display.ICharacterMarkerSymbol
    {
    }
}
