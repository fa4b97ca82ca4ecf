using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  /// <summary>
  /// Result curve with one value per manhole, found by the manhole's feature name.
  /// </summary>
  class FogProfileManholeResultCurveElement : FogProfileResultCurveElement, IFOGManholeCurveResultElement
  {
    public FogProfileManholeResultCurveElement(string name, string caption, string unit, int zOrder)
      : base(name, caption, unit, zOrder)
    {
    }

    public IFOGBaseResultValue this[string featureName] => GetResultValue(featureName);

    /// <summary>
    /// The first value stored for the manhole, or null.
    /// </summary>
    public IFOGBaseResultValue GetResultValue(string featureName)
    {
      for (int i = 0; i < Items.Count; i++)
        if (Items[i].Address is IFOGManholeResultAddress && ((IFOGManholeResultAddress)Items[i].Address).FeatureName == featureName)
          return Items[i];

      return null;
    }

    public IFOGBaseResultValue AddResultValue(string featureName, double valueResult)
    {
      return AddBaseResultValue(new FOGManholeResultAddress(featureName), new FOGDoubleResultContent(valueResult));
    }
  }
}
