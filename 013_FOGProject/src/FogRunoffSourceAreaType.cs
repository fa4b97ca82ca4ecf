/*
 * Plain data holder for a runoff source area type, made of a name, a catchment type number, the
 * linked element and two flags, with no behavior of its own.
 */
using System.Diagnostics.CodeAnalysis;
using FOG.Interfaces;

namespace FOG.Project
{
    public class FogRunoffSourceAreaType : IFogRunoffSourceAreaType
    {
        public int CatchmentType { get; set; }
        public IFogElement Element { get; set; }
        public bool IsCatchment { get; set; }
        public bool IsSite { get; set; }
        public string Name { get; set; }
    }
}
