/*
 * Keeps one shared UI culture that static methods read and replace, starting from the current UI
 * culture when the class is first used.
 */
using System.Globalization;

namespace FOG.Common
{
    public class FogCultureProvider
    {
        #region Fields
        private static CultureInfo m_uiCulture = CultureInfo.CurrentUICulture;
        #endregion
        #region Public methods

        /// <summary>
        /// The argument is stored as given, so a null is later returned by GetUiCulture.
        /// </summary>
        public static void UpdateUiCulture(CultureInfo cultureInfo) {
            m_uiCulture = cultureInfo;
        }
        public static CultureInfo GetUiCulture() {
            return m_uiCulture;
        }
        #endregion
    }
}
