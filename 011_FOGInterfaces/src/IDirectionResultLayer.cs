/*
 * Result layer settings: the field holding logical direction, and whether direction is shown.
 */
namespace FOG.Interfaces
{
public interface IDirectionResultLayer
{
	string LogicalDirectionField
	{
		get;
		set;
	}
	bool ShowDirection
	{
		get;
		set;
	}
}
}
