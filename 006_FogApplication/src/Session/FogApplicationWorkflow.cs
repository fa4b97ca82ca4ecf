/*
 * Builds the application trigger array from the extension's configuration manager, which must also
 * implement IFogPluginFactoriesProvider or the cast throws InvalidCastException. Disposal casts
 * each trigger to IDisposable and disposes it, so every trigger must implement that interface.
 */
using FOG.Interfaces;
using System;

namespace Fog.Application.Session
{
    public class FogApplicationWorkflow : IFogApplicationWorkflow, IDisposable
    {
        public FogApplicationWorkflow(IBelnoTra extension)
        {
            if (extension == null)
                throw new ArgumentNullException("extension");

            Triggers =
                ((IFogPluginFactoriesProvider)extension.ConfigurationManager).
                CreateApplicationTriggers();
        }

        ~FogApplicationWorkflow()
        {
            Dispose(false);
        }

        public IFogApplicationTrigger[] Triggers { get; protected set; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (IFogApplicationTrigger trigger in Triggers)
                    ((IDisposable)trigger).Dispose();
                GC.SuppressFinalize(this);
            }
            // This runs on both the Dispose and finalizer paths, and only the Dispose path
            // disposes the triggers.
            Triggers = null;
        }
    }
}
