namespace FOG.Interfaces
{
  /// <summary>
  /// Implements a single 2D table for FOG object types.
  /// </summary>
  public interface IFogSpecialObjectTableLayout : IFogSpecialObjectVisualizationFormat, IFogColumnCollection
  {
        /// <summary>
        /// Gets the value of field at specified row and column.
        /// </summary>
        /// <param name="specialObject">The special generic object of 2D tabular type.</param>
        /// <param name="index">The row index.</param>
        /// <param name="column">The column index.</param>
        object GetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column);
        /// <summary>
        /// Writes a value into the given row and column of the table.
        /// </summary>
        void SetValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value);
        /// <summary>
        /// Tells whether the value differs from what is stored, so an unchanged value can be
        /// skipped.
        /// </summary>
        bool IsNewValue(IFogTableBasedSpecialObject specialObject, int index, IFogSpecialObjectTableColumn column, object value);
        /// <summary>
        /// When true, setting one cell can change other cells in the same row.
        /// </summary>
        bool ContainsInterconnectedValues { get; }
        /// <summary>
        /// Parses a whole row from text into the point; returns false when the text cannot be
        /// parsed.
        /// </summary>
        bool TryUpdateRowWithParsedValues(IFogTableBasedSpecialObject specialObject, IFogSpecialTablePoint point, string rowAsString);
    }
}
