using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace FOG.Project.Structure
{
    using global:: FOG.Interfaces;

    /// <summary>
    /// Element's description
    /// </summary>
    [DataContract(Namespace = "http://www.galrovel.no", Name = "Element")]
    [Serializable]
    public class ElementDescription
    {
        /// <summary>
        /// Creates element description
        /// </summary>
        public ElementDescription()
        {
            // Fields is never null after construction. Serializers that skip constructors are
            // covered by Initialize.
            InitializeFields();
        }
        /// <summary>
        /// Element name
        /// </summary>
        [XmlAttribute(AttributeName = "InternalName")]
        [DataMember(IsRequired = true, Name = "InternalName", Order = 0)]
        public string InternalName { get; set; }
        /// <summary>
        /// Name as taken from geodatabase
        /// </summary>
        [XmlAttribute(AttributeName = "DatabaseName")]
        [DataMember(IsRequired = true, Name = "DatabaseName", Order = 1)]
        public string DatabaseName { get; set; }
        /// <summary>
        /// Object class type of the element
        /// </summary>
        [XmlAttribute(AttributeName = "ClassType")]
        [DataMember(Name = "ClassType", Order = 2)]
        public ObjectClassType ClassType { get; set; }
        /// <summary>
        /// Geometric item type
        /// </summary>
        [XmlAttribute(AttributeName = "ShapeType")]
        [DataMember(Name = "ShapeType", Order = 2)]
        public GeometryType GeometryType { get; set; }

        /// <summary>
        /// Custom layer name. If not provided <see cref="DatabaseName"/> will be used instead.
        /// Use <see cref="GetLayerName"/> method to obtain either custom layer name if it is set or database name in the other case.
        /// </summary>
        [XmlAttribute(AttributeName = "LayerName")]
        [DataMember(EmitDefaultValue = false, Name = "LayerName", Order = 2)]
        public string LayerName { get; set; }

        /// <summary>
        /// Marks instance of layer embedded
        /// </summary>
        [XmlAttribute(AttributeName = "IsSiteLayerEmbedded")]
        [DataMember(Name = "IsSiteLayerEmbedded", Order = 3)]
        public bool IsSiteLayerEmbedded { get; set; }

        /// <summary>
        /// Allow group edit case for element
        /// </summary>
        [XmlAttribute(AttributeName = "IsAllowGroupEditing")]
        [DataMember(Name = "IsAllowGroupEditing", Order = 3)]
        public bool IsAllowGroupEditing { get; set; }

        /// <summary>
        /// Prefix for the element. Used to differentiate elements that have the same database class name
        /// </summary>
        [XmlAttribute(AttributeName = "Prefix")]
        [DataMember(EmitDefaultValue = false, Name = "Prefix", Order = 3)]
        public string Prefix { get; set; }

        /// <summary>
        /// Element's fields description
        /// </summary>
        [XmlElement("FieldCollection", typeof(FieldsDescription))]
        [DataMember(IsRequired = true, Name = "FieldCollection", Order = 4)]
        public FieldsDescription Fields { get; set; }

        /// <summary>
        /// Initializes default values for empty collections
        /// </summary>
        public void Initialize()
        {
            // Deserialization can leave Fields null; it is recreated before nested initialization.
            if (Fields == null)
                InitializeFields();

            // Must run after loading so field-level lookup tables are rebuilt.
            Fields.Initialize();
        }
        private void InitializeFields()
        {
            Fields = new FieldsDescription();
        }
    }

}
