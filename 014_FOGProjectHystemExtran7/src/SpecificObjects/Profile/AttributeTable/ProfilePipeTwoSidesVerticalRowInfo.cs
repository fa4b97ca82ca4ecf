/*
 * Builds a profile table row that shows one value at each end of every pipe, with one cell per
 * manhole along the profile. Each cell holds the previous pipe's end value and the current pipe's
 * start value, and the start value is blanked when the two are equal. Reversed pipes swap ends
 * when NeedToReverse is set.
 */
using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable
{
  public class ProfilePipeTwoSidesVerticalRowInfo : ProfilePipeRowInfo
  {
    public ProfilePipeTwoSidesVerticalRowInfo(string name, string caption, string units, string fromSideValueField, string toSideValueField)
      : base(name, caption, units, new[] { fromSideValueField, toSideValueField })
    {
      Separator = " ";
      DataRepresentation = RowDataRepresentationMode.ShowElementNameInSeparateRow;
      IsReversible = true;
    }

    public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset)
    {
      IProfileTableRow tableRow = ConstructTableRowWithoutContent(dataset);
      tableRow.RowLinkTarget = RowLinkTarget.Managholes;

      IPipeArray pipes = dataset.Pipes;
      IManholeArray manholes = dataset.Manholes;

      object previousValue2 = TABLE_EMPTY_VALUE;
      for (int i = 0; i < manholes.Count; i++)
      {
        // Manholes can outnumber pipes at the end of the profile. With 3 manholes and pipes (10,
        // 9) and (9, 8), the cells are [empty, 10], [9, empty] and [8], and the last cell has no
        // pipe.
        IPipeObject pipe = i < pipes.Count ? pipes[i] : null;
        ITableRowItem tableRowItem = tableRow.CreateCell();
        object[] values = pipe != null ? (object[])GetValues(pipe, dataset.ValuesProvider) : new object[] { TABLE_EMPTY_VALUE, TABLE_EMPTY_VALUE };
        // Any other number of values is treated as none, so both ends show empty.
        if (values.Length != 2) { values = new object[] { TABLE_EMPTY_VALUE, TABLE_EMPTY_VALUE }; }

        // previousValue2 is always at "from" side, because on "to" side there always comes manholes's node and end of pipe, to compare them
        // pipe's "to" side is manhole's "from" side.
        tableRowItem.Add(previousValue2);
        if (pipe != null)
        {
          if (pipe.IsReverseOrientation && NeedToReverse)
          {
            tableRowItem.Add(!Equals(previousValue2, values[1]) ? values[1] : TABLE_EMPTY_VALUE);
            previousValue2 = values[0];
          }
          else
          {
            tableRowItem.Add(!Equals(previousValue2, values[0]) ? values[0] : TABLE_EMPTY_VALUE);
            previousValue2 = values[1];
          }
        }

        tableRow.Add(tableRowItem);
      }

      return tableRow;
    }
  }
}
