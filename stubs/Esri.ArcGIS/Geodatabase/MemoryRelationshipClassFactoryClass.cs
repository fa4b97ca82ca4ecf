// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryRelationshipClassFactoryClass).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ProgId("esriGeoDatabase.MemoryRelationshipClassFactory")]
    public class MemoryRelationshipClassFactoryClass : IMemoryRelationshipClassFactory
    {
        public IRelationshipClass Open(string Name, IObjectClass OriginClass, string OriginPrimaryKey, IObjectClass DestinationClass, string OriginForeignKey, string ForwardPathLabel, string BackwardPathLabel, esriRelCardinality Cardinality)
        {
            // Both path labels are dropped; ArcObjects keeps them as properties.
            return new MemoryRelationshipClass(Name, OriginClass, OriginPrimaryKey, DestinationClass, OriginForeignKey, Cardinality);
        }
    }
}
