/*
 * A plugin method provider returning element names to check against a demo limit.
 */
namespace FOG.Interfaces
{
    using System.Collections.Generic;

    public interface IPluginElementNamesToCheckForDemoLimitProvider : IPluginMethodProvider
    {
        IList<string> GetElementsToCheck();
    }
}
