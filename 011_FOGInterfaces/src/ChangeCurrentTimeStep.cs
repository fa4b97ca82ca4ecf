/*
 * Callback signature for moving to another time step; the step is passed as a long.
 */
namespace FOG.Interfaces {
	public delegate void ChangeCurrentTimeStep(long currentTimeStep);
}
