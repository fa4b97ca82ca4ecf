// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryRelationshipClass).
namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A relationship between two classes by key fields.</summary>
    public class MemoryRelationshipClass : IRelationshipClass
    {
        public MemoryRelationshipClass(string name, IObjectClass origin, string originPrimaryKey, IObjectClass destination, string originForeignKey, esriRelCardinality cardinality)
        {
            Name = name;
            OriginClass = origin;
            OriginPrimaryKey = originPrimaryKey;
            DestinationClass = destination;
            OriginForeignKey = originForeignKey;
            Cardinality = cardinality;
        }

        /// <summary>
        /// Only names, classes, keys and cardinality are kept; ArcObjects also offers path labels
        /// and lookups.
        /// </summary>
        public string Name { get; }
        public IObjectClass OriginClass { get; }
        public IObjectClass DestinationClass { get; }
        public string OriginPrimaryKey { get; }
        public string OriginForeignKey { get; }
        public esriRelCardinality Cardinality { get; }
    }
}
