/*
 * Plugin contract that inserts default data into a given FOG structure.
 */
namespace FOG.Interfaces
{
public interface IDefaultDataCreator : IPluginMethodProvider
{
	void InsertDefaultData( IFogStructure structure );
}
}
