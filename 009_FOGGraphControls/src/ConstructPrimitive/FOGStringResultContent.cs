/*
 * Holds one string as result content. The field initializer starts it empty, but a value passed to
 * the constructor is stored as given, null included.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
  class FOGStringResultContent : FOGBaseResultContent, IFOGStringResultContent
  {
    public string Value
    {
      get { return m_value; }
      set { m_value = value; }
    }

    protected string m_value = string.Empty;

    public FOGStringResultContent()
    {
      // empty constructor
    }

    public FOGStringResultContent(string value)
    {
      m_value = value;
    }
  }
}
