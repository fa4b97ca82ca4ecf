/*
 * Collects runoff-area deletions and insertions, then applies them to one element's feature class
 * in a single pass. Callers register object IDs to delete and new shapes with their construction
 * parameters, then call ApplyChanges. ApplyChanges first removes the registered features through
 * an OID-list query. It then creates each new area through the catchment editor, using the runoff
 * area type bound to that element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Topology.Fixing
{
    internal class BatchRunoffAreaUpdateOperation
    {
        /// <summary>
        /// One pending insertion: the ID written into the element's ID field, the shape, and the
        /// construction parameters handed to the catchment creator.
        /// </summary>
        private class AreaInfo
        {
            public string Name { get; set; }

            public IGeometry Shape { get; set; }

            public IFogAreaConstructionParameters Parameters { get; set; }
        }


        private readonly IFogStructure m_structure;
        /// <summary>
        /// A set, so each feature is deleted once no matter how often its OID is registered.
        /// </summary>
        private HashSet<int> m_featuresToDelete = new HashSet<int>();
        private List<AreaInfo> m_featuresToCreate = new List<AreaInfo>();

        public BatchRunoffAreaUpdateOperation(IFogStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }

            m_structure = structure;
        }

        /// <summary>
        /// Each call adds a new entry and ids are not merged, so registering the same id twice
        /// leads to two creations.
        /// </summary>
        public void RegisterForInsert(string id, IGeometry shape, IFogAreaConstructionParameters constructionParameters)
        {
            m_featuresToCreate.Add(new AreaInfo { Name = id, Shape = shape, Parameters = constructionParameters });
        }

        public void RegisterForDelete(int oid)
        {
            if (!m_featuresToDelete.Contains(oid))
            {
                m_featuresToDelete.Add(oid);
            }
        }

        public void ApplyChanges(IFogElement element)
        {
            DeleteAreas(element.ESRIFeatureClass, m_featuresToDelete);
            CreateNewAreas(element, m_featuresToCreate);
        }

        /// <summary>
        /// Returns early on an empty set, so no query filter is built and nothing is cleared.
        /// </summary>
        private void DeleteAreas(IFeatureClass featureClass, HashSet<int> oids)
        {
            if (!oids.Any())
            {
                return;
            }

            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList((ITable) featureClass, oids));

            GdbUtils.ClearFeatureClass(featureClass, filter);
        }

        private void CreateNewAreas(IFogElement element, List<AreaInfo> featuresToCreate)
        {
            IFogRunoffSourceAreaType areaType = m_structure.RunoffAreaTypes.TotalContent.FirstOrDefault(areaType1 => areaType1.Element == element);

            if (!featuresToCreate.Any())
            {
                return;
            }

            // Reached only when there is something to create, so an element with no runoff area
            // type fails only if insertions were registered.
            if ((areaType == null))
            {
                throw new Exception("Can't derive error type for element " + element.InternalName);
            }

            foreach (AreaInfo areaInfo in featuresToCreate)
            {
                IFogAreaConstructionParameters parameters = areaInfo.Parameters;

                // Parameters without custom values get a new partial row buffer keyed by the area
                // name; existing buffers are kept and only their ID field is set.
                if (parameters.CustomValues == null)
                {
                    parameters.CustomValues = new FogPartialRowBuffer(new ExportImport.Core.StringUniqueRowId { Id = areaInfo.Name });
                }

                parameters.CustomValues[areaType.Element.Fields.IDField.ESRIIndex] = areaInfo.Name;
                // Set for every area so the batch creates catchments without a dialog per shape.
                parameters.ShowDialog = false;
                m_structure.Catchment.CatchmentEditor.Creator.CreateCatchment(areaInfo.Shape, areaType, parameters);
            }
        }
    }
}
