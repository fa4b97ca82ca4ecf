/*
 * Keeps the nearest connection point seen so far for each sewer type and hands the candidates out
 * sorted by distance. Both TryAddDistance overloads ignore NaN distances and replace an entry only
 * when the new distance is strictly smaller. The feature overload also reads the id and type from
 * the feature, skips features without an id, and stores a simplified anchor geometry.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  internal class He7SimplifiedConnectionPointDistancesByType
  {
    /// <summary>
    /// Keyed by sewer type, so at most one candidate is held per type.
    /// </summary>
    private readonly Dictionary<HeSewerType, IHe7SimplifiedConnectionPointDistance> m_connectionPointDistances = new Dictionary<HeSewerType, IHe7SimplifiedConnectionPointDistance>();

    public void TryAddDistance(string connectionPointId, HeSewerType sewerType, double distance)
    {
      if (double.IsNaN(distance))
        return;
      IHe7SimplifiedConnectionPointDistance pointDistance;
      if (this.m_connectionPointDistances.TryGetValue(sewerType, out pointDistance))
      {
        // Ties keep the earlier point. For example, with 12.0 stored, a new 12.0 is ignored while
        // a new 8.0 replaces it.
        if (distance >= pointDistance.Distance)
          return;
      }
      else
        pointDistance = new He7SimplifiedConnectionPointDistance(connectionPointId)
        {
          SewerType = sewerType
        };
      pointDistance.Distance = distance;
      this.m_connectionPointDistances[sewerType] = pointDistance;
      // The stored object is the same instance as pointDistance, so this sets the id on both new
      // and reused entries.
      this.m_connectionPointDistances[sewerType].Id = connectionPointId;
    }

    public void TryAddDistance(
      IFogElement inletElement,
      IFeatureBuffer connectionPointFeature,
      double distance)
    {
      if (double.IsNaN(distance))
        return;
      string connectionPointId = inletElement.GetRowValue<string>(connectionPointFeature, "ConnectionPointID");
      if (string.IsNullOrEmpty(connectionPointId))
        return;
      // A missing Type value is treated as Combined.
      HeSewerType sewerType = inletElement.GetNullableRowValue<HeSewerType>(connectionPointFeature, "Type").GetValueOrDefault(HeSewerType.Combined);
      // The cast requires the structure's catchment engine to be an He7CatchmentEngine. The
      // geometry is simplified before the distance comparison, even when the candidate is then
      // discarded.
      IGeometry geometry = ((He7CatchmentEngine) inletElement.Structure.Catchment).SingleConnectionPointGeometryBuilder.SimplifyConnectionPointGeometry(connectionPointFeature.Shape);
      IHe7SimplifiedConnectionPointDistance pointDistance;
      if (this.m_connectionPointDistances.TryGetValue(sewerType, out pointDistance))
      {
        if (distance >= pointDistance.Distance)
          return;
      }
      else
        pointDistance = new He7SimplifiedConnectionPointDistance(connectionPointId)
        {
          SewerType = sewerType,
          AnchorOnConnectionPoint = geometry
        };
      pointDistance.Distance = distance;
      pointDistance.Id = connectionPointId;
      pointDistance.AnchorOnConnectionPoint = geometry;
      this.m_connectionPointDistances[sewerType] = pointDistance;
    }

    /// <summary>
    /// Returns a new list in ascending order of distance; changing it does not affect the stored
    /// entries.
    /// </summary>
    public IList<IHe7SimplifiedConnectionPointDistance> GetSorted() => this.m_connectionPointDistances.Values.OrderBy<IHe7SimplifiedConnectionPointDistance, double>(pointDistance => pointDistance.Distance).ToList<IHe7SimplifiedConnectionPointDistance>();

    public bool IsEmpty => this.m_connectionPointDistances.Count == 0;
  }
}
