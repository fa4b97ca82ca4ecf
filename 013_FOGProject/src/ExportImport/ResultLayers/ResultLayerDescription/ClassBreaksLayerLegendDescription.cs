/*
 * XML description of a class-breaks legend, adding the break count to the shared legend fields.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "ClassBreaksLayerLegend", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    public class ClassBreaksLayerLegendDescription : LayerLegendDescription
    {
        /// <summary>
        /// Copied from the live legend by the converter.
        /// </summary>
        [XmlAttribute("ClassBreaksAmount")]
        public int ClassBreaksAmount { get; set; }
    }
}
