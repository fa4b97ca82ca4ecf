using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    /// <summary>
    /// Fields collection description
    /// </summary>
    [DataContract(Namespace="http://www.galrovel.no")]
    [Serializable]
    public class FieldsDescription
    {
        /// <summary>
        /// Creates instance
        /// </summary>
        public FieldsDescription()
        {
            InitializeFields();
        }
        /// <summary>
        /// Internal name of Id field
        /// </summary>
        [XmlAttribute(AttributeName = "IdFieldInternalName")]
        [DataMember(Name = "IdFieldInternalName")]
        public string IdFieldInternalName { get; set; }
        /// <summary>
        /// Internal name of Face Id field
        /// </summary>
        [XmlAttribute(AttributeName = "FaceIdFieldInternalName")]
        [DataMember(Name = "FaceIdFieldInternalName")]
        public string FaceIdFieldInternalName { get; set; }

        /// <summary>
        /// Collection
        /// </summary>
        [XmlElement(ElementName="FieldDescription", Type=typeof(FieldDescription))]
        [DataMember(Name = "FieldDescriptions", Order = 1)]
        public List<FieldDescription> Fields { get; set; }
        /// <summary>
        /// Initializes default values for empty collections
        /// </summary>
        public void Initialize()
        {
            // Serializers may bypass the constructor and leave Fields null.
            if (Fields == null)
                InitializeFields();
            // Each field rebuilds its relationship register.
            foreach (var fieldDescription in Fields)
            {
                fieldDescription.Initialize();
            }
        }

        private void InitializeFields()
        {
            // Starts empty so callers can add fields without a null check.
            Fields = new List<FieldDescription>();
        }
    }
}
