/*
 * Holds Otter-Koeniger events that depend on a parent parameter set, linked through the
 * "OtterKoeniger" column. The overrides define how an event is matched to its parent and how the
 * link is rewritten when the parent gets a new name.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoenigerEvent
{
  sealed class He7OtterKoenigerEventDataset : FogDependentSpecificObjectDataset<IHe7OtterKoenigerEvent>
  {
    public He7OtterKoenigerEventDataset(IFogStructure structure) : base(structure) { }

    protected override string ElementName
    {
      get { return "OtterKoenigerEvent"; }
    }
    protected override IHe7OtterKoenigerEvent CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7OtterKoenigerEvent(newItemFogRow);
    }
    protected override string SecondaryIdInternalFieldName
    {
      get { return "OtterKoeniger"; }
    }
    /// <summary>
    /// Matches against EditableParentId from the base class, not a passed-in id.
    /// </summary>
    protected override bool IsItemBelongToParent(IHe7OtterKoenigerEvent item)
    {
      return item.OtterKoenigerParameterSetId == EditableParentId;
    }
    protected override IEnumerable<IHe7OtterKoenigerEvent> SelectItemsCorrespondingToParentId(string parentId)
    {
      // Events with a null or empty link are excluded, so passing a null or empty parentId returns
      // nothing, even for events whose link is also unset.
      return SelectFromAllItems(eventItem => eventItem.OtterKoenigerParameterSetId == parentId && !string.IsNullOrEmpty(eventItem.OtterKoenigerParameterSetId));
    }
    protected override void RenameParentId(IHe7OtterKoenigerEvent item, string newId)
    {
      item.OtterKoenigerParameterSetId = newId;
    }
  }
}
