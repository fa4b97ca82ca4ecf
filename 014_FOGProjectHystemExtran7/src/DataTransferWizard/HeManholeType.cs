/*
 * Lists four manhole kinds: normal manhole, basin, outlet and soakaway.
 */
namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    public enum HeManholeType
    {
        NormalManhole,
        Basin,
        Outlet,
        Soakaway
    }
}
