/*
 * Holds an element's field list and the names of its ID and face-ID fields, read from XML
 * attributes. Initialize must run after loading: it rebuilds the XML-ignored IdFieldInternalNames
 * list from the two ID attributes, fills a missing face-ID name and initializes every field. Clone
 * copies these settings and clones each field.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]    
    public class FieldsDescription : IDatabaseStructureFieldSetDefinition
    {
        public FieldsDescription()
        {
            InitializeFields();

            IdFieldInternalNames = new List<string>();
        }

        [XmlAttribute(AttributeName = "IdFieldInternalName")]
        public string IdFieldInternalName { get; set; }

        [XmlAttribute(AttributeName = "MultipleIdFieldInternalNames")]
        public string MultipleIdFieldInternalNames { get; set; }

        /// <summary>
        /// Not serialized; it is filled only by InitializeIdFields, so it stays empty until
        /// Initialize runs.
        /// </summary>
        [XmlIgnore]
        public List<string> IdFieldInternalNames { get; set; }

        [XmlAttribute(AttributeName = "FaceIdFieldInternalName")]
        public string FaceIdFieldInternalName { get; set; }

        /// <summary>
        /// Fields appear as repeated FieldDescription elements directly under this element, with no
        /// wrapping element.
        /// </summary>
        [XmlElement(ElementName = "FieldDescription", Type = typeof (FieldDescription))]
        public List<FieldDescription> Fields { get; set; }

        IEnumerable<IDatabaseStructureFieldDefinition> IDatabaseStructureFieldSetDefinition.Fields
        {
            get { return Fields; }
        }

        public void Initialize()
        {
            if (Fields == null)
            {
                InitializeFields();
            }

            InitializeIdFields();

            foreach (FieldDescription field in Fields)
            {
                field.Initialize();
            }
        }

        private static readonly char[] Separators = new[] { ',', ';' };

        private void InitializeIdFields()
        {
            if (IdFieldInternalNames == null)
            {
                IdFieldInternalNames = new List<string>();
            }
            else
            {
                // Clearing instead of appending keeps repeated Initialize calls from duplicating
                // names.
                IdFieldInternalNames.Clear();
            }

            // The multi-name attribute takes precedence: "A;B,,C" splits on commas and semicolons,
            // drops the empty piece and gives A, B, C, after which IdFieldInternalName is
            // overwritten with "A". Spaces are not trimmed, so "A; B" gives "A" and " B".
            if (!string.IsNullOrEmpty(MultipleIdFieldInternalNames))
            {
                string[] names = MultipleIdFieldInternalNames.Split(Separators, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (var name in names)
                {
                    IdFieldInternalNames.Add(name);
                }

                IdFieldInternalName = IdFieldInternalNames.FirstOrDefault();
            }
            else if (!string.IsNullOrEmpty(IdFieldInternalName))
            {
                IdFieldInternalNames.Add(IdFieldInternalName);
            }

            // An unset face-ID name defaults to the first ID name, or stays null when there are no
            // ID names.
            if (string.IsNullOrEmpty(FaceIdFieldInternalName))
            {
                FaceIdFieldInternalName = IdFieldInternalNames.FirstOrDefault();
            }
        }

        private void InitializeFields()
        {
            Fields = new List<FieldDescription>();
        }


        public FieldsDescription Clone()
        {
            return new FieldsDescription
            {
                Fields = Fields.Select(f => f.Clone()).ToList(),
                FaceIdFieldInternalName = FaceIdFieldInternalName,
                IdFieldInternalName = IdFieldInternalName,
                IdFieldInternalNames = IdFieldInternalNames,
                MultipleIdFieldInternalNames = MultipleIdFieldInternalNames
            };
        }
    }
}
