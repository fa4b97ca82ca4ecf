/*
 * A node in the menu tree. It links to its project, its parent and the root menu, lists its child
 * items, and finds items by ID or by command GUID.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

public interface IFOGMenuParentItem
{
    IFogProject Project { get ; }

    IFOGMenuParentItem ParentItem { get ; }

    IFOGMenu Menu { get ; }

    IList<IFOGMenuItem> Items { get ; }

    IFOGMenuItem FindItem(string id);

    IFOGMenuCommandItem FindCommandItem(string guid);

    IFOGMenuSimpleItem FindSimpleItem(string id);
}    
}
