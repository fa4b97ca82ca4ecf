/*
 * Callback signature with no arguments and no result; handlers learn only that it fired.
 */
namespace FOG.Interfaces {
	public delegate void FinishSimulationEventHandler();
}
