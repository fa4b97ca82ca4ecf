/*
 * Holds optional top and bottom levels of a manhole. A bottom level counts as defined only when it
 * is neither null nor NaN, and both bottom-level checks return the same result.
 */
using FOG.Interfaces;

namespace FOG.Project
{
  public class ManholeLevels : IManholeLevels
  {
    public ManholeLevels()
    {
      TopLevel = null;
      BottomLevel = null;
    }

    public double? TopLevel
    {
      get;
      set;
    }

    public double? BottomLevel
    {
      get;
      set;
    }

    public bool IsBottomLevelDefined()
    {
      return IsBottomLevelDefinedIgnoreStatus();
    }

    public bool IsBottomLevelDefinedIgnoreStatus()
    {
      return BottomLevel != null &&        
        !double.IsNaN((double)BottomLevel);
    }
  }

}
