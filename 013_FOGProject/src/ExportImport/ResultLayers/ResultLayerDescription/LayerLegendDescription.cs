/*
 * XML description of a layer legend, shared by the class-breaks and unique-values forms. The
 * XmlInclude attributes let either subtype be written where this base type is declared, as in
 * ResultLayerDescription.Legend.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "LayerLegend", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    [XmlInclude(typeof(ClassBreaksLayerLegendDescription))]
    [XmlInclude(typeof(UniqueValuesLayerLegendDescription))]
    public class LayerLegendDescription
    {
        [XmlAttribute("DisplayFieldName")]
        public string DisplayFieldName { get; set; }

        [XmlAttribute("BuildRendererAutomatically")]
        public bool BuildRendererAutomatically { get; set; }

        [XmlAttribute("BuildColorRampAutomatically")]
        public bool BuildColorRampAutomatically { get; set; }

        [XmlAttribute("InheritSymbolsFromBaseClass")]
        public bool InheritSymbolsFromBaseClass { get; set; }

        [XmlArray(ElementName = "Labels", IsNullable = false)]
        [XmlArrayItem("Label")]
        public string[] Labels { get; set; }

        /// <summary>
        /// Each value is written under an element named by its runtime type, so an int becomes
        /// IntValue and a double becomes DoubleValue; XmlSerializer rejects any type not listed
        /// here.
        /// </summary>
        [XmlArray(ElementName = "Values", IsNullable = false)]
        [XmlArrayItem("IntValue", typeof(int))]
        [XmlArrayItem("ShortValue", typeof(short))]
        [XmlArrayItem("StringValue", typeof(string))]
        [XmlArrayItem("DoubleValue", typeof(double))]
        [XmlArrayItem("FloatValue", typeof(float))]
        public object[] Values { get; set; }

        /// <summary>
        /// The converter fills only the Boolean flags and the break count, so these color members,
        /// the labels and the values stay null on export.
        /// </summary>
        [XmlArray(ElementName = "Colors", IsNullable = false)]
        public ColorDescription[] Colors { get; set; }

        [XmlElement(ElementName = "StartColor", IsNullable = false)]
        public ColorDescription StartColor { get; set; }

        [XmlElement(ElementName = "EndColor", IsNullable = false)]
        public ColorDescription EndColor { get; set; }
    }
}
