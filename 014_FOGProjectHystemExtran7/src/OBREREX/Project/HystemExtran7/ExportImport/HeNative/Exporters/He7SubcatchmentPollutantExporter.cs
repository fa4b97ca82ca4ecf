/*
 * Exports pollutant concentrations per subcatchment into StoffSiedlungstypDO objects. It leaves
 * out rows whose concentration equals that pollutant's dry weather concentration. CacheExistingIds
 * runs the base caching and then builds m_unallowedIds. It does this by reading each pollutant's
 * DryWeatherConcentration by name and then scanning this element's rows for exact matches.
 * CanInsert and CanUpdate consult that set, so it must be built before they are asked. While the
 * set is null, only the base checks apply.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов "Характер загрязнения для комбинаций "частное водосборное поле - стоки с каждого"".
    /// </summary>
    internal sealed class He7SubcatchmentPollutantExporter : He7IndependentElementExporter<StoffSiedlungstypDO>
    {
        /// <summary>
        /// Набор идентификаторов объектов, которые не процессировать.
        /// </summary>
        private HashSet<string> m_unallowedIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7SubcatchmentPollutantExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7SubcatchmentPollutantExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["SubcatchmentPollutants"];
        }

        /// <summary>
        /// Fills collection of existing elemnts Ids.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            // The exclusion set is built after the base id cache, on every call.
            CacheUnallowedIds();
        }

        /// <summary>
        /// Cache Ids of element's that can't be imported to HE7.
        /// </summary>
        private void CacheUnallowedIds()
        {
            var pollutantConcentrations = GetPollutantConcentrations();
            // With no pollutants, the method returns before touching the set. m_unallowedIds keeps
            // its previous value, which is null if it was never built.
            if ((pollutantConcentrations == null) ||
                (pollutantConcentrations.Count == 0))
            {
                return;
            }

            // Ids are compared case-insensitively under the current culture, as in the lookup
            // dictionary.
            m_unallowedIds = new HashSet<string>(System.StringComparer.CurrentCultureIgnoreCase);

            var filter = CreateMainSearchFilter();
            // The filter from CreateMainSearchFilter is released in finally, even when the cursor
            // or row reads throw.
            try
            {
                using (var cursor = FOGCursor.MakeSearchCursor(ExportedElement.ESRITable, filter, true))
                {
                    foreach (var row in cursor.Rows)
                    {
                        var pollutantId = ExportedElement.GetRowValue<string>(row, "PollutantId");
                        // Rows with a null or unknown pollutant never enter the set.
                        if (pollutantId != null &&
                            pollutantConcentrations.TryGetValue(pollutantId, out var value))
                        {
                            var concentrationValue = ExportedElement.GetRowValueOrDefault<double>(row, "Concentration");
                            // This is exact double equality. If dry weather is 0.5, a row with 0.5
                            // is excluded, while 0.5000001 is exported.
                            if (value == concentrationValue)
                            {
                                // The excluded id is read through the element's configured ID
                                // field, so it matches the ids passed to CanInsert and CanUpdate.
                                var id = ExportedElement.GetRowValue<string>(row, ExportedElement.Fields.IDFieldName);
                                m_unallowedIds.Add(id);
                            }
                        }
                    }
                }
            }
            finally
            {
                FreeQueryFilter(filter);
            }
        }

        /// <summary>
        /// Gets the pollutant concentrations.
        /// </summary>
        private Dictionary<string, double> GetPollutantConcentrations()
        {
            // Pollutant names are keyed case-insensitively, so "Cod" and "COD" share one entry.
            var result = new Dictionary<string, double>(System.StringComparer.CurrentCultureIgnoreCase);

            var pollutants = Structure["Pollutants"];
            var idField = pollutants.Fields["Name"];
            var value = pollutants.Fields["DryWeatherConcentration"];
            // The filter fetches only the name and concentration fields and skips rows whose name
            // is null.
            var filter = GdbUtils.CreateQueryFilter(pollutants.MakeFieldsList(true, false, new[] { idField.InternalName, value.InternalName }),
                                                    FogQueryConstructor.FieldIsNotNull(idField.ESRIName));

            using (var cursor = pollutants.Search(filter))
            {
                foreach (var pollutant in cursor.Rows)
                {
                    var pollutantId = (string)GdbUtils.GetRowValue(pollutant, idField.ESRIIndex);
                    var concentration = pollutants.GetRowValueOrDefault<double>(pollutant, "DryWeatherConcentration");
                    // The indexer overwrites earlier entries, so with duplicate names the last row
                    // read wins.
                    result[pollutantId] = concentration;
                }
            }

            // The COM query filter is released once the cursor has been disposed.
            CommonUtils.ReleaseComObject(filter);
            return result;
        }

        /// <summary>
        /// Determines whether this element can be inserted entity with specified Id.
        /// </summary>
        /// <param name="id">The Id of entity.</param>
        protected override bool CanInsert(string id)
        {
            // Insertion needs both the base permission and the absence of the id from the
            // exclusion set.
            return base.CanInsert(id) &&
                   (m_unallowedIds is null || !m_unallowedIds.Contains(id));
        }

        /// <summary>
        /// Determines whether CanUpdate entity of specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        protected override bool CanUpdate(string id)
        {
            // The same rule as CanInsert applies to updates, so an existing HE7 entity with an
            // excluded id is not overwritten.
            return base.CanUpdate(id) &&
                   (m_unallowedIds is null || !m_unallowedIds.Contains(id));
        }

        protected override void Assign(StoffSiedlungstypDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Comment");
            entity.Stoff = ExportedElement.GetRowValue<string>(row, "PollutantId");
            entity.Siedlungstyp = ExportedElement.GetRowValue<string>(row, "SubcatchmentId");
            // An empty concentration is assigned as the default double.
            entity.Konzentration = ExportedElement.GetRowValueOrDefault<double>(row, "Concentration");
        }
    }
}
