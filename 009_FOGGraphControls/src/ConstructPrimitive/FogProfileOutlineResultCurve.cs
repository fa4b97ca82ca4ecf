using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  /// <summary>
  /// Curve along the outline of the pipes of the profile: their tops, or their bottoms.
  /// </summary>
  class FogProfileOutlineResultCurve : FogProfileResultCurveElement, IProfileOutlineCurve
  {
    public FogProfileOutlineResultCurve(string name, string caption, string unit)
      : base(name, caption, unit)
    {
    }

    public bool TopCurve { get; set; }
  }
}
