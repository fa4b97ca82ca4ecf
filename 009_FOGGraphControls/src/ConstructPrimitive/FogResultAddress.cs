/*
 * Base result address whose formatted form is empty unless overridden.
 */
using FOG.Interfaces;

using System;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FogResultAddress : IFOGBaseResultAddress
  {
    public virtual string ToFormatString()
    {
      return String.Empty;
    }
  }
}
