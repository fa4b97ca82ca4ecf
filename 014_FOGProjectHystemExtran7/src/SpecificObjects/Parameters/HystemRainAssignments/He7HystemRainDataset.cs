/*
 * Stores raingauge-to-rain-series assignments for each Hystem parameter set, using HystemParamID
 * as the parent link. InitializeEditableItemsForParent rebuilds the editable list for one Hystem
 * so that it holds exactly one live row per current raingauge. Rows whose gauge is gone are marked
 * deleted, and rows for gauges without an assignment are created.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments
{
  internal sealed class He7HystemRainDataset : FogDependentSpecificObjectDataset<IHe7HystemRainAssignment>
  {
    public He7HystemRainDataset(IFogStructure structure)
      : base(structure)
    {
    }

    protected override IHe7HystemRainAssignment CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7HystemRainAssignment(newItemFogRow);
    }

    protected override string ElementName
    {
      get { return "RainAssignments"; }
    }

    /// <summary>
    /// Example: gauges A and B exist, and stored rows exist for A and C, the C row with OID 5. The
    /// C row is added and marked Deleted, the A row is kept with dates refreshed from its series,
    /// and a new row for B is created.
    /// </summary>
    public void InitializeEditableItemsForParent(IHe7Hystem hystem, IEnumerable<IHe7Raingauge> actualRainGauges, IEnumerable<IHe7RainSerie> actualRainSeries)
    {
      // The list is cleared before the null check, so a null hystem leaves it empty and clears the
      // parent ID.
      EditableItems.Clear();

      using (BeginEditableItemsInitialize())
      {
        if (hystem == null)
        {
          EditableParentId = null;
          return;
        }

        EditableParentId = hystem.ID;

        HashSet<string> rainGaugeIds = new HashSet<string>(actualRainGauges.Select(rainGauge => rainGauge.ID));
        // ToDictionary throws if two series share an ID or an ID is null.
        Dictionary<string, IHe7RainSerie> rainSeries = actualRainSeries.ToDictionary(serie => serie.ID);
        HashSet<string> assignedRainGaugeIds = new HashSet<string>();

        foreach (IHe7HystemRainAssignment hystemRainAssignment in Items)
        {
          // Rows of other Hystems and rows without a gauge are left out.
          if ((hystemRainAssignment.HystemId != hystem.ID) || string.IsNullOrEmpty(hystemRainAssignment.RaingaugeId))
          {
            continue;
          }

          if (!rainGaugeIds.Contains(hystemRainAssignment.RaingaugeId))
          {
            // Only rows with a non-negative OID are listed for deletion. Others are skipped
            // entirely.
            if (hystemRainAssignment.Row.OID >= 0)
            {
              this.EditableItems.Add(hystemRainAssignment);
              hystemRainAssignment.Row.RowStatus = FogRowStatuses.Deleted;
            }

            continue;
          }

          if (!assignedRainGaugeIds.Contains(hystemRainAssignment.RaingaugeId))
          {
            assignedRainGaugeIds.Add(hystemRainAssignment.RaingaugeId);
          }

          IHe7RainSerie serie;

          // The dates are copied only when the series ID resolves. Otherwise the stored dates stay
          // as they are.
          if (!string.IsNullOrEmpty(hystemRainAssignment.RainserieId) && rainSeries.TryGetValue(hystemRainAssignment.RainserieId, out serie))
          {
            hystemRainAssignment.RainStart = serie.RainStart;
            hystemRainAssignment.RainEnd = serie.RainEnd;
          }

          this.EditableItems.Add(hystemRainAssignment);
        }

        foreach (IHe7Raingauge rainGauge in actualRainGauges)
        {
          // Gauges with an empty ID or an existing assignment get no new row.
          if (string.IsNullOrEmpty(rainGauge.ID) || assignedRainGaugeIds.Contains(rainGauge.ID))
          {
            continue;
          }

          var newHystemRainAssignment = CreateNewItem();
          newHystemRainAssignment.HystemId = hystem.ID;
          newHystemRainAssignment.RaingaugeId = rainGauge.ID;
          EditableItems.Add(newHystemRainAssignment);
        }
      }
    }

    protected override bool IsItemBelongToParent(IHe7HystemRainAssignment item)
    {
      return item.HystemId == EditableParentId;
    }

    protected override IEnumerable<IHe7HystemRainAssignment> SelectItemsCorrespondingToParentId(string parentId)
    {
      // An empty parentId never matches, because rows with an empty HystemId are excluded.
      return SelectFromAllItems(i => i.HystemId == parentId && !string.IsNullOrEmpty(i.HystemId));
    }

    protected override void RenameParentId(IHe7HystemRainAssignment item, string newId)
    {
      item.HystemId = newId;
    }

    protected override string SecondaryIdInternalFieldName
    {
      get { return "HystemParamID"; }
    }
  }
}
