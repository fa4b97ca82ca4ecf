/*
 * Kinds of command button; the last kind is a simple button that stays enabled at all times.
 */
namespace FOG.Interfaces {
	public enum FogButtonTypes {
		Simple,
		Radio,
		Toolbar,
		Form,
		SimpleAlwaysEnabled
	}
}
