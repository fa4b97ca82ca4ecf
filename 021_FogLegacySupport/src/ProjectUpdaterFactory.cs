/*
 * Exposes the internal AttributeIndicesUpdater through IAttributeIndicesUpdater and returns a new
 * instance on each call.
 */
using Fog.LegacySupport.Intefaces;
using Fog.LegacySupport.Updater;

namespace Fog.LegacySupport
{
    public class ProjectUpdaterFactory : IFogLegacyProjectUpdaterFactory
    {
        #region IFogLegacyProjectUpdaterFactory Members

        public IAttributeIndicesUpdater CreateAttributeIndexUpdater()
        {
            return new AttributeIndicesUpdater();
        }
        #endregion
    }
}
