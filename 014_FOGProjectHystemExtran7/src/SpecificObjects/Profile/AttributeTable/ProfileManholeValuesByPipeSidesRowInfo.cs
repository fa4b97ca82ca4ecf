/*
 * Builds a profile table row with one cell per pipe. Each cell holds one manhole field read from
 * the pipe's two end manholes: first the manhole at the pipe's own index, then the next one.
 * Values come from the dataset's provider, and only the first returned value of each manhole is
 * shown.
 */
using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  public class ProfileManholeValuesByPipeSidesRowInfo : BaseProfileTableRowInfo {
    public ProfileManholeValuesByPipeSidesRowInfo(string name, string caption, string units, string manholeField)
      : base(name, caption, units) {
      Target = RowLinkTarget.Interval;
      ManholeField = manholeField;
    }

    public string ManholeField { get; private set; }

    public override IProfileTableRow ConstructTableRow(ILongitudinalProfileDataset dataset) {
      IProfileTableRow resultRow = ConstructTableRowWithoutContent(dataset);

      IPipeArray pipes = dataset.Pipes;
      IManholeArray manholes = dataset.Manholes;

      // Manhole i and i + 1 bound pipe i, so the dataset must hold at least one more manhole than
      // pipes. Three pipes need four manholes, and the last pipe reads manholes 2 and 3.
      for (int i = 0; i < pipes.Count; i++) {
        IManholeObject manhole = manholes[i];
        IManholeObject nextManhole = manholes[i + 1];

        ITableRowItem cell = resultRow.CreateCell();
        object[] firstManholeValues = GetValues(manhole, dataset.ValuesProvider);
        object[] secondManholeValues = GetValues(nextManhole, dataset.ValuesProvider);
        // An empty provider result becomes TABLE_NO_VALUE, so every cell always holds exactly two
        // entries, keeping the upstream and downstream positions aligned.
        cell.Add(firstManholeValues.Length > 0 ? firstManholeValues[0] : TABLE_NO_VALUE);
        cell.Add(secondManholeValues.Length > 0 ? secondManholeValues[0] : TABLE_NO_VALUE);

        resultRow.Add(cell);
      }

      return resultRow;
    }


    /// <summary>
    /// Gets the values from the specified owner object for the provided field in the current profile
    /// </summary>
    /// <param name="ownerObject">The item with fields</param>
    /// <param name="valuesProvider"> The provider class for values</param>
    /// <returns>fields' values</returns>
    protected virtual object[] GetValues(IConstructObject ownerObject, ILongitudinalProfileValuesProvider valuesProvider) {
      // The row's Name and the "Manhole" tag go with the single configured field; overriding this
      // changes both values of every cell.
      return valuesProvider.GetValues(ownerObject, Name, "Manhole", new[] {
        ManholeField
      });
    }
  }
}
