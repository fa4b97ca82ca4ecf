// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXmlContent).
using System.Xml.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>An object that knows how to write itself as XML.</summary>
    public interface IXmlContent
    {
        XElement ToXml();
    }
}
