/*
 * A plugin method provider returning exporter types as Type objects, not instances.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPluginExportersProvider : IPluginMethodProvider
    {
        List<Type> GetExporterTypes();
    }
}
