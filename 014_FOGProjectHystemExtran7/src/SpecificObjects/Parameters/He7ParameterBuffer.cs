/*
 * Abstract base for parameter buffers that adds nothing to FogParameterBuffer; both constructors
 * only forward their arguments.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
  internal abstract class He7ParameterBuffer : FogParameterBuffer
  {
    protected He7ParameterBuffer(IFogRow row)
      : base(row)
    {
    }

    protected He7ParameterBuffer(IRowBuffer esriRow, IFogElement element)
      : base(esriRow, element)
    {
    }
  }
}
