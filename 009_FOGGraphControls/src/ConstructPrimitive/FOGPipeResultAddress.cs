/*
 * Addresses a result by a pipe feature name. Its formatted form is that name, and the
 * parameterless constructor starts it empty.
 */
using FOG.Interfaces;
using System;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGPipeResultAddress : FogResultAddress, IFOGPipeResultAddress
  {
    public FOGPipeResultAddress()
    {
      FeatureName = String.Empty;
    }

    public FOGPipeResultAddress(string featureName)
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
