/*
 * Builds an area index that holds only runoff areas not overlapped by any catchment. Before the
 * base index initialises, the caller's filter is replaced with an OID list of the independent
 * areas. Fresh-water sources are tested against the storm catchment indicator, and all other
 * sources against the sanitary one. Both indicators must be set before Initialize.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  internal class He7CatchmentIndependentSiteAreaSubsetIndex : HeRunoffAreaSubsetIndex
  {
    private IHe7RunoffSourceAssignmentDataset m_runoffDataset;

    public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator { get; set; }

    public IHe7AreaIntersectingCatchmentIndicator SanitaryCatchmentIntersectionIndicator { get; set; }

    /// <summary>
    /// Setting the dataset also sets the base AreaElement, so the element queried always matches
    /// the dataset's element. A null dataset clears it.
    /// </summary>
    public IHe7RunoffSourceAssignmentDataset RunoffDataset
    {
      get => this.m_runoffDataset;
      set
      {
        this.m_runoffDataset = value;
        this.AreaElement = value != null ? value.Element : null;
      }
    }

    public override void Initialize(IQueryFilter filter, IEnvelope additionalQueryExtent = null)
    {
      if (this.CatchmentIntersectionIndicator == null)
        throw new InvalidOperationException("CatchmentIntersectionIndicator is null");
      if (this.SanitaryCatchmentIntersectionIndicator == null)
        throw new InvalidOperationException("SanitaryCatchmentIntersectionIndicator is null");
      // The filter is swapped before base.Initialize, so the base index only ever sees the
      // catchment-independent subset.
      filter = this.ConvertFilterToExcludeCatchmentDependentAreas(filter);
      base.Initialize(filter, additionalQueryExtent);
    }

    private IQueryFilter ConvertFilterToExcludeCatchmentDependentAreas(IQueryFilter originalFilter)
    {
      HashSet<int> independentAreaOids = new HashSet<int>();
      using (FOGCursor feCursor = this.UseSelection ? 
        FOGCursor.MakeSearchCursor(this.AreaElement.ESRIFeatureLayer, originalFilter, true, CursorOptions.Selected) : 
        FOGCursor.MakeSearchCursor(this.AreaElement.ESRIFeatureClass, originalFilter, true))
      {
        foreach (IFeature feature in feCursor.Features)
        {
          bool isFreshWater = true;
          // Only "PointSource" elements carry a sewage type. Every other element is treated as
          // fresh water and checked against the storm catchment indicator.
          if (this.AreaElement.InternalName == "PointSource")
            isFreshWater = this.AreaElement.GetNullableRowValue<He7PointSourceSewageType>(feature, "SewageType").GetValueOrDefault() == He7PointSourceSewageType.FreshWater;
          if (isFreshWater)
          {
            if (!this.CatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(this.RunoffDataset, feature))
              independentAreaOids.Add(feature.OID);
          }
          else if (!this.SanitaryCatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(this.RunoffDataset, feature))
            independentAreaOids.Add(feature.OID);
        }
      }
      // An OID list cannot be empty, so -1 is used as a placeholder. It keeps the query valid
      // while matching no real feature.
      if (!independentAreaOids.Any<int>())
        independentAreaOids.Add(-1);
      // Only the original SubFields are kept, and its where clause is replaced by the OID list.
      return GdbUtils.CreateQueryFilter(originalFilter.SubFields, FogQueryConstructor.OidInList(this.AreaElement, independentAreaOids));
    }
  }
}
