/*
 * A plugin method provider returning the names of plugin subdirectories.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPluginContentProvider : IPluginMethodProvider
    {
        List<string> GetPluginSubdirectoryNames();
    }
}
