/*
 * Subtype of FogProjectManagementException with message and inner-exception constructors, so a
 * handler for the base type also catches it.
 */
using System;

namespace FOG.Project.ProjectManagement {
  public class FogProjectLoadingException : FogProjectManagementException {
    public FogProjectLoadingException(string message) : base(message) { }

    public FogProjectLoadingException(string message, Exception innerException)
      : base(message, innerException) { }
  }
}
