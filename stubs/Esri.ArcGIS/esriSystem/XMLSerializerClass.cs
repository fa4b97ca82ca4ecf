// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (XMLSerializerClass).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Writes objects as XML: record sets as their fields and rows, data elements as their
    /// properties, objects that serialize themselves as their named values.
    /// </summary>
    public class XMLSerializerClass : IXMLSerializer
    {
        public string SaveToString(object obj, object Namespaces, IPropertySet Properties)
        {
            return ToXml(obj).ToString();
        }

        public object LoadFromString(string fromString, object Namespaces, IPropertySet Properties)
        {
            return XElement.Parse(fromString);
        }

        internal static XElement ToXml(object obj)
        {
            switch (obj)
            {
                case null:
                    return new XElement("Null");
                case IXMLSerialize serializable:
                    var data = new XMLSerializeDataClass();
                    serializable.Serialize(data);
                    return new XElement(obj.GetType().Name, data.Items.Select(i => new XElement(i.Key, Convert.ToString(i.Value, CultureInfo.InvariantCulture))));
                case IXmlContent content:
                    return content.ToXml();
                default:
                    return new XElement(obj.GetType().Name, Convert.ToString(obj, CultureInfo.InvariantCulture));
            }
        }
    }
}
