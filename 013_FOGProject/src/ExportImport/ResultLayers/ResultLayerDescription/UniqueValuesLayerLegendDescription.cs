/*
 * XML description of a unique-values legend, with no members beyond the shared legend fields.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "UniqueValuesLayerLegend", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    public class UniqueValuesLayerLegendDescription : LayerLegendDescription
    {
    }
}
