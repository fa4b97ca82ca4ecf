/*
 * Holds the settings for automatic catchment assignment. The constructor defaults to the
 * closest-area method, keeps existing connections, and makes Thiessen assignment respect every
 * original boundary.
 */
using FOG.Interfaces;
using FOG.Project.Catchment;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  public class He7AutomaticAssigningOptions : AutomaticAssigningOptions, IHe7AutomaticAssigningOptions
  {
    public He7AutomaticAssigningOptions()
    {
      Method = CatchmentAssigningMethod.ClosestArea;
      RemoveExistingConnections = false;
      OriginalBoundaryRespecting = ThiessenBoundaryRespecting.RespectAll;
    }

    public CatchmentAssigningMethod Method { get; set; }

    public AssignmentSourceType AssignmentSourceType { get; set; }

    public ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

    public bool SelectedData { get; set; }

    public IFeatureLayer RepresentationPointsLayer { get; set; }

    public FeatureRelativePosition RelativePosition { get; set; }

    /// <summary>
    /// Existing connections are broken only when removal is requested and either the scope is not
    /// limited to selected connection points or the catchment data itself is selected.
    /// </summary>
    public override bool BreakEachRunoffSourceConnectionsOfScope => RemoveExistingConnections && (!SelectedConnectionPoints || SelectedData);

    public IList<IFogSiteLayer> SiteLayers { get; set; }
  }
}
