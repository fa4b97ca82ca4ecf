/*
 * Chooses which objects a cursor covers: all of them, only selected ones, or only unselected ones.
 */
namespace FOG.Interfaces {
	public enum CursorOptions {
		All,
		Selected,
		Unselected
	}
}
