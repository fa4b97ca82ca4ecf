/*
 * Supplies the network items to choose from and the planning status domain as short-to-name pairs.
 */
namespace FOG.Project.HystemExtran7
{
  using System.Collections.Generic;

  internal interface IHe7NetworkSelectionDataSource
  {
    IList<IHe7NetworkItemForSelection> CollectNetworkItems();

    IList<KeyValuePair<short, string>> GetPlanningStatusDomainValues();
  }
}
