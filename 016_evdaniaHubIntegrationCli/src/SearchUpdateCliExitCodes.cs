using System;

namespace evdania.Hub.Integration.Cli
{
  /// <summary>
  /// Bit flags decoded from the external search tool's exit code; several flags can be set
  /// together.
  /// </summary>
  [Flags]
  enum SearchUpdateCliExitCodes
  {
    Success = 0,
    UpdateSearchFailed = 0x1,
    UnknownError = 0x2,
    ServiceUpdateAvailable = 0x4,
    FunctionalUpdateAvailable = 0x8,
  }
}
