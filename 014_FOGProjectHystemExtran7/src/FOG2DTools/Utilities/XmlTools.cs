/*
 * Small helpers for building XML with attributes and child elements, and for reading single typed
 * values by XPath. The writers format doubles through ConversionTools.FormatDouble. Their null
 * handling varies by overload: some skip the node, some write an empty one. The readers return
 * null instead of throwing when a path matches nothing or its value cannot be converted.
 */
using System.Xml;
using System.Xml.XPath;

namespace FOG.Project.HystemExtran7.FOG2DTools.Utilities
{
    internal static class XmlTools
    {
        public static void AddAttributeToNode(XmlNode node, string name, string value)
        {
            // The attribute is created through the node's owner document, because attributes must
            // belong to the document of the node they are added to.
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
            attribute.Value = value;
            node.Attributes.Append(attribute);
        }

        public static void AddAttributeToNode(XmlNode node, string name, int value)
        {
            AddAttributeToNode(node, name, System.Convert.ToString(value));
        }

        /// <summary>
        /// The length argument is passed on to FormatDouble, which controls how the value is
        /// formatted.
        /// </summary>
        public static void AddAttributeToNode(XmlNode node, string name, double value, uint length)
        {
            AddAttributeToNode(node, name, ConversionTools.FormatDouble(value, length));
        }

        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, double? value)
        {
            // Uses a default length of 3 for the formatting.
            AddDoubleChildNodeToNode(doc, node, childNodeName, value, 3);
        }
        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, double? value, uint length)
        {
            // A null value adds no element at all.
            if(!value.HasValue)
                return;
            
            var element = doc.CreateElement(childNodeName);
            element.InnerText = ConversionTools.FormatDouble(value.Value, length);
            node.AppendChild(element);
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, string value)
        {
            // A null value creates no element and returns null; an empty string still creates an
            // empty element.
            if (value == null) return null;
            var element = doc.CreateElement(childNodeName);
            element.InnerText = value;
            parent.AppendChild(element);
            return element;
        }
        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, int value)
        {
            return CreateChildNodeWithValue(doc, parent, childNodeName, System.Convert.ToString(value));
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, double? value, uint length)
        {
            if(value.HasValue) return CreateChildNodeWithValue(doc, parent, childNodeName, ConversionTools.FormatDouble(value.Value, length));
            // Unlike AddDoubleChildNodeToNode, a null double here still creates the element, with
            // empty text.
            return CreateChildNodeWithValue(doc, parent, childNodeName, "");
        }

        public static int? GetSingleIntValueFromPath(XPathNavigator navigator, string path)
        {
            // Only the first node matching the path is used; any further matches are ignored.
            var node = navigator.SelectSingleNode(path);
            if (node == null) return null;
            try {
                // A value that cannot be converted to an int is reported as null, the same as a
                // missing node.
                return node.ValueAsInt;
            } catch {
                return null;
            }
        }

        public static double? GetSingleDoubleValueFromPath(XPathNavigator navigator, string path)
        {
            var node = navigator.SelectSingleNode(path);
            if (node == null) return null;
            try {
                return node.ValueAsDouble;
            } catch {
                return null;
            }
        }

        public static string GetSingleStringFromPath(XPathNavigator navigator, string path)
        {
            var node = navigator.SelectSingleNode(path);
            if (node == null) return null;
            try {
                return node.Value;
            } catch {
                return null;
            }
        }
        public static System.DateTime? GetSingleDateTimeFromPath(XPathNavigator navigator, string path)
        {
            var node = navigator.SelectSingleNode(path);
            if (node == null) return null;
            try {
                return node.ValueAsDateTime;
            } catch {
                return null;
            }
        }
        
    }
}
