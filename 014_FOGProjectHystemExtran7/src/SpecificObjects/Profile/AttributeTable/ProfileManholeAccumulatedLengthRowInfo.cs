using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  /// <summary>
  /// Stationing row with one cell per manhole holding its FixUpX position; takes no field values.
  /// </summary>
  public class ProfileManholeAccumulatedLengthRowInfo : ProfileManholeRowInfo {
    public ProfileManholeAccumulatedLengthRowInfo(string name, string caption, string units) : base(name, caption, units, System.Array.Empty<string>()) { }
    
    /// <summary>
    /// Constructs a line for the specified profile: from the specified profile, 
    /// from the specified field and with all the necessary settings.
    /// </summary>
    public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset) {
      IProfileTableRow resultRow = base.ConstructTableRowWithoutContent(dataset);
      // accumulating values to the target row
      foreach (IManholeObject manhole in dataset.Manholes) {
        ITableRowItem cell = resultRow.CreateCell();
        cell.Add(manhole.FixUpX);
        resultRow.Add(cell);
      }
      return resultRow;
    }
  }
}
