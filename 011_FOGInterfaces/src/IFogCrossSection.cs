/*
 * Named, renamable cross section backed by a table of values, drawable, and able to format double
 * values.
 */
using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
    public interface IFogCrossSection : IFogTableBasedSpecialItem, IFogVisualSpecialObject, IDistinguishable, IFogDoubleFormater, IRenamable 
    {
        string Name { get; }
        ICrossSectionValues TableValues { get; }
    }
}
