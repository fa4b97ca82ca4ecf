/*
 * Exposes the help code that belongs to a parameter control.
 */
namespace FOG.Interfaces
{
    public interface IFogParameterControlHelpCode
    {
        FogHelpCodes HelpCode { get; }
    }
}
