/*
 * Holds a width and height as two settable doubles in model units. The parameterless constructor
 * leaves both at zero, and neither constructor checks sign or range.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Size of a rectangle in physical (model) units.
    /// </summary>
    [DebuggerDisplay("SizeX:{SizeX},SizeY:{SizeY}")]
    [Serializable]
    public sealed class Size2D : ISize2D
    {
        public Size2D()
        {
        }

        public Size2D(double sizeX, double sizeY)
        {
            SizeX = sizeX;
            SizeY = sizeY;
        }

        public double SizeX { get; set; }

        public double SizeY { get; set; }
    }
}
