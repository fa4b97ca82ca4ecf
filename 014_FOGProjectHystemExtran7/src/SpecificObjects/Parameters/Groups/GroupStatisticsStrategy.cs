/*
 * Holds the rows shown in the group statistics grid. Copies carry only the dataset name and total,
 * and UpdateValues rebinds the grid to whatever list is in Values.
 */
using System.ComponentModel;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
  internal sealed class GroupStatisticsStrategy : DataGridViewStrategy<IHe7GroupStatisticsItem>
  {
    /// <summary>
    /// The copy is a new He7GroupStatisticsItem with only ItemDatasetName and Total set.
    /// </summary>
    protected override IHe7GroupStatisticsItem CreateCopy(IHe7GroupStatisticsItem item)
    {
      return new He7GroupStatisticsItem()
      {
        ItemDatasetName = item.ItemDatasetName,
        Total = item.Total
      };
    }
    public IBindingList Values { get; set; }

    public void UpdateValues()
    {
      // Clearing the source first makes the grid rebind even when Values is the same list instance
      // it already shows.
      this.DataGrid.DataSource = null;
      this.DataGrid.DataSource = this.Values;
    }
  }
}
