/*
 * XML description of one result layer: its names, category, unit, visibility and legend, with the
 * dynamic and standard subtypes included for serialization.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "ResultLayer", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    [XmlInclude(typeof(DynamicResultLayerDescription))]
    [XmlInclude(typeof(StandardResultLayerDescription))]
    public class ResultLayerDescription
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        
        [XmlAttribute("FeatureClassName")]
        public string FeatureClassName { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("LayerCategory")]
        public string LayerCategory { get; set; }

        [XmlAttribute("Unit")]
        public string Unit { get; set; }

        [XmlAttribute("IsVisible")]
        public bool IsVisible { get; set; }

        /// <summary>
        /// Holds either a class-breaks or a unique-values legend description.
        /// </summary>
        [XmlElement("Legend")]
        public LayerLegendDescription Legend { get; set; }

        /// <summary>
        /// Called for each layer by ResultLayersDescription.Initialize after deserialization.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Copies visibility, description, category, name and unit from the full name.
        /// FeatureClassName is not touched here; the converter sets it when it creates the subtype.
        /// </summary>
        public void ReadFromFullName(IFogResultLayerFullName fullName)
        {
            IsVisible = fullName.IsVisible;
            Description = fullName.Description;
            LayerCategory = fullName.LayerCategory;
            Name = fullName.Name;
            Unit = fullName.Unit;
        }
    }
}
