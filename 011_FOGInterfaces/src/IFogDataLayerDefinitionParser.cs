/*
 * Produces a display name from a database structure element definition.
 */
namespace FOG.Interfaces
{
	public interface IFogDataLayerDefinitionParser
	{
		string GetDisplayName(IDatabaseStructureElementDefinition elementDefinition);
	}
}
