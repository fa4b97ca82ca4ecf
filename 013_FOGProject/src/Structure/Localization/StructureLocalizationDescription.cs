/*
 * Holds one culture's list of name/value translation rules as XML-serializable data. It can merge
 * in rules from another localization without overriding names it already has.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.Structure.Localization
{
    [System.Serializable ]
    [XmlRoot( ElementName = "Localization", IsNullable = false, Namespace = "http://www.galrovel.no" )]
    public class StructureLocalizationDescription
    {
        public StructureLocalizationDescription()
        {
            // Ensures TranslationRules is non-null, so Add can enumerate it right after
            // construction.
            InitializeTranslationRules();
        }

        /// <summary>
        /// Gets or sets the culture corresponding to localization source.
        /// </summary>
        /// <value>
        /// The culture.
        /// </value>
        [XmlAttribute( "Culture" )]
        public string Culture { get; set; }

        [XmlElement( ElementName = "Data", Type = typeof( TranslationRuleDefinition ) )]
        public List<TranslationRuleDefinition> TranslationRules { get; set; }

        /// <summary>
        /// Adds the specified localization source to this structure localization.
        /// </summary>
        /// <param name="other">The localization source to be appended..</param>
        public void Add(StructureLocalizationDescription other)
        {
            // Names present before the merge win: existing X=A merged with incoming X=B and Y=C
            // leaves X=A and adds Y=C. Incoming rule objects are added as they are, not copied,
            // and two incoming rules with the same new name are both added.
            HashSet<string> translationNames = new HashSet<string>();

            foreach ( TranslationRuleDefinition translationRule in TranslationRules )
                translationNames.Add( translationRule.Name );

            foreach ( TranslationRuleDefinition translationRule in other.TranslationRules )
            {
                if ( !translationNames.Contains( translationRule.Name ) )
                    TranslationRules.Add( translationRule );
            }
        }

        /// <summary>
        /// Restores an empty list if TranslationRules was set to null after construction.
        /// </summary>
        public void Initialize()
        {
            InitializeTranslationRules();
        }

        private void InitializeTranslationRules()
        {
            if ( TranslationRules == null )
                TranslationRules = new List<TranslationRuleDefinition>();
        }
    }
}
