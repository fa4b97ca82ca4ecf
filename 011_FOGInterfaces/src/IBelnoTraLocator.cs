/*
 * Finds the IBelnoTra for an ArcGIS application, the same lookup IBelnoTraEnvironment offers.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
    public interface IBelnoTraLocator
    {
        IBelnoTra GetExtension(IApplication application);
    }
}
