/*
 * Root of a database structure description: elements, relationships and domains under the
 * Structure XML root. Initialize prepares a loaded or cloned structure by replacing null
 * collections, initializing each child and then linking relationships into the fields they name;
 * InitializeAsSubstructure does the same without that linking. Clone builds a new structure from
 * cloned children and initializes it.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]    
    [XmlRoot(ElementName = "Structure",Namespace = "http://www.mapschema.example",IsNullable = false)]    
    public class StructureDescription:IDatabaseStructureDefinition
    {
        public StructureDescription()
        {
            // A new instance starts with empty, initialized collections, so callers can add to
            // them without null checks.
            InitializeElements();
            InitializeRelationships();
            InitializeDomains();
        }

        [XmlArray("Elements")]
        [XmlArrayItem("Element", typeof (ElementDescription))]
        public List<ElementDescription> Elements { get; set; }

        IEnumerable<IDatabaseStructureElementDefinition> IDatabaseStructureDefinition.Elements
        {
            get { return Elements; }
        }
        
        [XmlElement("Relationships", typeof(RelationshipsCollectionDescription))]
        public RelationshipsCollectionDescription Relationships { get; set; }

        [XmlArray("Domains")]
        [XmlArrayItem("Domain", typeof (DomainDescription))]
        public List<DomainDescription> Domains { get; set; }

        IEnumerable<IFogDbSetDomainDefinition> IDatabaseStructureDefinition.Domains
        {
            get { return Domains; }
        }

        public void Initialize()
        {
            InitializeElements();
            InitializeRelationships();
            InitializeDomains();

            // Runs after the three initializers so the propagator sees non-null Elements and
            // Relationships with their children initialized.
            PropagetRelationshipsToElements();
        }

        /// <summary>
        /// Relationship lookups are still built, but fields get no Origin or
        /// destination-relationship links.
        /// </summary>
        public void InitializeAsSubstructure()
        {
            InitializeElements();
            InitializeRelationships();
            InitializeDomains();
        }

        private void InitializeElements()
        {
            if (Elements == null)
            {
                Elements = new List<ElementDescription>();
            }

            foreach (var element in Elements)
            {
                element.Initialize();
            }
        }

        private void InitializeDomains()
        {
            if (Domains == null)
            {
                Domains = new List<DomainDescription>();
            }

            foreach (var domain in Domains)
            {
                domain.Initialize();
            }
        }

        private void InitializeRelationships()
        {
            if (Relationships == null)
            {
                Relationships = new RelationshipsCollectionDescription();
            }

            // Runs even for an existing collection, since its lookups are filled only here or by
            // Add.
            Relationships.Initialize();
        }

        private void PropagetRelationshipsToElements()
        {
            var propagator = new RelationshipsPropagatorToElements {Elements = Elements, Relationships = Relationships};
            propagator.Propagate();
        }

        public IDatabaseStructureDefinition Clone()
        {
            // Starts from the constructor's empty collections and fills them with cloned children;
            // the final Initialize links the cloned relationships to the cloned fields.
            var clone = new StructureDescription();

            foreach (var domain in Domains)
            {
                clone.Domains.Add(domain.Clone());
            }

            foreach (var element in Elements)
            {
                clone.Elements.Add(element.Clone());
            }

            foreach (var relationship in Relationships)
            {
                clone.Relationships.Add(relationship.Clone());
            }

            clone.Initialize();

            return clone;
        }
    }
}
