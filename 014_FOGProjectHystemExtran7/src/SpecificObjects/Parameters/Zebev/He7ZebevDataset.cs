/*
 * Dataset of Zebev parameter objects under the element name ZebevParameterSets. CreateNewItem
 * wraps each new row in He7Zebev, and both save hooks are empty.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
  internal sealed class He7ZebevDataset : He7IndependentSpecificObjectDataset<IHe7Zebev>
  {
    public He7ZebevDataset(IFogStructure structure) : base(structure)
    {
    }

    protected override IHe7Zebev CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7Zebev(newItemFogRow);
    }

    protected override void OnSaving()
    {
    }

    protected override void OnSaved()
    {
    }

    protected override string ElementName { get { return "ZebevParameterSets"; } }
  }
}
