using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Receives the create, change and delete events of one object class.
    /// </summary>
    public interface IFogObjectClassEventsConsumer
    {
        void OnChange(IObject objectInvolved);

        void OnCreate(IObject objectInvolved);

        void OnDelete(IObject objectInvolved);
    }
}
