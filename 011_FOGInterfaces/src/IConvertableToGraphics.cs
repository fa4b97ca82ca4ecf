/*
 * Turns an object into graphics in an ESRI active view, following the given conversion settings.
 */
using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
    public interface IConvertableToGraphics
    {
        void ConvertToGraphics(IActiveView activeView, IConvertToGraphicsSettings settings);
    }
}
