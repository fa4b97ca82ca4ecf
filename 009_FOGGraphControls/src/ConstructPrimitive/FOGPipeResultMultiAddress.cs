/*
 * Extends a pipe address with a position along the pipe, so one pipe can carry several results at
 * different distances.
 */
using FOG.Interfaces;


namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGPipeResultMultiAddress : FOGPipeResultAddress, IFOGPipeResultMultiAddress
  {
    public FOGPipeResultMultiAddress()
    {
      CoordinateAlongPipe = 0;
    }

    public FOGPipeResultMultiAddress(string featureName, double coordinate)
      : base(featureName)
    {
      CoordinateAlongPipe = coordinate;
    }

    public double CoordinateAlongPipe { get; set; }

    public override string ToFormatString()
    {
      // Formats with the current culture, so feature "P1" at 12.5 gives "P1(12.5)" in an English
      // culture and "P1(12,5)" where a comma is the decimal separator.
      return FeatureName + "(" + CoordinateAlongPipe.ToString(System.Globalization.CultureInfo.CurrentCulture) + ")";
    }
  }
}
