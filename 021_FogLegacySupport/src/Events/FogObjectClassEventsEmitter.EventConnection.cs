using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Events
{
    /// <summary>
    /// Connection of the emitter to the events of the object class.
    /// </summary>
    internal sealed partial class FogObjectClassEventsEmitter
    {
        public FogObjectClassEventsEmitter(IObjectClass objectClass)
        {
            m_objectClass = objectClass;

            var events = m_objectClass as IObjectClassEvents_Event;
            if (events != null)
            {
                events.OnCreate += OnEsriEventCreate;
                events.OnChange += OnEsriEventChange;
                events.OnDelete += OnEsriEventDelete;
            }
        }

        /// <summary>
        /// Detaches the handlers from the object class.
        /// </summary>
        private void Release()
        {
            var events = m_objectClass as IObjectClassEvents_Event;
            if (events != null)
            {
                events.OnCreate -= OnEsriEventCreate;
                events.OnChange -= OnEsriEventChange;
                events.OnDelete -= OnEsriEventDelete;
            }
        }
    }
}
