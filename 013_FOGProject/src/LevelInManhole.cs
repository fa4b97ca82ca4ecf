/*
 * Holds an optional manhole level. Both null and NaN count as undefined, and the two check methods
 * return the same result.
 */
using FOG.Interfaces;

namespace FOG.Project
{

  public sealed class LevelInManhole : ILevelInManhole
  {
    public LevelInManhole()
    {
      Level = null;
    }

    public double? Level
    {
      get;
      set;
    }

    public bool IsLevelDefined()
    {
      return IsLevelDefinedIgnoreStatus();
    }

    public bool IsLevelDefinedIgnoreStatus()
    {
      return Level != null &&
        !double.IsNaN((double)Level);
    }
  }
}
