/*
 * Holds an orifice's type, bottom line and from/to top levels for a profile network structure, and
 * reports a vertical extent based on the bottom line alone.
 */
using FOG.Interfaces;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.CoordinatePrimitive;
using System;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures
{
    internal sealed class He7OrificeStructure : NetworkStructure, IHe7OrificeStructure
    {
        public He7OrificeStructure(IHe7OrificeStructure orificeStructure)
            : base(orificeStructure)
        {
        }

        public He7OrificeStructure(int oid, string id, IFogElement structureElement)
            : base(oid, id, structureElement)
        {
        }

        public OrificeType OrificeType { get; set; }

        public double BottomLine { get; set; }

        public double FromTopLevel { get; set; }

        public double ToTopLevel { get; set; }

        public override IDomain1D GetElementVerticalExtent()
        {
            // A NaN bottom line gives null instead of a domain; otherwise the domain is built from
            // BottomLine and 0, so FromTopLevel and ToTopLevel never affect the extent.
            if (Double.IsNaN(BottomLine)) return null;
            return new Domain1D(BottomLine, 0);
        }

    }
}
