/*
 * A FOG command button that listens for project changes and can dock or hide its toolbar.
 */
namespace FOG.Interfaces
{
public interface IFOGButton : IFogCommand, IFogProjectChangeListener
{
	FogButtonTypes ButtonType
	{
		get;
	}

	bool CheckedStateBeforeToolbarClosed
	{
		get;
	}

	string GroupName
	{
		get;
	}

	void DockToolbar();

	void HideToolbar();
}
}
