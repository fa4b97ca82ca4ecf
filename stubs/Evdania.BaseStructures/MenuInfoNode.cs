// Stands in for the maker's library Evdania.BaseStructures (class Evdania.Basestructures.MenuInfoNode).
using System.Xml;

namespace Evdania.Basestructures
{
    /// <summary>
    /// An info entry of an element's menu, read from the view definition: its XML node, the element
    /// type it applies to (-1 for all) and its display name (attribute DisplayName).
    /// </summary>
    public class MenuInfoNode
    {
        public MenuInfoNode(XmlNode node, int elementtypNummer)
        {
            Node = node;
            ElementtypNummer = elementtypNummer;
        }

        public XmlNode Node { get; private set; }

        public int ElementtypNummer { get; private set; }

        public string GetDisplayName()
        {
            XmlNode name = Node?.SelectSingleNode("@DisplayName");
            return name != null ? name.Value : Node?.Name;
        }
    }
}
