/*
 * Supplies an element definition and its display and layer names.
 */
namespace FOG.Interfaces
{
    public interface IFogDbSetDefinitionProvider
    {
        IDatabaseStructureElementDefinition ElementDefinition { get; }

        string GetDisplayName();
        string GetLayerName();
    }
}
