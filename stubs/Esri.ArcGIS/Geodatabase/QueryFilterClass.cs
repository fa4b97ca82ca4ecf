// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (QueryFilterClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A where clause and the fields a search returns ("*" for all).</summary>
    public class QueryFilterClass : IQueryFilter, IQueryFilterDefinition
    {
        private readonly Dictionary<string, ISpatialReference> m_outputSpatialReferences = new Dictionary<string, ISpatialReference>(StringComparer.OrdinalIgnoreCase);

        public string WhereClause { get; set; } = string.Empty;
        public string SubFields { get; set; } = "*";
        public string PostfixClause { get; set; } = string.Empty;

        public ISpatialReference get_OutputSpatialReference(string FieldName)
        {
            return m_outputSpatialReferences.TryGetValue(FieldName, out var sr) ? sr : null;
        }

        public void set_OutputSpatialReference(string FieldName, ISpatialReference OutputSpatialReference)
        {
            m_outputSpatialReferences[FieldName] = OutputSpatialReference;
        }

        public void AddField(string SubField)
        {
            if (string.IsNullOrEmpty(SubFields) || SubFields.Trim() == "*")
            {
                SubFields = SubField;
                return;
            }
            var fields = SubFields.Split(',').Select(f => f.Trim()).ToList();
            if (!fields.Contains(SubField, StringComparer.OrdinalIgnoreCase)) SubFields = string.Join(",", fields.Concat(new[] { SubField }));
        }
    }
}
