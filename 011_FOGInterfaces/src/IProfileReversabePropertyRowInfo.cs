/*
 * Carries a single flag saying whether a row is reversible.
 */
namespace FOG.Interfaces
{
    public interface IProfileReversabePropertyRowInfo
    {
        bool IsReversible { get; }
    }
}
