/*
 * Computes one cell per pipe holding the mean depth of its two ends below the top of the manholes
 * at each end. If any of the four levels involved is missing, the cell gets TABLE_NO_VALUE.
 */
using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  public class ProfilePipeAveDepthRowInfo : ProfilePipeRowInfo {
    public ProfilePipeAveDepthRowInfo(string name, string caption, string units) : base(name, caption, units, System.Array.Empty<string>()) { }

    public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset) {
      var resultRow = base.ConstructTableRowWithoutContent(dataset);

      var pipes = dataset.Pipes;
      var manholes = dataset.Manholes;
      for (int i = 0; i < pipes.Count; i++) {
        var pipe = pipes[i];
        var firstManhole = manholes[i];
        var secondManhole = manholes[i + 1];
        var cell = resultRow.CreateCell();
        if (!pipe.FromLevel.HasValue || !pipe.ToLevel.HasValue || !firstManhole.TopLevel.HasValue || !secondManhole.TopLevel.HasValue) {
          cell.Add(TABLE_NO_VALUE);
        }
        else {
          // Sum of both end depths halved: tops 100 and 98 with pipe levels 97 and 95.5 give ((100
          // − 97) + (98 − 95.5)) / 2 = 2.75.
          double averageDepth = (firstManhole.TopLevel.Value + secondManhole.TopLevel.Value - pipe.FromLevel.Value - pipe.ToLevel.Value) / 2;
          cell.Add(averageDepth);
        }

        resultRow.Add(cell);
      }

      return resultRow;
    }
  }
}
