/*
 * Adds default runoff values to new area rows after the core initialisation. For site areas only,
 * the creator loads the default runoff parameters dataset. It writes the parameter set ID that
 * matches the area's element into the row. It then sets fixed storage and concentration values.
 * Other area types keep what the base class wrote.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;

namespace FOG.Project.HystemExtran7.Catchment
{
  internal sealed class He7AreaCreator : HeCoreAreaCreator
  {
    protected override void InitializeNewAreaRowBuffer (IFeatureBuffer featureBuffer, IFogRunoffSourceAreaType areaType, IGeometry geometry, string areaId, IFogAreaConstructionParameters parameters)
    {
      base.InitializeNewAreaRowBuffer (featureBuffer, areaType, geometry, areaId, parameters);

      SetRunoffParameterSetToDefault (featureBuffer, areaType);
      SetDefaultRunoffParameters (featureBuffer, areaType);
    }

    private void SetRunoffParameterSetToDefault (IFeatureBuffer featureBuffer, IFogRunoffSourceAreaType areaType)
    {
      if (featureBuffer == null)
        throw new ArgumentNullException ("featureBuffer");

      if (areaType == null)
        throw new ArgumentNullException ("areaType");

      if (!areaType.IsSite)
        return;

      // A new defaults dataset is created and loaded for every row initialised.
      var dataset = new He7DefaultRunoffParametersDataset (Structure);
      dataset.LoadData ();

      string runoffParameterSetId = GetDefaultRunoffParameters (dataset, areaType.Element);

      areaType.Element.SetRowValue (featureBuffer, He7StructureConstants.SiteAreas.PARAMETER_SET_ID, runoffParameterSetId);
    }

    /// <summary>
    /// Unlike SetRunoffParameterSetToDefault, this method checks neither argument for null before
    /// it reads areaType.
    /// </summary>
    public static void SetDefaultRunoffParameters (IFeatureBuffer featureBuffer, IFogRunoffSourceAreaType areaType)
    {
      if (!areaType.IsSite)
        return;

      // Sets three storages, a storage coefficient of 0.001 and a runoff concentration of 1.
      areaType.Element.SetRowValue (featureBuffer, He7StructureConstants.SiteAreas.STORAGES_COUNT, 3);
      areaType.Element.SetRowValue (featureBuffer, He7StructureConstants.SiteAreas.STORAGE_COEFFICIENT, 0.001);
      areaType.Element.SetRowValue (featureBuffer, He7StructureConstants.SiteAreas.RUNOFF_CONCENTRATION, (short) 1);
    }

    public static string GetDefaultRunoffParameters (IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> defaultParametersDataset, IFogElement areaElement)
    {
      // If there is no defaults row, the method returns null, so a null parameter set ID is
      // written.
      if (defaultParametersDataset.Items.Count == 0)
        return null;

      // Only the first defaults row is read; any further rows are ignored.
      IHe7DefaultRunoffParameters parameters = defaultParametersDataset.Items [0];

      if (areaElement.InternalName == He7StructureConstants.Buildings.ELEMENT_NAME)
        return parameters.BuildingParameterSetId;

      if (areaElement.InternalName == He7StructureConstants.Roads.ELEMENT_NAME)
        return parameters.RoadParameterSetId;

      if (areaElement.InternalName == He7StructureConstants.Greens.ELEMENT_NAME)
        return parameters.GreenParameterSetId;

      if (areaElement.InternalName == He7StructureConstants.Waters.ELEMENT_NAME)
        return parameters.WaterParameterSetId;

      // Elements other than buildings, roads, greens and waters get null.
      return null;
    }
  }
}
