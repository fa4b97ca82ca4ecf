/*
 * A plugin method provider that builds a project's object groups using the given group factory.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IObjectGroupProvider : IPluginMethodProvider
    {
        List<IFogObjectGroup> GetListObjectGroups(IFogProject project, IFogObjectGroupFactory objectGroupFactory);
    }
}
