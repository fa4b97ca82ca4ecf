/*
 * Addresses a result by a manhole feature name. Its formatted form is just that name, which is
 * empty when the parameterless constructor is used.
 */
using FOG.Interfaces;
using System;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGManholeResultAddress : FogResultAddress, IFOGManholeResultAddress
  {
    public FOGManholeResultAddress()
    {
      FeatureName = String.Empty;
    }

    public FOGManholeResultAddress(string featureName)
    {
      FeatureName = featureName;
    }

    public string FeatureName { get; set; }

    public override string ToFormatString()
    {
      return FeatureName;
    }
  }
}
