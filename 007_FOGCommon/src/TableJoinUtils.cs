using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    /// <summary>
    /// Joins of tables to feature layers, as the map shows them.
    /// </summary>
    public static class TableJoinUtils
    {
        /// <summary>
        /// Joins the table to the layer one to one: a feature takes the row whose table key field
        /// holds the value of its layer key field.
        /// </summary>
        public static void JoinAsOneToOneRelationship(string joinName, IFeatureLayer featureLayer, ITable table,
                                                      string tableKeyField, string layerKeyField,
                                                      esriJoinType joinType = esriJoinType.esriLeftOuterJoin)
        {
            IMemoryRelationshipClassFactory factory = new MemoryRelationshipClassFactoryClass();
            // The joined table is the relationship's origin, as the layer's readers of the join
            // take it (the result layer constructor, the geoprocessor's Remove Join).
            IRelationshipClass relationshipClass = factory.Open(joinName, (IObjectClass)table,
                tableKeyField, (IObjectClass)featureLayer.FeatureClass, layerKeyField, "forward", "backward",
                esriRelCardinality.esriRelCardinalityOneToOne);
            ((IDisplayRelationshipClass)featureLayer).DisplayRelationshipClass(relationshipClass, joinType);
        }

        /// <summary>
        /// Removes every join of the layer.
        /// </summary>
        public static void RemoveAllJoins(this IFeatureLayer featureLayer)
        {
            ((IDisplayRelationshipClass)featureLayer).DisplayRelationshipClass(null, esriJoinType.esriLeftInnerJoin);
        }
    }
}
