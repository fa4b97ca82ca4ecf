/*
 * A plugin method provider returning connection line types, each as a triple of strings.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPluginConnectionLineTypeProvider : IPluginMethodProvider
    {
        List<Tuple<string, string, string>> GetConnectionLineTypes();
    }
}
