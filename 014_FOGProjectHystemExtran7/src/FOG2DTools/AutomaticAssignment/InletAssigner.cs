/*
 * Fills each inlet's ManholeConnection with the ManholeID of its geometrically nearest eligible
 * manhole. Candidate manholes are filtered by attribute and put into an ArcObjects feature index.
 * A first pass over the inlets records the nearest manhole OID for each inlet OID. A second pass,
 * using an update cursor with the same filter and selection option, writes the IDs. Afterwards the
 * connection lines for the whole inlet group are rebuilt and the connection layer is refreshed.
 * Editing must already be started by the caller.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
  public class InletAssigner
  {
    private readonly IFeatureClass m_manholeFeatureClass;
    private readonly IFeatureClass m_inletFeatureClass;
    private readonly IFogStructure m_structure;
    private readonly IFogElement m_inletGroup;
    private readonly IFogElement m_manholeGroup;
    private readonly int m_manholeNameFieldIndex;
    private readonly ApplicationContext m_appContext;

    /// <summary>
    /// The structure must contain groups named "Manhole" and "Inlets"; the index of the ManholeID
    /// column is looked up once here and used later to read IDs from raw manhole features.
    /// </summary>
    public InletAssigner(IFogStructure structure)
    {
      if (structure == null)
      {
          throw new ArgumentNullException("structure");
      }

      m_structure = structure;

      const string manholeGroupName = "Manhole";
      const string inletGroupName = "Inlets";
      m_manholeGroup = this.m_structure[manholeGroupName];
      m_inletGroup = this.m_structure[inletGroupName];

      m_manholeFeatureClass = this.m_manholeGroup.ESRIFeatureClass;
      m_inletFeatureClass = this.m_inletGroup.ESRIFeatureClass;

      string manholeNidName = m_manholeGroup.Fields["ManholeID"].ESRIName;
      m_manholeNameFieldIndex = m_manholeGroup.ESRIFeatureClass.Fields.FindField(manholeNidName);
      m_appContext = new ApplicationContext(m_structure.Application);
    }

    public void AssignInletsToClosestManhole(bool applyOnSelection, bool overwriteExisting, IFogProgressBar progressBar)
    {
      // Without a progress bar a dummy is used; its length is the selected count or the total
      // count, depending on applyOnSelection.
      var defaultProgressBar = progressBar ?? new DummyProgressBar();
      int featureCount = (applyOnSelection? m_inletGroup.SelectedFeatureCount : m_inletGroup.FeatureCount);
      defaultProgressBar.Initialize(Resources.PROGRESS_ASSIGNING_MANHOLES_TO_INLETS, featureCount);

      // Eligible manholes have Coupling2D set, a NetworkType of SourceNetwork or
      // TransportNetEntryNode, and are not outlets, storage or soakaways.
      string hystemManholeQuery = FogQueryConstructor.FieldIsTrue(m_manholeGroup, "Coupling2D");
      string networkTypeQuery = FogQueryConstructor.Or(FogQueryConstructor.FieldEquals(m_manholeGroup, "NetworkType", (int) ENetworkType.SourceNetwork), FogQueryConstructor.FieldEquals(m_manholeGroup, "NetworkType", (int)ENetworkType.TransportNetEntryNode));
      string exceptTailwaterNodes = FogQueryConstructor.FieldIsFalse(m_manholeGroup, "Outlet");
      string exceptStorage = FogQueryConstructor.FieldIsFalse(m_manholeGroup, "Storage");
      string exceptSoakaway = FogQueryConstructor.FieldIsFalse(m_manholeGroup, "Soakaway");
      string andMerged = FogQueryConstructor.And(new string[] {hystemManholeQuery, networkTypeQuery, exceptTailwaterNodes, exceptStorage, exceptSoakaway});

      IQueryFilter manholeFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(m_manholeGroup, true, false, "ManholeID"), andMerged);

      IQueryFilter filter = null;
      // When overwriting, the filter stays null, so every inlet (or every selected inlet) is
      // processed; otherwise only inlets whose ManholeConnection is null or empty are processed.
      if (overwriteExisting == false)
      {
        filter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(m_inletGroup, true, false, "ManholeConnection"), FogQueryConstructor.FieldIsNullOrEmpty(m_inletGroup, "ManholeConnection"));
      }

      // determine geometric nearness of candidates and inlets
      IIndexQuery2 indexQuery;
      var manholeCursor = m_manholeFeatureClass.Search(manholeFilter, false);
      try
      {
        var featureIndex = new FeatureIndexClass {FeatureClass = m_manholeFeatureClass};
        // The index is built from the filtered cursor, so ineligible manholes can never be
        // returned as the nearest feature.
        featureIndex.FeatureCursor = manholeCursor;

        GdbUtils.UpdateFeatureClassExtent(m_manholeFeatureClass);
        GdbUtils.UpdateFeatureClassExtent(m_inletFeatureClass);

        var manholeExtent = ((IGeoDataset) m_manholeFeatureClass).Extent;
        var inletExtent = ((IGeoDataset) m_inletFeatureClass).Extent;
        // The index covers the union of both extents, so inlets that lie outside the manhole
        // extent can still be queried.
        manholeExtent.Union(inletExtent);

        var pCancelTracker = new CancelTracker();
        indexQuery = featureIndex;
        featureIndex.Index(pCancelTracker, manholeExtent);
      }
      finally
      {
        // The manhole cursor is released once the index has been built.
        CommonUtils.ReleaseComObject(manholeCursor);
      }

      var nearestNodesUid = new Dictionary<int, int>(); // required because AssignInletsToClosestManhole need to update the same cursor we use for Nearest

      using (FOGCursor inletCursor = (applyOnSelection ? FOGCursor.MakeSearchCursor(m_inletGroup.ESRIFeatureLayer, filter, false, CursorOptions.Selected) 
                                                       : FOGCursor.MakeSearchCursor(m_inletGroup.ESRIFeatureClass, filter, false)))
      {
        foreach (IFeature inletFeature in inletCursor.Features)
        {
          defaultProgressBar.Step();
          int nearestFeatureOid;
          double nearestFeatureDistance;
          indexQuery.NearestFeature(inletFeature.Shape, out nearestFeatureOid, out nearestFeatureDistance);
          // Add would throw on a repeated OID; OIDs in one feature class are unique, so each inlet
          // is recorded once.
          nearestNodesUid.Add(inletFeature.OID, nearestFeatureOid);
        }
      }

      // modify selection or full set
      using (FOGCursor inletCursor = (applyOnSelection ? FOGCursor.MakeUpdateCursor(m_inletGroup.ESRIFeatureLayer, filter, CursorOptions.Selected) 
                                                       : FOGCursor.MakeUpdateCursor(m_inletGroup.ESRIFeatureClass, filter)))
      {
        foreach (IFeature inletFeature in inletCursor.Features)
        {
          // This lookup relies on the update cursor returning the same inlets as the first pass,
          // which holds because both use the same filter and selection option.
          int nearestFeatureOid = nearestNodesUid[inletFeature.OID];
          // A negative OID is treated as no match, and the inlet is left unchanged.
          if (nearestFeatureOid >= 0)
          {
            string nodeId = (string) m_manholeFeatureClass.GetFeature(nearestFeatureOid).Value[m_manholeNameFieldIndex];
            m_inletGroup.SetRowValue(inletFeature, "ManholeConnection", nodeId);
            inletCursor.UpdateCurrent();
          }
        }
      }

      // Connection lines are rebuilt for the entire inlet group, not only for the inlets changed
      // above.
      var connectionManager = new He7ConnectionLineBuilder(m_structure);
      connectionManager.BuildForEntireSourceElement(m_inletGroup);
      connectionManager.RefreshConnectionLayer(m_appContext);
    }
  }
}
