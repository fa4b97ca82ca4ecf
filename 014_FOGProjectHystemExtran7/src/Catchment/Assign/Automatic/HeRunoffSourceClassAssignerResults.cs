/*
 * Collects the outcome of assigning one class of runoff sources: descriptions of newly created
 * areas, names of existing areas that were affected, and a flag for sources skipped because of
 * empty names. Add merges another result into this one, so results from several runs can be
 * accumulated in a single object.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    public class HeRunoffSourceClassAssignerResults : IHeRunoffSourceClassAssignerResults
    {
        private IEnumerable<IFogRowName> m_existingSourcesAffected;

        public HeRunoffSourceClassAssignerResults()
        {
            NewlyCreatedSources = new List<IRunoffAreaDescription>();
            m_existingSourcesAffected = new List<IFogRowName>();
        }

        public List<IRunoffAreaDescription> NewlyCreatedSources { get; private set; }

        public IEnumerable<IFogRowName> ExistingSourcesAffected
        {
            get => m_existingSourcesAffected;
            // Always stores a private List copy, with null becoming an empty list, which keeps the
            // List cast in Add valid.
            set => m_existingSourcesAffected = value != null ? value.ToList() : new List<IFogRowName>();
        }

        public bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }

        public void Add(IHeRunoffSourceClassAssignerResults otherResults)
        {
            // The flag is ORed, so once any merged result has set it, it stays set.
            WereSourcesWithEmptyNamesFoundAndIgnored |= otherResults.WereSourcesWithEmptyNamesFoundAndIgnored;
            NewlyCreatedSources.AddRange(otherResults.NewlyCreatedSources);
            ((List<IFogRowName>)m_existingSourcesAffected).AddRange(otherResults.ExistingSourcesAffected);
        }
    }
}
