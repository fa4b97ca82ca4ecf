/*
 * Pairs an ArcGIS feature class with a flag that tells whether it is editable.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogTopologyFeatureClass
    {
        IFeatureClass FeatureClass { get;}
        bool IsEditable { get; }
    }
}
