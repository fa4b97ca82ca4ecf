/*
 * A menu item defined by a title and a bitmap.
 */
namespace FOG.Interfaces
{
using System.Drawing;

public interface IFOGMenuSimpleItem : IFOGMenuItem
{
    string Title { get; }

    Bitmap Bitmap { get; }
}    
}
