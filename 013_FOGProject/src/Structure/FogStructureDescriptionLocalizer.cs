/*
 * Maps object names to localized text, using translation rules merged from one or more
 * descriptions, and returns the name itself when no rule exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Project.Structure.Localization;

namespace FOG.Project.Structure {
	public class FogStructureDescriptionLocalizer {
		private readonly Dictionary<string, TranslationRuleDefinition> m_localizationRules;

		public FogStructureDescriptionLocalizer(params StructureLocalizationDescription[] descriptions) {
			if (descriptions == null || descriptions.Length == 0)
				throw new ArgumentNullException("descriptions");

			m_localizationRules = new Dictionary<string, TranslationRuleDefinition>();

			// Culture is taken from the first description only.
			Culture = descriptions[0].Culture;

			var descriptionsToLoad = descriptions.Where(d => d != null);
			// Iterating in reverse lets earlier descriptions overwrite later ones, so for a
			// duplicate rule name the rule from the first description wins.
			foreach (var description in descriptionsToLoad.Reverse())
				foreach (var rule in description.TranslationRules)
					m_localizationRules[rule.Name] = rule;
		}
		/// <summary>
		/// Copies the prototype's rules, then lays the given descriptions over them with the same
		/// first-wins order. The prototype itself is left unchanged.
		/// </summary>
		public FogStructureDescriptionLocalizer(FogStructureDescriptionLocalizer prototype, params StructureLocalizationDescription[] descriptions) {
			Culture = prototype.Culture;

			m_localizationRules = new Dictionary<string, TranslationRuleDefinition>();
			//Слепок всего множества правил перевода.
			foreach (var rule in prototype.m_localizationRules)
				m_localizationRules[rule.Key] = rule.Value;

			foreach (var description in Enumerable.Reverse(descriptions))
				foreach (var rule in description.TranslationRules)
					m_localizationRules[rule.Name] = rule;
		}

		/// <summary>
		/// Возвращает локализованную строку.
		/// </summary>
		/// <param name="name">Имя объекта, локализация которого нужна.</param>
		/// <returns>Локализованное значение.</returns>
		public string Localize(string name) {
			// A null name throws, because Dictionary lookups reject null keys.
			TranslationRuleDefinition localizationRule;
			return m_localizationRules.TryGetValue(name, out localizationRule)
				? localizationRule.Value
				: name;
		}

		public string Culture { get; private set; }
	}
}
