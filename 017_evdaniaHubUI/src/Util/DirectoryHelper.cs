/*
 * Grants the Everyone group (the world SID) a fixed set of file-system rights on a directory, and
 * checks whether that group holds Modify rights there. Setting rights logs any failure and
 * swallows it. The check reads both explicit and inherited rules and lets the first rule for
 * Everyone decide.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Serilog;

namespace evdania.Hub.UI.Util;

public class DirectoryHelper
{
    internal static void SetDirectoryAccessRights(string path)
    {
        try
        {
            Log.Logger.Information("Setting access rights for cache dir");
            DirectoryInfo dirInfo = new(path);
            DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
            // WorldSid is the well-known Everyone SID, so no domain SID is needed and null is
            // passed.
            SecurityIdentifier locLUsers = new(WellKnownSidType.WorldSid, null);
            // The rule is inherited by subfolders and files (ContainerInherit | ObjectInherit) and
            // also applies to the directory itself. AddAccessRule merges an allow entry into the
            // existing ACL rather than replacing it. The chosen flags contain every bit of
            // FileSystemRights.Modify.
            dirSecurity.AddAccessRule(new FileSystemAccessRule(locLUsers,
                FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData
                                               | FileSystemRights.ReadExtendedAttributes
                                               | FileSystemRights.WriteExtendedAttributes
                                               | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes
                                               | FileSystemRights.WriteAttributes | FileSystemRights.Delete
                                               | FileSystemRights.ReadPermissions
                                               | FileSystemRights.Synchronize,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                AccessControlType.Allow));
            dirInfo.SetAccessControl(dirSecurity);
        }
        catch (Exception e)
        {
            Log.Logger.Warning(e, "Could not set access rights to cache dir");
        }
    }

    /// <summary>
    /// Exceptions from reading the ACL, such as a missing directory, are not caught here. Rules are
    /// requested as SecurityIdentifier so they can be compared with the world SID.
    /// </summary>
    public static bool CheckAccessRights(string path)
    {
        AuthorizationRuleCollection acl =
            new DirectoryInfo(path).GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
        SecurityIdentifier locLUsers = new(WellKnownSidType.WorldSid, null);
        foreach (FileSystemAccessRule ace in acl)
        {
            Log.Logger.Debug("Access rule: {RuleAccessControlType} {RuleFileSystemRights} {RuleIdentityReference}",
                ace.AccessControlType, ace.FileSystemRights, ace.IdentityReference);
            // IdentityReference overloads != to compare by value, so SIDs with equal values match
            // even though they are separate objects.
            if (ace.IdentityReference != locLUsers)
            {
                continue;
            }

            // HasFlag needs every Modify bit, so a rule carrying only part of Modify fails. Any
            // later rule for Everyone is not examined.
            if (ace.FileSystemRights.HasFlag(FileSystemRights.Modify))
            {
                return true;
            }

            Log.Logger.Warning("Directory {Directory} is not accessible for everyone", path);
            return false;
        }

        Log.Logger.Warning("Directory {Directory} is not accessible for everyone", path);
        return false;
    }
}
