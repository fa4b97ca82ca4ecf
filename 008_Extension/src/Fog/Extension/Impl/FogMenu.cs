using System;
using System.Threading;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using FOG.Common;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG menu, that provides common infrastructure for all FOG menus.
    /// </summary>
    public abstract class FogMenu : BaseMenu
    {
        protected FogMenu()
        {
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
        }

        #region Arc Gis Stupid Stuff
        /// <summary>
        /// Menus register in the ArcMap command bar category, like toolbars.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Register(regKey);
        }

        [System.Runtime.InteropServices.ComUnregisterFunction]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommandBars.Unregister(regKey);
        }

        #endregion
    }
}
