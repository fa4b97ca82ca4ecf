/*
 * Callback signature that reports a batch of changed objects as one list, not one call per object.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public delegate void FOGObjectsChanged(List<IFogObject> fogObjects);
}
