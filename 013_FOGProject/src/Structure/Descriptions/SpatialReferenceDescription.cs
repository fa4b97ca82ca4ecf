/*
 * Describes a spatial reference by horizontal and vertical reference codes, a grid size and
 * optional horizontal and vertical domains, exposed through ISpatialReferenceDescription. Clone
 * makes a deep copy, cloning each domain that is present and leaving absent ones null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]    
    public class SpatialReferenceDescription : ISpatialReferenceDescription
    {
        public SpatialReferenceDescription()
        {
            // -1 marks a value as unset; for the vertical code and grid size it matches
            // DefaultValue(-1), so XML omits those attributes when unset and reading without them
            // keeps -1.
            VerticalSpatialReferenceCode = -1;
            SpatialReferenceCode = -1;            
            GridSize = -1;
        }

        /// <summary>
        /// With no DefaultValue this attribute is always written, even when it is -1.
        /// </summary>
        [XmlAttribute("SpatialReferenceCode")]
        public int SpatialReferenceCode { get; set; }

        [XmlAttribute("VerticalSpatialReferenceCode"), DefaultValue(-1)]
        public int VerticalSpatialReferenceCode { get; set; }

        [XmlAttribute("GridSize"), DefaultValue(-1)]
        public int GridSize { get; set; }

        [XmlElement(ElementName = "VerticalDomain", Type = typeof(VerticalSpatialDomain))]
        public VerticalSpatialDomain VerticalDomain { get; set; }
        
        IVerticalSpatialDomain ISpatialReferenceDescription.VerticalDomain
        {
            get { return VerticalDomain; }
        }

        [XmlElement(ElementName = "HorizontalDomain", Type = typeof(HorizontalSpatialDomain))]
        public HorizontalSpatialDomain HorizontalDomain { get; set; }

        IHorizontalSpatialDomain ISpatialReferenceDescription.HorizontalDomain
        {
            get { return HorizontalDomain; }
        }

        public SpatialReferenceDescription Clone()
        {
            return new SpatialReferenceDescription()
            {
                GridSize = GridSize,
                HorizontalDomain = HorizontalDomain == null ? null : HorizontalDomain.Clone(),
                VerticalDomain = VerticalDomain == null ? null : VerticalDomain.Clone(),
                SpatialReferenceCode = SpatialReferenceCode,
                VerticalSpatialReferenceCode = VerticalSpatialReferenceCode
            };
        }
    }
}
