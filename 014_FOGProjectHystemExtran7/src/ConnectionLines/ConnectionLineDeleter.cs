using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Provides with method to delete connection lines from database.
    /// </summary>
    internal class ConnectionLineDeleter
    {
        /// <summary>
        /// Instantiates new <see cref="ConnectionLineDeleter"/> object.
        /// </summary>
        /// <param name="connectionLineElement">Element of connection line feature class.</param>
        public ConnectionLineDeleter(IFogElement connectionLineElement)
        {
            ConnectionLineElement = connectionLineElement;
        }

        private IFogElement ConnectionLineElement { get; }

        /// <summary>
        /// Deletes all connection lines connected to particular source elements.
        /// </summary>
        /// <param name="elementFrom">Element of source objects.</param>
        /// <param name="fromObjectIds">Ids of source objects.</param>
        public void DeleteAllConnectionsForSourceObjects(IFogElement elementFrom, params string[] fromObjectIds)
        {
            // An empty id list returns before any query is built, so an IN clause with no values
            // is never produced.
            if (!fromObjectIds.Any()) return;

            // Ids are only unique within one layer, so the layer name must be matched together
            // with the object ids.
            var elementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerFrom", elementFrom.DBName);
            var idCondition = FogQueryConstructor.IdFieldInList(ConnectionLineElement, "NameObjectFrom", fromObjectIds);
            var query = FogQueryConstructor.And(elementCondition, idCondition);

            DeleteAllConnectionsByQuery(query);
        }

        /// <summary>
        /// Deletes all connection lines connected to particular target elements.
        /// </summary>
        /// <param name="elementTo">Element of target objects.</param>
        /// <param name="toObjectIds">Ids of target objects.</param>
        public void DeleteAllConnectionsForTargetObjects(IFogElement elementTo, params string[] toObjectIds)
        {
            if (!toObjectIds.Any()) return;

            var elementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerTo", elementTo.DBName);
            var idCondition = FogQueryConstructor.IdFieldInList(ConnectionLineElement, "NameObjectTo", toObjectIds);
            var query = FogQueryConstructor.And(elementCondition, idCondition);

            DeleteAllConnectionsByQuery(query);
        }

        /// <summary>
        /// Deletes all connection lines connected to ONE particular source object and to ONE particular target element.
        /// </summary>
        /// <param name="elementFrom">Element of source object.</param>
        /// <param name="elementTo">Element of target objects.</param>
        /// <param name="fromObjectId">Id of source object.</param>
        public void DeleteAllConnectionsForFromObjectToSpecificElement(IFogElement elementFrom, IFogElement elementTo,
            string fromObjectId)
        {
            // Only lines from this one source object into the given target layer are removed; its
            // lines to other target layers stay.
            var fromElementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerFrom",
                elementFrom.DBName);
            var fromIdCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "NameObjectFrom", fromObjectId);
            var toElementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerTo", elementTo.DBName);
            var query = FogQueryConstructor.And(fromElementCondition, fromIdCondition, toElementCondition);

            DeleteAllConnectionsByQuery(query);
        }

        /// <summary>
        /// Deletes all connection lines connected to particular source element.
        /// </summary>
        /// <param name="elementFrom">Source element.</param>
        public void DeleteAllConnectionLinesForSourceElement(IFogElement elementFrom)
        {
            // Removes every line from the source layer, whatever the target, so it also clears
            // lines to all target layers.
            var elementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerFrom", elementFrom.DBName);

            DeleteAllConnectionsByQuery(elementCondition);
        }

        /// <summary>
        /// Deletes all connection lines connected to particular target element.
        /// </summary>
        /// <param name="elementTo">Target element.</param>
        public void DeleteAllConnectionLinesForTargetElement(IFogElement elementTo)
        {
            var elementCondition = FogQueryConstructor.FieldEquals(ConnectionLineElement, "LayerTo", elementTo.DBName);

            DeleteAllConnectionsByQuery(elementCondition);
        }

        /// <summary>
        /// An empty first argument to the query filter leaves the field list unset, and only the
        /// where clause selects the rows to delete.
        /// </summary>
        private void DeleteAllConnectionsByQuery(string query)
        {
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            GdbUtils.ClearTable(ConnectionLineElement.ESRITable, queryFilter);
        }
    }
}
