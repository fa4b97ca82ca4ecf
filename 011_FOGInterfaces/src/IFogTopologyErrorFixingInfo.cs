/*
 * Describes one fixing suggestion: a target feature class and OID, its fixing strategy, and
 * AreaRelativeToRecipient.
 */
namespace FOG.Interfaces
{
    public interface IFogTopologyErrorFixingInfo
    {
        IFogTopologyFeatureClass TopologyFeatureClass { get;}
        IFogTopologyErrorCorrectionStrategy FixingStrategy { get;}
        double AreaRelativeToRecipient { get; }
        int OID { get; }
    }
}
