using FOG.Interfaces;

namespace FOG.Project.Results.ResultLayers
{
    /// <summary> Represents a certain map representation of result layer (max 255 colors) </summary>
    public abstract class FogResultLayerColorScheme : IFogResultLayerColorScheme
    {
        /// <summary>
        /// Populates the legend with legend items
        /// </summary>
        public abstract void PopulateLegend(IFOGResultLayerLegend layerLegend);

    }
    /// <summary>
    /// Uses colors given one by one; when only labels are given, the labels double as the values.
    /// </summary>
    public class FogResultLayerExactColorScheme : FogResultLayerColorScheme
    {
        public string[] Labels { get; set; }
        public object[] Values { get; set; }

        /// <summary> Creates unique value legend </summary>
        /// <param name="values">values</param>
        /// <param name="colors">255-colors</param>
        /// <returns></returns>
        public static FogResultLayerExactColorScheme CreateUniqueValueLegend(string[] values, int[] colors)
        {
            return new FogResultLayerExactColorScheme() { Colors = colors, Labels = values };
        }

        /// <summary> Creates interval by values</summary>
        /// <param name="labels"></param>
        /// <param name="values">the last one is the upper edge of the last interval</param>
        /// <param name="colors">the amount must be 1 less than values</param>
        /// <returns></returns>
        public static FogResultLayerExactColorScheme CreateIntervalValueLegend(string[] labels, object[] values, int[] colors)
        {
            return new FogResultLayerExactColorScheme() { Colors = colors, Labels = labels, Values = values };
        }

        /// <summary>Creates default interval legend </summary>
        /// <param name="colors"></param>
        /// <returns></returns>
        public static FogResultLayerExactColorScheme CreateColorRamp(params int[] colors)
        {
            // A scheme that has only colors adds a color ramp rather than legend items.
            return new FogResultLayerExactColorScheme() { Colors = colors };
        }

        /// <summary>
        /// Exactly specified colors. Must be 255 and 253
        /// </summary>
        public int[] Colors { get; set; }

        /// <summary>
        /// Populates the legend with legend items
        /// </summary>
        public override void PopulateLegend(IFOGResultLayerLegend layerLegend)
        {
            // Unique-value schemes give labels only, so each label is copied in as its value.
            if (Values == null && Labels != null)
            {
                Values = new object[Labels.Length];
                for (int i = 0; i < Labels.Length; i++)
                {
                    Values[i] = Labels[i];
                }
            }
            // Any other mix of nulls, such as values without labels or no colors, adds nothing to
            // the legend.
            if (Labels != null && Values != null && Colors != null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualLegendItems
                (
                    this.Labels,
                    this.Values,
                    this.Colors
                );
            }
            else if (Labels == null && Values == null && Colors != null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualColorRamp
                (
                    this.Colors
                );
            }
        }

    }

    /// <summary>
    /// Interpolates colors between StartColor and EndColor across the legend items.
    /// </summary>
    public class FogResultLayerColorIntervalScheme : FogResultLayerColorScheme
    {
        public string[] Labels { get; set; }
        public object[] Values { get; set; }

        /// <summary>Creates unique value legend with specified starting color and ending color</summary>
        /// <param name="lables"></param>
        /// <param name="values">len: lables - 1</param>
        /// <param name="startColor">value from [0..253] interval</param>
        /// <param name="endColor">value from [0..253] interval</param>
        /// <returns></returns>
        public static FogResultLayerColorIntervalScheme CreateUniqueValueLegend(string[] lables, object[] values, int startColor, int endColor)
        {
            return new FogResultLayerColorIntervalScheme() { StartColor = startColor, EndColor = endColor, Labels = lables, Values = values };
        }

        /// <summary>
        /// Create interval value legend
        /// </summary>
        /// <param name="lables"></param>
        /// <param name="values">len: lables - 1</param>
        /// <param name="startColor"></param>
        /// <param name="endColor"></param>
        /// <returns></returns>
        public static FogResultLayerColorIntervalScheme CreateIntervalValueLegend(string[] lables, object[] values, int startColor, int endColor)
        {
            return new FogResultLayerColorIntervalScheme() { StartColor = startColor, EndColor = endColor, Labels = lables, Values = values };
        }

        /// <summary>
        /// Creates default color ramp
        /// </summary>
        /// <param name="startColor">value from [0..253] interval</param>
        /// <param name="endColor">value from [0..253] interval</param>
        /// <returns></returns>
        public static FogResultLayerColorIntervalScheme CreateColorRamp(int startColor, int endColor)
        {
            return new FogResultLayerColorIntervalScheme() { StartColor = startColor, EndColor = endColor };
        }

        /// <summary>
        /// Starting color
        /// </summary>
        public int StartColor { get; set; }

        /// <summary>
        /// Ending color
        /// </summary>
        public int EndColor { get; set; }

        /// <summary>
        /// Populates the legend with legend items
        /// </summary>
        public override void PopulateLegend(IFOGResultLayerLegend layerLegend)
        {
            // When exactly one of Labels or Values is null, the legend is left untouched.
            if (Labels != null && Values != null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualLegendItems
                (
                    this.Labels,
                    this.Values,
                    this.StartColor,
                    this.EndColor
                );
            }
            else if (Labels == null && Values == null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualColorRamp
                (
                    this.StartColor,
                    this.EndColor
                );
            }
        }
    }

    /// <summary>
    /// Holds its own clones of the items, so later changes to the caller's items do not reach the
    /// scheme.
    /// </summary>
    public class FogResultLayerLegendItemIntervalScheme : FogResultLayerColorScheme
    {
        public IFogResultLegendItem[] LegendItems { get; set; }

        /// <summary>Creates unique value legend with specified starting color and ending color</summary>
        /// <param name="legendItems"></param>
        /// <param name="startColor">value from [0..253] interval</param>
        /// <param name="endColor">value from [0..253] interval</param>
        /// <returns></returns>
        public static FogResultLayerLegendItemIntervalScheme CreateUniqueValueLegend(IFogResultLegendItem[] legendItems, int startColor, int endColor)
        {
            // Each item is cloned, so the caller's array and items stay independent of the scheme;
            // a null entry would throw here.
            IFogResultLegendItem[] legendItemsCopy = new IFogResultLegendItem[legendItems.Length];
            for (int i = 0; i < legendItems.Length; i++)
                legendItemsCopy[i] = legendItems[i].Clone();

            return new FogResultLayerLegendItemIntervalScheme() { StartColor = startColor, EndColor = endColor, LegendItems = legendItemsCopy };
        }

        /// <summary>
        /// Create interval value legend
        /// </summary>
        /// <param name="legendItems"></param>
        /// <param name="startColor"></param>
        /// <param name="endColor"></param>
        /// <returns></returns>
        public static FogResultLayerLegendItemIntervalScheme CreateIntervalValueLegend(IFogResultLegendItem[] legendItems, int startColor, int endColor)
        {
            IFogResultLegendItem[] legendItemsCopy = new IFogResultLegendItem[legendItems.Length];
            for (int i = 0; i < legendItems.Length; i++)
                legendItemsCopy[i] = legendItems[i].Clone();

            return new FogResultLayerLegendItemIntervalScheme() { StartColor = startColor, EndColor = endColor, LegendItems = legendItemsCopy };
        }

        /// <summary>
        /// Starting color
        /// </summary>
        public int StartColor { get; set; }

        /// <summary>
        /// Ending color
        /// </summary>
        public int EndColor { get; set; }

        /// <summary>
        /// Populates the legend with legend items
        /// </summary>
        public override void PopulateLegend(IFOGResultLayerLegend layerLegend)
        {
            if (LegendItems != null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualLegendItems
                (
                    LegendItems,
                    StartColor,
                    EndColor
                );
            }
            else if (LegendItems == null)
            {
                ((IFogResultLegendInitialize)layerLegend).AddManualColorRamp
                (
                    StartColor,
                    EndColor
                );
            }
        }
    }

}
