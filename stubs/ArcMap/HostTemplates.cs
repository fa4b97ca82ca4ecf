// Stands in for the host's document templates (ArcMap's ITemplates: Normal.mxt first, then the
// document's own template when it has one, and last the document itself once it has a file).
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
    public class HostTemplates : ITemplates
    {
        private readonly List<string> m_paths = new List<string>();
        private readonly Func<string> m_documentPath;

        /// <param name="documentPath">The path of the document shown; null while it has no file.</param>
        public HostTemplates(Func<string> documentPath)
        {
            m_documentPath = documentPath;
            // The normal template lies in the user's application data, as with the host.
            m_paths.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ESRI", "Desktop10.8", "ArcMap", "Templates", "Normal.mxt"));
        }

        public int Count => m_paths.Count + (m_documentPath() == null ? 0 : 1);

        public string get_Item(int index)
        {
            return index == m_paths.Count && m_documentPath() != null ? m_documentPath() : m_paths[index];
        }

        public void Add(string path)
        {
            m_paths.Add(path);
        }
    }
}
