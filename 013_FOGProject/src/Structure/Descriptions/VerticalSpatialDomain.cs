/*
 * Stores a vertical Z range as two XML attributes; Clone returns an independent copy, used by
 * SpatialReferenceDescription.Clone.
 */
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]    
    public class VerticalSpatialDomain : IVerticalSpatialDomain
    {
        [XmlAttribute("ZMin")]
        public double ZMin { get; set; }

        [XmlAttribute("ZMax")]
        public double ZMax { get; set; }

        public VerticalSpatialDomain Clone()
        {
            return new VerticalSpatialDomain() {ZMax = ZMax, ZMin = ZMin};
        }
    }
}
