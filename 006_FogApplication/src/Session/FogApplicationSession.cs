/*
 * Holds an extension object and the workflow built from it for the lifetime of one session. The
 * constructor rejects a null extension before it builds the workflow, so both properties are set
 * once construction succeeds. Disposing the session disposes the workflow, which in turn disposes
 * its triggers, and then clears both references.
 */
using FOG.Interfaces;
using System;

namespace Fog.Application.Session
{
    public class FogApplicationSession : IFogApplicationSession, IDisposable
    {
        public FogApplicationSession(IBelnoTra extension)
        {
            if (extension == null)
                throw new ArgumentNullException("extension");
            Extension = extension;

            ApplicationWorkflow = new FogApplicationWorkflow(Extension);
        }

        ~FogApplicationSession()
        {
            Dispose(false);
        }

        public IBelnoTra Extension { get; private set; }

        public IFogApplicationWorkflow ApplicationWorkflow { get; protected set; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose touches the workflow, because when the finalizer runs, the
            // workflow may already have been finalized.
            if (disposing)
            {
                ((IDisposable)ApplicationWorkflow).Dispose();
                GC.SuppressFinalize(this);
            }
            Extension = null;
            ApplicationWorkflow = null;
        }
    }
}
