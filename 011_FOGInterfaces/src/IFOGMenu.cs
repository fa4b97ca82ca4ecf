/*
 * The root menu, which executes items and reports whether each is enabled, checked or visible.
 */
namespace FOG.Interfaces
{
public interface IFOGMenu : IFOGMenuParentItem
{
	void Execute(IFOGMenuItem item);
	bool Enabled(IFOGMenuItem item);
	bool Checked(IFOGMenuItem item);
	bool Visible(IFOGMenuItem item);
}    
}
