using System;
using System.IO;
using System.Resources;
using System.Security;
using System.Text.RegularExpressions;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Paths and texts shared by the viewer's configuration.
    /// </summary>
    public static class HelperClassGeneral
    {
        /// <summary>
        /// The maker's folder in the common application data (Evdania); null when it does not exist.
        /// </summary>
        public static string GetCommonApplicationPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Evdania");
            return Directory.Exists(path) ? path : null;
        }

        /// <summary>
        /// Replaces each display text placeholder $(Name) in a configuration text by the resource
        /// text of that name, escaped for XML; a name without resource text stays as it is.
        /// </summary>
        public static string ReplaceDisplayTexts(string xml, ResourceManager rm)
        {
            return Regex.Replace(xml, @"\$\((\w+)\)", m =>
            {
                string text = null;
                try
                {
                    text = rm?.GetString(m.Groups[1].Value);
                }
                catch (MissingManifestResourceException)
                {
                }
                return text == null ? m.Value : SecurityElement.Escape(text);
            });
        }
    }
}
