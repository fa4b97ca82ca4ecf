/*
 * Fluent builder that gathers the settings for a standard result layer and turns them into a
 * FogStandardResultLayerConstructionParameters object. ForStandardLayer hands out a fresh
 * BuildSession on each access, each With or BasedOn method stores one setting and returns the same
 * session for chaining, and Build validates the required settings before creating the parameters.
 * Full name, feature class and display field must be set; the joint table defaults to an empty
 * string, and the color scheme and symbol provider may stay null.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Results.ResultLayers
{
    public class FogResultLayerDefinitionBuilder
    {
        /// <summary>
        /// A new session on every access, so two chains never share state.
        /// </summary>
        public static BuildSession ForStandardLayer
        {
            get { return new BuildSession(); }
        }

        public class BuildSession
        {
            IFogResultLayerFullName m_fullName;
            string m_classElementName;
            /// <summary>
            /// Stays empty rather than null when no joint table is chained, and Build passes it on
            /// as is.
            /// </summary>
            string m_tableElementName = string.Empty;
            string m_displayFieldName;
            /// <summary>
            /// Set together with the display field by the two legend methods, so any session that
            /// passes Validate has it set.
            /// </summary>
            SimulationResultsValueType m_resultsValueType;
            IFogResultLayerColorScheme m_customColorScheme;
            IDefaultSymbolProvider m_defaultSymbolProvider;

            /// <summary>
            /// Use specified full name of layer
            /// </summary>
            /// <param name="fullName"></param>
            public BuildSession WithFullName(IFogResultLayerFullName fullName)
            {
                m_fullName = fullName;
                return this;
            }

            /// <summary>
            /// Main feature class, used as source of rendering
            /// </summary>
            /// <param name="elementName">certain database</param>
            public BuildSession BasedOnFeatureClass(string elementName)
            {
                m_classElementName = elementName;
                return this;
            }

            /// <summary>
            /// Main data source (feature class (or point feature class)) that contains display value
            /// </summary>
            /// <param name="elementName">certain database</param>
            public BuildSession AndBasedOnJointTable(string elementName)
            {
                m_tableElementName = elementName;
                return this;
            }

            /// <summary>
            /// Main feature class field, that must contain legend data
            /// </summary>
            /// <param name="internalFieldName">internal representation</param>
            public BuildSession WithIntervalLegendBasedOnField(string internalFieldName)
            {
                m_displayFieldName = internalFieldName;
                // Interval legends use class breaks (NumericRange).
                m_resultsValueType = SimulationResultsValueType.NumericRange;
                return this;
            }

            /// <summary>
            /// Main feature class field, that must contain legend data
            /// </summary>
            /// <param name="internalFieldName">internal representation</param>
            public BuildSession WithUniqueValueLegendBasedOnField(string internalFieldName)
            {
                m_displayFieldName = internalFieldName;
                // A later legend call overwrites both field and type, so only the last one chained
                // counts.
                m_resultsValueType = SimulationResultsValueType.UniqueValues;
                return this;
            }

            /// <summary>
            /// Use custom color scheme
            /// </summary>
            /// <param name="colorScheme"></param>
            public BuildSession WithCustomColorScheme(IFogResultLayerColorScheme colorScheme)
            {
                // Passing null here is the same as not calling it: Build then uses the constructor
                // overload without a scheme.
                m_customColorScheme = colorScheme;
                return this;
            }

            public BuildSession WithDefaultSymbols(IDefaultSymbolProvider defaultSymbolProvider)
            {
                this.m_defaultSymbolProvider = defaultSymbolProvider;
                return this;
            }

            public FogStandardResultLayerConstructionParameters Build()
            {
                this.Validate();
                // The two overloads differ only in the color scheme argument; the one without it
                // is used when no scheme was chained.
                if (m_customColorScheme == null)
                {
                    return new FogStandardResultLayerConstructionParameters(
                        m_fullName,
                        m_classElementName,
                        m_tableElementName,
                        m_displayFieldName,
                        m_resultsValueType,
                        this.m_defaultSymbolProvider);
                }
                else
                {
                    return new FogStandardResultLayerConstructionParameters(
                        m_fullName,
                        m_classElementName,
                        m_tableElementName,
                        m_displayFieldName,
                        m_resultsValueType,
                        m_customColorScheme,
                        this.m_defaultSymbolProvider);
                }
            }

            /// <summary>
            /// Checks only the three required settings; the joint table, color scheme and symbol
            /// provider may be empty or null.
            /// </summary>
            private void Validate()
            {
                if (m_fullName == null)
                    throw new InvalidOperationException("Full name is not specified");
                if (String.IsNullOrEmpty(m_classElementName))
                    throw new InvalidOperationException("Main feature class name is not specified");
                if (String.IsNullOrEmpty(m_displayFieldName))
                    throw new InvalidOperationException("Main feature class name is not specified");
            }
        }
    }
}
