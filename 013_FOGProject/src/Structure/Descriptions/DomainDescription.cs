/*
 * Describes a coded domain as XML-serializable data: two names, a field type and an array of
 * code/name values. The rest of the program sees it through the IFogDbSetDomainDefinition and
 * IFogDbSetDomainValue interfaces. The constructor always leaves Values as an empty array, and
 * Initialize does the same whenever Values is null, so the interface projection and Clone can
 * enumerate it.
 */
using System;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
    [Serializable]
    public class DomainDescription : IFogDbSetDomainDefinition
    {
        public DomainDescription()
        {
            // Coded is the default; a FieldType attribute present in the XML overwrites it when
            // the object is deserialized.
            FieldType = DomainFieldType.Coded;
            InitializeValues();
        }

        [System.Xml.Serialization.XmlAttribute( "InternalName" )]
        public string InternalName { get; set; }
        
        [System.Xml.Serialization.XmlAttribute( "DatabaseName" )]
        public string DatabaseName { get; set; }

        [System.Xml.Serialization.XmlAttribute( "FieldType" )]
        public DomainFieldType FieldType { get; set; }

        [System.Xml.Serialization.XmlArray( "Values" )]
        [System.Xml.Serialization.XmlArrayItem( typeof( DomainValue ), ElementName = "Value" )]
        public DomainValue[] Values { get; set; }

        /// <summary>
        /// Builds a new array on every access, so changing which items the returned array holds
        /// does not change Values.
        /// </summary>
        IFogDbSetDomainValue[] IFogDbSetDomainDefinition.Values 
            => Values.Cast<IFogDbSetDomainValue>().ToArray();

        public void Initialize()
        {
            // Keeps any loaded values and only restores an empty array when Values was set to null
            // after construction.
            if ( Values == null )
                InitializeValues();
        }

        private void InitializeValues()
        {
            Values = new DomainValue[ 0 ];
        }

        public DomainDescription Clone()
        {
            // Each DomainValue is copied into a new object, so editing a clone's values leaves the
            // source untouched; Values must be non-null here.
            return new DomainDescription()
                       {
                           DatabaseName = DatabaseName,
                           InternalName = InternalName,
                           FieldType = FieldType,
                           Values = Values.Select(v => new DomainValue()
                                                           {
                                                               Code = v.Code,
                                                               NameTag = v.NameTag
                                                           }).ToArray()
                       };
        }
    }

    [Serializable]
    public class DomainValue : IFogDbSetDomainValue
    {
        [System.Xml.Serialization.XmlAttribute("Code")]
        public int Code { get; set; }

        /// <summary>
        /// The interface's Name is the stored NameTag; no translation is applied at this level.
        /// </summary>
        string IFogDbSetDomainValue.Name => NameTag;

        [System.Xml.Serialization.XmlAttribute("NameTag")]
        public string NameTag { get; set; }
    }
}
