/*
 * Holds a series of doubles keyed by integer, kept in ascending key order.
 */
using FOG.Interfaces;

using System.Collections.Generic;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGTimeSetResultContent : FOGBaseResultContent, IFOGTimeSetResultContent
  {
    #region IFOGTimeSetResultContent Members

    public SortedDictionary<int, double> Items
    {
      // Returns the stored dictionary itself, so callers fill it in place.
      get { return m_items; }
    }

    protected SortedDictionary<int, double> m_items = new SortedDictionary<int, double>();

    #endregion
  }
}
