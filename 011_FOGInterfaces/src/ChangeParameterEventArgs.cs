/*
 * Event data that carries an action to run on the edited group parameters, not the changed values;
 * Modifier is null until someone sets it.
 */
using System;

namespace FOG.Interfaces
{
    public class ChangeParameterEventArgs : EventArgs
    {
        public Action<IFogGroupEditedObjectParameters> Modifier { get; set; }

        public ChangeParameterEventArgs() { }
    }
}
