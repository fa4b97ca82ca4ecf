/*
 * Collects pipe profile results keyed by feature name and by distance along the pipe. Each
 * AddResultValue builds a pipe multi-address and a string or double content, records the distance
 * in a per-feature list, and passes both to the base class. Lookups use those recorded distances
 * to find matching items in the base class's Items. Clear empties both the distance lists and the
 * base items so they stay in step.
 */
using System.Collections.Generic;

namespace FOG.GraphControls.ConstructPrimitive
{
  using FOG.Interfaces;

  class FogProfilePipeResultMultivalueCurveElement : FogProfileResultCurveElement, IFOGPipeMultivalueCurveResultElement, IFOGPipeFillingCurveResultElement
  {
    /// <summary>
    /// Distances in the order they were added for each feature name. A distance added twice appears
    /// twice.
    /// </summary>
    IDictionary<string, IList<double>> m_distances = new Dictionary<string, IList<double>>();

    public FogProfilePipeResultMultivalueCurveElement(string name)
      : base(name)
    {

    }

    public FogProfilePipeResultMultivalueCurveElement(string name, string caption)
      : base(name, caption)
    {

    }

    public FogProfilePipeResultMultivalueCurveElement(string name, string caption, string unit)
      : base(name, caption, unit)
    {

    }

    public FogProfilePipeResultMultivalueCurveElement(string name, string caption, string unit, int zOrder)
      : base(name, caption, unit, zOrder)
    {

    }

    #region IFOGPipeMultivalueCurveResultElement Members

    /// <summary>
    /// Pairs each recorded distance of a feature with its result, in recording order. An unknown
    /// feature gives an empty list. A repeated distance yields the same first matching item for
    /// each occurrence.
    /// </summary>
    public IList<KeyValuePair<double, IFOGBaseResultValue>> this[string featureName]
    {
      get
      {
        IList<KeyValuePair<double, IFOGBaseResultValue>> distToResult = new List<KeyValuePair<double, IFOGBaseResultValue>>();

        foreach (var distance in GetDistances(featureName))
        {
          IFOGBaseResultValue result = GetResultValue(featureName, distance);

          distToResult.Add(new KeyValuePair<double, IFOGBaseResultValue>(distance, result));
        }

        return distToResult;
      }
    }

    /// <summary>
    /// Scans Items in order and returns the first whose multi-address has this feature name and
    /// exactly this distance. Matching uses exact double equality, so 1.0 and 0.1 * 10 do not
    /// match. Returns null if no item matches.
    /// </summary>
    public IFOGBaseResultValue GetResultValue(string featureName, double distance)
    {
      IFOGBaseResultValue resultValue = null;

      for (int i = 0; i < Items.Count; i++)
        if (Items[i].Address is IFOGPipeResultMultiAddress
          && ((IFOGPipeResultMultiAddress)Items[i].Address).FeatureName == featureName
          && ((IFOGPipeResultMultiAddress)Items[i].Address).CoordinateAlongPipe == distance)
        {
          resultValue = Items[i];
          break;
        }

      return resultValue;
    }

    /// <summary>
    /// Counts recorded distances, including duplicates, and returns 0 for an unknown feature.
    /// </summary>
    public int GetCountForFeature(string featureName)
    {
      if (m_distances.ContainsKey(featureName))
        return m_distances[featureName].Count;

      return 0;
    }

    /// <summary>
    /// Returns the stored list for a known feature, so the caller sees and shares later additions.
    /// An unknown feature gets a new empty list that is not stored.
    /// </summary>
    public IList<double> GetDistances(string featureName)
    {
      if (m_distances.ContainsKey(featureName))
        return m_distances[featureName];

      return new List<double>();
    }

    #endregion

    #region IFOGCurveResultElement Members

    public IFOGBaseResultValue AddResultValue(string featureName, string valueResult, double distance)
    {
      IFOGBaseResultAddress address = new FOGPipeResultMultiAddress(featureName, distance);
      IFOGBaseResultContent content = new FOGStringResultContent(valueResult);

      // The distance is recorded before the base call, so GetDistances lists it even if that call
      // does not add the item.
      RecordDistance(featureName, distance);

      return AddBaseResultValue(address, content);
    }

    public IFOGBaseResultValue AddResultValue(string featureName, double valueResult, double distance)
    {
      IFOGBaseResultAddress address = new FOGPipeResultMultiAddress(featureName, distance);
      IFOGBaseResultContent content = new FOGDoubleResultContent(valueResult);

      RecordDistance(featureName, distance);

      return AddBaseResultValue(address, content);
    }

    /// <summary>
    /// Clears the distance index first, then returns whatever the base Clear reports.
    /// </summary>
    public override bool Clear()
    {
      m_distances.Clear();

      return base.Clear();
    }

    #endregion

    public bool FillPipe { get; set; }


    private void RecordDistance(string featureName, double distance)
    {
      if (!m_distances.ContainsKey(featureName))
        m_distances.Add(featureName, new List<double>());

      m_distances[featureName].Add(distance);
    }
  }
}
