using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  /// <summary>
  /// The info about the row that shows 2 values concatenated via carriage-return symbol in 
  /// the same cell of the attribute table.
  /// </summary>
  public class ProfileManholeTwoValuesVerticalRowInfo : BaseProfileTableRowInfo {
    /// <summary>
    /// The constructor.
    /// </summary>
    public ProfileManholeTwoValuesVerticalRowInfo(string name, string caption) : base(name, caption, null) {
      Target = RowLinkTarget.Cell;
      DataRepresentation = RowDataRepresentationMode.VerticalPair;
    }

    /// <summary>
    /// The first part, which values will be shown in a line.
    /// </summary>
    public IProfileObjectPropertyRowInfo FirstRowPart { get; set; }

    /// <summary>
    /// The second part, which values will be shown in a line.
    /// </summary>
    public IProfileObjectPropertyRowInfo SecondRowPart { get; set; }

    /// <see cref="IProfileTableRowInfo"/>
    public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset) {
      // Both parts must yield rows with equal cell counts; the second row is indexed by the
      // first's count.
      IProfileTableRow resultRow = FirstRowPart.ConstructTableRow(dataset);
      IProfileTableRow secondPartRow = SecondRowPart.ConstructTableRow(dataset);
      
      IProfileTableRow emptyRow = this.ConstructTableRowWithoutContent(dataset);
      // The newline in the caption is what the table legend splits to draw the two captions
      // vertically.
      emptyRow.Caption = resultRow.Caption + System.Environment.NewLine + secondPartRow.Caption;
      for (int i = 0; i < resultRow.Count; i ++) {
        var newCell = emptyRow.CreateCell();

        var currentCell = resultRow[i];
        var additionalLine = secondPartRow[i];

        foreach (object value in currentCell.Values) {
          newCell.Add(value);
        }

        foreach (object value in additionalLine.Values) {
          newCell.Add(value);
        }

        emptyRow.Add(newCell);
      }

      return emptyRow;
    }
  }
}
