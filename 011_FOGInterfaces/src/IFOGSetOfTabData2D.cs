using System.Collections.Generic;

using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
/// <summary>
/// Indexed set of 2D tables that share a line setting.
/// </summary>
public interface IFOGSetOfTabData2D
{
	int Count{ get ; } 

	/// <summary>
	/// Get list of names (key - index, value - name)
	/// </summary>
	IDictionary<int, string> GetListName();
	/// <summary>
	/// Set and Delete return false when they cannot act, for example on a bad index.
	/// </summary>
	IFOGTabData2D Get		 (int index);
    bool		  Set		 (int index, IFOGTabData2D item);
	/// <summary>
	/// Returns the index of the new item.
	/// </summary>
	int		   Add		 (IFOGTabData2D item);
    bool		  Delete    ( int index );

    void		  Clear     ();

	IFOGLineSetting LineSetting { get ; set ; }
}
}
