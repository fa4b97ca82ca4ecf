/*
 * Stores a horizontal XY extent as four XML attributes; Clone returns an independent copy with the
 * same bounds and is used by SpatialReferenceDescription.Clone.
 */
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]
    public class HorizontalSpatialDomain : IHorizontalSpatialDomain
    {
        [XmlAttribute("XMax")]
        public double XMax { get; set; }

        [XmlAttribute("XMin")]
        public double XMin { get; set; }

        [XmlAttribute("YMax")]
        public double YMax { get; set; }

        [XmlAttribute("YMin")]
        public double YMin { get; set; }


        /// <summary>
        /// No ordering between the minimum and maximum values is checked here.
        /// </summary>
        public HorizontalSpatialDomain Clone()
        {
            return new HorizontalSpatialDomain()
            {
                XMax = XMax,
                XMin = XMin,
                YMax = YMax,
                YMin = YMin
            };
        }
    }
}
