/*
 * Gives derived toolbar classes COM registration hooks: when the assembly is registered or
 * unregistered for COM, the static functions add or remove the type's CLSID key in the ArcMap
 * command bar component category (MxCommandBars).
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG toolbar, that provides common infrastructure for all FOG toolbar.
    /// </summary>
    public abstract class FogToolbar : BaseToolbar
    {
        #region Arc Gis Stupid Stuff
        /// <summary>
        /// Runs once for each toolbar type being registered and passes that type on, so every
        /// derived toolbar gets its own category entry.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            FogToolbar.ArcGISCategoryRegistration(registerType);
        }

        [System.Runtime.InteropServices.ComUnregisterFunction]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            //Required ArcGIS Component Category Registrar generated code
            FogToolbar.ArcGISCategoryUnregistration(registerType);
        }

        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces are literal braces, so the type GUID appears wrapped in braces
            // inside the CLSID path.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Register(regKey);
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            // Builds the same key as registration, so the entry added there is the one removed.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Unregister(regKey);
        }

        #endregion
    }
}
