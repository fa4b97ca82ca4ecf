/*
 * Describes a topology rule by name, type, active flag and the feature classes it covers. It
 * builds a validator for itself from a geometry validator and an intersection class constructor,
 * and it can be cloned.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Represents a topology rule. 
    /// </summary>
    public interface IFogTopologyRule 
    {
        bool Active { get; set; }
        string Name { get;}
        FogTopologyRuleType Type { get; }
        IEnumerable<IFogTopologyFeatureClass> TopologyFeatureClasses { get;}

        IFogTopologyRuleValidator CreateValidator(IFogElementGeometryValidator validator, IQuickIntersectionClassConstructor intersectionConstructor);

        IFogTopologyRule Clone();
    }
}
