/*
 * Produces blank cross-section list items, with the type at its enum default and height zero, for
 * callers adding new entries.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class He7CrossSectionListItemConstructor : IObjectConstructorFactory<He7CrossSectionListItem>
    {
        public He7CrossSectionListItem CreateNewItem()
        {
            return new He7CrossSectionListItem();
        }
    }
}
