/*
 * Describes a rule type by name, description, type and validity flag, and creates a rule of that
 * type.
 */
namespace FOG.Interfaces
{
    public interface IFogTopologyRuleTypeInfo
    {
        string Name { get; }
        string Description { get; }
        FogTopologyRuleType Type { get; }
        IFogTopologyRule CreateRule();
        bool IsValid { get; }
    }
}
