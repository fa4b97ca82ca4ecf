/*
 * Reports a data change whenever the selected index of a FOGDomainControl changes, reaching the
 * event through a cast to ComboBox.
 */
using System.Windows.Forms;
using FOG.Common;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    [UsedImplicitly]
    internal class FogDomainControlEventInterpreter : SimpleControlEventInterpreter<FOGDomainControl>
    {
        protected override void SubscribeToControlChangeEvent(FOGDomainControl control)
        {
            ((ComboBox) control).SelectedIndexChanged += OnInternalControlChanged;
        }
    }
}
