/*
 * Defines the labelling task for road areas. It fixes three label entries: the area name, the
 * storm inlet ID and a scaled, formatted total area taken from the element's area field.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Areas
{
    using FOG.Interfaces;

    using Properties;

    /// <summary>
    /// Erzeugt eine Beschriftung für Straßenflächen.
    /// </summary>
    public class He7RoadSiteAreaLabelingTask : He7SiteAreaLabelingTask
    {
        #region Public Constructors
        /// <summary>
        /// Passes the target element and the road layer name to the base task.
        /// </summary>
        public He7RoadSiteAreaLabelingTask(IFogElement targetElement) : base(targetElement, Resources.LABELING_ROAD_LAYER_NAME)
        {
            // These entries are always present. For the total area, a stored value of 8000 is
            // multiplied by 0.0001 to give 0.8, which is then formatted with a precision of 3.
            // IncludeLeadingDigit applies to values below one like this one.
            ImmutableGenerators = new List<ILabellingEntryGenerator>
            {
                
                new PresetFieldEntryGenerator(Resources.LABEL_FIELD_AREA_AREA_ID_ALIAS, "Name"),
                new PresetFieldEntryGenerator(Resources.LABEL_FIELD_AREA_STORM_INLET_ID_ALIAS,
                    "StormInletID"),
                new ImmutableFieldEntryGenerator(Resources.LABEL_FIELD_AREA_TOTAL_AREA_ALIAS,
                    new FOG.Project.HystemExtran7.Settings.Labelling.LabelGenerators.FormattedNumericDatabaseFieldExpression(
                        targetElement.Fields.AreaFieldName, Resources.LABEL_FIELD_AREA_TOTAL_AREA_ALIAS)
                    {
                        Precision = 3,
                        PreparatoryVariableName = "roadTotalArea",
                        IncludeLeadingDigit = true,
                        Factor = 0.0001
                    }),
            };
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Erstellt eine neue Instanz einer konkreten Implementierung.
        /// </summary>
        /// <returns>Eine neue Instanz.</returns>
        protected override He7SiteAreaLabelingTask CreateNew()
        {
            // Returns a new task bound to the same element, and its constructor rebuilds the
            // generator list.
            return new He7RoadSiteAreaLabelingTask(m_targetElement);
        }
        #endregion Protected Methods
    }
}
