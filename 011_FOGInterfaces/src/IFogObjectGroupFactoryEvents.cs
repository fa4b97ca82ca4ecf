/*
 * Publishes an event for changed objects and a method to raise it with a list.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogObjectGroupFactoryEvents
    {
        event FOGObjectsChanged OnFogObjectsChanged;
        
        void FireOnFogObjectsChanged(List<IFogObject> fogObjects);
    }
}
