using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  /// <summary>
  /// Result curve with one value (or a value at each end) per pipe, found by the pipe's feature name.
  /// </summary>
  class FogProfilePipeResultCurveElement : FogProfileResultCurveElement, IFOGPipeCurveResultElement
  {
    public FogProfilePipeResultCurveElement(string name, string caption, string unit, int zOrder)
      : base(name, caption, unit, zOrder)
    {
    }

    public IFOGBaseResultValue this[string featureName] => GetResultValue(featureName);

    /// <summary>
    /// The first value stored for the pipe, or null.
    /// </summary>
    public IFOGBaseResultValue GetResultValue(string featureName)
    {
      for (int i = 0; i < Items.Count; i++)
        if (Items[i].Address is IFOGPipeResultAddress && ((IFOGPipeResultAddress)Items[i].Address).FeatureName == featureName)
          return Items[i];

      return null;
    }

    public IFOGBaseResultValue AddResultValue(string featureName, string valueResult)
    {
      return AddBaseResultValue(new FOGPipeResultAddress(featureName), new FOGStringResultContent(valueResult));
    }

    public IFOGBaseResultValue AddResultValue(string featureName, double valueResult)
    {
      return AddBaseResultValue(new FOGPipeResultAddress(featureName), new FOGDoubleResultContent(valueResult));
    }

    /// <summary>
    /// A value at the upper and one at the lower end of the pipe.
    /// </summary>
    public IFOGBaseResultValue AddResultValue(string featureName, double value1Result, double value2Result)
    {
      return AddBaseResultValue(new FOGPipeResultAddress(featureName), new FOGDouble2ResultContent(value1Result, value2Result));
    }
  }
}
