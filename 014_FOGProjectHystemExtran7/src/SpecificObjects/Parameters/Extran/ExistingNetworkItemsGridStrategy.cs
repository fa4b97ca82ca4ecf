/*
 * Adapts a plain list of network items to a grid. The grid's source list is whatever Items holds,
 * and each row is edited on a copy built by the copying constructor.
 */
using FOG.Project.GUI;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class ExistingNetworkItemsGridStrategy : ListDataGridViewStrategy<IHe7NetworkItemForSelection>
    {
        public IList<IHe7NetworkItemForSelection> Items { get; set; }

        protected override IList<IHe7NetworkItemForSelection> OriginalValuesList => Items;

        protected override IHe7NetworkItemForSelection CreateCopy(IHe7NetworkItemForSelection item)
        {
            return new He7NetworkItemForSelection(item);
        }
    }
}
