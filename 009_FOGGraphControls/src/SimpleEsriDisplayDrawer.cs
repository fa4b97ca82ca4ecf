/*
 * Draws through BaseEsriDisplayDrawer unchanged and only passes the display and extent to its
 * constructor.
 */
#region

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

#endregion

namespace FOG.GraphControls
{
    public sealed class SimpleEsriDisplayDrawer : BaseEsriDisplayDrawer
    {
        public SimpleEsriDisplayDrawer(IDisplay display, IEnvelope extent)
            : base(display, extent)
        {
        }
    }
}
