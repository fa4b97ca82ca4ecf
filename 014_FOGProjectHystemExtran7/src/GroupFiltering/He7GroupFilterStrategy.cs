/*
 * Wraps a group filter combobox around a meta group collection built once from the structure.
 * Combobox must be assigned before Initialize, which hands it the collection. The selected group
 * is then read from that control, and the selection switch is passed to it.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7GroupFilterStrategy
    {
        private readonly IHe7MetaGroupFilterCollection m_metaGroupFilterCollection;

        public He7GroupFilterStrategy(IFogStructure structure)
        {
            m_metaGroupFilterCollection = new He7MetaGroupFilterCollection(structure);
        }

        public He7GroupFilterControl Combobox { get; set; }

        public void Initialize()
        {
            Combobox.GroupFilterCollection = m_metaGroupFilterCollection;
        }

        public IHe7GenericGroupFilter SelectedGroup
        {
            get { return Combobox.SelectedGroup; }
        }

        public void SetToSelection(bool selectionEnabled)
        {
            Combobox.SetToSelection(selectionEnabled);
        }
    }
}
