/*
 * Disposable workflow that exposes its array of application triggers.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogApplicationWorkflow : IDisposable
    {
        IFogApplicationTrigger[] Triggers { get; }
    }
}
