/*
 * Keeps the definition query of an element's feature layer in step with two filters: named SQL
 * fragments and a set of object IDs. Every public mutator updates its collection, then rebuilds
 * the full expression and writes it to the layer. While the element has no feature layer, the
 * filters are still stored. They take effect at the next mutation after a layer exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    public class FogLayerDefinition : IFogLayerDefinition
    {
        private readonly IFogElement m_element;
        /// <summary>
        /// Setting an existing name replaces its query, so each name adds at most one clause.
        /// </summary>
        private readonly Dictionary<string, string> m_queriesByName = new Dictionary<string, string>();
        private readonly HashSet<int> m_oidForFilter = new HashSet<int>();

        public FogLayerDefinition(IFogElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            m_element = element;
        }

        public void SetOrAddQuery(string name, string query)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            if (query == null)
                throw new ArgumentNullException("query");

            m_queriesByName[name] = query;
            UpdateRealQuery();
        }

        public void RemoveQueryIfAny(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            m_queriesByName.Remove(name);
            UpdateRealQuery();
        }

        public void AddOidForFilterIfRequired(int oid)
        {
            if (!m_oidForFilter.Contains(oid))
                m_oidForFilter.Add(oid);
            UpdateRealQuery();
        }

        public void RemoveOidFromFilter(int oid)
        {
            m_oidForFilter.Remove(oid);
            UpdateRealQuery();
        }

        private void UpdateRealQuery()
        {
            var featureLayer = m_element.ESRIFeatureLayer;
            if (featureLayer == null)
                return;

            var query = ToDefinitionQuery();

            ((IFeatureLayerDefinition) featureLayer).DefinitionExpression = query;
        }

        /// <summary>
        /// Example: one named query 'A=1' with OIDs {5, 7} gives And('A=1', OidInList(...)). With
        /// no queries and OID 5 alone, the result is FieldEquals on the OID field with 5. With both
        /// filters empty, the layer receives an empty string.
        /// </summary>
        private string ToDefinitionQuery()
        {
            var globalQuery = QueryCollectionToDefinitionQuery();
            var oidQuery = OidListToDefinitionQuery();
            if (string.IsNullOrEmpty(globalQuery))
                return oidQuery;
            if (string.IsNullOrEmpty(oidQuery))
                return globalQuery;
            return FogQueryConstructor.And(globalQuery, oidQuery);
        }

        private string QueryCollectionToDefinitionQuery()
        {
            if (m_queriesByName.Count == 0)
                return string.Empty;
            // A single fragment is used as it is, without going through the And builder.
            if (m_queriesByName.Count == 1)
                return m_queriesByName.Values.First();
            return FogQueryConstructor.And(m_queriesByName.Values);
        }

        private string OidListToDefinitionQuery()
        {
            if (m_oidForFilter.Count == 0)
                return string.Empty;

            if (m_oidForFilter.Count == 1)
                return FogQueryConstructor.FieldEquals(m_element.ESRITable.OIDFieldName, m_oidForFilter.First());

            return FogQueryConstructor.OidInList(m_element, m_oidForFilter);
        }
    }
}
