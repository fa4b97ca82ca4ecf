/*
 * Finds the HE editor executable next to the located simulation engine and starts it on an
 * exported file. The path is resolved once, in the constructor. It stays null if no engine is
 * found, if the executable is not in that folder, or if the lookup throws. EditorExists reports
 * whether a path was found.
 */
using System.Diagnostics;
using System.IO;

using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.AfterExport
{
    internal class HeEditorStarter
    {
        private const string QUOTE = "\"";

        private readonly string m_exePath;

        public HeEditorStarter()
        {
            m_exePath = LocateApplicationLocation();
        }

        public void StartHeEditorForIdbm(string idbmPath)
        {
            Process p = new Process();
            p.StartInfo.FileName = m_exePath;
            // The path is quoted so a path with spaces reaches the editor as one argument. This
            // method expects EditorExists to be true.
            p.StartInfo.Arguments = QUOTE + idbmPath + QUOTE;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.ErrorDialog = false;
            p.StartInfo.CreateNoWindow = false;

            p.Start();
        }

        private string LocateApplicationLocation()
        {
            try
            {
                string path = null;

                var locator = new Simulation.He7SimulationEngineLocator();
                IHe7SimulationEngineLocation locationInfo = locator.FindEngine();

                if (locationInfo == null)
                {
                    return null;
                }

                path = Path.Combine(Path.GetDirectoryName(locationInfo.Path), "HE-Editor.exe");

                if (!File.Exists(path))
                {
                    return null;
                }

                return path;
            }
            catch
            {
                return null;
            }
        }

        public bool EditorExists()
        {
            return m_exePath != null;
        }
    }
}
