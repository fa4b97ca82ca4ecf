/*
 * Returns the project's demo mode usage value through one call.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectLicense
    {
        DemoModeUsage GetDemoModeUsage();
    }
}
