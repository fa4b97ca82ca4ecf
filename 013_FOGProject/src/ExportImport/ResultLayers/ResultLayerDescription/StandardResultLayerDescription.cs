/*
 * XML description of a standard result layer, adding its table name and display field name to the
 * shared layer fields; the converter takes both from IFogStandardResultLayerInfo.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    [Serializable()]
    [XmlRoot(ElementName = "StandardResultLayer", Namespace = "http://schemas.vendor.example", IsNullable = false)]
    public class StandardResultLayerDescription : ResultLayerDescription
    {
        [XmlAttribute("TableName")]
        public string TableName { get; set; }

        [XmlAttribute("DisplayFieldName")]
        public string DisplayFieldName { get; set; }
    }
}
