/*
 * Declares a table-based special cross section that is also a parameter and adds only an optional
 * width.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SpecialCrossSection : IHe7CrossSection, IFogCrossSection, IFogTableBasedSpecialItem,
        IFogParameter, IFogParameterBuffer
    {
        double? Width { get; set; }
    }
}
