/*
 * Reads and writes catchment connection-line rows for this model's connection table. Each table
 * row read becomes a HeConnectionVisualizationRow built from its runoff source and connection
 * point. Writing goes through the nested HeRowsWritingTask, which accepts only that row type and
 * fills the name, layer and shape fields of each feature buffer.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Project.Catchment.Connection;

namespace FOG.Project.HystemExtran7.Catchment
{
  public class He7ConnectionVisualizationsDataset : FogConnectionLineRowsDataset, IHe7AssignmentVisualizationDataset
  {
    public He7ConnectionVisualizationsDataset(Interfaces.IFogStructure structure)

      : base(structure)
    {
    }

    /// <summary>
    /// Both trailing boolean arguments are always passed as false for rows read back from the
    /// table.
    /// </summary>
    protected override Interfaces.IFogConnectionLineRow ToConnectionRowObject(IRow connectionTableRow)
    {
      var runoffSource = ReadRunoffSource(connectionTableRow);
      var connectionPoint = ReadConnectionPoint(connectionTableRow);

      return new HeConnectionVisualizationRow(connectionTableRow.OID,
        connectionPoint,
        runoffSource,
        false,
        false);
    }

    /// <summary>
    /// Writing must use the nested task so that its type check and field mapping replace the base
    /// behaviour.
    /// </summary>
    protected override RowsWritingTask InstantiateRowWriting(
      Interfaces.IFogConnectionTableRowCollection rows,
      string query)
    {
      return new HeRowsWritingTask(this) { Query = query, Rows = rows };
    }
    public override Interfaces.IFogConnectionTableRowCollection CreateNewRowCollection()
    {
      return new HeConnectionTableRowCollection();
    }

    private class HeRowsWritingTask : RowsWritingTask
    {
      public HeRowsWritingTask(He7ConnectionVisualizationsDataset parent)
        : base(parent)
      {
      }

      /// <summary>
      /// A row the base check accepts is still rejected unless it is a
      /// HeConnectionVisualizationRow.
      /// </summary>
      protected override bool IsConnectionRowValid(Interfaces.IFogConnectionTableRow connectionRow)
      {
        return base.IsConnectionRowValid(connectionRow)
          && connectionRow is HeConnectionVisualizationRow;
      }

      /// <summary>
      /// The destination layer is always the DB name of the "Pipe" structure element, whatever the
      /// row holds.
      /// </summary>
      protected override void ToConnectionRowBuffer(
        Interfaces.IFogConnectionLineRow connectionRowObject,
        IRowBuffer connectionTableRowBuffer)
      {
        var spatRef = ConnectionElement.ESRISpatialReference;

        ConnectionElement
          .SetRowValue(connectionTableRowBuffer, "NameObjectTo", connectionRowObject.ConnectionPointID);
        ConnectionElement
          .SetRowValue(connectionTableRowBuffer, "NameObjectFrom", connectionRowObject.SourceItemID);
        ConnectionElement
          .SetRowValue(connectionTableRowBuffer, "LayerFrom", connectionRowObject.SourceDatasetName);
        ConnectionElement
          .SetRowValue(connectionTableRowBuffer, "LayerTo", Structure["Pipe"].DBName);

        var valueBuffer = (IFeatureBuffer)connectionTableRowBuffer;
        // The shape is chosen in order: the row's own geometry, then a line built from point and
        // area, then an engine default. If only one of point or area exists and the buffer already
        // has a shape, that shape is kept.
        if (!Common.GeometryUtils.IsNullOrEmpty(connectionRowObject.Geometry))
        {
          valueBuffer.Shape = Common.GeometryUtils.Project<IGeometry>(connectionRowObject.Geometry, spatRef);
        }
        else if (!Common.GeometryUtils.IsNullOrEmpty(connectionRowObject.ConnectionPointGeometry)
          && !Common.GeometryUtils.IsNullOrEmpty(connectionRowObject.AreaGeometry))
        {
          // The cast throws InvalidCastException if Structure.Catchment is not a
          // He7CatchmentEngine.
          valueBuffer.Shape = ((He7CatchmentEngine)Structure.Catchment).CreateConnectionGeometry(
            Common.GeometryUtils.Project<IGeometry>(connectionRowObject.ConnectionPointGeometry, spatRef),
            Common.GeometryUtils.Project<IGeometry>(connectionRowObject.AreaGeometry, spatRef));
        }
        else if (valueBuffer.Shape == null)
        {
          valueBuffer.Shape = ((He7CatchmentEngine)Structure.Catchment)
            .CreateConnectionGeometry(null, null);
        }

      }
    }
  }
}
