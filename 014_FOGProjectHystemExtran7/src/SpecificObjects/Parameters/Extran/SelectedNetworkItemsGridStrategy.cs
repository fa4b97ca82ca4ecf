/*
 * Grid strategy for the network items chosen for the current Extran wave. The grid lists the
 * wave's WaveSelectedElements, edits rows as copies, and marks the wave modified after every list
 * change. With no wave set, it shows a new empty list.
 */
using FOG.Project.GUI;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal class SelectedNetworkItemsGridStrategy : ListDataGridViewStrategy<IHe7NetworkItemForSelection>
    {
        public IHe7ExtranWave ExtranWave { get; set; }

        protected override IList<IHe7NetworkItemForSelection> OriginalValuesList =>
            ExtranWave == null ? new List<IHe7NetworkItemForSelection>() : ExtranWave.WaveSelectedElements;

        protected override IHe7NetworkItemForSelection CreateCopy(IHe7NetworkItemForSelection item)
        {
            return new He7NetworkItemForSelection(item);
        }

        protected override void OnListChanged()
        {
            base.OnListChanged();
            ExtranWave.SetModified();
        }
    }
}
