namespace FOG.Project.HystemExtran7.Catchment.Assign
{
  /// <summary>
  /// provides a list of relative positions of one feature compared 
  /// to the other
  /// </summary>
  public enum CatchmentFeatureRelativePosition
  {
    /// <summary>
    /// Kept member for member in step with SiteFeatureRelativePosition; reordering either changes
    /// the underlying integer values.
    /// </summary>
    CentroidToCentroid,
    CentroidToNearest,
    BoundaryToCentroid,
    BoundaryToNearest,
    RepresentationPointToCentroid,
    RepresentationPointToNearest
  }
}
