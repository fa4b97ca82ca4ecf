/*
 * Registers rain rasters as a parameter set with one dataset. The constructor sets its element
 * name, display name and category. CreateEssentialComponents attaches a He7RainRasterDataset for
 * the structure. DatasetFormat and the explicit Dataset member expose that dataset to
 * IHe7RainRasterParameterSet callers.
 */
using System.ComponentModel;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster
{
  #region RainRaster ParameterSet

  internal sealed class He7RainRasterParameterSet : FogSingleDatasetParameterSet<IHe7RainRaster>, IHe7RainRasterParameterSet
  {
    public He7RainRasterParameterSet()
    {
      ElementName = "RainRaster";
      DisplayName = Resources.PARAMETERS_RAIN_RASTER;
      Category = Resources.PARAMETERS_CATEGORY_AREAS;
    }

    protected override void CreateEssentialComponents()
    {
      // The base components are created first, since the new dataset is built from Structure.
      base.CreateEssentialComponents();
      Dataset = new He7RainRasterDataset(Structure);
    }

    public override IFogParameterControl CreateControl()
    {
      return new He7RainRasterControl();
    }

    public IFogTimeSeriesTableLayout DatasetFormat
    {
      // This reads the format from the dataset made in CreateEssentialComponents, so that call
      // must have run first.
      get { return ((He7RainRasterDataset)Dataset).DatasetFormat; }
    }

    IFogUniqueIdRowProviderDataset<IHe7RainRaster> IHe7RainRasterParameterSet.Dataset => base.Dataset;
  }

  #endregion
}
