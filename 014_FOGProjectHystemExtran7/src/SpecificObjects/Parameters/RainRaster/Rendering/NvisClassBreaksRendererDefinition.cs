/*
 * Holds an ordered list of class-break items for a rain-raster renderer, each with a fixed
 * threshold plus a label and color that can be set. Items keep the order in which Add was called,
 * and Breaks gives back the stored list itself rather than a copy.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Display;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering
{
    internal class NvisClassBreaksRendererDefinition
    {
        #region Public interface

        public void Add(NvisClassBreaksRendererItemDefinition item)
        {
            m_definitions.Add(item);
        }

        /// <summary>
        /// Enumerates the items in the order they were added; no sorting by threshold happens here.
        /// </summary>
        public IEnumerable<NvisClassBreaksRendererItemDefinition> Breaks
        {
            get
            {
                return m_definitions;
            }
        }

        public int BreakCount
        {
            get
            {
                return m_definitions.Count;
            }
        }

        #endregion Public interface

        #region Private details

        private readonly IList<NvisClassBreaksRendererItemDefinition> m_definitions =
            new List<NvisClassBreaksRendererItemDefinition>();

        #endregion Private details
    }

    internal class NvisClassBreaksRendererItemDefinition
    {
        /// <summary>
        /// The threshold is fixed at construction; Label and Color start null until they are
        /// assigned.
        /// </summary>
        public NvisClassBreaksRendererItemDefinition(double breakThreshold)
        {
            Break = breakThreshold;
        }

        public double Break { get; private set; }

        public string Label { get; set; }

        public IColor Color { get; set; }
    }
}
