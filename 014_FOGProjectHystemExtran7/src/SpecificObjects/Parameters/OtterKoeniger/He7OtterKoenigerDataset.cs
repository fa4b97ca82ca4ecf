/*
 * Collection of Otter-Koeniger parameter sets under the element "OtterKoenigerParameterSets";
 * every new row is wrapped as He7OtterKoeniger, and the save hooks do nothing.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger
{
  sealed class He7OtterKoenigerDataset : FogParentSpecificObjectDataset<IHe7OtterKoeniger>
  {
    public He7OtterKoenigerDataset(IFogStructure structure) : base(structure) { }
    protected override IHe7OtterKoeniger CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7OtterKoeniger(newItemFogRow);
    }
    protected override void OnSaving() { }
    protected override void OnSaved() { }

    protected override string ElementName
    {
      get { return "OtterKoenigerParameterSets"; }
    }
  }
}
