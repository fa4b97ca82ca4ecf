/*
 * Keeps the rain raster items of one structure. Each row becomes a He7RainRaster and the element
 * is named "RainRaster". The table layout reuses the rain series format, created once per dataset.
 * Both saving hooks do nothing.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster
{
  #region Dataset

  internal class He7RainRasterDataset : He7IndependentSpecificObjectDataset<IHe7RainRaster>
  {
    public He7RainRasterDataset(IFogStructure structure) : base(structure)
    {
      // The format is built once here, so every caller of DatasetFormat gets the same layout
      // object.
      DatasetFormat = new FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries.He7RainSerieFormat();
    }

    public IFogTimeSeriesTableLayout DatasetFormat { get; private set; }

    protected override IHe7RainRaster CreateNewItem(IFogRow newItemFogRow)
    {
      return new He7RainRaster(newItemFogRow);
    }

    #region Database saving

    protected override void OnSaving()
    {
    }

    protected override void OnSaved()
    {
    }

    #endregion

    protected override string ElementName
    {
      get { return "RainRaster"; }
    }
  }

  #endregion
}
