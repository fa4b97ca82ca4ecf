using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Utility class that opens a dataset as a table and caches its field indices.
    /// </summary>
    public abstract class DatasetTable
    {
        /// <summary>
        /// Initialize the Table
        /// </summary>
        public virtual void Initialize(IFogDbContext structure)
        {
            // Field indices from a previous table are dropped; subclasses must add them again
            // after initialising.
            EsriTable = Connection.OpenAsTable((IFeatureWorkspace)structure.Workspace);
            m_fieldIndices.Clear();
        }

        /// <summary>
        /// The Dataset whose contents are in table
        /// </summary>
        protected DatasetConnection Connection { get; set; }

        /// <summary>
        /// The opened table.
        /// </summary>
        public ITable EsriTable { get; set; }

        /// <summary>
        /// Populate the Indices needed to query the columns regularly
        /// </summary>
        /// <param name="fieldNames"></param>
        protected void AddIndices(params string[] fieldNames)
        {
            foreach (string fieldName in fieldNames)
            {
                // A missing field is stored as -1 by FindField; adding the same name twice throws
                // ArgumentException.
                m_fieldIndices.Add(fieldName, EsriTable.FindField(fieldName));
            }
        }

        /// <summary>
        /// Populate the Indices needed to query the columns regularly
        /// </summary>
        /// <param name="element">Interface to Data Layer.</param>
        /// <param name="internalFieldNames">Alias list to field names used on base application to refer name set.</param>
        protected void AddIndices(IFogDataLayerSet element, params string[] internalFieldNames)
        {
            foreach (string fieldName in internalFieldNames)
            {
                // Keys are the ESRI field names, not the internal aliases passed in.
                m_fieldIndices.Add(element.Fields.FindESRIName(fieldName), element.Fields.FindESRIIndex(fieldName));
            }
        }

        /// <summary>
        /// Get the Field Index.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public int GetFieldIndex(string fieldName)
        {
            // Throws KeyNotFoundException for names never added.
            return m_fieldIndices[fieldName];
        }

        /// <summary>
        /// The Index List.
        /// </summary>
        private readonly Dictionary<string, int> m_fieldIndices = new Dictionary<string, int>();
    }
}
