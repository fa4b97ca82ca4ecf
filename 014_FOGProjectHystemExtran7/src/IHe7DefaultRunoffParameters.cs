/*
 * A named default runoff parameter record holding five string ids, one each for building, road,
 * green, water and virtual parameter sets.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DefaultRunoffParameters : IFogParameter, IDistinguishable, IRenamable
    {
        // Properties
        new string Name { get; set; }

        /// <summary>
        /// Each value is an id string, not the parameter set object, so the referenced set has to
        /// be looked up separately.
        /// </summary>
        string BuildingParameterSetId { get; set; }

        string RoadParameterSetId { get; set; }

        string GreenParameterSetId { get; set; }

        string WaterParameterSetId { get; set; }

        string VirtualParameterSetId { get; set; }
    }
}
