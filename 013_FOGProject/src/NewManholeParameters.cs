/*
 * Parameters for one new manhole; a NaN Level means no level has been set, and Type defaults to 0.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project
{
  public class NewManholeParameters : INewManholeParameters
  {
    public NewManholeParameters()
    {
      Level = double.NaN;
      Type = 0;
    }

    public double Level { get; set; }

    public short Type { get; set; }

    public IFogRow ManholePrototype { get; set; }
  }
}
