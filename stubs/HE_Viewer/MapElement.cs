// Stands in for the maker's viewer program HE_Viewer (class HE_Viewer.MapElements.MapElement).
using System.Collections.Generic;
using System.Xml;
using Evdania.Basestructures;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// An element shown on the viewer's map: its name and element type, and the diagrams and info
    /// entries its context menu offers.
    /// </summary>
    public class MapElement
    {
        public string Name { get; set; }

        public int ElementTypNummer { get; set; }

        public List<XmlNode> Diagramme { get; set; }

        public List<MenuInfoNode> MenuInfoNodes { get; set; }
    }
}
