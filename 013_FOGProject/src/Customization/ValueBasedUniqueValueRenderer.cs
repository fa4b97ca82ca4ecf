using System.Collections.Generic;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Customization
{
    /// <summary>
    /// <see cref="IValueOrientedRenderer"/> that is based on <see cref="IUniqueValueRenderer"/>.
    /// </summary>
    /// <seealso cref="FOG.Common.MapUtils.FOGRenderers.BaseValueOrientedRenderer" />
    /// <seealso cref="FOG.Interfaces.IValueUniqueValueRenderer" />
    public class ValueBasedUniqueValueRenderer : BaseValueOrientedRenderer, IValueUniqueValueRenderer
    {
        /// <summary>
        /// Keyed by the value string; duplicate values are rejected by the dictionary, so each
        /// value has exactly one symbol and label.
        /// </summary>
        private Dictionary<string, ValueCorrespondence> m_correspondences = new Dictionary<string, ValueCorrespondence>();
        /// <summary>
        /// Keeps insertion order, which the dictionary does not promise; the legend is built from
        /// this list so classes appear in the order values were added.
        /// </summary>
        private IList<string> m_values = new List<string>();

        #region Properties

        /// <summary>
        /// Gets the count of value items.
        /// </summary>
        /// <value>
        /// The value items count.
        /// </value>
        public int ValuesCount
        {
            get { return m_correspondences.Count; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueBasedUniqueValueRenderer"/> class.
        /// </summary>
        public ValueBasedUniqueValueRenderer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueBasedUniqueValueRenderer"/> class.
        /// </summary>
        /// <param name="esriRenderer">The esri renderer.</param>
        public ValueBasedUniqueValueRenderer(IUniqueValueRenderer esriRenderer)
        {
            // The field initialisers already created these; the constructor recreates them empty
            // before copying the ESRI renderer's classes.
            m_correspondences = new Dictionary<string, ValueCorrespondence>();
            m_values = new List<string>();

            // Copies values in the ESRI renderer's index order, so legend order matches the source
            // renderer. A value repeated there makes AddCorrespondence throw.
            int valueCount = esriRenderer.ValueCount;
            for (int valueIndex = 0; valueIndex < valueCount; ++valueIndex)
            {
                string value = esriRenderer.get_Value(valueIndex);

                ISymbol symbol = esriRenderer.get_Symbol(value);
                string label = esriRenderer.get_Label(value);

                AddCorrespondence(value, symbol, label);
            }
        }
        #endregion

        #region IValueOrientedRenderer

        /// <summary>
        /// Makes the legend group for the current renderer.
        /// </summary>
        /// <returns>
        /// New instance of the <see cref="T:ESRI.ArcGIS.Carto.ILegendGroup" />.
        /// </returns>
        public override ILegendGroup MakeLegendGroup()
        {
            ILegendGroup result = new LegendGroupClass();

            // Walks the ordered list, not the dictionary, so legend classes follow insertion
            // order; every listed value also has a dictionary entry because both are filled
            // together.
            var valuesCount = m_values.Count;
            for (var valueIndex = 0; valueIndex < valuesCount; ++valueIndex)
            {
                string value = m_values[valueIndex];
                ValueCorrespondence valueCorrespondence = m_correspondences[value];

                ILegendClass legendClass = new LegendClassClass();

                // Label doubles as the description.
                legendClass.Description = valueCorrespondence.Label;
                legendClass.Label = valueCorrespondence.Label;
                legendClass.Symbol = valueCorrespondence.Symbol;

                result.AddClass(legendClass);
            }

            return result;
        }

        /// <summary>
        /// Gets the <see cref="T:ESRI.ArcGIS.Display.ISymbol" /> for the given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="additionalInfo">Addition renderer specific info.</param>
        /// <returns>
        /// <see cref="T:ESRI.ArcGIS.Display.ISymbol" /> instance.
        /// </returns>
        public override ISymbol GetSymbol(object value, object additionalInfo)
        {
            ISymbol symbolImage = null;

            ValueCorrespondence valueCorrespondence;
            // Lookup is by the value's string form, so a numeric 5 matches the key "5". A null
            // value throws here.
            if (m_correspondences.TryGetValue(value.ToString(), out valueCorrespondence))
            {
                symbolImage = valueCorrespondence.Symbol;
            }

            // Covers both an unknown value and a known value stored with a null symbol.
            if (symbolImage == null)
                symbolImage = this.DefaultSymbol;

            return symbolImage;
        }
        #endregion

        #region IValueUniqueValueRenderer

        /// <summary>
        /// Adds the correspondence of symbol and label for value.
        /// </summary>
        /// <param name="value">The value to add correspondence for.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="label">The label.</param>
        public void AddCorrespondence(string value, ISymbol symbol, string label)
        {
            ValueCorrespondence valueCorrespondende = new ValueCorrespondence(value, symbol, label);

            // List and dictionary must stay in step. The list is appended first, so a duplicate
            // key leaves an extra list entry when the dictionary Add throws.
            m_values.Add(valueCorrespondende.Value);
            m_correspondences.Add(valueCorrespondende.Value, valueCorrespondende);
        }

        /// <summary>
        /// Gets the values of the renderer.
        /// </summary>
        /// <value>
        /// The values.
        /// </value>
        public IList<string> Values
        {
            // The live list is returned; adding to it directly bypasses the dictionary and breaks
            // MakeLegendGroup with a missing key.
            get { return m_values; }
        }

        /// <summary>
        /// Gets the value correspondence.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="symbol">The symbol for value.</param>
        /// <param name="label">The label for value.</param>
        public void GetCorrespondence(string value, out ISymbol symbol, out string label)
        {
            // Throws KeyNotFoundException for a value that was never added, unlike GetSymbol,
            // which falls back to the default symbol.
            ValueCorrespondence valueCorrespondence = m_correspondences[value];

            symbol = valueCorrespondence.Symbol;
            label = valueCorrespondence.Label;
        }

        #endregion

        #region Internal class ValueCorrespondence

        /// <summary>
        /// Renderer value information.
        /// </summary>
        private class ValueCorrespondence
        {
            #region Properties

            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            /// <value>
            /// The value.
            /// </value>
            public string Value { get; set; }

            /// <summary>
            /// Gets or sets the symbol.
            /// </summary>
            /// <value>
            /// The symbol.
            /// </value>
            public ISymbol Symbol { get; set; }

            /// <summary>
            /// Gets or sets the label.
            /// </summary>
            /// <value>
            /// The label.
            /// </value>
            public string Label { get; set; }

            #endregion

            /// <summary>
            /// Initializes a new instance of the <see cref="ValueCorrespondence"/> class.
            /// </summary>
            /// <param name="value">The value.</param>
            /// <param name="symbol">The symbol.</param>
            /// <param name="label">The label.</param>
            public ValueCorrespondence(string value, ISymbol symbol, string label)
            {
                this.Value = value;
                this.Symbol = symbol;
                this.Label = label;
            }
        }
        #endregion
    }
}
