/*
 * A menu entry with an ID that may be a separator and can itself hold child items.
 */
namespace FOG.Interfaces
{
public interface IFOGMenuItem : IFOGMenuParentItem
{            
	string ID{ get ; }
	bool IsSeparator{ get ; }
}    
}
