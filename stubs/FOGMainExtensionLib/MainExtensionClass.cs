// Stand-in for the COM type library FOGMainExtensionLib: the main extension coclass. The main extension
// is a licensed product of its own that isn't installed here, so the stand-in starts up with the
// application it is given but is never enabled: it unlocks nothing.
using ESRI.ArcGIS.esriSystem;

namespace FOGMainExtensionLib
{
    public class MainExtensionClass : IFOGMainExtension, IExtension
    {
        private object m_application;

        public string Name => "FOGMainExtension";

        public bool IsEnabled => false;

        public void Startup(ref object initializationData)
        {
            m_application = initializationData;
        }

        public void Shutdown()
        {
            m_application = null;
        }
    }
}
