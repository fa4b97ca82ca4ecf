/*
 * Represents one named array property that can nest simple, complex and further array properties,
 * so the structure may be recursive. The three interface-typed collections are created once in the
 * constructor and have private setters, which keeps the casts to the concrete collection classes
 * valid. XmlSerializer reads and writes the nested entries through the list properties below as
 * SIMPLE_PROPERTY, COMPLEX_PROPERTY and ARRAY_PROPERTY elements, with name and caption as
 * attributes.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// FOGArrayProperty implementation, class representing groups of various properties(FogSimpleProperty, FOGComplexProperty, FOGArrayProperty)
    /// </summary>
    [Serializable]
    public sealed class FOGArrayProperty : IFOGArrayProperty
    {
        public FOGArrayProperty()
        {
            ArrayProperties = new FOGArrayProperties();
            ComplexProperties = new FOGComplexProperties();
            SimpleProperties = new FOGSimpleProperties();
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("caption")]
        public string Caption { get; set; }

        [XmlIgnore]
        public IFOGArrayProperties ArrayProperties { get; private set; }

        [XmlIgnore]
        public IFOGComplexProperties ComplexProperties { get; private set; }

        [XmlIgnore]
        public IFOGSimpleProperties SimpleProperties { get; private set; }



        [XmlElement(typeof(FogSimpleProperty), ElementName = "SIMPLE_PROPERTY")]
        public List<FogSimpleProperty> SimpleProperties_2
        {
            get { return ((FOGSimpleProperties)SimpleProperties).Properties; }
            // Replaces the inner list of the existing collection object rather than the collection
            // itself, so references already held to SimpleProperties stay valid.
            set { ((FOGSimpleProperties)SimpleProperties).Properties = value; }
        }

        [XmlElement(typeof(FOGComplexProperty), ElementName = "COMPLEX_PROPERTY")]
        public List<FOGComplexProperty> ComplexProperties_2
        {
            get { return ((FOGComplexProperties)ComplexProperties).Properties; }
            set { ((FOGComplexProperties)ComplexProperties).Properties = value; }
        }

        [XmlElement(typeof(FOGArrayProperty), ElementName = "ARRAY_PROPERTY")]
        public List<FOGArrayProperty> ArrayProperties_2
        {
            get { return ((FOGArrayProperties)ArrayProperties).Properties; }
            set { ((FOGArrayProperties)ArrayProperties).Properties = value; }
        }
    }
}
