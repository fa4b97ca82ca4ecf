// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RandomColorRamp).
namespace ESRI.ArcGIS.Display
{
    public class RandomColorRamp : RandomColorRampClass
    {
    }
}
