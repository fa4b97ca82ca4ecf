/*
 * Base exception for project management, passing a message and an optional inner exception through
 * to Exception.
 */
using System;

namespace FOG.Project.ProjectManagement {
  public class FogProjectManagementException : Exception {
    public FogProjectManagementException(string message) : base(message) {}
    public FogProjectManagementException(string message, Exception innerException) : base(message, innerException) {}
  }
}
