/*
 * Collects pollutant assignments per parent item and writes them to a relation table whose field
 * names come from a PollutantRelationDefinition. WritePollutants first deletes the existing
 * relation rows of every registered parent. It then inserts one row per assigned pollutant that is
 * valid. Finally it adds a zero-concentration row, with a newly reserved name, for each valid
 * pollutant a parent still lacks. As a result, each registered parent ends with exactly one row
 * per considered pollutant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    /// <summary>
    /// One pollutant assignment for a parent. Name becomes the relation row's name, and an entry
    /// whose PollutantName is not among the considered pollutants is skipped.
    /// </summary>
    public class PollutantProperties
    {
        public string Name { get; set; }
        public string PollutantName { get; set; }
        public string Comments { get; set; }
        public double?  Concentration { get; set; }
        public string PointSourceId { get; set; }
        public string TimePatternId { get; set; }
    }

    /// <summary>
    /// Names the relation element and its fields. TimePatternFieldName may be null, in which case
    /// no time pattern is written.
    /// </summary>
    public class PollutantRelationDefinition
    {
        public string RelationElementName { get; set; }
        public string ParentIdFieldName { get; set; }
        public string NameFieldName { get; set; }
        public string PollutantFieldName { get; set; }
        public string ConcentrationFieldName { get; set; }
        public string CommentFieldName { get; set; }
        public string TimePatternFieldName { get; set; }
    }
    public class He7PollutantsWriter
    {
        private readonly IFogStructure m_structure;
        private readonly PollutantRelationDefinition m_definition;
        /// <summary>
        /// Maps a parent ID to its assignments. A null list marks a parent registered without
        /// assignments; its old rows are still deleted and it receives a zero row for each valid
        /// pollutant.
        /// </summary>
        private Dictionary<string, List<PollutantProperties>> m_pollutantProperties;
        public He7PollutantsWriter(IFogStructure structure, PollutantRelationDefinition defintion)
        {
            m_structure = structure;
            m_pollutantProperties = new Dictionary<string, List<PollutantProperties>>();
            m_definition = defintion;
        }

        public void RegisterParentId(string parentId)
        {
            // Overwrites any list already held, so calling this after AddPollutantProperties
            // discards that parent's earlier assignments.
            m_pollutantProperties[parentId] = null;
        }

        public void AddPollutantProperties(string parentId, PollutantProperties pollutantProperties)
        {
            // A new list is created when the parent is unknown or was only registered.
            if(!m_pollutantProperties.ContainsKey(parentId) || m_pollutantProperties[parentId] == null)
            {
                m_pollutantProperties[parentId] = new List<PollutantProperties>();
            }
            m_pollutantProperties[parentId].Add(pollutantProperties);
        }

        public void Clear()
        {
            m_pollutantProperties.Clear();
        }

        public void WritePollutants(IHe7NativeObjectModel model, IHe7NativeImportContext context)
        {
            // With nothing registered, no query, deletion or insertion takes place.
            if (!m_pollutantProperties.Any())
            {
                return;
            }

            HashSet<string> validPollutants = He7PollutantHelper.GetAllPollutantNamesToConsider(m_structure, model, context);
            IFogElement element = m_structure[m_definition.RelationElementName];

            // The delete clause covers only the registered parents, so rows of other parents stay
            // untouched.
            var swmmOutfallIdClause = FogQueryConstructor.IdFieldInList(element, m_definition.ParentIdFieldName,
                                                                        m_pollutantProperties.Keys);
            IQueryFilter deletingFilter = GdbUtils.CreateQueryFilter(string.Empty,
                                                                     swmmOutfallIdClause);
            GdbUtils.ClearTable(element.ESRITable, deletingFilter);
            // Starts at the largest possible number of fill-in rows and is decremented for each
            // explicit row. For example, 3 parents and 4 valid pollutants give 12, and 5 explicit
            // rows leave 7 names to reserve.
            int additionalIdsToReserve = m_pollutantProperties.Count*validPollutants.Count;

            Dictionary<string, HashSet<string>> consideredPollutants = new Dictionary<string, HashSet<string>>();
            
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(element.ESRITable, useBuffering: false))
            {
                // One buffer is reused for every insert, and each insert sets the mapped fields
                // again.
                IRowBuffer row = element.ESRITable.CreateRowBuffer();
                foreach (string pointSource in m_pollutantProperties.Keys)
                {
                    // A set is created even for parents with a null list, because the fill-in loop
                    // looks up every parent.
                    consideredPollutants[pointSource] = new HashSet<string>();
                    if (m_pollutantProperties[pointSource] == null)
                    {
                        continue;
                    }
                    foreach (PollutantProperties properties in m_pollutantProperties[pointSource])
                    {
                        // Invalid pollutants are skipped without error and do not reduce the
                        // reserved-name count.
                        if (!validPollutants.Contains(properties.PollutantName))
                        {
                            continue;
                        }
                        // Assigning the same pollutant twice to one parent throws
                        // FogExportImportException.
                        if (consideredPollutants[pointSource].Contains(properties.PollutantName))
                        {
                            throw new FogExportImportException("Duplicate pollutant assignment for pollutant " + properties.PollutantName
                                + " and parent item " + pointSource + " in " + m_definition.RelationElementName);
                        }
                        element.SetRowValue(row, m_definition.NameFieldName, properties.Name);
                        element.SetRowValue(row, m_definition.ParentIdFieldName, pointSource);
                        element.SetRowValue(row, m_definition.PollutantFieldName, properties.PollutantName);
                        element.SetRowValue(row, m_definition.ConcentrationFieldName, properties.Concentration);
                        if (m_definition.TimePatternFieldName != null)
                        {
                            element.SetRowValue(row, m_definition.TimePatternFieldName, properties.TimePatternId);
                        }
                        element.SetRowValue(row, m_definition.CommentFieldName, properties.Comments);
                        cursor.InsertRow(row);
                        consideredPollutants[pointSource].Add(properties.PollutantName);

                        additionalIdsToReserve--;
                    }
                }
                // The number reserved equals the number of fill-in rows, and the index i consumes
                // these names in order across all parents.
                IList<string> additionalIds = element.GetNewUniqueIds(additionalIdsToReserve);
                int i = 0;
                foreach (string pointSource in m_pollutantProperties.Keys)
                {
                    // Each valid pollutant not written explicitly for this parent gets a row with
                    // a reserved name, concentration 0, and a null time pattern and comment.
                    foreach (string remainingPollutant in validPollutants.Where(p => !consideredPollutants[pointSource].Contains(p)))
                    {
                        element.SetRowValue(row, m_definition.NameFieldName, additionalIds[i++]);
                        element.SetRowValue(row, m_definition.ParentIdFieldName, pointSource);
                        element.SetRowValue(row, m_definition.PollutantFieldName, remainingPollutant);
                        element.SetRowValue(row, m_definition.ConcentrationFieldName, 0d);
                        if(m_definition.TimePatternFieldName != null)
                        {
                            element.SetRowValue(row, m_definition.TimePatternFieldName, null);
                        }
                        element.SetRowValue(row, m_definition.CommentFieldName, null);
                        cursor.InsertRow(row);
                    }
                }
            }
        }
    }
}
