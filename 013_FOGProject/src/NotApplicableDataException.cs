/*
 * Serializable exception type with only a default and a message constructor.
 */
using System;

namespace FOG.Project
{
  [Serializable()]
  public class NotApplicableDataException : System.Exception
  {
    public NotApplicableDataException() : base() { }
    public NotApplicableDataException(string message) : base(message) { }
  }
}
