/*
 * Outcome codes of InstallHub: one for success and one for each failure point.
 */
namespace evdania.Hub.Integration.Cli
{
  public enum InstallResult
  {
    Success = 0,
    ProcessNotStarted = 1,
    SoftwareDirNotFound = 2,
    HubMsiNotFound = 3,
    InstallerExitCodeWrong = 4,
    UnknownException = 5,
  }
}
