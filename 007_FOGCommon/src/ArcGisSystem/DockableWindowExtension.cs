using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem
{
    /// <summary>
    /// Extension methods for docked panels in the host application.
    /// </summary>
    public static class DockableWindowExtension
    {
        /// <summary>
        /// Helper method to have a persistable UserData object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dockableWindow"></param>
        /// <returns></returns>
        public static T GetUserData<T>(this IDockableWindow dockableWindow)
        {
            var data = dockableWindow.UserData;
            // The stored user data may be wrapped in a proxy that holds the real object. Unwrap it
            // so callers get the same type whether or not a proxy is used.
            if (data is IFogDockableWindowUserDataProxy proxy)
            {
                return (T) proxy.UserData;
            }

            // With no proxy, the stored object is cast as is. A wrong T throws
            // InvalidCastException, and a null value cast to a value type throws as well.
            return (T) data;
        }
    }
}
