/*
 * Finds an installed hub tool through a machine-wide registry key, can install it from an MSI, and
 * runs its search command to learn whether updates exist. IsInstalled and StartCli both use the
 * same registry lookup. StartCli reads the install directory from that key, launches the
 * executable, waits for it to finish and decodes its exit code into a result. Every failure step
 * is logged through one shared static logger and ends in the all-false result. SetLogger should be
 * called first, because until then every log call is skipped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace evdania.Hub.Integration.Cli
{
  public static class UpdateSearch
  {
    /// <summary>
    /// Stays null until SetLogger is called; every use goes through ?. so calls work without a
    /// logger.
    /// </summary>
    static ILogger _logger;

    public static void SetLogger(ILogger logger)
    {
      _logger = logger;
    }

    public static bool IsInstalled()
    {
      HubKeyPath(out var hubKey);
      return hubKey != null;
    }

    public static InstallResult InstallHub(string softwareInstallDirectory)
    {
      try
      {
        if (Directory.Exists(softwareInstallDirectory))
        {
          var msiPath = Path.Combine(softwareInstallDirectory, "evdania.Hub.msi");
          if (File.Exists(msiPath))
          {
            // Shell execute with the runas verb asks Windows for elevation. /qb- runs the MSI with
            // a basic UI, and the quotes around the path keep paths with spaces intact.
            var installProcess = Process.Start(new ProcessStartInfo("msiexec.exe", "/i \"" + msiPath + "\" /qb-")
            {
              UseShellExecute = true,
              Verb = "runas",
            });
            if (installProcess != null)
            {
              // Blocks until the installer ends; any nonzero exit code maps to
              // InstallerExitCodeWrong.
              installProcess.WaitForExit();
              return installProcess.ExitCode == 0 ? InstallResult.Success : InstallResult.InstallerExitCodeWrong;
            }

            return InstallResult.ProcessNotStarted;
          }

          return InstallResult.HubMsiNotFound;
        }

        return InstallResult.SoftwareDirNotFound;
      }
      catch (Exception ex)
      {
        _logger?.LogError(ex, "Error installing Hub");
        return InstallResult.UnknownException;
      }
    }

    public static IHubSearchResult StartCli(string appName, Version version, bool force = false)
    {
      try
      {
        var keyPath = HubKeyPath(out var hubKey);

        if (hubKey != null)
        {
          var cliDirectory = hubKey.GetValue("Directory") as string;
          if (!string.IsNullOrEmpty(cliDirectory) && Directory.Exists(cliDirectory))
          {
            var cliPath = Path.Combine(cliDirectory, "evdania.Hub.UI.exe");

            if (File.Exists(cliPath))
            {
              // The app name is quoted for Windows argument parsing and the version uses its
              // ToString form, such as 1.2.3. -f is added only when force is true.
              var cliProcess = Process.Start(new ProcessStartInfo(cliPath, $"search {QuoteArgument(appName)} -v {version} {(force ? "-f" : "")}"));

              if (cliProcess != null)
              {
                cliProcess.WaitForExit();
                var exitCode = (SearchUpdateCliExitCodes)cliProcess.ExitCode;
                // Either failure bit outranks the update bits. Exit code 3 or 5 gives a failed
                // result, while 12 (0x4|0x8) gives a successful search with both kinds of update.
                if (exitCode.HasFlag(SearchUpdateCliExitCodes.UpdateSearchFailed) ||
                    exitCode.HasFlag(SearchUpdateCliExitCodes.UnknownError))
                {
                  return HubSearchResult.ExceptionResult;
                }
                else
                {
                  return new HubSearchResult(
                    true,
                    exitCode.HasFlag(SearchUpdateCliExitCodes.ServiceUpdateAvailable),
                    exitCode.HasFlag(SearchUpdateCliExitCodes.FunctionalUpdateAvailable));
                }
              }
              else
              {
                _logger?.Warning("Could not start process {ProcessName}", cliPath);
              }
            }
            else
            {
              _logger?.Warning("Could not locate file at {Path}", cliPath);
            }
          }
          else
          {
            _logger?.Warning("Directory is null or empty or doesn't exist: {Path}", cliDirectory);
          }
        }
        else
        {
          _logger?.Warning("Could not find Hub-CLI registry key at {KeyPath}", keyPath);
        }

        return HubSearchResult.ExceptionResult;
      }
      catch (Exception ex)
      {
        _logger?.Error(ex, "Update search failed");

        return HubSearchResult.ExceptionResult;
      }
    }

    /// <summary>
    /// Wraps a value in quotes using Windows command-line backslash rules; null or empty values are
    /// returned unchanged and unquoted.
    /// </summary>
    static string QuoteArgument(string value)
    {
      if (string.IsNullOrEmpty(value))
        return value;

      // Backslashes before a quote are doubled and the quote itself escaped, so a\"b becomes
      // a\\\"b.
      var escaped = Regex.Replace(value, @"(\\*)""", "$1$1\\\"");
      // Trailing backslashes are doubled so they cannot escape the closing quote: ab\ becomes
      // "ab\\".
      escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
      return "\"" + escaped + "\"";
    }

    static string HubKeyPath(out RegistryKey hubKey)
    {
      // Reads the 64-bit registry view, so a 32-bit process still sees the 64-bit key.
      var baseKey = RegistryKey.OpenBaseKey(
        RegistryHive.LocalMachine,
        RegistryView.Registry64);
      var keyPath = $"SOFTWARE\\evdania GmbH\\evdania-Hub\\1.1";
      // hubKey is null when the key is absent; the path is returned so callers can log it.
      hubKey = baseKey.OpenSubKey(keyPath);
      return keyPath;
    }
  }
}
