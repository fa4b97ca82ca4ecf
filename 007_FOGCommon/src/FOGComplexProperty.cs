/*
 * Represents one named complex property whose content is a further set of simple, complex and
 * array properties, so the tree can nest to any depth. Its three collections are made in the
 * constructor and never replaced, because their setters are private. This keeps the casts to
 * FOGSimpleProperties, FOGComplexProperties and FOGArrayProperties valid. XmlSerializer maps the
 * nested entries to SIMPLE_PROPERTY, COMPLEX_PROPERTY and ARRAY_PROPERTY child elements through
 * the list properties, and maps Name and Caption to attributes.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Xml.Serialization;


namespace FOG.Common
{
    /// <summary>
    /// FOGComplexProperty implementation representing a complex property with a list of sub properties(FogComplexProperty, FOGArrayProperty, FogSimpleProperty)
    /// </summary>
    [Serializable]
    public sealed class FOGComplexProperty : IFOGComplexProperty
    {
        public FOGComplexProperty()
        {
            ComplexProperties = new FOGComplexProperties();
            ArrayProperties = new FOGArrayProperties();
            SimpleProperties = new FOGSimpleProperties();
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("caption")]
        public string Caption { get; set; }

        [XmlIgnore]
        public IFOGComplexProperties ComplexProperties { get; private set; }

        [XmlIgnore] 
        public IFOGArrayProperties ArrayProperties { get; private set; }

        [XmlIgnore]
        public IFOGSimpleProperties SimpleProperties { get; private set; }


        [XmlElement(typeof(FogSimpleProperty), ElementName = "SIMPLE_PROPERTY")]
        public List<FogSimpleProperty> SimpleProperties_2
        {
            get { return ((FOGSimpleProperties)SimpleProperties).Properties; }
            // Setting swaps the list inside the existing collection, so code already holding
            // SimpleProperties sees the new entries.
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
