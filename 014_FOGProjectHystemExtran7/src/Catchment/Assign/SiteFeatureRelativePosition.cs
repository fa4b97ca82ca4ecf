namespace FOG.Project.HystemExtran7.Catchment.Assign
{
  /// <summary>
  /// provides a list of all possible relative positions of 
  /// site features (runoff receiver)
  /// </summary>
  public enum SiteFeatureRelativePosition
  {
    /// <summary>
    /// Names read as source position to target position, for example from the site centroid to the
    /// nearest point of the other feature.
    /// </summary>
    CentroidToCentroid,
    CentroidToNearest,
    BoundaryToCentroid,
    BoundaryToNearest,
    RepresentationPointToCentroid,
    RepresentationPointToNearest
  }
}
