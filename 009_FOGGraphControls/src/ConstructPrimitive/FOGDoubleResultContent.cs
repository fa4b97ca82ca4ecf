/*
 * Holds one double as result content. The parameterless constructor leaves Value at the default 0.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGDoubleResultContent : FOGBaseResultContent, IFOGDoubleResultContent
  {
    protected double m_value;

    public double Value
    {
      get { return m_value; }
      set { m_value = value; }
    }

    public FOGDoubleResultContent()
    {
      // empty constructor
    }

    public FOGDoubleResultContent(double value)
    {
      m_value = value;
    }
  }
}
