/*
 * Adds up the area of the runoff sources connected to one inlet and writes that inlet into each of
 * them. For every storm layer backed by a feature class, it keeps the connection rows whose
 * dataset name matches the layer's element. It then opens an update cursor over those features by
 * ID. Each feature with a shape that the catchment model's runoff-source dataset allows for
 * calculation adds its geometry to the summary. Every matched feature gets the inlet reference.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.Objects.RowDataset;
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
  class He7IndependentAreaRunoffSourceCalculator : He7SurfaceAreaCalculator
  {
    public IndexQueryPoolForElements IndexQueryPool { get; set; }

    public He7CalculatedRunoffSummary Calculate (HeConnectionTableRowCollection connections, HeSewerType connectionPointType)
    {
      He7CalculatedRunoffSummary calculatedRunoffSummary = new He7CalculatedRunoffSummary ();
      // The ID of the first row stands for the whole collection, so an empty collection throws
      // here.
      string inletId = connections [0].ConnectionPointID;
      IHe7PartialAreaAssignment partialAssignment = new He7PartialRunoffAreaAssignment (string.Empty) { InletId = inletId , ConnectionPointType = connectionPointType };

      IFogRunoffDataset runoffDataset = Structure.RunoffDataset;
      for (int i = 0; i < runoffDataset.StormLayerCount; i++)
      {
        IFogSiteLayer areaLayer = runoffDataset.GetStormLayer (i);
        if (areaLayer == null)
          continue;

        IFogElement areaElement = areaLayer.Element;
        if (areaElement == null || !areaElement.IsFeatureClass)
          continue;

        IHe7RunoffSourceAssignmentDataset assignableDataset = (IHe7RunoffSourceAssignmentDataset) ((IHe7CatchmentModel) Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset (areaElement);

        // Only rows recorded for this layer's dataset are used; layers with none are skipped
        // before any query is built.
        HeConnectionTableRowCollection connectionsByName = connections.FindItemsByDatasetName (areaElement.DBName);
        if (connectionsByName.Count == 0)
          continue;

        string catchmentIDList = FOGCursor.CreateCommaSeparatedList (connectionsByName, conTableRow => conTableRow.CatchmentID, true);

        if (catchmentIDList.Length == 0)
          continue;

        IFogField idField = areaElement.Fields.IDField;
        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter (string.Empty, FogQueryConstructor.IdFieldInList (idField.ESRIName, connectionsByName.Select (conTableRow => conTableRow.CatchmentID)));

        IFeatureClass areaClass = areaElement.ESRIFeatureClass;
        using (FOGCursor client = FOGCursor.MakeUpdateCursor (areaClass, queryFilter))
        {
          foreach (IFeature feature in client.Features)
          {
            // Features with no shape, or not allowed for calculation, add no area.
            bool isAssignedArea = !GeometryUtils.IsNullOrEmpty (feature.Shape) && assignableDataset.IsCalculationAllowed (feature);
            if (isAssignedArea)
            {
              IGeometry geometry = feature.ShapeCopy;
              He7AreaType areaType = GetAreaTypeByElement (areaLayer.Element);
              AggregateAreaInformation (geometry, areaType, calculatedRunoffSummary);
            }
            // These features still receive the inlet reference below.
            assignableDataset.SetConnectionPointReferenceToRunoffSource ((IFeatureBuffer) feature, partialAssignment);
            // Writes the changed buffer back through the cursor before it moves to the next
            // feature.
            client.UpdateCurrent ();
          }
        }

        // The filter is released once per layer, after its cursor has been disposed.
        CommonUtils.ReleaseComObject (queryFilter);
      }

      return calculatedRunoffSummary;
    }
  }
}
