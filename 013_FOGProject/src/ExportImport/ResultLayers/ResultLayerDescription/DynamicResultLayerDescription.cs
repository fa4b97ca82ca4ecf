/*
 * XML description of a result layer driven by a dynamic value, adding the value's name, its type
 * code and two display flags to the shared layer fields.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "DynamicResultLayer", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    public class DynamicResultLayerDescription : ResultLayerDescription
    {
        [XmlAttribute("DynamicValueName")]
        public string DynamicValueName { get; set; }

        /// <summary>
        /// Filled by the converter from the layer info's DynamicValueCode.
        /// </summary>
        [XmlAttribute("DynamicValueTypeCode")]
        public int DynamicValueTypeCode { get; set; }
 
        [XmlAttribute("UseAbsoluteValues")]
        public bool UseAbsoluteValues { get; set; }

        [XmlAttribute("IsLiveLinkValues")]
        public bool IsLiveLinkValues { get; set; }
    }
}
