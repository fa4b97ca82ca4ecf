/*
 * Abstract base for these parameter objects over FogParameter; the row-based constructor also
 * assigns Row after the base call.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
  public abstract class He7Parameter : FogParameter
  {
    protected He7Parameter(IFogRow row)
      : base(row)
    {
      Row = row;
    }

    protected He7Parameter(IRowBuffer esriRow, IFogElement element)
      : base(esriRow, element)
    {
    }
  }
}
