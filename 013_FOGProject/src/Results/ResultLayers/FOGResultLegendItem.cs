/*
 * Holds one legend entry of a result layer: a display label, the value it matches or bounds, an
 * integer color and an optional symbol size, with Clone copying all four into a new item.
 */
using FOG.Interfaces;

namespace FOG.Project.Results.ResultLayers
{
    public class FOGResultLegendItem : IFogResultLegendItem
    {
        /// <summary>
        /// Sentinel for no size set; ApplyLegendItemSizeToSymbol leaves the symbol's own size or
        /// width untouched when an item carries it.
        /// </summary>
        public const int UNDEFINED_SIZE = -1;

        public FOGResultLegendItem()
        {
            this.Label=string.Empty;
            this.Value=null;
            this.Color=0;
            this.Size = UNDEFINED_SIZE;
        }

        public FOGResultLegendItem(string label, object value, int color) : this()
        {
            this.Color = color;
            this.Value = value;
            this.Label = label;
        }

        public FOGResultLegendItem(string label, object value) : this(label, value, 0)
        {
        }

        public string Label
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }
        
        public int Color
        {
            get ;
            set;
        }

        public int Size
        {
            get;
            set;
        }

        public IFogResultLegendItem Clone()
        {
            // Size is not a constructor argument, so it is copied through the initializer; without
            // it the clone would fall back to UNDEFINED_SIZE.
            return new FOGResultLegendItem(this.Label, this.Value, this.Color) { Size = this.Size };
        }

    }
}
