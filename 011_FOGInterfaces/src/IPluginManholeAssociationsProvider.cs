/*
 * A plugin method provider returning manhole group associations, each as two strings and an
 * association type.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPluginManholeAssociationsProvider : IPluginMethodProvider
    {
        IList<Tuple<string, string, fogGroupAssociationType>> GetManholeGroupAssciations();
    }
}
