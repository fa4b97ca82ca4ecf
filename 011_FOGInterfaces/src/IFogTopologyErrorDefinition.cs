/*
 * Describes an error by its geometry, its rule, and the object IDs grouped per topology feature
 * class in a lookup.
 */
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogTopologyErrorDefinition
    {
        IGeometry Shape { get;}
        ILookup<IFogTopologyFeatureClass, int> OidsGroupedByTopologyClass { get;}
        IFogTopologyRule Rule { get; }
    }
}
