// Stands in for the maker's library Evdania.Kosim.Data.Inventory (class XmlHelper).
using System.Xml.Linq;
using Evdania.Basestructures;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>Marks a written kdtx file with the program version it is meant for.</summary>
    public class XmlHelper
    {
        public static string VersionText(EKosimVersion version)
        {
            switch (version)
            {
                case EKosimVersion.KOSIM75: return "7.5";
                case EKosimVersion.KOSIM76: return "7.6";
                default: return "7.7";
            }
        }

        public void ChangeVersion(EKosimVersion version, string filename)
        {
            XDocument doc = XDocument.Load(filename);
            doc.Root.SetAttributeValue("Version", VersionText(version));
            doc.Save(filename);
        }
    }
}
