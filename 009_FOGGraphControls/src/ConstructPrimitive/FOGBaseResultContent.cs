/*
 * Empty base for result content types; the value-holding content classes derive from it.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGBaseResultContent : IFOGBaseResultContent
  {
    public FOGBaseResultContent()
    {
    }
  }
}
