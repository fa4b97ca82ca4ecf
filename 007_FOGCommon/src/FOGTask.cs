using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Xml.Serialization;


namespace FOG.Common
{
    /// <summary>
    /// Implementation of the FogTask, each step consists of multiple task, every task can have multiple sub tasks (recursive)
    /// on top of storing the sub tasks(IFOGTasks) with SubTasks they have listed of simple, complex and arrays properties that can be used to get any variable based on name via getpropertybyname
    /// </summary>
    [Serializable]
    [XmlRoot("FOGTask", IsNullable = false)]
    public sealed class FogTask : IFogTask
    {
        public FogTask()
        {
            // The collections are created before deserialization because the list wrappers below
            // cast them to concrete types and need them to be non-null.
            SimpleProperties = new FOGSimpleProperties();
            ComplexProperties = new FOGComplexProperties();
            ArrayProperties = new FOGArrayProperties();
        }

        #region IFogTask Members

        [XmlIgnore]
        public IFOGTasks SubTasks
        {
            get
            {
                // Null whenever the XML had no SUBTASKS element or none was assigned. Callers must
                // check for it, because nothing creates an empty FOGTasks.
                if (SubTasks_2 == null)
                {
                    return null;
                }
                return SubTasks_2;
            }
        }

        [XmlAttribute("type")]
        public string TaskType { get; set; }

        [XmlAttribute("id")]
        public string ID { get; set; }

        [XmlAttribute("caption")]
        public string Caption { get; set; }

        [XmlIgnore]
        public IFOGSimpleProperties SimpleProperties { get; private set; }

        [XmlIgnore]
        public IFOGComplexProperties ComplexProperties { get; private set; }

        [XmlIgnore]
        public IFOGArrayProperties ArrayProperties { get; private set; }

        #endregion

        /// <summary>
        /// The concrete type is needed for XmlSerializer. Tasks nest recursively through SUBTASKS
        /// containing TASK elements.
        /// </summary>
        [XmlElement("SUBTASKS", typeof(FOGTasks))]
        public FOGTasks SubTasks_2 { get; set; }

        /// <summary>
        /// Serialization wrappers for the XmlIgnore interface properties. Element names match those
        /// used by complex and array properties, so nested content uses the same schema.
        /// </summary>
        [XmlElement(typeof(FogSimpleProperty), ElementName = "SIMPLE_PROPERTY")]
        public List<FogSimpleProperty> SimplePropertyList
        {
            get { return ((FOGSimpleProperties)SimpleProperties).Properties; }
            set { ((FOGSimpleProperties)SimpleProperties).Properties = value; }
        }

        [XmlElement(typeof(FOGComplexProperty), ElementName = "COMPLEX_PROPERTY")]
        public List<FOGComplexProperty> ComplexPropertyList
        {
            get { return ((FOGComplexProperties)ComplexProperties).Properties; }
            set { ((FOGComplexProperties)ComplexProperties).Properties = value; }
        }

        [XmlElement(typeof(FOGArrayProperty), ElementName = "ARRAY_PROPERTY")]
        public List<FOGArrayProperty> ArrayPropertyList
        {
            get { return ((FOGArrayProperties)ArrayProperties).Properties; }
            set { ((FOGArrayProperties)ArrayProperties).Properties = value; }
        }

        public override string ToString()
        {
            // Returns null when there is no caption, which list displays show as empty.
            return Caption;
        }
    }

}
