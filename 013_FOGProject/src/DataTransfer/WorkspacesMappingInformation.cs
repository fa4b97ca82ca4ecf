/*
 * XML-serialisable description of how an external workspace's datasets and fields map onto target
 * datasets and fields. The root element is "Mapping" with a target attribute. It contains a
 * "Datasets" list of "Dataset" elements with target and source attributes, each holding "Field"
 * elements. Constructors create empty lists so that a new mapping serialises without null
 * collections.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.DataTransfer
{
    [XmlRoot("Mapping")]
    public class WorkspaceMappingInfo
    {
        public WorkspaceMappingInfo()
        {
            DatasetMappingInfoList = new List<DatasetMappingInfo>();
        }

        /// <summary>
        /// Serialises as a "Datasets" wrapper element with one "Dataset" child per entry.
        /// </summary>
        [XmlArray("Datasets"),XmlArrayItem("Dataset")]
        public List<DatasetMappingInfo> DatasetMappingInfoList { get; set; }

        [XmlAttribute("target")]
        public MappingTarget Target { get; set; }
        
    }

    public class DatasetMappingInfo
    {
        public DatasetMappingInfo()
        {
            FieldMappingList = new List<FieldMappingInfo>();
        }

        /// <summary>
        /// XmlElement on the list places the "Field" elements directly inside "Dataset", with no
        /// wrapper element.
        /// </summary>
        [XmlElement("Field")]
        public List<FieldMappingInfo> FieldMappingList { get; set; }

        [XmlAttribute("target")]
        public string Name { get; set; }

        [XmlAttribute("source")]
        public string ExternalName { get; set; }
    }

    public class FieldMappingInfo
    {
        [XmlAttribute("target")]
        public string Field
        {
            get; set;
        }

        [XmlAttribute("source")]
        public string ExternalField
        {
            get; set;
        }

        /// <summary>
        /// The "value" and "type" attributes describe how the target field is filled, alongside or
        /// instead of a source field.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }

        [XmlAttribute("type")]
        public FieldMappingType MapType
        {
            get; set;
        }
    }
}
