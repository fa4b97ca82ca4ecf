/*
 * Holds one total count together with the name of the item dataset it belongs to.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7GroupStatisticsItem
  {
    string ItemDatasetName { get; set; }

    int Total { get; set; }
  }
}
