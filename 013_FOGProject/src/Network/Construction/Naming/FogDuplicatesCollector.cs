using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Network.Construction.Naming
{
    /// <summary>
    /// Reads the ids of groups of datasets and reports every id found more than once within a
    /// group. Subclasses decide which datasets share one group of ids.
    /// </summary>
    public abstract class FogDuplicatesCollector
    {
        protected abstract IEnumerable<IList<IFogElement>> GroupElements(IList<IFogElement> elements);

        /// <summary>
        /// The progress bar may be null.
        /// </summary>
        public IFogModelDuplicatedIds CollectDuplicates(IEnumerable<IFogElement> elements, IFogProgressBar progressBar)
        {
            List<IFogElement> elementsWithIds = elements
                .Where(element => element != null && element.ESRITable != null && !string.IsNullOrEmpty(element.Fields.IDFieldName))
                .ToList();
            var result = new FogModelDuplicatedIds();
            if (progressBar != null)
            {
                progressBar.Initialize(null, elementsWithIds.Count);
            }

            var countsByElement = new Dictionary<IFogElement, Dictionary<string, int>>();
            foreach (IFogElement element in elementsWithIds)
            {
                countsByElement[element] = ReadIdCounts(element);
                if (progressBar != null)
                {
                    progressBar.Step();
                }
            }

            foreach (IList<IFogElement> group in GroupElements(elementsWithIds))
            {
                AddGroupDuplicates(group, countsByElement, result);
            }
            return result;
        }

        private static void AddGroupDuplicates(IList<IFogElement> group, IDictionary<IFogElement, Dictionary<string, int>> countsByElement, FogModelDuplicatedIds result)
        {
            var totals = new Dictionary<string, int>();
            foreach (IFogElement element in group)
            {
                foreach (KeyValuePair<string, int> idCount in countsByElement[element])
                {
                    int total;
                    totals.TryGetValue(idCount.Key, out total);
                    totals[idCount.Key] = total + idCount.Value;
                }
            }

            foreach (KeyValuePair<string, int> idTotal in totals.Where(idTotal => idTotal.Value > 1))
            {
                foreach (IFogElement element in group)
                {
                    int count;
                    if (!countsByElement[element].TryGetValue(idTotal.Key, out count))
                    {
                        continue;
                    }
                    foreach (IFogElement other in group)
                    {
                        int otherCount;
                        if (!countsByElement[other].TryGetValue(idTotal.Key, out otherCount))
                        {
                            continue;
                        }
                        if (ReferenceEquals(element, other) && count < 2)
                        {
                            continue;
                        }
                        result.Add(element.DBName, other.DBName, idTotal.Key, idTotal.Value);
                    }
                }
            }
        }

        private static Dictionary<string, int> ReadIdCounts(IFogElement element)
        {
            var counts = new Dictionary<string, int>();
            string idFieldName = element.Fields.FindESRIName(element.Fields.IDFieldName);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(idFieldName, FogQueryConstructor.FieldIsNotNull(idFieldName));
            int idIndex = element.ESRITable.FindField(idFieldName);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRITable, filter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    object value = row.Value[idIndex];
                    if (CommonUtils.IsNull(value))
                    {
                        continue;
                    }
                    string id = value.ToString();
                    int count;
                    counts.TryGetValue(id, out count);
                    counts[id] = count + 1;
                }
            }
            CommonUtils.ReleaseComObject(filter);
            return counts;
        }
    }

    /// <summary>
    /// Ids must be unique within each dataset and among datasets that share one namespace.
    /// </summary>
    public class FogLocalDuplicatesCollector : FogDuplicatesCollector, IFogLocalDuplicatesCollector
    {
        public IFogSharedNamespaceElements SharedNamespaceElements { get; set; }

        protected override IEnumerable<IList<IFogElement>> GroupElements(IList<IFogElement> elements)
        {
            var grouped = new HashSet<IFogElement>();
            foreach (IFogElement element in elements)
            {
                if (grouped.Contains(element))
                {
                    continue;
                }
                var group = new List<IFogElement> { element };
                if (SharedNamespaceElements != null)
                {
                    var sharedNames = new HashSet<string>(SharedNamespaceElements.GetSharedNamespaceGroup(element));
                    group.AddRange(elements.Where(other => other != element && !grouped.Contains(other) && sharedNames.Contains(other.InternalName)));
                }
                grouped.UnionWith(group);
                yield return group;
            }
        }
    }
}
