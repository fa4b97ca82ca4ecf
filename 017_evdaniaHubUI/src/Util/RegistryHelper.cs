/*
 * Reads and writes machine-wide registry data in the 64-bit view of HKEY_LOCAL_MACHINE. It checks
 * whether an MSI upgrade code is registered, manages the Run entry that starts the application at
 * logon, and reads the version and install directory stored under the vendor key. Upgrade codes
 * are matched after turning the GUID into the packed, character-swapped form used under the
 * Installer UpgradeCodes key. GetAutoStart catches every failure, logs it and returns false, while
 * SetAutoStart lets registry exceptions reach the caller. The product lookups log a missing key or
 * value and return false or null.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using Microsoft.Win32;
using Serilog;

namespace evdania.Hub.UI.Util;

internal static class RegistryHelper
{
    private const string UpgradeCodeRegistryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes";

    /// <summary>
    /// These are the lengths of the groups of the 32 dashless hex digits (8+4+4 and eight pairs),
    /// and each group is reversed on its own.
    /// </summary>
    private static readonly int[] GuidRegistryFormatPattern = [8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2];

    public static bool FindUpgradeCode(Guid upgradeCode)
    {
        // Example: 12345678-9abc-def0-1234-56789abcdef0 becomes 87654321cba90fed21436587a9cbed0f.
        string upgradeCodeSearchString = ConvertToRegistryFormat(upgradeCode);
        RegistryKey? key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
            .OpenSubKey(UpgradeCodeRegistryKey);
        // A missing UpgradeCodes key means no product is registered, so false is returned without
        // an exception.
        if (key == null)
        {
            return false;
        }

        // Guid.ToString gives lowercase hex, so the comparison ignores case. IndexOf also accepts
        // a subkey name that only contains the search string.
        return key.GetSubKeyNames().Any(x => x.IndexOf(upgradeCodeSearchString, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    public static bool GetAutoStart()
    {
        try
        {
            string? assemblyPath = Assembly.GetEntryAssembly()?.Location;
            if (assemblyPath == null)
            {
                Log.Logger.Warning("Could not determine assembly location");
                return false;
            }

            // Whatever extension the entry assembly path has is replaced, so Hub.dll becomes
            // Hub.exe, the path expected in the Run value.
            assemblyPath = Path.ChangeExtension(assemblyPath, ".exe");

            RegistryKey? key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                .OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");

            // The pattern fails when the Run key is missing, when the value is missing and when it
            // is not a string, so all three cases reach the warning below.
            if (key?.GetValue("evdania-hub") is string value)
            {
                // Equals is ordinal and case-sensitive, so a stored path differing only in letter
                // case counts as the wrong location.
                if (value.Equals(assemblyPath))
                {
                    Log.Logger.Debug("Auto start is enabled");
                    return true;
                }

                Log.Logger.Debug("Auto start is disabled, wrong location");
                return false;
            }

            Log.Logger.Warning("Location in registry is not a string. Could not check auto start");
            return false;
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Could not get auto start info from registry");

            return false;
        }
    }

    public static void SetAutoStart(bool value)
    {
        string? assemblyPath = Assembly.GetEntryAssembly()?.Location;
        if (assemblyPath == null)
        {
            Log.Logger.Warning("Could not determine assembly location");
            return;
        }

        assemblyPath = Path.ChangeExtension(assemblyPath, ".exe");

        // Opening HKEY_LOCAL_MACHINE Run with FullControl needs administrative rights. A denied
        // open throws, and nothing here catches it.
        RegistryKey? key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
            .OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", RegistryKeyPermissionCheck.ReadWriteSubTree,
                RegistryRights.FullControl);

        if (key == null)
        {
            Log.Logger.Warning("Could not get auto start key");
            return;
        }

        // Both branches with value true write the same path and differ only in the log message.
        // DeleteValue with false does not throw when the value is already absent.
        if (key.GetValue("evdania-hub") == null && value)
        {
            key.SetValue("evdania-hub", assemblyPath);
            Log.Logger.Information("Auto start enabled");
        }
        else
        {
            if (value)
            {
                key.SetValue("evdania-hub", assemblyPath);
                Log.Logger.Information("Auto start re-enabled");
            }
            else
            {
                key.DeleteValue("evdania-hub", false);
                Log.Logger.Information("Auto start disabled");
            }
        }
    }

    private static string ConvertToRegistryFormat(Guid productCode)
    {
        return Reverse(productCode, GuidRegistryFormatPattern);
    }

    private static string Reverse(object value, params int[] pattern)
    {
        // Guid.ToString uses the dashed 36-character form, so removing the dashes leaves exactly
        // 32 characters. That matches the pattern total, which keeps every Substring in range.
        string? sValue = value.ToString()?.Replace("-", "");
        StringBuilder sb = new();
        int iCurrentPosition = 0;
        foreach (int length in pattern)
        {
            // Reverse yields the group's characters back to front, and the char array is appended
            // as text rather than as an object name.
            sb.Append(sValue?.Substring(iCurrentPosition, length).Reverse().ToArray());
            iCurrentPosition += length;
        }

        return sb.ToString();
    }

    /// <summary>
    ///     Gets the installed product version
    /// </summary>
    /// <param name="productName">Name of the product</param>
    /// <param name="productVersion">Version of the product</param>
    /// <param name="version">Version number</param>
    /// <returns>True if the version was found</returns>
    internal static bool GetInstalledProductVersion(string productName, string productVersion,
        [NotNullWhen(true)] out string? version)
    {
        RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
        RegistryKey? bmdKey = key.OpenSubKey(@"SOFTWARE\Evdania GmbH\");

        if (key != null)
        {
            // The Wow6432Node fallback runs only when the vendor key is missing or the product is
            // not listed under it. A product found in the 64-bit view but missing the version goes
            // straight to the false result.
            if (bmdKey != null && bmdKey.GetSubKeyNames().Any(x => x.Equals(productName, StringComparison.InvariantCultureIgnoreCase)))
            {
                RegistryKey? bmdProductKey = bmdKey.OpenSubKey(productName);

                if (bmdProductKey != null &&
                    bmdProductKey.GetSubKeyNames().Any(x =>
                        x.Equals(productVersion, StringComparison.InvariantCultureIgnoreCase)))
                {
                    RegistryKey? bmdVersionKey = bmdProductKey.OpenSubKey(productVersion);
                    if (bmdVersionKey != null)
                    {
                        // ToString turns a non-string value, such as a DWORD, into its text form.
                        version = bmdVersionKey.GetValue("Version")?.ToString();
                        if (version != null)
                        {
                            return true;
                        }

                        Log.Logger.Debug("Version value is null on key {Key}", bmdVersionKey.Name);
                    }

                    Log.Logger.Debug("Version sub key not found {Product} {Version}", productName, productVersion);
                }
            }
            else
            {
                Log.Logger.Debug(
                    "Could not find product {Product} in 64 bit installed versions. Checking WOW6432Node",
                    productName);
                // The explicit Wow6432Node path, opened from the 64-bit view, reaches the entries
                // that 32-bit installers write.
                RegistryKey? bmdKeyWow = key.OpenSubKey(@"SOFTWARE\Wow6432Node\Evdania GmbH\");
                if (bmdKeyWow != null)
                {
                    RegistryKey? bmdProductKey = bmdKeyWow.OpenSubKey(productName);

                    if (bmdProductKey != null)
                    {
                        RegistryKey? bmdVersionKey = bmdProductKey.OpenSubKey(productVersion);

                        if (bmdVersionKey != null)
                        {
                            version = bmdVersionKey.GetValue("Version")?.ToString();
                            if (version != null)
                            {
                                Log.Logger.Information("Found version {Version} for product {Product} in WOW6432Node",
                                    version, productName);
                                return true;
                            }

                            Log.Logger.Debug("Version value is null on key {Key}", bmdVersionKey.Name);
                        }

                        Log.Logger.Debug("Version sub key not found {Product} {Version} in WOW6432Node", productName,
                            productVersion);
                    }
                    else
                    {
                        Log.Logger.Debug("Product sub key not found {Product} in WOW6432Node", productName);
                    }
                }
                else
                {
                    Log.Logger.Debug("WOW6432Node sub key for evdania GmbH not found");
                }
            }
        }

        // Every path that does not return true ends here with version null, which keeps the
        // NotNullWhen(true) contract.
        version = null;
        return false;
    }

    /// <summary>
    ///     Gets the executable path for the specified product and version
    /// </summary>
    /// <param name="productName">Name of the product</param>
    /// <param name="version">Version of the product</param>
    /// <returns>The path</returns>
    internal static string? GetExecutablePath(string productName, string version)
    {
        // Only the 64-bit view is searched here, with no Wow6432Node fallback. The result is the
        // Directory value of the product's version key.
        RegistryKey? key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
            .OpenSubKey(@"SOFTWARE\Evdania GmbH\");

        if (key != null)
        {
            // When the vendor key itself is missing, null is returned without logging.
            if (key.GetSubKeyNames().Any(x => x.Equals(productName, StringComparison.InvariantCultureIgnoreCase)))
            {
                RegistryKey? bmdProductKey = key.OpenSubKey(productName);

                if (bmdProductKey != null &&
                    bmdProductKey.GetSubKeyNames().Any(x =>
                        x.Equals(version, StringComparison.InvariantCultureIgnoreCase)))
                {
                    RegistryKey? bmdVersionKey = bmdProductKey.OpenSubKey(version);
                    if (bmdVersionKey != null)
                    {
                        string? path = bmdVersionKey.GetValue("Directory")?.ToString();
                        if (path != null)
                        {
                            return path;
                        }

                        Log.Logger.Debug("Directory value is null on key {Key}", bmdVersionKey.Name);
                    }
                    else
                    {
                        Log.Logger.Information("Could not find directory for {Product} {Version}, version sub key doesn't exists", productName, version);
                    }
                }
                else
                {
                    Log.Logger.Information("Could not find directory for {Product} {Version}, product sub key doesn't exists", productName, version);
                }
            }
            else
            {
                Log.Logger.Information("Could not find directory for {Product} {Version}, product group sub key doesn't exists", productName, version);
            }
        }

        return null;
    }
}
