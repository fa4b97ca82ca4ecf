/*
 * Links an item to a group through three strings: GroupId, ItemId and the name of the item's
 * dataset.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7GroupItem : IFogParameterBuffer
    {
        // Properties
        string GroupId { get; set; }

        string ItemId { get; set; }

        string ItemDatasetName { get; set; }
    }
}
