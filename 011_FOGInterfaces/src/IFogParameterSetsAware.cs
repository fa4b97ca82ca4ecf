/*
 * Lets the parameter sets be read and assigned on an implementing object.
 */
namespace FOG.Interfaces
{
    public interface IFogParameterSetsAware
    {
        IFogParameterSets ParameterSets { get; set; }
    }
}
