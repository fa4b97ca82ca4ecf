/*
 * Handles connection point connections when runoff sources are deleted, given either a names list
 * or a string array.
 */
namespace FOG.Interfaces
{
	public interface IFogSourceConnectionStrategy
	{
		void OnSourcesDeleted(IFogGroupObjectNamesList deletedNames);
		void DeleteConnectionPointConnectionsIfAny(IFogGroupObjectNamesList names);
		void DeleteConnectionPointConnectionsIfAny(string[] connectionPointNames);
	}
}
