/*
 * Thin wrapper that forwards level preparation and per-manhole level queries to a
 * NetworkManholeLevelsCalculator. ManholeLevelCalculator must be assigned before Precision is set
 * or any method is called, because those members use it directly. Only the Precision getter
 * handles null, returning -1.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project
{
  public class NetworkLevelsCalculator
  {
    #region Public properties

    public NetworkManholeLevelsCalculator ManholeLevelCalculator { get; set; }

    /// <summary>
    /// See actual implementation <see cref="NetworkManholeLevelsCalculator.Precision"/>
    /// </summary>
    public int Precision
    {
      get
      {
        if (ManholeLevelCalculator == null)
          return -1;

        return ManholeLevelCalculator.Precision;
      }
      set { ManholeLevelCalculator.Precision = value; }
    }
    #endregion

    #region Public methods

    public virtual void Prepare(IList<IManholeToCreate> manholes)
    {
      ManholeLevelCalculator.Prepare(manholes);
    }

    public double GetManholeBindingLevel(int manholeIndex)
    {
      return ManholeLevelCalculator.GetManholeBindingLevel(manholeIndex);
    }

    public double GetPipeBottomLevelAtManhole(int manholeIndex)
    {
      return ManholeLevelCalculator.GetPipeBottomLevelAtManhole(manholeIndex);
    }
    #endregion
  }
}
