/*
 * Parameters for one new pipe. Type -1 and NaN levels, slopes and length mark values not yet set,
 * and the diameter defaults to zero.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project
{
  public class NewPipeParameters : INewPipeParameters
  {

    public NewPipeParameters()
    {
      Type = -1;
      FromLevel = double.NaN;
      ToLevel = double.NaN;
      Diameter = 0;
      Slope = double.NaN;
      PreciseSlope = double.NaN;
      Length = double.NaN;
    }

    public double Diameter { get; set; }

    public double FromLevel { get; set; }

    public double ToLevel { get; set; }

    public double Length { get; set; }

    public short Type { get; set; }

    public double Slope { get; set; }

    public double PreciseSlope { get; set; }

    public bool Design { get; set; }
  }
}
