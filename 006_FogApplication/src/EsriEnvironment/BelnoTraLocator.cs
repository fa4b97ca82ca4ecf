using System.ComponentModel;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace Fog.Application.EsriEnvironment
{
    /// <summary>
    /// Finds an extension in a running ArcMap application by its ProgID.
    /// </summary>
    public class BelnoTraLocator : IBelnoTraLocator
    {
        public BelnoTraLocator(IBelnoTra currentExtension)
        {
            // The extension type must carry a ProgIdAttribute; without one the lookup result is
            // null and reading Value fails.
            var extensionProgIdAttribute =
                (ProgIdAttribute)TypeDescriptor.GetAttributes(currentExtension)[typeof(ProgIdAttribute)];
            m_extensionProgId = extensionProgIdAttribute.Value;
        }

        public BelnoTraLocator(string progId)
        {
            m_extensionProgId = progId;
        }

        /// <summary>
        /// Tries to receive specific BelnoTra from application.
        /// </summary>
        public IBelnoTra GetExtension(IApplication application)
        {
            var extensionClsid = new UIDClass() {Value = m_extensionProgId};
            // Returns null if the extension is not loaded or does not implement IBelnoTra.
            return application.FindExtensionByCLSID(extensionClsid) as IBelnoTra;
        }

        #region FogPlugin class-specific members

        private string m_extensionProgId;

        #endregion
    }
}
