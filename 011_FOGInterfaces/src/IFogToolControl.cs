/*
 * A project change listener that can also be asked to reload its control view.
 */
namespace FOG.Interfaces
{
	public interface IFogToolControl : IFogProjectChangeListener
	{
        void ReloadControlView();
	}
}
