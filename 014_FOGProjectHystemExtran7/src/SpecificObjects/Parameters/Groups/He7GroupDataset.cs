/*
 * Dataset of groups under the "Groups" element. Each new row is wrapped in a He7Group. The save
 * hooks add no steps.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
  internal sealed class He7GroupDataset : FogParentSpecificObjectDataset<IHe7Group>
  {
    public He7GroupDataset(IFogStructure structure)
      : base(structure)
    {
    }

    protected override IHe7Group CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7Group(newItemFogRow);
    }

    /// <summary>
    /// No group-specific work runs before or after a save.
    /// </summary>
    protected override void OnSaving()
    {
    }

    protected override void OnSaved()
    {
    }

    protected override string ElementName
    {
      get { return "Groups"; }
    }
  }
}
