/*
 * A plugin method provider returning importer types as Type objects, not instances.
 */
using System.Collections.Generic;
using System;

namespace FOG.Interfaces
{
    public interface IPluginImportersProvider : IPluginMethodProvider
    {
        List<Type> GetImporterTypes();
    }
}
