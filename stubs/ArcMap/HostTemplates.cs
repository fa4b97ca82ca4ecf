// Stands in for the host's document templates (ArcMap's ITemplates: Normal.mxt first, then the
// document's own template when it has one).
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
    public class HostTemplates : ITemplates
    {
        private readonly List<string> m_paths = new List<string>();

        public HostTemplates()
        {
            // The normal template lies in the user's application data, as with the host.
            m_paths.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ESRI", "Desktop10.8", "ArcMap", "Templates", "Normal.mxt"));
        }

        public int Count => m_paths.Count;

        public string get_Item(int index)
        {
            return m_paths[index];
        }

        public void Add(string path)
        {
            m_paths.Add(path);
        }
    }
}
