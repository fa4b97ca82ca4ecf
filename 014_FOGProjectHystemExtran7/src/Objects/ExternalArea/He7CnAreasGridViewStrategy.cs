/*
 * Grid strategy that lists the CN areas of one external area, taking its editable items, new items
 * and copies from a shared He7CnAreaDataset. CnAreaDataset and ExternalAreaId must both be set
 * before UpdateValues is called.
 */
namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
  using System.Windows.Forms;
  using Interfaces;
  using FOG.Project.GUI;
  using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;

  class He7CnAreasGridViewStrategy : SimpleRowProvidersGridStrategy<IHe7CnArea>
  {
    public He7CnAreaDataset CnAreaDataset { get; set; }

    public string ExternalAreaId { get; set; }

    public override void UpdateValues()
    {
      // Unbind first so the grid is not attached while the dataset reconciles and reloads its
      // items for ExternalAreaId; AssignNewDataSource rebinds afterwards.
      DataGrid.DataSource = null;

      CnAreaDataset.ReconcileEditableItems();
      CnAreaDataset.InitializeEditableItemsForParent(ExternalAreaId);

      AssignNewDataSource();
    }

    protected override IHe7CnArea CreateCopy(IHe7CnArea item)
    {
      return new He7CnArea(item.Row);
    }

    protected override IFogRowProviderCollection<IHe7CnArea> EditableItems
    {
      get { return CnAreaDataset.EditableItems; }
    }

    protected override IHe7CnArea CreateNewItem()
    {
      return CnAreaDataset.CreateNewItem();
    }

    public void RemoveSelected()
    {
      Remove(SelectedIndices);
    }
  }
}
