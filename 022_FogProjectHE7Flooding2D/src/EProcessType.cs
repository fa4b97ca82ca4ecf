/*
 * Kinds of external program a ProcessStarter can launch; each maps to its own display name.
 */
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
public enum EProcessType
{
	ModelGenerator,
	Simulation,
	Clipper
}
}
