/*
 * Holds a pair of doubles as result content, a from value and a to value. The single-argument
 * constructor stores the same number in both, so 5.0 becomes the range 5.0 to 5.0.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGDouble2ResultContent : FOGBaseResultContent, IFOGDouble2ResultContent
  {
    protected double m_fromValue;
    public double FromValue
    {
      get { return m_fromValue; }
      set { m_fromValue = value; }
    }

    protected double m_toValue;
    public double ToValue
    {
      get { return m_toValue; }
      set { m_toValue = value; }
    }

    public FOGDouble2ResultContent()
    {
      // empty constructor
    }

    public FOGDouble2ResultContent(double value)
    {
      m_fromValue = value;
      m_toValue = value;
    }

    public FOGDouble2ResultContent(double fromValue, double toValue)
    {
      m_fromValue = fromValue;
      m_toValue = toValue;
    }
  }
}
