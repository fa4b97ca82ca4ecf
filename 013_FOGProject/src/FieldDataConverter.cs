/*
 * Converts values copied from a source field into a target field by picking a rule for each source
 * field name. The same rule keys are used to find which of a set of field names matches a FOG
 * field. A dictionary becomes a value-mapping rule, a number becomes a multiplication rule, and
 * anything else gets the shared default rule.
 */
using System;
using System.Collections.Generic;

namespace FOG.Project
{
    using global::ESRI.ArcGIS.Geodatabase;

    using FOG.Interfaces;
    public class FieldDataConverter : IFieldDataConverter
    {
        #region Members

        private readonly IFogField m_fogField;

        /// <summary>
        /// One default rule instance is shared by every converter and every field without its own
        /// rule.
        /// </summary>
        private static readonly DefaultConvertingRule m_defaultRule = new DefaultConvertingRule();

        private readonly Dictionary<string, DefaultConvertingRule> m_rules = new Dictionary<string, DefaultConvertingRule>();

        #endregion

        #region Constructors

        public FieldDataConverter(IFogField fogField)
        {
            m_fogField = fogField;
        }

        public FieldDataConverter(IFogField fogField, Dictionary<string, object> sourceFieldsandRules) : this(fogField)
        {
            foreach (var keyValue in sourceFieldsandRules)
            {
                if (keyValue.Value is System.Collections.IDictionary)
                {
                    m_rules.Add(keyValue.Key, new MappedValueConvertingRule(keyValue.Value as System.Collections.IDictionary));
                }
                else if (keyValue.Value is int || keyValue.Value is double || keyValue.Value is short || keyValue.Value is float)
                {
                    m_rules.Add(keyValue.Key, new MultiplicationRule(keyValue.Value));
                }
                else
                {
                    m_rules.Add(keyValue.Key, m_defaultRule);
                }
            }
        }

        /// <summary>
        /// A null array adds nothing, and a repeated name throws from Dictionary.Add.
        /// </summary>
        public FieldDataConverter(IFogField fogField, params string[] fields)
            : this(fogField)
        {
            if (fields != null)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    m_rules.Add(fields[i], m_defaultRule);
                }
            }
        }

        #endregion

        public object ConvertFieldValue(object value, IField sourceField, IField targetField, bool tryToConvertValues)
        {
            // Indexing through the non-generic IDictionary returns null for an unknown name
            // instead of throwing, so fields without a rule use the default rule.
            return ((((System.Collections.IDictionary)m_rules)[sourceField.Name] as DefaultConvertingRule) ?? m_defaultRule).ConvertFieldValue(value, sourceField, targetField, tryToConvertValues);
        }

        /// <summary>
        /// Field names are collected in field order, so the returned index is the field's position
        /// in fields.
        /// </summary>
        public int GetAppropriateFieldIndex(IFields fields)
        {
            if (m_fogField != null)
            {
                List<string> commentsAndFieldNames = new List<string>();
                for (int i = 0, count = fields.FieldCount; i < count; i++)
                {
                    commentsAndFieldNames.Add(fields.get_Field(i).Name);
                }

                return GetAppropriateFieldIndex(commentsAndFieldNames);
            }
            return -1;
        }

        /// <summary>
        /// Tries three passes in order. First an exact match of any rule key, in the dictionary's
        /// enumeration order; then the FOG field's ESRIName; then any name containing a rule key,
        /// ignoring case. For example, key DIAM with fields ID and PIPE_DIAM matches in the third
        /// pass at index 1. Returns -1 when there is no FOG field or no match.
        /// </summary>
        public int GetAppropriateFieldIndex(IList<string> fields)
        {
            if (m_fogField != null)
            {
                int index;
                foreach (var fieldName in m_rules.Keys)
                {
                    index = fields.IndexOf(fieldName);
                    if (index > -1)
                    {
                        return index;
                    }
                }
                // The FOG field is cast to IDbSetField here, so it must implement that interface.
                if ((index = fields.IndexOf(((IDbSetField)m_fogField).ESRIName)) > -1)
                {
                    return index;
                }
                foreach (var fieldName in m_rules.Keys)
                {
                    for (int i = 0; i < fields.Count; i++)
                    {
                        if (fields[i].IndexOf(fieldName, StringComparison.CurrentCultureIgnoreCase) > -1)
                        {
                            return (i);
                        }
                    }
                }
            }
            return -1;
        }

        public ICollection<string> CorrespondingFields
        {
            get { return m_rules.Keys; }
        }

        /// <summary>
        /// A name that is already present keeps its existing rule, and the new rule is ignored.
        /// </summary>
        public void AddField(string fieldName, object rule)
        {
            if (!m_rules.ContainsKey(fieldName))
            {
                if (rule is System.Collections.IDictionary)
                {
                    m_rules.Add(fieldName, new MappedValueConvertingRule(rule as System.Collections.IDictionary));
                }
                else if (rule is int || rule is double || rule is short || rule is float)
                {
                    m_rules.Add(fieldName, new MultiplicationRule(rule));
                }
                else
                {
                    m_rules.Add(fieldName, m_defaultRule);
                }
            }
        }

        public void AddField(string fieldName)
        {
            if (!m_rules.ContainsKey(fieldName))
            {
                m_rules.Add(fieldName, m_defaultRule);
            }
        }
    }
}
