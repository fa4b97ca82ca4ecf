/*
 * Base for the result elements, storing name, caption, unit and z-order. The shorter constructors
 * chain down to the four-argument one, filling in what was left out. For example, the one-argument
 * form with "a" gives Caption and Unit as empty strings and ZOrder as 0.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class FogResultCurveElement : IFOGBaseResultElement
    {
        public FogResultCurveElement(string name) : this(name, string.Empty)
        {
        }

        public FogResultCurveElement(string name, string caption) : this(name, caption, string.Empty)
        {
        }

        public FogResultCurveElement(string name, string caption, string unit) : this(name, caption, unit, 0)
        {
        }

        public FogResultCurveElement(string name, string caption, string unit, int zOrder)
        {
            Name = name;
            Caption = caption;
            Unit = unit;
            ZOrder = zOrder;
        }

        #region Properties

        public string Name { get; set; }
        public string Caption { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// SimulationResultElementSet groups elements by this value and yields lower values first.
        /// </summary>
        public int ZOrder { get; set; }

        #endregion

    }
}
