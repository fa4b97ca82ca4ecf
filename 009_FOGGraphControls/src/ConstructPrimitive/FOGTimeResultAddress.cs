/*
 * Addresses a result by a time in whole seconds, which starts at 0.
 */
using FOG.Interfaces;
using System;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGTimeResultAddress : FogResultAddress, IFOGTimeResultAddress
  {
    public FOGTimeResultAddress()
    {
      Time = 0;
    }

    public int Time { get; set; }

    /// <summary>
    /// 90 seconds gives "00:01:30", and 90000 seconds gives "1.01:00:00".
    /// </summary>
    public string ToDataFormat()
    {
      return TimeSpan.FromSeconds(Time).ToString();
    }

    /// <summary>
    /// Gives the plain second count, so 90 becomes "90 sec.".
    /// </summary>
    public override string ToFormatString()
    {
      return string.Format("{0} sec.", Time);
    }
  }
}
