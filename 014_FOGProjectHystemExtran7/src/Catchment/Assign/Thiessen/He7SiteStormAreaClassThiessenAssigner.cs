/*
 * Storm-area specialisation of the site-area Thiessen assigner. Each hook builds an
 * He7SiteAreaDescription, narrows the connection points to sewer-type-compatible ones within the
 * area's geometry, and runs a dedicated Thiessen assigner over a cursor of those points. Every run
 * collects new areas in NewSiteAreas, which Initialize resets and CompleteResults copies into
 * Results.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  internal class He7SiteStormAreaClassThiessenAssigner : He7SiteAreaClassThiessenAssigner
  {
    public He7SiteStormAreaClassThiessenAssigner(IFogStructure structure) : base(structure) => this.AreaDescriptionFactory = new He7SiteAreaDescriptionFactory();

    private IFogRunoffAreaDescriptionFactory<He7SiteAreaDescription> AreaDescriptionFactory { get; set; }

    private List<He7SiteAreaDescription> NewSiteAreas { get; set; }

    protected override void Initialize(IHe7RunoffSourceAssignmentDataset runoffDataset)
    {
      base.Initialize(runoffDataset);
      this.NewSiteAreas = new List<He7SiteAreaDescription>();
    }

    protected override void AssignAreaByOrdinaryThiessen(IFeature areaFeature)
    {
            string areaId = (string)GdbUtils.GetRowValue(areaFeature, m_areaIdField.ESRIIndex);
            // The same geometry is used as the description's boundary, as the compatible-point
            // filter, and as ConnectionPointsBoundary. The cast below requires it to be a polygon.
            IGeometry connectionPointsBoundary = ConnectionPoints.GetGeometryForConnectionPoints(areaFeature);
            He7SiteAreaDescription areaDescription = AreaDescriptionFactory.CreateExistingArea(areaFeature, areaId, connectionPointsBoundary, m_areaElement);
            areaDescription.Selected = m_selectedAreaOids.Contains(areaFeature.OID);
            // The filter is prepared from this geometry immediately before Search opens the
            // connection-point cursor.
            ConnectionPoints.PrepareSewerTypeCompatibleFilter(connectionPointsBoundary);
      using (FOGCursor cpCursor = this.ConnectionPoints.Search())
      {
        He7ThiessenPolygonsAssignerForSiteAreas assigner = new He7ThiessenPolygonsAssignerForSiteAreas(Structure)
        {
          AreaFeatureClass = m_areaElement.ESRIFeatureClass, 
          ConnectionPointElement = this.ConnectionPoints.ConnectionPointElement, 
          AreaDescriptionCollection = this.NewSiteAreas, 
          ConnectionPointsBoundary = (IPolygon) connectionPointsBoundary, 
          ProgressDialog = this.ProgressDialog, 
          AuxiliaryProgressBar = this.AuxiliaryProgressBar
        };
        // Lets the UI process pending messages before the long-running assignment starts.
        Application.DoEvents();
        // A null ID is shown as an empty suffix in the auxiliary message.
        string descriptionId = areaDescription.ID ?? string.Empty;
        this.AuxiliaryProgressBar.Message = Resources.DATA_PREPARING + " (" + descriptionId + ")";
        try
        {
          using (new WaitCursorHelper().Start(true))
            assigner.AutomaticAssignByThiessenPolygons(areaDescription, cpCursor);
        }
        finally
        {
          this.AuxiliaryProgressBar.Hide();
          this.AuxiliaryProgressBar.Message = string.Empty;
        }
      }
    }

    protected override void AssignUnionAreaIgnoringBoundaries(IPolygon unionPart)
    {
      // A union part has no existing feature, so it starts as a new area with an empty ID. The
      // area index, unassignable IDs and child-ID counters from the base class are passed on to
      // the assigner.
      He7SiteAreaDescription areaDescription = AreaDescriptionFactory.CreateNewArea(string.Empty, unionPart, m_areaElement);
      ConnectionPoints.PrepareSewerTypeCompatibleFilter(unionPart);
      using (FOGCursor cpCursor = this.ConnectionPoints.Search())
      {
        BoundsIgnoreThiessenPolygonsSiteAreaAssigner assigner = new BoundsIgnoreThiessenPolygonsSiteAreaAssigner(Structure)
        {
          ConnectionPointElement = ConnectionPoints.ConnectionPointElement, 
          AreaElement = this.m_areaElement, 
          AreaDescriptionCollection = this.NewSiteAreas, 
          AreaIndex = this.m_areaIndex, 
          UnassignableAreas = this.m_unassignableAreas, 
          MaxChildIdUsedByArea = this.m_maxChildIdUsedByCatchment, 
          ProgressDialog = this.ProgressDialog, 
          AuxiliaryProgressBar = this.AuxiliaryProgressBar
        };
        Application.DoEvents();
        this.AuxiliaryProgressBar.Message = Resources.DATA_PREPARING;
        try
        {
          using (new WaitCursorHelper().Start(true))
          {
            assigner.AutomaticAssignByThiessenPolygons(areaDescription, cpCursor);
          }
        }
        finally
        {
          this.AuxiliaryProgressBar.Hide();
          this.AuxiliaryProgressBar.Message = string.Empty;
        }
      }
    }

    /// <summary>
    /// All new areas gathered across the run are added to Results at once.
    /// </summary>
    protected override void CompleteResults() => this.Results.NewlyCreatedSources.AddRange(this.NewSiteAreas);
  }
}
