/*
 * Turns the class breaks from a subclass into a classified color-ramp raster renderer for a map
 * layer. AssignRasterRenderer first builds a definition that pairs each break with a ramp color
 * and a label. It then creates the renderer from that definition, puts it on the layer, and writes
 * the labels last. Subclasses supply the breaks, the value scaling for labels and the label
 * format. ColorRampConstructor must be set before a definition is built.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering;

namespace FOG.Project.HystemExtran7.Structure
{
    internal abstract class NvisPregeneratedClassRendererConstructor : NvisRasterRendererConstructor
    {
        #region [ Abstract method declarations ]
        /// <summary>
        /// Each returned entry becomes one renderer item, in the same order.
        /// </summary>
        protected abstract double[] GetClassBreaks();

        protected abstract double GetFormattedValue(double value);

        /// <summary>
        /// Returns a composite format item for the given argument index; labels join these into
        /// range formats.
        /// </summary>
        protected abstract string GetLableFormatString(int formatIndex);
        #endregion

        #region Properties

        /// <summary>
        /// Subclasses divide raw raster values by this before labelling them.
        /// </summary>
        protected const double RASTER_DATA_DENOMINATOR = 100.0;

        public NvisColorRampConstructor ColorRampConstructor { get; set; }

        #endregion

        #region Overrides of NvisRasterRendererConstructor

        public override void AssignRasterRenderer(ESRI.ArcGIS.Carto.ILayer layer)
        {
            NvisClassBreaksRendererDefinition rendererDefinition = CreateRendererDefinition();
            DoAssignRasterRenderer(layer, rendererDefinition);
        }

        private void DoAssignRasterRenderer(ESRI.ArcGIS.Carto.ILayer layer, NvisClassBreaksRendererDefinition rendererDefinition)
        {
            ESRI.ArcGIS.Carto.IRasterRenderer rasterRenderer = CreateRenderer(rendererDefinition);
            AssignRendererToLayer(layer, rasterRenderer);
            // The labels are written only after the renderer has been built and assigned to the
            // layer.
            UpdateLabels(rendererDefinition, rasterRenderer);
        }

        #endregion

        internal NvisClassBreaksRendererDefinition CreateRendererDefinition()
        {
            double[] classBreaks = GetClassBreaks();
            return CreateRendererDefinition(classBreaks);
        }

        private NvisClassBreaksRendererDefinition CreateRendererDefinition(double[] breaks)
        {
            NvisClassBreaksRendererDefinition rendererDefinition = new NvisClassBreaksRendererDefinition();

            ESRI.ArcGIS.Display.IColorRamp ramp = CreateColorRamp();
            // The ramp is sized to one color per break, so item i takes color i.
            ramp.Size = breaks.Length;
            bool result;
            ramp.CreateRamp(out result);

            for (int i = 0; i < breaks.Length; i++)
            {
                rendererDefinition.Add(new NvisClassBreaksRendererItemDefinition(breaks[i])
                {
                    Color = ramp.Color[i],
                    Label = GenerateMiddleLabel(breaks[i], (i < breaks.Length - 1) ? breaks[i + 1] : breaks[i])
                });
            }

            return rendererDefinition;
        }

        private string GenerateFirstLabel(double startValue)
        {
            double formattedStartValue = GetFormattedValue(startValue);
            return string.Format(GetLableFormatString(0) + @" {1}", formattedStartValue,
                                 Resources.UNIT_MM);
        }

        private string GenerateMiddleLabel(double startValue, double endValue)
        {
            double formattedStartValue = GetFormattedValue(startValue);
            double formattedEndValue = GetFormattedValue(endValue);
            // If both ends round to the same number, a single value is shown instead of a range
            // such as 12.3 - 12.3.
            if (formattedStartValue == formattedEndValue)
            {
                return GenerateFirstLabel(startValue);
            }

            // With the format {0:#0.#} this yields text like "12.3 - 25", followed by the unit
            // text.
            return string.Format(string.Format(@"{0} - {1}", GetLableFormatString(0),
                                               GetLableFormatString(1)) + @" {2}", formattedStartValue,
                                 formattedEndValue, Resources.UNIT_MM);
        }

        private ESRI.ArcGIS.Display.IColorRamp CreateColorRamp()
        {
            return ColorRampConstructor.CreateColorRamp();
        }

        private ESRI.ArcGIS.Carto.IRasterRenderer CreateRenderer(NvisClassBreaksRendererDefinition rendererDefinition)
        {
            ESRI.ArcGIS.Carto.IRasterClassifyColorRampRenderer rasterRenderer = new ESRI.ArcGIS.Carto.RasterClassifyColorRampRenderer();
            ESRI.ArcGIS.Carto.IRasterRenderer _renderer = (ESRI.ArcGIS.Carto.IRasterRenderer)rasterRenderer;
            // The class count is set from the definition, and Update is called before any break is
            // written.
            rasterRenderer.ClassCount = rendererDefinition.BreakCount;
            _renderer.Update();

            int index = 0;
            ESRI.ArcGIS.Display.IFillSymbol symbol = new ESRI.ArcGIS.Display.SimpleFillSymbol();
            foreach (NvisClassBreaksRendererItemDefinition itemDefinition in rendererDefinition.Breaks)
            {
                // The same symbol instance is reused, with its color changed before each
                // set_Symbol call.
                symbol.Color = itemDefinition.Color;
                rasterRenderer.set_Break(index, itemDefinition.Break);
                rasterRenderer.set_Symbol(index, (ESRI.ArcGIS.Display.ISymbol)symbol);
                index++;
            }

            // After the loop, index equals the item count, so this writes one extra break that
            // copies the last one.
            rasterRenderer.set_Break(index, rasterRenderer.get_Break(index - 1));
            _renderer.Update();

            return _renderer;
        }

        private void UpdateLabels(NvisClassBreaksRendererDefinition rendererDefinition,
                                  ESRI.ArcGIS.Carto.IRasterRenderer rasterRenderer)
        {
            ESRI.ArcGIS.Carto.IRasterClassifyColorRampRenderer renderer = (ESRI.ArcGIS.Carto.IRasterClassifyColorRampRenderer)rasterRenderer;
            int index = 0;
            foreach (NvisClassBreaksRendererItemDefinition itemDefinition in rendererDefinition.Breaks)
            {
                // Labels use the same indices as the breaks, one for each definition item.
                renderer.set_Label(index, itemDefinition.Label);
                index++;
            }
        }
    }
}
