using System;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Structure.Localization;

namespace FOG.Project.Structure
{
    /// <summary>
    /// Pairs one language-independent structure with all its translations; the translation array is
    /// shared, not copied.
    /// </summary>
    public class LocalizableStructureDescription
    {
        /// <summary>
        ///     Gets the structure description independent from localization.
        /// </summary>
        /// <value>
        ///     The invariant structure description.
        /// </value>
        public StructureDescription InvariantStructureDescription { get; }

        /// <summary>
        /// Gets the localization descriptions.
        /// </summary>
        /// <value>
        /// The localization descriptions.
        /// </value>
        public StructureLocalizationDescription[] LocalizationDescriptions { get; }
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="LocalizableStructureDescription" /> class.
        /// </summary>
        /// <param name="invariantStructureDescription">The invariant structure description.</param>
        /// <param name="localizationDescriptions">The localization descriptions.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="invariantStructureDescription" /> or
        ///     <paramref name="localizationDescriptions" /> is null.
        /// </exception>
        public LocalizableStructureDescription(StructureDescription invariantStructureDescription,
            StructureLocalizationDescription[] localizationDescriptions)
        {
            if (invariantStructureDescription == null)
                throw new ArgumentNullException(nameof(invariantStructureDescription));

            if (localizationDescriptions == null)
                throw new ArgumentNullException(nameof(localizationDescriptions));
            
            InvariantStructureDescription = invariantStructureDescription;
            LocalizationDescriptions = localizationDescriptions;
        }

        public LocalizableStructureDescription Clone()
        {
            // Only the invariant part is cloned; the clone keeps the same LocalizationDescriptions
            // array as the original.
            return new LocalizableStructureDescription((StructureDescription)InvariantStructureDescription.Clone(), LocalizationDescriptions);
        }
    }

    public class LocalizedStructureDescription : IDatabaseStructureDefinition, ILocalizing
    {
        #region Variables

        private readonly LocalizableStructureDescription m_structureDescription;
        private readonly FogStructureDescriptionLocalizer m_structureLocalizer;

        #endregion

        /// <summary>
        ///     Initializes a new instance of <see cref="LocalizedStructureDescription" /> class,
        ///     localized to the specified language according to localization information
        ///     and fallen back to the default language if it's unavailable.
        /// </summary>
        /// <param name="structureDescription">The localizable structure description.</param>
        /// <param name="language">The language.</param>
        /// <param name="defaultLanguage">The default language.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="structureDescription"/> or
        ///     <paramref name="language"/> or
        ///     <paramref name="defaultLanguage"/> is null.
        /// </exception>
        public LocalizedStructureDescription(LocalizableStructureDescription structureDescription,
            System.Globalization.CultureInfo language, System.Globalization.CultureInfo defaultLanguage)
        {
            if (structureDescription == null)
                throw new ArgumentNullException(nameof(structureDescription));

            if (language == null)
                throw new ArgumentNullException(nameof(language));

            if (defaultLanguage == null)
                throw new ArgumentNullException(nameof(defaultLanguage));
            
            m_structureDescription = structureDescription;

            // Order matters: the requested language comes first and the default second, so the
            // localizer can fall back in that order.
            StructureLocalizationDescription[] localizationCandidates =
                GetApplicableLocalizations(
                    language, defaultLanguage, m_structureDescription.LocalizationDescriptions);

            m_structureLocalizer = new FogStructureDescriptionLocalizer(localizationCandidates);
        }

        /// <summary>
        ///     Gets the localization sources.
        /// </summary>
        private StructureLocalizationDescription[] GetApplicableLocalizations(System.Globalization.CultureInfo language,
            System.Globalization.CultureInfo defaultLanguage, StructureLocalizationDescription[] localizations)
        {
            // Culture names are matched by exact string comparison with CultureInfo.Name, so "en"
            // does not match "en-US".
            var languageLocalization =
                m_structureDescription.LocalizationDescriptions.FirstOrDefault(d => d.Culture == language.Name);

            var defaultLanguageLocalization =
                m_structureDescription.LocalizationDescriptions.FirstOrDefault(d => d.Culture == defaultLanguage.Name);

            // Missing localizations are dropped; the result may hold zero, one or two entries, and
            // both are the same object when the two languages share a name.
            return new[] {languageLocalization, defaultLanguageLocalization}.Where(l => l != null).ToArray();
        }

        /// <summary>
        ///     Gets the struture description.
        /// </summary>
        /// <value>
        ///     The structure description.
        /// </value>
        public StructureDescription InvariantStructureDescription => m_structureDescription.InvariantStructureDescription;

        /// <summary>
        ///     Gets the all structure elements.
        /// </summary>
        /// <returns>
        ///     All structure elements (features or non-spatial tables).
        /// </returns>
        public System.Collections.Generic.IEnumerable<IDatabaseStructureElementDefinition> Elements
        {
            get { return InvariantStructureDescription.Elements; }
        }

        public System.Collections.Generic.IEnumerable<IFogDbSetDomainDefinition> Domains
        {
            get { return InvariantStructureDescription.Domains; }
        }

        /// <summary>
        /// Localizes the string's value.
        /// </summary>
        /// <param name="name">The string with name to localize.</param>
        /// <returns>
        /// The value of localized string.
        /// </returns>
        public string Localize(string name)
        {
            return m_structureLocalizer.Localize(name);
        }
    }
}
